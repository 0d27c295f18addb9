using System;
using System.Linq;
using System.Windows.Forms;
using RalneVo.CadPiece.v2;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035 J6 (a work of the works database inserted into a new program, its parameter edited) and J8 (a tool on the works).</summary>
    [Collection("TaltaNo")]
    public class WorksTests
    {
        readonly TaltaNoApp app;
        public WorksTests(TaltaNoApp app) { this.app = app; }

        CadPezzo Piece => (CadPezzo)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece");
        object Editor => TaltaNoApp.Get(app.Main, "cntWork");

        /// <summary>The palette's key "w100" opens the work in the editor (cntWork); a parameter typed there and OK insert it.</summary>
        void InsertBore(string diameter)
        {
            app.Command("w100");
            Assert.Equal(100, (short)app.Do(() => TaltaNoApp.Get(Editor, "Codice")));
            Assert.True(app.Do(() => (bool)TaltaNoApp.Get(Editor, "IsInsertWork")));
            app.Do(() =>
            {
                var work = (RalneVo.CadDataWork.v2.CadDataWork)TaltaNoApp.Get(Editor, "cadWork");
                work.Properties[8140].OnValueChanged(diameter);
                TaltaNoApp.Call(Editor, "CadWork_OnOk", false);
            });
        }

        [Fact]
        public void AWorkOfThePaletteIsInsertedWithItsEditedParameter()
        {
            app.NewProgram(true);
            InsertBore("10");

            Assert.Equal(1, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
            var par = new PieceOnePar { Id = 8140 };
            app.Do(() => { Piece.GetParLav(ref par); });
            Assert.Equal("10", par.stData.Trim());
            Assert.False(app.Do(() => (bool)TaltaNoApp.Get(Editor, "IsInsertWork")));
        }

        [Fact]
        public void WithoutAFaceChosenThePaletteInsertsNothing()
        {
            app.NewProgram(true);
            app.Do(() =>
            {
                var faces = (DevComponents.DotNetBar.TabStrip)TaltaNoApp.Get(app.Main, "tabFaces");
                faces.SelectedTab = faces.Tabs["F0"];          // all faces: no face to put a work on
            });
            app.Command("w100");

            Assert.False(app.Do(() => (bool)TaltaNoApp.Get(Editor, "IsInsertWork")));
            Assert.Equal(0, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
        }

        [Fact]
        public void TheMoveToolAsksItsDisplacementAndHandsItToThePieceEngine()
        {
            app.NewProgram(true);
            InsertBore("8");
            bool asked = false;
            app.Answer = f =>
            {
                if (!(f is RalneVo.TaltaNo.frmToolMove)) return false;
                asked = true;
                f.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<TextBox>()).First().Text = "10";   // X
                ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick();
                return true;
            };
            try { app.Command("idToolMove"); }
            finally { app.Answer = null; }

            // the engine stand-in does no tool (it answers -1): the command ends and the work stays where it was
            Assert.True(asked);
            Assert.Equal("", (string)TaltaNoApp.Get(TaltaNoApp.CommonSet, "m_KeyTool"));
            var x = new PieceOnePar { Id = 1 };
            app.Do(() => { Piece.GetParLav(ref x); });
            Assert.Equal("0", x.stData.Trim());
        }

        [Fact]
        public void TheMoveToolOnAProgramWithoutWorksOpensNoDialog()
        {
            app.NewProgram(true);
            bool asked = false, told = false;
            int messages = app.Messages.Count;
            app.Answer = f => { asked |= f is RalneVo.TaltaNo.frmToolMove; told = true; return false; };
            try { app.Command("idToolMove"); }
            finally { app.Answer = null; }

            Assert.False(asked);                                    // "nothing to move" is told instead
            Assert.True(told || app.Messages.Count > messages);
        }
    }
}
