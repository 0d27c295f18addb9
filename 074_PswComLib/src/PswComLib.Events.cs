using System;
using System.Runtime.InteropServices;

namespace PswComLib
{
  // The event interface of the source interface _IPasswordEvents: a client subscribes to
  // SendPassword on it, and the runtime hands the subscription to _IPasswordEvents_EventProvider.
  [ComEventInterface(typeof(_IPasswordEvents), typeof(_IPasswordEvents_EventProvider)), ComVisible(false)]
  public interface _IPasswordEvents_Event
  {
    event _IPasswordEvents_SendPasswordEventHandler SendPassword;
  }

  internal sealed partial class _IPasswordEvents_EventProvider
  {
    // Unadvises every sink still attached and releases the connection point.
    private void Finalize()
    {
      lock (this)
      {
        try
        {
          if (m_ConnectionPoint == null)
            return;
          foreach (_IPasswordEvents_SinkHelper sink in m_aEventSinkHelpers)
            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
          m_aEventSinkHelpers.Clear();
          Marshal.ReleaseComObject(m_ConnectionPoint);
        }
        catch (Exception)
        {
        }
      }
    }
  }
}
