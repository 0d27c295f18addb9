/*
 * Connects the flash-motor module to an IpcManager. The constructor fills MainModule's shared
 * globals (parameters, language server, bench data, driver object, axes log) and attaches this
 * instance to the manager's events. Each handler then changes MainModule flags, or calls a method
 * by name on MainModule.mRTAObj, which holds a clsRTA or an RTAPlusL chosen by MotorsType.
 * Handlers read MainParameters, RailPars and mRTAObj, so they depend on the constructor having
 * run. The two auto-detect handlers rebuild gBenchPositionsReturn for 16 rails from the bench
 * layout before calling the driver.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Bratelix.FlashMotors.v2
{
    public partial class MotorsManager
    {
        [AccessedThroughProperty("_ipcManager")]
        private Bratelix.Algoritmic.v2.IpcManager _ipcManagerField;

        /// <summary>
        /// Setting this property moves all twelve event subscriptions from the old manager to the
        /// new one, so the old manager no longer calls into this object; assigning null only
        /// detaches.
        /// </summary>
        public virtual Bratelix.Algoritmic.v2.IpcManager _ipcManager
        {
            [DebuggerNonUserCode()]
            get
            {
                return _ipcManagerField;
            }

            // Synchronized locks the instance, so two concurrent sets cannot interleave their
            // detach and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                if (_ipcManagerField != null)
                {
                    _ipcManagerField.AutoDetectPositions -= _ipcManager_AutoDetectPositions;
                    _ipcManagerField.HoldFlashMotor -= _ipcManager_HoldFlashMotor;
                    _ipcManagerField.GoToSetPointFM -= _ipcManager_GoToSetPointFM;
                    _ipcManagerField.SetMask -= _ipcManager_SetMask;
                    _ipcManagerField.EndServoFlashMotor -= _ipcManager_EndServoFlashMotor;
                    _ipcManagerField.ResetMorotsFM -= _ipcManager_ResetMorotsFM;
                    _ipcManagerField.OpenFlashMotors -= _ipcManager_OpenFlashMotors;
                    _ipcManagerField.SetMatrix -= _ipcManager_SetMatrix;
                    _ipcManagerField.SetPointFM -= _ipcManager_SetPointFM;
                    _ipcManagerField.EndFlashMotor -= _ipcManager_EndFlashMotor;
                    _ipcManagerField.AutoDetectBeltPrecision -= _ipcManager_AutoDetectBeltPrecision;
                    _ipcManagerField.StartFromHoldFlashMotor -= _ipcManager_StartFromHoldFlashMotor;
                }

                _ipcManagerField = value;
                if (_ipcManagerField != null)
                {
                    _ipcManagerField.AutoDetectPositions += _ipcManager_AutoDetectPositions;
                    _ipcManagerField.HoldFlashMotor += _ipcManager_HoldFlashMotor;
                    _ipcManagerField.GoToSetPointFM += _ipcManager_GoToSetPointFM;
                    _ipcManagerField.SetMask += _ipcManager_SetMask;
                    _ipcManagerField.EndServoFlashMotor += _ipcManager_EndServoFlashMotor;
                    _ipcManagerField.ResetMorotsFM += _ipcManager_ResetMorotsFM;
                    _ipcManagerField.OpenFlashMotors += _ipcManager_OpenFlashMotors;
                    _ipcManagerField.SetMatrix += _ipcManager_SetMatrix;
                    _ipcManagerField.SetPointFM += _ipcManager_SetPointFM;
                    _ipcManagerField.EndFlashMotor += _ipcManager_EndFlashMotor;
                    _ipcManagerField.AutoDetectBeltPrecision += _ipcManager_AutoDetectBeltPrecision;
                    _ipcManagerField.StartFromHoldFlashMotor += _ipcManager_StartFromHoldFlashMotor;
                }
            }
        }

        /// <summary>
        /// IpManager must not be null, because its arrStateWord is read right after the property is
        /// set.
        /// </summary>
        public MotorsManager(string LngFile, int PwdLevel, string SetFileName, string MFolder, RalneVo.WorkBed.v2.BenchData benchParameters, RalneVo.Tecno.v2.TecParameter parTech, Bratelix.Algoritmic.v2.IpcManager IpManager)
        {
            MainModule.FlashMotor = this;
            _ipcManager = IpManager;
            // ResetMorotsFM later clears this state word through MainModule._StateWord.
            MainModule._StateWord = _ipcManager.arrStateWord;
            MainModule.MsgServer = new RalneVo.ClassLibraries.TpaLanguage();
            MainModule.MsgServer.OpenRead(LngFile);
            MainModule.RailPars = benchParameters;
            MainModule.TechPars = parTech;
            // Rail counts come from benchParameters, so RailPars must be assigned first;
            // MotionBench uses SARails to route rail indexes.
            MainModule.SARails = MainModule.RailPars.GlobalBenchParameters.RailsNumber_SA;
            MainModule.TRRails = MainModule.RailPars.GlobalBenchParameters.RailsNumber_TR;
            MainModule.LanguageFile = LngFile;
            MainModule.PasswordLevel = PwdLevel;
            MainModule.SettingsFileName = SetFileName;
            MainModule.MainFolder = MFolder;
            // The branches below all read MainParameters, so the settings must be loaded here
            // first.
            MainModule.MainParameters = MainModule.LoadParameters();
            // Single-area machines use one semiarea; otherwise there are two.
            MainModule.NUMSEMIAREE = MainModule.MainParameters.EnableSingleArea ? 1 : 2;
            // MotorsType 0 selects clsRTA; any other value, not only 1, selects RTAPlusL.
            if (MainModule.MainParameters.MotorsType == 0)
            {
                MainModule.mRTAObj = new clsRTA();
            }
            else
            {
                MainModule.mRTAObj = new RTAPlusL();
            }

            if (!MainModule.MainParameters.SerialSimulation)
            {
                MainModule.ApriSeriale();
            }

            // LateCall invokes InitRTAParameter by name at run time, so either driver type only
            // needs a public method of that name; the final true discards any return value.
            NewLateBinding.LateCall(MainModule.mRTAObj, null, "InitRTAParameter", new object[0], null, null, null, true);
            // A missing log becomes a fresh LogAxes; the log is saved back only when
            // CheckAxesNumber returns false.
            MainModule.MotorsLog = MainModule.LoadAxesLog();
            if (MainModule.MotorsLog == null)
            {
                MainModule.MotorsLog = new LogAxes();
            }

            if (!MainModule.MotorsLog.CheckAxesNumber())
            {
                MainModule.SaveAxesLog(MainModule.MotorsLog);
            }
        }

        /// <summary>
        /// Rebuilds gBenchPositionsReturn from the bench layout and the pod parameters, then calls
        /// the driver's GoToSetpoint and AutoDetectFixedPosition in that order. Unlike
        /// AutoDetectPositions, it copies no IPC command, Y positions or rotations.
        /// </summary>
        private void _ipcManager_AutoDetectBeltPrecision()
        {
            var bp = new RalneVo.WorkBed.v2.BenchPosition();
            // LoadBench fills bp, which is passed by ref, from the layout file beneath MainFolder.
            bp.LoadBench(MainModule.MainFolder + @"\..\System\Plain\Builderbench.xml", ref bp);
            int rk = 0;
            {
                var withBlock = bp;
                // The loop runs exactly 16 times (rk 0 to 15), so bp.Rails and
                // gBenchPositionsReturn need at least 16 entries whatever the real rail count is.
                do
                {
                    // Each rail entry is replaced with a new object, which discards anything
                    // stored there before.
                    MainModule.gBenchPositionsReturn[rk] = new Bratelix.Algoritmic.v2.clBenchPositions();
                    RalneVo.WorkBed.v2.RailData rt = withBlock.Rails[rk];
                    MainModule.gBenchPositionsReturn[rk].PositionX = rt.XRail;
                    MainModule.gBenchPositionsReturn[rk].DimensionXRail = ((RalneVo.WorkBed.v2.RailParameters)rt).Length;
                    MainModule.gBenchPositionsReturn[rk].PodsNumber = rt.PodCount;
                    MainModule.gBenchPositionsReturn[rk].TotalXDimension = rt.TotalLength;
                    {
                        RalneVo.WorkBed.v2.RailData withBlock1 = rt;
                        int coppa = default, loopTo = withBlock1.PodCount - 1;
                        for (coppa = 0; coppa <= loopTo; coppa++)
                        {
                            // PodType is 1-based while pod parameters are 0-based: PodType 3 reads
                            // GetPodParameters(2). A PodCount of 0 skips this loop.
                            RalneVo.WorkBed.v2.PodParameters pp = MainModule.RailPars.GetPodParameters(withBlock1.Pods[coppa].PodType - 1);
                            MainModule.gBenchPositionsReturn[rk].podID[coppa] = withBlock1.Pods[coppa].PodType;
                            MainModule.gBenchPositionsReturn[rk].DimensionXPod[coppa] = pp.Length;
                            MainModule.gBenchPositionsReturn[rk].DimensionYPod[coppa] = pp.Height;
                            MainModule.gBenchPositionsReturn[rk].DimXbasePod[coppa] = pp.BaseLength;
                            MainModule.gBenchPositionsReturn[rk].DimYbasePod[coppa] = pp.BaseHeight;
                        }
                    }

                    rt = null;
                    rk = rk + 1;
                }
                while (rk <= 15);
                // Both driver calls are late-bound by name and run only after the whole table is
                // filled.
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "GoToSetpoint", new object[0], null, null, null, true);
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "AutoDetectFixedPosition", new object[0], null, null, null, true);
            }

        }

        /// <summary>
        /// Clears the error and hold flags and sets EndAll. Unlike EndServoFlashMotor, it neither
        /// shows the form nor reads servo errors.
        /// </summary>
        private void _ipcManager_EndFlashMotor()
        {
            MainModule.SerialError = false;
            MainModule.DispFlgInERR = false;
            MainModule.EndAll = true;
            MainModule.SystemInHold = false;
            MainModule.MovementRunningForHold = false;
        }

        private void _ipcManager_EndServoFlashMotor()
        {
            MainModule.SerialError = false;
            MainModule.DispFlgInERR = false;
            MainModule.EndAll = true;
            MainModule.MainForm.ShowMe();
            MainModule.SystemInHold = false;
            MainModule.MovementRunningForHold = false;
            // With no driver object, the servo error read is skipped, but the flags above are
            // still reset.
            if (MainModule.mRTAObj is null)
                return;
            NewLateBinding.LateCall(MainModule.mRTAObj, null, "ReadAllServoErrors", new object[0], null, null, null, true);
        }

        /// <summary>
        /// Forwards straight to the driver's GoToSetpoint without touching any flags.
        /// </summary>
        private void _ipcManager_GoToSetPointFM()
        {
            NewLateBinding.LateCall(MainModule.mRTAObj, null, "GoToSetpoint", new object[0], null, null, null, true);
        }

        /// <summary>
        /// Enters hold and cancels any pending restart request.
        /// </summary>
        private void _ipcManager_HoldFlashMotor()
        {
            MainModule.SystemInHold = true;
            MainModule.RestartFromHold = false;
        }

        private void _ipcManager_StartFromHoldFlashMotor()
        {
            MainModule.RestartFromHold = true;
            // A restart is always requested. SystemInHold is cleared here only with RTAPlusL
            // (MotorsType 1) and no movement running for the hold; otherwise it stays true.
            if (MainModule.MainParameters.MotorsType == 1 && MainModule.MovementRunningForHold == false)
            {
                MainModule.SystemInHold = false;
            }
        }

        public void ChangePasswordLevel(int NewLevel)
        {
            MainModule.PasswordLevel = NewLevel;
        }

        private void _ipcManager_OpenFlashMotors()
        {
        }

        private void _ipcManager_ResetMorotsFM()
        {
            // Every bit of the shared state word is cleared before MotionStateWord runs. Driver
            // alarms are cleared only if a driver object exists.
            MainModule._StateWord.SetAll(false);
            MainModule.MotionStateWord();
            if (MainModule.mRTAObj is object)
            {
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "ClearAllarms", new object[0], null, null, null, true);
            }
        }

        private void _ipcManager_SetMask(long CupsNumber)
        {
            MainModule.MaskPodsCount = CupsNumber;
        }

        /// <summary>
        /// Does the same rebuild as AutoDetectBeltPrecision, but first takes each rail's IPC
        /// command, Y positions and rotations from the caller's array, then calls
        /// AutoDetectPodPositions.
        /// </summary>
        private void _ipcManager_AutoDetectPositions(Bratelix.Algoritmic.v2.clBenchPositions[] BenchPositions)
        {
            var bp = new RalneVo.WorkBed.v2.BenchPosition();
            bp.LoadBench(MainModule.MainFolder + @"\..\System\Plain\Builderbench.xml", ref bp);

            int rk = 0;
            {
                var withBlock = bp;
                do
                {
                    MainModule.gBenchPositionsReturn[rk] = new Bratelix.Algoritmic.v2.clBenchPositions();
                    // Rail rk reads BenchPositions[rk + 16], so the array needs at least 32
                    // entries: rail 0 uses entry 16 and rail 15 uses entry 31.
                    MainModule.gBenchPositionsReturn[rk].IpcCommand = BenchPositions[rk + 16].IpcCommand;
                    // Clone gives each entry its own copies of the Y and rotation arrays, so later
                    // writes to gBenchPositionsReturn do not alter the caller's arrays.
                    MainModule.gBenchPositionsReturn[rk].PosYPod = (double[])BenchPositions[rk + 16].PosYPod.Clone();
                    MainModule.gBenchPositionsReturn[rk].RotationPod = (double[])BenchPositions[rk + 16].RotationPod.Clone();
                    RalneVo.WorkBed.v2.RailData rt = withBlock.Rails[rk];
                    MainModule.gBenchPositionsReturn[rk].PositionX = rt.XRail;
                    MainModule.gBenchPositionsReturn[rk].DimensionXRail = ((RalneVo.WorkBed.v2.RailParameters)rt).Length;
                    MainModule.gBenchPositionsReturn[rk].PodsNumber = rt.PodCount;
                    MainModule.gBenchPositionsReturn[rk].TotalXDimension = rt.TotalLength;
                    {
                        RalneVo.WorkBed.v2.RailData withBlock1 = rt;
                        int coppa = default, loopTo = withBlock1.PodCount - 1;
                        for (coppa = 0; coppa <= loopTo; coppa++)
                        {
                            RalneVo.WorkBed.v2.PodParameters pp = MainModule.RailPars.GetPodParameters(withBlock1.Pods[coppa].PodType - 1);
                            MainModule.gBenchPositionsReturn[rk].podID[coppa] = withBlock1.Pods[coppa].PodType;
                            MainModule.gBenchPositionsReturn[rk].DimensionXPod[coppa] = pp.Length;
                            MainModule.gBenchPositionsReturn[rk].DimensionYPod[coppa] = pp.Height;
                            MainModule.gBenchPositionsReturn[rk].DimXbasePod[coppa] = pp.BaseLength;
                            MainModule.gBenchPositionsReturn[rk].DimYbasePod[coppa] = pp.BaseHeight;
                        }
                    }

                    rt = null;
                    rk = rk + 1;
                }
                while (rk <= 15);
                bp = null;
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "AutoDetectPodPositions", new object[0], null, null, null, true);
            }

        }

        /// <summary>
        /// Delegates the full setpoint sequence to MainModule.
        /// </summary>
        private void _ipcManager_SetPointFM()
        {
            MainModule.FullSetPoint();
        }

        // Motors
        public void OpenInterfaceMotors()
        {
            MainModule.MainForm.ShowMe();
        }
    }
}
