namespace RalneVo.HandWheel
{
    /// <summary>The result of starting the handwheel: number 0 is no error.</summary>
    public class HandWheelError
    {
        /// <summary>The configured device name is longer than the pendant's 11-character name field.</summary>
        public const int DeviceNameTooLong = 1000;

        public int number;
        public string description = "";

        public HandWheelError CreateError(int code)
        {
            var error = new HandWheelError();
            error.number = code;
            switch (code)
            {
                case 0:
                    break;
                case DeviceNameTooLong:
                    error.description = "Handwheel name too long: at most 11 characters ([Config] HandwheelName)";
                    break;
                default:
                    error.description = "Handwheel error " + code;
                    break;
            }
            return error;
        }
    }
}
