using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RalneVo.Base;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.RCPControls.Keyboards;
using RalneVo.Base.VectorAlgebra;
using Xunit;
using static Suite.Tests.RCPControls.RCPControlsTests;

namespace Suite.Tests.RCPControls
{
    /// <summary>069 RalneVo.Base.RCPControls and 071 VectorAlgebra.</summary>
    [Collection("WinForms and registry")]
    public class KeyboardsDialogsAndAlgebraTests
    {
        /// <summary>Runs the body under it-IT, whose decimal and list separators are ',' and ';'.</summary>
        static void InItalian(Action body)
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try { body(); }
            finally { Thread.CurrentThread.CurrentCulture = old; }
        }

        [Fact]
        public void SingleCharReadsBackFromItsDocumentedStringForm()
        {
            InItalian(() =>
            {
                var single = new RCPSingleCharacterButton.SingleCharConverter().ConvertFromString("A; Red; Verdana; 14pt; style=Italic");
                Assert.Equal('A', single.CharAndItsColors.Character);
                Assert.Equal(System.Drawing.Color.Red, single.CharAndItsColors.ReleasedButtonCharColor);
                Assert.Equal(14f, single.CharFont.Size);
                Assert.True(single.CharFont.Italic);
            });
        }

        [Fact]
        public void AlphanumericKeyboardTypesAgainAfterClearText()
        {
            using (var keyboard = new AlphanumericKeyboard())
            {
                Touch(Field<Control>(keyboard, "btnSpace"));
                Touch(Field<Control>(keyboard, "btnSpace"));
                keyboard.ClearText();
                Touch(Field<Control>(keyboard, "btnSpace"));
                Assert.Equal(" ", keyboard.GetActualText());
            }
        }

        [Fact]
        public void IntegerKeyboardRefusesTheDigitThatWouldOverflow()
        {
            using (var form = new IntegerKeyboardForm(0))
            {
                object keyboard = Field<object>(form, "integerNumericKeyboard");
                for (int i = 0; i < 11; i++)
                    Touch(Field<Control>(keyboard, "btn9"));
                Assert.Equal(999999999, form.Value);
            }
        }

        [Fact]
        public void DecimalKeyboardsReadTheDotUnderADecimalCommaLocale()
        {
            InItalian(() =>
            {
                var form = new NumericKeyboardForm { DecimalPrecision = 2, DefaultValue = 5.25 };
                object keyboard = Field<object>(form, "numericKeyboard");
                Assert.Equal("5.25", Field<TextBox>(keyboard, "textBox").Text);
                foreach (string key in new[] { "btn7", "btnDot", "btn1", "btn2", "btnEnter" })
                    Touch(Field<Control>(keyboard, key));
                Assert.Equal(7.12, form.Value);
                form.Dispose();

                using (var decimalForm = new DecimalKeyboardForm())
                {
                    object decimalKeyboard = Field<object>(decimalForm, "decimalNumericKeyboard");
                    foreach (string key in new[] { "btn7", "btnDot", "btn5" })
                        Touch(Field<Control>(decimalKeyboard, key));
                    Assert.Equal(7.5, decimalForm.Value);
                    decimalForm.InitialValue = 1.5;
                    Assert.Equal(1.5, decimalForm.Value);
                }
            });
        }

        [Fact]
        public void InsertStringFormReturnsNoPlaceholderText()
        {
            var form = new RCPInsertStringForm();
            Touch(Field<Control>(form, "btnOK"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("", form.TextInserted);
        }

        [Fact]
        public void FileDialogBackStaysOnWhileHistoryRemainsAndEnterSavesOverAnExistingFileOfTheFolderAfterYes()
        {
            string root = FileTree();
            Directory.CreateDirectory(Path.Combine(root, "Product", "Sub", "Deep"));
            using (var dialog = new RCPManageFileDialog(RCPManageFileDialog.Kind.SaveFile, new[] { new RCPManageFileDialog.Filter("ISO", "iso") }))
            {
                dialog.Show();
                Application.DoEvents();
                ListView list = Field<ListView>(dialog, "filesAndFolderDisplayerLV");
                Control back = Field<Control>(dialog, "btnPreviousDirectory");
                for (int i = 0; i < 2; i++)
                {
                    list.Items[0].Selected = true;                       // Sub, then Deep
                    Touch(Field<Control>(dialog, "btnDone"));
                }
                Touch(back);
                Assert.True(back.Enabled);
                Touch(back);
                Assert.Equal(new[] { "Sub", "b.iso" }, Names(list));

                TextBox name = Field<TextBox>(dialog, "selectedFileNameTB");
                name.Text = "a.txt";
                var enter = typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                using (Answer("btnNo"))
                    enter.Invoke(name, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
                using (Answer("btnYes"))
                    enter.Invoke(name, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(Path.Combine(root, "Product", "a.txt"), dialog.FilePath);
            }
            Directory.Delete(root, true);
        }

        [Fact]
        public void TabControlTakesZeroTabs()
        {
            using (var tabs = new RCPTabControl())
            {
                tabs.TabsCount = 0;
                Assert.Equal(0, tabs.TabsCount);
            }
        }

        [Fact]
        public void LineWithALongDirectionMeasuresProjectsAndComparesRight()
        {
            var mcs = new MachineCoordinateSystem(LinearUnitsSystem.SI);
            var line = new OrientedLineRepresentation(mcs, Triple.Zero, new Triple(0, 0, 2));
            Assert.True(DoubleAccuracy.AreEqual(1, line.DistanceFrom(new PointRepresentation(mcs, 1, 0, 5))));
            Assert.True((Triple)line.Project(new PointRepresentation(mcs, 1, 0, 5)) == new Triple(0, 0, 5));
            var vector = new VectorRepresentation(mcs, new Triple(0, 0, 3));
            Assert.True(line.IsParallelTo(vector));
            Assert.True((Triple)vector == new Triple(0, 0, 3));
            Assert.True(line.IsParallelTo(new OrientedLineRepresentation(mcs, new Triple(1, 0, 0), new Triple(0, 0, -4))));
        }

        [Fact]
        public void EqualAlgebraValuesFindEachOtherInHashSets()
        {
            Assert.Single(new HashSet<Matrix3> { Matrix3.RotationAround3Matrix(90), Matrix3.RotationAround3Matrix(90) });
            Assert.Single(new HashSet<EulerCoordinateSystem.EulerAngles> { new EulerCoordinateSystem.EulerAngles(10, 20, 30), new EulerCoordinateSystem.EulerAngles(10, 20, 30) });
            Assert.Single(new HashSet<BaseCoordinateSystem.EulerAngles> { new BaseCoordinateSystem.EulerAngles(10, 20, 30), new BaseCoordinateSystem.EulerAngles(10, 20, 30) });
            Assert.Single(new HashSet<Triple> { new Triple(1, 2, 3), new Triple(1, 2, 3) });
        }
    }
}
