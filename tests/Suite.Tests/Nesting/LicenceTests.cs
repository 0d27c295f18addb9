using RalneVo.CadSquare;
using Xunit;

namespace Suite.Tests.Nesting
{
    /// <summary>042 CadMulti, the start a user has: without the key it hands out no engine.</summary>
    public class LicenceTests
    {
        [Fact]
        public void WithoutTheKeyNoEngineIsHandedOut()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                var rect = new CadMulti(false) { LicenseKey = "any key" };
                Assert.Null(rect.Square);
                Assert.Equal(60, rect.TimeNesting);     // the setting answers its default: no engine behind it
                var shape = new CadMulti(true);
                Assert.Null(shape.Shape);
                Assert.Null(shape.Square);              // the true-shape start never hands out the rectangular engine
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }
    }
}
