/*
 * Starts the ISOCNC main form in a fixed order and then keeps its tabs, parameter editors and
 * remoting server in step with the ISO processor. AppInitialization advances the splash screen
 * from 10 to 100 through these steps: debug flags, config file, remoting server and timers,
 * multifunction area, support apps and synoptic, axes records, ISO flux, access-level handling,
 * controls, handwheel and IPC. It returns false at the first failed step. The tab handler maps tab
 * indices 0 to 3 onto the file manager, ISOPar, diagnostic and MDI pages, recording the shown page
 * in visibleInMFA. The operating-state handler reports each ISO state to the remoting server and
 * toggles the Chiudi menu and the read-only state of isoOutfitPar.
 */
using ISOCNC.ConfigXML;
using ISOCNC.ISO;
using ISOCNC.ISOFileManagement;
using ISOCNC.ISOFluxes;
using ISOCNC.Param;
using ISOCNC.Remoting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using RalneVo.Base;
using static RalneVo.Base.AlbatrosOLEInterface.COMObjectManager;
using RalneVo.Base.RCPControls;
using RalneVo.ClassLibraries;
using RalneVo.GplIpc.v2;
using RalneVo.HandWheel;
using RalneVo.SplashAbout.v2;


namespace ISOCNC
{
    /// <summary>
    /// This is the class for the standard DNC/CNCTPA application.
    /// </summary>
    public partial class ISOCNCForm: System.Windows.Forms.Form
    {
        /// <summary>
        /// Initialization method for the application. 
        /// </summary>
        /// <param name="cnctpaModuleNumber">
        /// The module number of the CNCTPA.
        /// </param>
        /// <param name="error">
        /// Receives the message of the exception that stopped the initialization.
        /// </param>
        /// <returns>
        /// True if the initialization is success, false otherwise.
        /// </returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool AppInitialization(ushort cnctpaModuleNumber, ref string error)
        {
            // Every step below runs inside this try, so any unexpected exception ends
            // initialization with a false return. The generic catch copies the exception message
            // into error.
            try
            {
                // This is the first step, and it runs before the splash screen is updated or the
                // config file is opened.
                this.RetrieveModeAndItsSettings();

                // Debug flags are read before the remoting server starts, so debugRemotingCommand
                // and its file path are already set when remote commands can first arrive.
                ManageDebugSection();

                //Manage progress bar for splash control
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Configuration file processing";
                // Splash progress climbs through fixed checkpoints: 10 here, then 20, 25, 30, 70,
                // 80, 90 and finally 100.
                SplashScreen.Progress = 10;
                // The tracer has to exist before the first Start call below. It is stopped just
                // before the splash screen reaches 100.
                this.performanceTracer = new PerformanceTracer();

                performanceTracer.Start("Configuration file processing");

                // A false return closes the splash screen and aborts initialization without
                // writing anything into error.
                if (!this.OpenConfigFile(PrinefenIni.GetDirSystem(), cnctpaModuleNumber))
                {
                    SplashScreen.Close();
                    return false;
                }
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Start remoting";
                //Manage progress bar for splash control
                SplashScreen.Progress = 20;
                performanceTracer.Start("Start remoting");
                // The returned bool is not checked, so a failed delete does not stop startup.
                DeleteRemotingDebugFile();

                // The lease is set to 10000 days (TimeSpan of days, hours, minutes, seconds)
                // before StartServer runs, so objects the server hands out get this very long
                // lease.
                LifetimeServices.LeaseTime = new TimeSpan(10000,0,0,0);

                // The server has to be running before Activator.GetObject below connects to
                // serverURI and gets a proxy to it.
                this.StartServer();

                //--- Client side remote object activation ---
                isocnc_server = (Remoting_Server)Activator.GetObject(typeof(ISOCNC.Remoting.Remoting_Server), serverURI);

                // The module number is pushed to the server before its fields are reset, and both
                // happen before any handler is attached. No event can reach this form while the
                // server is still in its initial state.
                isocnc_server.ModuleNumber = _CncTPA_ModuleNumber;
                isocnc_server.ResetAllFieldOnServerStart();

                //Registered all event handler
                isocnc_server.ClientConnectDisconnect += new OnClientConnectDisconnectEventHandler(RemoteObject_ClientConnectDisconnect);
                //
                isocnc_server.CommandRequested += new CommandRequestedEventHandler(RemoteObject_CommandRequested);

                // Each subscription routes one kind of server-side request to a handler on this
                // form.
                isocnc_server.MDIManagement += new MDIManagementEventHandler(RemoteObject_MDIManagement);

                //
                isocnc_server.ISOCNCVisible += new ISOCNCVisibleEventHandler(RemoteObject_ISOCNCVisible);

                //
                isocnc_server.VariableCommandRequested += new VariableCommandRequestedEventHandler(RemoteObject_VariableCommandRequested);

                isocnc_server.ProgramAction += new ProgramActionEventHandler(RemoteObject_ProgramAction);

                // This UI-thread timer fires every 200 ms to call Remoting_ActivateCommand_Tick.
                activateRemoteClientCommand = new System.Windows.Forms.Timer();
                activateRemoteClientCommand.Interval = 200;
                activateRemoteClientCommand.Tick += new System.EventHandler(this.Remoting_ActivateCommand_Tick);
                activateRemoteClientCommand.Start();

                // A second timer fires every 10000 ms (10 s) to call
                // Remoting_RemotingLifetime_Tick.
                remotingLifetime = new System.Windows.Forms.Timer();
                remotingLifetime.Interval = 10000;
                remotingLifetime.Tick += new System.EventHandler(this.Remoting_RemotingLifetime_Tick);
                remotingLifetime.Start();

                // The delayed client-start timer is created only when the ISOSim setting reads "1"
                // (default "0") and this instance is module 0. Any other module, or ISOSim 0,
                // skips it.
                if (PrinefenIni.GetIniStringInSection("ISOSim", BaseSections.MAIN_SECTION, "0").ToUpper() == "1" && this.CNCTPA_ModuleNumber == 0)
                {
                    _remClientStartTimer = new System.Windows.Forms.Timer();
                    // The timer waits 20000 ms (20 s) before its first tick to
                    // Remoting_Client_Start_Tick.
                    _remClientStartTimer.Interval = 20000;
                    _remClientStartTimer.Tick += new EventHandler(this.Remoting_Client_Start_Tick);
                    _remClientStartTimer.Start();
                }

                //Manage progress bar for splash control
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Creation remoting server";
                SplashScreen.Progress = 25;
                performanceTracer.Start("Creation remoting server");

                /*
                 * IsoOutfitPar, ISOFileManagment, ISODiagnostic,
                 * MDI or alternatively ISODiagnostic(can't be instantiate the multiFunctions tab for current cnctpa settings) dll should be loaded.
                 * If none of this is generated a controlled exception is generated by the InitializeMultifunctionAreaForCurrentMode method itself.
                 */
                Type multiFunctionsAreaType = Assembly.LoadFile(PrinefenIni.GetDirBin() + @"\ISOCNC.Controls.DLL").GetType("ISOCNC.Controls.MultiFunctions");
                // The type is created through its parameterless constructor. If GetType finds no
                // such type it returns null, CreateInstance then throws, and the generic catch
                // returns false.
                object multiFunctionsArea = Activator.CreateInstance(multiFunctionsAreaType);

                // Here the area only gets its mode-specific setup. Its second phase,
                // CompleteMultifunctionAreaInitialization, runs later, after the support apps and
                // axes records are ready.
                this.InitializeMultifunctionAreaForCurrentMode(multiFunctionsAreaType, multiFunctionsArea);

                //Manage progress bar for splash control
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Instantiation of support applications";
                SplashScreen.Progress = 30;
                /**
                 * SynopticForm object must be created before the creation of ISOFlux class instance
                 */
                Assembly synopticFormAssembly = Assembly.LoadFile(PrinefenIni.GetDirBin() + @"\ISOCNC.AlbySynoptic.dll");

                // The type is kept in the synopticType field and the instance in this.synoptic, so
                // both stay available after initialization.
                synopticType = synopticFormAssembly.GetType("RalneVo.Base.AlbatrosOLE.AlbaSynoptic.SynopticForm");
                
                this.synoptic = Activator.CreateInstance(synopticType);

                // The synoptic type and instance are passed on so InstantiateSupportApps can work
                // with the form created just above.
                if (!this.InstantiateSupportApps(synopticType, synoptic))
                {
                    SplashScreen.Close();
                    return false;
                }

                // Connecting to the axes records happens before the multifunction area is
                // completed and before the ISO flux is created.
                performanceTracer.NewOperationInterval("Connecting to Axes records");
                if (!this.ConnectToISOAxesRecordsLists())
                {
                    SplashScreen.Close();
                    return false;
                }

                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Creation of multifunctions area";
                // Splash progress jumps from 30 to 70 here because the support-app and axes steps
                // in between do not update it.
                SplashScreen.Progress = 70;
                performanceTracer.NewOperationInterval("Creation of multifunctions area");

                //Completes the multifunctionsArea initialization and iso file focus
                this.CompleteMultifunctionAreaInitialization(multiFunctionsAreaType, multiFunctionsArea);

                // The M groups come from the config file loaded at the start, so this line depends
                // on OpenConfigFile having succeeded.
                this.machineStatusVisualizer.SetFunctionMGroups(this.configFile.MGroups);

                //Manage progress bar for splash control
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Creation of ISO flux";
                // The ISO flux is created only after the synoptic form exists and the
                // multifunction area is complete.
                SplashScreen.Progress = 80;
                performanceTracer.NewOperationInterval("Creation of ISO flux");

                /**
                 * Creates the ISOFlux class based on the cnctpa settings.
                 */
                if (!this.CreateISOFluxForCurrentMode())
                {
                    SplashScreen.Close();
                    return false;
                }

#region IsoOutfitPar Access level
                // The delegate is stored in a field so fwManagedISOFlux_OperatingStateChanged can
                // reuse it. That handler recreates it only if it is still null.
                delegateOutfitParState = new OutfitParStateDelegate(this.IsoOutfitParStateManagement);

                // When called off the UI thread, BeginInvoke queues the call onto the form's
                // thread and returns without waiting. Otherwise the method runs directly, with the
                // current access level in both cases.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(delegateOutfitParState, new object[] { this.prinefenPass.CurrentAccessLevel });
                }
                else
                {
                    this.IsoOutfitParStateManagement(this.prinefenPass.CurrentAccessLevel);
                }
                

                // Tab visibility is refreshed for the same access level, through the same
                // either-queued-or-direct pattern used just above.
                delegateTabPagesVisible = new TabPagesVisibleDelegate(this.TabPagesVisibleManagement);

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(delegateTabPagesVisible, new object[] { this.prinefenPass.CurrentAccessLevel });
                }
                else
                {
                    this.TabPagesVisibleManagement(this.prinefenPass.CurrentAccessLevel);
                }
#endregion

                // Rotary axes start visible only when the configured value is
                // eRotaryAxesVisibleOnStart. Any other value passes false.
                this.coordinatesVisualizer.ChangeRotaryAxesVisibleProperty(this.configFile.AppConfiguration.RotaryAxesVisible == ISOCNCConfigFile.RotaryAxesVisibileEnum.eRotaryAxesVisibleOnStart);


                //Manage progress bar for splash control
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Controls initialization";
                // Controls are initialized at 90%, after the ISO flux and access-level handling
                // are in place.
                SplashScreen.Progress = 90;
                performanceTracer.NewOperationInterval("Controls initialization");

                // This comes after the ISO flux and the access-level handling.
                this.InitializeControls();

#region Wireless handwheel
                if (this.configFile.AppConfiguration.PRINEFENWirelessHandwheel)
                {
                    // The handwheel handler is created only when the wireless handwheel is enabled
                    // in the app configuration.
                    this.hwHandler = new HandWheelHandler();

                    HandWheelError HWError = this.hwHandler.Init();

                    // A non-zero error number means Init failed. The message box reports it, but
                    // initialization carries on and can still return true.
                    if (HWError.number != 0)
                    {
                        MessageBox.Show(HWError.description, MessagesResourceManager.GetMessageOf(MessagesCodes.handwheel_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
#endregion

#region GPLIPC for open synoptic page
                // The IPC object is bound to this instance's module number, so an
                // open-synoptic-page request is handled by _IPC_OpenSynPage.
                _Ipc = new IPC(_CncTPA_ModuleNumber);
                _Ipc.OpenSynPage += new IPC.OpenSynPageEventHandler(this._IPC_OpenSynPage);
#endregion

                // The tracer stops after the last traced interval, "Controls initialization",
                // which also covers the handwheel and IPC setup.
                this.performanceTracer.Stop();

                //Manage progress bar for splash control
                SplashScreen.Status = MessagesResourceManager.GetMessageOf(MessagesCodes.isocncProgress) + "Completed";
                SplashScreen.Progress = 100;

                /* Variabile di stato gpl */
                if (((FWManagedISOFlux)this.isoFlux).VariablesAndFunctions.ISOCNC_RunningGPLVariable != null)
                {
                    ((FWManagedISOFlux)this.isoFlux).VariablesAndFunctions.ISOCNC_RunningGPLVariable.Value = 1; //1 ISOCNC in esecuzione
                }

                // The splash screen is closed before the end-of-elaboration file is created and
                // before true is returned.
                SplashScreen.Close();

                //Create the file to indicate the end of the elaboration
                System.IO.File.Create(PrinefenIni.GetDirReport() + @"\ISOCNC_" + this._CncTPA_ModuleNumber.ToString() + ".txt");

                // Only this path returns true, after every step has succeeded.
                return true;
            }
            catch (PropertyAccessCOMException pE)
            {
                // The message is built from the outer exception, then each non-null inner
                // exception (InnerCE, then InnerTIE), each on a new line.
                string msg = pE.Message;

                if (pE.InnerCE != null)
                {
                    msg += System.Environment.NewLine + pE.InnerCE.Message;
                }

                if (pE.InnerTIE != null)
                {
                    msg += System.Environment.NewLine + pE.InnerTIE.Message;
                }

                // This failure is reported only through this box. Unlike the generic catch, this
                // branch neither closes the splash screen nor fills in error.
                System.Windows.Forms.MessageBox.Show("A Property Access Exception occured with error: " + msg);

                return false;
            }
            catch (Exception e)
            {
                // For every other exception the splash screen is closed and the message goes back
                // through error, so the caller decides how to show it.
                SplashScreen.Close();

                error = e.Message;

                return false;
            }
            
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool DeleteRemotingDebugFile()
        {
            // Any exception during the check or the delete is swallowed and reported as false.
            try
            {
                // The path is the report directory plus RemotingCommand_<module>.txt. For module 2
                // that is RemotingCommand_2.txt, the same file ManageDebugSection builds for
                // debugRemotingCommand.
                if (System.IO.File.Exists(PrinefenIni.GetDirReport() + @"\RemotingCommand_" + _CncTPA_ModuleNumber.ToString()+ ".txt"))
                {
                    File.Delete(PrinefenIni.GetDirReport() + @"\RemotingCommand_" + _CncTPA_ModuleNumber.ToString()+ ".txt");
                }

                // True means the file was deleted or was not there.
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ManageDebugSection()
        {
            // A parse failure, or an exception from File.Delete, falls into the catch below. The
            // catch clears all three flags, including any already set earlier in the loop.
            try
            {
                // The setting defaults to "0", which gives no indices, so every debug flag keeps
                // its current value.
                string debug = PrinefenIni.GetIniStringInSection("Activation", "Debug", "0");

                // Int32.Parse throws on non-numeric text, and the catch then turns every debug
                // flag off.
                List<int> bitIndices = BitUtils.GetBitIndicesInt32(Int32.Parse(debug));


                // Each returned index enables one feature; indices other than 0, 1 and 2 are
                // ignored. For example, a list holding 0 and 2 sets debugCompiledMacros and
                // debugRemotingCommand but leaves debugMacrosInstruction alone.
                for (int i = 0; i < bitIndices.Count; ++i)
                {
                    switch (bitIndices[i])
                    {
                        case 0: debugCompiledMacros = true;
                            break;
                        case 1: debugMacrosInstruction = true;
                            break;
                        case 2:
                            {
                                debugRemotingCommand = true;
                                // The path includes the module number, so instances on different
                                // modules write to separate files.
                                _debugRemotingFilePath = PrinefenIni.GetDirReport() + @"\RemotingCommand_" + _CncTPA_ModuleNumber + ".txt";

                                // The old log is deleted so a new run starts with an empty file.
                                // File.Delete does not throw when the file is absent.
                                File.Delete(_debugRemotingFilePath);
                            }
                            break;
                    }
                }

            }
            catch (Exception)
            {
                // All flags are cleared together, so a partly applied setting never survives a
                // failure.
                debugCompiledMacros = false;
                debugMacrosInstruction = false;

                debugRemotingCommand = false;

            }
        }


#region Box/Tab functions
        /// <summary>
        /// Tab selection changed handler for the multifunctions tab
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="stcEA">Tab selection changed event arguments.</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void multiFunctionsTab_SelectedTabChanged(object sender, RCPTabControl.SelectedTabChangedEventArgs stcEA)
        {
            // The newly selected index is forwarded as a request. TabSelectionChanged may reject
            // it and put the previous page back.
            TabSelectionChanged(stcEA.NewSelectedTabIndex);
        }

        /// <summary>
        /// Selects the Multifunctions Tab depending to the current situation.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void TabSelectionChanged(int newSelectedTabIndex)
        {
            // MDI execution mode is read only from an FWManagedISOFlux. For other flux types it
            // stays false.
            bool localMDIExecutionMode = false;

            if (isoFlux is FWManagedISOFlux)
                localMDIExecutionMode = ((FWManagedISOFlux)isoFlux).MDIExecutionMode;

            // This copy is only a scratch value. Each accepted branch writes its page into
            // this.visibleInMFA before returning.
            MFAVisible tmpVisibleInMFA = this.visibleInMFA;

            // Index 0 is the ISO file manager.
            if (newSelectedTabIndex == 0)
            {
                // While MDI is executing and the processor is busy or paused, leaving is refused.
                // This switch re-selects the page in visibleInMFA and resets both page-active
                // flags to match it.
                if (localMDIExecutionMode == true &&
                    (((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState == OperatingState.isoBusy || ((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState == OperatingState.isoPaused))
                {
                    switch (this.visibleInMFA)
                    {
                        case MFAVisible.ISOFileManager:
                            this.multiFunctionsTab.SelectedTabIndex = 0;

                            this.isoFlux.MDIPageActive = false;
                            this.isoFlux.ParamericPageActive = false;
                            break;
                        case MFAVisible.ISOPar:
                            this.multiFunctionsTab.SelectedTabIndex = 1;

                            this.isoFlux.MDIPageActive = false;
                            this.isoFlux.ParamericPageActive = true;
                            break;
                        case MFAVisible.ISODiagnostic:
                            this.multiFunctionsTab.SelectedTabIndex = 2;

                            this.isoFlux.MDIPageActive = false;
                            this.isoFlux.ParamericPageActive = false;
                            break;
                        case MFAVisible.MDI:
                            this.multiFunctionsTab.SelectedTabIndex = 3;

                            this.isoFlux.MDIPageActive = true;
                            this.isoFlux.ParamericPageActive = false;
                            break;
                    }

                    return;
                }

                // The index is written only when it differs, so an already correct selection is
                // not set again.
                if (this.multiFunctionsTab.SelectedTabIndex != 0)
                    this.multiFunctionsTab.SelectedTabIndex = 0;
                
                tmpVisibleInMFA = MFAVisible.ISOFileManager;

                // The file manager page clears both flags, like the diagnostic page. MDIPageActive
                // is true only on the MDI page, and ParamericPageActive only on the ISOPar page.
                this.isoFlux.MDIPageActive = false;
                this.isoFlux.ParamericPageActive = false;

                this.visibleInMFA = tmpVisibleInMFA;
                return;
            }

            // Index 1, the ISOPar page, opens only when isoOutfitPar_Selectable is true.
            if (newSelectedTabIndex == 1)
            {
                if (this.isoOutfitPar_Selectable)
                {
                    if (this.multiFunctionsTab.SelectedTabIndex != 1)
                        this.multiFunctionsTab.SelectedTabIndex = 1;
                    
                    tmpVisibleInMFA = MFAVisible.ISOPar;
                    
                    this.isoFlux.MDIPageActive = false;
                    this.isoFlux.ParamericPageActive = true;

                    this.visibleInMFA = tmpVisibleInMFA;
                    return;
                }

                /*
                 * se la pagina di isoOutfitPar non è selezionabile,
                 * si ritorna a visualizzare la pagina che era visualizzaza in precedenza
                 */

                switch (this.visibleInMFA)
                {
                    case MFAVisible.ISOFileManager:
                        this.multiFunctionsTab.SelectedTabIndex = 0;

                        this.isoFlux.MDIPageActive = false;
                        this.isoFlux.ParamericPageActive = false;
                        break;
                    case MFAVisible.ISOPar:
                        this.multiFunctionsTab.SelectedTabIndex = 1;

                        this.isoFlux.MDIPageActive = false;
                        this.isoFlux.ParamericPageActive = true;
                        break;
                    case MFAVisible.ISODiagnostic:
                        this.multiFunctionsTab.SelectedTabIndex = 2;

                        this.isoFlux.MDIPageActive = false;
                        this.isoFlux.ParamericPageActive = false;
                        break;
                    case MFAVisible.MDI:
                        this.multiFunctionsTab.SelectedTabIndex = 3;

                        this.isoFlux.MDIPageActive = true;
                        this.isoFlux.ParamericPageActive = false;
                        break;
                }
                
                return;
            }
            
            // Index 2, the diagnostic page, is always accepted and clears both page flags.
            if (newSelectedTabIndex == 2)
            {
                if (this.multiFunctionsTab.SelectedTabIndex != 2)
                    this.multiFunctionsTab.SelectedTabIndex = 2;

                tmpVisibleInMFA = MFAVisible.ISODiagnostic;
                    
                this.isoFlux.MDIPageActive = false;
                this.isoFlux.ParamericPageActive = false;

                this.visibleInMFA = tmpVisibleInMFA;
                return;
            }

            /** 
             * Alla pressione del tab di MDI si passa se il flusso iso è vuoto, fermo o stacca
             * oppure se si è in esecuzione MDI.
             * Si passa anche se il flusso è in esecuzione e si è impostato il parametro MDI0 direttamente dalla cnctpa.set 
             */
            if (localMDIExecutionMode == true || 
                ((((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState != OperatingState.isoBusy && ((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState != OperatingState.isoHoldOnCycle && ((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState != OperatingState.isoSpindleOnWithoutMovements) &&
                (this.configFile.AppConfiguration.MDIOnStartISO || ((FWManagedISOFlux)this.isoFlux).IsoProcessorOpState != OperatingState.isoPaused)))
            {
                if (this.multiFunctionsTab.SelectedTabIndex != 3)
                    this.multiFunctionsTab.SelectedTabIndex = 3;
                    
                tmpVisibleInMFA = MFAVisible.MDI;

                this.isoFlux.MDIPageActive = true;
                this.isoFlux.ParamericPageActive = false;

                this.visibleInMFA = tmpVisibleInMFA;
                return;
            }

            /*
             * se non è in esecuzione MDI e lo stato del flusso iso è in esecuzione, si ritorna a
             * visualizzare la pagina che era visualizzaza in precedenza
             */
            switch (this.visibleInMFA)
            {
                case MFAVisible.ISOFileManager:
                    this.multiFunctionsTab.SelectedTabIndex = 0;

                    this.isoFlux.MDIPageActive = false;
                    this.isoFlux.ParamericPageActive = false;
                    break;
                case MFAVisible.ISOPar:
                    this.multiFunctionsTab.SelectedTabIndex = 1;

                    this.isoFlux.MDIPageActive = false;
                    this.isoFlux.ParamericPageActive = true;
                    break;
                case MFAVisible.ISODiagnostic:
                    this.multiFunctionsTab.SelectedTabIndex = 2;

                    this.isoFlux.MDIPageActive = false;
                    this.isoFlux.ParamericPageActive = false;
                    break;
                case MFAVisible.MDI:
                    this.multiFunctionsTab.SelectedTabIndex = 3;

                    this.isoFlux.MDIPageActive = true;
                    this.isoFlux.ParamericPageActive = false;
                    break;
            }
  
        }
#endregion


#region Events handlers
        /// <summary>
        /// Shows in the caption of the application the name of iso file.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void isoFileManager_OpenISOFileChanged(object sender, ISOFileManager.OpenISOFileChangedEventArgs openISOFileEA)
        {
            // The path is split on backslashes and the last segment is kept as the file name.
            string[] isoFileName = openISOFileEA.NewISOFilePath.Split(new char[] { '\\' });

            if (isoFileName.Length != 0)
            {
                string newISOFileName = isoFileName[isoFileName.Length - 1];
                // The extension is stripped only when a dot appears after the first character, so
                // "C:\\prog\\part.iso" gives "part" while ".iso" stays unchanged.
                if (newISOFileName.LastIndexOf('.') > 0)
                {
                    newISOFileName = newISOFileName.Substring(0, newISOFileName.LastIndexOf('.'));
                }

                // The caption joins product name, application version, module number and the bare
                // ISO file name, for example "<product>  V.<version> M1 - ISO: part".
                this.Text = this.applicationProductName +
                                "  V." + System.Windows.Forms.Application.ProductVersion.ToString() +

                                " M" + this._CncTPA_ModuleNumber.ToString() + " - ISO: " + newISOFileName;
            }

        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void _IPC_OpenSynPage(string synPage)
        {
            // A synoptic page is opened only when the AlbySynoptic option is enabled and a
            // synoptic form exists. Otherwise the request is ignored.
            if (configFile.AppConfiguration.AlbySynoptic && _SynopticForm != null)
            {
                string err;
                // The error text returned through err is not used afterwards.
                _SynopticForm.OpenSynopticPage(synPage, out err);
            }
        }
#endregion

#region Events Handlers for controls
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void isoOutfitPar_SaveOutfitCmd(ISOOutfitPar.ParametricType paramType)
        {
            // The saved editor and the parameter type are handed to isoDSCs.UpdateISOPar.
            this.isoDSCs.UpdateISOPar(isoOutfitPar, paramType);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void isoOutfitParClone_SaveOutfitCmd(ISOOutfitPar.ParametricType paramType)
        {
            // Only the groups of the saved type are copied from the clone into the main
            // isoOutfitPar. Any other type skips the copy and only repaints.
            switch (paramType)
            {
                case ISOOutfitPar.ParametricType.eHead:
                    this.isoOutfitPar.UpdateHeadsDataManager(this.isoOutfitParClone.HeadsGroups);
                    break;
                case ISOOutfitPar.ParametricType.eToolHolder:
                    this.isoOutfitPar.UpdateToolHoldersDataManager(this.isoOutfitParClone.ToolHoldersGroups);
                    break;
                case ISOOutfitPar.ParametricType.eTool:
                    this.isoOutfitPar.UpdateToolsDataManager(this.isoOutfitParClone.ToolsGroups);
                    break;
            }

            // Invalidate(true) marks each control and its children for repaint, and Refresh
            // repaints at once, so both editors show the synced data right away.
            this.isoOutfitPar.Invalidate(true);
            this.isoOutfitPar.Refresh();
            this.isoOutfitParClone.Invalidate(true);
            this.isoOutfitParClone.Refresh();

        }

        /// <summary>
        /// It allows to manage other information besides the status.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void fwManagedISOFlux_OperatingStateChanged(object sender, OperatingStateChangeEventArgs oscEA)
        {
            // Each handled state reports a matching MachineOperatingState to the remoting server
            // and resets its command. The Chiudi menu is enabled only in isoReady; every other
            // handled state greys it out.
            switch (oscEA.NewOperatingState)
            {
                case ISO.OperatingState.isoReady:
                    {
                        // The delegate is rebuilt if this event arrives before AppInitialization
                        // has stored it.
                        if (this.delegateOutfitParState == null)
                        {
                            this.delegateOutfitParState = new OutfitParStateDelegate(this.IsoOutfitParStateManagement);
                        }

                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(delegateOutfitParState, new object[] { this.prinefenPass.CurrentAccessLevel });
                        }
                        else
                        {
                            this.IsoOutfitParStateManagement(this.prinefenPass.CurrentAccessLevel);
                        }

                        // Ready is the only state that re-enables the Chiudi menu item.
                        if (this.formManager.Chiudi != FormMenuManager.MenuState.Abilitato)
                            this.formManager.Chiudi = FormMenuManager.MenuState.Abilitato;

                        FWManagedISOFlux fwManagedISOFlux = (FWManagedISOFlux)this.isoFlux;

                        // Auto-restart runs only when the variable exists and is non-zero. It is
                        // cleared first, so the same ready event cannot restart twice.
                        if (fwManagedISOFlux.VariablesAndFunctions.ProgramAutoRestartVariable != null && fwManagedISOFlux.VariablesAndFunctions.ProgramAutoRestartVariable.Value != 0)
                        {
                            fwManagedISOFlux.VariablesAndFunctions.ProgramAutoRestartVariable.Value = '\0';

                            // The entry at index 0 is dropped. If a program then moves into index
                            // 0, it is opened and started in server mode.
                            if (isocnc_server.GetProgram(0) != null)
                                isocnc_server.RemoveProgramFromListAtIndex(0);

                            if (isocnc_server.GetProgramCount() > 0 && isocnc_server.GetProgram(0) != null)
                            {
                                this.isoFileManager.ClearAndOpenISOFile(isocnc_server.GetProgram(0));
                                fwManagedISOFlux.ForceStart_ServerMode();
                            }
                        }

                        isocnc_server.ResetCommand("");
                        isocnc_server.UpdateMachineOperatingState(MachineOperatingState.eISOReady);
                        break;
                    }
                // With the spindle on but no movement, parameter editing is locked and saved. The
                // loaded ISO lines are also removed when DeleteISOFileOnPendingStatus is set.
                case ISO.OperatingState.isoSpindleOnWithoutMovements:
                    {
                        this.SetIsoParamReadOnly();

                        if (this.formManager.Chiudi == FormMenuManager.MenuState.Abilitato)
                            this.formManager.Chiudi = FormMenuManager.MenuState.Disabilitato_Grigio;

                        if (this.configFile.AppConfiguration.DeleteISOFileOnPendingStatus)
                            this.isoFileManager.RemoveAllIsoLines();

                        isocnc_server.ResetCommand("");
                        isocnc_server.UpdateMachineOperatingState(MachineOperatingState.eISOOpnDoor);
                        break;
                    }
                case ISO.OperatingState.isoBusy: //Elaborazione pausa                    
                    // SetIsoParamReadOnly saves any pending parameter edits before the processor
                    // continues, and the next ready or MDI state recomputes the editor's state.
                    this.SetIsoParamReadOnly();

                    if (this.formManager.Chiudi == FormMenuManager.MenuState.Abilitato)
                        this.formManager.Chiudi = FormMenuManager.MenuState.Disabilitato_Grigio;

                    isocnc_server.ResetCommand("@pause");
                    isocnc_server.UpdateMachineOperatingState(MachineOperatingState.eISOProcBusy);
                    break;
                case ISO.OperatingState.isoPaused: //Elaborazione in esecuzione
                    {
                        this.SetIsoParamReadOnly();

                        if (this.formManager.Chiudi == FormMenuManager.MenuState.Abilitato)
                            this.formManager.Chiudi = FormMenuManager.MenuState.Disabilitato_Grigio;

                        isocnc_server.ResetCommand("@start");
                        isocnc_server.UpdateMachineOperatingState(MachineOperatingState.eISOProcRunning);
                        break;
                    }
                case ISO.OperatingState.isoHoldOnCycle:
                    this.SetIsoParamReadOnly();

                    if (this.formManager.Chiudi == FormMenuManager.MenuState.Abilitato)
                        this.formManager.Chiudi = FormMenuManager.MenuState.Disabilitato_Grigio;

                    isocnc_server.ResetCommand("@hold");
                    isocnc_server.UpdateMachineOperatingState(MachineOperatingState.eISOProcInterrupt);
                    break;
                // MDI reapplies the access-level state of isoOutfitPar, as ready does, but keeps
                // the Chiudi menu greyed out.
                case ISO.OperatingState.isoMDI:
                    if (this.delegateOutfitParState == null)
                    {
                        this.delegateOutfitParState = new OutfitParStateDelegate(this.IsoOutfitParStateManagement);
                    }

                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(delegateOutfitParState, new object[] { this.prinefenPass.CurrentAccessLevel });
                    }
                    else
                    {
                        this.IsoOutfitParStateManagement(this.prinefenPass.CurrentAccessLevel);
                    }

                    if (this.formManager.Chiudi == FormMenuManager.MenuState.Abilitato)
                        this.formManager.Chiudi = FormMenuManager.MenuState.Disabilitato_Grigio;

                    isocnc_server.ResetCommand("");
                    isocnc_server.UpdateMachineOperatingState(MachineOperatingState.eISOMdi);
                    break;
            }
        }

        /// <summary>
        /// Saves the modified IsoOutfitPar data and sets it read only.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetIsoParamReadOnly()
        {
            // An editor that is already read-only is left alone, so repeated state changes do not
            // save twice.
            if (!isoOutfitPar.ReadOnly)
            {
                // Each data manager is saved only when it has changes, in order heads, tool
                // holders, then tools, and always before the editor is locked.
                if (isoOutfitPar.IsHeadsDataManagerModified)
                    isoOutfitPar.HeadsDataManager_SaveCmd();

                if (isoOutfitPar.IsToolHoldersDataManagerModified)
                    isoOutfitPar.ToolHoldersDataManger_SaveCmd();

                if (isoOutfitPar.IsToolsDataManagerModified)
                    isoOutfitPar.ToolsDataManager_SaveCmd();

                isoOutfitPar.ReadOnly = true;
            }
        }
#endregion
    }
}
