using System.IO;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.ClassLibraries
{
    public class IniFileTests
    {
        [Fact]
        public void WritesAValueAndReadsItBackAMissingKeyGivesTheDefault()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "; bench settings\r\n[Main]\r\nName=old\r\n");
                IniFile ini = new IniFile(path);

                ini.IniWriteValueString("Main", "Name", "Bench 1");
                ini.IniWriteValueLong("Axes", "Count", 5);

                Assert.Equal("Bench 1", ini.IniReadValueString("MAIN", "name", "none"));
                Assert.Equal(5L, ini.IniReadValueLong("Axes", "Count", 0));
                Assert.Equal("none", ini.IniReadValueString("Main", "Missing", "none"));
                Assert.Equal(7L, ini.IniReadValueLong("Nowhere", "Count", 7));
                Assert.StartsWith("; bench settings", File.ReadAllText(path));

                ini.IniWriteValueString("Main", "Name", null);
                Assert.Equal("none", ini.IniReadValueString("Main", "Name", "none"));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
