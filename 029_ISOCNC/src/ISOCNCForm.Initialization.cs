#region USING DIRECTIVES

using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using ISOCNC.ConfigXML;
using ISOCNC.Controls;
using ISOCNC.ISOFileManagement;
using ISOCNC.Param;
using RalneVo.Base;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.ClassLibraries;
using RalneVo.GplIpc.v2;
using RalneVo.SplashAbout.v2;
using ISOCNC.Controls.Albatros;

#endregion

namespace ISOCNC
{
	public partial class ISOCNCForm : Form
	{
		#region ENUMERATIONS

		#endregion

		#region STRUCTURES AND CLASSES

		#endregion

		#region PRIVATE FIELDS

		#endregion

		#region INTERFACE

		#endregion

		#region INHERITED

		#endregion

		#region PUBLIC FUNCTIONS

		#endregion

		#region INTERNAL ACCESSORS

		#endregion

		#region INTERNAL FUNCTIONS

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeMultifunctionAreaForCurrentMode(Type diagnoseType, object diagnose)
		{
			try
			{
				// resize the multifunction tab region considering the operation mode
				if (isocncMode == ISOCNCMode.Debug)
				{
					multiFunctionsTab.TabsCount = 2;
				}
				else
				{
					multiFunctionsTab.TabsCount = 4;
				}

				// images
				multiFunctionsTab.SetHeaderImage(0, ISOCNC.Properties.Resources.TabISO);
				multiFunctionsTab.SetHeaderImage(1, ISOCNC.Properties.Resources.TabParametrica);
				// In Debug mode only two tabs exist, so header 2 is set only in FWManaged; header
				// 3 is set in every mode, even when TabsCount is 2.
				if (isocncMode == ISOCNCMode.FWManaged)
					multiFunctionsTab.SetHeaderImage(2, ISOCNC.Properties.Resources.TabDiagnostica);
				multiFunctionsTab.SetHeaderImage(3, ISOCNC.Properties.Resources.TabMDI);

				// focus on the first tab page
				multiFunctionsTab.SelectedTabIndex = 0;

				// ISOFileManager
				isoFileManager = new ISOFileManager(configFile.AppConfiguration.IsoLinesEditorType == ISOCNCConfigFile.ISOLinesEditorTypesEnum.Scintilla);
				isoFileManager.Location = new Point(3, 3);
				isoFileManager.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				// The editor is sized, not docked, to leave a 3-pixel margin on each side of the
				// panel; the anchors then keep that margin when the panel resizes.
				isoFileManager.Size = new Size(multiFunctionsTab.SelectedTabPanel.Size.Width - 6,
					multiFunctionsTab.SelectedTabPanel.Size.Height - 6);
				multiFunctionsTab.SelectedTabPanel.Controls.Add(isoFileManager);

				// focus on the second tab page (serve per inizializzare il pannello parametrico)
				multiFunctionsTab.SelectedTabIndex = 1;

				// ISOOutfitPar
				isoOutfitPar = new ISOOutfitPar();
				// The clone gets its own save handler and is the instance placed in
				// ISODataSourceComponents, while isoOutfitPar is the one shown on the tab.
				isoOutfitParClone = new ISOOutfitPar();
				isoOutfitPar.Location = new Point(3, 3);
				isoOutfitPar.Dock = DockStyle.Fill;
				multiFunctionsTab.SelectedTabPanel.Controls.Add(isoOutfitPar);
				isoOutfitPar.SaveOutfitCmd += new ISOOutfitPar.SaveOutfitCmdEventHandler(isoOutfitPar_SaveOutfitCmd);
				isoOutfitParClone.SaveOutfitCmd += new ISOOutfitPar.SaveOutfitCmdEventHandler(isoOutfitParClone_SaveOutfitCmd);

				// if the FW is supposed to do the Diagnoses, allocates and sets the visual attributes
				if (isocncMode == ISOCNCMode.FWManaged)
				{
					// focus on the third tab page
					multiFunctionsTab.SelectedTabIndex = 2;

					// ISOCNCDiag
					((System.ComponentModel.ISupportInitialize)diagnose).BeginInit();
					diagnoseType.GetProperty("Location").SetValue(diagnose, new Point(3, 3), null);
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISOCNCForm));
					// The ActiveX state is read from the form's resources under the key
					// "diagnose.OcxState"; the cast fails if that resource is missing or of
					// another type.
					diagnoseType.GetProperty("OcxState").SetValue(diagnose, ((AxHost.State)(resources.GetObject("diagnose.OcxState"))), null);
					// Placeholder size only; CompleteMultifunctionAreaInitialization later sets
					// 600 x 466 and fill docking.
					diagnoseType.GetProperty("Size").SetValue(diagnose, new Size(100, 100), null);
					multiFunctionsTab.SelectedTabPanel.Controls.Add((Control)diagnose);
					((System.ComponentModel.ISupportInitialize)diagnose).EndInit();

					// focus on the fourth tab page
					multiFunctionsTab.SelectedTabIndex = 3;

					// MDICtrl
					mdiControl = new MDIControl();
					mdiControl.Dock = DockStyle.Fill;
					multiFunctionsTab.SelectedTabPanel.Controls.Add(mdiControl);
				}

				// populate the ISODataSourceComponents structure with the ISOFMngr, ISOOutPar and MDICtrl instances currently
				//	available, thus encapsulating all ISOCNC application ISO parts into a single unit
				isoDSCs = new ISODataSourceComponents(isoFileManager, isoOutfitParClone, mdiControl);
			}
			catch (Exception e)
			{
				// The original exception is kept as the inner exception, so its stack trace
				// survives the rethrow.
				throw new Exception(e.Message, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RetrieveModeAndItsSettings()
		{
			// mode--------------------------------------------------------------------------------------
			// retrieve the last setting
			if (!isocncRegistryManager.LoadCurrentISOCNCModeFromRegistry())
			{
				// if the acquisition fails, assign a default value
				isocncMode = ISOCNCMode.FWManaged;
			}

			// The mode picker is offered only when a file named "Debug" sits in the startup
			// folder; without it the mode is forced to FWManaged, whatever the registry load
			// returned.
			if (File.Exists(Path.Combine(applicationStartupPath, "Debug")))
			{
				isocncMode = ISOCNCMode.Debug;

				// The dialog opens preset to Debug; cancelling it keeps Debug rather than the
				// registry value.
				OperationModeChoiceForm operationModeChoiceForm = new OperationModeChoiceForm(isocncMode);
				if (operationModeChoiceForm.ShowDialog() == DialogResult.OK)
				{
					isocncMode = operationModeChoiceForm.Mode;
				}
			}
			else
			{
				isocncMode = ISOCNCMode.FWManaged;
			}
			// \mode-------------------------------------------------------------------------------------

			// actions consumer--------------------------------------------------------------------------
			actionsConsumerSettings = GetActionsConsumerSettingsForCurrentMode();
			// \actions consumer-------------------------------------------------------------------------
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool InstantiateSupportApps(Type synopticType, object synoptic)
		{
			string errorMessage = "";

			// mark the albatros instantiation
			performanceTracer.NewOperationInterval("Albatros Instantiation");

			// Each step throws with the message it filled in, so a failure stops startup before
			// the splash progress advances.
			if (!InstantiateAlbatros(ref errorMessage))
			{
				throw new Exception(errorMessage);
			}

			// update the splash-screen progress indicator
			SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Albatros Verification";
			SplashScreen.Progress = 40;

			// mark the albatros verification
			performanceTracer.NewOperationInterval("Verify Albatros Basic Properties");

			if (!VerifyAlbatrosBasicProperties(ref errorMessage))
			{
				throw new Exception(errorMessage);
			}

			// add albatros toolbar events
			albatrosToolbar.AlbyPressed += new RCPButton.PressureRequestEventHandler(albatrosToolbar_AlbyPressed);
			albatrosToolbar.AlbyReleased += new RCPButton.ReleaseRequestEventHandler(albatrosToolbar_AlbyReleased);

			if (configFile.AppConfiguration.AlbySynoptic)
			{
				// instantiate the Albatros synoptic
				_SynopticForm = new SynopticForm(synopticType, synoptic);
			}

			albatrosToolbar.AlbySynPressed += new RCPButton.PressureRequestEventHandler(albatrosToolbar_AlbySynPressed);
			albatrosToolbar.AlbySynReleased += new RCPButton.ReleaseRequestEventHandler(albatrosToolbar_AlbySynReleased);

			// update the splash-screen progress indicator
			SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "ISOCNC Instantiation";
			SplashScreen.Progress = 50;

			// mark the ISO Component instantiation process
			performanceTracer.NewOperationInterval("Instantiate ISO Component");

			// The access level used by InitializeControls comes from prinefenPass, so this step must
			// succeed before controls are drawn.
			if (!IstantiatePrinefenPass(ref errorMessage))
			{
				throw new Exception(errorMessage);
			}

			// update the splash-screen progress indicator
			SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Access Rights Initialization";
			SplashScreen.Progress = 60;

			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeControls()
		{
			// custom buttons----------------------------------------------------------------------------
			customButtonsToolbar.Initialize(configFile.CustomButtons);
			customButtonsToolbar.ReDraw(prinefenPass.CurrentAccessLevel);
			// \custom buttons---------------------------------------------------------------------------

			if (isocncMode == ISOCNCMode.FWManaged)
			{
				// selectors toolbar-------------------------------------------------------------------------
				selectorsToolbar.Initialize(configFile.Selectors, (isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.MStatusGPLVector, (isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.MSelectorGPLVector, albatros, (isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.CSelectorExecFunction != null, 1);
				if (configFile.AppConfiguration.SecondSelectorsColumnVisible == ISOCNCConfigFile.SecondSelectorsColumnEnum.Hide)
				{
					// the second selector toolbox is hidden: FIRST SELECTOR TOOLBOX RESIZE
					selectorsToolbar2.Visible = false;
					selectorsToolbar.Dock = DockStyle.Fill;
					selectorsToolbar.ReDraw(prinefenPass.CurrentAccessLevel);
				}
				else
				{
					// the second selector toolbox is visible
					if ((isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.MSelector2GPLVector == null)
						throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.mSelectors2VectorNotFound));

					// FIRST SELECTOR TOOLBOX RESIZE \\------------------------------------------------
					//	First remove the space for the second selector toolbox then
					//	 adjust the sizes and positions of right panel and selectors toolbox
					Size topPanelSize = FillPanel.Size;
					// The second toolbox takes the right panel's inner size, 4 pixels less on each
					// side; the fill panel shrinks by that width plus a 4-pixel gap, and the right
					// panel moves left and grows by the same amount. For example, a 200 x 600
					// right panel gives a 196-pixel toolbox, so the fill panel loses 200 pixels
					// and the right panel widens to 400.
					Size selectorsToolbar2Size = new Size(RightPanel.Size.Width - 4, RightPanel.Size.Height - 4);
					FillPanel.Size = new Size(topPanelSize.Width - selectorsToolbar2Size.Width - 4, topPanelSize.Height);
					RightPanel.Location = new Point(RightPanel.Location.X - selectorsToolbar2Size.Width - 4, RightPanel.Location.Y);
					RightPanel.Size = new Size(RightPanel.Size.Width + selectorsToolbar2Size.Width + 4, RightPanel.Size.Height);
					FillPanel.Invalidate();
					// ------------------------------------------------ FIRST SELECTOR TOOLBOX RESIZE //

					// SECOND SELECTOR TOOLBOX \\-----------------------------------------------------
					//	Make the second selector toolbox visible and then initialize it
					selectorsToolbar2.Visible = true;
					selectorsToolbar2.Initialize(configFile.Selectors2, (isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.MStatusGPLVector, (isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.MSelector2GPLVector, albatros, (isoFlux as ISOFluxes.GPLBasedISOFlux).VariablesAndFunctions.CSelectorExecFunction != null, 2);

					//	adjust the sizes (for balancing the toolboxes widths) then adjust the locations
					selectorsToolbar.Size = new Size(selectorsToolbar2Size.Width, selectorsToolbar.Height);
					selectorsToolbar2.Location = new Point(selectorsToolbar.Location.X + selectorsToolbar.Size.Width + 4 , selectorsToolbar2.Location.Y);
					selectorsToolbar.ReDraw(prinefenPass.CurrentAccessLevel);
					selectorsToolbar2.ReDraw(prinefenPass.CurrentAccessLevel);
					RightPanel.Invalidate();
					// ------------------------------------------------------------ SECOND SELECTOR TOOLBOX //

					// BUTTON TOOLBOX \\---------------------------------------------------------------
					//	maximize the buttons toolbox width and adjust the albatros button toolbox position
					TopPanel.SuspendLayout();
					TopRightPanel.SuspendLayout();
					albatrosToolbar.SuspendLayout();
					TopRightPanel.Size = new Size(RightPanel.Width, TopRightPanel.Height);
					albatrosToolbar.Size = new Size(TopRightPanel.Width - 6, albatrosToolbar.Size.Height);
					// Centres the albatros toolbar within the widened right panel.
					albatrosToolbar.Location = new Point((RightPanel.Width - albatrosToolbar.Width) / 2, albatrosToolbar.Location.Y);
					albatrosToolbar.Invalidate();
					TopRightPanel.Invalidate();
					TopPanel.Invalidate();
					TopPanel.ResumeLayout(true);
					TopRightPanel.ResumeLayout(true);
					albatrosToolbar.ResumeLayout(true);
					// ----------------------------------------------------------------- BUTTON TOOLBOX //
				}

				if (!configFile.AppConfiguration.AlbySynoptic)
				{
					albatrosToolbar.DisableSynopticBtn();
				}
				// ----------------------------------------------------------------- selectors toolbar //
			}

			// builder logo------------------------------------------------------------------------------
			manufacturerImageControl = new BuilderLogo(true);
			try
			{
				// The logo is fitted to 85% of the panel in each direction and then offset by
				// 7.5%, so it sits centred with equal margins.
				manufacturerImageControl.Initialize(configFile.AppConfiguration.BuilderLogoFilePath, builderLogoPanel.Width - Convert.ToInt32(0.15 * builderLogoPanel.Width), builderLogoPanel.Height - Convert.ToInt32(0.15 * builderLogoPanel.Height));
				builderLogoPanel.Controls.Add(manufacturerImageControl);
				builderLogoPanel.Controls[0].Location = new Point(Convert.ToInt32(0.075 * builderLogoPanel.Width), Convert.ToInt32(0.075 * builderLogoPanel.Height));
			}
			catch (Exception ex)
			{
				// Only a missing path or a missing file is reported to the operator; any other
				// logo failure is ignored silently and startup goes on without a logo.
				if (ex is ArgumentNullException)
				{
					RCPMessageBox msgBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.builderLogoFileMissing), MessagesResourceManager.GetMessageOf(MessagesCodes.builderLogo), MessageBoxButtons.OK);
					msgBox.ShowDialog();
				}
				else if (ex is FileNotFoundException)
				{
					RCPMessageBox msgBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.builderLogoFileNotFound), MessagesResourceManager.GetMessageOf(MessagesCodes.builderLogo), MessageBoxButtons.OK);
					msgBox.ShowDialog();
				}
			}
			// ------------------------------------------------------------------------ builder logo //

			// alarms handler bar------------------------------------------------------------------------
			try
			{
				// If the configured alarm mode does not parse as a VisualizationMode, the overload
				// without a mode is used instead.
				AlarmsHandlerBar.VisualizationMode visualizationMode = (AlarmsHandlerBar.VisualizationMode)Enum.Parse(typeof(AlarmsHandlerBar.VisualizationMode), configFile.AppConfiguration.AlarmsMode);
				alarmsHandlerBar.Inizialize(albatros, visualizationMode, _CncTPA_ModuleNumber);
			}
			catch
			{
				alarmsHandlerBar.Inizialize(albatros, _CncTPA_ModuleNumber);
			}
			alarmsHandlerBar.AHB_AlarmAdditionNotified += new AlarmsHandlerBar.AHB_AlarmAdditionNotifiedHandler(alarmsHandlerBar_AHB_AlarmAdditionNotified);
			alarmsHandlerBar.AHB_AlarmDeletionNotified += new AlarmsHandlerBar.AHB_AlarmDeletionNotifiedHandler(alarmsHandlerBar_AHB_AlarmDeletionNotified);
			// ------------------------------------------------------------------ alarms handler bar //
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CompleteMultifunctionAreaInitialization(Type diagnoseType, object diagnose)
		{
			try
			{
				// retrieve and set in itself the last 'multiFunctionsTab' selected tab choice
				if (!isocncRegistryManager.LoadCurrentVisibleInMFAFromRegistry())
				{
					// if the acquisition fails, assign a default value
					VisibleInMFA = MFAVisible.ISOFileManager;
				}

				// retrieve and set in itself the last 'isoFileManager' visible tab choice
				if (!isocncRegistryManager.LoadCurrentVisibleInOutfitParamFromRegistry())
				{
					// if the acquisition fails, assign a default value
					VisibleInParamTab = OutfitElement.Undefined;
				}

				// attach the 'SelectedTabChanged' event handler
				multiFunctionsTab.SelectedTabChanged += new RCPTabControl.SelectedTabChangedEventHandler(multiFunctionsTab_SelectedTabChanged);

				// attach the 'OpenISOFileChanged' event handler to the ISOFileManager
				isoFileManager.OpenISOFileChanged += new ISOFileManager.OpenISOFileChangeEventHandler(isoFileManager_OpenISOFileChanged);

				// retrieve and set in itself the last open iso file
				string lastAddedFile;
				// The window title changes only when a previously opened file was stored and its
				// name contains a dot.
				if (isocncRegistryManager.LoadCurrentOpenISOFilesFromRegistry(out lastAddedFile))
				{
					// Only the last segment after a backslash is kept for the title; if the stored
					// path has no backslash, the whole string is taken as the file name.
					string[] filenameArray = lastAddedFile.Split('\\');
					if (filenameArray.Length > 0)
					{
						string filename = filenameArray[filenameArray.Length - 1];
						if (filename.Split('.').Length > 1)
						{
							// Drops the extension, i.e. everything from the last dot onwards.
							filename = filename.Substring(0, filename.LastIndexOf('.'));
							// set the form text name to the initial document name
							Text = applicationProductName + " " + Application.ProductVersion.ToString() + " | " +
								_CncTPA_ModuleNumber.ToString() + " - " + filename;
						}
					}
				}

				// load the outfit paramater file(s) contents into the '_isoOutfitPar' instance
				isoOutfitPar.LoadDataFromOutfitFiles(configuration.ModuleIndex);
				// load the outfit paramater file(s) contents into the '_isoOutfitParClone' instance
				isoOutfitParClone.LoadDataFromOutfitFiles(configuration.ModuleIndex);
				// sets the TouchScreen status
				isoOutfitPar.IsTouchScreen = configFile.AppConfiguration.ScreenType == ISOCNCConfigFile.ScreenTypeEnum.TouchScreen;
				isoOutfitParClone.IsTouchScreen = configFile.AppConfiguration.ScreenType == ISOCNCConfigFile.ScreenTypeEnum.TouchScreen;

				// if the FW is supposed to do the Diagnoses, a few more operations are demanded to the ISOCNCDiag object
				if (isocncMode == ISOCNCMode.FWManaged)
				{
					// retrieve and set the the ISOCNCDiag 'SetInstanceParam' method
					MethodInfo method = diagnoseType.GetMethod("SetInstanceParam");

					// The diagnostics component may expose SetInstanceParam with either no
					// parameters or two; if it is absent, the call is skipped.
					if (method != null)
					{
						// verify how many parameters the '_ISOCNCDiag' 'SetInstanceParam' sub-routine needs
						if (method.GetParameters().Length == 0)
						{
							// the sub-routine requires no parameters
							method.Invoke(diagnose, null);
						}
						else
						{
							// the sub-routine requires 2 parameters
							object[] pars2 ={ Convert.ToInt32((ushort)configuration.ModuleIndex), RalneVo.ClassLibraries.TpaIni.GetDirBin() + @"Files\" };
							method.Invoke(diagnose, pars2);
						}
					}

					// the ISOCNCDiag refresh
					((Control)diagnose).Invalidate();

					// set the ISOCNCDiag size and docking properties
					diagnoseType.GetProperty("Size").SetValue(diagnose, new Size(600, 466), null);
					diagnoseType.GetProperty("Dock").SetValue(diagnose, DockStyle.Fill, null);

					// the ISOCNCDiag refresh
					((Control)diagnose).Invalidate();
				}
			}
			catch (AxHost.InvalidActiveXStateException ex)
			{
				// Both an invalid ActiveX state and any other failure are wrapped under the same
				// multifunction-area message, keeping the cause as the inner exception.
				throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.multifunctionAreaNotInit), ex);
			}
			catch (Exception ex)
			{
				throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.multifunctionAreaNotInit), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetPositionAndDimensions()
		{
			// original form desktop position/dimensions configuration
			if (!isocncRegistryManager.LoadGUIConfigurationFromRegistry())
			{
				// With no saved layout in the registry, the window opens maximised.
				WindowState = FormWindowState.Maximized;
			}
		}

		#endregion

		#region PRIVATE FUNCTIONS

		#endregion
	}
}
