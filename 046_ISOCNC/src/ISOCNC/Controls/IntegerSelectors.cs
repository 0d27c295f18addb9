using System;
using System.Windows.Forms;
using System.Drawing;

using RalneVo.ClassLibraries;

using RalneVo.Base;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

using ISOCNC.ConfigXML;

namespace ISOCNC.Controls
{
    #region class ISOCNC.Controls.IntegerKnobSelector
    // ISOCNC.Controls.IntegerKnobSelector -
    /// <summary>
    /// Classe per la selezione di valori con visualizzazione di una manopola e di un campo per digitare i valori (disponibile su alcune pagine SH).
    /// </summary>
    public sealed class IntegerKnobSelector : KnobSelectorPanel
    {
        #region Variabili d' istanza di ISOCNC.Controls.IntegerKnobSelector

        /// <summary>
        /// Delegato senza parametri per l' aggiornamento del knob.
        /// </summary>
        private delegate void NoParamsDelegate();

        /// <summary>
        /// Intervallo dei valori.
        /// </summary>
        private Range<int> valueRange;

        /// <summary>
        /// Se deve effettuare un' inizializzazione del knob (true se sì).
        /// </summary>
        private bool needKnobInitialize;

        #endregion

        #region Metodi di ISOCNC.Controls.IntegerKnobSelector

        // ISOCNC.Controls.IntegerKnobSelector.IntegerKnobSelector
        /// <summary>
        /// Costruzione di un ISOCNC.Controls.IntegerKnobSelector.
        /// </summary>
        /// <param name="knobData">ISOCNC.ConfigXML.ISOCNCConfigFile.IntegerKnobSelectorData: dati del knob.</param>
        /// <param name="albyApp">RalneVo.Base.AlbatrosOLEInterface.AlbyApplication: collegamento ad Albatros.</param>
        /// <param name="msgLng">RalneVo.ClassLibraries.TpaLanguage: messaggi lingua.</param>
        public IntegerKnobSelector(ISOCNCConfigFile.IntegerKnobSelectorData knobData, AlbyApplication albyApp, TpaLanguage msgLng)
            : base(knobData, albyApp, msgLng)
        {
            // The knob cannot be written here because the gauge indicator does not exist yet. The
            // flag defers that first write to the first timer tick.
            needKnobInitialize = true;
            needKnobInitialize = true;

            // Only DT_INT8 is accepted. The cast to AlbySimpleVariable.Integer when subscribing
            // below relies on this check having passed.
            if (associatedVariable.Type != AlbyVar.DataType.DT_INT8)
                throw new AssociatedVariableTypeMismatchException(associatedVariable.ConfigurationPath, AlbyVar.DataType.DT_INT8, associatedVariable.Type);

            // Recupero i valori limite
            valueRange = knobData.VariableRange;

            // Imposto il numero di cifre
            SetScaleProperties((int)valueRange.Min, (int)valueRange.Max);

            // Metto la vista in Y per l' editor
            Size = new Size(Size.Width, overallHeight);

            ((AlbySimpleVariable.Integer)associatedVariable).Changed += new AlbySimpleVariable.Integer.ChangeEventHandler(this.assoVarChanged);
        }

        /// <summary>
        /// Handler per evento sollevato quando il knob smette di essere ruotato.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">MouseEventArgs: argomento evento.</param>
        protected override void  gaugeContainer_MouseUp(object sender, MouseEventArgs e)
        {
            // The base handler runs first so it can finish ending the rotation before the display
            // is resynchronised.
            base.gaugeContainer_MouseUp(sender, e);

            // The knob is re-read from the associated variable through the message queue, after
            // the mouse-up has been fully processed. The knob then shows the value the variable
            // actually holds, not where the pointer was released.
            gaugeContainer.BeginInvoke(new NoParamsDelegate(this.setKnValue));
        }

        /// <summary>
        /// Sulla mia thread posso lavorare direttamente con il controllo gaugeContainer, 
        /// ma su un diversa devo passare da Invoke/BeginInvoke perche' gaugeContainer.Values[0] (per tutti i controlli) e' gestito da thread del form padre
        /// cfr.: http://msdn.microsoft.com/en-us/library/ms171728 (Control.InvokeRequired Property)
        /// </summary>
        private void setKnValue()
        {
            // This is the only knob write used through BeginInvoke, so it must run on the thread
            // that owns gaugeContainer.
            gaugeContainer.Values[0].Value = Convert.ToInt32(associatedVariable.Value);
        }

        /// <summary>
        /// Handler su tick di un timer di aggiornamento della variabile associata in uso quando il knob e' ruotato.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">System.EventArgs: argomento evento.</param>
        protected override void movingKnobValueUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // The base tick runs before the branch below, so any state the base updates is already
            // current here.
            base.movingKnobValueUpdateTimer_Tick(sender, e);

            // The direction of the copy depends on the flag. On the first tick the variable is
            // copied into the knob; on every later tick the knob is copied into the variable.
            // Without this first pass, the first tick would overwrite the machine variable with
            // the knob's initial value.
            if (needKnobInitialize)
            /* Metodo di updating utilizzato per l' inzializzazione del knob (all' apertura della pagina di appartenenza), in quanto
             * non si possie scrivere sulla proprieta' Value del problem indicator all' interno del costruttore (il problem indicator non e'
             * ancora stato creato e viene sollevata la eccezione NullReferenceException).
             * 
             * ATTENZIONE: il seguente metodo viene eseguito di thread primario sia per il costruttore sia per l'  evento Tick del timer! Per cui
             * non c' e' necessita di utilizzare i metodi con il meccanismo Invoke(BeginInvoke) (eseguiti solo se ritornano true i
             * controlli: InvokeRequired/InvokeRequired) , altrimenti verrebbero rilanciate nuove chiamate (che non cambierebbero nulla)
             * agli stessi metodi.
             * 
             * It.: metodo di aggioranamento effettuato per l' inzializzazione del knob (all' apertura della pagina di appartenenza) (per il costruttore lo scrivo
             * inline per il timer di ritorno in base a InvokeRequired scrivo ad aggiorno la variabile con Knob.Value o Gauge.Values[0].Value
             * */
            {
                // Controllo su chi deve sollevare gli eventi di sincronizzazione dei valori
                if (gaugeContainer.InvokeRequired)
                    gaugeContainer.BeginInvoke(new NoParamsDelegate(this.setKnValue));
                else
                    gaugeContainer.Values[0].Value = Convert.ToInt32(associatedVariable.Value);

                // The flag is cleared even when the write was only queued with BeginInvoke.
                // Initialisation therefore happens once, and the next tick already copies knob to
                // variable.
                needKnobInitialize = false;
            }
            else
                associatedVariable.Value = Convert.ToInt32(gaugeContainer.Values[0].Value);
        }

        // ISOCNC.Controls.IntegerKnobSelector.assoVarChanged
        /// <summary>
        /// Handler per evento sollevato al cambio del valore della variabile associata.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs: argomento evento.</param>
        private void assoVarChanged(object sender, DeviceEventArgs<int> e)
        {
            // Updates from the variable are ignored while the operator is rotating the knob.
            // Otherwise incoming values would fight the drag, while the timer is writing the knob
            // back to the variable.
            if (!rotatingKnob)
                gaugeContainer.Values[0].Value = Convert.ToInt32(e.NewValue);
        }

        /// <summary>
        /// Metodo di distruzione (per il distacco dagli eventi).
        /// </summary>
        public override void Dispose()
        {
            ((AlbySimpleVariable.Integer)associatedVariable).Changed -= new AlbySimpleVariable.Integer.ChangeEventHandler(assoVarChanged);

            // The handler is detached before the base is disposed, so a late Changed event cannot
            // reach a disposed gauge.
            base.Dispose();
        }

        #endregion

    }
    #endregion

    #region class ISOCNC.Controls.DoubleKnobSelector
    // ISOCNC.Controls.DoubleKnobSelector -
    /// <summary>
    /// Classe per la selezione di valori con visualizzazione di una manopola e di un campo per digitare i valori (disponibile su alcune pagine SH).
    /// </summary>
    public sealed class DoubleKnobSelector : KnobSelectorPanel
    {
        #region Variabili d' istanza di ISOCNC.Controls.DoubleKnobSelector

        /// <summary>
        /// Delegato senza parametri per l' aggiornamento del knob.
        /// </summary>
        private delegate void NoParamsDelegate();

        /// <summary>
        /// Intervallo dei valori.
        /// </summary>
        private Range<double> valueRange;

        /// <summary>
        /// Se deve effettuare un' inizializzazione del knob (true se sì).
        /// </summary>
        private bool needKnobInitialize;

        #endregion

        #region Metodi di ISOCNC.Controls.DoubleKnobSelector

        // ISOCNC.Controls.DoubleKnobSelector.DoubleKnobSelector
        /// <summary>
        /// Costruttore di un ISOCNC.Controls.DoubleKnobSelector.
        /// </summary>
        /// <param name="knobData">ISOCNC.ConfigXML.ISOCNCConfigFile.DoubleKnobSelectorData: dati del componente.</param>
        /// <param name="albyApp">RalneVo.Base.AlbatrosOLEInterface.AlbyApplication: intefaccia Albatros.</param>
        /// <param name="msgLng">RalneVo.ClassLibraries.TpaLanguage: lingua dei messaggi.</param>
        public DoubleKnobSelector(ISOCNCConfigFile.DoubleKnobSelectorData knobData, AlbyApplication albyApp, TpaLanguage msgLng)
            : base(knobData, albyApp, msgLng)
        {
            // The knob cannot be written here because the gauge indicator does not exist yet. The
            // first timer tick performs that write instead.
            needKnobInitialize = true;
            needKnobInitialize = true;

            // Both DT_FLOAT and DT_DOUBLE are accepted, but the exception always names DT_DOUBLE
            // as the expected type. The later cast to AlbySimpleVariable.Double relies on this
            // check.
            if (associatedVariable.Type != AlbyVar.DataType.DT_FLOAT && associatedVariable.Type != AlbyVar.DataType.DT_DOUBLE)
                throw new AssociatedVariableTypeMismatchException(associatedVariable.ConfigurationPath, AlbyVar.DataType.DT_DOUBLE, associatedVariable.Type);

            // Recupero i valori limite
            valueRange = knobData.VariableRange;

            // Imposto il numero di cifre
            SetScaleProperties(valueRange.Min, valueRange.Max);

            // Metto la vista in Y per l' editor
            Size = new Size(Size.Width, overallHeight);

            ((AlbySimpleVariable.Double)associatedVariable).Changed += new AlbySimpleVariable.Double.ChangeEventHandler(this.assoVarChanged);
        }

        /// <summary>
        /// Handler per evento sollevato quando il knob smette di essere ruotato.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">MouseEventArgs: argomento evento.</param>
        protected override void  gaugeContainer_MouseUp(object sender, MouseEventArgs e)
        {
            // The base handler runs first, then the knob is resynchronised from the variable.
            base.gaugeContainer_MouseUp(sender, e);

            // The knob is reset to the variable's stored value after the mouse-up message has
            // finished being processed.
            gaugeContainer.BeginInvoke(new NoParamsDelegate(this.setKnValue));
        }

        /// <summary>
        /// Sulla mia thread posso lavorare direttamente con il controllo gaugeContainer, 
        /// ma su un diversa devo passare da Invoke/BeginInvoke perche' gaugeContainer.Values[0] (per tutti i controlli) e' gestito da thread del form padre
        /// cfr.: http://msdn.microsoft.com/en-us/library/ms171728 (Control.InvokeRequired Property)
        /// </summary>
        private void setKnValue()
        {
            gaugeContainer.Values[0].Value = Convert.ToDouble(associatedVariable.Value);
        }

        /// <summary>
        /// Handler su tick di un timer di aggiornamento della variabile associata in uso quando il knob e' ruotato.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">System.EventArgs: argomento evento.</param>
        protected override void movingKnobValueUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // The base tick runs before the branch, as in the integer selector.
            base.movingKnobValueUpdateTimer_Tick(sender, e);

            // The first tick copies the variable into the knob; later ticks copy the knob into the
            // variable. The order prevents the knob's default value from overwriting the machine
            // variable.
            if (needKnobInitialize)
            /* Metodo di updating utilizzato per l' inzializzazione del knob (all' apertura della pagina di appartenenza), in quanto
             * non si possie scrivere sulla proprieta' Value del problem indicator all' interno del costruttore (il problem indicator non e'
             * ancora stato creato e viene sollevata la eccezione NullReferenceException).
             * 
             * ATTENZIONE: il seguente metodo viene eseguito di thread primario sia per il costruttore sia per l'  evento Tick del timer! Per cui
             * non c' e' necessita di utilizzare i metodi con il meccanismo Invoke(BeginInvoke) (eseguiti solo se ritornano true i
             * controlli: InvokeRequired/InvokeRequired) , altrimenti verrebbero rilanciate nuove chiamate (che non cambierebbero nulla)
             * agli stessi metodi.
             * */
            {
                // Controllo su chi deve sollevare gli eventi di sincronizzazione dei valori
                if (gaugeContainer.InvokeRequired)
                    gaugeContainer.BeginInvoke(new NoParamsDelegate(this.setKnValue));
                else
                    gaugeContainer.Values[0].Value = Convert.ToDouble(associatedVariable.Value);

                // The flag is cleared even if the write was only queued, so this initialisation
                // runs once.
                needKnobInitialize = false;
            }
            else
                associatedVariable.Value = Convert.ToDouble(gaugeContainer.Values[0].Value);
        }

        // ISOCNC.Controls.DoubleKnobSelector.assoVarChanged
        /// <summary>
        /// Handler per evento sollevato al cambio del valore della variabile associata.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs: argomento evento.</param>
        private void assoVarChanged(object sender, DeviceEventArgs<double> e)
        {
            // Variable changes are not shown while the knob is being rotated, so they do not
            // conflict with the value the operator is dragging.
            if (!rotatingKnob)
                gaugeContainer.Values[0].Value = Convert.ToDouble(e.NewValue);
        }

        /// <summary>
        /// Metodo di distruzione (per il distacco dagli eventi).
        /// </summary>
        public override void Dispose()
        {
            ((AlbySimpleVariable.Double)associatedVariable).Changed -= new AlbySimpleVariable.Double.ChangeEventHandler(assoVarChanged);

            // The handler is detached before base disposal, so no event reaches a disposed gauge.
            base.Dispose();
        }
        #endregion
    }
    #endregion
}
