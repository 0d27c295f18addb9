/*
 * Keeps one reference-counted change-notification registration per vector element. The first
 * Increment runs COM command 98 and stores the returned ID, and the last Decrement releases it
 * with command 97. Dispose releases any ID still held. The element Changed event accessors call
 * Increment and Decrement.
 */
using System;
namespace RalneVo.Base.AlbatrosOLEInterface.Devices.Variables {
    public partial class AlbyVector : AlbyVar, IDisposable
    {
	#region types
	protected class VectorElementNotifier : IDisposable
	{
	    #region static fields

	    static int UnNotifiedID = -1;

	    static class DebugInfo
	    {
		internal static bool General = false;
		internal static bool Notif = true;
	    }
		
	    #endregion

	    #region fields

	    /// <summary>
	    /// -1 means no active registration, so Dispose sends a release only when an ID is held.
	    /// </summary>
	    int albatros32NotifyID = UnNotifiedID;
	    // counter is implemented without checking overflow because it is assumed that 65535 notifications are enough for every Albatros variables
	    ushort counter;

	    VectorElement ownerVectorElement;

	    bool disposed = false;

	    #endregion

	    #region constructors

	    internal VectorElementNotifier(VectorElement ownerVectorElement) {
		this.ownerVectorElement = ownerVectorElement;
	    }

	    #endregion

	    #region methods

	    public void Dispose() {
		this.Dispose(true);
		GC.SuppressFinalize(this);
	    }

	    void Dispose(bool disposing) {
		if(!this.disposed) {
		    if(albatros32NotifyID != UnNotifiedID)
			ExecuteUnNotify();
		    this.disposed = true;
		}
	    }

	    ~VectorElementNotifier() { this.Dispose(false); }
		

	    void ExecuteNotify() {
		// Passes rowIndex + 1, so element 0 registers as row 1, matching the one-based row used
		// for element values.
		object notifyID = ownerVectorElement.ownerVector.deviceCOMOM.Execute(
		    98,
		    new object[] { ownerVectorElement, ownerVectorElement.rowIndex + 1, 0 });
		albatros32NotifyID = (int)notifyID;
	    }

	    void ExecuteUnNotify() 
	    {
		ownerVectorElement.ownerVector.deviceCOMOM.Execute(97, new object[] { this.albatros32NotifyID });

		this.albatros32NotifyID = UnNotifiedID;
	    }

	    internal void Increment() {
		if(disposed)
		    throw new ObjectDisposedException("VectorElementNotifier");
		if(this.counter == 0)
		    this.ExecuteNotify();
		this.counter++;
	    }

	    internal void Decrement() {
		if(disposed)
		    throw new ObjectDisposedException("VectorElementNotifier");
		// A Decrement at zero is ignored, which keeps the counter from wrapping. Going from 1 to 0
		// releases the registration before the count drops.
		if(this.counter == 0)
		    return;
		else if(this.counter == 1)
		    this.ExecuteUnNotify();
		this.counter--;
	    }

	    #endregion
	}
	#endregion
    }
}
