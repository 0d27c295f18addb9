using System;
using System.Collections.Generic;
using ISOCNC.Controls;
using ISOCNC.ISO.Errors;
using Xunit;

namespace Suite.Tests.IsoControls
{
    /// <summary>046's alarms in hash-based collections.</summary>
    public class AlarmsInHashSetsTests
    {
        [Fact]
        public void TheSameIsoErrorRaisedTwiceIsOneAlarmInAHashSet()
        {
            ISOErrorAlarm first = new ISOErrorAlarm(DateTime.Now, 12, ISOExceptionCode.ISO003, "main", "extra");
            ISOErrorAlarm again = new ISOErrorAlarm(DateTime.Now.AddSeconds(1), 12, ISOExceptionCode.ISO003, "main", "extra");
            Assert.Equal<Alarm>(first, again);
            HashSet<Alarm> alarms = new HashSet<Alarm> { first, again };
            Assert.Single(alarms);
            Assert.Contains(new ISOErrorAlarm(DateTime.Now, 12, ISOExceptionCode.ISO003, "", ""), alarms);
        }
    }
}
