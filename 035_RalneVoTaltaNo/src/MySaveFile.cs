/*
 * Hosts a CadOpenDialog in save mode inside a resizable form, with an optional combo below it for
 * choosing a file code. The caller sets the public properties before showing the form. The Load
 * handler copies them into the dialog and the combo, and filter changes act on the combo only
 * after it sets isLoad. When the dialog's Save button is pressed, cadSaveDlg_ClickOpenButton
 * validates the path and asks about overwriting and Unicode content. If all checks pass, it leaves
 * the path and code index in FileDlgFileName and FileCodeIndex, sets DialogResult to OK and
 * closes. FileDlgFilterIndex follows every filter change, so the caller can read all three values
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using RalneVo.CadDialogs.v2;
using RalneVo.CadLibrary.v2;
#pragma warning disable 108, 114

namespace RalneVo.TaltaNo
{
    public class MySaveFile : Form
    {
        /// <summary>
        /// Set at the end of the Load handler. cadSaveDlg_EventFilterChanged ignores events while
        /// it is false, and clears it briefly while it changes the combo itself.
        /// </summary>
        private bool isLoad;

        // codice file
        private int m_LastCodeIndex;

        // Valori di default
        private string m_Title;
        private bool m_ShowHelpButton;
        private string m_FileDlgDefaultExt;
        private string m_FileDlgFilter;
        private int m_FileDlgFilterIndex;
        private string m_FileDlgInitialDirectory;
        private string m_FileDlgFileName;
        /// <summary>
        /// When false, the lower split panel with the code combo is collapsed and the file code is
        /// returned as 0.
        /// </summary>
        private bool m_CodePiece;
        private int m_FileCodeIndex;
        
        #region " Codice generato da Progettazione Windows Form "
        /// <summary>
        /// RightToLeft settings are applied before InitializeComponent. The dialog events are wired
        /// after it, because the controls exist only once it has run.
        /// </summary>
        public MySaveFile()
        {
            // Impostazioni predefinite valori di default
            m_Title = string.Empty;
            m_ShowHelpButton = true;
            m_FileDlgDefaultExt = FileDlgSettings.SaveExt;
            m_FileDlgFilter = FileDlgSettings.SaveFilter;
            m_FileDlgFilterIndex = 1;
            m_FileDlgInitialDirectory = string.Empty;
            m_FileDlgFileName = string.Empty;
            // impostazioni predefinite file codifica
            m_CodePiece = false;
            m_FileCodeIndex = 0;

            // check left/right right
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;

            // Chiamata richiesta da Progettazione Windows Form.
            InitializeComponent();

            // gestione eventi open dialog
            cadSaveDlg.EventFileNameChanged += cadSaveDlg_EventFileNameChanged;
            cadSaveDlg.EventFilterChanged += cadSaveDlg_EventFilterChanged;
            cadSaveDlg.ExceptionError += CadSaveDlg_ExceptionError;
            cadSaveDlg.ClickOpenButton += cadSaveDlg_ClickOpenButton;
            cadSaveDlg.ClickCancelButton += cadSaveDlg_ClickCancelButton;

            // Finestra dialogo di Salvataggio
            cadSaveDlg.SaveDialog = true;
            cadSaveDlg.DefaultExt = FileDlgSettings.SaveExt;

            // DialogResult becomes OK only in cadSaveDlg_ClickOpenButton, after every check
            // passes; every other exit closes with this value.
            DialogResult = DialogResult.Cancel;
        }

        // valori di default
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public bool ShowHelpButton
        {
            get { return m_ShowHelpButton; }
            set { m_ShowHelpButton = value; }
        }

        public string FileDlgDefaultExt
        {
            get { return m_FileDlgDefaultExt; }
            set { m_FileDlgDefaultExt = value; }
        }

        public string FileDlgFilter
        {
            get { return m_FileDlgFilter; }
            set { m_FileDlgFilter = value; }
        }

        /// <summary>
        /// Updated on every filter change. The value 3 is the filter that forces the code combo to
        /// its first entry and disables it.
        /// </summary>
        public int FileDlgFilterIndex
        {
            get { return m_FileDlgFilterIndex; }
            set { m_FileDlgFilterIndex = value; }
        }

        public string FileDlgInitialDirectory
        {
            get { return m_FileDlgInitialDirectory; }
            set { m_FileDlgInitialDirectory = value; }
        }

        public string FileDlgFileName
        {
            get { return m_FileDlgFileName; }
            set { m_FileDlgFileName = value; }
        }

        public bool CodePiece
        {
            get { return m_CodePiece; }
            set { m_CodePiece = value; }
        }

        /// <summary>
        /// Index into cntCode's items, applied as the combo's selection on Load, so it must fall
        /// within the list that CommonSet.AssegnaCombo fills.
        /// </summary>
        public int FileCodeIndex
        {
            get { return m_FileCodeIndex; }
            set { m_FileCodeIndex = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // lo richiede Gestione Windows Form
        private System.ComponentModel.IContainer components;

        // NOTA: la procedura che segue è richiesta da Gestione Windows Form
        // Può essere modificata in Gestione Windows Form.  
        // Non modificarla nell'editor del codice.
        internal SplitContainer splitMain;
        internal CadOpenDialog cadSaveDlg;
        internal Label lblCode;
        internal ComboBox cntCode;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.splitMain = new SplitContainer();
            this.cadSaveDlg = new RalneVo.CadDialogs.v2.CadOpenDialog();
            this.lblCode = new System.Windows.Forms.Label();
            this.cntCode = new System.Windows.Forms.ComboBox();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.FixedPanel = FixedPanel.Panel2;
            this.splitMain.Location = new Point(0, 0);
            this.splitMain.Margin = new Padding(1);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = Orientation.Horizontal;
            // 
            // splitMain.Panel1 
            // 
            this.splitMain.Panel1.Controls.Add(this.cadSaveDlg);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lblCode);
            this.splitMain.Panel2.Controls.Add(this.cntCode);
            this.splitMain.Size = new Size(464, 441);
            this.splitMain.SplitterDistance = 410;
            this.splitMain.TabIndex = 1;
            // 
            // cadSaveDlg
            // 
            this.cadSaveDlg.AutoSize = true;
            this.cadSaveDlg.Dock = DockStyle.Fill;
            this.cadSaveDlg.Location = new Point(0, 0);
            this.cadSaveDlg.MinimumSize = new Size(274, 215);
            this.cadSaveDlg.Name = "cadSaveDlg";
            this.cadSaveDlg.SaveDialog = true;
            this.cadSaveDlg.Size = new Size(464, 410);
            this.cadSaveDlg.TabIndex = 0;
            this.cadSaveDlg.ViewMenuItemsCaption = "Scegli visualizzazione";
            this.cadSaveDlg.ViewMode = CadDialogs.v2.ShellViewStyle.Details;
            // 
            // lblCode
            // 
            this.lblCode.Location = new Point(3, 3);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new Size(197, 19);
            this.lblCode.TabIndex = 1;
            this.lblCode.Text = "Main";
            // 
            // cntCode
            // 
            this.cntCode.FormattingEnabled = true;
            this.cntCode.Location = new Point(206, 3);
            this.cntCode.Name = "cntCode";
            this.cntCode.Size = new Size(173, 21);
            this.cntCode.TabIndex = 0;
            this.cntCode.Tag = "1001,1004|1005|1006|1008";
            // 
            // MySaveFile
            // 
            this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 441);
            this.Controls.Add(this.splitMain);
            this.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(450, 450);
            this.Name = "MySaveFile";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "1047";
            this.Text = "Save Dialog";
            this.HelpButtonClicked += new CancelEventHandler(this.MySaveFile_HelpButtonClicked);
            this.Load += new EventHandler(this.MySaveFile_Load);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region " Gestione finestra finestra dialogo salvataggio "

        private void MySaveFile_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            HelpButton = ShowHelpButton;

            // titolo
            if (!string.IsNullOrEmpty(Title))
            {
                Text = Title;
            }
            // verifico demo/beta
            Text += CommonSet.TextDemoBeta(true);

            // visualizzazione da combo codice
            splitMain.Panel2Collapsed = !CodePiece;
            // codice file
            CommonSet.AssegnaCombo(cntCode, 2);
            // The starting code is also remembered in m_LastCodeIndex, which is the value restored
            // when the user leaves filter 3.
            cntCode.SelectedIndex = FileCodeIndex;
            m_LastCodeIndex = FileCodeIndex;

            // default dlg
            cadSaveDlg.DefaultExt = FileDlgDefaultExt;

            // Filtro file
            cadSaveDlg.FilterItems = FileDlgFilter;
            // Items go in before the index. Filter events raised here come before isLoad is set,
            // so the combo is locked here when filter 3 is selected.
            cadSaveDlg.FilterIndex = FileDlgFilterIndex;
            if (CodePiece && FileDlgFilterIndex == 3)
            {
                cntCode.SelectedIndex = 0;
                cntCode.Enabled = false;
            }

            // CartellaIniziale
            if (!string.IsNullOrEmpty(FileDlgInitialDirectory) && Directory.Exists(FileDlgInitialDirectory))
            {
                // An empty or nonexistent folder falls back to the product directory from
                // CommonSet.mCadSystem.
                cadSaveDlg.InitialDirectory = FileDlgInitialDirectory;
            }
            else
            {
                cadSaveDlg.InitialDirectory = CommonSet.mCadSystem.GetDirProduct();
            }

            // nome file
            cadSaveDlg.FileName = FileDlgFileName;

            // Impostazioni parte non Dialogo
            cadSaveDlg.ShowPlaceToolBar = false;
            // The dialog takes its five toolbar tooltips as one string joined by '|', in message
            // order 1281 to 1285; the view menu below takes four texts the same way.
            cadSaveDlg.ToolBarCaptionToolTip = CommonSet.LeggiMessaggio(1281 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1282 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1283 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1284 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1285 , true);

            // testo menu
            cadSaveDlg.ViewMenuItemsCaption = CommonSet.LeggiMessaggio(1286 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1287 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1288 , true) + "|" +
                                               CommonSet.LeggiMessaggio(1289 , true);

            cadSaveDlg.FileNameLabel = CommonSet.LeggiMessaggio(1290 , true);
            cadSaveDlg.FileTypeLabel = CommonSet.LeggiMessaggio(1291 , true);
            cadSaveDlg.OkCaption = CommonSet.LeggiMessaggio(300, true);
            cadSaveDlg.CancelCaption = CommonSet.LeggiMessaggio(301, true);
            cadSaveDlg.EnableOkBtn = true;
            cadSaveDlg.IsTrace = CommonSet.mDebugTrace;
            cadSaveDlg.TraceCategory = "LanleRio";

            // fine
            isLoad = true;
            Refresh();
        }


        // tasto Salva
        private void cadSaveDlg_ClickOpenButton(string path)
        {
            // Each failed check returns with the form still open, so the user can correct the name
            // and press Save again.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            
            // check nome valido
            if (!CadUtily.ValidateFilePath(path))
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110), Text, MessageBoxButtons.OK, 
                                      MessageBoxIcon.Exclamation, false);
                return;
            }
            // verifico parola riservata
            if (CommonSet.CheckReservedNameFile(Path.GetFileNameWithoutExtension(path)))
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(98), Text, MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation, false);
                return;
            }

            // aggiornamento dati
            FileDlgFileName = path;
            // The results are written before the overwrite and Unicode prompts. If the user then
            // declines, the form stays open, but these properties already hold the rejected path
            // and code.
            FileCodeIndex = (CodePiece) ? cntCode.SelectedIndex : 0;

            // checks
            // Check se file esiste
            if (File.Exists(FileDlgFileName))
            {
                // Sovrascrivo file ?
                if (CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1362, FileDlgFileName, ""), 
                                          Text, MessageBoxButtons.YesNo, 
                                          MessageBoxIcon.Exclamation, false) == DialogResult.No)
                {
                    // esco
                    return;
                }

            }
            // check UNICODE
            bool isUnicode = false;
            // The Unicode prompt appears only when a code piece is shown, code index 0 is chosen
            // and CommonSet.mCadPiece.InfoLevelUnicode returns true. Its out value then picks
            // message 1334 when true or 1333 when false.
            if (CodePiece && FileCodeIndex == 0 && CommonSet.mCadPiece.InfoLevelUnicode(ref isUnicode))
            {
                // The value 1939 is stored in CommonSet.msgVerifyChecked just before MessageShow
                // is called with its last argument true.
                CommonSet.msgVerifyChecked = 1939;
                if (CommonSet.MessageShow(this, FileDlgFileName + "|" + CommonSet.LeggiMessaggio(1322), Text,
                                          CommonSet.LeggiMessaggio((isUnicode) ? 1334 : 1333), 
                                          MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, true) == 
                                          DialogResult.Cancel)
                {
                    // esco
                    return;
                }
            }
            // ok
            DialogResult = DialogResult.OK;
            Close();

        }


        // Cancel
        private void cadSaveDlg_ClickCancelButton(object sender, EventArgs e)
        {
            // Closes without touching DialogResult, so it keeps the Cancel set in the constructor
            // unless something else changed it.
            Close();
        }

        // Gestione errori dialogo
        private void CadSaveDlg_ExceptionError(Exception e)
        {
            if (e == null)
            {
                return;
            }
            // msg di errore
            int msgCode = 0;
            // errori file
            if (e is ArgumentNullException)
            {
                // Null-argument, argument, unsupported-format and too-long-path errors all map to
                // message 113, and any other exception maps to 1446. The text shown is that
                // message, a '|', the exception's own message and a full stop.
                msgCode = 113;
            }
            else if (e is ArgumentException || e is NotSupportedException)
            {
                msgCode = 113;
            }
            else if (e is PathTooLongException)
            {
                msgCode = 113;
            }
            else
            {
                msgCode = 1446;
            }

            if (msgCode > 0)
            { 
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(msgCode) + "|" + e.Message + ".",
                                  Text, MessageBoxButtons.OK,
                                  MessageBoxIcon.Exclamation, false);
            }
        }

        // evento cambio nome file in finestra dialogo
        private void cadSaveDlg_EventFileNameChanged(string path)
        {
            // Only enables the OK button for a valid path; an empty or invalid name leaves its
            // state as it was rather than disabling it.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            if (!CadUtily.ValidateFilePath(path))
            {
                return;
            }
            cadSaveDlg.EnableOkBtn = true;

        }

        // evento cambio tipo file finestra dialogo
        private void cadSaveDlg_EventFilterChanged(int index)
        {
            // The index is stored even before Load or without a code piece, so the caller always
            // reads the last filter chosen.
            FileDlgFilterIndex = index;
            if (!CodePiece || !isLoad)
            {
                return;
            }

            // Leaving filter 3 re-enables the combo and restores the code chosen before it. For
            // example, with code 2 selected, switching to filter 3 shows 0 and keeps 2 in
            // m_LastCodeIndex; switching on to filter 1 then selects 2 again.
            if (FileDlgFilterIndex != 3 && !cntCode.Enabled)
            {
                cntCode.Enabled = true;
                if (cntCode.SelectedIndex != m_LastCodeIndex)
                {
                    cntCode.SelectedIndex = m_LastCodeIndex;
                }
            }
            else if (FileDlgFilterIndex == 3)
            {
                isLoad = false;
                // Saves the current code so the branch above can restore it later, then pins the
                // combo to its first entry.
                m_LastCodeIndex = cntCode.SelectedIndex;
                cntCode.SelectedIndex = 0;
                cntCode.Enabled = false;
                isLoad = true;
            }
            
        }

        // help
        private void MySaveFile_HelpButtonClicked(object sender, CancelEventArgs e)
        {

            // Help opens only when the help file exists and the form's Tag is non-empty; the Tag
            // is used as the topic id, and errors from Help.ShowHelp are ignored.
            if (File.Exists(CommonSet.sz_LanleRioHelp) && Tag != null && !string.IsNullOrEmpty(Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + @"::" + Tag.ToString(), "LanleRio");
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, Tag.ToString());
                }
                catch
                {
                }
            }
            // Cancelling the event stops the form from switching into its default click-for-help
            // mode, whether or not help was shown.
            e.Cancel = true;
        }
        #endregion
    }
}
