using System;
using System.IO;
using Bratelix.RemoteKey.BratelixDongleConfig;
using Xunit;

namespace Suite.Tests.Bratelix
{
    public class DongleConfigTests
    {
        /// <summary>A dongle configuration file is read with its positions; a missing file gives null.</summary>
        [Fact]
        public void DongleConfigLoadedFromFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "Dongle" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<BratelixDongleConfig><keyID>K0042</keyID><customerName>Acme</customerName><pos>3</pos><pos>17</pos></BratelixDongleConfig>");
            try
            {
                BratelixDongleConfig config = BratelixDongleConfig.LoadFile(file);
                Assert.Equal("K0042", config.keyID);
                Assert.Equal("Acme", config.customerName);
                Assert.Equal(new[] { 3, 17 }, config.pos);
                Assert.Null(BratelixDongleConfig.LoadFile(file + ".none"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
