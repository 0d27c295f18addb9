using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>The main window (035 FormMain), through its face tabs and draw commands.</summary>
    [Collection("TaltaNo")]
    public class FaceTabsAndDrawCommandsTests
    {
        readonly TaltaNoApp app;
        public FaceTabsAndDrawCommandsTests(TaltaNoApp app) { this.app = app; UndoTests.Idle(app); }

        DevComponents.DotNetBar.BaseItem UndoItem => (DevComponents.DotNetBar.BaseItem)TaltaNoApp.Get(app.Main, "qidEditUndo");

        void Tab(string name)
        {
            app.Do(() =>
            {
                var faces = (DevComponents.DotNetBar.TabStrip)TaltaNoApp.Get(app.Main, "tabFaces");
                faces.SelectedTab = faces.Tabs[name];
            });
        }

        /// <summary>FormMain.MenuAndPanelEvents.cs: a face tab whose face is already the active one changes nothing and leaves the window free
        /// (it was left busy: wait cursor and busy light).</summary>
        [Fact]
        public void TheTabOfTheActiveFaceLeavesTheWindowFree()
        {
            app.NewProgram(true);
            // face 2 active while the tab strip still shows face 1, then face 2's tab chosen
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mActualFace", (short)2);
            Tab("F2");
            Assert.False(app.Do(() => app.Main.UseWaitCursor));
            Tab("F1");
            Assert.Equal((short)1, (short)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mActualFace"));
            Assert.False(app.Do(() => app.Main.UseWaitCursor));
        }

        /// <summary>FormMain.PanelXYAndNestConfig.cs: Undo, enabled before a point entry opens, is enabled again when it closes.</summary>
        [Fact]
        public void UndoComesBackAfterAPointEntryCloses()
        {
            app.NewProgram(true);
            app.Do(() => UndoItem.Enabled = true);
            // the line command opens the point entry; an empty entry ends it
            Assert.True(app.Draw("idDrawLine", ""));
            Assert.True(app.Do(() => UndoItem.Enabled));
        }

        /// <summary>FormMain.PreferredAndFaceTabs.cs: a face tab asked for a side whose tab is there (F7) leaves the face tabs usable
        /// (they were left disabled).</summary>
        [Fact]
        public void AFaceTabAskedForATabThatIsThereLeavesTheFaceTabsOn()
        {
            app.NewProgram(true);
            bool enabled = app.Do(() =>
            {
                TaltaNoApp.Call(app.Main, "UpdateTabOneFace", (short)1, (short)7, "");
                return ((DevComponents.DotNetBar.TabStrip)TaltaNoApp.Get(app.Main, "tabFaces")).Enabled;
            });
            Assert.True(enabled);
        }

        /// <summary>FormMain.PreferredAndFaceTabs.cs: a tab for a new side above 7 is made with its image (the face images were
        /// missing, and making it threw).</summary>
        [Fact]
        public void AFaceTabForANewSideIsMade()
        {
            app.NewProgram(true);
            bool made = app.Do(() =>
            {
                TaltaNoApp.Call(app.Main, "UpdateTabOneFace", (short)1, (short)8, "");
                var tabs = (DevComponents.DotNetBar.TabStrip)TaltaNoApp.Get(app.Main, "tabFaces");
                return tabs.Tabs["F8"] != null && tabs.Tabs["F8"].Image != null && tabs.Enabled;
            });
            Assert.True(made);
        }

        /// <summary>FormMain.StepInsertCircle3P.cs: a three-point circle whose third point repeats the first is refused and the third point
        /// asked again.</summary>
        [Fact]
        public void ACircleWhoseThirdPointRepeatsTheFirstIsAskedAgain()
        {
            app.NewProgram(true);
            Assert.True(app.Draw("idDrawCircle3p", "X0 Y0 ", "X10 Y0 ", "X0 Y0 ", ""));
            Assert.Equal(0, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
        }
    }
}
