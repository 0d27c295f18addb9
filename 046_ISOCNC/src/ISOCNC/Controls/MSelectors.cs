using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using RalneVo.ClassLibraries;

using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

using ISOCNC.ConfigXML;

namespace ISOCNC.Controls
{
    #region class ISOCNC.Controls.MSelectorPanel
    // ISOCNC.Controls.MSelectorPanel
    /// <summary>
    /// Classe per la rappresentazione di un componente M attivo 
    /// </summary>
    public abstract class MSelectorPanel : SelectorPanel
    {
        #region Variabili di classe di ISOCNC.Controls.MSelectorsPanel

        /// <summary>
        /// Stringa che rappresenta il titolo del pulsante di posizione stabile.
        /// </summary>
        protected static string StablePositionStr = "";

        /// <summary>
        /// Numero indicato nel MStatus per indicare la posizione stabile.
        /// </summary>
        protected static uint StablePositionTagValue = 0;

        #endregion

        #region Variabili d' istanza di ISOCNC.Controls.MSelectorsPanel

        /// <summary>
        /// Vettore delle informazioni di stato del componente.
        /// </summary>
        protected AlbyVector.CharVector mStatusGPLVector;

        /// <summary>
        /// Elenco delle stringhe dello stato delle singole posizioni.
        /// </summary>
        protected List<string> positionsStrsList;

        /// <summary>
        /// Elenco dei messaggi delle singole posizioni.
        /// </summary>
        protected List<string> positionsMessagesList;

        /// <summary>
        /// Elenco degli indici degli elementi del vettore di stato.
        /// </summary>
        protected List<ushort> vectorElementsIndexesList;

        /// <summary>
        /// Gestori dell' evento sollevato alla selezione di un valore M
        /// </summary>
        protected MSelectedEventHandler mSelected;

        /// <summary>
        /// Delegato per l' aggiornamento dello stato del pulsante associato ad una variabile del vettore GPL
        /// </summary>
        protected SetButtonDelegate delegateSetButton;

        #endregion

        #region Metodi di ISOCNC.Controls.MSelectorsPanel

        // ISOCNC.Controls.MSelectorsPanel.recoverPositionsInfo
        /// <summary>
        /// Recupera le informazioni di stato delle singole posizioni.
        /// </summary>
        /// <param name="positionsList">elenco delle posizioni.</param>
        /// <param name="msgLng">lingua dei messaggi.</param>
        private void recoverPositionsInfo(ISOCNCConfigFile.MSelectorData.PositionsList positionsList, TpaLanguage msgLng)
        {
            // Exactly one entry is added to positionsStrsList and one to positionsMessagesList per
            // position, in configuration order. The subclass indexes the message list with the
            // same position counter, so the two lists must stay aligned.
            foreach (ISOCNCConfigFile.MSelectorData.Position p in positionsList)
            {
                // Each string starts empty and every branch below assigns it.
                string posStr = "";
                string posMessageStr = "";
                // Se non e' una posizione stabile
                if (p is ISOCNCConfigFile.MSelectorData.MPosition)
                {
                    // Recupero la posizione estenso il tipo
                    ISOCNCConfigFile.MSelectorData.MPosition mp = p as ISOCNCConfigFile.MSelectorData.MPosition;
                    // Se proviene da player "normale" (mStatus = 0)
                    if (mp.code == 0)
                    {
                        // Code 0 calls no M function and has no element of the status vector:
                        // like the stable position it stands for mStatus 0, and only its message
                        // is shown.
                        posStr = StablePositionStr;
                        // Se ho una lingua assegnata
                        if (msgLng != null)
                        {
                            // Recupero il codice del messaggio
                            uint msgID = mp.msgInfo.MsgID;
                            // Recupero  il messaggio
                            string message = msgLng.GetMessage((int)msgID);
                            // Se non ho un messaggio
                            if (message == ISO.TPAUtilities.DUCL_MessageNotRetrievedMarker + msgID)
                            {
                                // Assegnoil messaggio di default
                                posMessageStr = mp.msgInfo.BackupMsg;
                            }
                            else
                            {
                                // A translated message is used as the message.
                                posMessageStr = message;
                            }
                        }
                        else
                        {
                            // Assegnoil messaggio di default
                            posMessageStr = mp.msgInfo.BackupMsg;
                        }
                    }
                    else
                    {
                        // Non provengo da player "normale" (c'è la fonction fonction)
                        posStr = mp.Code.ToString();
                        // Se ho una lingua assegnata
                        if (msgLng != null)
                        {
                            // A code position may have no message info. In that case a generated
                            // "Spot_<code>" text is used.
                            if (mp.msgInfo != null)
                            {
                                // Recupero il codice del messaggio
                                uint msgID = mp.msgInfo.MsgID;
                                // Recupero  il messaggio
                                string message = msgLng.GetMessage((int)msgID);
                                // Se non ho un messaggio
                                if (message == ISO.TPAUtilities.DUCL_MessageNotRetrievedMarker + msgID)
                                {
                                    // Assegnoil messaggio di default
                                    posMessageStr = mp.msgInfo.BackupMsg;
                                }
                                else
                                {
                                    // For code positions the label stays the numeric code, and
                                    // only the message is translated. Code 5, for example, keeps
                                    // label "5".
                                    posMessageStr = message;
                                }
                            }
                            else
                                posMessageStr = "Spot_" + posStr;
                        }
                        else
                        {
                            // Assegnoil messaggio di default
                            posMessageStr = "Spot_" + posStr;
                        }
                    }
                }
                else
                {
                    // Assegnoil valore di posizione stabile
                    posStr = StablePositionStr;
                    // Assegnoil messaggio di posizione stabile
                    posMessageStr = posStr;
                }
                // Aggiungo la fonction (numerica o stringa di default) all' elenco delle posizioni
                positionsStrsList.Add(posStr);
                // Aggiungo il messaggio associato alla posizione
                positionsMessagesList.Add(posMessageStr);
            }
        }

        // ISOCNC.Controls.MSelectorsPanel.recoverVectorElementsIndexes
        /// <summary>
        /// Recupera gli indici degli elementi del vettore associati alle posizioni
        /// </summary>
        private void recoverVectorElementsIndexes()
        {
            // Trasformo tutti i numeri delle funzioni per l' accesso alle singole variabili del vettore di stato
            foreach (string p in positionsStrsList)
            {
                // Escludo la posizione stabile
                if(p != StablePositionStr)
                {
                    // Recupero l' indice dell' elemento e aggiungo per uso ulteriore
                    UInt16 vI = (UInt16)(Convert.ToInt16(p) - 1);
                    // Aggiungo l' indice trovato alla lista degli indici
                    vectorElementsIndexesList.Add(vI);
                }
            }
        }

        // ISOCNC.Controls.MSelectorsPanel.addChangedEventHandlerToGplVariableVectorElements
        /// <summary>
        /// Effettua l' avvio del servizio di supporto all' evento di cambio del valore delle variabili del vettore GPL associate alle posizioni.
        /// </summary>
        private void addChangedEventHandlerToGplVariableVectorElements()
        {
            // Affianco il metodo di supporto all' evento di cambio del valore per la singola variabile del vettore interessato
            foreach (UInt16 vI in vectorElementsIndexesList)
                mStatusGPLVector[vI].Changed += new AlbyVector.CharVector.CharVectorElement.ChangeEventHandler(this.MultipleSelector_Changed);
        }

        // ISOCNC.Controls.MSelectorsPanel.MSelectorPanel
        /// <summary>
        /// Costruzione di un ISOCNC.Controls.MSelectorsPanel
        /// </summary>
        /// <param name="posInfosList">elenco di posizioni.</param>
        /// <param name="albyApp">interfaccia Albatros.</param>
        /// <param name="msgLng">lingua dei messaggi.</param>
        /// <param name="mStatusGPLVector">vettore di stato.</param>
        protected MSelectorPanel(ISOCNCConfigFile.MSelectorData posInfosList, AlbyApplication albyApp, TpaLanguage msgLng, AlbyVector.CharVector mStatusGPLVector)
            : base(posInfosList, albyApp, msgLng)
        {
            // The lists must exist before recoverPositionsInfo and recoverVectorElementsIndexes
            // fill them below. Those calls must stay in this order, because the indexes are
            // derived from the strings and the handlers are attached from the indexes.
            positionsStrsList = new List<string>();
            positionsMessagesList = new List<string>();
            vectorElementsIndexesList = new List<ushort>();

            // Acquis, per chiarezza di programmazione, il vettore associato ai singoli specifici componenti 
            this.mStatusGPLVector = mStatusGPLVector;

            // Invece del vettore dei byte (possiamo utilizzare solo il vettore dei char) il vettore delle info di stato viene collegato al modulo del primo 
            // elemento e resta vuoto per gli altri In altre parole nonh c' e' sistema di verificare se per esempio gli elementi 2 e 3 appartengano al
            // MAssociatedToWorkingModuleG del modulo corrispondente ma saranno parte del MAssociatedToWorkingModuleS !!!
            associatedModule = albyApp.Configuration.Modules[(ushort)this.mStatusGPLVector.ConfigurationPath.ModuleIndex];

            // Recovery delle informazioni contenute in ogni posizione
            recoverPositionsInfo(posInfosList.Positions, msgLng);
            // Recovery degli indici dei singoli elementi del vettore di stato GPL associati alle posizioni
            recoverVectorElementsIndexes();
            // Handlers per accedere ad eventi  collegati al vettore di stato
            addChangedEventHandlerToGplVariableVectorElements();
        }
        #endregion

        #region events of ISOCNC.Controls.MSelectorsPanel

        /// <summary>
        /// Delegato per l' evento sollevato alla selezione di un valore M.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">ISOCNC.Controls.MSelectorPanel.SelectedMEventArgs: argomento evento.</param>
        public delegate void MSelectedEventHandler(object sender, SelectedMEventArgs e);

        /// <summary>
        /// Delegato per l' aggiornamento dello stato del pulsante associato ad una variabile del vettore GPL.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs: argomento evento.</param>
        protected delegate void SetButtonDelegate(object sender, DeviceEventArgs<char> e);

        /// <summary>
        /// Subscribers are stored in mSelected, which the subclass invokes directly when a button
        /// is pressed.
        /// </summary>
        public event MSelectedEventHandler MSelected
        {
            // Subscription adds to the delegate held in the protected mSelected field.
            add { mSelected += value; }
            remove { mSelected -= value; }
        }

        #endregion

        #region metodi di supporto di ISOCNC.Controls.MSelectorsPanel

        /// <summary>
        /// Handler su evento di cambio del valore della variabile del vettore.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs: argomento evento.</param>
        protected virtual void MultipleSelector_Changed(object sender, DeviceEventArgs<char> e)
        {
            // The change is forwarded to the UI thread. delegateSetButton must therefore be
            // assigned by the subclass before any vector element changes.
            BeginInvoke(delegateSetButton, new object[] { sender, e });
        }

        /// <summary>
        /// Rimuove gli eventi di supporto all' evento di cambio del valore del vettore delle variabili associate delle posizioni.
        /// </summary>
        private void removeChangedEventHandlerToGplVariableVectorElements()
        {
            // Disaffianco il metodo di supporto all' evento di cambio del valore per la singola variabile del vettore interessato
            foreach (UInt16 vI in vectorElementsIndexesList)
                mStatusGPLVector[vI].Changed -= new AlbyVector.CharVector.CharVectorElement.ChangeEventHandler(this.MultipleSelector_Changed);
        }

        /// <summary>
        /// Distrugge il controllo.
        /// </summary>
        public override void Dispose()
        {
            // Disattivo il servizio di supporto all' evento di cambio del valore delle variabili associate alle posizioni
            removeChangedEventHandlerToGplVariableVectorElements();

            // The vector handlers are removed before base disposal, so no change event is queued
            // to a disposed control.
            base.Dispose();
        }

        /// <summary>
        /// Classe per la generazione di eventi sollevati al cambio della posizione.
        /// </summary>
        public sealed class SelectedMEventArgs : EventArgs
        {
            /// <summary>
            /// This holds the MStatus value reported to subscribers, taken from the pressed
            /// button's Tag.
            /// </summary>
            ushort value;

            /// <summary>
            /// Valore indicato nel MStatus.
            /// </summary>
            public ushort Value { get { return value; } }

            /// <summary>
            /// Costruzione di un ISOCNC.Controls.MSelectorsPanel.MSelectedEventArgs.
            /// </summary>
            /// <param name="_value">valore indicato nel MStatus.</param>
            public SelectedMEventArgs(ushort _value)
            {
                // The value is fixed at construction; the class exposes no setter.
                this.value = _value;
            }

            /// <summary>
            /// Conversione in stringa.
            /// </summary>
            /// <returns>string: stringa di conversione</returns>
            public override string ToString()
            {
                // For example, value 5 gives ".MStatus: 5".
                return ".MStatus: " + value;
            }
        }

        #endregion
    }
    #endregion

    #region class ISOCNC.Controls.MultipleMSelectorPanel
    // ISOCNC.Controls.MultipleMSelectorPanel
    /// <summary>
    /// Classe per la rappresentazione di un componente M attivo per poter effettuare attività di azionamento in modo attivo e passivo.
    /// </summary>
    public sealed class MultipleMSelectorPanel : MSelectorPanel
    {
        #region Variabili di classe di ISOCNC.Controls.MultipleMSelectorPanel

        /// <summary>
        /// Spaziatore verticale tra due serie sucessive di pulsanti.
        /// </summary>
        static int vGap = 2; // Pixel

        /// <summary>
        /// Classe statica per la definizione di dimensioni e altri dati
        /// </summary>
        static class ButtonDimensions
        {
            /// <summary>
            /// Dimensione dei pulsanti.
            /// </summary>
            internal static Size ButtonSize = new Size(45, 45);
        }

        #endregion

        #region Variabili di istanza di ISOCNC.Controls.MultipleMSelectorPanel

        /// <summary>
        /// Array per la memorizzazione dello stato 
        /// </summary>
        private char[] pressedButtonsStateArray;

        #endregion

        #region Metodi di ISOCNC.Controls.MultipleMSelectorPanel

        // ISOCNC.Controls.MultipleMSelectorPanel.MultipleMSelectorPanel
        /// <summary>
        /// Costruzione di un ISOCNC.Controls.MultipleMSelectorPanel
        /// </summary>
        /// <param name="posInfosList">elenco di posizioni.</param>
        /// <param name="mStatusGPLVector">vettore di stato.</param>
        /// <param name="albyApp">interfaccia Albatros.</param>
        /// <param name="msgLng">lingua dei messaggi</param>
        public MultipleMSelectorPanel(ISOCNCConfigFile.MSelectorData posInfosList, AlbyVector.CharVector mStatusGPLVector, AlbyApplication albyApp, TpaLanguage msgLng)
            : base(posInfosList, albyApp, msgLng, mStatusGPLVector)
        {
            // The array is indexed by vector RowIndex + 1, so only function numbers up to 998 fit.
            // Elements start as '\0', so a first '\0' from the vector is not treated as a change.
            pressedButtonsStateArray = new Char[999];

            // Visto che il problem indicator non e' chiaramente visualizzabile con i pulsanti ON/OFF,
            // imposto un valore uguale alla altezza dei pulsanti standard come distanziatore tra un pulsante e il problem indicator
            int vGap = ButtonDimensions.ButtonSize.Height + MultipleMSelectorPanel.vGap;

            // Buttons are laid out three per row. This counter runs 0, 1, 2 and then resets.
            int manualButtonsInRow = 0;
            // positionIndex follows positionsStrsList and is used to read the matching entry of
            // positionsMessagesList.
            int positionIndex = 0;

            // Aggiungo i pulsanti (considerandoli come delle checkbox e non come i soliti (di sola pressione) pulsanti)
            foreach (String address in positionsStrsList)
            {
                // Toggle text colouring lets the pressed text colour reflect the ON state that
                // ApplyElementState sets.
                RCPTextAndImageButton button = new RCPTextAndImageButton(RCPTextBaseButton.TextColorMode.TOGGLE_BUTTON_TEXT_COLOR_MODE);

                button.ONImage = PanelAttributes.FirstImage;

                button.OFFImage = PanelAttributes.FirstImage;

                button.DisabledButtonImage = PanelAttributes.FirstImage;

                button.TextFont = new Font(button.TextFont.FontFamily, 6, button.TextFont.Style);

                // The button is not toggled directly on click. A press only raises
                // PressureRequested, and the visible state is then driven by the status vector.
                button.DirectClick = false;

                button.Size = ButtonDimensions.ButtonSize;

                button.TextAlign = ContentAlignment.MiddleCenter;

                button.TextColor = Color.DarkViolet;

                button.PressedButtonTextColor = Color.DarkGreen;

                // Each button takes the current free position, which is advanced after the button
                // is added.
                button.Location = nextOwnedControlPosition;

                // Se e' la posizione stabile
                if (address == StablePositionStr)
                {
                    // The message of a code-0 position; none for the stable position
                    button.TextContent = positionsMessagesList[positionIndex];
                    // Nome di default
                    button.Name = "NeutralButton";
                    // Stato di default
                    button.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.BS_ON;
                    // Tag speciale per posizione stabile
                    button.Tag = StablePositionTagValue;
                }
                else
                {
                    // Assegno il testo del pulsante
                    button.TextContent = positionsMessagesList[positionIndex];
                    // NOme pulsante
                    button.Name = "Spot_" + address + "_B";
                    // Tag numerico
                    button.Tag = Convert.ToInt32(address);
                    // Assegno il delegato per l' impostazione dello stato del pulsante
                    delegateSetButton = new SetButtonDelegate(this.ApplyElementState);
                }
                // DirectClick is set to false again after the per-position setup, so press
                // handling is unchanged for both neutral and numbered buttons.
                button.DirectClick = false;

                // Every button, including the neutral one, reports presses through the same
                // handler with its Tag.
                button.PressureRequested += new RCPTextAndImageButton.PressureRequestEventHandler(this.customButton_PressureRequested);

                // Aggiungo il pulsante alla lista dei controllori del componente
                Controls.Add(button);

                // Controlli fino a 3 colonne, in caso si passa alla linea successiva
                if (manualButtonsInRow == 2)
                {
                    // Imposto la nuova coordinata X con il primo valore dell' area accessibile (o di free)
                    nextOwnedControlPosition.X = PanelAttributes.Padding.Left;

                    // Shift verso il basso della quantita' sopra indicata
                    nextOwnedControlPosition.Y += vGap;

                    // Reinizializzo il contatore
                    manualButtonsInRow = 0;
                }
                else
                {
                    // Aggiungo la massima lungezza e lo spaziatore verticale tra i simboli delle posizioni
                    nextOwnedControlPosition.X += ButtonDimensions.ButtonSize.Width + MultipleMSelectorPanel.vGap;

                    // Incremento il contatore
                    manualButtonsInRow++;
                }
                // Incremento il contatore
                positionIndex++;
            }
            // Calcolo il valore di aggiornamento della view per la disposizione di tutti i pulsanti (in Y)
            int rows = (positionsStrsList.Count - 1) / 3 + 1;
            // The local vGap is one button height plus the spacing, 45 + 2 = 47. Seven positions
            // give rows = (7 - 1) / 3 + 1 = 3, so 141 pixels are added.
            overallHeight += vGap * rows;
            // Imposto la view in Y dell' attuale controllo
            Size = new Size(Size.Width, overallHeight);
        }

        /// <summary>
        /// Handler di evento per rilascio del pulsante del selettore M.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventArgs: argomento evento.</param>
        private void customButton_PressureRequested(object sender, RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventArgs e)
        {
            // Without subscribers a press has no effect.
            if (mSelected != null)
            {
                // The neutral button's Tag is a uint and the others are int. Convert.ToUInt16
                // accepts both, but throws OverflowException for tags above 65535 or negative
                // ones.
                MSelectorPanel.SelectedMEventArgs args = new SelectedMEventArgs(Convert.ToUInt16(((RCPTextAndImageButton)sender).Tag));

                // Sollevo evento con il valore della fonction
                mSelected(this, args);
            }
        }

        // ISOCNC.Controls.MultipleMSelectorPanel.MultipleSelector_Changed
        /// <summary>
        /// Handler su evento per sincronizzazione tra le singole variabili del vettore GPL e i relativi pulsanti associati.
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs: argomento evento.</param>
        protected override void MultipleSelector_Changed(object sender, DeviceEventArgs<char> e)
        {
            // Off the UI thread the call is requeued onto it; on the UI thread the state is
            // applied directly. The requeue happens only once delegateSetButton exists.
            if (delegateSetButton != null && InvokeRequired)
            {
                BeginInvoke(delegateSetButton, new object[] { sender, e });
                return;
            }
            // This runs on the UI thread, or directly when no delegate has been assigned.
            ApplyElementState(sender, e);
        }

        /// <summary>
        /// Imposta lo stato del pulsante associato
        /// </summary>
        /// <param name="sender">object: sorgente evento.</param>
        /// <param name="e">RalneVo.Base.AlbatrosOLEInterface.Devices.DeviceEventArgs: argomento evento.</param>
        internal void ApplyElementState(object sender, DeviceEventArgs<char> e)
        {
            // Recupero il valore indicato nel vettore GPL
            uint rIndex = ((AlbyVector.VectorElement)sender).RowIndex + 1;
            // Recupero il pulsante associato
            RCPTextAndImageButton button = findButton(rIndex);
            // Se il valore e' variato ed e' disponibile il controllo
            if (pressedButtonsStateArray[rIndex] != e.NewValue && button != null)
            {
                // The new value is stored before the switch, so the same value arriving again is
                // ignored. For 'R', the scan in setStablePositionButtonState already sees this
                // element.
                pressedButtonsStateArray[rIndex] = e.NewValue;
                // Se non e' il pulsante della posizione stabile (tag = 0)
                if ((int)button.Tag != (int)StablePositionTagValue)
                {
                    // Smistamento comandi per il pulsante
                    switch (e.NewValue)
                    {
                        // 'A' turns the function button on, and the neutral button is disabled and
                        // released.
                        case 'A':       // adestramento
                            button.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.BS_ON;
                            setStablePositionButtonState(false, false);
                            break;

                        // 'R' turns the button off and asks to enable the neutral button. That
                        // request is refused while any element, this one included, is still 'R'.
                        case 'R':       // richiesto
                            button.ButtonState = RCPButton.RCPButtonState.BS_OFF;
                            setStablePositionButtonState(true, true);

                            break;

                        // 'D' disables the function button, and the neutral button is enabled
                        // pressed unless some element is 'R'.
                        case 'D':       // disponibile
                            button.ButtonState = RCPButton.RCPButtonState.BS_DISABLED;
                            setStablePositionButtonState(true, true);
                            break;

                        // '\0' leaves the function button unchanged and only attempts to re-enable
                        // the neutral button.
                        case '\0':      // la pressione del pulsante provoca il ripristino del default (0)
                            // Nel caso di stato di default abilito il pulsante della posizione stabile
                            setStablePositionButtonState(true, true);
                            break;
                        // Any other character is reported through the error notifier and leaves
                        // the buttons as they are. The stored value has already been updated.
                        default:
                            // In qualsiasi altro caso invalido segnalo errore
                            NotifySelErrorNotifierIfNeeded("Info Posizione Stabile", MessagesResourceManager.GetMessageOf(MessagesCodes.MStatusNotValid));
                            break;
                    }
                }
            }
        }

        // SetStablePositionButtonState
        /// <summary>
        /// Setta lo stato del pulsante della posizione stabile.
        /// </summary>
        /// <param name="enabled">stato Enabled del pulsante.</param>
        /// <param name="pressed">stato del pulsante.</param>
        private void setStablePositionButtonState(bool enabled, bool pressed)
        {
            // Recupero il pulsante associato
            RCPTextAndImageButton button = findButton(StablePositionTagValue);
            // Se il controllo e' disponibile
            if (button != null)
            {
                // Se lo stato di abilitazione deve cambiare
                if (button.Enabled != enabled)
                {
                    // Se si tratta di abilitare il pulsante
                    if (enabled)
                    {
                        // per disabilitare il pulsante della posizione stabile,
                        // bisogna che n o siano richiesti il cambio di stato anche altri bit del vector
                        bool mustBeDisabled = false;
                        // The whole 999-entry array is scanned, so an 'R' recorded for any
                        // function keeps the neutral button disabled.
                        foreach (char c in pressedButtonsStateArray)
                        {
                            if (c.ToString() == "R")
                            {
                                mustBeDisabled = true;
                                break;
                            }
                        }
                        // Se non mi serve disabilitare abilito il pulsante
                        if (!mustBeDisabled)
                        {
                            // Abilito il pulsante
                            button.Enabled = enabled;
                            // Imposta lo stato corrispondente al bit sul vector
                            button.ButtonState = pressed ? RCPButton.RCPButtonState.BS_ON : RCPButton.RCPButtonState.BS_OFF;
                        }
                    }
                    else
                    {
                        // Abilito o no il pulsante
                        button.Enabled = enabled;
                        // Imposta lo stato corrispondente al bit sul vector
                        button.ButtonState = pressed ? RCPButton.RCPButtonState.BS_ON : RCPButton.RCPButtonState.BS_OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Ricerca di un riferimento al controllo.
        /// </summary>
        /// <param name="tagNum">numero di Tag del controllo.</param>
        private RCPTextAndImageButton findButton(uint tagNum)
        {
            // The first button whose Tag converts to tagNum is returned. Tags should therefore be
            // unique, with the neutral button on StablePositionTagValue.
            foreach (Control c in Controls)
            {
                if (c is RCPTextAndImageButton && Convert.ToUInt32(((RCPTextAndImageButton)c).Tag) == tagNum)
                {
                    return (RCPTextAndImageButton)c;
                }
            }
            // null means no button has that tag. Callers skip the update in that case.
            return null;
        }
        #endregion

        /// <summary>
        /// Eccezione per valore non valido di un carattere del MStatus.
        /// </summary>
        public class InvalidMStatusCharValueException : Exception
        {
            /// <summary>
            /// Costruzione di un ISOCNC.Controls.MultipleMSelectorPanel.InvalidMStatusCharValueException.
            /// </summary>
            internal InvalidMStatusCharValueException()
            {
            }
        }

    }
    #endregion

}
