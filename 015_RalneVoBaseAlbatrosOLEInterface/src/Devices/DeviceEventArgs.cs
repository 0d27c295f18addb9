/*
 * Carries a device's new value, typed by the generic parameter, to event handlers.
 */
using System;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
    public sealed class DeviceEventArgs<ValueType> : EventArgs
    {
        private ValueType newValue;
        public ValueType NewValue
        {
            get
            {
                return newValue;
            }
        }

        internal DeviceEventArgs (ValueType newValue)
        {
            this.newValue=newValue;
        }

        public override string ToString()
        {
            // Throws NullReferenceException when a reference-type value is null.
            return "new value = " + newValue.ToString();
        }
    }
}
