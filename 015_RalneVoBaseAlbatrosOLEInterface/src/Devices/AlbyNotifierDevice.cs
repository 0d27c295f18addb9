using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
    /// <summary>
    /// Adds reference-counted change-notification registration on top of a device.
    /// </summary>
    public abstract class AlbyNotifierDevice : AlbyDevice
    {
        protected NotifyRegistrationManager notifyRegistrationManager;

        protected AlbyNotifierDevice (AlbySubGroup ownerAlbySubGroup, ushort deviceIndex)
            : base (ownerAlbySubGroup, deviceIndex)
        {
            this.notifyRegistrationManager=new NotifyRegistrationManager (this);
        }

        protected AlbyNotifierDevice (AlbyDevice device)
            : base (device)
        {
            // A copied device gets its own manager with a zero counter, even though it shares the
            // COM object with its source.
            this.notifyRegistrationManager=new NotifyRegistrationManager (this);
        }

        /// <summary>
        /// Keeps one automation registration per device however many callers ask for it; only the
        /// first register and the last deregister reach the automation object.
        /// </summary>
        protected class NotifyRegistrationManager
        {
            private static int UnassignedNotifyRegistrationID=-1;

            private ushort activeNotifyRequestsCounter;
            public ushort ActiveNotifyRequestsCounter
            {
                get
                {
                    return activeNotifyRequestsCounter;
                }
            }

            private AlbyDevice ownerNotifierDevice;

            private int notifyRegistrationID=UnassignedNotifyRegistrationID;

            internal NotifyRegistrationManager (AlbyDevice ownerNotifierDevice)
            {
                this.ownerNotifierDevice = ownerNotifierDevice;
            }

            internal void RegisterOnNotify ()
            {
                // now, if the counter of active notify requests is 0, then this is the
                // first notify request that arrived, otherwise the notify on albatros is
                // already active, so we must not do anything
                if (activeNotifyRequestsCounter == 0)
                {
                    // The device wrapper itself is passed as the argument, and the returned
                    // registration ID is kept so that UnNotify can be called with it later.
                    object res=ownerNotifierDevice.deviceCOMOM.Execute (AlbyNotifierDevice.PropertiesDispIDs.Notify, ownerNotifierDevice);
                    this.notifyRegistrationID=(int)res;
                }
                // anyway, increment the counter
                this.activeNotifyRequestsCounter++;
            }

            internal void DeregisterFromNotify ()
            {
                // if the counter is zero, then we must not de-register from notify, since
                // we never registered before. Also, prevent the counter from going below zero.
                if (activeNotifyRequestsCounter == 0)
                    return;
                // Only the last outstanding request actually unregisters on the automation side.
                if (activeNotifyRequestsCounter == 1)
                {
                    ownerNotifierDevice.deviceCOMOM.Execute (AlbyNotifierDevice.PropertiesDispIDs.UnNotify, notifyRegistrationID);
                    this.notifyRegistrationID=UnassignedNotifyRegistrationID;
                }
                // If UnNotify throws, the counter is not decremented, so the registration is still
                // counted as active.
                this.activeNotifyRequestsCounter--;
            }
        }
    }
}
