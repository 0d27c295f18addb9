using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.Tecno.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>A list's page in the list manager: its tab's panel, the rows' grid, the cells the user edits.</summary>
    public class ListPageTests
    {
        private static CncBoard Start()
        {
            System.Type program = typeof(CncBoard).Assembly.GetType("RalneVo.WSC.v2.Program");
            bool hardKey = (bool)program.GetMethod("CheckHardwareKey", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            CncBoard board = new CncBoard(!hardKey);
            board.Show();
            return board;
        }

        private static DataGridView Grid(ListUserCtrl list)
        {
            return list.programList.Controls.OfType<DataGridView>().Single();
        }

        /// <summary>The user types text into a cell of the grid and leaves it.</summary>
        private static void Type(DataGridView grid, int column, int row, string text)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        private static void PageJob()
        {
            using (CncBoard board = Start())
            {
                ListUserCtrl first = board.NewList();
                first.AddLine(@"#161=C:\p\A.pgm;#171=1");
                first.AddLine(@"#161=C:\p\B.pgm;#171=2;#284=1");
                ListUserCtrl second = board.NewList();
                Control panel = first.Parent;
                WscDomain.Set("inTabs", panel.Parent is DevComponents.DotNetBar.TabControl && second.Parent.Parent == panel.Parent);
                WscDomain.Set("hidden", !panel.Visible && second.Parent.Visible);
                DevComponents.DotNetBar.TabControl tabs = (DevComponents.DotNetBar.TabControl)panel.Parent;
                tabs.SelectedTab = tabs.Tabs[0];
                WscDomain.Set("shown", panel.Visible && !second.Parent.Visible && board.GetActiveList() == first);

                DataGridView grid = Grid(first);
                WscDomain.Set("rows", string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));
                // The user renames row 2's program and types a letter, then 3, as its repetitions.
                Type(grid, 0, 1, @"C:\p\C.pgm");
                int repetitions = first.programList.ColumnOf(284) + 1;
                Type(grid, repetitions, 1, "x");
                WscDomain.Set("refused", grid[repetitions, 1].Value + ";" + first.programList.Rows[1].repetitions);
                Type(grid, repetitions, 1, "3");
                WscDomain.Set("line", first.GetLine(1) + ";" + first.programList.Rows[1].fullFileName + ";" + first.programList.Rows[1].repetitions + ";" + first.programList.Modified);
            }
        }

        [Fact]
        public void ListPageShowsItsRowsAndTakesTheUsersEdits()
        {
            WscDomain.Run(PageJob, d =>
            {
                Assert.True((bool)d.GetData("inTabs"));
                Assert.True((bool)d.GetData("hidden"));
                Assert.True((bool)d.GetData("shown"));
                Assert.Equal(@"C:\p\A.pgm;1;;1;0|C:\p\B.pgm;2;1;1;0", (string)d.GetData("rows"));
                Assert.Equal("1;1", (string)d.GetData("refused"));
                Assert.Equal(@"C:\p\C.pgm;2;1;C:\p\C.pgm;3;True", (string)d.GetData("line"));
            });
        }

        private static void FieldJob()
        {
            // The installation: a bench and a machine of two fields (M stop at 3000); the options
            // show the field selector for a four-field bench.
            Suite.Tests.BenchViewers.BenchTests.RailBench().Save();
            TecParameter tec = Suite.Tests.BenchViewers.BenchTests.Machine();
            tec.ParMachine[0].Fields = new[] { tec.ParMachine[0].Fields[0], new FieldsStruct() };
            tec.Save();
            File.WriteAllText(Path.Combine(WscDomain.Dir, "SYSTEM", "WSC", "WscSettings.xml"),
                "<WscSettings><showWorkbenchWindow>True</showWorkbenchWindow><fieldType>FourFieldsX</fieldType></WscSettings>");
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\RalneVo\Lister").Close();

            using (CncBoard board = Start())
            {
                ListUserCtrl list = board.NewList();
                list.AddLine(@"#161=C:\p\A.pgm;#171=1");
                DataGridView grid = Grid(list);
                // The selector opens: the user clicks the M field's button.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        foreach (Button b in All(form).OfType<Button>().Where(b => (b.Tag as string ?? "").StartsWith("M;")))
                        {
                            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(b, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                            b.PerformClick();
                        }
                };
                timer.Start();
                grid.CurrentCell = grid[1, 0];
                WscDomain.Set("textEdit", grid.BeginEdit(true));
                WscDomain.PumpUntil(() => list.GetLine(0).EndsWith(";2"), 10000);
                timer.Stop();
                WscDomain.Set("line", list.GetLine(0) + "|" + grid[1, 0].Value);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in All(c))
                    yield return inner;
            }
        }

        [Fact]
        public void FieldSelectorWritesTheFieldPicked()
        {
            WscDomain.Run(FieldJob, d =>
            {
                Assert.False((bool)d.GetData("textEdit"));
                Assert.Equal(@"C:\p\A.pgm;2|2", (string)d.GetData("line"));
            });
        }
    }
}
