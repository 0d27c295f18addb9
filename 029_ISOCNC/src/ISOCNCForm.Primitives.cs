/*
 * This code holds the main form's nested holder types and the handlers that react to access-level
 * changes, ISO errors and the Albatros toolbar buttons. When the access level changes,
 * tpaPass_AccessLevelChanged passes the new level to the toolbars. It then runs
 * IsoOutfitParStateManagement and TabPagesVisibleManagement, either directly or queued on the UI
 * thread. Those two methods compare the level with thresholds from configFile.AppConfiguration to
 * decide whether outfit parameters can be selected or edited and which multifunction tabs are
 * shown. Both act only while the FW-managed ISO processor is Ready. Errors from ISO execution
 * become entries in the alarms bar, and the toolbar press/release handlers show or hide the
 * Albatros window and the synoptic form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using ISOCNC.ISO;
using ISOCNC.ISO.Errors;
using ISOCNC.ISOFluxes;
using ISOCNC.ISOFileManagement;
using ISOCNC.Controls;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.ClassLibraries;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.SplashAbout;
using RalneVo.Base.Exceptions;

namespace ISOCNC
{
	/// <summary>
	/// Nucleo principale dell'applicativo - applicazione semplice
	/// </summary>
	public partial class ISOCNCForm : Form
	{
		/// <summary>
		/// Groups the six toolbar buttons of the program-control bar so they can be passed around
		/// as one object. The constructor stores the references without null checks, so a missing
		/// button only shows up later, for example when ToString reads its ButtonState.
		/// </summary>
		internal class SSSESButtons
		{
			private RCPImageButton btnSetPoint;
			private RCPImageButton btnStart;
			private RCPImageButton btnStop;
			private RCPImageButton btnEnd;
			private RCPImageButton btnStep;
			private RCPImageButton btnPending;
			
			public RCPImageButton SetPoint
			{
				get { return btnSetPoint; }
			}
			
			public RCPImageButton Start
			{
				get { return btnStart; }
			}
			
			public RCPImageButton Stop
			{
				get { return btnStop; }
			}
			
			public RCPImageButton End
			{
				get { return btnEnd; }
			}
			
			public RCPImageButton Step
			{
				get { return btnStep; }
			}
			
			public RCPImageButton Pending
			{
				get { return btnPending; }
			}
			
			internal SSSESButtons(RCPImageButton btnSetPoint,
			                      RCPImageButton btnStart,
			                      RCPImageButton btnStop,
			                      RCPImageButton btnEnd,
			                      RCPImageButton btnStep,
			                      RCPImageButton btnPending)
			{
				this.btnSetPoint = btnSetPoint;
				this.btnStart = btnStart;
				this.btnStop = btnStop;
				this.btnEnd = btnEnd;
				this.btnStep = btnStep;
				this.btnPending = btnPending;
			}
			
			/// <summary>
			/// Every button is read here, so all six must be non-null; the returned text is enclosed
			/// in brackets.
			/// </summary>
			public override string ToString()
			{
				string SetPoint = "  SetPoint: " + this.btnSetPoint.ButtonState;
				string Start = "  Start: " + this.btnStart.ButtonState;
				string Stop = "  Stop: " + this.btnStop.ButtonState;
				string End = "  End: " + this.btnEnd.ButtonState;
				string Step = "  Step: " + this.btnStep.ButtonState;
				string Pending = "  Pending: " + this.btnPending.ButtonState;
				
				return "[" + SetPoint + ", " + Start + ", " + Stop + ", " + End + ", " + Step + ", " + Pending + "]";
			}
		}
		
		/// <summary>
		/// Classe contenitore contenente i componenti per l'accesso alla banca dati
		/// </summary>
		internal sealed class ISODataSourceComponents
		{
			/// <summary>
			/// These three references are set once by the constructor and never reassigned here, so
			/// every holder of this object sees the same manager instances.
			/// </summary>
			private ISOFileManager isoFileManager;
			private ISOCNC.Param.ISOOutfitPar isoPar;
			private MDIControl mdiManager;
			
			internal ISOFileManager ISOFileManager
			{
				get { return this.isoFileManager; }
			}
			
			internal ISOCNC.Param.ISOOutfitPar ISOPar
			{
				get { return this.isoPar; }
			}
			
			internal MDIControl MDIManager
			{
				get { return this.mdiManager; }
			}
			
			/// <summary>
			/// Ctor principale
			/// </summary>
			/// <param name="isoFileManager"></param>
			/// <param name="isoPar"></param>
			public ISODataSourceComponents(ISOFileManager isoFileManager, ISOCNC.Param.ISOOutfitPar isoPar, MDIControl mdiManager)
			{
				// All three components are required; a null argument throws ArgumentNullException
				// before any field is assigned, so a half-built instance never exists.
				if(isoFileManager == null)
					throw new ArgumentNullException("isoFileManager");
				
				if(isoPar == null)
					throw new ArgumentNullException("isoPar");
				
				if(mdiManager == null)
					throw new ArgumentNullException("mdiManager");
				
				this.isoFileManager = isoFileManager;
				this.isoPar = isoPar;
				this.mdiManager = mdiManager;
			}
			
			/// <summary>
			/// Metodo per l'update di ISOPar
			/// </summary>
			/// <param name="isoParametrics"></param>
			/// <param name="paramType"></param>
			public void UpdateISOPar(ISOCNC.Param.ISOOutfitPar isoParametrics, ISOCNC.Param.ISOOutfitPar.ParametricType paramType)
			{
				// Only the group matching paramType is copied from isoParametrics into the held
				// isoPar. For example, GripperParam copies ToolHoldersGroups and leaves heads and
				// tools untouched. A value not listed here copies nothing.
				switch (paramType)
				{
					case ISOCNC.Param.ISOOutfitPar.ParametricType.HeadParam:
						this.isoPar.UpdateHeadsDataManager(isoParametrics.HeadsGroups);
						break;
					case ISOCNC.Param.ISOOutfitPar.ParametricType.GripperParam:
						this.isoPar.UpdateToolHoldersDataManager(isoParametrics.ToolHoldersGroups);
						break;
					case ISOCNC.Param.ISOOutfitPar.ParametricType.IndexerParam:
						this.isoPar.UpdateToolsDataManager(isoParametrics.ToolsGroups);
						break;
				}
				// UpdateOutfit runs for every paramType, including values the switch does not
				// match, so the outfit is refreshed even when no group was copied.
				this.isoPar.UpdateOutfit(paramType);
			}
		}
		
		/// <summary>
		/// Classe contenente i componenti utili per la visualizzazione e l'interazione
		/// </summary>
		internal sealed class VisualizationAndInteractionComponenents
		{
			private CoordinatesVisualizer coordinatesVisualizer;
			private MachineStatusVisualizer machineStatusVisualizer;
			private AlarmsHandlerBar alarmsHandlerBar;
			private CustomButtonsToolbar customButtonsToolbar;
			private SelectorsToolbar selectorsToolbar;
			private SelectorsToolbar selectorsToolbar2;
			
			public CoordinatesVisualizer CoordinatesVisualizer
			{
				get { return this.coordinatesVisualizer; }
			}
			
			public MachineStatusVisualizer WorkingStatusVisualizer
			{
				get { return this.machineStatusVisualizer; }
			}
			
			public AlarmsHandlerBar AlarmsHandlerBar
			{
				get { return this.alarmsHandlerBar; }
			}
			
			public CustomButtonsToolbar CustomButtonsToolbar
			{
				get { return this.customButtonsToolbar; }
			}
			
			public SelectorsToolbar SelectorsToolbar
			{
				get { return this.selectorsToolbar; }
			}
			
			public SelectorsToolbar SelectorsToolbar2
			{
				get { return this.selectorsToolbar2; }
			}
			
			internal VisualizationAndInteractionComponenents(CoordinatesVisualizer coordinatesVisualizer,
			                                                 MachineStatusVisualizer workingStatusVisualizer,
			                                                 AlarmsHandlerBar alarmsHandlerBar,
			                                                 CustomButtonsToolbar customButtonsToolbar,
			                                                 SelectorsToolbar selectorsToolbar,
			                                                 SelectorsToolbar selectorsToolbar2)
			{
				// selectorsToolbar2 is the one argument not checked, so the SelectorsToolbar2
				// property may return null and callers must allow for it.
				if(coordinatesVisualizer == null)
					throw new ArgumentNullException("coordinatesVisualizer");
				
				if(workingStatusVisualizer == null)
					throw new ArgumentNullException("workingStatusVisualizer");
				
				if(alarmsHandlerBar == null)
					throw new ArgumentNullException("alarmsHandlerBar");
				
				if(customButtonsToolbar == null)
					throw new ArgumentNullException("customButtonsToolbar");
				
				if(selectorsToolbar == null)
					throw new ArgumentNullException("selectorsToolbar");
				
				this.coordinatesVisualizer = coordinatesVisualizer;
				// Stored as machineStatusVisualizer but exposed through the
				// WorkingStatusVisualizer property.
				this.machineStatusVisualizer = workingStatusVisualizer;
				this.alarmsHandlerBar = alarmsHandlerBar;
				this.customButtonsToolbar = customButtonsToolbar;
				this.selectorsToolbar = selectorsToolbar;
				this.selectorsToolbar2 = selectorsToolbar2;
			}
		}
		
		/// <summary>
		/// Enum containing the informations from which the form can derive the running mode
		/// * Unspecified: it's represented also how the default case
		/// * FWManaged:   the chosen running mode came from a run-time choice (or still not executed)
		/// * Simulation:  the simulation takes place without knowing it by the user. It is applied only in Debug mode
		/// * Debug:       the debug execution takes place considering Simulation too
		/// </summary>
		public enum ISOCNCMode
		{
			/// <summary>
			/// Values follow declaration order, so Unspecified is 0 and is also what a
			/// default-initialized ISOCNCMode field holds.
			/// </summary>
			Unspecified,
			FWManaged,
			Simulation,
			Debug
		}
		
		/// <summary>
		/// Anagrafica dello stato delle icone MFA
		/// </summary>
		public enum ISOCNCIconState
		{
			Neutral, Hidden, Visible
		}
		
		/// <summary>
		/// Enum containing all possible app visualization configurations in ISOCNC
		/// </summary>
		public enum MFAVisible
		{
			/// <summary>
			/// ISOFileManager is 0, and ISOFile is declared with the same value, so the two names
			/// compare equal. The values 1 to 3 (ISOPar, ISODiagnostic, MDI) match the tab indices
			/// that TabPagesVisibleManagement shows or hides for outfit parameters, diagnostics and
			/// MDI.
			/// </summary>
			ISOFileManager, 
			ISOPar, 
			ISODiagnostic, 
			MDI,
			// name of the other version
			ISOFile = ISOFileManager
		}
		
		/// <summary>
		/// Classe indicante le possibili modalità di debug selezionabili
		/// </summary>
		private static class DebugInfo
		{
			/// <summary>
			/// Every flag starts as true, and because they are static and not readonly, any code in
			/// the form can switch a category on or off for the whole process.
			/// </summary>
			internal static bool General				= true;
			internal static bool LatestUseInfo			= true;
			internal static bool BaseData				= true;
			internal static bool MainButtons			= true;
			
			internal static bool AlbatrosInstantiation	= true;
			internal static bool AlbatrosBasicProperties= true;
			
			internal static bool ISOFluxCreation			= true;
			internal static bool MultifunctionArea		= true;
			internal static bool Controls				= true;
			internal static bool Exceptions				= true;
			internal static bool AppExit				= true;
			internal static bool Performance			= true;
		}
		
		//Inizializzazioni statiche eseguite al più unavolta per eventuale JIT al runtime
		static ISOCNCForm()
		{
			// The static constructor runs once, before the first instance is created or any static
			// member is used, so ISOLibraryName is set before any form code can read it.
			ISOLibraryName = "ISOCNCLib.ENG";
		}
		
		#region Metodi e proprietà MFA Controls (Primitive WndProc)
		/// <summary>
		/// Delegate richiamo dei metodi di gestione dello stato dei parametri di attrezzaggio
		/// </summary>
		private delegate void OutfitParStateDelegate(AccessLevel actAccessLevel);
		
		/// <summary>
		/// Delegate richiamo dei metodi di gestione eventi "oculari" MFA
		/// </summary>
		private delegate void TabPagesVisibleDelegate(AccessLevel actAccessLevel);
		
		/// <summary>
		/// Metodo di gestione eventi in caso di errori nell'esecuzione del programma ISO con FW
		/// </summary>
		private void ISOCNCForm_ISOErrorComeAcross(object sender, ISOErrorComeAcrossEventArgs isoECAEA)
		{
			// Builds one alarm per reported ISO exception, with the current time, the program line
			// number cast to uint, the error code and message, and the inner exception's message
			// or an empty string when there is none. It is tagged with this form's module number
			// and then appended to the alarms bar list.
			ISOErrorAlarm newAlarm = new ISOErrorAlarm(DateTime.Now, (uint)isoECAEA.ISOException.LineNumber, isoECAEA.ISOException.Code, isoECAEA.ISOException.Message, isoECAEA.ISOException.InnerException == null ? "" : isoECAEA.ISOException.InnerException.Message, this._CncTPA_ModuleNumber);
                alarmsHandlerBar.AlarmsList.Add(newAlarm);
        }
		
		/// <summary>
		/// Metodo di gestione tasti AlbatrosToolbar
		/// </summary>
		private void tpaPass_AccessLevelChanged(object sender, TpaPass.AccessLevelChangeEventArgs alcEA)
		{
			//***SELECTORS/CUSTOMBUTTONS TOOLBAR
			this.selectorsToolbar.NewAccessLevel = alcEA.UpdatedLevel;
			// Each toolbar receives the new level first and then its UpdateAccessLevel flag; keep
			// this order when adding further toolbars.
			this.selectorsToolbar.UpdateAccessLevel = true;
			this.customButtonsToolbar.NewAccessLevel = alcEA.UpdatedLevel;
			this.customButtonsToolbar.UpdateAccessLevel = true;
			
			//***ALBATROS TOOLBAR
			{
				// Only the four account levels listed forward the change to the Albatros toolbar,
				// and both branches do the same thing. Any other level leaves that toolbar on its
				// previous level.
				switch(alcEA.UpdatedLevel)
				{
					case AccessLevel.CustomerAccount:
					case AccessLevel.MaintenanceAccount:
					{
						this.albatrosToolbar.NewAccessLevel = alcEA.UpdatedLevel;
						this.albatrosToolbar.UpdateAccessLevel = true;
						break;
					}
					case AccessLevel.ConstructorAccount:
					case AccessLevel.PETRAConstructorAccount:
					{
						this.albatrosToolbar.NewAccessLevel = alcEA.UpdatedLevel;
						this.albatrosToolbar.UpdateAccessLevel = true;
						break;
					}
					default:
						break;
				}
			}
			
			//***ISOOUTFITPAR ACCESS LEVEL
			this.delegateOutfitParState = new OutfitParStateDelegate(this.IsoOutfitParStateManagement);
			// When the event arrives off the UI thread, BeginInvoke queues the update and returns
			// at once. The outfit and tab updates can then run after this handler has finished,
			// and they run in the order queued: outfit state first, then tabs. On the UI thread
			// they run synchronously.
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(this.delegateOutfitParState, alcEA.UpdatedLevel);
			}
			else
			{
				this.IsoOutfitParStateManagement(alcEA.UpdatedLevel);
			}
			
			//***ISOCNC: VISUALIZZAZIONE PARAMETRI E DEI TAB
			this.delegateTabPagesVisible = new TabPagesVisibleDelegate(this.TabPagesVisibleManagement);
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(this.delegateTabPagesVisible, alcEA.UpdatedLevel);
			}
			else
			{
				this.TabPagesVisibleManagement(alcEA.UpdatedLevel);
			}
			
			//***BASIC MFA ACCESS LEVEL
			if(this.configFile.AppConfiguration.ISOCNCHiddenForUser == true)
			{
				// This switch reads prinefenPass.CurrentAccessLevel, not alcEA.UpdatedLevel, so it
				// depends on prinefenPass already holding the new level when the event is raised.
				switch(this.prinefenPass.CurrentAccessLevel)
				{
					case AccessLevel.CustomerAccount:
					case AccessLevel.MaintenanceAccount:
					{
						// Customer and Maintenance hide the whole form and Constructor levels show
						// it. Any other level leaves Visible as it was, and the return statements
						// only end the handler early.
						this.Visible = false;
						return;
					}
					case AccessLevel.ConstructorAccount:
					case AccessLevel.PETRAConstructorAccount:
					{
						this.Visible = true;
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Metodo di gestione eventi legati alla variazione dell'oculare relativo agli offset
		/// </summary>
		/// <param name="actAccessLevel"></param>
		private void IsoOutfitParStateManagement(AccessLevel actAccessLevel)
		{
			// Any exception here, including an InvalidCastException when isoFlux is not an
			// FWManagedISOFlux, is written to the report file and not rethrown. The caller never
			// learns of it, and the selectable flag or read-only state may already be partly
			// updated.
			try
			{
				// Outside the Ready state nothing is changed, so isoOutfitPar_Selectable and the
				// read-only state keep their previous values until the next level change that
				// happens while Ready.
				if (((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState == OperatingState.Ready)
				{
					// Levels are treated as ordered Customer < Maintenance < Constructor, and
					// access is granted when the configured level is at or below the current one.
					// Example: current Maintenance, ReadLevel Customer and WriteLevel Constructor
					// give selectable = true but read-only, because Constructor is above
					// Maintenance.
					switch(actAccessLevel)
					{
						case AccessLevel.CustomerAccount:
						{
							if(this.configFile.AppConfiguration.IsoOutfitPar_ReadLevel == AccessLevel.CustomerAccount)
							{
								this.isoOutfitPar_Selectable = true;
								
								if(this.configFile.AppConfiguration.IsoOutfitPar_WriteLevel == AccessLevel.CustomerAccount)
								{
									this.ResetIsoParamReadOnly();
								}
								else
								{
									this.SetIsoParamReadOnly();
								}
							}
							else
							{
								// When reading is denied, the parameters are also forced read-only
								// regardless of the write level, so write access never exceeds
								// read access.
								this.isoOutfitPar_Selectable = false;
								this.SetIsoParamReadOnly();
							}
							break;
						}
						case AccessLevel.MaintenanceAccount:
						{
							if(   this.configFile.AppConfiguration.IsoOutfitPar_ReadLevel == AccessLevel.CustomerAccount
							   || this.configFile.AppConfiguration.IsoOutfitPar_ReadLevel == AccessLevel.MaintenanceAccount)
							{
								this.isoOutfitPar_Selectable = true;
								
								if(   this.configFile.AppConfiguration.IsoOutfitPar_WriteLevel == AccessLevel.CustomerAccount
								   || this.configFile.AppConfiguration.IsoOutfitPar_WriteLevel == AccessLevel.MaintenanceAccount)
								{
									this.ResetIsoParamReadOnly();
								}
								else
								{
									this.SetIsoParamReadOnly();
								}
							}
							else
							{
								this.isoOutfitPar_Selectable = false;
								this.SetIsoParamReadOnly();
							}
							break;
						}
						case AccessLevel.ConstructorAccount:
						{
							if(   this.configFile.AppConfiguration.IsoOutfitPar_ReadLevel == AccessLevel.CustomerAccount
							   || this.configFile.AppConfiguration.IsoOutfitPar_ReadLevel == AccessLevel.MaintenanceAccount
							   || this.configFile.AppConfiguration.IsoOutfitPar_ReadLevel == AccessLevel.ConstructorAccount)
							{
								this.isoOutfitPar_Selectable = true;
								
								if(   this.configFile.AppConfiguration.IsoOutfitPar_WriteLevel == AccessLevel.CustomerAccount
								   || this.configFile.AppConfiguration.IsoOutfitPar_WriteLevel == AccessLevel.MaintenanceAccount
								   || this.configFile.AppConfiguration.IsoOutfitPar_WriteLevel == AccessLevel.ConstructorAccount)
								{
									this.ResetIsoParamReadOnly();
								}
								else
								{
									this.SetIsoParamReadOnly();
								}
							}
							else
							{
								this.isoOutfitPar_Selectable = false;
								this.SetIsoParamReadOnly();
							}
							break;
						}
						case AccessLevel.PETRAConstructorAccount:
						{
							// PETRAConstructorAccount ignores both configured levels and always
							// gets selection and write access. Levels not listed leave everything
							// unchanged.
							this.isoOutfitPar_Selectable = true;
							this.ResetIsoParamReadOnly();
							
							break;
						}
						default:
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Appends, because the second StreamWriter argument is true, a timestamp line and
				// the exception message to ISOCNCError.txt in the report directory. An exception
				// thrown while writing the log is not caught here.
				using(StreamWriter sw = new StreamWriter(TpaIni.GetDirReport() + @"ISOCNCError" + ".txt",true))
				{
					sw.WriteLine(DateTime.Now.ToString());
					sw.WriteLine("Exception.Message: " + ex.Message);
					sw.Flush();
					sw.Close();
				}
			}
		}
		
		/// <summary>
		/// Metodo di gestione eventi legati alla variazione dell'oculare
		/// </summary>
		/// <param name="actAccessLevel"></param>
		private void TabPagesVisibleManagement(AccessLevel actAccessLevel)
		{
			int actSelIndex = this.multiFunctionsTab.SelectedTabIndex;

			// Unlike IsoOutfitParStateManagement this method has no try/catch, so a failed cast or
			// a null configuration propagates to whoever called or queued it.
			if (((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState == OperatingState.Ready)
			{
				// Uses the same ordering rule as the outfit parameters, applied to three
				// visibility thresholds. Tab 1 follows IsoOutfitPar_VisibleLevel, tab 2
				// DiagnosticTabPage_VisibleLevel and tab 3 MDITabPage_VisibleLevel. Example: at
				// MaintenanceAccount with MDITabPage_VisibleLevel = ConstructorAccount, tab 3 is
				// hidden.
				switch(actAccessLevel)
				{
					case AccessLevel.CustomerAccount:
					{
					//***1
						if(this.configFile.AppConfiguration.IsoOutfitPar_VisibleLevel == AccessLevel.CustomerAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(1);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(1);
						}
					//***2
						if(this.configFile.AppConfiguration.DiagnosticTabPage_VisibleLevel == AccessLevel.CustomerAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(2);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(2);
						}
					//***3
						if(this.configFile.AppConfiguration.MDITabPage_VisibleLevel == AccessLevel.CustomerAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(3);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(3);
						}
						break;
					}
					case AccessLevel.MaintenanceAccount:
					{
					//***1
						if(   this.configFile.AppConfiguration.IsoOutfitPar_VisibleLevel == AccessLevel.CustomerAccount
						   || this.configFile.AppConfiguration.IsoOutfitPar_VisibleLevel == AccessLevel.MaintenanceAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(1);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(1);
						}
					//***2
						if(   this.configFile.AppConfiguration.DiagnosticTabPage_VisibleLevel == AccessLevel.CustomerAccount
						   || this.configFile.AppConfiguration.DiagnosticTabPage_VisibleLevel == AccessLevel.MaintenanceAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(2);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(2);
						}
					//***3
						if(   this.configFile.AppConfiguration.MDITabPage_VisibleLevel == AccessLevel.CustomerAccount
						   || this.configFile.AppConfiguration.MDITabPage_VisibleLevel == AccessLevel.MaintenanceAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(3);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(3);
						}
						break;
					}
					case AccessLevel.ConstructorAccount:
					{
					//***1
						if(   this.configFile.AppConfiguration.IsoOutfitPar_VisibleLevel == AccessLevel.CustomerAccount
						   || this.configFile.AppConfiguration.IsoOutfitPar_VisibleLevel == AccessLevel.MaintenanceAccount
						   || this.configFile.AppConfiguration.IsoOutfitPar_VisibleLevel == AccessLevel.ConstructorAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(1);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(1);
						}
					//***2
						if(   this.configFile.AppConfiguration.DiagnosticTabPage_VisibleLevel == AccessLevel.CustomerAccount
						   || this.configFile.AppConfiguration.DiagnosticTabPage_VisibleLevel == AccessLevel.MaintenanceAccount
						   || this.configFile.AppConfiguration.DiagnosticTabPage_VisibleLevel == AccessLevel.ConstructorAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(2);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(2);
						}
					//***3
						if(   this.configFile.AppConfiguration.MDITabPage_VisibleLevel == AccessLevel.CustomerAccount
						   || this.configFile.AppConfiguration.MDITabPage_VisibleLevel == AccessLevel.MaintenanceAccount
						   || this.configFile.AppConfiguration.MDITabPage_VisibleLevel == AccessLevel.ConstructorAccount)
						{
							this.multiFunctionsTab.SetTabPageVisible(3);
						}
						else
						{
							this.multiFunctionsTab.SetTabPageInvisible(3);
						}
						break;
					}
					case AccessLevel.PETRAConstructorAccount:
				{
					//***1
						this.multiFunctionsTab.SetTabPageVisible(1);
					break;
				}
					default :
						break;
				}
			
			
				// Runs after every level while Ready, including levels the switch ignores, so tab
				// selection handling is always re-run for index 0 after visibility has been
				// updated.
				this.TabSelectionChanged(0);
			}
		}

		/// <summary>
		/// Metodo di gestione dell'eventRelease legato al bottone di Albatros
		/// </summary>
		private void albatrosToolbar_AlbyReleased(object sender, RCPButton.ReleaseRequestEventArgs rrEA)
		{
            // Releasing the Albatros button only hides the application window, which keeps it
            // running, so the next press can show it again.
            albatros.AppWindow.Visible = false;
		}
		
		/// <summary>
		/// Metodo di gestione dell'eventPressed legato al bottone di Albatros
		/// </summary>
		private void albatrosToolbar_AlbyPressed(object sender, RCPButton.PressureRequestEventArgs prEA)
		{
            // Pressing the Albatros button makes its application window visible; together with the
            // release handler, the window follows the button state.
            albatros.AppWindow.Visible = true;
		}
		
		/// <summary>
		/// Metodo di gestione dell'eventRelease legato al bottone del syno
		/// </summary>
		private void albatrosToolbar_AlbySynReleased(object sender, RCPButton.ReleaseRequestEventArgs rrEA)
		{
			// Hide keeps the synoptic form instance, so the next press reuses it through
			// RestoreMainPage and Show.
			this._SynopticForm.Hide();
		}
		
		/// <summary>
		/// Metodo di gestione dell'eventPressed legato al bottone del syno
		/// </summary>
		private void albatrosToolbar_AlbySynPressed(object sender, RCPButton.PressureRequestEventArgs prEA)
		{
			string commandString;
			
			//Recupero il syno in home position e lo mostro
			this._SynopticForm.RestoreMainPage(out commandString);
			this._SynopticForm.Show();
		}
		#endregion
	}
}
