using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace PswComLib
{
  // Early bound event support classes.
  // Wraps the IConnectionPoint and IConnectionPointContainer interfaces and provides early bound support for source interface based events.
  internal sealed partial class _IPasswordEvents_EventProvider : _IPasswordEvents_Event, IDisposable
  {
    // The connection point container that owns the connection point.
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

    // Collection that maintains all the _IPasswordEvents_SinkHelper objects. This is needed to  prevent the _IPasswordEvents_SinkHelper objects from being garbage collected.
    private ArrayList m_aEventSinkHelpers;

    // Wraps the connection point.
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    // Performs initialisation of the _IPasswordEvents_EventProvider.
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
      Guid tmpIID = new Guid(new byte[] { 0x4A, 0x6F, 0xC7, 0xD2, 0xAE, 0x84, 0xB5, 0x44, 0xB8, 0xD5, 0xA7, 0x22, 0x3E, 0xAD, 0xA, 0x5B });

      m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);

      m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)tmpConnectionPoint;

      m_aEventSinkHelpers = new ArrayList();
    }

    public event _IPasswordEvents_SendPasswordEventHandler SendPassword
    {
      // Adds the specified handler to SendPassword.
      add
      {
        // Add and remove share this lock so the sink list and connection point change together.
        lock (this)
        {
          // The connection point is looked up lazily on the first add, and again after the last
          // remove released it.
          if (m_ConnectionPoint == null)
            Init();

          _IPasswordEvents_SinkHelper tmpSinkHelper = new _IPasswordEvents_SinkHelper();

          int cookie;
          // The cookie is the only key Unadvise accepts for this connection, so it is kept on the
          // sink.
          m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);

          tmpSinkHelper.m_dwCookie = cookie;
          tmpSinkHelper.m_SendPasswordDelegate = value;

          m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
      }

      // Removes the specified handler from SendPassword.
      remove
      {
        lock (this)
        {
          // Null before any add or after the last remove, so removing then does nothing.
          if (m_aEventSinkHelpers == null)
            return;

          // Loop through the _IPasswordEvents_SinkHelper objects currently in the event sink helpers collection.
          int count = m_aEventSinkHelpers.Count;

          for (int i = 0; i < count; i++)
          {
            // Retrieve the _IPasswordEvents_SinkHelper object.
            _IPasswordEvents_SinkHelper tmpSinkHelper = (_IPasswordEvents_SinkHelper)m_aEventSinkHelpers[i];

            // Only the first sink whose delegate equals the handler is removed, so a handler added
            // twice needs two removes, one per cookie.
            if (tmpSinkHelper.m_SendPasswordDelegate != null && (tmpSinkHelper.m_SendPasswordDelegate.Equals(value) == true))
            {
              // This is the _IPasswordEvents_SinkHelper we were looking for, so remove it from the collection.
              m_aEventSinkHelpers.RemoveAt(i);

              // Unadvise the connection point.
              m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);

              // If this was the last handler attached to the connection point then release the connection point.
              if (count == 1)
              {
                // count was read before RemoveAt, so 1 means the list is now empty; clearing both
                // fields makes the next add run Init again.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }

              break;
            }
          }
        }
      }
    }

    // Constructor.
    public _IPasswordEvents_EventProvider(object container)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    // IDispose implementation.
    public void Dispose()
    {
      Finalize();
      // The cleanup has already run here, so the runtime need not finalize this object again.
      GC.SuppressFinalize(this);
    } // public void Dispose()
  } // internal sealed class _IPasswordEvents_EventProvider : _IPasswordEvents_Event, IDisposable
} // namespace PswComLib
