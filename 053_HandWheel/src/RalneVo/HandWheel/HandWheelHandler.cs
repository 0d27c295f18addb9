namespace RalneVo.HandWheel
{
    /// <summary>
    /// Starts and stops the wireless handwheel: the hidden form that polls the pendant and talks to
    /// the controller on its GPL IPC channels. Create and use it on the UI thread.
    /// </summary>
    public class HandWheelHandler
    {
        private global::HandWheel.HandWheelForm form;

        /// <summary>Starts the handwheel; on an error (a device name too long) nothing stays running.</summary>
        public HandWheelError Init()
        {
            this.Close();
            var form = new global::HandWheel.HandWheelForm();
            HandWheelError error = form.ReadDeviceName();
            if (error.number != 0)
            {
                form.Dispose();
                return error;
            }
            this.form = form;
            return error;
        }

        public void Close()
        {
            if (this.form != null)
            {
                this.form.Close();
                this.form.Dispose();
                this.form = null;
            }
        }
    }
}
