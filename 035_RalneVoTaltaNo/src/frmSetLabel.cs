/*
 * Lets the user edit a label prototype in a LabelEdit control and, on confirmation, copies its
 * valid items into one of two shared label objects held on CommonSet and stores that object. The
 * caller sets TypeLabel, FontSizeToFit and CanWrite and calls Initialize with the two XML strings
 * before showing the form, because Load reads all of them. Load builds a private working
 * ClassLabel and, for type 0, a list of field IDs that the editor can offer. OK copies the working
 * label into the shared object. Cancel asks whether to save only when changes exist, and Help
 * picks a topic from the form's Tag by TypeLabel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using RalneVo.CadModel.v2;
using RalneVo.CadLabel;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// frmSetLabel:
    /// Editing label di sistema
    /// </summary>
    public class frmSetLabel : System.Windows.Forms.Form
    {
        #region "Declare Variables"
        /// <summary>
        /// Indica l'avvenuuto caricameno della form
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// Definizione di base del label (xml del prototype)
        /// </summary>
        private string stLabelProto = String.Empty;
        /// <summary>
        /// Definizione immagine del label (xml mdello)
        /// </summary>
        private string stLabelImage = String.Empty;
        /// <summary>
        /// Prototipo del Label, e` dimensionalmente uguale alla dimensione del pezzo
        /// </summary>
        private ClassLabel locProtoLabel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Defaults to true; when false the OK button is disabled and CmdOk_Click skips all saving.
        /// </summary>
        private bool bCanWrite = true;
        private bool hw;
        private short hx;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private LabelEdit cntLabel;
        #endregion

        #region "Property"
        /// <summary>
        /// The setter is ignored once Load has finished, so write permission must be fixed before
        /// the form is shown.
        /// </summary>
        internal bool CanWrite
        {
            get { return bCanWrite; }
            set { if (!this.isLoad) bCanWrite = value; }
        }

        /// <summary>
        /// Read only in Load, where it becomes the working label's FontAdjust, so a change after
        /// loading has no effect on editing.
        /// </summary>
        internal bool FontSizeToFit
        {
            get
            {
                return this.hw;
            }
            set
            {
                this.hw = value;
            }
        }

        /// <summary>
        /// Chooses the target on OK: 0 writes CommonSet.mNest_ProtoLabel and builds the field list;
        /// any other value writes CommonSet.mProtoLabel. It also indexes the pipe-separated help
        /// names in Tag.
        /// </summary>
        internal short TypeLabel
        {
            get
            {
                return this.hx;
            }
            set
            {
                this.hx = value;
            }
        }
        #endregion

        #region "Constructor"
        /// <summary>
        /// Costruttore della form
        /// </summary>
        public frmSetLabel()
        {
          this.RightToLeft = CommonSet.mRightToLeft;
          this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
          this.InitializeComponent();
          // Handlers are attached after InitializeComponent, because cmdOk, cmdCancel and cntLabel
          // exist only after it has run.
          this.Load += new System.EventHandler(this.FrmSetLabel_Load);
          this.HelpButtonClicked +=new System.ComponentModel.CancelEventHandler(this.FrmSetLabel_HelpButtonClicked);
          this.FormClosing += new FormClosingEventHandler(this.FrmSetLabel_FormClosing);
          this.cmdOk.Click += new EventHandler(this.CmdOk_Click);
          this.cmdCancel.Click += new EventHandler(this.CmdCancel_Click);
          this.cntLabel.MsgReq +=new LabelEdit.MsgReqEventHandler(this.CntLabel_MsgReq);
          DialogResult = DialogResult.Cancel;
          isLoad = false;
        }
        #endregion



        #region "Dichiarazione Funzioni - Procedure"
        /// <summary>
        /// frmSetLabel_Load (Gestore Evento Load)
        /// Operazioni da svolgere all'attivazione della form
        /// </summary>
        /// <param name="sender">Sorgente evento</param>
        /// <param name="e">Argomenti evento</param>
        private void FrmSetLabel_Load(object sender, EventArgs e)
        {
          CommonSet.ApplyMessagesToForm(this, true);
          // Edits go to this private copy, so the shared labels stay untouched until OK is
          // pressed.
          this.locProtoLabel = new ClassLabel(this.TypeLabel);
          // keyAst collects "id=text|" pairs for the editor's IDList; for type 0 it starts with
          // 8044 and 8103, paired with the texts of messages 503 and 511.
          String keyAst = "";
          if (this.TypeLabel == 0)
          {
            // Elenco dizionario dei pezzi
            keyAst = keyAst + (8044).ToString() + "=" + CommonSet.LeggiMessaggio(503) + "|";
            keyAst = keyAst + (8103).ToString() + "=" + CommonSet.LeggiMessaggio(511) + "|";
            CommonSet.IsValidWork(CommonSet.mCopLABEL, true);

            // The first test calls SetParameter(enRewPos, 0); every later test calls
            // SetParameter(enRewTexts, 0), and the loop runs until that call returns false,
            // reading the current parameter on each pass.
            for (RalneVo.CadModel.v2.enEdiPosition k = RalneVo.CadModel.v2.enEdiPosition.enRewPos; CommonSet.mCadWork.SetParameter(k, 0); k = RalneVo.CadModel.v2.enEdiPosition.enRewTexts)
            {
              k = RalneVo.CadModel.v2.enEdiPosition.enRewTexts;
              int z = CommonSet.mCadWork.KindParameter;
              RalneVo.CadModel.v2.enViewMode y = CommonSet.mCadWork.ViewParameter;
              // Only parameters with a positive kind in 2D view are considered.
              if (z > 0 && y == RalneVo.CadModel.v2.enViewMode.enView2D)
              {
                  // Kinds accepted by IsInRange(z, 8500, 8799), plus 8020 and 8021, are added with
                  // their ASCII text; for example kind 8600 with text "A" appends "8600=A|".
                  if (CommonSet.IsInRange(z, 8500, 8799) || z == 8020 || z == 8021)
                  {
                    keyAst = keyAst + z.ToString() + "=" + CommonSet.mCadWork.AsciiParameter + "|";
                      }
              }
          }
          }
            // Uses the XML passed to Initialize; if Initialize was never called, both strings are
            // empty.
            locProtoLabel.Initialize(stLabelProto, stLabelImage);
            locProtoLabel.FontAdjust = FontSizeToFit;
            // The working copy gets DPI 0, whereas a newly created shared type 1 label takes its
            // DPI from CommonSet.mClsLabel.nDPI.
            locProtoLabel.SetDPI = 0;
            // IDList is assigned before the control's Initialize, so the field list is already in
            // place when the label is loaded into the editor.
            cntLabel.IDList = keyAst;
            cntLabel.Initialize(ref locProtoLabel);
            // Resets the flag after loading so that only user edits count; CmdCancel_Click relies
            // on it to decide whether to ask about saving.
            cntLabel.Changed = false;
            cmdOk.Enabled = bCanWrite;
            // From here on the CanWrite setter is ignored.
            isLoad = true;
        }

        /// <summary>
        /// frmSetLabel_Closed (Gestore Evento Closed)
        /// Operazioni da svolgere alla disattivazione della form
        /// </summary>
        /// <param name="sender">Sorgente evento</param>
        /// <param name="e">Argomenti evento</param>
        private void FrmSetLabel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only this form's reference is dropped; items already added to a shared label stay
            // referenced there.
            this.locProtoLabel = null;
        }

        private void FrmSetLabel_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
          string helpname = "";
          // Tag holds one help page per label type separated by '|'; for example TypeLabel 1 picks
          // "club1_label.htm", and if Tag has too few parts the whole Tag string is used.
          if (!String.IsNullOrEmpty(this.Tag.ToString()))
          {
            String[] txt = this.Tag.ToString().Split('|');
            if (txt != null && txt.Length > this.TypeLabel)
              helpname = txt[this.TypeLabel];
            else
              helpname = this.Tag.ToString();
          }
          // Help opens only when the file for the matching type exists and a topic was found; any
          // exception from ShowHelp is ignored. Otherwise, including for types other than 0 and 1,
          // message 269 is shown.
          if (this.TypeLabel == 0 && File.Exists(CommonSet.sz_LanleRioNtHelp) && !String.IsNullOrEmpty(helpname))
          {
            Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioNtHelp + "::" + helpname, "DebugInfo");
            try { Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp, HelpNavigator.Topic, helpname); }
            catch { }
          }
          else if(this.TypeLabel == 1 && File.Exists(CommonSet.sz_LanleRioAdHelp) && !String.IsNullOrEmpty(helpname))
          {
            Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioAdHelp + "::" + helpname, "DebugInfo");
            try { Help.ShowHelp(this, CommonSet.sz_LanleRioAdHelp, HelpNavigator.Topic, helpname); }
            catch { }
          }
          else
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(269), this.Text, "", MessageBoxButtons.OK, eSysIcons.Security);
          // Cancelling the event stops the default behaviour of the title-bar Help button.
          e.Cancel = true;
        }

        /// <summary>
        /// Inizializzazione contenuto proprieta della colorazioen da visualizzare
        /// </summary>
        /// <param name="_stLabelProto">Stringa xml del label da visualizzare</param>
        /// <param name="_stLabelImage">Stringa xml della definizione immagine del label</param>
        internal void Initialize(string _stLabelProto, string _stLabelImage)
        {
            // Only stores the strings; Load consumes them, so this must be called before the form
            // is shown.
            stLabelProto = _stLabelProto;
            stLabelImage = _stLabelImage;
        }

        /// <summary>
        /// cmdOk_Click (Gestore Evento Click del comando cmdOk)
        /// Operazioni da svolgere al click del comando cmdOk
        /// </summary>
        /// <param name="sender">Sorgente evento</param>
        /// <param name="e">Argomenti evento</param>
        private void CmdOk_Click(object sender, System.EventArgs e)
        {
            if (bCanWrite)
            {
                // Ends any edit in progress in the control before the working label's items are
                // read.
                cntLabel.CloseEdit();
                if (TypeLabel == 0)
                {
                    // The shared label is emptied, then takes unit, direction and size from the
                    // working copy; each item is validated and only valid ones are added, and the
                    // model XML and image are set before FileStore.
                    CommonSet.mNest_ProtoLabel.RemoveAllItem();
                    CommonSet.mNest_ProtoLabel.LabelUnit = locProtoLabel.LabelUnit;
                    CommonSet.mNest_ProtoLabel.LabelRtl = locProtoLabel.LabelRtl;
                    CommonSet.mNest_ProtoLabel.LabelSize = locProtoLabel.LabelSize;
                    for (int i = 0; i < locProtoLabel.Count; i++)
                    {
                        locProtoLabel[i].Validate();
                        if (locProtoLabel[i].IsValid())
                            CommonSet.mNest_ProtoLabel.Add(locProtoLabel[i]);
                    }
                    CommonSet.mNest_ProtoLabel.ModelXML = stLabelProto;
                    CommonSet.mNest_ProtoLabel.ModelImage = stLabelImage;
                    CommonSet.mNest_ProtoLabel.FileStore("");
                }
                else
                {
                    // The shared type 1 label is created lazily, with font fitting and DPI taken
                    // from CommonSet.mClsLabel.
                    if (CommonSet.mProtoLabel == null)
                    {
                        CommonSet.mProtoLabel = new ClassLabel((short)1);
                        CommonSet.mProtoLabel.FontAdjust = CommonSet.mClsLabel.bFontSizeToFit;
                        CommonSet.mProtoLabel.SetDPI = CommonSet.mClsLabel.nDPI;
                    }
                    CommonSet.mProtoLabel.RemoveAllItem();
                    CommonSet.mProtoLabel.LabelUnit = locProtoLabel.LabelUnit;
                    CommonSet.mProtoLabel.LabelRtl = locProtoLabel.LabelRtl;
                    CommonSet.mProtoLabel.LabelSize = locProtoLabel.LabelSize;
                    for (int i = 0; i < locProtoLabel.Count; i++)
                    {
                        locProtoLabel[i].Validate();
                        if (locProtoLabel[i].IsValid())
                            CommonSet.mProtoLabel.Add(locProtoLabel[i]);
                    }
                    CommonSet.mProtoLabel.ModelXML = stLabelProto;
                    CommonSet.mProtoLabel.ModelImage = stLabelImage;
                    CommonSet.mProtoLabel.FileStore("");
                }
            }
            // DialogResult is OK even when bCanWrite is false and nothing was saved.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// cmdCancel_Click (Gestore Evento Click del comando cmdCancel)
        /// Operazioni da svolgere al click del comando cmdCancel
        /// </summary>
        /// <param name="sender">Sorgente evento</param>
        /// <param name="e">Argomenti evento</param>
        private void CmdCancel_Click(object sender, System.EventArgs e)
        {
            cntLabel.CloseEdit();
            // Asks Yes/No/Cancel only if writing is allowed and the editor reports changes; in
            // every other case it acts as No. Yes saves through CmdOk_Click, Cancel returns
            // without calling Close, and No closes without saving.
            DialogResult d = (bCanWrite && cntLabel.Changed) ? CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(119), this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) : DialogResult.No;
            if (d == DialogResult.Cancel)
                return;
            if (d == DialogResult.Yes)
                CmdOk_Click(sender, e);
            this.Close();
        }

        /// <summary>
        /// Answers the editor's requests for text by resolving the message ID through
        /// LeggiMessaggio.
        /// </summary>
        private void CntLabel_MsgReq(int id, ref string message)
        {
          message = CommonSet.LeggiMessaggio(id, true);
        }

        /// <param name="disposing">true se le risorse gestite devono essere eliminate; in caso contrario false.</param>
        protected override void Dispose( bool disposing )
        {
            // Contained components are disposed only when called with disposing true; the base
            // class is always called.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Codice generato da Progettazione Windows Form
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cntLabel = new RalneVo.CadEditControl.v2.LabelEdit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(294, 536);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.TabStop = false;
            this.cmdOk.Text = "&OK";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(396, 536);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.TabStop = false;
            this.cmdCancel.Text = "&Annulla";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cntLabel
            // 
            this.cntLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cntLabel.Changed = false;
            this.cntLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cntLabel.Location = new System.Drawing.Point(1, 1);
            this.cntLabel.Name = "cntLabel";
            this.cntLabel.Size = new System.Drawing.Size(786, 523);
            this.cntLabel.TabIndex = 0;
            // 
            // frmSetLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 566);
            this.Controls.Add(this.cntLabel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 700);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 450);
            this.Name = "frmSetLabel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "nest1_label.htm|club1_label.htm";
            this.Text = "Personalizzazione etichetta";
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
