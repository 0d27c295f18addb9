using System.Reflection;
using GalraLorServer;
using ObmeVan;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.Bratelix
{
    public partial class ObmeVanTests
    {
        /// <summary>
        /// The program's start takes the password level from the password server and follows its
        /// changes: the editor offers the tech code and the log at manufacturer level, not below it.
        /// </summary>
        [Fact]
        public void EditorOptionsFollowThePasswordServersLevel()
        {
            FieldInfo dirSystem = typeof(RalbeNia).GetField("_varDirSystem", BindingFlags.NonPublic | BindingFlags.Static);
            string oldDirSystem = (string)dirSystem.GetValue(null);
            LoggedUserServer.SetLevel((short)AccessLevel.Manufacturer);
            dirSystem.SetValue(null, dir);
            try
            {
                mGlobals.Init();
            }
            finally
            {
                dirSystem.SetValue(null, oldDirSystem);
            }
            bool[] manufacturer = null, service = null;
            using (frmMain main = new frmMain())
            {
                main.Show();
                WhileOpen(() => mGlobals.myfrmEditor, f =>
                {
                    frmEditor editor = (frmEditor)f;
                    manufacturer = new[] { editor.CheckUserCode.Enabled, editor.CheckTechCode.Enabled, editor.chBratelixLog.Visible };
                    editor.Close();
                }, main.OpenEditor);
                LoggedUserServer.SetLevel((short)AccessLevel.Service);
                WhileOpen(() => mGlobals.myfrmEditor, f =>
                {
                    frmEditor editor = (frmEditor)f;
                    service = new[] { editor.CheckUserCode.Enabled, editor.CheckTechCode.Enabled, editor.chBratelixLog.Visible };
                    editor.Close();
                }, main.OpenEditor);
            }
            LoggedUserServer.SetLevel((short)AccessLevel.User);
            Assert.Equal(new[] { true, true, true }, manufacturer);
            Assert.Equal(new[] { true, false, false }, service);
        }

        /// <summary>
        /// Below password level 1 the editor neither shows the user code nor writes it on OK.
        /// </summary>
        [Fact]
        public void EditorBelowLevelOneKeepsTheUserCode()
        {
            mGlobals.iPasswordLevel = 0;
            mGlobals.sUserCodeFile = "' old";
            string shown = null;
            bool userCodeChecked = true;
            using (frmMain main = new frmMain())
            {
                main.Show();
                WhileOpen(() => mGlobals.myfrmEditor, f =>
                {
                    frmEditor editor = (frmEditor)f;
                    shown = editor.CodeEditorControl.Document.Text;
                    userCodeChecked = editor.CheckUserCode.Checked;
                    editor.CodeEditorControl.Document.Text = "' new";
                    editor.Ok.PerformClick();
                }, main.OpenEditor);
            }
            Assert.Equal("", shown);
            Assert.False(userCodeChecked);
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(dir, "Plain", "CustomCode.vb")));
            Assert.Equal("' old", mGlobals.sUserCodeFile);
        }

        /// <summary>
        /// The editor shown again after the tech code was chosen starts on the user code again, so OK
        /// does not write the user code over the tech code.
        /// </summary>
        [Fact]
        public void EditorShownAgainStartsOnTheUserCode()
        {
            mGlobals.iPasswordLevel = 2;
            mGlobals.sUserCodeFile = "' user";
            mGlobals.sTechCodeFile = "' tech";
            string shown = null;
            bool userCodeChecked = false;
            using (frmMain main = new frmMain())
            {
                main.Show();
                WhileOpen(() => mGlobals.myfrmEditor, f =>
                {
                    frmEditor editor = (frmEditor)f;
                    editor.CheckTechCode.Checked = true;
                    editor.Close();
                }, main.OpenEditor);
                WhileOpen(() => mGlobals.myfrmEditor, f =>
                {
                    frmEditor editor = (frmEditor)f;
                    shown = editor.CodeEditorControl.Document.Text;
                    userCodeChecked = editor.CheckUserCode.Checked;
                    editor.Ok.PerformClick();
                }, main.OpenEditor);
            }
            Assert.Equal("' user", shown);
            Assert.True(userCodeChecked);
            Assert.Equal("' tech", mGlobals.sTechCodeFile);
        }
    }
}
