using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bratelix.Services.v2
{
    /// <summary>
    /// The Sema works (fSemaMainSelection "Settings"): one row a work with its name, Sema work id and work
    /// type, read from and saved to SemaParameters.xml (Main.Load/SaveSemaParameters). A new row gets an
    /// empty layer list and offsets; a deleted row takes its layers and offsets with it.
    /// </summary>
    public class SemaSettings : Form
    {
        internal readonly DataGridView GridWorks = new DataGridView { Dock = DockStyle.Fill };
        internal readonly Button cmdOk = new Button { Text = "OK", Dock = DockStyle.Bottom };
        private SemaParameters pars;

        public SemaSettings()
        {
            Text = "Sema";
            Width = 520;
            Height = 400;
            GridWorks.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", HeaderText = "Name" });
            GridWorks.Columns.Add(new DataGridViewTextBoxColumn { Name = "SemaIdWork", HeaderText = "SemaIdWork", ValueType = typeof(int) });
            var type = new DataGridViewComboBoxColumn { Name = "SemaWorkType", HeaderText = "SemaWorkType", ValueType = typeof(SemaWorkType) };
            foreach (SemaWorkType t in Enum.GetValues(typeof(SemaWorkType)))
                type.Items.Add(t);
            GridWorks.Columns.Add(type);
            Controls.Add(GridWorks);
            Controls.Add(cmdOk);
            Load += SemaSettings_Load;
            cmdOk.Click += cmdOk_Click;
        }

        private void SemaSettings_Load(object sender, EventArgs e)
        {
            pars = Main.LoadSemaParameters();
            for (int i = 0; i < pars.Name.Count; i++)
                GridWorks.Rows.Add(pars.Name[i], i < pars.SemaIdWork.Count ? pars.SemaIdWork[i] : 0,
                    i < pars.SemaWorkType.Count ? pars.SemaWorkType[i] : default(SemaWorkType));
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            var saved = new SemaParameters();
            foreach (DataGridViewRow row in GridWorks.Rows)
            {
                if (row.IsNewRow)
                    continue;
                int old = pars.Name.IndexOf(Convert.ToString(row.Cells[0].Value));
                saved.Name.Add(Convert.ToString(row.Cells[0].Value));
                saved.SemaIdWork.Add(Convert.ToInt32(row.Cells[1].Value ?? 0));
                saved.SemaWorkType.Add(row.Cells[2].Value == null ? default(SemaWorkType) : (SemaWorkType)row.Cells[2].Value);
                saved.WorkLayers.Add(old >= 0 && old < pars.WorkLayers.Count ? pars.WorkLayers[old] : new List<SemaLayer>());
                saved.Offsets.Add(old >= 0 && old < pars.Offsets.Count ? pars.Offsets[old] : new SemaOffsets());
            }
            Main.SaveSemaParameters(saved);
            Close();
        }
    }
}
