using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.RenraDexDev;
using Xunit;

namespace Suite.Tests.RenraDex
{
    /// <summary>
    /// 079 RenraDex, the works-database program. Its main window stops at the hidden column names
    /// (FormMain.InitializeForm), so these tests go through the shared state (CommonSet) and the
    /// dialogs the menu jobs open, as FormMain hands them on.
    /// </summary>
    [Collection("RenraDex")]
    public class RenraDexTests
    {
        static readonly Type Common = typeof(FormMain).Assembly.GetType("RalneVo.RenraDexDev.CommonSet");

        static object Get(string name)
        {
            MemberInfo m = (MemberInfo)Common.GetField(name, BindingFlags.Static | BindingFlags.NonPublic) ?? Common.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic);
            return m is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)m).GetValue(null);
        }

        static void Set(string name, object value)
        {
            Common.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Click(Form form, string handler)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(form, new object[] { null, EventArgs.Empty }); return; }
            }
            throw new MissingMethodException(handler);
        }

        /// <summary>An installation (tpaspa.ini) whose CAD config folder has no matrix file yet.</summary>
        static string Installation()
        {
            string root = Path.Combine(Path.GetTempPath(), "c8_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin", "system", "config", "mycst"));
            Directory.CreateDirectory(Path.Combine(root, "bin", "tmp"));
            File.WriteAllText(Path.Combine(root, "tpaspa.ini"),
                "[RALNEVO]\r\nMachine=M2\r\n[M2]\r\nDirUserDefault=" + root + "\\bin\r\nDirCst=mycst\r\n");
            return root;
        }

        static CadDBModel Works(string root)
        {
            CadDBModel db = new CadDBModel();
            db.LicenseKey = (string)Get("ModelLicenseKey");
            db.Initialize(root, "", '.');
            return db;
        }

        // ---- J5 settings: the matrix rows of the works DB, written as FormMain.EditSetting does ----

        [Fact]
        public void SettingsShowAndWriteTheMatrixRowsOfTheWorksDb()
        {
            string root = Installation();
            try
            {
                CadDBModel db = Works(root);
                Assert.True(db.WriteRigaMatrice(1, "MXSETUP", "SETUP", true));
                Set("mCadWorks", db);
                using (Form f = (Form)Activator.CreateInstance(typeof(FormMain).Assembly.GetType("RalneVo.RenraDexDev.frmSetting")))
                {
                    DataGridView grid = Field<DataGridView>(f, "grid");
                    Assert.Equal("MXSETUP", grid[0, 1].Value);
                    grid[0, 2].Value = "MXARC";
                    grid[1, 2].Value = "ARC";
                    Click(f, "cmdOk_Click");
                    Assert.Equal(DialogResult.OK, f.DialogResult);
                    string[,] rows = Field<string[,]>(f, "szMatrix");
                    db.FileCloseDB();
                    for (short i = 0; i <= 5; i++)
                        Assert.True(db.WriteRigaMatrice(i, rows[i, 0], rows[i, 1], i == 5));
                }
                CadDBModel again = Works(root);
                Assert.Equal("MXARC", again.RigaMatrice(2));
                Assert.Equal("ARC", again.RigaMatriceSimb(2));
                Assert.Equal("MXSETUP", again.RigaMatrice(1));
            }
            finally
            {
                Set("mCadWorks", null);
                Directory.Delete(root, true);
            }
        }

        // ---- J2 insert a work: the code dialog proposes the first free builder code ----

        [Fact]
        public void TheCodeDialogOfANewWorkProposesTheFirstFreeBuilderCode()
        {
            string root = Installation();
            try
            {
                Set("mCadWorks", Works(root));
                using (FrmWorkCode f = new FrmWorkCode())
                {
                    // as InsertWork sets it up for a new work, before showing it: code 0, no type
                    typeof(FrmWorkCode).GetMethod("SistemaForm", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(f, new object[] { (short)0, (enTipoLav)0, true, false });
                    Assert.Equal((short)1, Field<short>(f, "m_nCode"));
                    Assert.Equal(1, Convert.ToInt32(Field<RalneVo.CadEditControl.v2.CadEditBox>(f, "txtCode").Value));
                }
            }
            finally
            {
                Set("mCadWorks", null);
                Directory.Delete(root, true);
            }
        }

        // ---- J5 login: a wrong code is refused, the licence stays in force ----

        [Fact]
        public void LoginRefusesAWrongCodeAndWritingNeedsTheLicence()
        {
            Set("mCadPass", new CadPsw());
            try
            {
                using (frmLogin f = new frmLogin())
                {
                    TextBox key = Field<TextBox>(f, "txtKey");
                    key.Text = "123456";
                    Click(f, "cmdOk_Click");
                    Assert.NotEqual(DialogResult.OK, f.DialogResult);
                    Assert.False(Field<bool>(f, "bPasDay"));
                    Assert.False(Field<bool>(f, "MatchedUserTicket"));
                }
                // no dongle: the key check answers no and no program can be written
                Set("m_IsProgram", true);
                MethodInfo canWrite = Common.GetMethod("CanWriteProgram", BindingFlags.Static | BindingFlags.NonPublic);
                Assert.False((bool)canWrite.Invoke(null, null));
            }
            finally
            {
                Set("m_IsProgram", false);
                Set("mCadPass", null);
            }
        }

        // ---- J3 the parameter list: each id beside its own description ----

        [Fact]
        public void AParameterWithoutDescriptionShiftsNoLaterDescription()
        {
            Set("m_listParams", ";3;7;");
            Set("m_listParamsAsc", ";;Seven;");
            try
            {
                using (FrmParamList f = new FrmParamList())
                {
                    typeof(FrmParamList).GetMethod("SistemaLista", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { 0, "", -1 });
                    TreeView list = Field<TreeView>(f, "lstVoci");
                    Assert.DoesNotContain("Seven", list.Nodes["3"].Text);
                    Assert.EndsWith("-Seven", list.Nodes["7"].Text);
                }
            }
            finally
            {
                Set("m_listParams", string.Empty);
                Set("m_listParamsAsc", string.Empty);
            }
        }

        // ---- TOOLS_VIEWWORK: the work window's OK is told to its caller ----

        [Fact]
        public void TheWorkWindowClosedWithOkAnswersOk()
        {
            using (FrmSetWork f = new FrmSetWork())
            {
                typeof(FrmSetWork).GetMethod("CadWork_OnOk", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { false });
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
        }

        // ---- J2 a work's text fields: split into items, checked and handed back ----

        [Fact]
        public void WorkFieldDialogsSplitCheckAndHandBackTheirText()
        {
            // the dialog of property 12 (frmWorkModeIns) and of property 11 (frmWorkLimIns)
            foreach (string name in new[] { "frmWorkModeIns", "frmWorkLimIns" })
            {
                Type t = typeof(FormMain).Assembly.GetType("RalneVo.RenraDexDev." + name);
                using (Form f = (Form)Activator.CreateInstance(t))
                {
                    t.GetMethod("SistemaForm", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(short), typeof(enTipoLav) }, null)
                        .Invoke(f, new object[] { "Ab=1   cd=2", (short)5, enTipoLav.Normal });
                    Assert.Equal("ab=1 cd=2 ", Field<Control>(f, "txtAlter").Text.ToLowerInvariant());
                    Click(f, "cmdOk_Click");
                    Assert.Equal(DialogResult.OK, f.DialogResult);
                    Assert.Equal(" ab=1 cd=2 ", Field<string>(f, "stAll"));
                }
            }
        }
    }
}
