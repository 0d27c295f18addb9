/*
 * Shows the custom functions from CommonSet in a tree and lets the user pick one. Load splits the
 * semicolon-separated name list, stops at CadPezzo.MaxFunCst, and adds one top-level node per
 * non-empty name. Each top-level node gets child nodes for return kind, arguments and return text,
 * taken from CommonSet arrays at the same index. On OK the selected node, or its parent, is turned
 * back into that index through its Name, and the three result fields are filled from the same
 * arrays. Callers read m_stFunName, m_stFunArgs and m_stFunRet after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.AdvTree;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.RenraDexDev.Properties;

// ReSharper disable once CheckNamespace
namespace RalneVo.RenraDexDev {
    public class frmSelectFun : Form {
        #region Dati Privati
        // ReSharper disable once NotAccessedField.Local
        private bool                                   bIsLoad;
        #endregion

        #region Properties
        /// <summary>
        /// Name of the chosen function, set only by cmdOk_Click; unless the dialog returns OK, this
        /// field and the two below stay empty.
        /// </summary>
        internal string m_stFunName;
        internal string m_stFunArgs;
        internal string m_stFunRet;
        #endregion

        #region Costruzione
        public frmSelectFun() {
            this.RightToLeft        = CommonSet.mRightToLeft;
            this.RightToLeftLayout  = CommonSet.mRightToLeftLayout;
            this.InitializeComponent();
            this.Load               += this.frmSelectFun_Load;
            this.FormClosing        += this.frmSelectFun_FormClosing;
            this.HelpButtonClicked  += this.HelpButton_Click;
            this.cmdOk.Click        += this.cmdOk_Click;
            this.cmdCancel.Click    += this.cmdCancel_Click;
            // Starts as Cancel so that closing by the cancel button or the title bar reports no
            // selection; only cmdOk_Click switches it to OK.
            this.DialogResult       = DialogResult.Cancel;
            this.m_stFunName        = string.Empty;
            this.m_stFunArgs        = string.Empty;
            this.m_stFunRet         = string.Empty;
        }
        #endregion

        #region Eventi Form
        private void frmSelectFun_Load(object sender, EventArgs e) {
            CommonSet.ApplyMessagesToForm(this, true, false);
            this.treeGroup.BeginUpdate();
            this.treeGroup.Nodes.Clear();
            string[] arNamesFun = CommonSet.mNamesFunCst.Split(new[] { ';' });
            // iFun counts every entry, empty ones included, so node indexes stay aligned with the
            // CommonSet arrays: for "A;;B" the nodes are #0 A and #2 B.
            int iFun = -1;
            foreach (string stNameFun in arNamesFun) {
                iFun++;
                // Entries at or past CadPezzo.MaxFunCst are ignored, which also keeps the
                // per-index array reads below that bound.
                if (iFun >= CadPezzo.MaxFunCst) {
                    break;
                }
                if (string.IsNullOrEmpty(stNameFun))
                    continue;
                // The "#" plus index name is parsed back in cmdOk_Click to find the arrays' slot
                // for this function.
                Node nFunName = new Node { Name = "#" + iFun, Text = stNameFun };
                this.treeGroup.Nodes.Add(nFunName);
                // A state of 0 is shown as "void ( )", any other value as "real ( )".
                Node nPro = new Node { Name = "#PRO." + iFun, Text = CommonSet.mStateFunProto[iFun] == 0 ? "void ( )" : "real ( )" };
                // ReSharper disable once PossibleNullReferenceException
                nFunName.Nodes.Add(nPro);
                // The argument and return child nodes are added only when their text is non-empty.
                if (!string.IsNullOrEmpty(CommonSet.mNamesFunProto[iFun])) {
                    nPro = new Node { Name = "#ARG." + iFun, Text = "( " + CommonSet.mNamesFunProto[iFun] };
                    // ReSharper disable once PossibleNullReferenceException
                    nFunName.Nodes.Add(nPro);
                }
                if (!string.IsNullOrEmpty(CommonSet.mNamesFunRet[iFun])) {
                    nPro = new Node { Name = "#RET." + iFun, Text = "return " + CommonSet.mNamesFunRet[iFun] };
                    // ReSharper disable once PossibleNullReferenceException
                    nFunName.Nodes.Add(nPro);
                }
            }
            this.treeGroup.EndUpdate();
            this.bIsLoad = true;
        }
        private void frmSelectFun_FormClosing(object sender, FormClosingEventArgs e) {
            // The tree is emptied on close, and Load clears and rebuilds it, so a new showing
            // reflects the current CommonSet values.
            this.treeGroup.Nodes.Clear();
        }
        #endregion

        #region Pulsanti Form
        private void cmdOk_Click(object sender, EventArgs e) {
            Node nIn = this.treeGroup.SelectedNode;
            // With nothing selected, OK does nothing and the dialog stays open.
            if(nIn == null) return;
            if (nIn.Parent != null) // Se e un nodo Figlio prendo il nodo Padre
                nIn = this.treeGroup.SelectedNode.Parent;
            this.m_stFunName    = nIn.Text;
            // Children are only one level deep, so nIn is now always a top-level node;
            // Substring(1) strips the "#", so "#2" gives index 2.
            int xFun            = RalneVo.CadGeos.v2.CadType.CastToInt(nIn.Name.Substring(1), 0);
            this.m_stFunArgs    = CommonSet.mNamesFunProto[xFun];
            this.m_stFunRet     = CommonSet.mNamesFunRet[xFun];
            this.DialogResult   = DialogResult.OK;
            this.Close();
        }
        private void cmdCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
        private void HelpButton_Click(object sender, CancelEventArgs e) {
            // Help opens only when the help file exists and Tag holds a topic id ("SELECTFUN_FUN"
            // from InitializeComponent); any error from ShowHelp is swallowed.
            if ((System.IO.File.Exists(CommonSet.sz_LanleRioHelp)) && (this.Tag != null) && (!string.IsNullOrEmpty(this.Tag.ToString()))) {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + "\t" + this.Tag, "RENRADEXDEV");
                try {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                } catch {
                    // ignored
                }
            }
            // Cancelling the event stops the standard context-help mode that the title-bar help
            // button would otherwise enter.
            e.Cancel = true;
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets Tag, which HelpButton_Click uses as the help topic id.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectFun));
            this.cmdOk                      = new Button();
            this.cmdCancel                  = new Button();
            this.treeGroup                  = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1             = new NodeConnector();
            this.elementStyle1              = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.treeGroup)).BeginInit();
            this.SuspendLayout();
            // cmdOk
            this.cmdOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.cmdOk.Image = Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(84, 376);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 50;
            this.cmdOk.Text = "&OK";
            this.cmdOk.TextImageRelation = TextImageRelation.ImageBeforeText;
            // cmdCancel
            this.cmdCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.cmdCancel.Image = Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(191, 376);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 51;
            this.cmdCancel.Text = "Annulla";
            this.cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            // treeGroup
            this.treeGroup.AccessibleRole          = AccessibleRole.Outline;
            this.treeGroup.AllowDrop               = true;
            this.treeGroup.Anchor                  = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.treeGroup.BackColor               = System.Drawing.SystemColors.Window;
            this.treeGroup.BackgroundStyle.Class   = "TreeBorderKey";
            this.treeGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeGroup.LicenseKey              = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeGroup.Location                = new System.Drawing.Point(3, 12);
            this.treeGroup.Name                    = "treeGroup";
            this.treeGroup.NodesConnector          = this.nodeConnector1;
            this.treeGroup.NodeStyle               = this.elementStyle1;
            this.treeGroup.PathSeparator           = "#";
            this.treeGroup.Size                    = new System.Drawing.Size(368, 358);
            this.treeGroup.Styles.Add(this.elementStyle1);
            this.treeGroup.TabIndex                = 52;
            this.treeGroup.Text =                 "advTree1";
            // nodeConnector1
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // elementStyle1
            this.elementStyle1.Class = Properties.Resources.LocalizedText0100;
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // frmSelectFun
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 404);
            this.Controls.Add(this.treeGroup);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 420);
            this.Name = "frmSelectFun";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "SELECTFUN_FUN";
            this.Text = "Seleziona funzione";
            ((System.ComponentModel.ISupportInitialize)(this.treeGroup)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer       components;
        private Button                                 cmdOk;
        private Button                                 cmdCancel;
        private DevComponents.AdvTree.AdvTree          treeGroup;
        private NodeConnector                          nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle   elementStyle1;
        #endregion

    }
}
