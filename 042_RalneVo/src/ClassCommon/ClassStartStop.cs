using System;

namespace RalneVo.ClassCommon {
    internal class ClassStartStop {
        private Int32 timeStart;
        private Int32 timeStop;
        private Double timeTime;
        private Double _totalTime;

        internal ClassStartStop() {
            StartTime();
        }

        /// <summary>
        /// Initialize timer.
        /// </summary>
        /// <param name="totalTime">Default total time.</param>
        internal void StartTime(Double totalTime = 0) {
            timeStart = timeStop = Environment.TickCount;
            // A zero or negative total means no total, so LeftTime then reports elapsed time.
            _totalTime = (totalTime > 0) ? totalTime : 0;
        }

        /// <summary>
        /// Return left time, or spent time when no total time is defined.
        /// </summary>
        /// <param name="totalTime">If totalTime parameter is defined take it for total time.</param>
        /// <returns>Double</returns>
        internal Double LeftTime(Double totalTime = 0) {
            // A positive argument overrides the stored total for this call only.
            Double t = (totalTime > 0) ? totalTime : _totalTime;
            timeStop = Environment.TickCount;
            // Milliseconds to seconds, so 2500 ticks gives 2.5.
            Double tRet = unchecked((UInt32)(timeStop - timeStart)) / 1000.0;
            // Remaining time never goes negative: with a total of 10, 12.5 elapsed returns 0 and
            // 2.5 elapsed returns 7.5.
            if (t <= 0 || t <= tRet) {
                return (t <= 0) ? tRet : 0;
            }
            return t - tRet;
        }

        /// <summary>
        /// Return spent time from define start time.
        /// </summary>
        /// <returns>Double time.</returns>
        internal Double StopTime() {
            timeStop = Environment.TickCount;
            timeTime = unchecked((UInt32)(timeStop - timeStart)) / 1000.0;
            return timeTime;
        }
    }
}
