using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using RalneVo.Base;
using RalneVo.Base.RCPControls;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.ClassLibraries;
using ParamEditor;
using ParameterEditor;
using ParamFiles;

namespace ISOCNC.Param
{
    /// <summary>
    /// Control principale del modulo di parametrazione dell'utensileria per le sedi ed utensili presenti nelle varie versioni del controllo numerico ISO.
    /// </summary>
    public class ISOOutfitPar : UserControl
    {
        #region Costanti private
        // nome del file di lingua per i testi a visualizzare
        static readonly string LANGUAGE_FILENAME = AppName.ISOCNC_PARAM + ".xlng";
        #endregion

        #region Variabili locali
        private ModuleIndex moduleIndex;
        private OutfitElement newTab;
        private ParamGridControl headsDataManager;
        private ParameterEditorControl toolsDataManager;
        private ParameterEditorControl toolHoldersDataManager;
        private TpaLanguage messages;
        private ParamFileStore dataManagerSettings;
        private HeadsList headsList;
        private ToolHoldersList toolHoldersList;
        private ToolsList toolsList;
        #endregion

        #region Property pubbliche in sola lettura
        /// <summary>
        /// Restituisce l'oggetto che gestisce i dati dei gruppi e delle teste visualizzati correntemente.
        /// </summary>
        /// <value>Riferimento ad un oggetto <c>HeadList</c> con le teste correntemente presenti nell'archivio della riga di dialogo.</value>
        public HeadsList Heads
        {
            get
            {
                // Created on first read and kept afterwards; the headsDataManager field must
                // already exist, so this getter throws until LoadDataFromOutfitFiles has run.
                // UpdateHeadsDataManager(GroupsList) replaces the cached list.
                if (headsList == null) headsList = new HeadsList(headsDataManager.GetFirstDialog());
                return headsList;
            }
        }

        /// <summary>
        /// Restituisce l'oggetto che gestisce i dati dei gruppi e dei portautensili visualizzati correntemente.
        /// </summary>
        /// <value>Riferimento ad un oggetto <c>ToolHolderList</c> con i portautensili correntemente presenti nell'archivio della riga di dialogo.</value>
        public ToolHoldersList ToolHolders
        {
            get
            {
                // Lazily wraps the tool-holder editor on first read; it needs
                // LoadDataFromOutfitFiles to have created the editor, and
                // UpdateToolHoldersDataManager(GroupsList) swaps in a new wrapper.
                if (toolHoldersList == null) toolHoldersList = new ToolHoldersList(toolHoldersDataManager);
                return toolHoldersList;
            }
        }

        /// <summary>
        /// Restituisce l'oggetto che gestisce i dati dei gruppi e degli utensili visualizzati correntemente.
        /// </summary>
        /// <value>Riferimento ad un oggetto <c>ToolList</c> con gli utensili correntemente presenti nell'archivio della riga di dialogo.</value>
        public ToolsList Tools
        {
            get
            {
                // Lazily wraps the tool editor on first read; it needs the editor from
                // LoadDataFromOutfitFiles, and UpdateToolsDataManager(GroupsList) replaces the
                // wrapper.
                if (toolsList == null) toolsList = new ToolsList(toolsDataManager);
                return toolsList;
            }
        }

        /// <summary>
        /// Restituisce l'oggetto che gestisce la lista dei gruppi di teste visualizzati correntemente.
        /// </summary>
        /// <value>Riferimento ad un oggetto <c>GroupsList</c> con i gruppi delle teste correntemente presenti nell'archivio della riga di dialogo.</value>
        public GroupsList HeadsGroups
        {
            get
            {
                return headsDataManager.GetGroups();
            }
        }

        /// <summary>
        /// Restituisce l'oggetto che gestisce la lista dei gruppi degli utensili visualizzati correntemente.
        /// </summary>
        /// <value>Riferimento ad un oggetto <c>GroupsList</c> con i gruppi degli utensili correntemente presenti nell'archivio della riga di dialogo.</value>
        public GroupsList ToolsGroups
        {
            get
            {
                return toolsDataManager.ParameterGroups;
            }
        }

        /// <summary>
        /// Restituisce l'oggetto che gestisce la lista dei gruppi dei portautensili visualizzati correntemente.
        /// </summary>
        /// <value>Riferimento ad un oggetto <c>GroupsList</c> con i gruppi dei portautensili correntemente presenti nell'archivio della riga di dialogo.</value>
        public GroupsList ToolHoldersGroups
        {
            get
            {
                return toolHoldersDataManager.ParameterGroups;
            }
        }
        
        /// <summary>
        /// Dice se le teste sono state modificate.
        /// </summary>
        /// <value>Restituisce <c>true</c> se lo stato delle teste utilizzate dalla riga di dialogo &egrave; stato modificato rispetto alla loro configurazione iniziale.</value>
        public bool IsHeadsDataManagerModified
        {
            get
            {
                return headsDataManager.HasChanges();
            }
        }

        /// <summary>
        /// Dice se i gruppi e gli utensili contenuti nell'archivio dei portautensili sono stati modificati.
        /// </summary>
        /// <value>Restituisce <c>true</c> se lo stato dell'archivio books utilizzato dalla riga di dialogo &egrave; stato modificato rispetto alla loro configurazione iniziale.</value>
        public bool IsToolHoldersDataManagerModified
        {
            get
            {
                return toolHoldersDataManager.IsDirty;
            }
        }

        /// <summary>
        /// Dice se i gruppi e gli utensili contenuti nell'archivio degli utensili sono stati modificati.
        /// </summary>
        /// <value>Restituisce <c>true</c> se lo stato dell'archivio books utilizzato dalla riga di dialogo &egrave; stato modificato rispetto alla loro configurazione iniziale.</value>
        public bool IsToolsDataManagerModified
        {
            get
            {
                return toolsDataManager.IsDirty;
            }
        }
        #endregion

        #region Prorieta' pubbliche
        /// <summary>
        /// Imposta o restituisce il tab corrente di parametrazione associato al valore espresso da <see cref="OutfitElement">OutfitElement</see>.
        /// </summary>
        /// <value>Restituisce il valore del tab al momento corrente.</value>
        public OutfitElement SelectedParamTab
        {
            get
            {
                return newTab;
            }
            set
            {
                // Assigning the current value does nothing, so the tab control is not asked to
                // reselect a tab it already shows.
                if (value == newTab) return;
                newTab = value;
                // The enum value is used directly as the tab index, so the order of OutfitElement
                // must match the order of the tabs.
                paramTabControl.SelectedTabIndex = (Int32)value;
            }
        }

        /// <summary>
        /// Imposta o restituisce lo stato di visualizzazione dei dati</summary>
        /// <value>Se assume il valore di <c>true</c> sono attivi i comandi per la modifica dei parametri, altrimenti il controllo risulter&agrave; non attivo con grafica oscurata.</value>
        public bool ReadOnly
        {
            get
            {
                // Reports read-only only when all three editors are locked; a mixed state reads as
                // false.
                return (toolsDataManager.IsLocked && toolHoldersDataManager.IsLocked && headsDataManager.IsReadOnly());
            }
            set
            {
                toolsDataManager.IsLocked = value;
                toolHoldersDataManager.IsLocked = value;
                headsDataManager.SetReadOnly(value);
            }
        }


        /// <summary>
        /// Imposta o restituisce lo stato di utilizzo dell'interfaccia grafica con mouse o con touchscreen.
        /// </summary>
        /// <value>Se assume il valore di <c>true</c> l'interfaccia grafica &egrave; costituita da pannelli e tooltips da attivare con mouse altrimenti viene scelto l'utilizzo da touchscreen.</value>
        public bool IsTouchScreen
        {
            get
            {
                // Only the tools editor is read back, on the assumption that the setter keeps all
                // three editors in step.
                return toolsDataManager.IsViewMode;
            }
            set
            {
                toolsDataManager.IsViewMode = value;
                toolHoldersDataManager.IsViewMode = value;
                // The heads grid has no view-mode flag, so the same value drives its keyboard
                // entry instead.
                headsDataManager.SetKeyboardEntryEnabled(value);
            }
        }

        /// <summary>
        /// Specifica il nuovo percorso di ricerca delle immagini associate agli utensili.
        /// </summary>
        public string ImageToolCustomRootPath
        {
            set
            {
                toolsDataManager.ExtraText = value;
            }
        }

        /// <summary>
        /// Specifica il nuovo percorso di ricerca delle immagini associate ai portautensili.
        /// </summary>
        public string ImageToolHolderCustomRootPath
        {
            set
            {
                toolHoldersDataManager.ExtraText = value;
            }
        }

        /// <summary>
        /// Specifica il nuovo percorso di ricerca delle icone associate agli utensili.
        /// </summary>
        public string IconToolCustomRootPath
        {
            set
            {
                toolsDataManager.CustomImageRoot = value;
            }
        }

        /// <summary>
        /// Specifica il nuovo percorso di ricerca delle icone associate ai portautensili.
        /// </summary>
        public string IconToolHolderCustomRootPath
        {
            set
            {
                toolHoldersDataManager.CustomImageRoot = value;
            }
        }
        #endregion

        #region Enum pubblici
        /// <summary>
        /// Specifica i vari tipi di dialog box.
        /// </summary>
        public enum ParametricType
        {
            /// <summary>
            /// Gestione delle teste.
            /// </summary>
            headsDataManager,
            /// <summary>
            /// Gestione dei portautensili.
            /// </summary>
            toolHoldersDataManager,
            /// <summary>
            /// Gestione degli utensili.
            /// </summary>
            toolsDataManager,
            eHead = headsDataManager,
            eToolHolder = toolHoldersDataManager,
            eTool = toolsDataManager,
            HeadParam = headsDataManager,
            GripperParam = toolHoldersDataManager,
            IndexerParam = toolsDataManager
        }
        #endregion

        #region Invocazioni a metodi interni
        private void SetDecimalSeparator()
        {
            // The current culture is cloned and changed, then set back on the thread, because the
            // culture returned by the thread may be read-only.
            System.Globalization.CultureInfo culture =
                (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = NumericFix.DecimalSeparator;
            //necessaria per far si' che l'utility visualizzi gli anni con quattro cifre.
            culture.NumberFormat.NumberGroupSeparator = "";
            // This affects every later number and date format on the calling thread, not only this
            // control.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
        #endregion

        /// <summary>
        /// Costruttore di default del <code>UserControl</code>.
        /// </summary>
        public ISOOutfitPar()
        {
            // This must run before any data is loaded or shown, so that every number is parsed and
            // printed with the module's decimal separator.
            SetDecimalSeparator();

            //chiamata necessaria per la finestra designer.
            //inizializzazione o la sostituzione delle variabili generate
            InitializeComponent();


            #region Creazione e configurazione dei dataManager
            #region Apertura del file di lingua LANGUAGE_FILENAME
            messages = new TpaLanguage();
            string filename = System.IO.Path.Combine(TpaIni.GetDirSystem(), LANGUAGE_FILENAME);
            try
            {
                messages.OpenRead(filename);
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing language file stops construction; the file name is appended so it can
                // be found.
                throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.fileNotFound) + ": " + filename);
            }
            catch (XmlException)
            {
                // A malformed language file also stops construction, with the same file-name
                // suffix.
                throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.xmlError) + ": " + filename);
            }
            #endregion

            #region Nomi usati per i tabs di parametrazione utensileria
            string tabName;
            tabName = messages.GetMessage(1);
            // GetMessage marks a missing entry with the "#err!" prefix, and in that case the
            // built-in resource text is used as the header instead.
            if (!tabName.StartsWith("#err!"))
                paramTabControl.SetHeaderText((int)OutfitElement.Head, tabName);
            else
            	paramTabControl.SetHeaderText((int)OutfitElement.Head, MessagesResourceManager.GetMessageOf(MessagesCodes.heads));
            
            tabName = messages.GetMessage(2);
            if (!tabName.StartsWith("#err!"))
            	paramTabControl.SetHeaderText((int)OutfitElement.ToolHolder, tabName);
            else
            	paramTabControl.SetHeaderText((int)OutfitElement.ToolHolder, MessagesResourceManager.GetMessageOf(MessagesCodes.toolHolders));
            
            tabName = messages.GetMessage(3);
            if (!tabName.StartsWith("#err!"))
            	paramTabControl.SetHeaderText((int)OutfitElement.Tool, tabName);
            else
            	paramTabControl.SetHeaderText((int)OutfitElement.Tool, MessagesResourceManager.GetMessageOf(MessagesCodes.tools));
            #endregion

			//Creo il gestore esterno per accedere ai dati xml di generazione delle teste,dei portautensili e degli utensili.
            dataManagerSettings = new ParamFileStore(messages);
            #endregion



        }
        #region Chiamate a metodi di inizializzazione e configurazione del controllo

        /// <summary>
        /// Inizializzazione e configurazione grafica delle teste.
        /// </summary>
        /// <param name="sz"></param>
        private void HeadSheetsInitialization(Size sz)
        {
            // Adding to SelectedTabPanel means the tab has to be selected first, so the grid ends
            // up in the heads page.
            paramTabControl.SelectedTabIndex = (Int32)OutfitElement.Head;

            GroupsList groupsList = dataManagerSettings.GetOrCreateFirstGroups();
            // The grid is built on groups that are read from the file, or created if the file has
            // none.
            headsDataManager = new ParamGridControl(groupsList);
            headsDataManager.Dock = DockStyle.Fill;
            headsDataManager.SetCurrentRow(0);
            headsDataManager.SetLanguage(messages);
            headsDataManager.LoadGrid();
            headsDataManager.SaveCmd += new ParamGridControl.SaveHandler(HeadsDataManager_SaveCmd);
            ((Control)paramTabControl.SelectedTabPanel).Controls.Add(headsDataManager);
        }

        /// <summary>
        /// Inizializzazione e configurazione grafica dei portautensili.
        /// </summary>
        /// <param name="sz"></param>
        private void ToolHolderSheetsInitialization(Size sz)
        {
            // The tool-holder tab is selected first so that the editor is added to its panel.
            paramTabControl.SelectedTabIndex = (Int32)OutfitElement.ToolHolder;

            GroupsList groupsList = dataManagerSettings.GetOrCreateSecondGroups();
            toolHoldersDataManager = new ParameterEditorControl((Int32)ParametricType.toolHoldersDataManager, groupsList);
            toolHoldersDataManager.Dock = DockStyle.Fill;
            // The value matches the ParametricType value passed to the constructor above.
            toolHoldersDataManager.ActiveIndex = 1;
            toolHoldersDataManager.Language = messages;
            toolHoldersDataManager.RebuildTree();
            toolHoldersDataManager.SaveCmd += new ParameterEditorControl.SaveHandler(ToolHoldersDataManger_SaveCmd);
            ((Control)paramTabControl.SelectedTabPanel).Controls.Add(toolHoldersDataManager);
        }

        /// <summary>
        /// Inizializzazione e configurazione grafica degli utensili.
        /// </summary>
        /// <param name="sz"></param>
        private void ToolSheetsInizialization(Size sz)
        {
            // The tools tab is selected first so that the editor is added to its panel.
            paramTabControl.SelectedTabIndex = (Int32)OutfitElement.Tool;

            GroupsList groupsList = dataManagerSettings.GetOrCreateThirdGroups();
            toolsDataManager = new ParameterEditorControl((Int32)ParametricType.toolsDataManager, groupsList);
            toolsDataManager.Dock = DockStyle.Fill;
            // The value matches the ParametricType value passed to the constructor above.
            toolsDataManager.ActiveIndex = 2;
            toolsDataManager.Language = messages;
            toolsDataManager.RebuildTree();
            toolsDataManager.SaveCmd += new ParameterEditorControl.SaveHandler(ToolsDataManager_SaveCmd);
            ((Control)paramTabControl.SelectedTabPanel).Controls.Add(toolsDataManager);
        }
        /// <summary>
        /// Inizializzazione e configurazione grafica dello specifico tab control con le schede di tab relative ai moduli di parametrazione.
        /// </summary>
        private void SheetsInitialization()
        {
            paramTabControl.Orientation = RCPTabControl.TabOrientation.Horizontal;
            paramTabControl.Dock = DockStyle.Fill;

            //salvo i valori correnti
            Size sz = new Size(paramTabControl.Size.Width, paramTabControl.Size.Height - paramTabControl.HeaderHeight - 3);
            // Each of the three initializers changes the selected tab, so the user's tab is saved
            // here and put back afterwards.
            int sel = paramTabControl.SelectedTabIndex;

            // The order heads, tool holders, tools matches the tab indices. Calling this a second
            // time would add a second set of editors to the panels.
            HeadSheetsInitialization(sz);
            ToolHolderSheetsInitialization(sz);
            ToolSheetsInizialization(sz);

            paramTabControl.SelectedTabIndex = sel;
            // The handler is attached only after the selection has been restored, so the tab
            // switches made during setup do not update newTab.
            paramTabControl.SelectedTabChanged += new RCPTabControl.SelectedTabChangedEventHandler(ParamTabControl_SelectedTabChanged);
        }
        #endregion

        #region Invocazioni pubbliche

        /// <summary>
        /// Carica i dati dai file dell'utensileria del modulo indicato e inizializza le schede di parametrazione.
        /// </summary>
        /// <param name="index"></param>
        public void LoadDataFromOutfitFiles(ModuleIndex index)
        {
            moduleIndex = index;
            // File paths must be resolved before SheetsInitialization, because the Get-or-Create
            // calls read those files.
            dataManagerSettings.ResolveFilePaths(moduleIndex);
            SheetsInitialization();
        }


        /// <summary>
        /// Abilita o disabilita il pulsante per la registrazione dei parametri delle teste.
        /// </summary>
        /// <param name="bEnable"></param>
        public void EnableHeadsDataManagerSaveButton(bool bEnable)
        {
            // The argument is passed on as is, so passing true enables saving in the grid.
            headsDataManager.SetSaveEnabled(bEnable);
        }

        /// <summary>
        /// Abilita o disabilita il pulsante per la registrazione dei parametri dei portautensili.
        /// </summary>
        /// <param name="bEnable"></param>
        public void EnableToolHoldersDataManagerSaveButton(bool bEnable)
        {
            // As for the heads grid: passing true turns saving on.
            toolHoldersDataManager.IsSaveAllowed = bEnable;
        }

        /// <summary>
        /// Abilita o disabilita il pulsante per la registrazione dei parametri degli utensili.
        /// </summary>
        /// <param name="bEnable"></param>
        public void EnableToolsDataManagerSaveButton(bool bEnable)
        {
            // As for the heads grid: passing true turns saving on.
            toolsDataManager.IsSaveAllowed = bEnable;
        }

        #region Metodi di update
        /// <summary>
        /// Aggiorna le teste visualizzate nella parametrazione presa dalla matrice dell'utensileria in uso.
        /// </summary>
        /// <param name="amTool"></param>
        public void UpdateHeadsDataManager(AlbyMatrix amTool)
        {
            headsDataManager.RefreshFromMatrix(amTool);
        }

        /// <summary>
        /// Aggiorna i portautensili visualizzati nella parametrazione presa dalla matrice dell'utensileria in uso.
        /// </summary>
        /// <param name="amTool"></param>
        public void UpdateToolHoldersDataManager(AlbyMatrix amTool)
        {
            toolHoldersDataManager.LoadValuesFromMatrix(amTool);
        }

        /// <summary>
        /// Aggiorna gli utensili visualizzati nella parametrazione presa dalla matrice dell'utensileria in uso.
        /// </summary>
        /// <param name="amTool"></param>
        public void UpdateToolsDataManager(AlbyMatrix amTool)
        {
            toolsDataManager.LoadValuesFromMatrix(amTool);
        }
        #endregion

        /// <summary>
        /// Ripristina il GUI delle teste, dei portautensili e degli utensili.
        /// </summary>
        public void ResetGUI()
        {
            headsDataManager.LoadGrid();
            toolHoldersDataManager.RebuildTree();
            // After the rebuild the editor buttons are turned off until the user acts again.
            toolHoldersDataManager.DisableAllButtons();
            toolsDataManager.RebuildTree();
            toolsDataManager.DisableAllButtons();
        }
        #endregion

        #region Metodi per la generazione della lista delle teste, portautensili e utensili.
        /// <summary>
        /// Aggiorna il dataManager delle teste per visualizzare i valori di parametrazione presi dall'utensileria in uso.
        /// </summary>
        /// <param name="groupsList"></param>
        public void UpdateHeadsDataManager(GroupsList groupsList)
        {
            headsDataManager.SetGroups(groupsList);
            headsDataManager.LoadGrid();
            // The old HeadsList points at the dialog of the previous groups, so it is replaced to
            // match the new ones.
            headsList = new HeadsList(headsDataManager.GetFirstDialog()); // forza la modifica delle teste
        }

        /// <summary>
        /// Aggiorna il dataManager dei portautensili per visualizzare i valori di parametrazione presi dall'utensileria in uso.
        /// </summary>
        /// <param name="groupsList"></param>
        public void UpdateToolHoldersDataManager(GroupsList groupsList)
        {
            toolHoldersDataManager.ParameterGroups = groupsList;
            toolHoldersDataManager.RebuildTree();
            // A fresh wrapper is made so that ToolHolders reflects the new groups.
            toolHoldersList = new ToolHoldersList(toolHoldersDataManager); // forza la modifica dei portautensili
        }

        /// <summary>
        /// Aggiorna il dataManager degli utensili per visualizzare i valori di parametrazione presi dall'utensileria in uso.
        /// </summary>
        /// <param name="groupsList"></param>
        public void UpdateToolsDataManager(GroupsList groupsList)
        {
            toolsDataManager.ParameterGroups = groupsList;
            toolsDataManager.RebuildTree();
            // A fresh wrapper is made so that Tools reflects the new groups.
            toolsList = new ToolsList(toolsDataManager); // forza la modifica degli utensili
        }
        #endregion

        #region Metodo per inviare i dati presenti nel controllo all'esterno fuori dalla riga di dialogo
        /// <summary>
        /// Aggiorna i parametri delle teste, portautensili e/o utensili.
        /// </summary>
        /// <param name="paramType"></param>
        public void UpdateOutfit(ParametricType paramType)
        {
        	// Nothing happens when there are no subscribers.
        	if(UpdateOutfitCmd != null)
            	UpdateOutfitCmd(paramType);
        }
        #endregion

        #region Gestori per i rispettivi pulsanti di "Salva"
        /// <summary>
        /// Salva il database delle teste ed esegue il metodo di Update.
        /// </summary>
        public void HeadsDataManager_SaveCmd()
        {
            // The groups are written to the file before listeners are told, so a listener that
            // reads the file sees the saved data.
            dataManagerSettings.SaveFirstGroups(headsDataManager.GetGroups());
            if(SaveOutfitCmd != null)
            	SaveOutfitCmd(ParametricType.headsDataManager);
        }

        /// <summary>
        /// Salva il database dei portautensili ed esegue il metodo di Update.
        /// </summary>
        public void ToolHoldersDataManger_SaveCmd()
        {
        	dataManagerSettings.SaveSecondGroups(toolHoldersDataManager.ParameterGroups);
            if(SaveOutfitCmd != null)
                SaveOutfitCmd(ParametricType.toolHoldersDataManager);
        }

		/// <summary>
		/// Salva il database degli utensili ed esegue il metodo di Update.
		/// </summary>
        public void ToolsDataManager_SaveCmd()
        {
            dataManagerSettings.SaveThirdGroups(toolsDataManager.ParameterGroups);
            if(SaveOutfitCmd != null)
            	SaveOutfitCmd(ParametricType.toolsDataManager);
        }
        #endregion

        #region Gestori di eventi classificati per tipologia di pulsanti di commento del pannello
        /// <summary>
        /// Cambia l'indice evidenziato in base al tab utilizzato dall'utente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParamTabControl_SelectedTabChanged(object sender, RCPTabControl.SelectedTabChangedEventArgs e)
        {
            newTab = (OutfitElement)(e.NewSelectedTabIndex);
        }

        /// <summary>
        /// Asks about each modified editor in the order heads, tool holders, tools. Yes saves the
        /// data, No reloads it from the file, and Cancel stops at once and returns false, so
        /// editors further on are not asked about. The return value is true only when no Cancel was
        /// chosen.
        /// </summary>
        private bool SaveCurrPages(bool cancel)
        {
            // Cancel is offered only when the caller can abort; the Validating handler passes
            // false.
            MessageBoxButtons msgButtons = cancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
            
            if (headsDataManager.HasChanges())
            {
                RCPMessageBox msgHead = new RCPMessageBox(
                	MessagesResourceManager.GetMessageOf(MessagesCodes.saveHeads),MessagesResourceManager.GetMessageOf(MessagesCodes.saveData),
                	msgButtons, MessageBoxIcon.Warning);
                DialogResult resHead = msgHead.ShowDialog();
                if (resHead == DialogResult.Yes)
                {
                    dataManagerSettings.SaveFirstGroups(headsDataManager.GetGroups());
                    // The grid is marked as saved so the question is not asked again on the next
                    // check.
                    headsDataManager.NotifySaved();
                    //Aggiorno per compatibilita'
                    if(SaveOutfitCmd != null)
                        SaveOutfitCmd(ParametricType.headsDataManager);
                }
                else if (resHead == DialogResult.Cancel)
                    return false;
                else
                {
                    // Answering No throws the edits away by reloading the groups from the file.
                    GroupsList gl = dataManagerSettings.GetOrCreateFirstGroups();
                    UpdateHeadsDataManager(gl);
                    headsDataManager.LoadGrid();
                }
            }
            if (toolHoldersDataManager.IsDirty)
            {
                RCPMessageBox msgToolHolder = new RCPMessageBox(
                	MessagesResourceManager.GetMessageOf(MessagesCodes.saveToolHolders) , MessagesResourceManager.GetMessageOf(MessagesCodes.saveData),
                	msgButtons, MessageBoxIcon.Warning);
                DialogResult resToolHolder = msgToolHolder.ShowDialog();
                if (resToolHolder == DialogResult.Yes)
                {
                    dataManagerSettings.SaveSecondGroups(toolHoldersDataManager.ParameterGroups);
                    // The editor is marked clean so IsDirty no longer asks for a save.
                    toolHoldersDataManager.CommitSave();
                    //Aggiorno le geometrie per compatibilita'
                    if(SaveOutfitCmd != null)
                        SaveOutfitCmd(ParametricType.toolHoldersDataManager);
                }
                else if (resToolHolder == DialogResult.Cancel)
                    return false;
                else
                {
                    // Answering No reloads the tool holders from the file and drops the edits.
                    GroupsList gl = dataManagerSettings.GetOrCreateSecondGroups();
                    UpdateToolHoldersDataManager(gl);
                    toolHoldersDataManager.RebuildTree();
                }
            }
            if (toolsDataManager.IsDirty)
            {
                RCPMessageBox msgTool = new RCPMessageBox(
                	MessagesResourceManager.GetMessageOf(MessagesCodes.saveTools), MessagesResourceManager.GetMessageOf(MessagesCodes.saveData),
                	msgButtons, MessageBoxIcon.Warning);
                DialogResult resTool = msgTool.ShowDialog();
                if (resTool == DialogResult.Yes)
                {
                    dataManagerSettings.SaveThirdGroups(toolsDataManager.ParameterGroups);
                    // The editor is marked clean after the save.
                    toolsDataManager.CommitSave();
                    //Aggiorno le geometrie per compatibilita'
                    if(SaveOutfitCmd != null)
                        SaveOutfitCmd(ParametricType.toolsDataManager);
                }
                else if (resTool == DialogResult.Cancel)
                    return false;
                else
                {
                    // Answering No reloads the tools from the file and drops the edits.
                    GroupsList gl = dataManagerSettings.GetOrCreateThirdGroups();
                    UpdateToolsDataManager(gl);
                    toolsDataManager.RebuildTree();
                }
            }
            return true;
        }
        #endregion

        #region Gestori di eventi per l'applicazione
        /// <summary>
        /// Salva i portautensili e/o gli utensili quando viene chiusa la finestra di parametrazione.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ISOOutfitPar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Focus stays on the control only if a question returns Cancel; with the YesNo buttons
            // used here, leaving goes ahead after each answer.
            if (SaveCurrPages(false) == false)
            {
                e.Cancel = true;
            }
        }


		private void ISOOUtfitPar_Resize(object sender, EventArgs e)
		{
			//salvo i valori correnti
            Size sz = new Size(paramTabControl.Size.Width, paramTabControl.Size.Height - paramTabControl.HeaderHeight - 3);
            // Resize can fire during InitializeComponent, before LoadDataFromOutfitFiles has
            // created the editor.
            if (toolHoldersDataManager != null)
                toolHoldersDataManager.UpdateAutoScroll(sz);
		}

        #endregion

        #region Standard code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Standard code

        #region Inizializzazione del controllo da parte del Designer
        private System.ComponentModel.IContainer components = null;
		private RalneVo.Base.RCPControls.RCPTabControl paramTabControl;

        /// <summary>
        /// Metodo di inizializzazione del controllo e dei relativi componenti
        /// inseriti nel pannello.
        /// </summary>
        private void InitializeComponent()
        {
        	this.paramTabControl = new RalneVo.Base.RCPControls.RCPTabControl();
        	this.SuspendLayout();
        	// 
        	// paramTabControl
        	// 
        	this.paramTabControl.HeaderHeight = 40;
        	this.paramTabControl.Location = new System.Drawing.Point(0, 0);
        	this.paramTabControl.Name = "paramTabControl";
        	this.paramTabControl.Orientation = RalneVo.Base.RCPControls.RCPTabControl.TabOrientation.Horizontal;
        	this.paramTabControl.PrimaryActiveColor = System.Drawing.Color.Gray;
        	this.paramTabControl.PrimaryInactiveColor = System.Drawing.Color.Black;
        	this.paramTabControl.SecondaryActiveColor = System.Drawing.Color.LightGray;
        	this.paramTabControl.SecondaryInactiveColor = System.Drawing.Color.DarkGray;
        	this.paramTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.paramTabControl.TabIndex = 0;
        	this.paramTabControl.TabsCount = ((ushort)(3));
        	// 
        	// ISOOutfitPar
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.paramTabControl);
        	this.MinimumSize = new System.Drawing.Size(735, 325);
        	this.Name = "ISOOutfitPar";
        	this.Size = new System.Drawing.Size(735, 430);
        	this.Validating += new System.ComponentModel.CancelEventHandler(this.ISOOutfitPar_Validating);
        	this.SizeChanged += new EventHandler((this.ISOOUtfitPar_Resize));
        	this.ResumeLayout(false);
        }
        #endregion

		#region Eventi
        /// <summary>
        /// Aggiorna gli utensili.
        /// </summary>
        public delegate void SaveOutfitCmdEventHandler(ParametricType paramType);
		/// <summary>
		/// Aggiorna gli utensili.
		/// </summary>
		public event SaveOutfitCmdEventHandler SaveOutfitCmd;
		/// <summary>
		/// Aggiorna gli utensili.
		/// </summary>
		public delegate void UpdateOutfitCmdEventHandler(ParametricType paramType);
		/// <summary>
		/// Aggiorna gli utensili.
		/// </summary>
		public event UpdateOutfitCmdEventHandler UpdateOutfitCmd;
        #endregion
    }
}
