namespace RalneVo.DxfCad.v2
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;
    using RalneVo.ToDxfLibrary;

    /// <summary>
    /// The DXF import settings window: grids of works with their parameters and properties, and
    /// the fields whose Tag names their setting. Rows and values are read from and saved to the
    /// DXF import INI section given to the constructor.
    /// </summary>
    public partial class frmSettingsIn
    {
        private CommonSet mCommonSet;
        private WorkPrefix _copyWork;
        private bool bMacrLiv_Blc;
        private readonly Dictionary<string, DataGridView> mGrids = new Dictionary<string, DataGridView>();

        /// <summary>Work grids with their parameter and property grids, and their handler names.</summary>
        private static readonly string[,] WorkGrids =
        {
            { "LAVLIV", "butLavLiv" }, { "MCRLIV", "butMcrLiv" }, { "MCRBLC", "butMcrBlc" },
            { "SUBLIV", "butSubLiv" }, { "SUBBLC", "butSubBlc" }, { "LOGBLC", "butLogBlc" },
        };

        /// <summary>
        /// Fields that 056's DXF import reads (CommonSet.InitEnviron), by Tag: its key there and its
        /// default, shown while the section lacks the key. Other Tags keep their own name.
        /// </summary>
        private static readonly Dictionary<string, string[]> DxfKeys = new Dictionary<string, string[]>
        {
            { "Testo", new[] { "!READ_TESTO", "1" } }, { "Blocchi", new[] { "!IMPORT_BLOCKS", "1" } },
            { "UnitaMisura", new[] { "!UNITS_MEASURE", "0" } }, { "RadiusMin", new[] { "!MIN_RADIUS_CIRCLE", "0" } },
            { "Connect", new[] { "!CONNETTE_FT", "1" } }, { "Tollerance", new[] { "!CONNETTE_FT_EPS", "0.001" } },
            { "IniConnect", new[] { "!INI_CONNETTE_FT", "0" } }, { "DlSpline", new[] { "!LEN_ELEMENTS", "2.5" } },
            { "SpessorePezzo", new[] { "!SPESSORE_PEZZO", "20" } }, { "Absolute", new[] { "!IS_ASSOLUTO", "0" } },
            { "Altezza3D", new[] { "!READ_ALTEZZA_3D", "0" } }, { "LavDefCostrutto", new[] { "!DEFAULT_COSTRUTTO", "0" } },
            { "QEps", new[] { "!EPS_GEN", "1" } }, { "PanLayer", new[] { "!PAN_LAYER", "" } }, { "YesLogic", new[] { "!LAYER_LOGICA", "0" } },
            { "Direzione", new[] { "!PROJECT_SENSE", "0" } }, { "DirAxeZ", new[] { "!Z_INVERTED", "0" } }, { "ModeL", new[] { "!CAD_READ_ADVANCED", "0" } },
        };

        private static string[] KeyOf(string tag)
        {
            string[] k;
            return DxfKeys.TryGetValue(tag, out k) ? k : new[] { tag, null };
        }

        public frmSettingsIn(string iniFile, string section)
        {
            InitializeComponent();
            foreach (System.Reflection.FieldInfo f in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                DataGridView g = f.GetValue(this) as DataGridView;
                if (g != null)
                {
                    mGrids[f.Name] = g;
                    g.CellValueChanged += Grid_CellValueChanged;
                }
                Button b = f.GetValue(this) as Button;
                if (b != null && b.Tag is string && f.Name.StartsWith("but"))
                    b.Click += f.Name.StartsWith("butRemove") ? new EventHandler(butRemove_Click) : new EventHandler(butInsert_Click);
                else if (b != null && b.Tag is string && f.Name.StartsWith("button"))
                    // The image buttons stand in pairs: the upper one inserts, the lower removes.
                    b.Click += b.Top < 20 ? new EventHandler(butInsert_Click) : new EventHandler(butRemove_Click);
            }
            for (int i = 0; i < WorkGrids.GetLength(0); i++)
            {
                string root = WorkGrids[i, 1];
                mGrids[WorkGrids[i, 0]].CurrentCellChanged += (s, e) => { Down(root + "_DownPar"); Down(root + "_DownPrp"); };
            }
            cmdOk.Click += cmdOk_Click;
            cmdCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            mCommonSet = new CommonSet(iniFile, section);
            mCommonSet.Load(mGrids.Keys);
            LoadFields(this);
            for (int i = 0; i < WorkGrids.GetLength(0); i++)
                Down(WorkGrids[i, 1] + "_Down");
        }

        /// <summary>The grid rows as the settings hold them.</summary>
        public CommonSet Settings { get { return mCommonSet; } }

        /// <summary>
        /// Runs the fill handler of a grid by its button name (the layout has no buttons of these
        /// names: the window calls the handler when it opens and when a work row is chosen).
        /// </summary>
        private void Down(string name)
        {
            try
            {
                butDown_Click(new Button { Name = name }, EventArgs.Empty);
            }
            catch (NullReferenceException)
            {
                // No current row in the parent grid: its parameter grids stay as they are.
            }
        }

        /// <summary>
        /// Copies a work row (by the copy handler's button name) as a new row of its grid.
        /// </summary>
        public void CopyFrom(string grid)
        {
            for (int i = 0; i < WorkGrids.GetLength(0); i++)
                if (WorkGrids[i, 0] == grid)
                    butCopyFrom_Click(new Button { Name = WorkGrids[i, 1] + "_CpyFrm", Tag = grid }, EventArgs.Empty);
        }

        /// <summary>Fills a grid with one row per entry; mode 1 clears it first.</summary>
        private void CompileDataGrid(DataGridView grid, List<WorkPrefix> list, int mode)
        {
            if (mode == 1)
                grid.Rows.Clear();
            foreach (WorkPrefix w in list)
                AddRow(grid, w);
        }

        private static void AddRow(DataGridView grid, WorkPrefix w)
        {
            while (grid.Columns.Count < w.Values.Count)
                grid.Columns.Add("C" + grid.Columns.Count, "");
            int r = grid.Rows.Add();
            DataGridViewRow row = grid.Rows[r];
            row.Tag = w;
            for (int c = 0; c < w.Values.Count && c < grid.Columns.Count; c++)
                row.Cells[c].Value = CellValue(grid.Columns[c], w.Values[c]);
        }

        private static object CellValue(DataGridViewColumn col, string text)
        {
            if (col is DataGridViewCheckBoxColumn)
                return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            return text;
        }

        /// <summary>The list a grid's rows stand for: a work list, or the parameters or
        /// properties of the work chosen in its parent grid.</summary>
        private List<WorkPrefix> ListOf(string grid)
        {
            foreach (string suffix in new[] { "PAR", "PRP" })
            {
                DataGridView parent;
                if (grid.EndsWith(suffix) && mGrids.TryGetValue(grid.Substring(0, grid.Length - 3), out parent))
                {
                    WorkPrefix w = parent.CurrentRow != null ? parent.CurrentRow.Tag as WorkPrefix : null;
                    return w == null ? null : (suffix == "PAR" ? w.WorkParList : w.WorkPrpList);
                }
            }
            return mCommonSet.mCommonDxf[grid];
        }

        /// <summary>
        /// Adds a row to the grid named by the button's Tag: a copy of the work chosen by
        /// butCopyFrom_Click, else an empty row.
        /// </summary>
        private void butInsert_Click(object sender, EventArgs e)
        {
            string name = (sender as Control).Tag as string;
            DataGridView grid;
            if (name == null || !mGrids.TryGetValue(name, out grid))
                return;
            List<WorkPrefix> list = ListOf(name);
            if (list == null)
                return;
            WorkPrefix w = _copyWork != null ? _copyWork.Copy() : new WorkPrefix();
            if (_copyWork == null)
                foreach (DataGridViewColumn c in grid.Columns)
                    w.Values.Add("");
            list.Add(w);
            AddRow(grid, w);
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
        }

        private void butRemove_Click(object sender, EventArgs e)
        {
            string name = (sender as Control).Tag as string;
            DataGridView grid;
            if (name == null || !mGrids.TryGetValue(name, out grid) || grid.CurrentRow == null)
                return;
            List<WorkPrefix> list = ListOf(name);
            if (list != null)
                list.Remove(grid.CurrentRow.Tag as WorkPrefix);
            grid.Rows.Remove(grid.CurrentRow);
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            DataGridView grid = (DataGridView)sender;
            WorkPrefix w = grid.Rows[e.RowIndex].Tag as WorkPrefix;
            if (w == null)
                return;
            while (w.Values.Count <= e.ColumnIndex)
                w.Values.Add("");
            object v = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            w.Values[e.ColumnIndex] = v is bool ? ((bool)v ? "1" : "0") : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>The fields whose Tag names a setting (KeyOf): check boxes, numbers, lists, texts.</summary>
        private void LoadFields(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                string key = c.Tag as string;
                if (!string.IsNullOrEmpty(key) && IsField(c))
                {
                    string v = mCommonSet.IniFile.IniReadValueString(mCommonSet.Section, KeyOf(key)[0], KeyOf(key)[1]);
                    if (v != null)
                        SetField(c, v);
                }
                LoadFields(c);
            }
        }

        private static bool IsField(Control c)
        {
            return c is CheckBox || c is NumericUpDown || c is ComboBox || c is TextBox;
        }

        private static void SetField(Control c, string v)
        {
            if (c is CheckBox) ((CheckBox)c).Checked = v == "1";
            else if (c is NumericUpDown)
            {
                decimal d;
                if (decimal.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    ((NumericUpDown)c).Value = Math.Max(((NumericUpDown)c).Minimum, Math.Min(((NumericUpDown)c).Maximum, d));
            }
            else if (c is ComboBox)
            {
                int i;
                if (int.TryParse(v, out i) && i < ((ComboBox)c).Items.Count) ((ComboBox)c).SelectedIndex = i;
            }
            else c.Text = v;
        }

        private static string GetField(Control c)
        {
            if (c is CheckBox) return ((CheckBox)c).Checked ? "1" : "0";
            if (c is NumericUpDown) return ((NumericUpDown)c).Value.ToString(CultureInfo.InvariantCulture);
            if (c is ComboBox) return ((ComboBox)c).SelectedIndex.ToString();
            return c.Text;
        }

        private void SaveFields(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                string key = c.Tag as string;
                if (!string.IsNullOrEmpty(key) && IsField(c))
                    mCommonSet.IniFile.IniWriteValueString(mCommonSet.Section, KeyOf(key)[0], GetField(c));
                SaveFields(c);
            }
        }

        /// <summary>Saves rows and fields to the INI section and closes.</summary>
        public void cmdOk_Click(object sender, EventArgs e)
        {
            SaveFields(this);
            mCommonSet.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
