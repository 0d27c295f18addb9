using System;
using System.IO;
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
        const string NeedsStart = "the program's start must initialise first (installation with system/config/Lang, start faults: c7k1)";
        readonly TaltaNoApp app;
        public WorksTests(TaltaNoApp app) { this.app = app; }

        CadPezzo Piece => (CadPezzo)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece");
        object Editor => TaltaNoApp.Get(app.Main, "cntWork");

        /// <summary>The installation holds the shipped works database (system/config/CAD_Config.dbs of the build), loaded as the program reloads it.</summary>
        void WorksDatabase()
        {
            if ((long)TaltaNoApp.Get(TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadWorks"), "CountWorks") > 0)
                return;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system", "config", "CAD_Config.dbs"),
                Path.Combine(app.Root, "system", "config", "CAD_Config.dbs"), true);
            app.Do(() => { TaltaNoApp.Call(TaltaNoApp.CommonSet, "InitClassePezzo", false, false, true); });
        }

        /// <summary>A new plain program (idFileNew, its first choice), with the works database.</summary>
        void NewProgram()
        {
            WorksDatabase();
            app.Answer = f =>
            {
                Button first = f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).FirstOrDefault();
                first?.PerformClick();
                return first != null;
            };
            try { app.Command("idFileNew"); }
            finally { app.Answer = null; }
            Assert.True(app.Do(() => Piece.IsPiece));
        }

        /// <summary>The palette's key "w2201" opens the work in the editor (cntWork); a parameter typed there and OK insert it.</summary>
        void InsertBore(string diameter)
        {
            app.Command("w2201");
            Assert.Equal(2201, (short)app.Do(() => TaltaNoApp.Get(Editor, "Codice")));
            Assert.True(app.Do(() => (bool)TaltaNoApp.Get(Editor, "IsInsertWork")));
            app.Do(() =>
            {
                var work = (RalneVo.CadDataWork.v2.CadDataWork)TaltaNoApp.Get(Editor, "cadWork");
                work.Properties[8140].OnValueChanged(diameter);
                TaltaNoApp.Call(Editor, "CadWork_OnOk", false);
            });
        }

        [Fact(Skip = NeedsStart)]
        public void AWorkOfThePaletteIsInsertedWithItsEditedParameter()
        {
            NewProgram();
            InsertBore("10");

            Assert.Equal(1, app.Do(() => (int)Piece.GetLavsComputed(-1, 0, 1, 0)));
            var par = new PieceOnePar { Id = 8140 };
            app.Do(() => { Piece.GetParLav(ref par); });
            Assert.Equal("10", par.stData.Trim());
            Assert.False(app.Do(() => (bool)TaltaNoApp.Get(Editor, "IsInsertWork")));
        }

        [Fact(Skip = NeedsStart)]
        public void AWorkTheDatabaseDoesNotHoldOpensNoEditorAndInsertsNothing()
        {
            NewProgram();
            app.Command("w9999");

            Assert.False(app.Do(() => (bool)TaltaNoApp.Get(Editor, "IsInsertWork")));
            Assert.Equal(0, app.Do(() => (int)Piece.GetLavsComputed(-1, 0, 1, 0)));
        }

        [Fact(Skip = NeedsStart)]
        public void TheMoveToolAsksItsDisplacementAndHandsItToThePieceEngine()
        {
            NewProgram();
            InsertBore("8");
            app.Answer = f =>
            {
                if (!(f is RalneVo.TaltaNo.frmToolMove)) return false;
                f.Controls.OfType<TextBox>().First().Text = "10";
                f.Controls.Find("cmdOk", true)[0].Select();
                ((Button)f.Controls.Find("cmdOk", true)[0]).PerformClick();
                return true;
            };
            int before = app.Messages.Count;
            try { app.Command("idToolMove"); }
            finally { app.Answer = null; }

            // the engine stand-in does no tool (it answers -1): the program reports the refusal and the work stays where it was
            Assert.True(app.Messages.Count > before);
            var x = new PieceOnePar { Id = 1 };
            app.Do(() => { Piece.GetParLav(ref x); });
            Assert.Equal("0", x.stData.Trim());
        }
    }
}
