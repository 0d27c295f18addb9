/*
 * Runs an ISO program in a debug mode on top of the GPL-based flux. The constructor swaps in a
 * debug start/stop actuator and builds a source description of the currently open ISO file. It
 * hands that file's lines to a DebugISOProcessor, then connects the actuator's and processor's
 * state and line events to the inherited handlers. The base constructor calls
 * PreInitializeVisualizationAndInteractionComponents, so the override here runs before this
 * constructor's body and can rely only on isocncVAICs, which the base has already assigned.
 */
using System;

using ISOCNC.Controls;
using ISOCNC.ISO;
using ISOCNC.ISOFileManagement;
using ISOCNC.Remoting;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.HandWheel;

namespace ISOCNC.ISOFluxes
{
    internal sealed class DebugISOFlux : GPLBasedISOFlux
    {
        #region Subtypes

        private static class DebugInfo
        {
            internal static bool General = true;
            internal static bool Exceptions = true;
        }

        /// <summary>
        /// Button policy for debug runs: only Start and End are made usable, while SetPoint, Stop
        /// and Step stay disabled.
        /// </summary>
        internal sealed class DebugSSSESActuator : ISOFlux.SSSESActuator
        {
            protected override void SetButtonsEnableStates()
            {
                sssesButtons.SetPoint.Enabled = false;
                sssesButtons.Start.Enabled = true;
                sssesButtons.Stop.Enabled = false;
                sssesButtons.End.Enabled = true;
                sssesButtons.Step.Enabled = false;
            }

            /// <summary>
            /// Start and End are toggled against each other: in the Initial state Start is enabled
            /// and End is not available, and in any other state End is enabled and Start is
            /// disabled.
            /// </summary>
            protected override void SetSSSESButtonsStatesForCurrentOS()
            {
                if (CurrentOperatingState == OperatingState.Initial)
                {
                    sssesButtons.End.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.NotAvailable;
                    sssesButtons.Start.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Enabled;
                }
                else
                {
                    sssesButtons.End.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Enabled;
                    sssesButtons.Start.ButtonState = RalneVo.Base.RCPControls.Buttons.RCPButton.RCPButtonState.Disabled;
                }
            }

            internal DebugSSSESActuator(ISOCNCForm.SSSESButtons ssseButtons) : base(ssseButtons) { }

            /// <summary>
            /// A start request while already Initial is refused with false; otherwise the actuator
            /// moves into Initial and reports success.
            /// </summary>
            internal override bool RequestStart()
            {
                if (CurrentOperatingState == OperatingState.Initial)
                    return false;
                CurrentOperatingState = OperatingState.Initial;
                return true;
            }

            public void ResetOperatingStateToArrested()
            {
                CurrentOperatingState = OperatingState.Arrested;
            }
        }

        #endregion

        /// <summary>
        /// The actuator is replaced and its event wired before any processor exists. The processor
        /// is created inside a try, so any failure while building it surfaces as ISOFluxException
        /// IFEC02, with the original exception as the inner one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DebugISOFlux(FWMISOFluxData fwmISOFluxData, GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings fileCreatorSettings) :
            base(fwmISOFluxData)
        {
            sssesActuator = new DebugSSSESActuator(fwmISOFluxData.IsocncSSSEMSButtons);
            sssesActuator.OperatingStateChanged += new OperatingStateChangeHandler(sssesActuator_OperatingStateChanged);

            // Only the file name, without its directory, labels the source; the full path and the
            // manager's already loaded lines are passed alongside it.
            string isoFileName = System.IO.Path.GetFileName(isocncDSCs.ISOFileManager.OpenISOFilePath);
            SourceISOFileData srciso = new SourceISOFileData(isocncDSCs.ISOFileManager.OpenISOFilePath, isoFileName, isocncDSCs.ISOFileManager.ISOLines);

            try
            {
                this.processor = new DebugISOProcessor(srciso.ISOLinesCollection, isocncDSCs.ISOPar, variablesAndFunctions, fwmISOFluxData.StartingProcessingFrontMS, gplInstructionsFilesFolderPath, fileCreatorSettings);
            }
            catch (Exception e)
            {
                throw new ISOFluxException(ISOFluxExceptionCode.IFEC02, e);
            } 

            // Handlers are attached only after construction succeeded; if it fails, the exception
            // leaves the constructor before any processor subscription is made.
            processor.OperatingStateChanged += new OperatingStateChangeHandler(processor_OperatingStateChanged);
            processor.ProcessedLineChanged += new LineChangeHandler(processor_ProcessedLineChanged);            
        }

        /// <summary>
        /// Debug mode shows no live machine data. After the base setup, the alarm bar is disabled
        /// and both visualizers are zeroed and disabled. All five components get Initializable set
        /// to false.
        /// </summary>
        protected override void PreInitializeVisualizationAndInteractionComponents()
        {
            base.PreInitializeVisualizationAndInteractionComponents();

            isocncVAICs.AlarmsHandlerBar.Initializable = false;
            isocncVAICs.AlarmsHandlerBar.Enabled = false;

            isocncVAICs.CoordinatesVisualizer.Initializable = false;
            isocncVAICs.CoordinatesVisualizer.SetAllValuesToZero();
            isocncVAICs.CoordinatesVisualizer.Enabled = false;

            isocncVAICs.WorkingStatusVisualizer.Initializable = false;
            isocncVAICs.WorkingStatusVisualizer.SetAllValuesToZero();
            isocncVAICs.WorkingStatusVisualizer.Enabled = false;

            isocncVAICs.SelectorsToolbar.Initializable = false;
            isocncVAICs.SelectorsToolbar2.Initializable = false;
        }
    }
}
