using System.IO;
using System.Linq;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>J11 nesting and J12 label file (035) as far as the program gets in demo mode, through FormMain.MenuItemClick.</summary>
    [Collection("TaltaNo")]
    public class ViewNestingTests
    {
        readonly TaltaNoApp app;
        public ViewNestingTests(TaltaNoApp app) { this.app = app; }

        static object CS(string name) => TaltaNoApp.Get(TaltaNoApp.CommonSet, name);

        [Fact]
        public void NestingIsNotOfferedWithoutTheNestingEngineLicence()
        {
            // the nesting engine (042) checks its own licence: without it the program keeps no
            // engine and does not offer nesting
            Assert.Null(CS("m_CadNesting"));
            Assert.False((bool)app.Do(() => TaltaNoApp.Call(TaltaNoApp.CommonSet, "IsActiveNesting", true)));
            Assert.False((bool)CS("mViewNesting"));
        }

        [Fact]
        public void LabelCommandWithoutALabelSetUpWritesNothing()
        {
            // no label prototype in the settings: the command stops before it names a label file
            Assert.False((bool)TaltaNoApp.Get(CS("mClsLabel"), "bEnable"));
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mNest_PathnameLabel", "unchanged");
            try
            {
                app.Command("idFilePrintLabel");
                Assert.Equal("unchanged", CS("mNest_PathnameLabel"));
                Assert.Empty(Directory.GetFiles(app.Root, "*.prn", SearchOption.AllDirectories));
            }
            finally
            {
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mNest_PathnameLabel", "");
            }
        }
    }
}
