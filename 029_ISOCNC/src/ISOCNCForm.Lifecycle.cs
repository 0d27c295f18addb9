using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using ISOCNC.ISOFileManagement;

namespace ISOCNC
{
	public partial class ISOCNCForm : System.Windows.Forms.Form
	{
		#region Constructor

		/// <summary>
		/// Costruttore ISOCNC form.
		/// </summary>
		/// <param name="cncTpaModuleNumber">CNC TPA module number</param>
		public ISOCNCForm(ushort cncTpaModuleNumber)
		{
			this._CncTPA_ModuleNumber = cncTpaModuleNumber;
			
			// Debug settings are applied before the splash and InitializeComponent so they cover
			// the whole startup.
			DebugSettings(this._CncTPA_ModuleNumber);

			string LogoImagePath = TpaIni.GetDirSystem()+ISOCNCCostantStrings.pathTpaLogo;
			// The external logo is optional; without the file the splash keeps its default image.
			if(File.Exists(LogoImagePath) == true)
				RalneVo.SplashAbout.v2.SplashScreen.ExternalLogo = System.Drawing.Image.FromFile(LogoImagePath);

			RalneVo.SplashAbout.v2.SplashScreen.Show();
			RalneVo.SplashAbout.v2.SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress)+ISOCNCCostantStrings.progressSeparator+" ...";
			RalneVo.SplashAbout.v2.SplashScreen.Progress = 0;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SetAppInfo(this._CncTPA_ModuleNumber);

			// Needs applicationProductName, which SetAppInfo has just set, so this order must
			// stay.
			isocncRegistryManager = new ISOCNCRegistryManager(this.applicationProductName, this);
			isocncRegistryManager.LoadCurrentRegistersIndexToRegistry();

			this.formManager = new ISOCNC.FormMenuManager((Form)this, true, FormMenuManager.MenuState.Abilitato);


			//BUTTON AND CONTROLS COMPONENTS
			this.sssesButtons = new SSSESButtons(this.btnSetPoint, this.btnStart, this.btnStop, this.btnEnd, this.btnStep, this.btnPending);


			// Built after InitializeComponent because it takes the designer-created controls.
			this.vaics = new VisualizationAndInteractionComponenents(this.coordinatesVisualizer, this.machineStatusVisualizer,
				this.alarmsHandlerBar, this.customButtonsToolbar, this.selectorsToolbar, this.selectorsToolbar2);

			string addMess = "";
			if(AppInitialization(this._CncTPA_ModuleNumber, ref addMess) == false)
			{
				string mess1 = MessagesResourceManager.GetMessageOf(MessagesCodes.appInitError)+"\n"+addMess;
				string mess2 = MessagesResourceManager.GetMessageOf(MessagesCodes.appInit);

				RalneVo.Base.RCPControls.RCPMessageBox rcpMbx = new RalneVo.Base.RCPControls.RCPMessageBox(mess1, mess2, MessageBoxButtons.OK);
				rcpMbx.ShowDialog();

				// The handler is called directly because Close() inside the constructor does not
				// raise FormClosing before the handle exists; this makes sure AppExit still runs
				// after a failed initialization.
				this.ISOCNCForm_FormClosing(this, new FormClosingEventArgs(CloseReason.ApplicationExitCall, false) );
				this.Close();
			}
		
		}
		#endregion

		/// <summary>
		/// Gestiore dell'evento load form.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Parametri evento</param>
		private void ISOCNCForm_Load(object sender, EventArgs e)
		{
			this.ResetPositionAndDimensions();

			this.Activate();

			this.isocnc_Loading_Timer = new Timer();
			this.isocnc_Loading_Timer.Interval = 200;
			this.isocnc_Loading_Timer.Tick += new EventHandler(Isocnc_Loading_Timer_Tick);
			isocnc_loaded = true;
			this.isocnc_Loading_Timer.Start();
		}

		private void Isocnc_Loading_Timer_Tick(object sender, EventArgs e)
		{
			// Runs once: the timer is stopped and released at the end of the first tick. Hiding
			// here instead of in Load lets the form finish being shown first.
			if (isocnc_loaded && configFile.AppConfiguration.ISOCNCHiddenForUser)
			{
				switch (prinefenPass.CurrentAccessLevel)
				{
					case RalneVo.Base.AccessLevelManagement.AccessLevel.Protected:
					case RalneVo.Base.AccessLevelManagement.AccessLevel.Factory:
						this.Visible = false;
						break;
					//configurazione: remotizzo la finestra nel caso sia cambiato il flag (consentire impostazione)
					case RalneVo.Base.AccessLevelManagement.AccessLevel.Configurator:
					case RalneVo.Base.AccessLevelManagement.AccessLevel.User:
						this.Visible = true;
						break;
				}
			}
			// The timer is stopped and released after this first tick.
			isocnc_loaded = false;
			this.isocnc_Loading_Timer.Stop();
			this.isocnc_Loading_Timer.Dispose();
		}




		/// <summary>
		/// Refuses to close unless no ISO flux exists or a firmware-managed flux reports its
		/// processor Stopped; any other flux type always cancels the close. AppExit runs only on
		/// the paths that allow it.
		/// </summary>
		private void ISOCNCForm_FormClosing(object sender, FormClosingEventArgs e)
		{	if (this.isoFlux is ISOCNC.ISOFluxes.FWManagedISOFlux)
			{
				if (((ISOCNC.ISOFluxes.FWManagedISOFlux)this.isoFlux).IsoProcessorOpState == ISOCNC.ISO.OperatingState.Stopped)
				{
					this.AppExit(e.CloseReason);
				}
				else
				{
					e.Cancel = true;
				}
			}
			else 
				if (this.isoFlux == null )
			{
				this.AppExit(e.CloseReason);
			}
			else
			{
				e.Cancel = true;
			}
		}


		/// <summary>
		/// Aggiorna la visibilità dell'icona ISOCNC in base all'impostazione effettuata della configurazione e alla visibilità attiva di ISOCNC.
		/// </summary>
		public void HideISOCNC()
		{

			this.update_ISOCNC_Icon_State = ISOCNCIconState.Hidden;
		}

		/// <summary>
		/// Aggiorna la visibilità dell'icona ISOCNC in base all'impostazione effettuata della configurazione e alla visibilità attiva di ISOCNC.
		/// </summary>
		public void VisualizeISOCNC()
		{
			this.update_ISOCNC_Icon_State = ISOCNCIconState.Visible;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Remoting events are released on both the disposing and the finalizer paths.
			this.DisposeRemotingEvents();
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
