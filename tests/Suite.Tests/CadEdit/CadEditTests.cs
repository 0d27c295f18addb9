using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadViewTecno.v2;
using Xunit;

namespace Suite.Tests.CadEdit
{
    /// <summary>The CAD edit controls: CadEditBox, CadPropertyList, CadDataWork (030), CadOpenDialog.</summary>
    public class CadEditTests
    {
        [Fact]
        public void CadEditBoxTakesWhatItsMaskAllowsAndRefusesTheRest()
        {
            var box = new CadEditBox { Mask = Mask.Integer, MinValue = 0, MaxValue = 100 };
            var seen = new List<object>();
            box.ValueChanged += (s, e) => seen.Add(e.NewValue);

            box.OnValueChanged("42");
            Assert.Equal("42", box.Value);
            Assert.False(box.InError);

            foreach (string bad in new[] { "4.5", "4x", "150", "" })
            {
                box.OnValueChanged(bad);
                Assert.True(box.InError, bad);
                Assert.Equal("42", box.Value);
            }
            Assert.Equal(new object[] { "42" }, seen);

            var name = new CadEditBox { MaskString = MaskString.AlfaNumeric };
            Assert.True(name.IsCharAllowed('a'));
            Assert.False(name.IsCharAllowed('.'));
            Assert.False(name.IsCharAllowed(' '));
            name.AllowSpace = true;
            name.MaskString = MaskString.NoMask;
            Assert.True(name.IsCharAllowed(' '));
        }

        [Fact]
        public void CadPropertyListRaisesChangedAndAHandlerMayCancel()
        {
            var list = new CadPropertyList();
            Category cat = list.CreateCategory(1, "Group");
            Property len = list.CreateProperty(cat, 10, "Length", Mask.Decimal, MaskEditor.EditNumeric);
            len.Value = 5.0;
            ValueEventArgs last = null;
            var after = new List<int>();
            list.Changed += (s, e) => { last = e; Assert.Same(len, s); if ((string)e.NewValue == "99") e.Cancel = true; };
            list.AfterChanged += id => after.Add(id);

            len.OnValueChanged("7,5");
            Assert.Equal(5.0, last.OldValue);
            Assert.Equal("7,5", len.Value);
            Assert.Equal(new[] { 10 }, after);

            len.OnValueChanged("99");
            Assert.Equal("7,5", len.Value);
            Assert.Single(after);
            Assert.Same(len, list.Properties[10]);
            Assert.Same(cat, list.Categories[1]);
        }

        [Fact]
        public void CadDataWorkShowsAWorksParametersAndRaisesModifyOnAnEdit()
        {
            var work = new CadWModel(101, "FORO", 0, '.');
            Assert.True(work.AddParameter(12, "X"));
            Assert.True(work.AddParameter(14, "Y"));
            var cw = new CadDataWork { ViewAsciiPar = true, PropertyLimits = "F" };
            int modified = 0;
            cw.OnModify += () => modified++;

            cw.SetWork(work);
            cw.ResettaAllPar("", "");
            cw.SetDataAll("#12=5 #14=2.5", "F=1&NoSIDE0", "hole");
            cw.DBShow(true, false, false);
            Assert.Equal(101, cw.CodOp);
            Assert.Equal("X", cw.Properties[12].Label);
            Assert.Equal("5", cw.GetDataParameter(12));
            Assert.Equal("1", cw.GetDataProperty('F'));
            Assert.Equal("hole", cw.GetDataProperty('$'));
            Assert.False(cw.Changed);

            cw.Properties[12].OnValueChanged("7");
            cw.Properties[14].OnValueChanged("abc");
            Assert.Equal(1, modified);
            Assert.True(cw.Changed);
            Assert.Equal("#12=7|#14=2.5|", cw.GetDataParameter());
            Assert.Equal("F=1&NoSIDE0", cw.GetDataProperty("*"));
        }

        [Fact]
        public void CadOpenDialogListsAFolderThroughItsFilter()
        {
            string dir = Path.Combine(Path.GetTempPath(), "u1dlg_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.tpv"), "");
            File.WriteAllText(Path.Combine(dir, "B.TPV"), "");
            File.WriteAllText(Path.Combine(dir, "c.txt"), "");
            try
            {
                var dlg = new CadOpenDialog { FilterItems = "Programs|*.tpv|All|*.*", FilterIndex = 1, InitialDirectory = dir };
                ListView view = dlg.Controls.OfType<ListView>().Single();
                Assert.Equal(new[] { "sub", "a.tpv", "B.TPV" }, view.Items.Cast<ListViewItem>().Select(i => i.Text));

                dlg.FilterIndex = 2;
                Assert.Equal(4, view.Items.Count);

                string chosen = null;
                dlg.ClickOpenButton += p => chosen = p;
                dlg.SaveDialog = true;
                dlg.DefaultExt = "tpv";
                dlg.FileName = "new";
                dlg.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<Button>().First().PerformClick();
                Assert.Equal(Path.Combine(dir, "new.tpv"), chosen);
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void TecnoViewSelectsAToolFromASmallTechnology()
        {
            string root = Suite.Tests.Piece.TecnoTests.Installation();
            File.WriteAllText(Path.Combine(root, "bin", "system", "config", "mycst", "cad_tecno.mac.xml"),
                "<CadMacchina Unit=\"0\"><Head Nr=\"1\" /><Head Nr=\"2\" /></CadMacchina>");
            var tecno = new RalneVo.CadTecno.v2.CadTecno();
            tecno.NameMachine(root, "");
            Assert.True(tecno.UpdatePar());
            var view = new TecnoView();
            Assert.True(view.UpdateAll(ref tecno, "", "PRINEFEN"));

            // the chooser opens on the given tool; the user picks tool 2 of head 1 and presses OK
            var seen = new List<string>();
            var timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null) { if (++ticks > 100) timer.Stop(); return; }
                timer.Stop();
                TreeView tree = f.Controls.OfType<TreeView>().Single();
                seen.Add(tree.SelectedNode?.Text);
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
                f.AcceptButton.PerformClick();
            };
            int mac = 1, group = 1, sub = 0, tool = 1, type = 7;
            timer.Start();
            Assert.True(view.SelectTecno("/M0/ANone/MCTrue/GPTrue/SGFalse/ETTrue/TTFalse/X0/Y1/Z0 /L0x09 /K0x09", ref mac, ref group, ref sub, ref tool, ref type));
            Assert.Equal(new[] { "T1" }, seen);
            Assert.Equal(new[] { 1, 1, 0, 2, 7 }, new[] { mac, group, sub, tool, type });

            // no technology: no chooser, and the reason is given
            RalneVo.CadTecno.v2.CadTecno none = null;
            view.UpdateAll(ref none, "", "");
            Assert.False(view.SelectTecno("/M0", ref mac, ref group, ref sub, ref tool, ref type));
            Assert.NotEqual("", view.ErrorMessage);
        }
    }
}
