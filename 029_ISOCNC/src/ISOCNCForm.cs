/*
 * Loads and shuts down the main form's runtime dependencies; this part of the partial class holds
 * the loading helpers and the exit routine. Each helper creates or checks one dependency: the
 * AlbyApplication object, the TpaPass access object, the XML configuration, the axes
 * Configuration, and the ISOFlux for the current mode. A helper reports failure either by
 * returning false with a localized message in its ref string, or by throwing a plain Exception
 * whose text is already localized. The helpers share state through fields: SetAppInfo stores the
 * product name and startup path that OpenConfigFile and the flux creation read later, and
 * CreateISOFluxForCurrentMode reads configFile, configuration and, in Debug mode,
 * actionsConsumerSettings. AppExit runs the reverse path: it writes state to the registry first,
 * then detaches handlers and disposes each resource.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

using UBQManagement;

using RalneVo.Base;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.RegistryManagement;
using RalneVo.Base.AccessLevelManagement;

using ISOCNC.ConfigXML;

using ISOCNC.Param;
using ISOCNC.ISOFileManagement;
using ISOCNC.Remoting;
using ISOCNC.ISO.Axes;
using ISOCNC.ISOFluxes;
using ISOCNC.ISO;
using static ISOCNC.ISO.ActionsConsumer;
using ISOCNC.Controls;
using ISOCNC.Controls.Albatros;

using RalneVo.HandWheel;

namespace ISOCNC
{
	public partial class ISOCNCForm : Form
	{
		#region Campi privati di remoting

		private PerformanceTracer performanceTracer;
		private IpcServerChannel serverChannel;
		private string serverURI;
		private bool serverActive;
		private ObjRef internalRef;
		/// <summary>
		/// Remoting server object; AppExit detaches its six event handlers before stopping it, and
		/// CreateISOFluxForCurrentMode passes its current reference to the FWManaged flux.
		/// </summary>
		private Remoting_Server isocnc_server;
		/// <summary>
		/// This timer, remotingLifetime and _remLifetime_Timer are each stopped, disabled, unhooked
		/// from their Tick handler and disposed in AppExit, so none of their handlers can run
		/// during shutdown.
		/// </summary>
		private System.Windows.Forms.Timer activateRemoteClientCommand;
		private System.Windows.Forms.Timer remotingLifetime;
		private object rem_EventArgument;
		private Remoting_Server _remClientObj;
		private EventProxyManager _eventProxy_RemClientObj;
		private IpcChannel _remIPCChannel;
		private System.Windows.Forms.Timer _remLifetime_Timer;
		private ulong _remClientObj_LifetimeCount;
		private System.Windows.Forms.Timer _remClientStartTimer;
		private bool debugRemotingCommand;
		private StreamWriter _debugRemotingFile;
		private string _debugRemotingFilePath;

		#endregion Campi privati di remoting

		//	Costanti private
		#region Costanti private

		//Nome della libreria ISO
		private static string ISOLibraryName = "ISOLibrary";
		// Numero del modulo CncPRINEFEN
		private ushort _CncTPA_ModuleNumber=1; // NB mettere qua il default se non compare nessun argomento nel comando.
		#endregion Costanti private		

		#region Campi privati

		private FormMenuManager formManager;
		private ISOCNCRegistryManager isocncRegistryManager;
		/// <summary>
		/// Selects the branch taken by VerifyAlbatrosBasicProperties, CreateISOFluxForCurrentMode
		/// and GetActionsConsumerSettingsForCurrentMode; only Debug and FWManaged lead to a flux,
		/// and any other value raises NotSupportedException.
		/// </summary>
		private ISOCNCForm.ISOCNCMode isocncMode;
		private string applicationProductName;
		private string applicationStartupPath;
		/// <summary>
		/// Set by OpenConfigFile; it is null until that call succeeds, which is why AppExit tests
		/// it before reading the handwheel setting.
		/// </summary>
		private ISOCNCConfigFile configFile;
		/// <summary>
		/// Created by InstantiateAlbatros and left unchanged if construction throws; its window is
		/// hidden by VerifyAlbatrosBasicProperties and made visible again in AppExit before Quit.
		/// </summary>
		private AlbyApplication albatros;
		/// <summary>
		/// Its AccessLevelChanged handler is attached only after successful construction in
		/// IstantiatePrinefenPass and detached in AppExit.
		/// </summary>
		private TpaPass prinefenPass;
		private ISOCNCForm.MFAVisible visibleInMFA;
		private bool isoOutfitPar_Selectable;
		private ISOFileManager isoFileManager;
		private ISOOutfitPar isoOutfitPar;
		private ISOOutfitPar isoOutfitParClone;
		private ISOCNCForm.ISODataSourceComponents isoDSCs;
		private MDIControl mdiControl;
		/// <summary>
		/// Built by ConnectToISOAxesRecordsLists from the XML axes configuration, the
		/// AlbyApplication configuration and the application settings.
		/// </summary>
		private ISOCNC.ISO.Axes.Configuration configuration;
		/// <summary>
		/// Holds a DebugISOFlux or an FWManagedISOFlux depending on isocncMode; AppExit tests for
		/// FWManagedISOFlux before touching its GPL variables.
		/// </summary>
		private ISOFlux isoFlux;
		/// <summary>
		/// Null in FWManaged mode; in Debug mode it holds the settings chosen in
		/// DebugModeSettingsForm and is cast to the debug file creator settings type.
		/// </summary>
		private ActionsConsumerSettings actionsConsumerSettings;
		private BuilderLogo manufacturerImageControl;
		private bool debugCompiledMacros;
		private bool debugMacrosInstruction;
		private ISOCNCForm.ISOCNCIconState update_ISOCNC_Icon_State;
		private bool isocnc_loaded;
		private System.Windows.Forms.Timer isocnc_Loading_Timer;
		private SynopticForm _SynopticForm;
		private Type synopticType;
		private object synoptic;
		/// <summary>
		/// Closed in AppExit only when the configuration enables the wireless handwheel.
		/// </summary>
		private HandWheelHandler hwHandler;
		private IPC _Ipc;

		#endregion Campi privati

		#region Componenti grafici

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel TopPanel;
		private System.Windows.Forms.Panel RightPanel;
		private System.Windows.Forms.Panel FillPanel;
		private System.Windows.Forms.Panel RightBottomPanel;
		private System.Windows.Forms.Panel RightFillPanel;
		private System.Windows.Forms.Panel FillBottomPanel;
		private System.Windows.Forms.Panel FillFillPanel;
		private System.Windows.Forms.Panel TopRightPanel;
		private System.Windows.Forms.Panel TopLeftPanel;
		private System.Windows.Forms.Panel TopFillPanel;
		private System.Windows.Forms.Panel FillBottomFillPanel;
		private System.Windows.Forms.Panel FillBottomLeftPanel;
		private System.Windows.Forms.Panel FillFillFillPanel;
		private System.Windows.Forms.Panel FillFillBottomPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel customButtonsToolbarPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel prinefenLogoPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel builderLogoPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel coordinatesVisualizerPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel machineStatusVisualizerPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel multiFunctionsAreaPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel alarmsHandlerBarPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel ssesmsButtonsPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel setPointButtonPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel sseButtonsPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel stepButtonPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel pendingButtonPanel;
		private RalneVo.Base.RCPControls.RoundedCornersPanel selectorsTolbarPanel;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnSetPoint;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnStart;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnStop;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnEnd;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnStep;
		private RalneVo.Base.RCPControls.Buttons.RCPImageButton btnPending;
		private ISOCNCForm.SSSESButtons sssesButtons;
		private AlbatrosToolbar albatrosToolbar;
		private System.Windows.Forms.PictureBox pbPrinefenLogo;
		private RalneVo.Base.RCPControls.RCPTabControl multiFunctionsTab;
		private CoordinatesVisualizer coordinatesVisualizer;
		private MachineStatusVisualizer machineStatusVisualizer;
		private AlarmsHandlerBar alarmsHandlerBar;
		private CustomButtonsToolbar customButtonsToolbar;
		private SelectorsToolbar selectorsToolbar;
		private ISOCNCForm.VisualizationAndInteractionComponenents vaics;
		private SelectorsToolbar selectorsToolbar2;
		private ISOCNCForm.OutfitParStateDelegate delegateOutfitParState;
		private ISOCNCForm.TabPagesVisibleDelegate delegateTabPagesVisible;

		#endregion Componenti grafici

		#region metodi privati di caricamento

		/// <summary>
		/// Prepara la chiusura dell'applicazione
		/// </summary>
		/// <param name="closeReason">Motivo della chiusura</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AppExit(CloseReason closeReason)
		{
			// The running flag is cleared before anything is saved or disposed, while isoFlux
			// still exists; after isoFlux is disposed further down, this variable can no longer be
			// reached. The type test skips a null isoFlux and an isoFlux of another concrete
			// type, such as DebugISOFlux.
			if ((isoFlux is FWManagedISOFlux) && (((FWManagedISOFlux)isoFlux).VariablesAndFunctions != null) && (((FWManagedISOFlux)isoFlux).VariablesAndFunctions.ISOCNC_RunningGPLVariable != null))
			{
				((FWManagedISOFlux)isoFlux).VariablesAndFunctions.ISOCNC_RunningGPLVariable.Value = 0;
			}
			
			//Salvamento su registro degli ISOFile aperti
			isocncRegistryManager.SaveCurrentOpenISOFilesToRegistry();
			//Salvamento su registro dei dati di applicazione
			isocncRegistryManager.SaveClosingConditionsToRegistry(closeReason, DateTime.Now);
			// All registry saves run before any component is disposed, so they read the form's
			// state while it is still complete.
			isocncRegistryManager.SaveGUIConfgigurationToRegistry();
            isocncRegistryManager.SaveCurrentISOCNCModeToRegistry();
            isocncRegistryManager.SaveCurrentVisibleInMFAToRegistry();
            isocncRegistryManager.SaveCurrentVisibleInOutfitParamToRegistry();
			isocncRegistryManager.SaveCurrentRegistersIndexToRegistry();


			// Each toolbar is disposed and set to null, so a repeated call skips it.
			if (selectorsToolbar != null)
			{
				selectorsToolbar.Dispose();
				selectorsToolbar = null;
			}

			if (selectorsToolbar2 != null)
			{
				selectorsToolbar2.Dispose();
				selectorsToolbar2 = null;
			}

			// The alarm bar handlers are detached before Dispose; unlike the other components,
			// alarmsHandlerBar is not null-checked, so it must exist when AppExit runs.
			alarmsHandlerBar.AHB_AlarmAdditionNotified -= new ISOCNC.Controls.AlarmsHandlerBar.AHB_AlarmAdditionNotifiedHandler(this.alarmsHandlerBar_AHB_AlarmAdditionNotified);
			alarmsHandlerBar.AHB_AlarmDeletionNotified -= new ISOCNC.Controls.AlarmsHandlerBar.AHB_AlarmDeletionNotifiedHandler(this.alarmsHandlerBar_AHB_AlarmDeletionNotified);
			alarmsHandlerBar.Dispose();

			if (isoFlux != null)
			{
				isoFlux.Dispose();
				isoFlux = null;
			}

			if (isoFileManager != null)
			{
				// A modified ISO file triggers the save prompt before disposal; the prompt blocks
				// shutdown until the user answers.
				if (isoFileManager.FileModified)
				{
					isoFileManager.AskUserToSaveFile();
				}
				isoFileManager.Dispose();
				isoFileManager = null;
			}

			if (isoOutfitPar != null)
			{
				try
				{
					// Each of the three data managers is saved only when its list and group list
					// exist and it reports changes, e.g. modified tools with null ToolsGroups are
					// not saved.
					if (isoOutfitPar.Heads != null && isoOutfitPar.HeadsGroups != null && isoOutfitPar.IsHeadsDataManagerModified )
					{
						isoOutfitPar.HeadsDataManager_SaveCmd();
					}
					if (isoOutfitPar.ToolHolders != null && isoOutfitPar.ToolHoldersGroups != null && isoOutfitPar.IsToolHoldersDataManagerModified)
					{
						isoOutfitPar.ToolHoldersDataManger_SaveCmd();
					}
					if (isoOutfitPar.Tools != null && isoOutfitPar.ToolsGroups != null && isoOutfitPar.IsToolsDataManagerModified)
					{
						isoOutfitPar.ToolsDataManager_SaveCmd();
					}

					// The outfit parameters are disposed on both paths, so an exception from a
					// save skips the saves that follow it but not the Dispose.
					isoOutfitPar.Dispose();
					isoOutfitPar = null;
				}
				catch
				{
					isoOutfitPar.Dispose();
					isoOutfitPar = null;
				}
			}

			if (prinefenPass != null)
			{
				prinefenPass.AccessLevelChanged -= new RalneVo.Base.AccessLevelManagement.TpaPass.AccessLevelChangeEventHandler(tpaPass_AccessLevelChanged);
				prinefenPass = null;
			}

			if (albatrosToolbar != null)
			{
				albatrosToolbar.AlbyPressed -= new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.albatrosToolbar_AlbyPressed);
				albatrosToolbar.AlbyReleased -= new RalneVo.Base.RCPControls.Buttons.RCPButton.ReleaseRequestEventHandler(this.albatrosToolbar_AlbyReleased);
				albatrosToolbar.AlbySynPressed -= new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.albatrosToolbar_AlbySynPressed);
				albatrosToolbar.AlbySynReleased -= new RalneVo.Base.RCPControls.Buttons.RCPButton.ReleaseRequestEventHandler(this.albatrosToolbar_AlbySynReleased);
				albatrosToolbar.Dispose();
				albatrosToolbar = null;
			}

			if (albatros != null)
			{
				// The window hidden at startup is made visible again before Quit.
				if (albatros.AppWindow.Visible == false)
				{
					albatros.AppWindow.Visible = true;
				}
				albatros.Quit();
			}
					
			// Stop and Enabled=false both halt the timer; the Tick handler is then removed before
			// Dispose.
			if (_remLifetime_Timer != null)
			{
				_remLifetime_Timer.Stop();
				_remLifetime_Timer.Enabled = false;
				_remLifetime_Timer.Tick -= new EventHandler(remotingLifetime_Timer_Tick);
				_remLifetime_Timer.Dispose();
				_remLifetime_Timer = null;
			}
						
			if (activateRemoteClientCommand != null)
			{
				activateRemoteClientCommand.Stop();
				activateRemoteClientCommand.Enabled = false;
				activateRemoteClientCommand.Tick -= new EventHandler(Remoting_ActivateCommand_Tick);
				activateRemoteClientCommand.Dispose();
				activateRemoteClientCommand = null;
			}

			if (remotingLifetime != null)
			{
				remotingLifetime.Stop();
				remotingLifetime.Enabled = false;
				remotingLifetime.Tick -= new EventHandler(Remoting_RemotingLifetime_Tick);
				remotingLifetime.Dispose();
				remotingLifetime = null;
			}
						
			if (isocnc_server != null)
			{
				// With the handlers detached first, requests that arrive while StopServer runs
				// raise events that no longer reach this form.
				isocnc_server.ClientConnectDisconnect -= new OnClientConnectDisconnectEventHandler(RemoteObject_ClientConnectDisconnect);
				isocnc_server.CommandRequested -= new CommandRequestedEventHandler(RemoteObject_CommandRequested);
				isocnc_server.MDIManagement -= new MDIManagementEventHandler(RemoteObject_MDIManagement);
				isocnc_server.ISOCNCVisible -= new ISOCNCVisibleEventHandler(RemoteObject_ISOCNCVisible);
				isocnc_server.VariableCommandRequested -= new VariableCommandRequestedEventHandler(RemoteObject_VariableCommandRequested);
				isocnc_server.ProgramAction -= new ProgramActionEventHandler(RemoteObject_ProgramAction);
					StopServer();
				isocnc_server = null;

			}

			if (_SynopticForm != null)
			{
				_SynopticForm.Dispose();
				_SynopticForm = null;
			}

			// Short-circuit evaluation keeps configFile from being dereferenced when it was never
			// loaded.
			if ((configFile != null) && configFile.AppConfiguration.PRINEFENWirelessHandwheel && (hwHandler != null))
			{
				hwHandler.Close();
			}

			if (_Ipc != null)
			{
                // The OpenSynPage handler is removed before the IPC object is disposed.
                _Ipc.OpenSynPage -= new IPC.OpenSynPageEventHandler(_IPC_OpenSynPage);
				_Ipc.Dispose();
			}
		}

		/// <summary>
		/// Istanzia l'oggetto AlbyApplication
		/// </summary>
		/// <param name="error">Messaggio d'errore se l'istanziamento di Albatros non riesce</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool InstantiateAlbatros(ref string error)
		{
			// On success error is left unchanged; on failure albatros keeps its previous value
			// because the assignment never happens.
			try
			{// Istanzio l'oggetto Albatros
				albatros = new AlbyApplication();
			}
			catch (FileNotFoundException)
			{
				// A missing file yields a two-part message (start failure, then not found); any
				// other exception yields the single not-initialized message.
				error = MessagesResourceManager.GetMessageOf(MessagesCodes.albyStart) + IOConstParam.END_OF_LINE + MessagesResourceManager.GetMessageOf(MessagesCodes.albyNotFound);
				return false;
			}
			catch (Exception)
			{
				error = MessagesResourceManager.GetMessageOf(MessagesCodes.albyNotInitialized);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Verifica che in Albatros sia configurato almeno un modulo e che, in modalità FWManaged, Albatros non sia in stato offline; poi ne nasconde la finestra
		/// </summary>
		/// <param name="error"> Messaggio d'errore se si verificano condizioni di albatros non atte all'avvio</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool VerifyAlbatrosBasicProperties(ref string error)
		{
			// An empty module list is rejected here; SearchISOLibrary indexes Modules[0] and would
			// fail on an empty list.
			if (albatros.Configuration.Modules.Count == 0)
			{
				error = MessagesResourceManager.GetMessageOf(MessagesCodes.albyRequirementsVerify) + IOConstParam.END_OF_LINE + MessagesResourceManager.GetMessageOf(MessagesCodes.noOneConfiguredAlbyModule);
				return false;
			}

			// The offline check applies only to FWManaged mode, so Debug mode accepts an offline
			// AlbyApplication.
			if (isocncMode == ISOCNCForm.ISOCNCMode.FWManaged && albatros.UseMode == AlbyApplication.AlbyUseMode.Offline)
			{// Verifica On/Off line
				error = MessagesResourceManager.GetMessageOf(MessagesCodes.albyRequirementsVerify) + IOConstParam.END_OF_LINE + MessagesResourceManager.GetMessageOf(MessagesCodes.albyOffline);
				return false;
			}
	
			//Setto la visibilità/invisibilità dell'applicazione Albatros
			albatros.AppWindow.Visible = false;

			return true;
		}

		/// <summary>
		/// Instanzia l'oggetto PrinefenPass
		/// </summary>
		/// <param name="error">Messaggio d'errore se si verificano condizioni non atte all'avvio di TPAPAss</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IstantiatePrinefenPass(ref string error)
		{
			// Mirrors InstantiateAlbatros: a missing file gives a two-part message, any other
			// exception the not-initialized message.
			try
			{// Istanzio l'oggetto PrinefenPass
				prinefenPass = new TpaPass();
			}
			catch (FileNotFoundException)
			{
				error = MessagesResourceManager.GetMessageOf(MessagesCodes.tpapassStart) + IOConstParam.END_OF_LINE + MessagesResourceManager.GetMessageOf(MessagesCodes.tpapassNotFound);
				return false;
			}
			catch (Exception)
			{
				error = MessagesResourceManager.GetMessageOf(MessagesCodes.tpapassNotInitialized);
				return false;
			}
			// Subscribing only after construction succeeds keeps the subscription paired with the
			// detach in AppExit.
			prinefenPass.AccessLevelChanged += new RalneVo.Base.AccessLevelManagement.TpaPass.AccessLevelChangeEventHandler(tpaPass_AccessLevelChanged);
			return true;
		}

		/// <summary>
		/// Connette le liste del file di configurazione ISOCNC Axes con le ActuatorRecordList di Albatros. Lancia un'eccezione se i valori relativi non corrispondono.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool ConnectToISOAxesRecordsLists()
		{
			// The Configuration constructor performs the cross-check between both axis lists; this
			// method returns true or throws, and never returns false.
			try
			{
				configuration = new Configuration(configFile.AlbyConfiguration, albatros.Configuration, configFile.AppConfiguration);
			}
			catch (ISOCNC.ISO.Axes.ISOAxesRecord.AxesConfigurationException ex)
			{
				#region GestioneErrori
				string errorMessage;

				errorMessage = MessagesResourceManager.GetMessageOf(MessagesCodes.albyISOAxesSearch) + IOConstParam.END_OF_LINE;

				// A rotary-axis unit mismatch wrapped inside the exception gets a dedicated
				// message; any other inner cause contributes its own Message text.
				if (ex.InnerException is ISOCNC.ISO.Axes.RotaryISOAxesRecord.InconsistentUnitsException)
				{					
					errorMessage += MessagesResourceManager.GetMessageOf(MessagesCodes.albyISOAxesUnitsNotConsistent);
				}
				else
				{
					errorMessage += ex.InnerException.Message;	
				}

				throw new Exception(errorMessage, ex);
				#endregion GestioneErrori
			}
			catch (ISOCNC.ISO.Axes.ISOAxesRecordException ex)
			{
				#region GestioneErrori
				string errorMessage = "";

				// Each recognised ProblemOrigin appends the concerned axis after the localized
				// text; an unrecognised one rethrows with an empty message but keeps ex as the
				// inner exception.
				if (ex.ProblemOrigin == ISOAxesRecordException.Problem.InconsistentData)
				{
					errorMessage = MessagesResourceManager.GetMessageOf(MessagesCodes.albyISOAxesTryToCalibrateInconsistentAxis)
									+ IOConstParam.END_OF_LINE
									+ ex.ConcernedAxis.ToString();
					throw new Exception(errorMessage, ex);
				}
				else if (ex.ProblemOrigin == ISOAxesRecordException.Problem.NotLinked)
				{
					errorMessage = MessagesResourceManager.GetMessageOf(MessagesCodes.albyISOAxesLinksNotExhaustive)
									+ IOConstParam.END_OF_LINE
									+ ex.ConcernedAxis.ToString();
					throw new Exception(errorMessage, ex);
				}
				else if (ex.ProblemOrigin == ISOAxesRecordException.Problem.MissingAlbyData)
				{
					errorMessage = MessagesResourceManager.GetMessageOf(MessagesCodes.albyISOAxesMissingDataInAlbatros)
									+ IOConstParam.END_OF_LINE
									+ ex.ConcernedAxis.ToString();
					throw new Exception(errorMessage, ex);
				}
				else if (ex.ProblemOrigin == ISOAxesRecordException.Problem.UnauthorizedAlbyData)
				{
					errorMessage = MessagesResourceManager.GetMessageOf(MessagesCodes.albyISOAxesUnauthorizedDataInAlbatros)
									+ IOConstParam.END_OF_LINE
									+ ex.ConcernedAxis.ToString();
					throw new Exception(errorMessage, ex);
				}
				else
				{
					throw new Exception(errorMessage, ex);
				}
				#endregion GestioneErrori
			}
			return true;
		}

		/// <summary>
		/// Cerca la ISOLibrary tra i sottogruppi del gruppo attuatori del modulo CncPRINEFEN
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SearchISOLibrary()
		{
			// Only the first module is searched, and the name comparisons ignore case.
			foreach (AlbyGroup grp in albatros.Configuration.Modules[0].Groups)
			{
				if (string.Compare(grp.Name, UBQManager.GROUP_NAME_ACTUATORS, true) == 0)
				{
					foreach (AlbySubGroup subGrp in grp.SubGroups)
					{
						if (string.Compare(subGrp.Name, ISOLibraryName, true ) == 0)
						{
							return true;
						}
					}
					// The loop stops after the first group named as the actuators group, whether
					// or not the library was found in it.
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// Crea l'ISOFlux
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool CreateISOFluxForCurrentMode()
		{
			// The data bundle is built before the try block from isoDSCs, vaics and sssesButtons,
			// which are read at this point.
			ISOFlux.ISOFluxData isoFluxData = new ISOFlux.ISOFluxData(isoDSCs, vaics, sssesButtons);
			try
			{
				if (isocncMode == ISOCNCMode.Debug || isocncMode == ISOCNCMode.FWManaged)
				{
					//Ho bisogno della cartella di avvio del programma per selezionare la giusta versione della ISOLibrary
					string localISOLibraryFolder = Path.Combine(applicationStartupPath, IOConstParam.ISO_SUBFOLDER_NAME);
					//Verifico se la ISOLibrary (salvata nel modulo CncPRINEFEN dell'Uniboard)è presente
					bool comingFromUBQ = SearchISOLibrary();

					// The local ISO folder and the comingFromUBQ flag tell the flux where the ISO
					// library is: in the local subfolder or in the first module's actuator
					// subgroups.
					GPLBasedISOFlux.FWMISOFluxData fwmISOFluxData = new GPLBasedISOFlux.FWMISOFluxData(isoFluxData, albatros, configuration, configFile.AlbyConfiguration.OutfitMatrixes , localISOLibraryFolder, comingFromUBQ);
					if (isocncMode == ISOCNCForm.ISOCNCMode.Debug)
					{
						// The explicit cast throws InvalidCastException if actionsConsumerSettings
						// holds another settings type; a null value passes through the cast.
						DebugISOFlux df = new DebugISOFlux(fwmISOFluxData, (GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings)actionsConsumerSettings);
						isoFlux = df;
					}
					else if (isocncMode == ISOCNCForm.ISOCNCMode.FWManaged)
					{
						try
						{

							FWManagedISOFlux fmisof = 
								new FWManagedISOFlux(
								fwmISOFluxData,
								this, 
								configFile.AppConfiguration.ExecTimerInterval, 
								configFile.AppConfiguration.TxTimerInterval,  
								debugCompiledMacros,
								debugMacrosInstruction,
                                isocnc_server
								);

							// These two handlers are attached only in FWManaged mode; DebugISOFlux
							// gets no subscriptions here.
							fmisof.ISOErrorComeAcross += new ISOCNC.ISO.Errors.ISOErrorComeAcrossEventHandler(ISOCNCForm_ISOErrorComeAcross);
							fmisof.OperatingStateChanged += new ISOCNC.ISO.OperatingStateChangeHandler(fwManagedISOFlux_OperatingStateChanged);
							
							isoFlux= fmisof;

						}
						catch (FWManagedISOFlux.FWManagedISOFluxException ex)
						{
							throw new Exception(ex.Message, ex);
						}
						catch (ISOCNC.ISO.Errors.ISOException ex)
						{
							// The inner message, if present, is appended after a newline so both
							// causes reach the user.
							string exMessage = ex.Message + (ex.InnerException != null ? "\n"+ex.InnerException.Message : "");
							
							throw new Exception(exMessage, ex);
						}
					}
				}
				else 
				{
					// This exception is not caught below and propagates to the caller unchanged.
					throw new NotSupportedException();
				}				
			}
			catch (GPLBasedISOFlux.ISOFluxException ex)
			{
				// The plain Exceptions thrown by the inner catch blocks are not ISOFluxException,
				// so this block wraps only flux errors raised directly, adding the inner message
				// after a line break.
				string errorMessage = ex.InnerException != null ? ex.InnerException.Message : "";

				throw new Exception(ex.Message + IOConstParam.END_OF_LINE + errorMessage, ex);
			}
			return true;
		}

		/// <summary>
		/// Recupera le configurazioni per l'istanziamento di un sistema di ActionConsumer abbinato all'ISOFlux
		/// </summary>
		/// <remarks>
		/// Attenzione: se isocncMode = FWManaged, actionsConsumerSettings = null
		/// </remarks>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ActionsConsumerSettings GetActionsConsumerSettingsForCurrentMode()
		{
			switch (isocncMode)
			{
				case ISOCNCMode.FWManaged:
					return null;

				case ISOCNCMode.Debug:
					// The dialog is modal; the settings are read before the using block disposes
					// the form.
					using (DebugModeSettingsForm f = new DebugModeSettingsForm(applicationStartupPath))
					{
						f.ShowDialog();
						return f.FileCreatorSettings;
					}
			}

			// Reached for any mode other than FWManaged and Debug.
			return null;
		}

		/// <summary>
		/// Visualizza all'utente il messaggio di apertura di file di configurazione non riuscita e la relativa motivazione
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowOpenConfigFileFailureMessage(string message)
		{
			// Shows a modal box with an OK button and the error icon, titled ISOCNC.
			RalneVo.Base.RCPControls.RCPMessageBox mB = new RalneVo.Base.RCPControls.RCPMessageBox(
				message,
				"ISOCNC",
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			mB.ShowDialog();
		}

		/// <summary>
		/// Tenta l'apertura di tutti i File di Configurazione
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool OpenConfigFile(string configFileFolderPath, ushort cnctpaModuleNumber)
		{
			try
			{// File di configurazione applicazione, database del set di parametri e valori di default dei parametri
				// The product name must already be set by SetAppInfo, as it is passed to the
				// configuration loader.
				configFile = new ISOCNCConfigFile(this.applicationProductName,configFileFolderPath,cnctpaModuleNumber);
			}
			catch (RalneVo.Base.XMLConfigFile.ConfigurationFileLackException ex)
			{
				#region Codice

				// The message reads: first error text, the folder path, second error text, a
				// colon, then the missing file name and a full stop.
				throw new Exception(
					MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError1) + " "
					+ configFileFolderPath						
					+ " "
					+ MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError2) + ":"
					+ " "
					+ ex.LackingConfigurationFileName
					+ ".",
					ex
					);

				#endregion Codice
			}
			catch (RalneVo.Base.XMLConfigFile.ConfigurationXMLSchemaFileLackException ex)
			{
				#region Codice

				throw new Exception(
					MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError1) + " "
					+ configFileFolderPath
					+ " "
					+ MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError3) + ":"
					+ " "
					+ ex.LackingConfigurationFileXMLSchemaFileName + "."
					,
					ex
					);
				#endregion Codice
			}
			catch (RalneVo.Base.XMLConfigFile.ConfigurationFileOpeningAndValidationException ex)
			{
				#region Codice

				// The localized text comes from the code of the validation exception, and that
				// exception's own inner exception becomes the inner exception, so ex itself is not
				// kept in the chain.
				throw new Exception(
					MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError4) + IOConstParam.END_OF_LINE
					+ MessagesResourceManager.GetMessageOf(ex.InnerValidatedXMLDocumentException.Code)
					,
					ex.InnerValidatedXMLDocumentException.InnerException
					);
				#endregion Codice
			}
			catch (ISOCNC.ConfigXML.ISOCNCConfigFile.AlbyConfigurationData.IsoToAlbyAxesRelationshipData.AxisFormatException ex)
			{
				#region Codice

				throw new Exception(
					MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError5)
					+ ex.ISOAxisName
					+ " "
					+ MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileError6) + ":" + " "
					+ ex.InnerException.ToString() + "."
					,
					ex
					);

				#endregion Codice
			}
			catch (ISOCNCConfigFile.LoadSelectorsException ex)
			{
				// Although the message text uses a warning code, selector loading errors still
				// abort the load by throwing.
				throw new Exception(
						MessagesResourceManager.GetMessageOf(MessagesCodes.openConfigFileWarning1) + IOConstParam.END_OF_LINE
						+ ex.Message
						,
						ex
					);
			}
			// Exception types not listed above propagate unwrapped.
			return true;
		}

		/// <summary>
		/// Imposta alcune proprietà dell'applicazione
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetAppInfo(ushort cncPrinefenModule)
		{
			// Both values are read from the running application and used later by OpenConfigFile,
			// flux creation and the debug settings dialog.
			applicationProductName = System.Windows.Forms.Application.ProductName;
			applicationStartupPath = System.Windows.Forms.Application.StartupPath;
            // The module number ends the window title; with module 3 the title ends in [CNC#3].
            this.Text = applicationProductName + " v" + System.Windows.Forms.Application.ProductVersion.ToString() + " [CNC#" + cncPrinefenModule.ToString() + "]";
		}
		#endregion
	}
}
