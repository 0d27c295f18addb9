using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.Controls;
using Xunit;

namespace Suite.Tests.Controls
{
    /// <summary>088 RalneVo.Controls: the property grid, the numeric edit box and the colour picker,
    /// on a shown form.</summary>
    [Collection("WinForms and registry")]
    public class ControlsTests
    {
        static Form Host(Control control)
        {
            var form = new Form { ClientSize = new Size(300, 300) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>A list as the parameter editor builds it: ID and name rows, then a category.</summary>
        static PropertyList Parameters()
        {
            var list = new PropertyList();
            list.BeginUpdate();
            list.CreateProperty(0, "ID", PropertyType.PTInt, PropertyEdit.StandardTextEditor).Value = 3;
            list.CreateProperty(1, "Name", PropertyType.PTString, PropertyEdit.StandardTextEditor).Value = "Drill";
            Category speeds = list.CreateCategory("Speeds");
            speeds.CreateProperty(2, "Feed", PropertyType.PTFloat, PropertyEdit.StandardTextEditor).Value = 1.5;
            speeds.CreateProperty(3, "Spin", PropertyType.PTInt, PropertyEdit.StandardTextEditor).Value = 9000;
            list.EndUpdate();
            return list;
        }

        [Fact]
        public void StepsThroughRowsAndSkipsThePropertiesOfACollapsedCategory()
        {
            PropertyList list = Parameters();
            using (Host(list))
            {
                var selected = new List<int>();
                list.AfterSelect += (s, e) => selected.Add(e.Index);
                for (int i = 0; i < 5; i++) list.SelectNextItem();
                Assert.Equal(new[] { 0, 1, -1, 2, 3 }, selected);      // -1: the category row

                Category speeds = (Category)list.Items[2];
                speeds.Expanded = false;                               // the selected Spin row folds away
                Assert.Same(speeds, list.SelectedItem);
                list.SelectPreviousItem();
                list.SelectNextItem();
                list.SelectNextItem();
                Assert.Same(speeds, list.SelectedItem);                // nothing below a collapsed category
                Assert.Equal(9000, list.GetItemByID(3).Value);
                Assert.Null(list.GetItemByID(7));
            }
        }

        [Fact]
        public void AnEditIsValidatedThenAnnouncedAndARejectedOneIsUndone()
        {
            PropertyList list = Parameters();
            using (Host(list))
            {
                var events = new List<string>();
                list.PropertyValueValidate += (s, e) =>
                {
                    events.Add("validate " + e.Index + " " + list.GetItemByID(e.Index).Value);
                    e.Valid = (double)list.GetItemByID(e.Index).Value > 0;
                };
                list.PropertyValueChanged += (s, e) => events.Add("changed " + e.Index);
                TextBox editor = list.Controls.OfType<TextBox>().Single();

                list.Editable = true;
                list.GetItemByID(2).Selected = true;
                Assert.True(editor.Visible);
                editor.Text = (2.25).ToString();
                list.AcceptChanges();
                Assert.Equal(2.25, list.GetItemByID(2).Value);

                list.GetItemByID(2).Selected = false;
                list.GetItemByID(2).Selected = true;
                editor.Text = (-1.0).ToString();
                list.AcceptChanges();
                Assert.Equal(2.25, list.GetItemByID(2).Value);

                list.GetItemByID(3).Selected = true;
                editor.Text = "fast";                                  // not an int: no change, no event
                list.AcceptChanges();
                Assert.Equal(9000, list.GetItemByID(3).Value);

                Assert.Equal(new[] { "validate 2 " + 2.25, "changed 2", "validate 2 " + (-1.0) }, events);
            }
        }

        [Fact]
        public void ReadOnlyListOpensNoEditorAndClearEmptiesIt()
        {
            PropertyList list = Parameters();
            using (Host(list))
            {
                list.Editable = false;
                list.GetItemByID(1).Selected = true;
                Assert.False(list.Controls.OfType<TextBox>().Single().Visible);
                list.Clear();
                Assert.Null(list.SelectedItem);
                Assert.Null(list.GetItemByID(0));
                Assert.Equal(0, list.Items.Count);
            }
        }

        [Fact]
        public void EditBoxKeepsItsValueWithinTheLimits()
        {
            var box = new EditBox { ContentType = EditBoxContentType.Decimal, DecimalDigits = 2, MaxValue = "1000", MinValue = "0" };
            using (Host(box))
            {
                box.Value = 12.345;
                Assert.Equal((12.35).ToString("F2"), box.Text);
                box.Value = 5000.0;
                Assert.Equal(1000.0, box.Value);

                box.Text = "-20";                                      // typed past the limit: read, then shown, within it
                Assert.Equal(0.0, box.Value);
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
                Assert.Equal((0.0).ToString("F2"), box.Text);
            }
        }

        [Fact]
        public void EditBoxTakesOnlyTheCharactersOfANumberItsLimitsAllow()
        {
            var box = new EditBox { ContentType = EditBoxContentType.Double, DecimalDigits = 2, MinValue = "0" };
            var passed = new List<char>();
            box.KeyPress += (s, e) => passed.Add(e.KeyChar);           // the host's handler still sees every key
            using (Host(box))
            {
                box.Text = "";
                var refused = new List<char>();
                foreach (char c in new[] { '7', 'x', '-', '\r' })
                {
                    var e = new KeyPressEventArgs(c);
                    typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
                    if (e.Handled) refused.Add(c);
                }
                Assert.Equal(new[] { 'x', '-' }, refused);             // no minus while MinValue is 0
                Assert.Equal(4, passed.Count);
                box.Value = 2.5;
                Assert.Equal((2.5).ToString(), box.Text);              // Double: no padding decimals
            }
        }

        [Fact]
        public void ColorPickerAnnouncesEachNewColour()
        {
            var picker = new ColorPicker();
            int changes = 0;
            picker.ColorChanged += delegate { changes++; };
            using (Host(picker))
            {
                picker.Color = Color.Red;
                picker.Color = Color.Red;
                picker.Color = Color.Blue;
                Application.DoEvents();
            }
            Assert.Equal(2, changes);
            Assert.Equal(Color.Blue, picker.Color);
        }
    }
}
