/*
 * A WinForms user control that shows ISO lines through an ISOCodeDisplayer and drives it with two
 * button panels: one scrolls the selection up and down, the other edits, adds or erases the
 * selected line. The edit and new buttons open a modal ISOLineEditorForm, whose
 * DoSomethingWithISOLine event feeds ExecuteActionOnISOLine, and that method turns the requested
 * action into an append, substitute or insert on the displayer. Mode decides what is allowed:
 * LoadISOFile and ClearISOFile need Free, SaveISOFile accepts Free or PartiallyBound, and the line
 * buttons do nothing in Free. The displayer's events keep the button states and the modified flag
 * in step, and modified-state changes are ignored while a load has _editingSuspended set.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.Base;
using RalneVo.Base.ScintillaNET;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using ISOCNC.ISOFileManagement.LinesEditor;
namespace ISOCNC.ISOFileManagement
{


    /// <summary>
    /// Controllo semplificato del visualizzatore di linee ISO.
    /// </summary>
    public class ISOLinesManager : UserControl
    {


        #region Dati e caratteristiche private


        /// <summary>
        /// Modified flag as last forwarded from the displayer; load, save and clear reset it to
        /// false, and FileModified exposes it read-only.
        /// </summary>
        private bool _fileModified;
        /// <summary>
        /// Set only while a load runs, so that modified-state notifications raised as the displayer
        /// is filled are neither recorded nor forwarded.
        /// </summary>
        private bool _editingSuspended; // in questo stato il contenuto del visualizzatore non può essere modificaro da comandi provenienti dall'esterno (attraverso metodi appositi).

        /// <summary>
        /// Fixed at construction and handed to every ISOLineEditorForm that the edit and new
        /// buttons open.
        /// </summary>
        private bool m_editingModeForTrainer;

        /// <summary>
        /// Backing delegate for ExecutionLineChanged; the displayer's event is re-raised through it
        /// with this control as sender.
        /// </summary>
        private ExecutionLineChangedEventHandler m_ExecutionLineChanged;
        /// <summary>
        /// Backing delegate for ModifiedStateChanged, invoked from
        /// isoCodeDisplayer_ModifiedStateChanged.
        /// </summary>
        private ModifiedStateChangedEventHandler m_ModifiedStateChanged;

        private IContainer components;

        private RoundedCornersPanel pnl_Up;
        private RCPImageButton btn_ScrollUp;
        private RCPImageButton btn_ScrollDown;
        private RoundedCornersPanel pnl_Down;
        private RCPImageButton btn_EditLine;
        private RCPImageButton btn_NewLine;
        private RCPImageButton btn_EraseLine;
        /// <summary>
        /// Owns the lines, the selection, the mode and the execution index; the public properties
        /// of this control delegate to it.
        /// </summary>
        private ISOCodeDisplayer isoCodeDisplayer;


        #endregion Dati e caratteristiche private






        #region Proprietà


        /// <summary>
        /// Interaction mode stored in the displayer; changing it recomputes which scroll buttons
        /// are enabled.
        /// </summary>
        public InteractionMode Mode
        {
            get
            {
                return this.isoCodeDisplayer.Mode;
            }
            set
            {
                // An unchanged value returns early, so the button states are not recomputed.
                if ((value == this.isoCodeDisplayer.Mode))
                    return;
                this.isoCodeDisplayer.Mode = value;

                AdeguaLibertàDiAzione();
            }
        }

        [DefaultValue(UsageMode.Touch)]
        [Browsable(false)]
        public UsageMode Usage
        {
            get
            {
                return isoCodeDisplayer.Usage;
            }
            set
            {
                isoCodeDisplayer.Usage = value;
            }
        }

        /// <summary>
        /// The displayer's line collection, used here to test for an empty list before the
        /// selection is queried.
        /// </summary>
        public SimpleLinesCollection ISOLines
        {
            get
            {
                return isoCodeDisplayer.Lines;
            }
        }

        /// <summary>
        /// Forwarded to the displayer; changes come back through ExecutionLineChanged.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(false)]
        public int ExecutionISOLineIndex
        {
            get
            {
                return isoCodeDisplayer.ExecutionLineIndex;
            }
            set
            {
                isoCodeDisplayer.ExecutionLineIndex = value;
            }
        }

        /// <summary>
        /// Specifica se il contenuto del visualizzatore sia stata modificato dopo caricamento da file o dopo inizializzazione per creazione nuovo file.
        /// </summary>
        public bool FileModified
        {
            get
            {
                return _fileModified;
            }
        }


        #endregion Proprietà














        #region Costruttori

        /// <summary>
        /// Standard.
        /// </summary>
        public ISOLinesManager()
        {
            m_editingModeForTrainer = false;
            // Both constructors share Config, which builds the child controls and sets the
            // starting button states.
            Config();
        }

        /// <summary>
        /// 18.06.2014: modalità di utilizzo per trainer/ottimizzatore.
        /// </summary>
        public ISOLinesManager(bool editingModeForTrainer)
        {
            m_editingModeForTrainer = editingModeForTrainer;
            Config();
        }

        #endregion Costruttori









        #region Metodi privati

        /// <summary>
        /// InitializeComponent must run first, because AdeguaLibertàDiAzione reads the displayer
        /// and the buttons it creates. The displayer starts in Free mode, so both scroll buttons
        /// end up disabled, and the edit panel is left with only New enabled.
        /// </summary>
        private void Config()
        {
            DoubleBuffered = true;
            InitializeComponent();

            AdeguaLibertàDiAzione();
            _fileModified = false;
            DisabilitaBottoniEdit();

        }

        private void AdeguaLibertàDiAzione()
        {

            // Free mode or an empty list disables both scroll buttons. The empty check also keeps
            // IsFirstLineSelected and IsLastLineSelected from throwing EmptyLinesException.
            if ((Mode == InteractionMode.Free))
            {
                btn_ScrollUp.Disable();
                btn_ScrollDown.Disable();
                return;
            }
            else if ((ISOLines.Count <= 0))
            {
                btn_ScrollUp.Disable();
                btn_ScrollDown.Disable();
                return;
            }

            // Example: with three lines and the first one selected, Up is disabled and Down is
            // enabled.
            btn_ScrollUp.Enabled = !IsFirstLineSelected;
            btn_ScrollDown.Enabled = !IsLastLineSelected;

        }

        /// <summary>
        /// New stays enabled, since with a void selection every insert action in
        /// ExecuteActionOnISOLine falls back to AppendLine.
        /// </summary>
        private void DisabilitaBottoniEdit()
        {
            btn_EditLine.Disable();
            btn_NewLine.Enable();
            btn_EraseLine.Disable();
        }

        /// <summary>
        /// Throws EmptyLinesException on an empty list, so callers must check Count first.
        /// </summary>
        private bool IsFirstLineSelected
        {
            get
            {
                if (this.ISOLines.Count == 0)
                {
                    throw new EmptyLinesException();
                }
                return isoCodeDisplayer.SelectedLine.IsFirst;
            }
        }

        private bool IsLastLineSelected
        {
            get
            {
                if (this.ISOLines.Count == 0)
                {
                    throw new EmptyLinesException();
                }
                return isoCodeDisplayer.SelectedLine.IsLast;
            }
        }

        /// <summary>
        /// MouseDown handler of btn_ScrollUp. If the button is still enabled after the selection
        /// moves, its pressed look is reset to Default.
        /// </summary>
        private void SelectPreviousLine(object sender, MouseEventArgs e)
        {

            isoCodeDisplayer.SelectPreviousLine();

            if ((((RCPImageButton)sender).Enabled == true))
            {
                ((RCPImageButton)sender).ButtonState = RCPButton.RCPButtonState.Default;
            }

        }

        /// <summary>
        /// MouseDown handler of btn_ScrollDown, the mirror of SelectPreviousLine.
        /// </summary>
        private void SelectNextLine(object sender, MouseEventArgs e)
        {

            isoCodeDisplayer.SelectNextLine();

            if ((((RCPImageButton)sender).Enabled == true))
            {
                ((RCPImageButton)sender).ButtonState = RCPButton.RCPButtonState.Default;
            }

        }

        /// <summary>
        /// A guard inside the button handlers, whose catch blocks swallow this exception, so a
        /// press in Free mode does nothing.
        /// </summary>
        private void ThrowExceptionIfInteractivityIsDisabled()
        {
            if (Mode == InteractionMode.Free)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException();
            }
        }

        private void DoSomethingWithISOLine(object sender, DoSomethingWithISOLineEventArgs e)
        {
            ExecuteActionOnISOLine(e);
        }

        /// <summary>
        /// Exceptions from the displayer propagate to the caller; AddISOLineAfterSelected turns
        /// them into a false result.
        /// </summary>
        private void ExecuteActionOnISOLine(DoSomethingWithISOLineEventArgs e)
        {
            // Replacing: with a void selection the line is appended, otherwise it overwrites the
            // line at the selected Number.
            if (e.Action == ActionType.InsertReplacingSelectedLine)
            {

                if ((this.isoCodeDisplayer.SelectedLine is VoidLine))
                {
                    this.isoCodeDisplayer.AppendLine(e.PossiblyModifiedISOLine);
                }
                else
                {
                    this.isoCodeDisplayer.SubstituteLine(this.isoCodeDisplayer.SelectedLine.Number, e.PossiblyModifiedISOLine);
                }

            }
            else if ((e.Action == ActionType.InsertAfterSelectedLine))
            {

                if ((this.isoCodeDisplayer.SelectedLine is VoidLine) || this.isoCodeDisplayer.SelectedLine.IsLast)
                {
                    this.isoCodeDisplayer.AppendLine(e.PossiblyModifiedISOLine);
                }
                else
                {
                    this.isoCodeDisplayer.InsertLine(this.isoCodeDisplayer.SelectedLine.Number + 1, e.PossiblyModifiedISOLine);
                }

                // The selection then moves forward once, onto the inserted line in the insert
                // case.
                this.isoCodeDisplayer.SelectNextLine();

            }
            else
            {
                // ActionType.InsertBeforeSelectedLine

                if ((this.isoCodeDisplayer.SelectedLine is VoidLine))
                {
                    // Any action other than the two above is handled as insert-before.
                    this.isoCodeDisplayer.AppendLine(e.PossiblyModifiedISOLine);
                }
                else
                {
                    // Inserting at the selected Number pushes the selected line down by one.
                    this.isoCodeDisplayer.InsertLine(this.isoCodeDisplayer.SelectedLine.Number, e.PossiblyModifiedISOLine);
                }

                // Moving the selection back once puts it on the inserted line in the insert case.
                this.isoCodeDisplayer.SelectPreviousLine();

            }
        }

        #endregion Metodi privati

















        #region Gestione agganciamenti

        /// <summary>
        /// Opens a modal editor filled with the selected line's text. While the dialog is open, its
        /// DoSomethingWithISOLine event reaches ExecuteActionOnISOLine; once ShowDialog returns,
        /// the handler is detached and the form is disposed.
        /// </summary>
        private void btn_EditLine_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ThrowExceptionIfInteractivityIsDisabled();
                SimpleLine isoLine = this.isoCodeDisplayer.SelectedLine;
                ISOLineEditorForm form = new ISOLineEditorForm(EditorType.ModifyExisting, this.isoCodeDisplayer, m_editingModeForTrainer);
                form.SetISOLineText(isoLine.Text);
                form.DoSomethingWithISOLine += this.DoSomethingWithISOLine;
                form.ShowDialog();
                form.DoSomethingWithISOLine -= this.DoSomethingWithISOLine;
                form.Dispose();

                if (((RCPImageButton)sender).Enabled == true)
                {
                    ((RCPImageButton)sender).ButtonState = RCPButton.RCPButtonState.Default;
                }

            }
            catch (ActionNotAllowedForCurrentInteractionModeException)
            {
            }

        }

        /// <summary>
        /// Same flow as the edit button, but the editor opens in EditNewLine mode with no starting
        /// text.
        /// </summary>
        private void btn_NewLine_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {

                ThrowExceptionIfInteractivityIsDisabled();
                ISOLineEditorForm form = new ISOLineEditorForm(EditorType.EditNewLine, this.isoCodeDisplayer, m_editingModeForTrainer);
                form.DoSomethingWithISOLine += this.DoSomethingWithISOLine;
                form.ShowDialog();
                form.DoSomethingWithISOLine -= this.DoSomethingWithISOLine;
                form.Dispose();

                if (((RCPImageButton)sender).Enabled == true)
                {
                    ((RCPImageButton)sender).ButtonState = RCPButton.RCPButtonState.Default;
                }

            }
            catch (ActionNotAllowedForCurrentInteractionModeException)
            {
            }

        }

        /// <summary>
        /// A void selection returns without deleting anything; otherwise the line is removed by its
        /// Number.
        /// </summary>
        private void btn_EraseLine_MouseDown(object sender, MouseEventArgs e)
        {

            try
            {
                ThrowExceptionIfInteractivityIsDisabled();
                SimpleLine sel = this.isoCodeDisplayer.SelectedLine;
                if (((sel is VoidLine)))
                {
                    return;
                }

                this.isoCodeDisplayer.DeleteLine(sel.Number);


                if (((RCPImageButton)sender).Enabled == true)
                {
                    ((RCPImageButton)sender).ButtonState = RCPButton.RCPButtonState.Default;
                }

            }
            catch (ActionNotAllowedForCurrentInteractionModeException)
            {
            }
        }

        /// <summary>
        /// Up is available exactly when the first line is not the selected one.
        /// </summary>
        private void isoCodeDisplayer_FirstLineSelectionStateChanged(object sender, ISOCodeDisplayer.ExtremeLineSelectionStateChangedEventArgs e)
        {
            btn_ScrollUp.Enabled = !e.Selected;
        }

        /// <summary>
        /// Down is available exactly when the last line is not the selected one.
        /// </summary>
        private void isoCodeDisplayer_LastLineSelectionStateChanged(object sender, ISOCodeDisplayer.ExtremeLineSelectionStateChangedEventArgs e)
        {
            btn_ScrollDown.Enabled = !e.Selected;
        }

        /// <summary>
        /// After a clear the list is empty, so both scroll buttons are disabled and the edit panel
        /// goes back to New only.
        /// </summary>
        private void isoCodeDisplayer_AllTextCleared(object sender, EventArgs e)
        {
            AdeguaLibertàDiAzione();
            DisabilitaBottoniEdit();
        }

        /// <summary>
        /// All three buttons follow modifiability here, New included, although
        /// DisabilitaBottoniEdit always enables New.
        /// </summary>
        private void isoCodeDisplayer_SelectedLineChanged(object sender, ISOCodeDisplayer.SelectedLineChangedEventArgs e)
        {
            btn_EditLine.Enabled = e.IsNewlySelectedLineModifiable;
            btn_NewLine.Enabled = e.IsNewlySelectedLineModifiable;
            btn_EraseLine.Enabled = e.IsNewlySelectedLineModifiable;
        }

        /// <summary>
        /// During a load the notification is dropped: _fileModified keeps its value and subscribers
        /// are not told.
        /// </summary>
        private void isoCodeDisplayer_ModifiedStateChanged(object sender, ModifiedStateChangedEventArgs e)
        {
            if (!_editingSuspended)
            {
                _fileModified = e.CurrentModifiedState;
                if (m_ModifiedStateChanged != null)
                {
                    m_ModifiedStateChanged(this, e);
                }
            }
        }


        #endregion Agganciamenti










































        #region Metodi pubblici


        #region Interfaccia file ISO

        /// <summary>
        /// Needs Free mode and an existing file. The displayer is cleared and filled with the whole
        /// text. The finally block lifts the suspension even if reading fails, and the scroll
        /// buttons are recomputed afterwards.
        /// </summary>
        public void LoadISOFile(string fileName)
        {

            if ((Mode != InteractionMode.Free))
            {
                throw new ActionNotAllowedForCurrentInteractionModeException();
            }

            if (System.IO.File.Exists(fileName) == false)
            {
                throw new FileNotFoundException();
            }

            _editingSuspended = true;
            _fileModified = false;
            try
            {

            // The true argument lets StreamReader detect the encoding from a byte order mark.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(fileName, true))
            {

                this.isoCodeDisplayer.ClearAll();
                string rawISOText = "";
                while (reader.Peek() != -1) // finché lo stream reader non è arrivato alla fine del file:
                {
                    // ReadToEnd consumes the whole stream, so the loop runs at most once; for an
                    // empty file Peek returns -1 at once and the text stays empty.
                    rawISOText = reader.ReadToEnd();
                }

                // eliminazione accapo residuale lasciato da strreader.readtoend():
                rawISOText = rawISOText.Replace("\r", ""); // eliminazione apice di ritorno a capo lasciato (non è detto che venga tolto dall'apparato reader.write...)
                // Only one trailing newline is dropped. Example: "G01\r\nG02\r\n" becomes
                // "G01\nG02\n" and then "G01\nG02", while "A\n\n" becomes only "A\n".
                if (rawISOText.Length > 0)
                {
                    if (rawISOText[rawISOText.Length - 1] == '\n')
                    {
                        rawISOText = rawISOText.Substring(0, rawISOText.Length - 1);
                    }
                }

                this.isoCodeDisplayer.AppendText(rawISOText);


            }

            // The content is marked unmodified after filling, while notifications are still
            // suspended.
            this.isoCodeDisplayer.ResetContentsModified();
            }
            finally
            {
                _editingSuspended = false;
            }

            AdeguaLibertàDiAzione();

        }

        /// <summary>
        /// Reads and normalises text the same way as LoadISOFile, but checks no interaction mode,
        /// does not call ClearAll first, and passes the text to AppendText_ServerMode.
        /// </summary>
        public void LoadISOFile_ServerMode(string fileName)
        {

            if (System.IO.File.Exists(fileName) == false)
            {
                throw new FileNotFoundException();
            }


            _editingSuspended = true;
            _fileModified = false;

            using (System.IO.StreamReader reader = new System.IO.StreamReader(fileName, true))
            {

                string rawISOText = "";
                while (reader.Peek() != -1) // finché lo stream reader non è arrivato alla fine del file:
                {
                    rawISOText = reader.ReadToEnd();
                }

                // eliminazione accapo residuale lasciato da strreader.readtoend() (suppongo sia l'unico):
                rawISOText = rawISOText.Replace("\r", "");
                if (rawISOText.Length > 0 && rawISOText[rawISOText.Length - 1] == '\n')
                {
                    rawISOText = rawISOText.Substring(0, rawISOText.Length - 1);
                }

                this.isoCodeDisplayer.AppendText_ServerMode(rawISOText);

            }

            this.isoCodeDisplayer.ResetContentsModified();
            _editingSuspended = false;
            AdeguaLibertàDiAzione();

        }

        /// <summary>
        /// Allowed in Free or PartiallyBound. Lines whose text is empty or whitespace are skipped,
        /// and the others are written unchanged. Any failure, including from opening the writer, is
        /// rethrown as SavingISOFileException carrying only the original message.
        /// </summary>
        public void SaveISOFile(string fileName)
        {

            if (((Mode != InteractionMode.Free) & (Mode != InteractionMode.PartiallyBound)))
            {
                throw new ActionNotAllowedForCurrentInteractionModeException();
            }
            try
            {

                using (StreamWriterExtended sw = new StreamWriterExtended(fileName))
                {
                    foreach (SimpleLine line in this.isoCodeDisplayer.Lines)
                    {
                        if ((line.Text.Trim().Length > 0))
                        {
                            sw.WriteLine(line.Text);
                        }
                    }
                }

                // Reached only after the writer is disposed, so the flag is cleared only when
                // writing succeeded.
                _fileModified = false;
                this.isoCodeDisplayer.ResetContentsModified();

            }
            catch (Exception ex)
            {
                throw new SavingISOFileException(ex.Message);
            }

        }

        /// <summary>
        /// Needs Free mode; empties the displayer and leaves the content marked unmodified.
        /// </summary>
        public void ClearISOFile()
        {

            if (((Mode != InteractionMode.Free)))
            {
                throw new ActionNotAllowedForCurrentInteractionModeException();
            }

            this.isoCodeDisplayer.ClearAll();
            this.isoCodeDisplayer.ResetContentsModified();
            _fileModified = false;

        }

        /// <summary>
        /// Programmatic counterpart of the editor's insert-after action, with no interaction-mode
        /// check. Any exception gives false instead of propagating.
        /// </summary>
        public bool AddISOLineAfterSelected(string isoLine)
        {
            try
            {
                DoSomethingWithISOLineEventArgs e = new DoSomethingWithISOLineEventArgs(ActionType.InsertAfterSelectedLine, isoLine);
                ExecuteActionOnISOLine(e);
                return true;
            }
            catch
            {
                return false;
            }
        }


        #endregion Interfaccia file ISO













        #region Interfaccia eventi custom

        /// <summary>
        /// Evento che scatena quando varia l'indice della linea iso che sarebbe in esecuzione su macchina.
        /// </summary>
        [Category("ISO Lines Manager"), Description("Registrandovisi, permette di conoscere qaundo varia l'indice della linea correntemente in esecuzione.")]
        public event ExecutionLineChangedEventHandler ExecutionLineChanged
        {
            add
            {
                m_ExecutionLineChanged += value;
            }
            remove
            {
                m_ExecutionLineChanged -= value;
            }
        }

        /// <summary>
        /// Re-raised with this control as sender; the null check covers the case with no
        /// subscribers.
        /// </summary>
        private void isoCodeDisplayer_ExecutionLineChanged(object sender, ExecutionLineChangedEventArgs e)
        {
            if ((m_ExecutionLineChanged != null))
            {
                m_ExecutionLineChanged(this, e);
            }
        }

        /// <summary>
        /// Evento che scatena quando varia lo stato di "dirty" del contenuto del visualizzatore.
        /// </summary>
        [Category("ISO Lines Manager"), Description("Registrandovisi, permette di conoscere quando lo stato \"modificato\" del contenuto del visualizzatore è cambiato.")]
        public event ModifiedStateChangedEventHandler ModifiedStateChanged
        {
            add
            {
                m_ModifiedStateChanged += value;
            }
            remove
            {
                m_ModifiedStateChanged -= value;
            }
        }


        #endregion Interfaccia eventi custom


        #endregion Metodi pubblici















        #region Gestione eccezioni custom






        /// <summary>
        /// The child controls are in Controls, so base.Dispose disposes them along with this
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Public so that callers of LoadISOFile, SaveISOFile and ClearISOFile can catch it; the
        /// button handlers swallow it.
        /// </summary>
        public sealed class ActionNotAllowedForCurrentInteractionModeException : Exception
        {
        }





        /// <summary>
        /// Thrown only by IsFirstLineSelected and IsLastLineSelected when the list is empty.
        /// </summary>
        private sealed class EmptyLinesException : Exception
        {
        }













        #endregion Gestione eccezioni custom




        #region Inizializzazione



        /// <summary>
        /// Builds the displayer, which fills the left side in Free mode with Desktop usage, and two
        /// panels anchored top-right holding the scroll buttons and the edit buttons. Every button
        /// starts disabled and reacts on MouseDown, and the displayer's six events are wired to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_Up = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.btn_ScrollUp = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btn_ScrollDown = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.pnl_Down = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.btn_EraseLine = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btn_EditLine = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btn_NewLine = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.isoCodeDisplayer = new ISOCodeDisplayer();
            this.pnl_Up.SuspendLayout();
            this.pnl_Down.SuspendLayout();
            this.SuspendLayout();
            //
            //pnl_Up
            //
            this.pnl_Up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnl_Up.Background.Color1 = System.Drawing.Color.Gray;
            this.pnl_Up.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.pnl_Up.Controls.Add(this.btn_ScrollUp);
            this.pnl_Up.Controls.Add(this.btn_ScrollDown);
            this.pnl_Up.Location = new System.Drawing.Point(552, 3);
            this.pnl_Up.Name = "pnl_Up";
            this.pnl_Up.Padding = new Padding(2);
            this.pnl_Up.RoundedCornerRadiusOfCurvature = 5;
            this.pnl_Up.Size = new System.Drawing.Size(66, 128);
            this.pnl_Up.TabIndex = 6;
            //
            //pnl_Down
            //
            this.pnl_Down.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnl_Down.Background.Color1 = System.Drawing.Color.Gray;
            this.pnl_Down.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.pnl_Down.Controls.Add(this.btn_NewLine);
            this.pnl_Down.Controls.Add(this.btn_EraseLine);
            this.pnl_Down.Controls.Add(this.btn_EditLine);
            this.pnl_Down.Location = new System.Drawing.Point(552, 132);
            this.pnl_Down.Name = "pnl_Down";
            this.pnl_Down.Padding = new Padding(2);
            this.pnl_Down.RoundedCornerRadiusOfCurvature = 5;
            this.pnl_Down.Size = new System.Drawing.Size(66, 191);
            this.pnl_Down.TabIndex = 5;
            //
            //isoCodeDisplayer
            //
            this.isoCodeDisplayer.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.isoCodeDisplayer.BackColor = System.Drawing.Color.Transparent;
            this.isoCodeDisplayer.Location = new System.Drawing.Point(3, 3);
            this.isoCodeDisplayer.Mode = InteractionMode.Free;
            this.isoCodeDisplayer.Name = "isoCodeDisplayer";
            this.isoCodeDisplayer.ShowLineNumbers = false;
            this.isoCodeDisplayer.Size = new System.Drawing.Size(543, 361);
            this.isoCodeDisplayer.TabIndex = 8;
            this.isoCodeDisplayer.Usage = UsageMode.Desktop;
            this.isoCodeDisplayer.ExecutionLineChanged += this.isoCodeDisplayer_ExecutionLineChanged;
            this.isoCodeDisplayer.ModifiedStateChanged += this.isoCodeDisplayer_ModifiedStateChanged;
            this.isoCodeDisplayer.SelectedLineChanged += this.isoCodeDisplayer_SelectedLineChanged;
            this.isoCodeDisplayer.FirstLineSelectionStateChanged += this.isoCodeDisplayer_FirstLineSelectionStateChanged;
            this.isoCodeDisplayer.LastLineSelectionStateChanged += this.isoCodeDisplayer_LastLineSelectionStateChanged;
            this.isoCodeDisplayer.AllTextCleared += this.isoCodeDisplayer_AllTextCleared;
            //
            //btn_ScrollUp
            //
            this.btn_ScrollUp.Background.Color1 = System.Drawing.Color.FromArgb(7, 91, 160);
            this.btn_ScrollUp.Background.Color2 = System.Drawing.Color.FromArgb(6, 78, 136);
            this.btn_ScrollUp.Border.Width = 0;
            this.btn_ScrollUp.Enabled = false;
            this.btn_ScrollUp.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImagePrevious;
            this.btn_ScrollUp.Location = new System.Drawing.Point(3, 3);
            this.btn_ScrollUp.Margin = new Padding(1);
            this.btn_ScrollUp.Name = "btn_ScrollUp";
            this.btn_ScrollUp.Padding = new Padding(2);
            this.btn_ScrollUp.PressedButtonImageReductionFactor = 0.9d;
            this.btn_ScrollUp.ReleasedButtonImageReductionFactor = 0.8d;
            this.btn_ScrollUp.Size = new System.Drawing.Size(60, 60);
            this.btn_ScrollUp.TabIndex = 0;
            this.btn_ScrollUp.MouseDown += this.SelectPreviousLine;
            //
            //btn_ScrollDown
            //
            this.btn_ScrollDown.Background.Color1 = System.Drawing.Color.FromArgb(7, 91, 160);
            this.btn_ScrollDown.Background.Color2 = System.Drawing.Color.FromArgb(6, 78, 136);
            this.btn_ScrollDown.Border.Width = 0;
            this.btn_ScrollDown.Enabled = false;
            this.btn_ScrollDown.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageNext;
            this.btn_ScrollDown.Location = new System.Drawing.Point(3, 65);
            this.btn_ScrollDown.Margin = new Padding(1);
            this.btn_ScrollDown.Name = "btn_ScrollDown";
            this.btn_ScrollDown.Padding = new Padding(2);
            this.btn_ScrollDown.PressedButtonImageReductionFactor = 0.9d;
            this.btn_ScrollDown.Size = new System.Drawing.Size(60, 60);
            this.btn_ScrollDown.TabIndex = 1;
            this.btn_ScrollDown.MouseDown += this.SelectNextLine;
            //
            //btn_NewLine
            //
            this.btn_NewLine.Background.Color1 = System.Drawing.Color.FromArgb(7, 91, 160);
            this.btn_NewLine.Background.Color2 = System.Drawing.Color.FromArgb(6, 78, 136);
            this.btn_NewLine.Border.Width = 0;
            this.btn_NewLine.Enabled = false;
            this.btn_NewLine.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph01;
            this.btn_NewLine.Location = new System.Drawing.Point(3, 65);
            this.btn_NewLine.Margin = new Padding(1);
            this.btn_NewLine.Name = "btn_NewLine";
            this.btn_NewLine.Padding = new Padding(2);
            this.btn_NewLine.PressedButtonImageReductionFactor = 0.9d;
            this.btn_NewLine.Size = new System.Drawing.Size(60, 60);
            this.btn_NewLine.TabIndex = 3;
            this.btn_NewLine.MouseDown += this.btn_NewLine_MouseDown;
            //
            //btn_EraseLine
            //
            this.btn_EraseLine.Background.Color1 = System.Drawing.Color.FromArgb(7, 91, 160);
            this.btn_EraseLine.Background.Color2 = System.Drawing.Color.FromArgb(6, 78, 136);
            this.btn_EraseLine.Border.Width = 0;
            this.btn_EraseLine.Enabled = false;
            this.btn_EraseLine.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph03;
            this.btn_EraseLine.Location = new System.Drawing.Point(3, 128);
            this.btn_EraseLine.Margin = new Padding(1);
            this.btn_EraseLine.Name = "btn_EraseLine";
            this.btn_EraseLine.Padding = new Padding(2);
            this.btn_EraseLine.PressedButtonImageReductionFactor = 0.9d;
            this.btn_EraseLine.Size = new System.Drawing.Size(60, 60);
            this.btn_EraseLine.TabIndex = 4;
            this.btn_EraseLine.MouseDown += this.btn_EraseLine_MouseDown;
            //
            //btn_EditLine
            //
            this.btn_EditLine.Background.Color1 = System.Drawing.Color.FromArgb(7, 91, 160);
            this.btn_EditLine.Background.Color2 = System.Drawing.Color.FromArgb(6, 78, 136);
            this.btn_EditLine.Border.Width = 0;
            this.btn_EditLine.Enabled = false;
            this.btn_EditLine.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph08;
            this.btn_EditLine.Location = new System.Drawing.Point(3, 3);
            this.btn_EditLine.Margin = new Padding(1);
            this.btn_EditLine.Name = "btn_EditLine";
            this.btn_EditLine.Padding = new Padding(2);
            this.btn_EditLine.PressedButtonImageReductionFactor = 0.9d;
            this.btn_EditLine.Size = new System.Drawing.Size(60, 60);
            this.btn_EditLine.TabIndex = 2;
            this.btn_EditLine.MouseDown += this.btn_EditLine_MouseDown;
            //
            //ISOLinesManager
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.isoCodeDisplayer);
            this.Controls.Add(this.pnl_Up);
            this.Controls.Add(this.pnl_Down);
            this.Name = "ISOLinesManager";
            this.Size = new System.Drawing.Size(622, 366);
            this.pnl_Up.ResumeLayout(false);
            this.pnl_Down.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion Inizializzazione






    }




}
