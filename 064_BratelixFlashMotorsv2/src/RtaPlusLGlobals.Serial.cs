using System;
using System.IO.Ports;
using System.Text;

namespace Bratelix.FlashMotors.v2
{
    internal static partial class RtaPlusLGlobals
    {
        /// <summary>
        /// Sends one command row to the drives and returns the drive's answer up to and with its
        /// carriage return; "" when the port is closed or no answer comes within the response time.
        /// </summary>
        public static string WriteFunctionRow(SerialPort Port, string Row)
        {
            if (Port == null || !Port.IsOpen)
            {
                return "";
            }
            Port.DiscardInBuffer();
            Port.Write(Row);
            Port.ReadTimeout = MainModule.MainParameters.ResponseTime > 0 ? MainModule.MainParameters.ResponseTime : 500;
            var answer = new StringBuilder();
            try
            {
                while (true)
                {
                    char c = (char)Port.ReadChar();
                    answer.Append(c);
                    if (c == '\r')
                    {
                        break;
                    }
                }
            }
            catch (TimeoutException)
            {
                return "";
            }
            return answer.ToString();
        }
    }
}
