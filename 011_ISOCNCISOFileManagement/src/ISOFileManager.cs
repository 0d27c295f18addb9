using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RalneVo.Base;
using RalneVo.ClassLibraries;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.ScintillaNET;
namespace ISOCNC.ISOFileManagement
{
    /// <summary>
    /// ISO file viewer and editor.
    /// </summary>
    /// <remarks>
    /// The class display the open ISO file in a scrollable window and allows to open a new file by help of controls.
    /// Furthermore, it allows to edit the displayed ISO file in the window, closing, too, the opened file and clearing the window.
    /// </remarks>
    public sealed partial class ISOFileManager : UserControl
    {

        #region Class Events Signatures Declarations

        /// <summary>
        /// Classi descrittrici delle proprietà dell'evento di OpenISOFileChanged.
        /// </summary>
        /// <remarks>
        /// Queste classi servono solo a vincolare i delegati ad accettare solo questo tipo di parametri.
        /// </remarks> 
        public sealed class OpenISOFileChangedEventArgs : EventArgs
        {
            #region Private Properties

            /// <summary>
            /// Percorso precedente del file ISO aperto nell'editor.
            /// </summary>
            private string oldFilePath_;
            
            /// <summary>
            /// Percorso attuale(nuovo) del file ISO aperto nell'editor.
            /// </summary>
            private string newFilePath_;

            #endregion

            #region Public Properties

            /// <summary>
            /// Percorso precedente del file ISO aperto nell'editor.
            /// </summary>
            public string OldISOFilePath
            {
                get { return oldFilePath_; }
            }

            /// <summary>
            /// Percorso attuale(nuovo) del file ISO aperto nell'editor.
            /// </summary>
            public string NewISOFilePath
            {
                get { return newFilePath_; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Costruttore.
            /// </summary>
            /// <param name="oldFilePath">Percorso precedente del file ISO aperto nell'editor.</param>
            /// <param name="newFilePath">Percorso attuale(nuovo) del file ISO aperto nell'editor.</param>
            public OpenISOFileChangedEventArgs(string oldFilePath, string newFilePath)
            {
                oldFilePath_ = oldFilePath;
                newFilePath_ = newFilePath;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Overload del metodo ToString.
            /// </summary>
            /// <returns>
            /// XML valid string with info regarding the file opening management event.
            /// </returns>
            public override string ToString()
            {
                // The paths are placed between the tags with XML escaping.
                return("<?xml version=\"1.0\" encoding=\"utf-8\" ?><RalneVo.Base.ISOCNC.OpenISOFileChangedEvent><OldISOFilePath>" + System.Security.SecurityElement.Escape(OldISOFilePath) + "</OldISOFilePath><NewISOFilePath>" + System.Security.SecurityElement.Escape(NewISOFilePath) + "</NewISOFilePath></RalneVo.Base.ISOCNC.OpenISOFileChangedEvent>");
            }
            #endregion
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// Name of the opened file.
        /// </summary>
        private string openFilePath_ = string.Empty;

        /// <summary>
        /// Index indicating what kind of file is open.
        /// </summary>
        /// <remarks>
        /// 0 -> Text file.
        /// 1 -> ISO file.
        /// 2 -> 2 Column text file.
        /// </remarks>
        private ushort currentFileSourceData = 0;

        /// <summary>
        /// Private flag for locking the user in read mode.
        /// </summary>
        private bool onlyReadMode = false;

        /// <summary>
        /// Registrabile event to notice the system that the open ISO file was changed
        /// </summary>
        private OpenISOFileChangeEventHandler openISOFileChanged_;

        /// <summary>
        /// Registrabile event to request the validation of the open ISO file
        /// </summary>
        private ValidateISOFileEventHandler validateISOFile_;

        /// <summary>
        /// Components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Properties

        /// <summary>
        /// Rappresents the current interaction mode with the file manager.
        /// </summary>
        public InteractionMode Mode
        {
            get
            {
                // Mode, Usage, ISOLines and ExecutionISOLineIndex all delegate to the inner
                // editor. This control keeps no copy of them.
                return isoLinesManager.Mode;
            }
            set
            {
                isoLinesManager.Mode = value;
                // Button enabling depends on the mode, so it is recomputed after every change of
                // mode.
                updateInteractionMode();
            }
        }

        /// <summary>
        /// Rappresents the currents file editor usage flag.
        /// </summary>
        [Browsable(false), DefaultValue(UsageMode.Bound)]
        public UsageMode Usage
        {
            get
            {
                return isoLinesManager.Usage;
            }
            set
            {
                isoLinesManager.Usage = value;
            }
        }

        /// <summary>
        /// Rappresents the ISO lines collection.
        /// </summary>
        [Browsable(false)]
        public SimpleLinesCollection ISOLines
        {
            get
            {
                return isoLinesManager.ISOLines;
            }
        }

        /// <summary>
        /// Indicatore della riga attualmente in esecuzione nel file ISO aperto.
        /// </summary>
        [Browsable(false), DefaultValue(-1)]
        public int ExecutionISOLineIndex
        {
            get
            {
                return isoLinesManager.ExecutionISOLineIndex;

            }
            set
            {
                isoLinesManager.ExecutionISOLineIndex = value;
            }
        }
        
        /// <summary>
        /// Nome del file ISO aperto.
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string OpenISOFilePath
        {
            get
            {
                return openFilePath_;
            }
            private set
            {
                // On failure the path is emptied and the file kind is reset to text (0) before the
                // throw, so callers never see the old path after a failed open. The exception
                // carries the requested path as its message.
                string oldPath = openFilePath_;
                if (!OpenISOFile(value))
                {
                    openFilePath_ = string.Empty;
                    currentFileSourceData = 0;
                    throw new FileNotFoundException(value);
                }
                else
                {
                    // changedOpenISOFile reads openFilePath_ as the old path for the event
                    // arguments, so it must run before the field is overwritten here.
                    openFilePath_ = oldPath;
                    changedOpenISOFile(value);
                    openFilePath_ = value;
                }
            }
        }

        /// <summary>
        /// Get file modified flag.
        /// </summary>
        public bool FileModified
        {
            get
            {
                return isoLinesManager.FileModified;
            }
        }

        #endregion

        #region Constructor and Initializators
        
        /// <summary>
        /// Costruttore.
        /// </summary>
        public ISOFileManager()
            : this(false) { }
        /// <summary>
        /// Costruttore alternativo.
        /// </summary>
        /// <param name="readOnlyMode">True to lock the file editor in read mode, false otherwise.</param>
        public ISOFileManager(bool readOnlyMode)
        {
            openFilePath_ = string.Empty;
            // The flag must be set before initializeData, because InitializeComponent passes it to
            // the ISOLinesManager constructor.
            onlyReadMode = readOnlyMode;
            initializeData();
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Ritorna la struttura del filtro richiesto per il pannello di dialogo
        /// per la selezione del file ISO.
        /// </summary>
        /// <returns></returns>
        private RCPManageFileDialog.Filter[] getISOFileFilter()
        {
            return(
                new RCPManageFileDialog.Filter[] {
                    new RCPManageFileDialog.Filter(MessagesResourceManager.GetMessageOf(MessagesCodes.anyFile),MessagesResourceManager.GetMessageOf(MessagesCodes.filterAllFiles)),
                    new RCPManageFileDialog.Filter(MessagesResourceManager.GetMessageOf(MessagesCodes.textFilesOfPromptFile),MessagesResourceManager.GetMessageOf(MessagesCodes.filterISOFiles)),
                    new RCPManageFileDialog.Filter(MessagesResourceManager.GetMessageOf(MessagesCodes.twoValuesTextFilesOfPromptFileScientifici),MessagesResourceManager.GetMessageOf(MessagesCodes.filterTestTwoValueISOFiles))
                }
            );
        }
        
        /// <summary>
        /// Make an evalution in order to set the value of user mode.
        /// </summary>
        /// <returns>
        /// Index indicating what kind of file is open.
        /// </returns>
        /// <param name="nameOfFile">Name of the file.</param>
        private ushort getCurrentUserMode(string nameOfFile)
        {

            string[] snif_deColl;

            // Only the part after the last dot counts, compared without regard to case. For
            // example, "PART.v2.Iso" gives "ISO" and so 1. A name with no dot is taken whole and
            // usually maps to text (0).
            snif_deColl = nameOfFile.Split('.');
            
            // Besides returning the kind, this also stores it in currentFileSourceData. The open
            // and save dialogs receive that field to choose their starting filter.
            switch (snif_deColl[snif_deColl.Length - 1].ToUpperInvariant())
            {
                case "TXT":
                    currentFileSourceData = 0;
                    break;

                case "ISO":
                    currentFileSourceData = 1;
                    break;

                case "SCI":
                    currentFileSourceData = 2;
                    break;

                default:
                    currentFileSourceData = 0;
                    break;
            }
            return currentFileSourceData;
        }

        /// <summary>
        /// Open a file selector dialog for selecting the new file to open.
        /// </summary>
        /// <param name="errMessage">Error message if the opening fails.</param>
        /// <returns>
        /// True if no error occurs, false otherwise.
        /// </returns>
        private bool isNewISOFileOpened(out string errMessage)
        {

            errMessage = "";

            try
            {
                RCPManageFileDialog newISOFilePath = new RCPManageFileDialog(
                RCPManageFileDialog.Kind.OpenFile,
                getISOFileFilter(),
                currentFileSourceData
                );

                // The dialog starts at the open file if it exists. Otherwise it starts at the
                // product "User" directory, unless the dialog already holds an existing path.
                if (File.Exists(openFilePath_) || Directory.Exists(openFilePath_))
                    newISOFilePath.FilePath = openFilePath_;

                else if (!File.Exists(newISOFilePath.FilePath) && !Directory.Exists(newISOFilePath.FilePath))
                    newISOFilePath.FilePath = TpaIni.GetDirProduct() + "\\User"; //Document path is the default file path.

                //We show the dialog window

                if (newISOFilePath.ShowDialog() == DialogResult.OK)
                {
                    //If the user accepts, then we value the ISO file open property with the user selection.
                    string newPath = newISOFilePath.FilePath;
                    // Going through the property setter raises OpenISOFileChanged. A missing file
                    // throws here and is reported through errMessage.
                    OpenISOFilePath = newPath;
                }

                // A cancelled dialog also returns true. False only means an exception occurred
                // while selecting or opening.
                return(true);
            }
            catch (Exception currentException)
            {

                errMessage = currentException.Message;
                return(false);
            }
          
        }

        /// <summary>
        /// Chiama un messaggio di dialogo dove chiede all'utente se salvare
        /// il file ISO aperto.
        /// </summary>
        /// <remarks>
        /// Il metodo è pubblico per permettere di chiamare la richiesta di salvataggio da
        /// altre workapplication.
        /// </remarks>
        public void AskUserToSaveFile()
        {
            RCPMessageBox dialog = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.saveFile), MessagesResourceManager.GetMessageOf(MessagesCodes.save), MessageBoxButtons.YesNo);
            if (dialog.ShowDialog() == DialogResult.Yes)
                saveOpenedFile();
        }

        /// <summary>
        /// Salva il file ISO aperto.
        /// </summary>
        private void saveOpenedFile()
        {
            //Check if the open file path exist
            if (openFilePath_ != string.Empty && File.Exists(openFilePath_))
            {
                //We save the file in the current path.
                try
                {
                    // A SavingISOFileException is shown to the operator and not rethrown. The file
                    // stays marked as modified according to the editor's own state.
                    isoLinesManager.SaveISOFile(openFilePath_);
                }
                catch (SavingISOFileException currentException)
                {
                    //Error, something is wrong with saving ISO file.
                    RCPMessageBox errMessage = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.savingISOFileError) + "\n" + currentException.Message.ToString(), MessagesResourceManager.GetMessageOf(MessagesCodes.error), MessageBoxButtons.OK);
                    errMessage.ShowDialog();
                }
            }
            else
            {
                //Ask user for the file path and save it
                saveOpenedFileAs();
            }
        }

        /// <summary>
        /// Chiede all'utente il percorso e salva il file ISO aperto con un nuovo nome.
        /// </summary>
        private void saveOpenedFileAs()
        {
            RCPManageFileDialog saveIsoFilePath = new RCPManageFileDialog(
            RCPManageFileDialog.Kind.SaveFile,
            getISOFileFilter(),
            currentFileSourceData
            );

            if (File.Exists(openFilePath_) || Directory.Exists(openFilePath_))
                saveIsoFilePath.FilePath = openFilePath_;

            else if (!File.Exists(saveIsoFilePath.FilePath) && !Directory.Exists(saveIsoFilePath.FilePath))
                saveIsoFilePath.FilePath = TpaIni.GetDirProduct() + "\\User"; //Document path is the default file path.

            //We show the dialog window

            if (saveIsoFilePath.ShowDialog() == DialogResult.OK)
            {
                string newIsoFilePath = saveIsoFilePath.FilePath;

                //We save the file in the new directory.
                try
                {
                    // The new path becomes the open file only after a successful write. A failed
                    // save leaves the previous path in place.
                    isoLinesManager.SaveISOFile(newIsoFilePath);
                    // Reopening through the setter reloads the file just written and raises
                    // OpenISOFileChanged with the new path.
                    OpenISOFilePath = newIsoFilePath; //Il file aperto ora sarà quello appena salvato con "salva come".
                }
                catch (SavingISOFileException currentException)
                {
                    //Error, something is wrong with saving ISO file.
                    RCPMessageBox errMessage = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.savingISOFileError) + "\n" + currentException.Message.ToString(), MessagesResourceManager.GetMessageOf(MessagesCodes.error), MessageBoxButtons.OK);
                    errMessage.ShowDialog();
                }
            }
        }

        #endregion

        #region Attached Events

        /// <summary>
        /// Azione alla pressione del pulsante di apertura del file.
        /// </summary>
        /// <param name="sender">Mittente.</param>
        /// <param name="e">Argomenti dell'evento.</param>
        private void on_openFileFolderButton_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            openFileFolderButton_.ButtonState = RCPButton.RCPButtonState.Highlight;
            // The operator is asked to save before the dialog opens, because loading a new file
            // replaces the edited lines.
            if (isoLinesManager.FileModified)
                AskUserToSaveFile();

            string errMessage;
            if (!isNewISOFileOpened(out errMessage))
            {
                string message = MessagesResourceManager.GetMessageOf(MessagesCodes.openFile) + "\n" + errMessage;
                string caption = MessagesResourceManager.GetMessageOf(MessagesCodes.error);
                RCPMessageBox msgBox = new RCPMessageBox(message, caption, MessageBoxButtons.OK);
                msgBox.ShowDialog();
            }

            openFileFolderButton_.ButtonState = RCPButton.RCPButtonState.Default;

        }

        /// <summary>
        /// Azione alla pressione del pulsante di apertura del file dal server frese.
        /// </summary>
        /// <param name="sender">Mittente.</param>
        /// <param name="e">Argomenti dell'evento.</param>
        private void on_server_openFile_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            on_server_openFile_.ButtonState = RCPButton.RCPButtonState.Highlight;

            string shapeFileContainer = "ServerShapeFile";

            if (shapeFileContainer.Length > 0)
                isoLinesManager.LoadISOFile_ServerMode(shapeFileContainer);

            on_server_openFile_.ButtonState = RCPButton.RCPButtonState.Default;
        }

        /// <summary>
        /// Se c'è stata una modifica al file aperto nell'editor Iso, salva il file aperto.
        /// </summary>
        /// <param name="sender">Mittente.</param>
        /// <param name="e">Argomenti dell'evento.</param>
        private void on_saveOpenFileButton_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Highlight;

            //Saving
            saveOpenedFile();

            saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Default;
            // The button goes back to Default first and then ends hidden when nothing is left
            // unsaved.
            if (!isoLinesManager.FileModified)
                saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Hide; //Once the user saves the file, the panel hides the save button.

        }

        private void on_saveAsOpenFileButton_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            saveAsOpenFileButtonBar_.ButtonState = RCPButton.RCPButtonState.Highlight;

            //Save as from application directory, with a new name
            saveOpenedFileAs();

            saveAsOpenFileButtonBar_.ButtonState = RCPButton.RCPButtonState.Default;
        }

        /// <summary>
        /// Chiude il file aperto.
        /// </summary>
        /// <param name="sender">Mittente.</param>
        /// <param name="e">Argomenti dell'evento.</param>
        private void on_closeOpenFileButton_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            closeOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Highlight;

            // Modified lines are offered for saving before they are cleared, otherwise the edits
            // would be lost without a prompt.
            if (isoLinesManager.FileModified)
                AskUserToSaveFile();

            // The editor is emptied before the path is reset. The empty path then only hides
            // buttons and notifies listeners, without loading anything.
            isoLinesManager.ClearISOFile();

            //Clear the path.
            OpenISOFilePath = ""; //Fa scattare l'evento cambia file aperto.

            closeOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Default;
            saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Hide;
            saveAsOpenFileButtonBar_.ButtonState = RCPButton.RCPButtonState.Hide;



        }

        /// <summary>
        /// Vettorializa in Cad il listato aperto.
        /// </summary>
        /// <param name="sender">Mittente.</param>
        /// <param name="e">Argomenti dell'evento.</param>
        private void on_vectorialy_PressureRequested(object sender, RCPButton.PressureRequestEventArgs e)
        {
            // Validation is requested only when the listing has at least one line. An empty editor
            // does nothing.
            if (isoLinesManager.ISOLines.Count > 0)
            {
                validateISOFile();
                vectorialy_.Border.Dehighlight();
            }
                
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inizializza alcuni dati interni per l'istanza.
        /// </summary>
        /// <remarks>
        /// Abilita il double buffering, crea i controlli e imposta il percorso predefinito.
        /// </remarks>
        private void initializeData()
        {

            this.DoubleBuffered = true;

            // The controls exist only after this call. Anything touching isoLinesManager or the
            // buttons must come after it.
            InitializeComponent();

            #region Inizializzazioni varie

            //Inizializza interno.
            openFilePath_ = TpaIni.GetDirProduct() + "\\User";

            #endregion
        }

        /// <summary>
        /// Aggiorn l'interfaccia grafica secondo l'interactionmode.
        /// </summary>
        private void updateInteractionMode()
        {
            // Free enables everything, with save following the modified flag and save-as requiring
            // at least one line. PartiallyBound keeps only save and save-as. TotallyBound disables
            // every button.
            switch (isoLinesManager.Mode)
            {
                case InteractionMode.Free:
                    {
                        openFileFolderButton_.Enabled = true;

                        saveOpenFileButton_.Enabled = isoLinesManager.FileModified;

                        // The lines collection may be null here, and in that case save-as stays
                        // disabled.
                        if(isoLinesManager.ISOLines != null)
                            saveAsOpenFileButtonBar_.Enabled = isoLinesManager.ISOLines.Count > 0? true:false;
                        else
                            saveAsOpenFileButtonBar_.Enabled = false;

                        closeOpenFileButton_.Enabled = true;

                        vectorialy_.Enabled = true;

                        break;
                    }

                case InteractionMode.PartiallyBound:
                    {
                        
                        openFileFolderButton_.Enabled = false;

                        saveOpenFileButton_.Enabled = isoLinesManager.FileModified;

                        if(isoLinesManager.ISOLines != null)
                            saveAsOpenFileButtonBar_.Enabled = isoLinesManager.ISOLines.Count > 0 ? true : false;
                        else
                            saveAsOpenFileButtonBar_.Enabled = false;
                        
                        closeOpenFileButton_.Enabled = false;

                        vectorialy_.Enabled = false;

                        break;
                    }

                case InteractionMode.TotallyBound:
                    {

                        openFileFolderButton_.Enabled = false;

                        saveOpenFileButton_.Enabled = false;

                        saveAsOpenFileButtonBar_.Enabled = false;

                        closeOpenFileButton_.Enabled = false;

                        vectorialy_.Enabled = false;

                        break;
                    }
            }
        }

        /// <summary>
        /// Event trapper.
        /// </summary>
        /// <param name="sender">Mittente.</param>
        /// <param name="e">Argomenti dell'evento.</param>
        private void on_plcEditorChanged(object sender, ModifiedStateChangedEventArgs e)
        {
            // The save button tracks the editor's modified state on each change. Save-as needs at
            // least one line.
            saveOpenFileButton_.Enabled = e.CurrentModifiedState;
            saveAsOpenFileButtonBar_.Enabled = isoLinesManager.ISOLines.Count > 0;
        }

        #endregion

        #region Class Services

        /// <summary>
        /// Apre e carica il file del profilo CNC specificato.
        /// </summary>
        /// <remarks>
        /// Una volta aperto l'output dei dati, il risultato del listato viene visualizzato.
        /// </remarks>
        /// <param name="filePath">PLC file path.</param>
        public bool OpenISOFile(string filePath)
        {
            try
            {
                // An empty path loads nothing and only hides the save buttons. This is how closing
                // works: assigning "" to OpenISOFilePath ends up here.
                if (filePath.Length > 0)
                {
                    isoLinesManager.LoadISOFile(filePath);
                    saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Default;
                    saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Hide;
                    saveAsOpenFileButtonBar_.ButtonState = RCPButton.RCPButtonState.Default;
                }
                else
                {
                    saveOpenFileButton_.ButtonState = RCPButton.RCPButtonState.Hide;
                    saveAsOpenFileButtonBar_.ButtonState = RCPButton.RCPButtonState.Hide;


                }

                // The path and the file kind are stored only after LoadISOFile returns. A
                // FileNotFoundException from the load skips both and leaves them unchanged.
                openFilePath_ = filePath;

                // For an empty path Split yields one empty element, which falls to the default
                // branch, so the kind becomes text (0).
                currentFileSourceData = getCurrentUserMode(filePath);
            }
            catch (FileNotFoundException)
            {
                // Only FileNotFoundException is turned into false. Any other exception from the
                // load goes to the caller, and a null filePath fails on Length before the try can
                // help.
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Chiude e libera tutte le risorse utilizzate(BorderLines Collection, Siblings ecc...) 
        /// e apre una del file PLC specificato con tutte le nuove risorse.
        /// </summary>
        /// <remarks>
        /// Una volta aperto l'output dei dati, il risultato del listato viene visualizzato.
        /// La selezione viene rimossa: anche il collegamento a una linea di bordo selezionata
        /// viene rimossa.
        /// Inoltre ripulisce anche una proprieta' unica dell'istanza(rispetto alla classe base)
        /// cioe' il collegamento a una linea di bordo selezionata.
        /// Se l'apertura del file non riesce, anche il precedente file viene
        /// rilasciato e nessun altro file viene aperto.
        /// </remarks>
        /// <param name="filePath">PLC file path.</param>
        public bool ClearAndOpenISOFile(string filePath)
        {
            // The current file is released before the attempt, so if the open fails the editor is
            // left empty and no file is open.
            isoLinesManager.ClearISOFile();
            string oldPath = openFilePath_;
            bool open = OpenISOFile(filePath);
            if (open)
            {
                // The event is raised before openFilePath_ is reassigned, so listeners get the
                // stored path as the old value.
                openFilePath_ = oldPath;
                changedOpenISOFile(filePath);
                openFilePath_ = filePath;
            }
            return (open);
        }
        

        /// <summary>
        /// Aggiunge una linea ISO dopo la selezionata.
        /// </summary>
        /// <remarks>
        /// Se insertedLineText e' vuoto oppure non c'e' una linea/riga classificata "SELECTED",
        /// la nuova linea viene accodata in fondo.
        /// </remarks>
        /// <param name="insertedLineText">Testo da inserire nella nuova linea ISO.</param>
        /// <returns></returns>
        public bool AddIsoLineAfterSelected(string insertedLineText)
        {
            return (isoLinesManager.AddISOLineAfterSelected(insertedLineText));
        }

        /// <summary>
        /// Rimuove tutte le linee ISO.
        /// </summary>
        /// <returns></returns>
        public bool RemoveAllIsoLines()
        {
            // Any failure while clearing is reported as false instead of being thrown.
            try
            {
                isoLinesManager.ClearISOFile();
                return(true);
            }
            catch(Exception)
            {
                return(false);
            }
        }
        #endregion

        #region Events Definition

        [Category("ISO File Manager"),
        Description("Registrandovisi, permette di conoscere quando il file ISO aperto cambia.")]
        public event OpenISOFileChangeEventHandler OpenISOFileChanged
        {
            // Handlers are stored in a private delegate, so only this class can raise the event,
            // through changedOpenISOFile.
            add
            {
                openISOFileChanged_ += value;
            }

            remove
            {
                openISOFileChanged_ -= value;
            }
        }

        /// <summary>
        /// Triggherato quando il file ISO aperto cambia.
        /// </summary>
        private void changedOpenISOFile(string newOpenFilePath)
        {
            // With no subscribers no arguments are built. Subscribers run synchronously, before
            // the caller continues.
            if (openISOFileChanged_ != null)
            {
                OpenISOFileChangedEventArgs args = new OpenISOFileChangedEventArgs(openFilePath_, newOpenFilePath);
                openISOFileChanged_(this, args);
            }
        }

        [Category("ISO File Manager"),
        Description("Registrandovisi, permette di abilitare la validazione del listato ISO attuale")]
        public event ValidateISOFileEventHandler ValidateISOFile
        {
            add
            {
                validateISOFile_ += value;
            }

            remove
            {
                validateISOFile_ -= value;
            }
        }

        private void validateISOFile()
        {
            // Validation is only requested here. The actual work is done by whatever handlers are
            // registered.
            if (validateISOFile_ != null)
            {
                validateISOFile_(this, new EventArgs());
            }
        }

        #endregion

        #region Overrisides

        protected override void Dispose(bool disposing)
        {
            // Child controls are released by base.Dispose. Only the components container is
            // disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Components Definition

        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISOFileManager));
            this.isoLinesManager = new ISOLinesManager(onlyReadMode);
            this.leftButtonsPanel_ = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.saveAsOpenFileButtonBar_ = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.openFileFolderButton_ = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.closeOpenFileButton_ = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.saveOpenFileButton_ = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.editinLocationPanel_ = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.vectorialy_ = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.bufferPanel_ = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.on_server_openFile_ = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.leftButtonsPanel_.SuspendLayout();
            this.editinLocationPanel_.SuspendLayout();
            this.bufferPanel_.SuspendLayout();
            this.SuspendLayout();
            // 
            // isoLinesManager
            // 
            this.isoLinesManager.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.isoLinesManager.BackColor = System.Drawing.Color.Transparent;
            this.isoLinesManager.Location = new System.Drawing.Point(76, 3);
            this.isoLinesManager.Mode = InteractionMode.Free;
            this.isoLinesManager.Name = "isoLinesManager_";
            this.isoLinesManager.Size = new System.Drawing.Size(610, 466);
            this.isoLinesManager.TabIndex = 7;
            this.isoLinesManager.Usage = RalneVo.Base.UsageMode.Free;
            this.isoLinesManager.ModifiedStateChanged += new RalneVo.Base.ModifiedStateChangedEventHandler(this.on_plcEditorChanged);
            // 
            // leftButtonsPanel_
            // 
            this.leftButtonsPanel_.Background.Color1 = System.Drawing.Color.Gray;
            this.leftButtonsPanel_.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.leftButtonsPanel_.Controls.Add(this.saveAsOpenFileButtonBar_);
            this.leftButtonsPanel_.Controls.Add(this.openFileFolderButton_);
            this.leftButtonsPanel_.Controls.Add(this.closeOpenFileButton_);
            this.leftButtonsPanel_.Controls.Add(this.saveOpenFileButton_);
            this.leftButtonsPanel_.Location = new System.Drawing.Point(4, 6);
            this.leftButtonsPanel_.Name = "leftButtonsPanel_";
            this.leftButtonsPanel_.Padding = new System.Windows.Forms.Padding(2);
            this.leftButtonsPanel_.RoundedCornerRadiusOfCurvature = ((ushort)(5));
            this.leftButtonsPanel_.Size = new System.Drawing.Size(66, 251);
            this.leftButtonsPanel_.TabIndex = 6;
            // 
            // saveAsOpenFileButtonBar_
            // 
            this.saveAsOpenFileButtonBar_.Background.Color1 = System.Drawing.Color.DeepSkyBlue;
            this.saveAsOpenFileButtonBar_.Background.Color2 = System.Drawing.Color.DodgerBlue;
            this.saveAsOpenFileButtonBar_.Border.Width = ((ushort)(0));
            this.saveAsOpenFileButtonBar_.DirectClick = false;
            this.saveAsOpenFileButtonBar_.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph17;
            this.saveAsOpenFileButtonBar_.Location = new System.Drawing.Point(3, 127);
            this.saveAsOpenFileButtonBar_.Margin = new System.Windows.Forms.Padding(1);
            this.saveAsOpenFileButtonBar_.Name = "saveAsOpenFileButtonBar_";
            this.saveAsOpenFileButtonBar_.Padding = new System.Windows.Forms.Padding(2);
            this.saveAsOpenFileButtonBar_.PressedButtonImageReductionFactor = 0.9;
            this.saveAsOpenFileButtonBar_.Size = new System.Drawing.Size(60, 60);
            this.saveAsOpenFileButtonBar_.TabIndex = 2;
            this.saveAsOpenFileButtonBar_.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.on_saveAsOpenFileButton_PressureRequested);
            // 
            // openFileFolderButton_
            // 
            this.openFileFolderButton_.Background.Color1 = System.Drawing.Color.DeepSkyBlue;
            this.openFileFolderButton_.Background.Color2 = System.Drawing.Color.DodgerBlue;
            this.openFileFolderButton_.Border.Width = ((ushort)(0));
            this.openFileFolderButton_.DirectClick = false;
            this.openFileFolderButton_.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph10;
            this.openFileFolderButton_.Location = new System.Drawing.Point(3, 3);
            this.openFileFolderButton_.Margin = new System.Windows.Forms.Padding(1);
            this.openFileFolderButton_.Name = "openFileFolderButton_";
            this.openFileFolderButton_.Padding = new System.Windows.Forms.Padding(2);
            this.openFileFolderButton_.PressedButtonImageReductionFactor = 0.9;
            this.openFileFolderButton_.Size = new System.Drawing.Size(60, 60);
            this.openFileFolderButton_.TabIndex = 0;
            this.openFileFolderButton_.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.on_openFileFolderButton_PressureRequested);
            // 
            // closeOpenFileButton_
            // 
            this.closeOpenFileButton_.Background.Color1 = System.Drawing.Color.DeepSkyBlue;
            this.closeOpenFileButton_.Background.Color2 = System.Drawing.Color.DodgerBlue;
            this.closeOpenFileButton_.Border.Width = ((ushort)(0));
            this.closeOpenFileButton_.DirectClick = false;
            this.closeOpenFileButton_.Image = ((System.Drawing.Image)(resources.GetObject("closeOpenFileButton_.Image")));
            this.closeOpenFileButton_.Location = new System.Drawing.Point(2, 189);
            this.closeOpenFileButton_.Margin = new System.Windows.Forms.Padding(1);
            this.closeOpenFileButton_.Name = "closeOpenFileButton_";
            this.closeOpenFileButton_.Padding = new System.Windows.Forms.Padding(2);
            this.closeOpenFileButton_.PressedButtonImageReductionFactor = 0.9;
            this.closeOpenFileButton_.Size = new System.Drawing.Size(60, 60);
            this.closeOpenFileButton_.TabIndex = 2;
            this.closeOpenFileButton_.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.on_closeOpenFileButton_PressureRequested);
            // 
            // saveOpenFileButton_
            // 
            this.saveOpenFileButton_.Background.Color1 = System.Drawing.Color.DeepSkyBlue;
            this.saveOpenFileButton_.Background.Color2 = System.Drawing.Color.DodgerBlue;
            this.saveOpenFileButton_.Border.Width = ((ushort)(0));
            this.saveOpenFileButton_.DirectClick = false;
            this.saveOpenFileButton_.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph13;
            this.saveOpenFileButton_.Location = new System.Drawing.Point(3, 65);
            this.saveOpenFileButton_.Margin = new System.Windows.Forms.Padding(1);
            this.saveOpenFileButton_.Name = "saveOpenFileButton_";
            this.saveOpenFileButton_.Padding = new System.Windows.Forms.Padding(2);
            this.saveOpenFileButton_.PressedButtonImageReductionFactor = 0.9;
            this.saveOpenFileButton_.Size = new System.Drawing.Size(60, 60);
            this.saveOpenFileButton_.TabIndex = 1;
            this.saveOpenFileButton_.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.on_saveOpenFileButton_PressureRequested);
            // 
            // editinLocationPanel_
            // 
            this.editinLocationPanel_.Background.Color1 = System.Drawing.Color.Gray;
            this.editinLocationPanel_.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.editinLocationPanel_.Controls.Add(this.vectorialy_);
            this.editinLocationPanel_.Location = new System.Drawing.Point(4, 259);
            this.editinLocationPanel_.Name = "editinLocationPanel_";
            this.editinLocationPanel_.Padding = new System.Windows.Forms.Padding(2);
            this.editinLocationPanel_.RoundedCornerRadiusOfCurvature = ((ushort)(5));
            this.editinLocationPanel_.Size = new System.Drawing.Size(66, 67);
            this.editinLocationPanel_.TabIndex = 7;
            // 
            // vectorialy_
            // 
            this.vectorialy_.Background.Color1 = System.Drawing.Color.DeepSkyBlue;
            this.vectorialy_.Background.Color2 = System.Drawing.Color.DodgerBlue;
            this.vectorialy_.Border.Width = ((ushort)(0));
            this.vectorialy_.DirectClick = false;
            this.vectorialy_.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph07;
            this.vectorialy_.Location = new System.Drawing.Point(3, 3);
            this.vectorialy_.Margin = new System.Windows.Forms.Padding(1);
            this.vectorialy_.Name = "vectorialy_";
            this.vectorialy_.Padding = new System.Windows.Forms.Padding(2);
            this.vectorialy_.PressedButtonImageReductionFactor = 0.9;
            this.vectorialy_.Size = new System.Drawing.Size(60, 60);
            this.vectorialy_.TabIndex = 0;
            this.vectorialy_.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.on_vectorialy_PressureRequested);
            // 
            // bufferPanel_
            // 
            this.bufferPanel_.Background.Color1 = System.Drawing.Color.Gray;
            this.bufferPanel_.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.bufferPanel_.Controls.Add(this.on_server_openFile_);
            this.bufferPanel_.Location = new System.Drawing.Point(4, 398);
            this.bufferPanel_.Name = "bufferPanel_";
            this.bufferPanel_.Padding = new System.Windows.Forms.Padding(2);
            this.bufferPanel_.RoundedCornerRadiusOfCurvature = ((ushort)(5));
            this.bufferPanel_.Size = new System.Drawing.Size(66, 67);
            this.bufferPanel_.TabIndex = 8;
            this.bufferPanel_.Visible = false;
            // 
            // on_server_openFile_
            // 
            this.on_server_openFile_.Background.Color1 = System.Drawing.Color.DeepSkyBlue;
            this.on_server_openFile_.Background.Color2 = System.Drawing.Color.DodgerBlue;
            this.on_server_openFile_.Border.Width = ((ushort)(0));
            this.on_server_openFile_.DirectClick = false;
            this.on_server_openFile_.Image = ISOCNC.ISOFileManagement.Properties.Resources.ImageGlyph10;
            this.on_server_openFile_.Location = new System.Drawing.Point(3, 3);
            this.on_server_openFile_.Margin = new System.Windows.Forms.Padding(1);
            this.on_server_openFile_.Name = "on_server_openFile_";
            this.on_server_openFile_.Padding = new System.Windows.Forms.Padding(2);
            this.on_server_openFile_.PressedButtonImageReductionFactor = 0.9;
            this.on_server_openFile_.Size = new System.Drawing.Size(60, 60);
            this.on_server_openFile_.TabIndex = 0;
            this.on_server_openFile_.Visible = false;
            this.on_server_openFile_.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.on_server_openFile_PressureRequested);
            // 
            // ISOFileManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bufferPanel_);
            this.Controls.Add(this.editinLocationPanel_);
            this.Controls.Add(this.isoLinesManager);
            this.Controls.Add(this.leftButtonsPanel_);
            this.Name = "ISOFileManager";
            this.Size = new System.Drawing.Size(688, 468);
            this.leftButtonsPanel_.ResumeLayout(false);
            this.editinLocationPanel_.ResumeLayout(false);
            this.bufferPanel_.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Dichiarazione del contenitore di pulsanti verticali.
        /// </summary>
        private RalneVo.Base.RCPControls.RoundedCornersPanel leftButtonsPanel_;

        /// <summary>
        /// Pulsante per inserimento file.
        /// </summary>
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton openFileFolderButton_;

        /// <summary>
        /// Pulsante per salvataggio file.
        /// </summary>
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton saveOpenFileButton_;

        /// <summary>
        /// Pulsante per chiudere il file aperto.
        /// </summary>
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton closeOpenFileButton_;

        /// <summary>
        /// Dichiarazione del contenitore di pulsanti per modificare la struttura del listato ISO.
        /// </summary>
        private RalneVo.Base.RCPControls.RoundedCornersPanel editinLocationPanel_;

        /// <summary>
        /// Dichiarazione del contenitore del pulsante di apertura del file dal server frese.
        /// </summary>
        private RalneVo.Base.RCPControls.RoundedCornersPanel bufferPanel_;

        /// <summary>
        /// Pulsante per richiedere la validazione del listato ISO aperto.
        /// </summary>
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton vectorialy_;

        /// <summary>
        /// Pulsante per aprire un nuovo file ISO dal server Frese.
        /// </summary>
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton on_server_openFile_;

        /// <summary>
        /// Pulsante per operazione di salva con nome.
        /// </summary>
        private RalneVo.Base.RCPControls.Buttons.RCPImageButton saveAsOpenFileButtonBar_;

        /// <summary>
        /// Editor Iso file.
        /// </summary>
        private ISOLinesManager isoLinesManager;

        #endregion

    }
}
