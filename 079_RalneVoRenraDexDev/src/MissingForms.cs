using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadModel.v2;

namespace RalneVo.RenraDexDev
{
    /// <summary>
    /// Editor of one text field of a work (the fields frmWorkModeIns edits): the text is split into
    /// its items, checked by CommonSet.TestStAlter on OK and handed back in stAll.
    /// </summary>
    public class AuxTextForm : Form
    {
        internal string stAll = string.Empty;
        internal string stAlter = string.Empty;
        protected short numCode;
        protected enTipoLav numTipo;
        internal readonly TextBox txtAlter = new TextBox { Multiline = true, Dock = DockStyle.Fill };
        internal readonly Label lblAlter = new Label { Dock = DockStyle.Top, Height = 20 };
        internal readonly Button cmdOk = new Button { Text = "OK", DialogResult = DialogResult.None };
        internal readonly Button cmdCancel = new Button { Text = "Cancel" };

        public AuxTextForm()
        {
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 180);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOk);
            Controls.Add(txtAlter);
            Controls.Add(lblAlter);
            Controls.Add(buttons);
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
            cmdOk.Click += new EventHandler(cmdOk_Click);
            cmdCancel.Click += delegate { Close(); };
            Load += delegate { CommonSet.ApplyMessagesToForm(this, true, false); cmdOk.Enabled = CommonSet.m_bCanWrite; };
            DialogResult = DialogResult.Cancel;
        }

        internal void SistemaForm(string szValue, short nCode, enTipoLav nTip)
        {
            numCode = nCode;
            numTipo = nTip;
            stAll = (szValue ?? string.Empty).Trim();
            stAlter = string.Empty;
            foreach (string sr in stAll.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                stAlter += sr + CH.Blank;
            txtAlter.Text = stAlter;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            stAll = string.Empty;
            stAlter = txtAlter.Text;
            bool bTest = CommonSet.TestStAlter(ref stAlter, string.Empty, true);
            txtAlter.Text = stAlter;
            if (!bTest)
            {
                CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(212, lblAlter.Text, string.Empty), CommonSet.Titolo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!string.IsNullOrEmpty(stAlter))
                stAll = CH.Blank + stAlter;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>Limits of insertion of a work (property 11 of the work).</summary>
    public class frmWorkLimIns : AuxTextForm
    {
    }

    /// <summary>Auxiliary setting of a parameter (grid column AUX), for one row or for the selected rows.</summary>
    public class ParamAuxForm : AuxTextForm
    {
        internal int numParam;

        internal void SistemaForm(string szValue, short nCode, enTipoLav nTip, int nParam, bool bMulti)
        {
            numParam = nParam;
            SistemaForm(bMulti ? string.Empty : szValue, nCode, nTip);
        }
    }

    /// <summary>
    /// System settings: the six matrix rows of the works DB (matrix id and its symbol matrix),
    /// read from CadDBModel.RigaMatrice/RigaMatriceSimb; FormMain writes szMatrix back on OK.
    /// </summary>
    public class frmSetting : Form
    {
        internal const int Rows = 6;
        internal string[,] szMatrix = new string[Rows, 2];
        internal readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 30 };
        internal readonly Button cmdOk = new Button { Text = "OK" };
        internal readonly Button cmdCancel = new Button { Text = "Cancel" };

        public frmSetting()
        {
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;
            Text = CommonSet.Titolo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 230);
            grid.Columns.Add("colMatrix", "Matrix");
            grid.Columns.Add("colSimb", "Simb");
            for (short i = 0; i < Rows; i++)
            {
                szMatrix[i, 0] = CommonSet.mCadWorks != null ? CommonSet.mCadWorks.RigaMatrice(i) : string.Empty;
                szMatrix[i, 1] = CommonSet.mCadWorks != null ? CommonSet.mCadWorks.RigaMatriceSimb(i) : string.Empty;
                grid.Rows.Add(szMatrix[i, 0], szMatrix[i, 1]);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cmdCancel);
            buttons.Controls.Add(cmdOk);
            Controls.Add(grid);
            Controls.Add(buttons);
            CancelButton = cmdCancel;
            cmdOk.Click += new EventHandler(cmdOk_Click);
            cmdCancel.Click += delegate { Close(); };
            DialogResult = DialogResult.Cancel;
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            grid.EndEdit();
            for (int i = 0; i < Rows; i++)
            {
                szMatrix[i, 0] = Convert.ToString(grid[0, i].Value) ?? string.Empty;
                szMatrix[i, 1] = Convert.ToString(grid[1, i].Value) ?? string.Empty;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
