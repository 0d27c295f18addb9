using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>J10 view change, J11 nesting and J12 label file (035) as far as the program gets in demo mode, through FormMain.MenuItemClick.</summary>
    [Collection("TaltaNo")]
    public class ViewNestingTests
    {
        readonly TaltaNoApp app;
        public ViewNestingTests(TaltaNoApp app) { this.app = app; }

        static object CS(string name) => TaltaNoApp.Get(TaltaNoApp.CommonSet, name);
        object ViewMode => app.Do(() => TaltaNoApp.Get(TaltaNoApp.Get(TaltaNoApp.Get(app.Main, "cntDraw"), "locPanel"), "ViewMode"));
        /// <summary>The panel's view mode of that name (the enum gives one value several names).</summary>
        static object Mode(string name) => Enum.Parse(typeof(RalneVo.CadPanelDraw.v2.enViewMode), name);
        bool Checked(string item) => app.Do(() => (bool)TaltaNoApp.Get(TaltaNoApp.Get(app.Main, item), "Checked"));

        [Fact]
        public void ViewButtonsSwitchTheDrawingOfAnOpenProgram()
        {
            app.NewProgram(false);
            app.Command("RibbonBtnView3D");
            Assert.Equal(Mode("VIEWMODE_3D"), ViewMode);
            Assert.True(Checked("idView3D"));
            Assert.Equal(Mode("VIEWMODE_3D"), CS("mDrawViewSide"));
            // a plain piece offers the box of its faces
            Assert.True((bool)CS("mIsViewBOX"));
            app.Command("RibbonBtnViewBOX");
            Assert.Equal(Mode("VIEWMODE_BOX"), ViewMode);
            Assert.True(Checked("idViewBox"));
            Assert.False(Checked("idView3D"));
            // the face view needs an actual face: without one the button leaves the view
            Assert.Equal((short)-1, CS("mActualFace"));
            app.Command("RibbonBtnViewFr");
            Assert.Equal(Mode("VIEWMODE_BOX"), ViewMode);
            // the face tab F1 makes face 1 the actual face
            app.Do(() =>
            {
                var tabs = (DevComponents.DotNetBar.TabStrip)TaltaNoApp.Get(app.Main, "tabFaces");
                tabs.SelectedTab = tabs.Tabs["F1"];
            });
            Assert.Equal((short)1, CS("mActualFace"));
            app.Command("RibbonBtnViewFr");
            Assert.Equal(Mode("VIEWMODE_FRONTE"), ViewMode);
            Assert.True(Checked("idView2D"));
            app.Command("RibbonBtnView3D");
            Assert.Equal(Mode("VIEWMODE_3D"), ViewMode);
        }

        [Fact]
        public void FaceZeroOfAProgramWithoutWorksViewsFaceOneWhenTheFaceListStartsWithNoDigit()
        {
            app.NewProgram(false);
            // the installation's face list (here the shipped name) does not start with a face number
            Assert.False(char.IsDigit(((string)CS("mStrFaces"))[0]));
            app.Do(() => TaltaNoApp.Call(app.Main, "AttivaSelezioneFaccia", true, (short)0));
            Assert.Equal((short)0, CS("mActualFace"));
            Assert.Equal((short)1, CS("mFaceF0_View"));
            app.Command("idFileClose");
        }

        [Fact]
        public void ViewButtonsLeaveTheDrawingWithoutAProgram()
        {
            app.NewProgram(false);
            app.Command("RibbonBtnView3D");
            app.Command("idFileClose");
            Assert.False(app.Do(() => (bool)TaltaNoApp.Get(CS("mCadPiece"), "IsPiece")));
            app.Command("RibbonBtnViewBOX");
            app.Command("RibbonBtnViewFr");
            Assert.Equal(Mode("VIEWMODE_3D"), ViewMode);
        }

        [Fact]
        public void NestingIsNotOfferedWithoutTheNestingEngineLicence()
        {
            // the nesting engine (042) checks its own licence: without it the program keeps no
            // engine and does not offer nesting
            Assert.NotNull(CS("mCadPiece"));
            Assert.Null(CS("m_CadNesting"));
            Assert.False((bool)app.Do(() => TaltaNoApp.Call(TaltaNoApp.CommonSet, "IsActiveNesting", true)));
            Assert.False((bool)CS("mViewNesting"));
            // the ribbon's nesting tab is hidden
            Assert.False(app.Do(() => (bool)TaltaNoApp.Get(TaltaNoApp.Get(app.Main, "cadNesting"), "Visible")));
        }

        [Fact]
        public void LabelCommandWithoutALabelSetUpWritesNothing()
        {
            app.NewProgram(false);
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

        [Fact]
        public void LabelCommandIsRefusedInDemoModeEvenWithALabelSetUp()
        {
            app.NewProgram(false);
            // a label set up and offered as a command (SET_LABEL is a struct: set on a copy, put back)
            object saved = CS("mClsLabel"), label = CS("mClsLabel");
            var shown = new List<string>();
            TaltaNoApp.Set(label, "bEnable", true);
            TaltaNoApp.Set(label, "bIsCommand", true);
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mClsLabel", label);
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mNest_PathnameLabel", "unchanged");
            app.Answer = f => { shown.Add(f.GetType().Name); return false; };
            try
            {
                // demo runs make no labels: no save of the new program, no print/save choice, no file
                Assert.True((bool)CS("mDemoTest"));
                Assert.False(app.Do(() => (bool)TaltaNoApp.Call(app.Main, "LabelProgram", true, false)));
                Assert.Empty(shown);
                Assert.Equal("unchanged", CS("mNest_PathnameLabel"));
                Assert.Empty(Directory.GetFiles(app.Root, "*.prn", SearchOption.AllDirectories));
            }
            finally
            {
                app.Answer = null;
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mClsLabel", saved);
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mNest_PathnameLabel", "");
            }
        }
    }
}
