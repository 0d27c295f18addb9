using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using RemotableObjects;
using Xunit;

namespace Suite.Tests.Bratelix
{
    public class RemoteKeyWrongServerTests
    {
        /// <summary>
        /// A Server box naming no key server: Connect keeps searching and says so, the window stays open.
        /// </summary>
        [Fact]
        public void WrongServerKeepsSearching()
        {
            frmRCleint client = new frmRCleint { sHostName = "nohost.invalid" };
            try
            {
                client.Show();
                Button connect = (Button)typeof(frmRCleint).GetField("Connect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
                connect.PerformClick();
                Stopwatch watch = Stopwatch.StartNew();
                while (!connect.Text.StartsWith("(Abort) Searching server") && watch.ElapsedMilliseconds < 10000)
                    Application.DoEvents();
                Assert.StartsWith("(Abort) Searching server", connect.Text);
                Assert.True(client.Visible);
            }
            finally
            {
                client.Close();
                client.Dispose();
            }
        }
    }
}
