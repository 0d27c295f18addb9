/*
 * Shows a modal list of parameter ids taken from CommonSet.m_listParams so the user can pick one.
 * The caller runs SistemaLista to fill and preselect the list, then shows the form. On Confirm,
 * ID_paramSelected is set from the selected node's name and the result is OK. On Cancel or close,
 * the result stays Cancel and ID_paramSelected keeps the preselection. The form clears its nodes
 * when closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using hsnLdkMtt9W3LiVovy;

namespace RalneVo.RenraDexDev
{
    public class FrmParamList : Form
    {
        #region Componenti

        private System.ComponentModel.IContainer components;
        private TreeView lstVoci;
        private Button cmdOk;
        private Button cmdCancel;

        #endregion

        #region attributi standard

        private bool bIsLoad;

        /// <summary>
        /// Backing field for ID_paramSelected; the loop in SistemaLista declares a local p that
        /// hides it inside that loop.
        /// </summary>
        int p;
        /// <summary>
        /// Set to actSelect by SistemaLista and changed again only by Confirm, so a cancelled
        /// dialog hands back the id that was passed in.
        /// </summary>
        internal int ID_paramSelected
        {
            get { return p; }
            private set { p = value; }
        }


        #endregion

        #region costruzione
        public FrmParamList()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();

            this.Load += new EventHandler(FrmParamList_Load);
            this.FormClosing += new FormClosingEventHandler(FrmParamList_FormClosing);
            this.cmdOk.Click += new EventHandler(CmdOk_Click);
            this.cmdCancel.Click += new EventHandler(CmdCancel_Click);

            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.HelpButton = false;
            this.ShowInTaskbar = false;
            // Cancel is the default result, so closing by any path other than Confirm reports
            // Cancel; only CmdOk_Click sets OK.
            this.DialogResult = DialogResult.Cancel;
        }

        private void FrmParamList_Load(Object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            // Without write permission the list can still be browsed, but nothing can be
            // confirmed.
            if (!CommonSet.m_bCanWrite)
            {
                this.cmdOk.Enabled = false;
            }
            bIsLoad = true;
        }


        private void FrmParamList_FormClosing(Object sender, FormClosingEventArgs e)
        {
            this.lstVoci.Nodes.Clear();
        }
        #endregion

        #region gestione dei metodi di class

        /// <summary>
        /// Call before showing the form. nPar is one id to hide, szEsclude is a semicolon-separated
        /// list of further ids to hide, and actSelect is the id to preselect.
        /// </summary>
        internal void SistemaLista(int nPar, String szEsclude, int actSelect)
        {
            ID_paramSelected = actSelect;
            this.lstVoci.Nodes.Clear();
            this.lstVoci.BeginUpdate();

            String[] arr = CommonSet.m_listParams.Split(
                new char[] { ';' },
                StringSplitOptions.None);

            // Descriptions pair with ids by position, empty entries kept in both lists. A missing
            // description leaves the id without one.
            String[] arrA = CommonSet.m_listParamsAsc.Split(
                new char[] { ';' },
                StringSplitOptions.None);


            // Wrapping in semicolons makes the IndexOf check match whole ids only: "3;12" becomes
            // ";3;12;", so id 1 looks for ";1;" and is not found inside ";12;".
            String strPar = ";" + szEsclude + ";";

            Boolean bExist = false;
            // This leading node is always added, named "-1", and is the fallback selection.
            TreeNode n = new TreeNode
            {
                Name = "-1",
                Text = StringTable.Get(2984) + CommonSet.LeggiMessaggio(384, false),
                BackColor = Color.Yellow

            };

            this.lstVoci.Nodes.Add(n);

            Graphics g = this.lstVoci.CreateGraphics();
            // The width of one dash is the spacing unit. Labels narrower than 50 dashes are padded
            // with round((target − width) / unit) spaces: with a unit of 5 and a label 120 wide,
            // the target is 250, giving 26 spaces.
            double nill = g.MeasureString("-", this.lstVoci.Font).Width;
            double lWritingWidth = nill * 50;
            double lDescWidth = 0;

            for (int l = 0; l < arr.Length; l++)
            {
                String s = arr[l];
                String x = arrA.Length > l ? arrA[l] : "";
                int p = CadType.CastToInt(s, 0);
                // Entries are skipped when the parsed value is not above zero, equals nPar, or
                // appears in the exclude list; a repeated id adds a second node with the same key.
                if (p > 0 && p != nPar && strPar.IndexOf(";" + p.ToString() + ";") < 0)
                {
                    String strMem = CommonSet.NameOfKindParam(p);
                    if (!String.IsNullOrEmpty(strMem))
                    {
                        strMem += "-";
                    }
                    strMem = strMem + StringTable.Get(2996) + p.ToString() + ")";
                    if (!String.IsNullOrEmpty(x))
                    {
                        lDescWidth = g.MeasureString(strMem, this.lstVoci.Font).Width;
                        strMem = strMem + (lDescWidth < lWritingWidth ? new String(' ', (Int32)Math.Round((lWritingWidth - lDescWidth) / nill, MidpointRounding.AwayFromZero)) : "") + "-" + x;
                    }
                    lstVoci.Nodes.Add(p.ToString(), strMem);
                    if (p == actSelect)
                    {
                        bExist = true;
                    }

                }

            }

            g.Dispose();

            // If actSelect was never added (excluded, zero or absent), the "-1" node is selected
            // instead; TopNode then scrolls the selection into view.
            this.lstVoci.SelectedNode = bExist ? this.lstVoci.Nodes[actSelect.ToString()] : this.lstVoci.Nodes[0];
            this.lstVoci.TopNode = this.lstVoci.SelectedNode;

            this.lstVoci.EndUpdate();
            this.lstVoci.Focus();
        }
        #endregion

        #region gestori degli eventi

        private void CmdOk_Click(object sender, EventArgs e)
        {
            TreeNode n = this.lstVoci.SelectedNode;
            // With nothing selected, Confirm does nothing and the dialog stays open.
            if (n == null)
            {
                return;
            }
            ID_paramSelected = CadType.CastToInt(n.Name, 0);
            DialogResult = DialogResult.OK;
            this.Close();
        }



        private void CmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Codice generato da Progettazione Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmParamList));
            this.lstVoci = new System.Windows.Forms.TreeView();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstVoci
            // 
            this.lstVoci.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstVoci.FullRowSelect = true;
            this.lstVoci.HideSelection = false;
            this.lstVoci.Location = new System.Drawing.Point(8, 8);
            this.lstVoci.Name = "lstVoci";
            this.lstVoci.RightToLeftLayout = true;
            this.lstVoci.ShowLines = false;
            this.lstVoci.ShowPlusMinus = false;
            this.lstVoci.Size = new System.Drawing.Size(373, 287);
            this.lstVoci.TabIndex = 2;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(178, 301);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 56;
            this.cmdOk.Text = "&Confirm";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(280, 301);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 57;
            this.cmdCancel.Text = "Cance&l";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // FrmParamList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 331);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lstVoci);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 300);
            this.Name = "FrmParamList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = StringTable.Get(3054);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
