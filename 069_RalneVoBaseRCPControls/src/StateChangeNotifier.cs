using System;

namespace RalneVo.Base.RCPControls
{
    /// <summary>
    /// A base class that enables derived classes to notify changes in
    /// the state of that class.
    /// </summary>
    public abstract class StateChangeNotifier
    {
        /// <summary>
        /// Delegate for handling a state change. The state might not have
        /// been changed, but we don't keep track of this. Also, there 
        /// does not exist any information in the event notification.
        /// </summary>
        /// <param name="sender">who is notifying</param>
        /// <param name="vcEA">event arguments</param>
        public delegate void ValueChangedEventHandler(
            object sender, StateChangedEventArgs vcEA);

        /// <summary>
        /// The event notifying of a state change.
        /// </summary>
        public event ValueChangedEventHandler StateChanged;

        /// <summary>
        /// Notify to StateChanged subscribers that a state has changed.
        /// </summary>
        protected void NotifyStateChangeIfNeeded()
        {
            // An event with no subscribers is null, so raising it without this check would throw
            // NullReferenceException.
            if (null != StateChanged)
            {
                // Raised on every call whether or not anything changed. The arguments carry no
                // data, so subscribers must read the sender's state themselves.
                StateChanged(this, new StateChangedEventArgs());
            }
        }

        /// <summary>
        /// Event argument transmiting the state transition status.
        /// </summary>
        public sealed class StateChangedEventArgs : EventArgs
        {
        }
    }
}
