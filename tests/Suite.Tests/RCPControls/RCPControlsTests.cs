using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.RCPControls.Keyboards;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.RCPControls
{
    /// <summary>069 RalneVo.Base.RCPControls: the touch message box, the numeric keyboard and the file
    /// dialog, driven through their buttons as a finger would (mouse down and up on the RCP buttons).</summary>
    [Collection("WinForms and registry")]
    public class RCPControlsTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        internal static void Touch(Control button)
        {
            var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) };
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(button, args);
            typeof(Control).GetMethod("OnMouseUp", Private).Invoke(button, args);
        }

        /// <summary>Runs the modal dialog; when it is up, touches the button that name picks in the
        /// first open form of type T.</summary>
        static DialogResult ShowAndTouch<T>(Form dialog, string button) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (shown == null) return;
                timer.Stop();
                Touch(Field<Control>(shown, button));
            };
            timer.Start();
            DialogResult result = dialog.ShowDialog();
            timer.Dispose();
            return result;
        }

        [Fact]
        public void MessageBoxReturnsTheTouchedButton()
        {
            using (var box = new RCPMessageBox("Overwrite\nthe program?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                Assert.Equal(DialogResult.No, ShowAndTouch<RCPMessageBox>(box, "btnNo"));
                Assert.Equal("Save", box.FormCaption);
            }
        }

        [Fact]
        public void NumericKeyboardForcesTheSignTheLimitsAllowAndCutsDecimals()
        {
            var form = new NumericKeyboardForm();
            form.UpperLimit = -1;            // only negatives: the default shows signed, sign keys are off
            form.DecimalPrecision = 2;
            form.DefaultValue = 5.0;
            form.Show();
            Application.DoEvents();
            object keyboard = Field<object>(form, "numericKeyboard");
            TextBox text = Field<TextBox>(keyboard, "textBox");
            Assert.Equal("-5", text.Text);
            Assert.False(Field<RCPButton>(keyboard, "btnPlus").Enabled);

            foreach (string key in new[] { "btn7", "btnDot", "btn1", "btn2", "btn3" })
                Touch(Field<Control>(keyboard, key));
            Assert.Equal("-7.12", text.Text);   // the typed 7 replaced the default, keeping the forced minus

            Touch(Field<Control>(keyboard, "btnEnter"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(-7.12, form.Value);
        }

        [Fact]
        public void IntegerKeyboardSignKeysTurnTheEntry()
        {
            using (var form = new IntegerKeyboardForm(12))
            {
                form.Show();
                Application.DoEvents();
                object keyboard = Field<object>(form, "integerNumericKeyboard");
                Touch(Field<Control>(keyboard, "btnMinus"));
                Assert.Equal(-12, form.Value);
                Touch(Field<Control>(keyboard, "btnPlus"));
                Assert.Equal(12, form.Value);
            }
        }

        /// <summary>Touches the button that name picks on the first message box shown while it runs.</summary>
        internal static Timer Answer(string button)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                RCPMessageBox prompt = Application.OpenForms.OfType<RCPMessageBox>().FirstOrDefault(f => f.Visible);
                if (prompt == null) return;
                timer.Stop();
                Touch(Field<Control>(prompt, button));
            };
            timer.Start();
            return timer;
        }

        internal static string FileTree()
        {
            string root = Path.Combine(Path.GetTempPath(), "f4b_rcp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Product", "Sub"));
            File.WriteAllText(Path.Combine(root, "Product", "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "Product", "b.iso"), "b");
            File.WriteAllText(Path.Combine(root, "Product", "Sub", "c.iso"), "c");
            File.WriteAllText(Path.Combine(root, "prinefen.ini"), "[prinefen]\r\nBin=" + root + "\r\nDirProd=" + Path.Combine(root, "Product") + "\r\n");
            RalbeNia.ChangeRalbeNiaDirectory(root);   // the dialog opens in the product folder of the ini
            return root;
        }

        internal static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void FileDialogOpensTheProductFolderWalksIntoAFolderAndBackAndReturnsTheChosenFile()
        {
            string root = FileTree();
            var filter = new RCPManageFileDialog.Filter("ISO", "iso");
            using (var dialog = new RCPManageFileDialog(RCPManageFileDialog.Kind.OpenFile, new[] { filter }))
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal("openFile", dialog.FormCaption);
                ListView list = Field<ListView>(dialog, "filesAndFolderDisplayerLV");
                Assert.Equal(new[] { "Sub", "b.iso" }, Names(list));
                Assert.NotNull(list.LargeImageList);

                list.Items[0].Selected = true;                           // the folder
                Touch(Field<Control>(dialog, "btnDone"));
                Assert.Equal(new[] { "c.iso" }, Names(list));
                Touch(Field<Control>(dialog, "btnPreviousDirectory"));
                Assert.Equal(new[] { "Sub", "b.iso" }, Names(list));

                Touch(Field<Control>(dialog, "btnSelectItemDown"));      // first item
                Touch(Field<Control>(dialog, "btnSelectItemDown"));      // the file
                Touch(Field<Control>(dialog, "btnDone"));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(Path.Combine(root, "Product", "b.iso"), dialog.FilePath);
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void SavingOverAnExistingFileAsksFirstAndStaysOpenOnNo()
        {
            string root = FileTree();
            var dialog = new RCPManageFileDialog(RCPManageFileDialog.Kind.SaveFile, null);
            dialog.Show();
            Application.DoEvents();
            Field<TextBox>(dialog, "selectedFileNameTB").Text = "a.txt";
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                RCPMessageBox prompt = Application.OpenForms.OfType<RCPMessageBox>().FirstOrDefault(f => f.Visible);
                if (prompt == null) return;
                timer.Stop();
                Touch(Field<Control>(prompt, "btnNo"));
            };
            timer.Start();
            Touch(Field<Control>(dialog, "btnDone"));
            timer.Dispose();
            Assert.True(dialog.Visible);
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

            Field<TextBox>(dialog, "selectedFileNameTB").Text = "new.txt";
            Touch(Field<Control>(dialog, "btnDone"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(Path.Combine(root, "Product", "new.txt"), dialog.FilePath);
            dialog.Dispose();
            Directory.Delete(root, true);
        }
    }
}
