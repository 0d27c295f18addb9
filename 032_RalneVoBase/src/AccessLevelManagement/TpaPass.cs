/*
 * Wraps a CLoggedUserServerClass instance and turns its SendPassword notifications, which carry a
 * short level, into AccessLevelChanged events with AccessLevel event args. The constructor creates
 * the instance and subscribes to it, and CurrentAccessLevel reads the level from it on demand.
 */
using System;
using GalraLor;

namespace RalneVo.Base.AccessLevelManagement {

    public class TpaPass
    {
        #region - internal diagnostic issues -

        private static class DebugInfo
        {
            internal static bool General = true;
        }

        #endregion

        //---------------------------------------

        #region - event-args definition -

        public sealed class AccessLevelChangeEventArgs : EventArgs
        {
            private AccessLevel updatedLevel;

            public AccessLevel UpdatedLevel { get { return updatedLevel; } }

            internal AccessLevelChangeEventArgs(AccessLevel updatedLevel)
            {
                this.updatedLevel = updatedLevel;
            }

            #region - override(s) of basic methods -

            public override string ToString()
            {
                return "updated access level: " + updatedLevel;
            }

            #endregion
        }

        #endregion

        //---------------------------------------

        #region - event definition -

        public delegate void AccessLevelChangeEventHandler(object sender, AccessLevelChangeEventArgs alcEA);

        /// <summary>
        /// Backing delegate for the custom add/remove accessors. It stays null until a handler is
        /// added, which is why lus_SendPassword checks it before invoking.
        /// </summary>
        private AccessLevelChangeEventHandler accessLevelChanged;

        public event AccessLevelChangeEventHandler AccessLevelChanged
        {
            add { accessLevelChanged += value; }
            remove { accessLevelChanged -= value; }
        }

        #endregion

        //---------------------------------------

        private CLoggedUserServerClass lus;

        /// <summary>
        /// Creates the logged-user server object and relays its level notifications.
        /// </summary>
        public TpaPass()
        {
            lus = new CLoggedUserServerClass();
            lus.SendPassword += lus_SendPassword;
        }

        /// <summary>
        /// The enum cast does not check the value, so a level with no matching AccessLevel member
        /// comes back as an unnamed numeric value.
        /// </summary>
        public AccessLevel CurrentAccessLevel { get { return (AccessLevel)lus.CurrentPasswordLevel; } }

        /// <summary>
        /// Called by lus. With no subscribers the notification is dropped; otherwise every handler
        /// gets this object as sender and the level cast to AccessLevel, e.g. 3 becomes
        /// (AccessLevel)3.
        /// </summary>
        private void lus_SendPassword(short currentLevel)
        {
            if (accessLevelChanged != null)
            {
                AccessLevelChangeEventArgs alcEA = new AccessLevelChangeEventArgs((AccessLevel)currentLevel);

                accessLevelChanged(this, alcEA);
            }
        }

    }

}
