using System;
using System.IO;
using ConfigFiles;
using Xunit;

namespace Suite.Tests.BratelixServices
{
    /// <summary>020 Barcode4: its settings file (TPA.ini) as the window and the logger write it.</summary>
    public class BarcodeSettingsFileTests
    {
        [Fact]
        public void SettingAValueKeepsTheCommentsAndBlankLinesOfItsSection()
        {
            string file = Path.Combine(Path.GetTempPath(), "Barcode" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(file, "[BarCode]\r\n; scanner\r\nCommPort=COM1\r\n   \r\nLogLevel=Info\r\n[Other]\r\nA=1\r\n");
            try
            {
                new INIFile(file).SetValue("BarCode", "CommPort", "COM3");
                Assert.Equal(new[] { "[BarCode]", "; scanner", "CommPort=COM3", "   ", "LogLevel=Info", "[Other]", "A=1" }, File.ReadAllLines(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
