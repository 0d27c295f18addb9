using System.Collections.Generic;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Metres run by each axis, kept in RailsDatas.xml (MainModule.SaveAxesLog/LoadAxesLog).
    /// </summary>
    public class LogAxes
    {
        public List<double> RunnedMeters = new List<double>();

        /// <summary>
        /// True when the log holds one entry for each axis of the driver (MainModule.MxQuoteAx);
        /// otherwise the missing axes are added at 0 and false is returned, so the caller saves it.
        /// </summary>
        public bool CheckAxesNumber()
        {
            int axes = MainModule.MxQuoteAx == null ? 0 : MainModule.MxQuoteAx.Length;
            if (RunnedMeters.Count >= axes)
            {
                return true;
            }
            while (RunnedMeters.Count < axes)
            {
                RunnedMeters.Add(0);
            }
            return false;
        }
    }
}
