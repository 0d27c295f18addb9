/*
 * A modal dialog that edits a space-separated string of lower-case option tokens. Tokens starting
 * with "off:" and "stop:" map to two groups of letter check boxes, and every other token is kept
 * as free text in txtAlter. The caller must call SistemaForm with the current string and work type
 * before showing the form, because that call decides which groups are active and fills the
 * controls. On OK the free text goes through CommonSet.TestStAlter, then stAll is rebuilt from the
 * check boxes followed by the free text. The caller reads stAll and stAlter once DialogResult is
 * OK.
 */
using System;
using System.IO;

using System.Diagnostics;
using System.Windows.Forms;

#region |   PRIMARY FUNCTION    |
// ------------------------------------------------------------
//  GESTIONE OGGETTI GEOMETRICI AUSILIARI PER LIMITARE IN LAVORAZIONE
//
// DATA     03/02/19    CREAZIONE
// ------------------------------------------------------------
#endregion

namespace RalneVo.RenraDexDev
{
    /// <summary>
    /// Summary description for frmWorkLimGeo.
    /// </summary>
    public class frmWorkLimGeo : System.Windows.Forms.Form
    {
        # region [ VAR. PRIVATE ]
        private bool bIsLoad = false;

        private short numCode = 0;
        private RalneVo.CadModel.v2.enTipoLav numTipo = 0;

        /// <summary>
        /// Both lists are overwritten in SistemaForm. stEnabledField keeps the ",off," and ",stop,"
        /// markers only for groups the work type allows. stAllField loses each marker once its
        /// token has been consumed during parsing, and cmdOk_Click reuses it as the field list
        /// handed to TestStAlter.
        /// </summary>
        private string stAllField = "x,y,a,i,s,e,l,?";
        private string stEnabledField = "x,y,a,i,s,e,l,?";

        /// <summary>
        /// The caller reads these after the dialog closes: stAlter holds the free-text tokens and
        /// stAll the full rebuilt string.
        /// </summary>
        internal string stAlter = string.Empty;
        internal string stAll = string.Empty;
        #endregion

        #region [ COMPONENTI FORM ]
        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.Controls.TextBoxX txtAlter;
        private System.Windows.Forms.Label lblAlter;

        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupGeo;
        private System.Windows.Forms.CheckBox cnt_offA;
        private System.Windows.Forms.CheckBox cnt_offX;
        private System.Windows.Forms.CheckBox cnt_offL;
        private System.Windows.Forms.CheckBox cnt_offS;
        private System.Windows.Forms.CheckBox cnt_offE;
        private System.Windows.Forms.CheckBox cnt_offI;
        private System.Windows.Forms.CheckBox cnt_offY;

        private DevComponents.DotNetBar.Controls.GroupPanel groupStop;
        private System.Windows.Forms.CheckBox cnt_stopS;
        private System.Windows.Forms.CheckBox cnt_stopI;
        private System.Windows.Forms.CheckBox cnt_stopY;
        private System.Windows.Forms.CheckBox cnt_stopA;
        private System.Windows.Forms.CheckBox cnt_stopX;
        #endregion

        #region [ INIZIALIZZAZIONE ]
        public frmWorkLimGeo()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            // Required for Windows Form Designer support
            InitializeComponent();

            // inizializza la text-box con il menu-contestuale camuffato (per non far vedere le emoticon) 
            ((Control)txtAlter).ContextMenuStrip = new ContextMenuStrip() ;

            #region [ gestione eventi ]
            this.Load += new EventHandler(frmWorkLimGeo_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HelpButton_Click);

            cmdOk.Click += new EventHandler(cmdOk_Click);
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            #endregion

            #region [ attribut ]
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            this.HelpButton = true;

            this.ShowInTaskbar = false;

            this.StartPosition = FormStartPosition.CenterScreen;

            this.DialogResult = DialogResult.Cancel;
            #endregion
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkLimGeo));
            this.txtAlter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblAlter = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.groupGeo = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cnt_offL = new System.Windows.Forms.CheckBox();
            this.cnt_offS = new System.Windows.Forms.CheckBox();
            this.cnt_offE = new System.Windows.Forms.CheckBox();
            this.cnt_offI = new System.Windows.Forms.CheckBox();
            this.cnt_offY = new System.Windows.Forms.CheckBox();
            this.cnt_offA = new System.Windows.Forms.CheckBox();
            this.cnt_offX = new System.Windows.Forms.CheckBox();
            this.groupStop = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cnt_stopS = new System.Windows.Forms.CheckBox();
            this.cnt_stopI = new System.Windows.Forms.CheckBox();
            this.cnt_stopY = new System.Windows.Forms.CheckBox();
            this.cnt_stopA = new System.Windows.Forms.CheckBox();
            this.cnt_stopX = new System.Windows.Forms.CheckBox();
            this.groupGeo.SuspendLayout();
            this.groupStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtAlter
            // 
            this.txtAlter.Border.Class = "TextBoxBorder";
            this.txtAlter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtAlter.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtAlter.Location = new System.Drawing.Point(155, 341);
            this.txtAlter.MaxLength = 200;
            this.txtAlter.Multiline = true;
            this.txtAlter.Name = "txtAlter";
            this.txtAlter.Size = new System.Drawing.Size(330, 60);
            this.txtAlter.TabIndex = 5;
            // 
            // lblAlter
            // 
            this.lblAlter.Location = new System.Drawing.Point(9, 343);
            this.lblAlter.Name = "lblAlter";
            this.lblAlter.Size = new System.Drawing.Size(140, 18);
            this.lblAlter.TabIndex = 4;
            this.lblAlter.Text = "Alter";
            // 
            // cmdOk
            // 
            this.cmdOk.Image = RalneVo.RenraDexDev.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(145, 405);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Image = RalneVo.RenraDexDev.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(247, 405);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // groupGeo
            // 
            this.groupGeo.BackColor = System.Drawing.Color.Transparent;
            this.groupGeo.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupGeo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupGeo.Controls.Add(this.cnt_offL);
            this.groupGeo.Controls.Add(this.cnt_offS);
            this.groupGeo.Controls.Add(this.cnt_offE);
            this.groupGeo.Controls.Add(this.cnt_offI);
            this.groupGeo.Controls.Add(this.cnt_offY);
            this.groupGeo.Controls.Add(this.cnt_offA);
            this.groupGeo.Controls.Add(this.cnt_offX);
            this.groupGeo.Location = new System.Drawing.Point(4, 5);
            this.groupGeo.Name = "groupGeo";
            this.groupGeo.Size = new System.Drawing.Size(479, 188);
            this.groupGeo.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupGeo.Style.BackColorGradientAngle = 90;
            this.groupGeo.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupGeo.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGeo.Style.BorderBottomWidth = 1;
            this.groupGeo.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupGeo.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGeo.Style.BorderLeftWidth = 1;
            this.groupGeo.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGeo.Style.BorderRightWidth = 1;
            this.groupGeo.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupGeo.Style.BorderTopWidth = 1;
            this.groupGeo.Style.Class = RalneVo.RenraDexDev.Properties.Resources.LocalizedText0233;
            this.groupGeo.Style.CornerDiameter = 4;
            this.groupGeo.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupGeo.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupGeo.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupGeo.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupGeo.StyleMouseDown.Class = RalneVo.RenraDexDev.Properties.Resources.LocalizedText0233;
            this.groupGeo.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupGeo.StyleMouseOver.Class = RalneVo.RenraDexDev.Properties.Resources.LocalizedText0233;
            this.groupGeo.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupGeo.TabIndex = 2;
            this.groupGeo.Text = "Offset";
            // 
            // cnt_offL
            // 
            this.cnt_offL.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offL.Location = new System.Drawing.Point(6, 144);
            this.cnt_offL.Name = "cnt_offL";
            this.cnt_offL.Size = new System.Drawing.Size(455, 17);
            this.cnt_offL.TabIndex = 6;
            this.cnt_offL.Text = "L";
            this.cnt_offL.UseVisualStyleBackColor = false;
            // 
            // cnt_offS
            // 
            this.cnt_offS.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offS.Location = new System.Drawing.Point(6, 121);
            this.cnt_offS.Name = "cnt_offS";
            this.cnt_offS.Size = new System.Drawing.Size(455, 17);
            this.cnt_offS.TabIndex = 5;
            this.cnt_offS.Text = "S";
            this.cnt_offS.UseVisualStyleBackColor = false;
            // 
            // cnt_offE
            // 
            this.cnt_offE.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offE.Location = new System.Drawing.Point(6, 98);
            this.cnt_offE.Name = "cnt_offE";
            this.cnt_offE.Size = new System.Drawing.Size(455, 17);
            this.cnt_offE.TabIndex = 4;
            this.cnt_offE.Text = "E";
            this.cnt_offE.UseVisualStyleBackColor = false;
            // 
            // cnt_offI
            // 
            this.cnt_offI.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offI.Location = new System.Drawing.Point(6, 75);
            this.cnt_offI.Name = "cnt_offI";
            this.cnt_offI.Size = new System.Drawing.Size(455, 17);
            this.cnt_offI.TabIndex = 3;
            this.cnt_offI.Text = "I";
            this.cnt_offI.UseVisualStyleBackColor = false;
            // 
            // cnt_offY
            // 
            this.cnt_offY.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offY.Location = new System.Drawing.Point(6, 52);
            this.cnt_offY.Name = "cnt_offY";
            this.cnt_offY.Size = new System.Drawing.Size(455, 17);
            this.cnt_offY.TabIndex = 2;
            this.cnt_offY.Text = "Y";
            this.cnt_offY.UseVisualStyleBackColor = false;
            // 
            // cnt_offA
            // 
            this.cnt_offA.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offA.Location = new System.Drawing.Point(6, 6);
            this.cnt_offA.Name = "cnt_offA";
            this.cnt_offA.Size = new System.Drawing.Size(455, 17);
            this.cnt_offA.TabIndex = 0;
            this.cnt_offA.Text = "A";
            this.cnt_offA.UseVisualStyleBackColor = false;
            // 
            // cnt_offX
            // 
            this.cnt_offX.BackColor = System.Drawing.Color.Transparent;
            this.cnt_offX.Location = new System.Drawing.Point(6, 29);
            this.cnt_offX.Name = "cnt_offX";
            this.cnt_offX.Size = new System.Drawing.Size(455, 17);
            this.cnt_offX.TabIndex = 1;
            this.cnt_offX.Text = "X";
            this.cnt_offX.UseVisualStyleBackColor = false;
            // 
            // groupStop
            // 
            this.groupStop.BackColor = System.Drawing.Color.Transparent;
            this.groupStop.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupStop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupStop.Controls.Add(this.cnt_stopS);
            this.groupStop.Controls.Add(this.cnt_stopI);
            this.groupStop.Controls.Add(this.cnt_stopY);
            this.groupStop.Controls.Add(this.cnt_stopA);
            this.groupStop.Controls.Add(this.cnt_stopX);
            this.groupStop.Location = new System.Drawing.Point(4, 199);
            this.groupStop.Name = "groupStop";
            this.groupStop.Size = new System.Drawing.Size(479, 137);
            this.groupStop.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupStop.Style.BackColorGradientAngle = 90;
            this.groupStop.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupStop.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupStop.Style.BorderBottomWidth = 1;
            this.groupStop.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupStop.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupStop.Style.BorderLeftWidth = 1;
            this.groupStop.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupStop.Style.BorderRightWidth = 1;
            this.groupStop.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupStop.Style.BorderTopWidth = 1;
            this.groupStop.Style.Class = RalneVo.RenraDexDev.Properties.Resources.LocalizedText0233;
            this.groupStop.Style.CornerDiameter = 4;
            this.groupStop.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupStop.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupStop.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupStop.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupStop.StyleMouseDown.Class = RalneVo.RenraDexDev.Properties.Resources.LocalizedText0233;
            this.groupStop.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupStop.StyleMouseOver.Class = RalneVo.RenraDexDev.Properties.Resources.LocalizedText0233;
            this.groupStop.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupStop.TabIndex = 3;
            this.groupStop.Text = "Stop";
            // 
            // cnt_stopS
            // 
            this.cnt_stopS.BackColor = System.Drawing.Color.Transparent;
            this.cnt_stopS.Location = new System.Drawing.Point(6, 98);
            this.cnt_stopS.Name = "cnt_stopS";
            this.cnt_stopS.Size = new System.Drawing.Size(455, 17);
            this.cnt_stopS.TabIndex = 4;
            this.cnt_stopS.Text = "S";
            this.cnt_stopS.UseVisualStyleBackColor = false;
            // 
            // cnt_stopI
            // 
            this.cnt_stopI.BackColor = System.Drawing.Color.Transparent;
            this.cnt_stopI.Location = new System.Drawing.Point(6, 75);
            this.cnt_stopI.Name = "cnt_stopI";
            this.cnt_stopI.Size = new System.Drawing.Size(455, 17);
            this.cnt_stopI.TabIndex = 3;
            this.cnt_stopI.Text = "I";
            this.cnt_stopI.UseVisualStyleBackColor = false;
            // 
            // cnt_stopY
            // 
            this.cnt_stopY.BackColor = System.Drawing.Color.Transparent;
            this.cnt_stopY.Location = new System.Drawing.Point(6, 52);
            this.cnt_stopY.Name = "cnt_stopY";
            this.cnt_stopY.Size = new System.Drawing.Size(455, 17);
            this.cnt_stopY.TabIndex = 2;
            this.cnt_stopY.Text = "Y";
            this.cnt_stopY.UseVisualStyleBackColor = false;
            // 
            // cnt_stopA
            // 
            this.cnt_stopA.BackColor = System.Drawing.Color.Transparent;
            this.cnt_stopA.Location = new System.Drawing.Point(6, 6);
            this.cnt_stopA.Name = "cnt_stopA";
            this.cnt_stopA.Size = new System.Drawing.Size(455, 17);
            this.cnt_stopA.TabIndex = 0;
            this.cnt_stopA.Text = "A";
            this.cnt_stopA.UseVisualStyleBackColor = false;
            // 
            // cnt_stopX
            // 
            this.cnt_stopX.BackColor = System.Drawing.Color.Transparent;
            this.cnt_stopX.Location = new System.Drawing.Point(6, 29);
            this.cnt_stopX.Name = "cnt_stopX";
            this.cnt_stopX.Size = new System.Drawing.Size(455, 17);
            this.cnt_stopX.TabIndex = 1;
            this.cnt_stopX.Text = "X";
            this.cnt_stopX.UseVisualStyleBackColor = false;
            // 
            // frmWorkLimGeo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 431);
            this.Controls.Add(this.groupStop);
            this.Controls.Add(this.groupGeo);
            this.Controls.Add(this.txtAlter);
            this.Controls.Add(this.lblAlter);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWorkLimGeo";
            this.ShowInTaskbar = false;
            this.Tag = "0";
            this.Text = "frmWorkLimGeo";
            this.groupGeo.ResumeLayout(false);
            this.groupStop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region [ LOAD FORMS ]
        private void frmWorkLimGeo_Load(object sender, EventArgs e)
        {
            // apply multilingua GLOBALE
            CommonSet.ApplyMessagesToForm(this, true, false);

            // Without write permission OK is disabled, so the dialog can only close without
            // rebuilding stAll.
            if (!CommonSet.m_bCanWrite) cmdOk.Enabled = false;

            // caricamento dati
            this.bIsLoad = true;
        }
        #endregion

        #region [ ROUTINE ]
        /// <summary>
        /// Sistemo i campi di questa maschera in base al top passato (torno/fresa) e ai campi abilitati per il tool
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nCode"></param>
        /// <param name="nTip"></param>
        internal void SistemaForm(string szValue, Int16 nCode, RalneVo.CadModel.v2.enTipoLav nTip)
        {
            // Both lists start from the same marker string. With a work type other than Fresa, the
            // off and stop markers are removed from stEnabledField, so every later IndexOf check
            // for ",off," or ",stop," fails and both groups stay untouched.
            stAllField = stEnabledField = "x,y,off,a,i,stop,s,e,l,?";

            this.numCode = nCode;
            this.numTipo = nTip;

            // solo pezzi frezzatura
            if (numTipo != CadModel.v2.enTipoLav.Fresa)
            {
                groupGeo.Enabled = false;
                groupStop.Enabled = false;

                stEnabledField = stEnabledField.Replace(",off,", "");
                stEnabledField = stEnabledField.Replace(",stop,", "");
            }


            // analizzo i campi passati
            stAll = szValue.ToLowerInvariant().Trim();

            stAlter = string.Empty;

            // An empty or whitespace-only value returns before txtAlter is assigned, so both
            // groups stay unchecked and the text box keeps its current text.
            if (string.IsNullOrEmpty(stAll)) return;

            // Splitting on spaces with RemoveEmptyEntries treats a run of spaces as one separator,
            // while tabs or newlines stay inside tokens.
            string[] v = stAll.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            string px = string.Empty;
            foreach (string s in v)
            {
                // Only the first "off:" token is applied, because its marker is then removed from
                // stAllField. A second one, or any when the group is disabled for the work type,
                // still enters this branch but is neither applied nor added to stAlter, so it is
                // dropped from the result.
                if (s.StartsWith("off:"))
                {
                    // passso questi permessi solo se sono consentiti (e tolgo dall'elenco MyField)
                    if ((stAllField.IndexOf(",off,") >= 0) && (stEnabledField.IndexOf(",off,") >= 0))
                    {
                        stAllField = stAllField.Replace(",off,", "");

                        // Each letter is searched anywhere in the suffix, so order and repeats do
                        // not matter: "off:xa" checks A and X, and letters without a box are
                        // ignored.
                        px = s.Substring("off:".Length);
                        cnt_offA.Checked = (px.IndexOf('a') >= 0);
                        cnt_offX.Checked = (px.IndexOf('x') >= 0);
                        cnt_offY.Checked = (px.IndexOf('y') >= 0);
                        cnt_offI.Checked = (px.IndexOf('i') >= 0);
                        cnt_offE.Checked = (px.IndexOf('e') >= 0);
                        cnt_offS.Checked = (px.IndexOf('s') >= 0);
                        cnt_offL.Checked = (px.IndexOf('l') >= 0);
                    }
                }
                else if (s.StartsWith("stop:"))
                {
                    // passso questi permessi solo se sono consentiti (e tolgo dall'elenco MyField)
                    if ((stAllField.IndexOf(",stop,") >= 0) && (stEnabledField.IndexOf(",stop,") >= 0))
                    {
                        // The stop group follows the same single-use rule as the off group, but it
                        // has only five boxes, so an e or l in a stop token has no effect.
                        stAllField = stAllField.Replace(",stop,", "");

                        px = s.Substring("stop:".Length);
                        cnt_stopA.Checked = (px.IndexOf('a') >= 0);
                        cnt_stopX.Checked = (px.IndexOf('x') >= 0);
                        cnt_stopY.Checked = (px.IndexOf('y') >= 0);
                        cnt_stopI.Checked = (px.IndexOf('i') >= 0);
                        cnt_stopS.Checked = (px.IndexOf('s') >= 0);
                    }
                }
                else
                {
                    // Every kept token gets a trailing space, so the tokens "g1" and "x5" become
                    // "g1 x5 ".
                    stAlter += s + " ";
                }
            }

            txtAlter.Text = stAlter;
        }
        #endregion

        #region [ INPUT BUTTON ]
        /// <summary>
        ///  Conferma i dati immessi inizialmente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // The list passed for validation works out to "g,x,y,a,i,s,e,l": the trailing ",?" is
            // stripped and "g," is prepended.
            stAllField = "g," + "x,y,a,i,s,e,l,?".Replace(",?", "");

            stAll = string.Empty;
            stAlter = txtAlter.Text;

            // stAlter is passed by ref, and the possibly rewritten text is copied back into the
            // box before the result is checked, so the user sees it even when validation fails.
            bool bOk = CommonSet.TestStAlter(ref this.stAlter, stAllField, true);
            txtAlter.Text = stAlter;

            // On failure the form stays open and DialogResult is not set to OK; stAll has already
            // been cleared above.
            if (!bOk)
            {
                CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(212, lblAlter.Text, string.Empty), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // ERRORE DI FORMATO
                return;
            }

            // riorganizzo comando di dimensioni
            string stOff = string.Empty;
            // The group is written only if SistemaForm left its marker in stEnabledField. Letters
            // come out in the fixed order a, x, y, i, e, s, l whatever the input order was, so X
            // and A checked gives "off:ax ".
            if (stEnabledField.IndexOf(",off,") >= 0)
            {
                if (cnt_offA.Checked)
                    stOff += "a";
                if (cnt_offX.Checked)
                    stOff += "x";
                if (cnt_offY.Checked)
                    stOff += "y";
                if (cnt_offI.Checked)
                    stOff += "i";
                if (cnt_offE.Checked)
                    stOff += "e";
                if (cnt_offS.Checked)
                    stOff += "s";
                if (cnt_offL.Checked)
                    stOff += "l";
                // No token is written when no box is checked, so an empty group disappears from
                // the output string.
                if (stOff != string.Empty)
                {
                    stAll += "off:" + stOff + " ";
                }
            }

            if (stEnabledField.IndexOf(",stop,") >= 0)
            {
                // stOff is reused for the stop group and must be cleared here, or off letters
                // would be copied into the stop token. Stop letters come out in the order a, x, y,
                // i, s.
                stOff = string.Empty;
                if (cnt_stopA.Checked)
                    stOff += "a";
                if (cnt_stopX.Checked)
                    stOff += "x";
                if (cnt_stopY.Checked)
                    stOff += "y";
                if (cnt_stopI.Checked)
                    stOff += "i";
                if (cnt_stopS.Checked)
                    stOff += "s";
                if (stOff != string.Empty)
                {
                    stAll += "stop:" + stOff + " ";
                }
            }

            // Free text goes after the rebuilt groups, so X and A under off plus Y under stop give
            // "off:ax stop:y " followed by the validated stAlter.
            if (!string.IsNullOrEmpty(stAlter))
            {
                stAll += stAlter;
            }

            // chiudo la form
            this.DialogResult = DialogResult.OK;
            // Setting DialogResult to OK before closing is what tells the caller that stAll holds
            // the new string.
            this.Close();
        }

        /// <summary>
        ///  Abbandona l'immissione dei dati.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // chiudo la form
            this.Close();
        }
        #endregion

        #region [ AIUTO ONLINE ]
        /// <summary>
        /// Richiama il sistema di aiuto sotto forma di file .CHM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelpButton_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Show help
            if (File.Exists(CommonSet.sz_LanleRioHelp) && (this.Tag != null && (!(string.IsNullOrEmpty(this.Tag.ToString())))))
            {
                // The trace line is written only when CommonSet.mDebugTrace is true.
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + "::,Id=" + this.Tag.ToString(), Application.ProductName );
                try
                {
                    // Tag is used as the help topic id; the designer sets it to "0". Any exception
                    // from ShowHelp is swallowed.
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
                }
                catch { }
            }
            // Cancelling the event stops the form from entering the default Windows Forms help
            // mode with the question-mark cursor.
            e.Cancel = true;
        }
        #endregion
    }
}
