#region Usings

using System;
using System.ComponentModel;
using System.Windows.Forms;


using System.Drawing;
using System.Runtime.CompilerServices;


using RalneVo.Base;
using RalneVo.Base.RCPControls;
using RalneVo.Base.ScintillaNET;

#endregion


namespace ISOCNC.ISOFileManagement
{
    /// <summary>
    /// Permette la visualizzazione del codice ISO.
    /// </summary>
    public partial class ISOCodeDisplayer : UserControl
    {
        #region Constant and static fields

        /// <summary>
        /// Indice rappresentante un indice di linea non valido. Utilizabile in caso di presenza di espliciti
        /// valori di default o fittizi.
        /// </summary>
        public static int InvalidLineIndex = -1;

        /// <summary>
        /// Indice massimo che può assumere una qualsiasi linea di codice.
        /// </summary>
        public static uint MaxLineIndex = int.MaxValue;

        /// <summary>
        /// Classe contenente tutti i colori utilizzati da ISOCodeDisplayer. I colori utilizzati in
        /// classi che estendono ISOCodeDisplayer devono essere impostati qui.
        /// </summary>
        private static class Palette
        {
            public static Color FreeBackColor = Color.Black;
            public static Color BoundBackColor = Color.DarkGray;
            public static Color DefaultBackColor = Color.DeepSkyBlue;

            public static class Accent
            {
                public static Color AccentForeColor = Color.Green;

                public static class AccentHighlight
                {
                    public static Color AccentHighlightForeColor = Color.White;
                    /// <summary>
                    /// The highlight background equals the accent foreground, so a selected line
                    /// shows inverted colours.
                    /// </summary>
                    public static Color AccentHighlightBackColor = ISOCodeDisplayer.Palette.Accent.AccentForeColor;
                }
            }

            public static class Warning
            {
                public static Color WarningForeColor = Color.Red;

                public static class WarningHighlight
                {
                    public static Color WarningHighlightForeColor = Color.White;
                    /// <summary>
                    /// As with the accent pair, the execution highlight inverts the warning
                    /// foreground.
                    /// </summary>
                    public static Color WarningHighlightBackColor = ISOCodeDisplayer.Palette.Warning.WarningForeColor;
                }
            }
        }

        /// <summary>
        /// Classe contenente tutti gli indici degli stili utilizati da ISOCodeDisplayer.
        /// I singoli stili utilizati in classi che estendono ISOCodeDisplayer devono
        /// trovarsi qui.
        /// </summary>
        private static class StyleIds
        {
            public static class NormalStyles
            {
                public static int SelectedLineStyle = 1;
                public static int NormalLineStyle = 2;
            }

            public static class BoundStyles
            {
                public static int ExecutionLineStyle = 3;
                public static int BoundLineStyle = 4;
            }
        }

        /// <summary>
        /// Classe contenente i valori di default per tutte le proprietà di ISOCodeDisplayer
        /// che possono essere impostate tramite designer. I valori propri di default delle variabili di istanza utilizate
        /// dalle proprieta di ISOCodeDisplayer vanno messi qui.
        /// </summary>
        private static class Defaults
        {
            internal static InteractionMode DefaultMode = InteractionMode.Free;
            internal static UsageMode DefaultUsage = default(UsageMode);
            internal static bool DefaultShowLineNumbers = false;
            internal static int DefaultExecutionIndex = InvalidLineIndex;
            internal static int DefaultSelectedIndex = 0;
        }

        #endregion

        //##############################################################################
        #region Instance fields

        /// <summary>
        /// Interazione attualmente impostata dall'utente.
        /// </summary>
        private InteractionMode mode;

        /// <summary>
        /// Modalita di utilizzo del controllo. Usato da designer.
        /// </summary>
        private UsageMode usage;

        /// <summary>
        /// Se mostrare o meno i numeri di linea.
        /// </summary>
        private bool showLineNumbers;

        /// <summary>
        /// Indice della linea attualmente in esecuzione.
        /// </summary>
        private int isoExecutionLineIndex;

        /// <summary>
        /// Indice della linea attualmente visualizzata.
        /// </summary>
        private int selectedLineIndex;


        /// <summary>
        /// Collezione delle righe di codice caricate.
        /// </summary>
        private SimpleLinesCollection lines;

        private bool silentTextModification;

        // Eventi .------------------------------------------------------------------

        private ExtremeLineSelectionSteChangedEventHandler extremeLineSelectionSteChanged_Handler_1;
        private ExtremeLineSelectionSteChangedEventHandler extremeLineSelectionSteChanged_Handler_2;
        private EventHandler allTextCleared_Handler;
        private SelectedLineChangedEventHandler selectedLineChanged_Handler;
        private ExecutionLineChangedEventHandler executionLineChanged_Handler;
        private ModifiedStateChangedEventHandler modifiedStateChanged_Handler;




        #endregion

        //##############################################################################
        #region Interaction mode

        /// <summary>
        /// Restituisce true se la modalità indicata è una modalità vincolata all'esecuzione.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isBoundMode(InteractionMode mode)
        {
            // Any mode other than Free counts as bound.
            return !(mode == InteractionMode.Free);
        }

        /// <summary>
        /// Restituisce true se si passa da una modalità vincolata alla modalità Free.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isLeavingBoundMode(InteractionMode newMode)
        {
            // True only for a bound to Free transition. Switching between two bound modes gives
            // false.
            return this.isBoundMode(this.mode) && !this.isBoundMode(newMode);
        }

        /// <summary>
        /// Restituisce true se si passa dalla modalità Free ad una modalità vincolata.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool isEnteringBoundMode(InteractionMode newMode)
        {
            // True only for a Free to bound transition. PartiallyBound to TotallyBound gives
            // false.
            return !this.isBoundMode(this.mode) && this.isBoundMode(newMode);
        }

        /// <summary>
        /// Imposta la nuova modalità di interazione aggiornando stili, selezione e linea in esecuzione.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setMode(InteractionMode newMode)
        {
            // Both flags are taken before this.mode is overwritten. They compare the old mode with
            // the new one, and after the assignment both would compare the new mode with itself.
            bool leavingBoundMode = this.isLeavingBoundMode(newMode);
            bool enteringBoundMode = this.isEnteringBoundMode(newMode);

            this.mode = newMode;
            // Styles are recoloured before any line is restyled below, so the new colours apply
            // right away.
            this.setVisualPropertiesAccordingTo_Mode();

            switch (this.mode)
            {
                case InteractionMode.Free:
                    {
                        // The old index is kept so ExecutionLineChanged can report the transition,
                        // for example 7 to -1.
                        int oldExecutionLineIndex = this.isoExecutionLineIndex;
                        this.isoExecutionLineIndex = InvalidLineIndex;
                        if (leavingBoundMode)
                        {
                            // Only when coming from a bound mode do executed-line styles need to
                            // be wiped back to the normal style.
                            this.clearAllSelections();
                        }
                        this.raiseExecutionLineChangedEvent(oldExecutionLineIndex, this.isoExecutionLineIndex);
                        // Goes through the property setter so the first line gets the selection
                        // style and the selection and first/last-line events fire.
                        this.SelectedLineIndex = 0;
                    }
                    break;

                case InteractionMode.PartiallyBound:
                    if (this.isoExecutionLineIndex == InvalidLineIndex)
                    {
                        // On entering PartiallyBound with no execution line yet, execution starts
                        // at line 0.
                        this.isoExecutionLineIndex = 0;
                    }
                    // Restyles from the execution line to the end before selecting it, so the
                    // selection style is applied on top.
                    this.setLines_ForPartiallyBoundShowingMode();
                    this.SelectedLineIndex = this.isoExecutionLineIndex;
                    break;

                case InteractionMode.TotallyBound:
                    if (enteringBoundMode)
                    {
                        this.setLines_ForTotallyBoundShowingMode();
                        // TotallyBound has no user selection. removeSelectedLine_Style skips
                        // InvalidLineIndex, and SelectedLineChanged then carries (uint)-1, that is
                        // 4294967295.
                        this.selectedLineIndex = InvalidLineIndex;
                        this.makeLineVisible(0);
                        this.raiseSelectedLineChangedEvent();
                    }
                    else
                    {
                        // Cleared before the whole-text restyle so that no later selection restyle
                        // targets a stale line.
                        this.selectedLineIndex = InvalidLineIndex;
                        this.setLines_ForTotallyBoundShowingMode();
                        // The execution index already holds a valid line when moving here from
                        // PartiallyBound, so it can be highlighted directly.
                        this.updateNewExecutionLine();
                        this.raiseSelectedLineChangedEvent();
                    }
                    break;
            }
        }

        #endregion

        //##############################################################################
        #region Instance properties

        #region Non-browsable properties .--------------------------------------------

        /// <summary>
        /// Restituisce o imposta l'interazione attualmente impostata per la visualizzazione di
        /// ISOCodeDisplayer.
        /// </summary>
        [Browsable(false)]
        public InteractionMode Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mode; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != this.mode)
                {
                    this.setMode(value);
                }
            }
        }

        /// <summary>
        /// Usato da designer. Setta le proprietà visuali di ISOCodeDisplayer allo scopo di mostare un testo grigio.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(UsageMode.Designer)]
        public UsageMode Usage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.usage; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.usage = value; }
        }


        /// <summary>
        /// Restituisce la collezione di linee di codice caricate.
        /// </summary>
        [Browsable(false)]
        public SimpleLinesCollection Lines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.lines; }
        }


        /// <summary>
        /// Restituisce o imposta l'indice della riga correntemente in esecuzione. InvalidLineIndex indica che la macchina utensile non sta eseguendo alcun codice.
        /// Se il valore impostato non è compreso nell'intervallo [0, Lines.Count - 1] si genera una eccezione di tipo InvalidLineIndexException.
        /// Se non si è in modalità PartiallyBound o TotallyBound, l'impostazione non ha effetto.
        /// </summary>
        [DefaultValue(-1)]
        [Browsable(false)]
        public int ExecutionLineIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isoExecutionLineIndex; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Se non sono in modalità esecuzione non faccio nulla.
                if (this.mode != InteractionMode.TotallyBound && this.mode != InteractionMode.PartiallyBound)
                {
                    return;
                }

                // Controllo se l'indice passato è in un intervallo valido.
                if (value < 0 || value >= (int)this.Lines.Count)
                {
                    throw new InvalidLineIndexException(value, this.Lines.Count);
                }


                // CORE .--------------------------------
                int oldExecutionLineIndex = this.isoExecutionLineIndex;

                // "Rinfresco" la vecchia linea in esecuzione.
                this.refreshOldExecutionLine();

                // Salvo la nuova linea in esecuzione.
                this.isoExecutionLineIndex = value;

                // Setto lo stile per la nuova linea in esecuzione.
                this.updateNewExecutionLine();
                // In PartiallyBound the part after the new execution line goes back to the normal
                // style and the selection follows the execution line.
                if (this.mode == InteractionMode.PartiallyBound)
                {
                    this.setLines_ForPartiallyBoundShowingMode();
                    this.SelectedLineIndex = this.isoExecutionLineIndex;
                }
                //---------------------------------------

                // Emetto il segnale che l'indice della linea in esecuzione è cambiato.
                this.raiseExecutionLineChangedEvent(oldExecutionLineIndex, this.isoExecutionLineIndex);
            }
        }

        /// <summary>
        /// Restituisce o imposta l'indice della riga correntemente visualizzata.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(false)]
        public int SelectedLineIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.selectedLineIndex; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                // Memorizzo se la vecchia selezione era sulla prima o sull'ultima linea.
                bool oldIsFirstLine = (this.selectedLineIndex == 0),
                    oldIsLastLine = (this.selectedLineIndex == this.Lines.Count - 1);


                // Rimuove lo stile "linea correntemente impostata" dalla riga attualmente visualizzata.
                this.removeSelectedLine_Style();


                // Imposta la nuova riga visualizzata.
                this.selectedLineIndex = value;

                bool newIsFirstLine = (this.selectedLineIndex == 0),
                     newIsLastLine = (this.selectedLineIndex == this.Lines.Count - 1);



                // Dà il nuovo stile alla linea selezionata.
                this.setSelectedLine_VisualStyle();


                // Segnala che l'indice della linea selezionata è cambiato.
                this.raiseSelectedLineChangedEvent();

                // Invia informazioni sulla selezione delle prime e ultime linee.
                if (oldIsFirstLine)
                {
                    this.raiseFirstLineSelectionStateChangedEvent(false);
                }

                if (newIsFirstLine)
                {
                    this.raiseFirstLineSelectionStateChangedEvent(true);
                }

                if (oldIsLastLine)
                {
                    this.raiseLastLineSelectionStateChangedEvent(false);
                }

                if (newIsLastLine)
                {
                    this.raiseLastLineSelectionStateChangedEvent(true);
                }
            }
        }

        /// <summary> 
        /// Restituisce la riga correntemente selezionata. Se non ci sono linee caricate restituisce una linea vuota.
        /// </summary>
        [Browsable(false)]
        public SimpleLine SelectedLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Scintilla always exposes at least one line, so the Count check on the collection
                // decides when an empty placeholder is returned; so does no selection (TotallyBound).
                return (this.Lines.Count == 0 || this.selectedLineIndex == InvalidLineIndex ? new VoidLine(this.lines) :
                        new SimpleLine(this.lines, this.scintilla.Lines[this.selectedLineIndex])
                );
            }
        }

        /// <summary>
        /// Restituisce o imposta se il contenuto del visualizzatore è stato modificato rispetto alla
        /// versione salvata o caricata.
        /// </summary>
        [Browsable(false)]
        public bool ContentsModified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.scintilla.Modified; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { this.scintilla.Modified = value; }
        }

        /// <summary>
        /// Porta ContentsModified a false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetContentsModified()
        {
            // Call this after saving or loading to set a new reference point for
            // ModifiedStateChanged.
            this.ContentsModified = false;
        }

        /// <summary>
        /// Restituisce true se c'è una azione che si può annullare.
        /// </summary>
        [Browsable(false)]
        public bool CanUndo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.scintilla.UndoRedo.CanUndo; }
        }

        /// <summary>
        /// Restituisce true se c'è una azione che si può ripristinare.
        /// </summary>
        [Browsable(false)]
        public bool CanRedo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.scintilla.UndoRedo.CanRedo; }
        }

        #endregion .------------------------------------------------------------------


        #region Browsable properties .-------------------------------------------------

        /// <summary>
        /// Set or gets show line numbers attribute.
        /// </summary>
        [Description("Se vengono visualizzati o meno i numeri di linea.")]
        [DefaultValue(true)]
        public bool ShowLineNumbers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.showLineNumbers; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.showLineNumbers != value)
                {
                    this.showLineNumbers = value;
                }
            }
        }

        #endregion

        #endregion


        //##############################################################################
        #region Constructor

        /// <summary>
        /// Costruttore di default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISOCodeDisplayer()
        {
            this.DoubleBuffered = true;

            this.InitializeComponent();

            // Inizializzo le proprietà.
            this.mode = Defaults.DefaultMode;
            // Styles must be configured before setSelectedLine_VisualStyle applies one of them to
            // line 0.
            this.setVisualPropertiesAccordingTo_Mode();
            this.usage = Defaults.DefaultUsage;
            this.showLineNumbers = Defaults.DefaultShowLineNumbers;
            this.isoExecutionLineIndex = Defaults.DefaultExecutionIndex;
            this.selectedLineIndex = Defaults.DefaultSelectedIndex;
            // Applies the Free selection style to line 0 of the still empty document, so the first
            // appended text starts out selected.
            this.setSelectedLine_VisualStyle();

            // Inizializzo la collezione di linee di codice.
            this.lines = new SimpleLinesCollection(this.scintilla);

            // Agisco secondo il necessario quando il controllo viene modificato.
            this.scintilla.ModifiedChanged += new EventHandler(this.onScintilla_ModifiedChanged);

            // Agisco secondo il necessario sui prefissi dei numeri di riga.
            this.scintilla.DocumentChange += new EventHandler<NativeScintillaEventArgs>(this.onScintilla_DocumentChange);
        }

        #endregion


        //##############################################################################
        #region Visualization

        /// <summary>
        /// Imposta alcune proprietà di visualizzazione secondo il valore corrente di modalità.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setVisualPropertiesAccordingTo_Mode()
        {
            // Background colour of the whole editor. Free mode is black and the bound modes are
            // dark grey.
            Color backColor;
            if (this.mode == InteractionMode.Free)
            {
                backColor = Palette.FreeBackColor;
            }
            else
            {
                backColor = Palette.BoundBackColor;
            }

            this.scintilla.BackColor = backColor;

            // The unselected and bound styles share the editor background so lines blend in. Only
            // the selection and execution styles have their own back colour.
            this.scintilla.Styles[StyleIds.NormalStyles.NormalLineStyle].ForeColor = Palette.Accent.AccentForeColor;
            this.scintilla.Styles[StyleIds.NormalStyles.NormalLineStyle].BackColor = backColor;

            this.scintilla.Styles[StyleIds.NormalStyles.SelectedLineStyle].ForeColor = Palette.Accent.AccentHighlight.AccentHighlightForeColor;
            this.scintilla.Styles[StyleIds.NormalStyles.SelectedLineStyle].BackColor = Palette.Accent.AccentHighlight.AccentHighlightBackColor;
            // Extends the highlight to the full line width instead of stopping at the last
            // character.
            this.scintilla.Styles[StyleIds.NormalStyles.SelectedLineStyle].IsSelectionEolFilled = true;

            this.scintilla.Styles[StyleIds.BoundStyles.BoundLineStyle].ForeColor = Palette.Warning.WarningForeColor;
            this.scintilla.Styles[StyleIds.BoundStyles.BoundLineStyle].BackColor = backColor;

            this.scintilla.Styles[StyleIds.BoundStyles.ExecutionLineStyle].ForeColor = Palette.Warning.WarningHighlight.WarningHighlightForeColor;
            this.scintilla.Styles[StyleIds.BoundStyles.ExecutionLineStyle].BackColor = Palette.Warning.WarningHighlight.WarningHighlightBackColor;
            this.scintilla.Styles[StyleIds.BoundStyles.ExecutionLineStyle].IsSelectionEolFilled = true;

            // Regolazione specifica per la modalità TotallyBound.
            if (this.mode == InteractionMode.TotallyBound)
            {
                // In TotallyBound the execution line uses this colour instead of the warning
                // background used in PartiallyBound.
                this.scintilla.Styles[StyleIds.BoundStyles.ExecutionLineStyle].BackColor = Palette.DefaultBackColor;
            }
        }


        /// <summary>
        /// Gestisce la modifica del testo visualizzato.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onScintilla_ModifiedChanged(object sender, EventArgs e)
        {
            // Solo se era giusto modificare il testo.
            if (this.modifiedStateChanged_Handler != null && !this.silentTextModification)
            {
                // Only listeners see the suppression. Scintilla's Modified flag still changes.
                this.modifiedStateChanged_Handler(this, new ModifiedStateChangedEventArgs(this.scintilla.Modified));
            }
        }


        /// <summary>
        /// Agisce sui prefissi (nr di riga) da mostrare al variare in aumento o diminuzione del numero di righe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onScintilla_DocumentChange(object sender, EventArgs e)
        {
            // Nel caso aggiorno i prefissi.
            int linesCount = this.scintilla.Lines.Count;
            // The margin is sized to the digit count of the line total and gets 5 extra pixels. It
            // grows when the total goes from 99 to 100 lines.
            int marginWidth = this.scintilla.Margins.Margin0.GetMarginWithDigits(linesCount);
            this.scintilla.Margins.Margin0.Width = marginWidth + 5;
        }


        /// <summary>
        /// Gestisce la navigazione da tastiera e le combinazioni di annullamento e ripristino.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void onIsoCodeDisplayer_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Navigation keys are marked handled even when already at the first or last line,
                // so Scintilla never moves its own caret.
                switch (e.KeyCode)
                {
                    // Riga precedente.
                    case Keys.Up:
                        if (!this.SelectedLine.IsFirst)
                        {
                            this.SelectPreviousLine();
                        }
                        e.Handled = true;
                        break;

                    // Riga successiva.
                    case Keys.Down:
                        if (!this.SelectedLine.IsLast)
                        {
                            this.SelectNextLine();
                        }
                        e.Handled = true;
                        break;

                    // Pagina precedente.
                    case Keys.Prior:
                        if (!this.SelectedLine.IsFirst)
                        {
                            this.SelectForPageUp();
                        }
                        e.Handled = true;
                        break;

                    // Pagina successiva.
                    case Keys.Next:
                        if (!this.SelectedLine.IsLast)
                        {
                            this.SelectForPageDown();
                        }
                        e.Handled = true;
                        break;

                    // Prima riga.
                    case Keys.Home:
                        if (!this.SelectedLine.IsFirst)
                        {
                            this.SelectFirstLine();
                        }
                        e.Handled = true;
                        break;

                    // Ultima riga.
                    case Keys.End:
                        if (!this.SelectedLine.IsLast)
                        {
                            this.SelectLastLine();
                        }
                        e.Handled = true;
                        break;

                    // CTRL + Z
                    case Keys.Z:
                        // Plain Z and Y are swallowed as well, so the key never reaches the
                        // read-only editor.
                        if (e.Control && this.CanUndo)
                        {
                            this.Undo();
                        }

                        e.Handled = true;
                        break;

                    // CTRL + Y
                    case Keys.Y:
                        if (e.Control && this.CanRedo)
                        {
                            this.Redo();
                        }

                        e.Handled = true;
                        break;

                    // Ignoro le direzioni.
                    case Keys.Left: break;
                    case Keys.Right: break;
                }
            }
            catch (ActionNotAllowedForCurrentInteractionModeException) { }
        }


        /// <summary>
        /// Rimuove lo stile "linea correntemente impostata" dalla riga attualmente visualizzata.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void removeSelectedLine_Style()
        {
            // Nothing to unstyle when there is no selection, as in TotallyBound.
            if (this.selectedLineIndex == InvalidLineIndex)
            {
                return;
            }

            switch (this.mode)
            {
                case InteractionMode.Free:
                    this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.NormalStyles.NormalLineStyle);
                    break;


                case InteractionMode.PartiallyBound:
                    // Le righe già eseguite tornano allo stile vincolato.
                    if (this.selectedLineIndex <= this.isoExecutionLineIndex)
                    {
                        this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.BoundStyles.BoundLineStyle);
                    }
                    else
                    {
                        this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.NormalStyles.NormalLineStyle);
                    }
                    break;

                case InteractionMode.TotallyBound:
                    this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.NormalStyles.NormalLineStyle);
                    break;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void makeLineVisible(int lineIndex)
        {
            // Caret and selection start are both moved so that ScrollToCaret brings this line into
            // view.
            this.scintilla.Caret.Position = this.scintilla.Lines[lineIndex].StartPosition;
            this.scintilla.Selection.Start = this.scintilla.Caret.Position;
            this.scintilla.Scrolling.ScrollToCaret();
        }


        /// <summary>
        /// Imposta lo stile "linea correntemente impostata" nella riga da visualizzare e
        /// la riga stessa in vista a seconda della modalità di interazione impostata.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setSelectedLine_VisualStyle()
        {
            // TotallyBound applies no selection style here. The line is only scrolled into view.
            switch (this.mode)
            {
                case InteractionMode.Free:
                    this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.NormalStyles.SelectedLineStyle);
                    break;


                case InteractionMode.PartiallyBound:
                    // Le righe già eseguite usano lo stile della linea in esecuzione.
                    if (this.selectedLineIndex <= this.isoExecutionLineIndex)
                    {
                        this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.BoundStyles.ExecutionLineStyle);
                    }
                    else
                    {
                        this.scintilla.Lines[this.selectedLineIndex].RangeIncludingEOL.SetStyle(StyleIds.NormalStyles.SelectedLineStyle);
                    }
                    break;
            }

            this.makeLineVisible(this.selectedLineIndex);
        }


        /// <summary>
        /// Rimette a posto lo stile della vecchia riga in esecuzione. Metodo da eseguire prima di alterare isoExecutionLineIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void refreshOldExecutionLine()
        {
            // Nothing was highlighted yet, as on first entering a bound mode.
            if (this.isoExecutionLineIndex == InvalidLineIndex)
            {
                return;
            }

            this.scintilla.Lines[this.isoExecutionLineIndex].RangeIncludingEOL.SetStyle(StyleIds.BoundStyles.BoundLineStyle);
        }


        /// <summary>
        /// Aggiorna la riga in esecuzione. Metodo da eseguire dopo aver alterato isoExecutionLineIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void updateNewExecutionLine()
        {
            // Setto lo stile della linea in esecuzione.
            this.scintilla.Lines[this.isoExecutionLineIndex].RangeIncludingEOL.SetStyle(StyleIds.BoundStyles.ExecutionLineStyle);

            // Muovo il cursore alla riga desiderata.
            this.makeLineVisible(this.isoExecutionLineIndex);
        }


        /// <summary>
        /// Modifica gli stili per la visualizzazione di tutti i testi come memorizzati, da usare in fase di
        /// caricamento di un programma, applica lo stile corrente a tutte le linee.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearAllSelections()
        {
            // Selecting everything is the way the whole text is given one style. The selection is
            // removed right after.
            this.scintilla.Selection.SelectAll();

            this.scintilla.Selection.Range.SetStyle(StyleIds.NormalStyles.NormalLineStyle);

            this.scintilla.Selection.SelectNone();
        }


        /// <summary>
        /// Rinfresca la parte visibile di testo per mostrare tutte le linee dalla
        /// linea di esecuzione in poi.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setLines_ForPartiallyBoundShowingMode()
        {
            // When the last line is executing, nothing follows it to restyle.
            if (this.isoExecutionLineIndex == this.Lines.Count - 1)
            {
                return;
            }

            // Runs from the start of the execution line to the end of the text. Earlier lines keep
            // the bound style.
            this.scintilla.Selection.Start = (this.scintilla.Lines[this.isoExecutionLineIndex].StartPosition);
            this.scintilla.Selection.End = (this.scintilla.Lines.Last.EndPosition);

            this.scintilla.Selection.Range.SetStyle(StyleIds.NormalStyles.NormalLineStyle);
            this.scintilla.Selection.SelectNone();
        }


        /// <summary>
        /// Rinfresca la parte visibile di testo per mostrare tutto il testo con lo stile vincolato.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setLines_ForTotallyBoundShowingMode()
        {
            this.scintilla.Selection.SelectAll();

            this.scintilla.Selection.Range.SetStyle(StyleIds.BoundStyles.BoundLineStyle);

            this.scintilla.Selection.SelectNone();
        }

        #endregion



        //##########################################################################
        #region Public Methods

        /// <summary>
        /// Seleziona la riga precedente.
        /// </summary>
        /// <returns>True se è stata selezionata una riga precedente, false se già si era sulla prima riga.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SelectPreviousLine()
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SelectPreviousLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            // Already on the first line: returns false and fires no events.
            if (this.selectedLineIndex == 0)
            {
                return false;
            }

            this.SelectedLineIndex--;

            return true;
        }


        /// <summary>
        /// Seleziona la riga successiva.
        /// </summary>
        /// <returns>True se è stata selezionata una riga successiva, false se già si era sull'ultima riga.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SelectNextLine()
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SelectNextLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            // Already on the last line: returns false.
            if (this.selectedLineIndex == this.lines.Count - 1)
            {
                return false;
            }

            this.SelectedLineIndex++;

            return true;
        }


        /// <summary>
        /// Seleziona la riga nella pagina precedente rispetto alla pagina corrente.
        /// </summary>
        /// <returns>True se è stà selezionata la riga di passaggio alla pagina precedente.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SelectForPageUp()
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SelectForPageUp'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            // Moves by one visible page, clamped at 0. With selection 30 and 20 visible lines the
            // result is 10, and from 5 it is 0.
            int nextLineIndex = this.selectedLineIndex - this.scintilla.Lines.VisibleCount;

            // Testimonio il nuovo indice di linea.
            if (nextLineIndex < 0)
            {
                nextLineIndex = 0;
            }

            this.SelectedLineIndex = nextLineIndex;

            // Returns true even when the clamp leaves the index where it was.
            return true;
        }


        /// <summary>
        /// Seleziona la riga nella pagina succcessiva rispetto alla pagina corrente.
        /// </summary>
        /// <returns>True se è stà selezionata la riga di passaggio alla pagina successiva.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SelectForPageDown()
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SelectForPageUp'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            // Clamped to the last line. With 50 lines, selection 40 and 20 visible lines the
            // result is 49.
            int nextLineIndex = this.selectedLineIndex + this.scintilla.Lines.VisibleCount;

            // Testimonio il nuovo indice di linea.
            if (nextLineIndex > this.lines.Count - 1)
            {
                nextLineIndex = (int)this.lines.Count - 1;
            }

            this.SelectedLineIndex = nextLineIndex;

            return true;
        }


        /// <summary>
        /// Seleziona la prima riga.
        /// </summary>
        /// <returns>True se è stà selezionata la prima riga.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SelectFirstLine()
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SelectFirstLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            this.SelectedLineIndex = 0;

            return true;
        }


        /// <summary>
        /// Seleziona l'ultima riga.
        /// </summary>
        /// <returns>True se è stà selezionata l'ultima riga.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SelectLastLine()
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SelectLastLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            // With no lines loaded this gives -1.
            this.SelectedLineIndex = (int)this.lines.Count - 1;

            return true;
        }


        /// <summary>
        /// Inserisce una riga in specifica posizione.
        /// </summary>
        /// <param name="lineIndex">Indice della riga da inserire.</param>
        /// <param name="text">Testo da inserire.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertLine(uint lineIndex, string text)
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("InsertLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }
            else if (this.mode == InteractionMode.PartiallyBound && lineIndex <= this.isoExecutionLineIndex)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("InsertLine'incidente. Non è possibile inserire linee " +
                                                                    "con indice " + lineIndex + " < " + this.isoExecutionLineIndex + " correntemente " +
                                                                    "in esecuzione " + InteractionMode.PartiallyBound.ToString()
                );
            }


            // Inserting at Lines.Count is rejected. Adding at the end goes through AppendLine.
            if (lineIndex >= this.Lines.Count)
            {
                throw new InvalidLineIndexException((int)lineIndex, this.Lines.Count);
            }


            this.scintilla.IsReadOnly = false;


            // Se stavo visualizzando l'ultima linea lo memorizzo.
            bool isLastSelected = (this.selectedLineIndex == this.Lines.Count - 1);


            // Se la linea che sto aggiungendo precede la linea correntemente visualizzata devo incrementarne l'indice.
            if (lineIndex <= this.selectedLineIndex)
            {
                // Bumped before the insert so the index follows the selected text when it is
                // pushed down.
                this.selectedLineIndex++;
            }


            // Inserisco la linea con stile normale.
            this.scintilla.InsertText(this.scintilla.Lines[(int)lineIndex].StartPosition, text + "\n")
                          .SetStyle(StyleIds.NormalStyles.NormalLineStyle);

            // Se stavo visualizzando l'ultima linea, devo tenere
            // memoria che non sto più visualizzando l'ultima linea.
            if (isLastSelected && this.selectedLineIndex != this.Lines.Count - 1)
            {
                this.raiseLastLineSelectionStateChangedEvent(false);
                this.setSelectedLine_VisualStyle();
            }

            this.scintilla.IsReadOnly = true;
        }


        /// <summary>
        /// Aggiunge una linea alla posizione finale del testo.
        /// </summary>
        /// <param name="text">Testo da aggiungere.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendLine(string text)
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("AppendLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }


            this.scintilla.IsReadOnly = false;


            // A non-empty document needs a leading "\n" so the text starts a new line. An empty
            // one takes the text directly as line 0.
            if (this.lines.Count > 0)
            {
                bool atLastLine = this.SelectedLine.IsLast;

                // Aggiungo la linea con stile standard alla fine del testo.
                this.scintilla.InsertText(this.scintilla.Lines.Last.EndPosition, "\n" + text)
                                .SetStyle(StyleIds.NormalStyles.NormalLineStyle);

                // Se ero all'ultima riga devo dare il giusto stile.
                if (atLastLine)
                {
                    this.raiseLastLineSelectionStateChangedEvent(false);
                    this.setSelectedLine_VisualStyle();
                }
            }
            else
            {
                // Lines.Last exists even in an empty document, since Scintilla always keeps one
                // line.
                this.scintilla.InsertText(this.scintilla.Lines.Last.EndPosition, text);
                this.setSelectedLine_VisualStyle();
                // The first text becomes line 0, which is the selection, so listeners are told.
                this.raiseSelectedLineChangedEvent();
            }

            this.scintilla.IsReadOnly = true;
        }

        /// <summary>
        /// Aggiunge una linea alla posizione finale del testo.
        /// </summary>
        /// <param name="text">Testo da aggiungere.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendLineNoTestOnFileOpening(string text)
        {
            // Same as AppendLine, but accepted in any interaction mode.
            this.scintilla.IsReadOnly = false;


            if (this.lines.Count > 0)
            {
                bool atLastLine = this.SelectedLine.IsLast;

                // Aggiungo la linea con stile standard alla fine del testo.
                this.scintilla.InsertText(this.scintilla.Lines.Last.EndPosition, "\n" + text)
                                .SetStyle(StyleIds.NormalStyles.NormalLineStyle);

                // Se ero all'ultima riga devo dare il giusto stile.
                if (atLastLine)
                {
                    this.raiseLastLineSelectionStateChangedEvent(false);
                    this.setSelectedLine_VisualStyle();
                }
            }
            else
            {
                this.scintilla.InsertText(this.scintilla.Lines.Last.EndPosition, text);
                this.setSelectedLine_VisualStyle();
                this.raiseSelectedLineChangedEvent();
            }

            this.scintilla.IsReadOnly = true;
        }


        /// <summary>
        /// Da usare durante la pasayura e non nel caricamento del testo, altrimenti si verificano fastidiosi
        /// ri evidenziamenti.
        /// </summary>
        /// <param name="text"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendText(string text)
        {
            this.scintilla.IsReadOnly = false;

            // Read before the insert, which may add lines after the selection.
            bool atLastLine = this.SelectedLine.IsLast;
            // No newline is added, so text without a leading line break is joined onto the current
            // last line.
            this.scintilla.InsertText(this.scintilla.Lines.Last.EndPosition, text)
                            .SetStyle(StyleIds.NormalStyles.NormalLineStyle);

            // Se ero all'ultima riga devo dare il giusto stile.
            if (atLastLine)
            {
                this.raiseLastLineSelectionStateChangedEvent(false);
                this.setSelectedLine_VisualStyle();
            }

            // Ridò il giusto stile suddividendo il testo in righe e marcando la prima.
            this.scintilla.Lines[0].Select();
            this.setSelectedLine_VisualStyle();
            this.raiseSelectedLineChangedEvent();

            this.scintilla.IsReadOnly = true;
        }



        /// <summary>
        /// Versione dedicata all'accodo di linee da server. Non ha il controllo sullo scroll del testo, difatti non si
        /// è sicuri di arrivare a l'ultima riga. Ha il controllo sul fatto se è già presente del testo, altrimenti utilizza
        /// il codice normale di append, che scrolla su fino a rendere visibile l'ultima riga. Non ha il controllo su righe
        /// evidenziate o striminzite, dovuto al merito del fatto che viene usato come sotto componente singolarmente non
        /// nella gestione delle linee.
        /// </summary>
        /// <param name="text"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendText_ServerMode(string text)
        {
            this.scintilla.IsReadOnly = false;

            // Non ho testo presente, scrivo ex novo.
            if (this.scintilla.Lines.Last == null || this.scintilla.Lines.Last.Text == "")
            {
                this.AppendText(text);
            }
            // Aggiungo la linea con stile standard alla fine del testo.
            else
            {
                // No selection restyling or scrolling here, so the visible position stays put
                // while lines arrive.
                this.scintilla.InsertText(this.scintilla.Lines.Last.EndPosition, "\n" + text)
                                .SetStyle(StyleIds.NormalStyles.NormalLineStyle);
            }

            this.scintilla.IsReadOnly = true;
        }


        /// <summary>
        /// Appende una serie di linee di testo scollando, rendendo vistosa l'ultima.
        /// </summary>
        /// <param name="text">Testo da inserire.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendAllLines(string text)
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("AppendAllLines'incidente. Solo in modalità " +
                                            InteractionMode.TotallyBound.ToString()
                );
            }


            // Se non ho nulla da aggiungere non lo faccio.
            if (text.Length <= 0)
            {
                return;
            }


            this.scintilla.IsReadOnly = false;


            bool atLastLine = this.SelectedLine.IsLast;

            // Aggiungo il testo.
            Range range = this.scintilla.InsertText(text);

            // Se ero all'ultima riga devo dare il giusto stile.
            range.SetStyle(StyleIds.NormalStyles.NormalLineStyle);
            if (atLastLine)
            {
                this.raiseLastLineSelectionStateChangedEvent(false);
                this.setSelectedLine_VisualStyle();
            }

            // Ridò il giusto stile suddividendo il testo in righe e marcando la prima.
            this.scintilla.Lines[0].Select();
            this.setSelectedLine_VisualStyle();
            this.raiseSelectedLineChangedEvent();

            this.scintilla.IsReadOnly = true;
        }


        /// <summary>
        /// Cancella una linea di codice data la posizione della linea.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteLine(uint lineIndex)
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("DeleteLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }
            else if (this.mode == InteractionMode.PartiallyBound && lineIndex <= this.isoExecutionLineIndex)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("DeleteLine'incidente. Non è possibile cancellare linee " +
                                                                    "con indice " + lineIndex + " < " + this.isoExecutionLineIndex + " correntemente " +
                                                                    "in esecuzione " + InteractionMode.PartiallyBound.ToString()
                );
            }


            // lineIndex is unsigned, so only the upper bound needs checking.
            if (lineIndex >= this.Lines.Count)
            {
                throw new InvalidLineIndexException((int)lineIndex, this.Lines.Count);
            }


            bool wasFirst = (lineIndex == 0);
            // Computed before the deletion, while Lines.Count still includes the line being
            // removed. Deleting index 4 of 5 lines gives wasLast true. The Count == 0 branch
            // treats index 0 as last when nothing is loaded.
            bool wasLast = (this.Lines.Count == 0 ? lineIndex == 0 : lineIndex == this.Lines.Count - 1);
            bool wasSelected = (lineIndex == this.selectedLineIndex);
            // Keeps selectedLineIndex on the same text line once the lines below shift up. With
            // the selection at 5, deleting line 3 moves it to 4, and deleting line 5 itself moves
            // it to 4. When line 0 is deleted the index stays 0, so the line that was second
            // becomes the selection.
            if (lineIndex <= this.selectedLineIndex && lineIndex != 0)
            {
                this.selectedLineIndex--;
            }


            // The editor is kept read-only outside these methods. Every edit must run between this
            // line and the reset below, or Scintilla rejects the change.
            this.scintilla.IsReadOnly = false;


            // Seleziono la linea da cancellare.
            this.scintilla.Lines[(int)lineIndex].RangeIncludingEOL.Select();

            // Cancello la linea selezionata.
            this.scintilla.Selection.Clear();

            // If only one line is left after removing line 0, that line is both first and last, so
            // the last-line state is reported as selected.
            if (wasFirst && this.Lines.Count == 1)
            {
                this.raiseLastLineSelectionStateChangedEvent(true);
            }

            if (wasLast)
            {
                if (lineIndex != 0)
                {
                    // Removing the last line leaves the previous line's EOL behind as an empty
                    // trailing line. Rewriting the previous line, EOL included, with its own text
                    // (EOL excluded) drops that empty line. For example "A\nB" with B deleted
                    // becomes "A\n" and then "A".
                    this.scintilla.Lines[(int)lineIndex - 1].RangeIncludingEOL.Select();
                    // Range excludes the EOL, so writing its text over RangeIncludingEOL strips
                    // exactly one line break.
                    this.scintilla.Selection.Text = this.scintilla.Lines[(int)lineIndex - 1].Range.Text;
                }

                // A single remaining line is also the first line.
                if (this.Lines.Count == 1)
                {
                    this.raiseFirstLineSelectionStateChangedEvent(true);
                }
            }

            // Only a deleted selected line needs restyling and a change notice. Otherwise the
            // index was already shifted above and keeps its style.
            if (wasSelected)
            {
                this.setSelectedLine_VisualStyle();
                this.raiseSelectedLineChangedEvent();
            }

            this.scintilla.IsReadOnly = true;


            // Raised after IsReadOnly is restored. It covers the selection sliding down to 0
            // because a line above it was deleted.
            if (!wasFirst && this.selectedLineIndex == 0)
            {
                this.raiseFirstLineSelectionStateChangedEvent(true);
            }

            // First and last at once means the only line was deleted, so the document is now
            // empty.
            if (wasFirst && wasLast)
            {
                this.raiseAllTextClearedEvent();
            }
        }

        /// <summary>
        /// Sostituisce una linea data la posizione della linea.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SubstituteLine(uint lineIndex, string newText)
        {
            if (this.mode == InteractionMode.TotallyBound)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SubstituteLine'incidente. Solo in modalità " +
                                                                    InteractionMode.TotallyBound.ToString()
                );
            }
            else if (this.mode == InteractionMode.PartiallyBound && lineIndex <= this.isoExecutionLineIndex)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("SubstituteLine'incidente. Non è possibile sostituire linee " +
                                                                    "con indice " + lineIndex + " < " + this.isoExecutionLineIndex + " correntemente " +
                                                                    "in esecuzione " + InteractionMode.PartiallyBound.ToString()
                );
            }


            if (lineIndex >= this.Lines.Count)
            {
                throw new InvalidLineIndexException((int)lineIndex, this.Lines.Count);
            }


            bool wasSelected = (lineIndex == this.selectedLineIndex);


            this.scintilla.IsReadOnly = false;

            // Sostituisco.
            this.scintilla.Lines[(int)lineIndex].Range.Text = newText;

            this.scintilla.IsReadOnly = true;

            // Replacing the text drops its style, so a selected line gets its highlight back.
            if (wasSelected)
            {
                this.setSelectedLine_VisualStyle();
            }
        }

        /// <summary>
        /// Cancella tutto il testo presente.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearAll()
        {
            // Full clearing is allowed only in Free mode. Bound modes keep the program being
            // executed.
            if (this.mode != InteractionMode.Free)
            {
                throw new ActionNotAllowedForCurrentInteractionModeException("ClearAll'incidente. Solo in modalità \"Free\" le linee di codice possono essere completamente cancellate.");
            }


            // Se non c'è testo non faccio nulla.
            if (!this.scintilla.HasText)
            {
                return;
            }

            this.scintilla.IsReadOnly = false;

            // Cancello tutto.
            this.silentTextModification = true;
            this.scintilla.Text = null;
            this.silentTextModification = false;


            this.scintilla.IsReadOnly = true;


            // Returns to line 0 without going through the setter, so no selection or
            // first/last-line events fire. Only AllTextCleared is raised.
            this.selectedLineIndex = Defaults.DefaultSelectedIndex;
            this.raiseAllTextClearedEvent();
        }


        /// <summary>
        /// Annulla l'ultima azione.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Undo()
        {
            // Runs in any mode and changes the text without updating selectedLineIndex or
            // isoExecutionLineIndex.
            this.scintilla.UndoRedo.Undo();
        }

        /// <summary>
        /// Ripristina l'ultima azione annullata.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Redo()
        {
            this.scintilla.UndoRedo.Redo();
        }
        #endregion


        //##############################################################################
        #region Events management

        /// <summary>
        /// Evento emesso quando lo stato di selezione relativo alla prima linea di codice cambia.
        /// </summary>
        [Category("ISO Code Displayer")]
        [Description("Registrandovisi, permette di sapere quando lo stato di selezione della prima riga è cambiato.")]
        public event ExtremeLineSelectionSteChangedEventHandler FirstLineSelectionStateChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.extremeLineSelectionSteChanged_Handler_1 += value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.extremeLineSelectionSteChanged_Handler_1 -= value; }
        }

        /// <summary>
        /// Evento emesso quando lo stato di selezione relativo all'ultima linea di codice cambia.
        /// </summary>
        [Category("ISO Code Displayer")]
        [Description("Registrandovisi, permette di sapere quando lo stato di selezione dell'ultima riga è cambiato.")]
        public event ExtremeLineSelectionSteChangedEventHandler LastLineSelectionStateChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.extremeLineSelectionSteChanged_Handler_2 += value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.extremeLineSelectionSteChanged_Handler_2 -= value; }
        }


        /// <summary>
        /// Segnala che la prima riga è stata o meno selezionata.
        /// </summary>
        /// <param name="selected">Se la prima riga è selezionata.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseFirstLineSelectionStateChangedEvent(bool selected)
        {
            // Emetto il segnale sullo stato della prima riga.
            if (this.extremeLineSelectionSteChanged_Handler_1 != null)
            {
                ExtremeLineSelectionStateChangedEventArgs e = new ExtremeLineSelectionStateChangedEventArgs(selected);
                this.extremeLineSelectionSteChanged_Handler_1(this, e);
            }
        }

        /// <summary>
        /// Segnala che l'ultima riga è stata o meno selezionata.
        /// </summary>
        /// <param name="selected">Se l'ultima riga è selezionata.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseLastLineSelectionStateChangedEvent(bool selected)
        {
            // Emetto il segnale sullo stato dell'ultima riga.
            if (this.extremeLineSelectionSteChanged_Handler_2 != null)
            {
                ExtremeLineSelectionStateChangedEventArgs e = new ExtremeLineSelectionStateChangedEventArgs(selected);
                this.extremeLineSelectionSteChanged_Handler_2(this, e);
            }
        }


        [Category("ISO Code Displayer")]
        [Description("Registrandovisi, permette di sapere  quando tutto il testo viene rimosso.")]
        public event EventHandler AllTextCleared
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.allTextCleared_Handler += value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.allTextCleared_Handler -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseAllTextClearedEvent()
        {
            if (this.allTextCleared_Handler != null)
            {
                this.allTextCleared_Handler(this, new EventArgs());
            }
        }


        [Category("ISO Code Displayer")]
        [Description("Registrandovisi, permette di conoscere quandop cambia la linea selezionata.")]
        public event SelectedLineChangedEventHandler SelectedLineChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.selectedLineChanged_Handler += value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.selectedLineChanged_Handler -= value; }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseSelectedLineChangedEvent()
        {
            // Emetto il segnale di cambio della linea selezionata.
            if (this.selectedLineChanged_Handler != null)
            {
                bool isCurrentlyExecutoinLineModifiable;

                if (this.mode == InteractionMode.Free)
                {
                    isCurrentlyExecutoinLineModifiable = true;
                }
                else if (this.mode == InteractionMode.TotallyBound)
                {
                    isCurrentlyExecutoinLineModifiable = false;
                }
                else
                {
                    // In PartiallyBound only lines after the execution line are modifiable. With
                    // line 7 executing, 8 is modifiable and 7 is not.
                    isCurrentlyExecutoinLineModifiable = (this.selectedLineIndex > this.isoExecutionLineIndex);
                }

                // The signed index is cast to uint, so InvalidLineIndex reaches listeners as
                // 4294967295.
                SelectedLineChangedEventArgs e = new SelectedLineChangedEventArgs(
                                                 (uint)this.selectedLineIndex,
                                                 isCurrentlyExecutoinLineModifiable);
                this.selectedLineChanged_Handler(this, e);
            }
        }


        /// <summary>
        /// Evento emesso quando si cambia la linea in corso di esecuzione (quella evidenziata).
        /// </summary>
        [Category("ISO Code Displayer")]
        [Description("Registrandovisi, permette di conoscere qaundo varia l'indice della linea correntemente in esecuzione.")]
        public event ExecutionLineChangedEventHandler ExecutionLineChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.executionLineChanged_Handler += value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.executionLineChanged_Handler -= value; }
        }

        /// <summary>
        /// Segnala un cambiamento della linea in esecuzione.
        /// </summary>
        /// <param name="oldExecutionLineIndex">Indice della vecchia linea in esecuzione.</param>
        /// <param name="newExecutionLineIndex">Indice della nuova linea in esecuzione.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void raiseExecutionLineChangedEvent(int oldExecutionLineIndex, int newExecutionLineIndex)
        {
            // Emetto il segnale ExecuteLineChangedEvent.
            if (this.executionLineChanged_Handler != null)
            {
                ExecutionLineChangedEventArgs e = new ExecutionLineChangedEventArgs(oldExecutionLineIndex, newExecutionLineIndex);
                this.executionLineChanged_Handler(this, e);
            }
        }


        /// <summary>
        /// Evento emesso quando i contenuti sono stati o meno modificati.
        /// </summary>
        [Category("ISO Code Displayer")]
        [Description("Registrandovisi, permette di conoscere quando lo stato \"modificato\" del contenuto del visualizzatore è cambiato.")]
        public event ModifiedStateChangedEventHandler ModifiedStateChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.modifiedStateChanged_Handler += value; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.modifiedStateChanged_Handler -= value; }
        }

        #endregion


        //##############################################################################
        #region Overrridden object methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Italian singular/plural ending: "1 caricata", "3 caricate".
            string text = this.lines.Count + " caricat" + (this.lines.Count == 1 ? "a" : "e");
            string text2 = "in modalità " + this.mode;

            string text3 = "selezionata riga #" + (this.selectedLineIndex == InvalidLineIndex
                                                        ? "INV" : this.selectedLineIndex.ToString()),
                   text4 = "corrente linea #" + (this.isoExecutionLineIndex == InvalidLineIndex
                                                          ? "INV" : this.isoExecutionLineIndex.ToString()),
                   text5 = (this.mode == InteractionMode.Free
                                ? text3 :
                                (this.mode == InteractionMode.PartiallyBound
                                      ? text4 + "; " + text3
                                      : text4));

            return "Linee di codice " + text + "; " + text2 + "; " + text5 + ".";
        }

        #endregion

        //##############################################################################

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer container owns components, and the base class disposes child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Costruiti con la maschera del componente .----------------------------

        private IContainer components;
        private RoundedCornersPanel pannello;
        private Scintilla scintilla;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.pannello = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.scintilla = new RalneVo.Base.ScintillaNET.Scintilla();
            this.pannello.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scintilla)).BeginInit();
            this.SuspendLayout();
            // 
            // pannello
            // 
            this.pannello.Background.Color1 = System.Drawing.Color.Gray;
            this.pannello.Controls.Add(this.scintilla);
            this.pannello.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pannello.Location = new System.Drawing.Point(0, 0);
            this.pannello.Name = "pannello";
            this.pannello.Size = new System.Drawing.Size(591, 442);
            this.pannello.TabIndex = 0;
            // 
            // scintilla
            // 
            this.scintilla.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.scintilla.BackColor = System.Drawing.Color.Black;
            this.scintilla.CallTip.BackColor = System.Drawing.Color.Black;
            this.scintilla.Caret.Width = 0;
            this.scintilla.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scintilla.IsReadOnly = true;
            this.scintilla.LineWrap.Mode = RalneVo.Base.ScintillaNET.WrapMode.Word;
            this.scintilla.LineWrap.StartIndent = 2;
            this.scintilla.Location = new System.Drawing.Point(5, 5);
            this.scintilla.Margin = new System.Windows.Forms.Padding(5);
            this.scintilla.Margins.Margin0.Width = 80;
            this.scintilla.Margins.Margin1.Width = 0;
            this.scintilla.Name = "scintilla";
            this.scintilla.NativeInterface.UsePopUp(false);
            this.scintilla.Scrolling.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.scintilla.Size = new System.Drawing.Size(581, 432);
            this.scintilla.Styles.CallTip.BackColor = System.Drawing.Color.Black;
            this.scintilla.TabIndex = 0;
            this.scintilla.UseBackColor = true;
            this.scintilla.UseFont = true;
            this.scintilla.UseForeColor = true;
            this.scintilla.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onIsoCodeDisplayer_KeyDown);
            // 
            // ISOCodeDisplayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pannello);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(591, 442);
            this.pannello.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scintilla)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion .------------------------------------------------------------------

        //##############################################################################

        #region Public classes .-------------------------------------------------------

        /// <summary>
        /// Classe che raccoglie le informazioni di evento sullo stato di selezione della prima e dell'ultima riga.
        /// </summary>
        public sealed class ExtremeLineSelectionStateChangedEventArgs : EventArgs
        {
            /// <summary>
            /// restituisce se la la prima o l'ultima riga sono state selezionate o meno.
            /// </summary>
            public bool Selected
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.selected; }
            }


            // Instance fields .------------------------

            /// <summary>
            /// Se è stata selezionata o meno la prima o l'ultima riga.
            /// </summary>
            private bool selected;


            [MethodImpl(MethodImplOptions.NoInlining)]
            public ExtremeLineSelectionStateChangedEventArgs(bool selected)
            {
                this.selected = selected;
            }

            /// <summary>
            /// Overriden method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return "Selezionata: " + this.selected.ToString();
            }
        }


        /// <summary>
        /// Classe che raccoglie le informazioni di evento sull'indice della riga di codice attualmente selezionata.
        /// </summary>
        public sealed class SelectedLineChangedEventArgs : EventArgs
        {
            public uint NewlySelectedLineIndex
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.newlySelectedLineIndex; }
            }

            public bool IsNewlySelectedLineModifiable
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return this.isNewlySelectedLineModifiable; }
            }


            // Instance fields .-------------------------

            /// <summary>
            /// Indice della nuova riga di codice attualmente selezionata.
            /// </summary>
            private uint newlySelectedLineIndex;

            /// <summary>
            /// Vero se la nuova linea selezionata è modificabile, false
            /// se si è in modalità PartiallyBound e la nuova riga 
            /// selezionata appartiene alla parte già eseguita.
            /// </summary>
            private bool isNewlySelectedLineModifiable;


            [MethodImpl(MethodImplOptions.NoInlining)]
            internal SelectedLineChangedEventArgs(uint newlySelectedLineIndex, bool isNewlySelectedLineModifiable)
            {
                this.newlySelectedLineIndex = newlySelectedLineIndex;
                this.isNewlySelectedLineModifiable = isNewlySelectedLineModifiable;
            }

            /// <summary>
            /// Overriden method.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                string text = "Nuovo indice linea selezionata: " + this.newlySelectedLineIndex;
                string text2 = "Nuova linea selezionata editabile " + this.isNewlySelectedLineModifiable.ToString();

                return "Cambio linea selezionata: " + text + "; " + text2;
            }
        }

        #endregion .-------------------------------------------------------------------
    }
}
