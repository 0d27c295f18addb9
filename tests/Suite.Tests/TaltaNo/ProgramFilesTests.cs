using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>J1: program files (new, save, open by drag and drop and from the recent list, close).</summary>
    [Collection("TaltaNo")]
    public class ProgramFilesTests
    {
        readonly TaltaNoApp app;
        public ProgramFilesTests(TaltaNoApp app) { this.app = app; UndoTests.Idle(app); }

        static object Common(string name) => TaltaNoApp.Get(TaltaNoApp.CommonSet, name);
        bool IsPiece => app.Do(() => (bool)TaltaNoApp.Get(Common("mCadPiece"), "IsPiece"));

        /// <summary>A program file as the piece engine writes it: one work-free piece 800 x 400 x 18.</summary>
        string PieceFile(string name)
        {
            string path = Path.Combine(app.Root, name);
            File.WriteAllText(path, "PIECE\t1\nNAME\t" + Path.GetFileNameWithoutExtension(name) + "\nDESCR\t\nDIMS\t0\t800\t400\t18\t\n");
            return path;
        }

        [Fact]
        public void NewProgramAfterClose()
        {
            app.Answer = TaltaNoApp.FirstCommand;
            try
            {
                app.Command("idFileClose");
                Assert.False(IsPiece);
                app.Command("idFileNew");
                Assert.True(IsPiece);
                Assert.True((bool)Common("mNewProgram"));
            }
            finally { app.Answer = null; }
        }

        [Fact]
        public void SaveAsIsRefusedInDemoMode()
        {
            var shown = new List<string>();
            app.Answer = TaltaNoApp.FirstCommand;
            try
            {
                app.Command("idFileNew");
                app.Answer = f => { shown.Add(f.GetType().Name); return false; };
                app.Command("idFileSaveAs");
                // no licence: the save dialog is never offered and the program stays unsaved
                Assert.Empty(shown);
                Assert.True((bool)Common("mNewProgram"));
                Assert.True(string.IsNullOrEmpty((string)Common("m_PrgPathName")));
            }
            finally { app.Answer = null; }
        }

        [Fact]
        public void DroppedFileOpensAndReopensFromTheRecentList()
        {
            string path = PieceFile("c7k1_open.xml");
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropMRU", path);
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropConv", -1);
            app.Command("MAIN_FILE_MRU_CHANGE");
            Assert.True(IsPiece);
            Assert.Equal(path, (string)Common("m_PrgPathName"));
            Assert.Equal(path, ((string[])Common("mListMRU"))[0]);

            app.Command("idFileClose");
            Assert.False(IsPiece);
            app.Command("idMru1");
            Assert.True(IsPiece);
            Assert.Equal(path, (string)Common("m_PrgPathName"));
        }

        [Fact]
        public void MissingFileIsReportedAndLeavesNoProgram()
        {
            string path = Path.Combine(app.Root, "c7k1_missing.xml");
            int before = app.Messages.Count;
            var shown = new List<string>();
            app.Answer = f => { shown.Add(f.Text); return false; };
            try
            {
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropMRU", path);
                TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropConv", -1);
                app.Command("MAIN_FILE_MRU_CHANGE");
                Assert.False(IsPiece);
                // the warning (its text is the language file's, absent here)
                Assert.True(app.Messages.Count > before || shown.Count > 0);
                Assert.NotEqual(path, ((string[])Common("mListMRU"))[0]);
            }
            finally { app.Answer = null; }
        }
    }

    /// <summary>J7: undo of a change (all works of a face deleted, then restored).</summary>
    [Collection("TaltaNo")]
    public class UndoTests
    {
        readonly TaltaNoApp app;
        public UndoTests(TaltaNoApp app) { this.app = app; }

        static object Common(string name) => TaltaNoApp.Get(TaltaNoApp.CommonSet, name);

        /// <summary>Answers a question with Yes (or OK), as the user confirming it.</summary>
        internal static bool Yes(Form f)
        {
            Button b = f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<FlowLayoutPanel>()).SelectMany(p => p.Controls.OfType<Button>())
                .FirstOrDefault(x => x.DialogResult == DialogResult.Yes || x.DialogResult == DialogResult.OK);
            if (b == null) return false;
            b.PerformClick();
            return true;
        }

        /// <summary>Waits (up to 10 s) until the program shows no dialog and its face tabs are enabled for half a second
        /// (the start may still be opening its first program).</summary>
        internal static void Idle(TaltaNoApp app)
        {
            // the start initialises only from the whole shipped installation (Lang, works database, settings)
            Assert.True(TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece") != null, "the start did not initialise: " + TaltaNoApp.Get(TaltaNoApp.CommonSet, "mInitCriticalError"));
            var faces = (Control)TaltaNoApp.Get(app.Main, "tabFaces");
            for (int i = 0, calm = 0; i < 100 && calm < 5; i++)
            {
                System.Threading.Thread.Sleep(100);
                bool idle = app.Do(() => faces.Enabled && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible));
                calm = idle ? calm + 1 : 0;
            }
        }

        [Fact]
        public void UndoRestoresTheDeletedWorks()
        {
            Idle(app);
            // a program with two lines on face 1, opened and shown on that face
            string path = Path.Combine(app.Root, "c7k1_undo.xml");
            File.WriteAllText(path, "PIECE\t1\nNAME\tundo\nDESCR\t\nDIMS\t0\t800\t400\t18\t\nLAV\t1\t1\t2201\tline\t\t\nPAR\t1\t10\nLAV\t1\t2\t2201\tline\t\t\nPAR\t1\t20\n");
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropMRU", path);
            TaltaNoApp.Set(TaltaNoApp.CommonSet, "mDragDropConv", -1);
            app.Command("MAIN_FILE_MRU_CHANGE");
            Assert.Equal(path, (string)Common("m_PrgPathName"));
            Idle(app);
            app.Do(() =>
            {
                var faces = (DevComponents.DotNetBar.TabStrip)TaltaNoApp.Get(app.Main, "tabFaces");
                // (through another face: the tab may be the selected one already)
                faces.SelectedTab = faces.Tabs["F2"];
                faces.SelectedTab = faces.Tabs["F1"];
            });
            Assert.Equal(1, Convert.ToInt32(Common("mActualFace")));
            Assert.Equal(2, Convert.ToInt32(Common("nLavActFace")));

            var shown = new List<string>();
            app.Answer = f => { shown.Add(f.Text); return Yes(f); };
            try
            {
                app.Command("idEditDelAll");
                Assert.Equal(0, Convert.ToInt32(Common("nLavActFace")));
                app.Command("idEditUndo");
                Assert.Equal(2, Convert.ToInt32(Common("nLavActFace")));

                // nothing left to undo: the user is warned and the works stay
                shown.Clear();
                app.Command("idEditUndo");
                Assert.NotEmpty(shown);
                Assert.Equal(2, Convert.ToInt32(Common("nLavActFace")));
            }
            finally { app.Answer = null; }
        }
    }
}
