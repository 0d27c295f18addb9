using System;
using ISOCNC.Remoting;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

using ISOCNC;
using ISOCNC.Controls;

using ISOCNC.Param;
using ISOCNC.ISO;
using ISOCNC.ISO.Errors;
using static ISOCNC.ISOCNCForm;

using RalneVo.Base.AlbatrosOLEInterface.Devices;
using static RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyVector;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.Exceptions;

namespace ISOCNC.ISOFluxes
{
	/// <summary>
	/// Implements the ISO programs flux execution and realizes the execution mechanism by means
	/// of the owned ISOFW interpreter.
	/// </summary>
	internal sealed class FWManagedISOFlux : GPLBasedISOFlux, System.IDisposable
	{
		#region Implementation of types

		#region Exceptions

		/// <summary>
		/// Enumeration of the codes of the FWManagedRealInterpolationISOFlux-derived exceptions.
		/// </summary>
		public enum FWManagedISOFluxExceptionCode
		{
			FWMISOFEC01 = 0,
			FWMISOFEC02 = 1,
			FWMISOFEC03 = 2,
			FWMISOFEC04 = 3,
			FWMISOFEC05 = 4,
			FWMISOFEC06 = 5,
			FWMISOFEC07 = 6,
			FWMISOFEC08 = 7,
			FWMISOFEC09 = 8,
			FWMISOFEC10 = 9,
			FWMISOFEC11 = 10
		}

		/// <summary>
		/// Exceptions regarding errors in the use of the FWManagedISOFlux object.
		/// </summary>
		public sealed class FWManagedISOFluxException : CodedException<FWManagedISOFluxExceptionCode>
		{
			/// <summary>
			/// Instantiates a FWManagedISOFluxException specifying the exception code.
			/// </summary>
			/// <param name="code">Exception code.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FWManagedISOFluxException(FWManagedISOFluxExceptionCode code) : this(code, "", null) { }

			/// <summary>
			/// Instantiates a FWManagedISOFluxException specifying the exception code and the message.
			/// </summary>
			/// <param name="code">Exception code.</param>
			/// <param name="message">Exception message.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FWManagedISOFluxException(FWManagedISOFluxExceptionCode code, System.String message) :
				base(code, message) { }

			/// <summary>
			/// Instantiates a FWManagedISOFluxException specifying the exception code and the inner exception.
			/// </summary>
			/// <param name="code">Exception code.</param>
			/// <param name="innerException">Exception cause for this exception.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FWManagedISOFluxException(FWManagedISOFluxExceptionCode code, System.Exception innerException) :
				base(code, innerException) { }

			/// <summary>
			/// Instantiates a FWManagedISOFluxException specifying the exception code, the message and the inner
			/// exception.
			/// </summary>
			/// <param name="code">Exception code.</param>
			/// <param name="message">Exception message.</param>
			/// <param name="innerException">Exception cause for this exception.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public FWManagedISOFluxException(FWManagedISOFluxExceptionCode code, System.String message, System.Exception innerException) :
				base(code, message, innerException) { }
		}

		/// <summary>
		/// Exception raised when a variable vector element access operation fails.
		/// </summary>
		public sealed class VectorElementAccessFailureException : System.Exception
		{
			// Element index.
			private System.UInt16 elementIndex;

			/// <summary>
			/// Element index.
			/// </summary>
			public System.UInt16 ElementIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return elementIndex; } }

			/// <summary>
			/// Internal exception.
			/// </summary>
			public VectorElement.VectorElementCOMAccessException InnerException
			{ [MethodImpl(MethodImplOptions.NoInlining)] get { return (VectorElement.VectorElementCOMAccessException) base.InnerException; } }

			/// <summary>
			/// Instantiates a VectorElementAccessFailureException specifying the element index and the inner exception.
			/// </summary>
			/// <param name="elementIndex">Element index.</param>
			/// <param name="innerException">Exception cause for this exception.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal VectorElementAccessFailureException(System.UInt16 elementIndex, VectorElement.VectorElementCOMAccessException innerException) :
				base("", innerException) { this.elementIndex = elementIndex; }

			/// <summary>
			/// String representation.
			/// </summary>
			/// <returns>String representation.</returns>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override System.String ToString() { return "Errore nell'accesso all'elemento " + elementIndex; }
		}

		/// <summary>
		/// Exception raised when the retrieval of axes position and/or tool orientation data fails.
		/// </summary>
		public sealed class AxesPositionAndOrientationRetrievalFailureException : System.Exception
		{
			/// <summary>
			/// The axis retrieval cause exception.
			/// </summary>
			public AlbyAxis.AxisPropertyAccessFailureException InnerException
			{ [MethodImpl(MethodImplOptions.NoInlining)] get { return (AlbyAxis.AxisPropertyAccessFailureException) base.InnerException; } }

			/// <summary>
			/// Instantiates a AxesPositionAndOrientationRetrievalFailureException specifying the axis retrieval
			/// cause exception.
			/// </summary>
			/// <param name="innerException">Axis retrieval cause excetption.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AxesPositionAndOrientationRetrievalFailureException(
				AlbyAxis.AxisPropertyAccessFailureException innerException) : base("", innerException) { }
		}

		/// <summary>
		/// Enumeration of the MachineStatusDataRetrievalFailureException codes.
		/// </summary>
		public enum MachineStatusDataRetrievalFailureExceptionCode
		{
			MSDRFEC01 = 0,
			MSDRFEC02 = 1,
			MSDRFEC03 = 2
		}

		/// <summary>
		/// Exception raised when the retrieval of machine status data fails.
		/// </summary>
		public sealed class MachineStatusDataRetrievalFailureException : CodedException<MachineStatusDataRetrievalFailureExceptionCode>
		{
			/// <summary>
			/// Instantiates a MachineStatusDataRetrievalFailureException specifying the exception code and the
			/// inner exception.
			/// </summary>
			/// <param name="code">Exception code.</param>
			/// <param name="innerException">Exception cause for this exception.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal MachineStatusDataRetrievalFailureException(
				MachineStatusDataRetrievalFailureExceptionCode code, System.Exception innerException) :
				base(code, innerException) { }
		}

		#endregion

		/// <summary>
		/// FWManagedISOFlux specific manager of the static execution control interface (start/stop/end buttons).
		/// </summary>
		internal sealed class FWManagedSSSESActuator : SSSESActuator
		{
			// Managed-controls-related support data.
			private FWManagedButtonsActuators buttonsActuators;

			/// <summary>
			/// Enables all the static execution control buttons.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void SetButtonsEnableStates()
			{
				// The panel actuator enables all six buttons, while the MDI actuator enables only
				// Start, Stop, End and Step.
				sssesButtons.SetPoint.Enabled = true;
				sssesButtons.Start.Enabled = true;
				sssesButtons.Stop.Enabled = true;
				sssesButtons.End.Enabled = true;
				sssesButtons.Step.Enabled = true;
				sssesButtons.Pending.Enabled = true;
			}



			/// <summary>
			/// Instantiates a FWManagedSSSESActuator by passing it the pertinent control-related
			/// references and specifying the FWManagedISOFlux object device.
			/// </summary>
			/// <param name="sssesButtons">Front panel static execution control interface.</param>
			/// <param name="pelraBex">PELRABEX object device.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal FWManagedSSSESActuator(SSSESButtons sssesButtons, PELRABEX pelraBex) : base(sssesButtons)
			{
				// Instantiates the managed buttons actuators.
				this.buttonsActuators = new FWManagedButtonsActuators(pelraBex);

				// Hooks up to the GPL-frontline communication objects' events.
				this.buttonsActuators.SetPointBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.SetPointBA_StateChangeRequestedByGPL);
				this.buttonsActuators.StartBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.StartBA_StateChangeRequestedByGPL);
				this.buttonsActuators.StopBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.StopBA_StateChangeRequestedByGPL);
				this.buttonsActuators.EndBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.EndBA_StateChangeRequestedByGPL);
				this.buttonsActuators.StepBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.StepBA_StateChangeRequestedByGPL);
				this.buttonsActuators.UnspecifiedBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.UnspecifiedBA_StateChangeRequestedByGPL);
				this.buttonsActuators.PendingBA.StateChangeRequestedByGPL +=
					new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
					(this.PendingBA_StateChangeRequestedByGPL);
			}

			// Performs a state switch operation according to the specified transition type.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ModifyButtonState(RCPImageButton button, FWManagedButtonsActuators.ButtonActuator.ButtonState newState)
			{
				// A Pressed or Released state from the firmware also re-enables the button,
				// because an earlier Disabled or Unspecified state may have disabled it.
				if (newState == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					button.Enabled = true;
					button.ButtonState = RCPButton.RCPButtonState.Pressed;
				}
				else if (newState == FWManagedButtonsActuators.ButtonActuator.ButtonState.Released)
				{
					button.Enabled = true;
					button.ButtonState = RCPButton.RCPButtonState.Released;

				}
				else
				{
					// Unspecified and Disabled both disable the button, and its visual state is
					// left unchanged.
					button.Enabled = false;
				}
			}

			// Attempts to successfully switch to the specified operating state, otherwise throws a
			// state transition exception.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void TryOSSwitch(OperatingState targetOS)
			{
				// If the transition is allowed, then proceeds with the operating state change.
				OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, targetOS,
					RequestDirection.Ingoing);
				// Reached only when VerifyTransition did not throw. An exception thrown here
				// propagates out of the event handler to pelraBex_ButtonStateChangeRequestedByGPL,
				// which reports it in a message box.
				CurrentOperatingState = targetOS;
			}



			// Manages the Set Point button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetPointBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.SetPoint, gplsscrEA.NewStateRequestedByGPL);
				// The "set point" for the FW is the operating state.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					// Only the press moves the state machine. A release from the firmware changes
					// the button look and nothing else.
					TryOSSwitch(OperatingState.Run_Exec);
				}
			}

			// Manages the Unspecified button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void UnspecifiedBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// The UNKNOWN state has no corresponding buttons on the graphic interface, so no button has
				// to be changed.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					// No button is changed, because Unspecified has no control on the panel. The
					// operating state still follows the firmware to Unknown.
					TryOSSwitch(OperatingState.Unknown);
				}
			}

			// Manages the Start button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void StartBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Start, gplsscrEA.NewStateRequestedByGPL);
				// The "run" for the FW is the operating state.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.Wait_Start);
				}
			}

			// Manages the Pending button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void PendingBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Pending, gplsscrEA.NewStateRequestedByGPL);
				// The "pending" for the FW is the operating state.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.CmdPending);
				}
			}

			// Manages the Stop button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void StopBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Stop, gplsscrEA.NewStateRequestedByGPL);
				// The "stop" for the FW is the operating state.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.Hold);
				}
			}

			// Manages the End button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void EndBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.End, gplsscrEA.NewStateRequestedByGPL);
				// The "end" for the FW is the operating state.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.PansToClamps);
				}
			}

			// Manages the Step button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void StepBA_StateChangeRequestedByGPL(Object sender,
				FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventArgs gplsscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Step, gplsscrEA.NewStateRequestedByGPL);
				// The press for the FW is require transition into single-block execution mode.
				if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					// The Step button drives the execution mode, not the operating state. Pressed
					// selects single-block and Released selects normal. Other states leave the
					// mode as it is.
					CurrentExecutionMode = ExecutionMode.SingleBlock;
				}
				else if (gplsscrEA.NewStateRequestedByGPL == FWManagedButtonsActuators.ButtonActuator.ButtonState.Released)
				{
					CurrentExecutionMode = ExecutionMode.Normal;
				}
			}



			// Manages a "set point" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override Boolean RequestSetPoint()
			{
				Boolean requestSubmitted = false;
				try
				{
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Run_Exec,
						RequestDirection.Outgoing);
					// The transition is only checked here, not applied. CurrentOperatingState
					// changes when the firmware reports the pressed button back through the
					// actuator event.
					requestSubmitted = buttonsActuators.SetPointBA.RequestPress();
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestSetPoint() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" +
						itre.ToString());
				}
				return requestSubmitted;
			}

			// Manages a "run" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override Boolean RequestStart()
			{
				Boolean requestSubmitted = false;
				try
				{
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Wait_Start,
						RequestDirection.Outgoing);
					// Returns false both when the table rejects the transition (the exception is
					// swallowed) and when the firmware declines the press.
					requestSubmitted = buttonsActuators.StartBA.RequestPress();
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestStart() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" +
						itre.ToString());
				}
				return requestSubmitted;
			}

			// Manages a "stop" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override Boolean RequestStop()
			{
				Boolean requestSubmitted = false;
				try
				{
					// Both checks must pass before the press reaches the firmware. Either
					// exception leaves requestSubmitted false.
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Hold,
						RequestDirection.Outgoing);
					ExecutionModeAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Hold,
						CurrentExecutionMode, RequestDirection.Outgoing);
					requestSubmitted = buttonsActuators.StopBA.RequestPress();
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestStop() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" + itre.ToString());
				}
				catch (ExecutionModeAllowedTransitions.InvalidTransitionRequestException emitre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestStop() (probably caused by ExecutionModeAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, ExecutionMode, bool).\n" +
						emitre.ToString());
				}
				return requestSubmitted;
			}

			// Manages a "reset" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override Boolean RequestEnd()
			{
				Boolean requestSubmitted = false;
				try
				{
					// End maps to PansToClamps, which every state except PansToClamps and Unknown
					// itself can reach.
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.PansToClamps,
						RequestDirection.Outgoing);
					requestSubmitted = buttonsActuators.EndBA.RequestPress();
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestEnd() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" +
						itre.ToString());
				}
				return requestSubmitted;
			}

			// Manages a "step on" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override Boolean RequestStepOn()
			{
				// Step mode may not be toggled while a program or a command is executing or
				// pending. The request is refused locally without contacting the firmware.
				if (CurrentOperatingState == OperatingState.Run_Exec
					|| CurrentOperatingState == OperatingState.Wait_Start
					|| CurrentOperatingState == OperatingState.CmdPending)
				{
					return false;
				}
				// In Hold with macro index zero, step mode cannot be switched on. The macro index
				// is set from the processor's ExecMacroID event.
				if (CurrentOperatingState == OperatingState.Hold && ExecutionMacroIndex == 0x00)
				{
					return false;
				}

				// The return value is the firmware's answer. The execution mode itself changes
				// only later, when the firmware echoes the Step button state through
				// StepBA_StateChangeRequestedByGPL.
				return buttonsActuators.StepBA.RequestPress();
			}

			// Manages a "step off" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal override Boolean RequestStepOff()
			{
				// Step off skips the macro index check that step on applies in Hold. Leaving
				// single-block mode is therefore allowed from Hold in every case.
				if (CurrentOperatingState == OperatingState.Run_Exec
					|| CurrentOperatingState == OperatingState.Wait_Start
					|| CurrentOperatingState == OperatingState.CmdPending)
				{
					return false;
				}

				return buttonsActuators.StepBA.RequestRelease();
			}



			//
			// IDisposable interface members
			//

			/// <summary>
			/// Object disposal.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Dispose()
			{
				// Unhooks the ButtonsActuators local objects' events.
				buttonsActuators.StepBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.StepBA_StateChangeRequestedByGPL);
				// Each handler is removed from the same actuator it was added to in the
				// constructor, so the buttons actuators no longer call into this object.
				buttonsActuators.EndBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.EndBA_StateChangeRequestedByGPL);
				buttonsActuators.StopBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.StopBA_StateChangeRequestedByGPL);
				buttonsActuators.StartBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.StartBA_StateChangeRequestedByGPL);
				buttonsActuators.SetPointBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.SetPointBA_StateChangeRequestedByGPL);
				buttonsActuators.UnspecifiedBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.UnspecifiedBA_StateChangeRequestedByGPL);
				buttonsActuators.PendingBA.StateChangeRequestedByGPL -= new FWManagedButtonsActuators.ButtonActuator.GPLSentStateChangeRequestEventHandler
				(this.PendingBA_StateChangeRequestedByGPL);

				// Disposes of the buttons actuators.
				buttonsActuators.Dispose();
			}



			/// <summary>
			/// Implements the management of the front panel start/stop/end buttons by keeping in sync the
			/// GPL-driven control interface of the program execution (i.e. "buttons actuators") .
			/// </summary>
			internal class FWManagedButtonsActuators : System.IDisposable
			{
				// PELRABEX reference.
				private PELRABEX pelraBex;

				// "Buttons actuators".
				private ButtonActuator setPointBA;
				private ButtonActuator startBA;
				private ButtonActuator stopBA;
				private ButtonActuator endBA;
				private ButtonActuator stepBA;
				private ButtonActuator unspecifiedBA;
				private ButtonActuator pendingBA;

				/// <summary>
				/// Offers access to the "Set Point" button actuator.
				/// </summary>
				internal ButtonActuator SetPointBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return setPointBA; } }
				/// <summary>
				/// Offers access to the "Start" button actuator.
				/// </summary>
				internal ButtonActuator StartBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return startBA; } }
				/// <summary>
				/// Offers access to the "Stop" button actuator.
				/// </summary>
				internal ButtonActuator StopBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return stopBA; } }
				/// <summary>
				/// Offers access to the "End" button actuator.
				/// </summary>
				internal ButtonActuator EndBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return endBA; } }
				/// <summary>
				/// Offers access to the "Step" button actuator.
				/// </summary>
				internal ButtonActuator StepBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return stepBA; } }
				/// <summary>
				/// Offers access to the "Unspecified" button actuator.
				/// </summary>
				internal ButtonActuator UnspecifiedBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return unspecifiedBA; } }

				internal ButtonActuator PendingBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return pendingBA; } }

				/// <summary>
				/// Exception caused by an invalid button index request.
				/// </summary>
				public sealed class InvalidButtonIndexException : System.Exception
				{
					// Invalid index.
					private System.Int32 invalidIndex;

					/// <summary>
					/// Invalid index.
					/// </summary>
					public System.Int32 InvalidIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return invalidIndex; } }

					/// <summary>
					/// Instantiates a InvalidButtonIndexException specifying an invalid index.
					/// </summary>
					/// <param name="invalidIndex">Invalid index.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public InvalidButtonIndexException(System.Int32 invalidIndex) { this.invalidIndex = invalidIndex; }

					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString() { return "L'indice " + invalidIndex; }
				}

				/// <summary>
				/// Instantiates a FWManagedButtonsActuators among the pertinent references and initializes the managed
				/// buttons.
				/// </summary>
				/// <param name="pelraBex">PELRABEX object device.</param>
				[MethodImpl(MethodImplOptions.NoInlining)] internal FWManagedButtonsActuators(PELRABEX pelraBex)
				{
					// Hooks up to the PELRABEX local object's event.
					this.pelraBex = pelraBex;
					// The subscription must be removed in Dispose. Otherwise PELRABEX keeps this
					// object alive and keeps calling it.
					this.pelraBex.ButtonStateChangeRequestedByGPL += new PELRABEX.ButtonStateChangeEventHandler
						(this.pelraBex_ButtonStateChangeRequestedByGPL);

					// These IDs are the numbers the firmware uses in
					// ButtonStateChangeRequestedByGPL and in RequestPressureOf and
					// RequestReleaseOf. They must stay unique, because the indexer returns the
					// first match.
					this.setPointBA = new ButtonActuator(this, "after COMMAND CODE", 3);
					this.startBA = new ButtonActuator(this, "Start", 0);
					this.stopBA = new ButtonActuator(this, "Stop", 1);
					this.endBA = new ButtonActuator(this, "End", 2);
					this.stepBA = new ButtonActuator(this, "Step Enable", 4);
					this.pendingBA = new ButtonActuator(this, "Wait COMMAND CODE", 5);

					// ID 100 is kept apart from the panel button IDs 0 to 5.
					this.unspecifiedBA = new ButtonActuator(this, "Unspecified", 100);
				}

				// Performs well-known conversions.
				[MethodImpl(MethodImplOptions.NoInlining)]
				private ButtonActuator.ButtonState Convert(PELRABEX.ButtonState buttonState)
				{
					switch (buttonState)
					{
						case PELRABEX.ButtonState.Pressed:
							return ButtonActuator.ButtonState.Pressed;
						case PELRABEX.ButtonState.Released:
							return ButtonActuator.ButtonState.Released;
						default:
							return ButtonActuator.ButtonState.Disabled;
					}
				}



				// Indexer.
				private ButtonActuator this[System.Int32 buttonID]
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					get
					{
						// Linear search over the seven actuators. An ID with no match throws
						// InvalidButtonIndexException, which the event handler below does not
						// catch.
						if (buttonID == setPointBA.ButtonID) return setPointBA;
						if (buttonID == startBA.ButtonID) return startBA;
						if (buttonID == stopBA.ButtonID) return stopBA;
						if (buttonID == endBA.ButtonID) return endBA;
						if (buttonID == stepBA.ButtonID) return stepBA;
						if (buttonID == pendingBA.ButtonID) return pendingBA;
						if (buttonID == unspecifiedBA.ButtonID) return unspecifiedBA;
						throw new InvalidButtonIndexException(buttonID);
					}
				}

				// Manages the "button state change" event.
				[MethodImpl(MethodImplOptions.NoInlining)]
				private void pelraBex_ButtonStateChangeRequestedByGPL(System.Object sender, PELRABEX.ButtonStateChangeRequestEventArgs bscEA)
				{
					// Firmware states other than Pressed and Released map to Disabled, which
					// ModifyButtonState turns into a disabled button.
					ButtonActuator.ButtonState requestedState = Convert(bscEA.NewButtonState);
					try
					{
						// Setting the property raises the actuator event synchronously. The
						// handlers, and a possible transition exception from them, therefore run
						// inside this try block.
						this[bscEA.ButtonID].ButtonStateRequestedByGPL = requestedState;
					}
					catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
					{
						// The message shows the rejected transition as "current -> requested",
						// followed by the localized FWMISOFEC05 text.
						string message = itre.CurrentOS.ToString() + " -> " + itre.OperatingStateUnreachableFromCurrent.ToString() + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC05);
						string title = MessagesResourceManager.GetMessageOf(MessagesCodes.opStateError);

						// The dialog is modal and blocks the thread raising the event until the
						// operator confirms.
						RCPMessageBox box = new RCPMessageBox(message, title, MessageBoxButtons.OK);
						box.ShowDialog();
					}
				}



				//
				// IDisposable interface members
				//

				/// <summary>
				/// Object disposal.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void Dispose()
				{
					// Unhooks the PELRABEX local object's event.
					this.pelraBex.ButtonStateChangeRequestedByGPL -= new PELRABEX.ButtonStateChangeEventHandler
					(this.pelraBex_ButtonStateChangeRequestedByGPL);
				}

				/// <summary>
				/// <para>Models a generic buttons actuator.</para>
				/// <para>Maintains the button state. Contains the encapsulation of the "button actuator"
				/// concept, on which the GPL-driven control model is based.</para>
				/// </summary>
				internal class ButtonActuator
				{
					/// <summary>
					/// Enumeration of the states a button can be in.
					/// </summary>
					internal enum ButtonState
					{
						Unspecified = 0,
						Pressed = 1,
						Released = 2,
						Disabled = 3
					}

					// Button state change request sent event's handler delegate.
					internal delegate void GPLSentStateChangeRequestEventHandler(Object sender,
						GPLSentStateChangeRequestEventArgs gplsscrEA);

					#region Implementation data

					// Owner reference.
					private FWManagedButtonsActuators ownerFWManagedButtonsActuators;

					// Button name.
					private System.String buttonName;
					// Button ID.
					private System.Int32 buttonID;
					// State the button is in.
					private ButtonState buttonStateRequested;



					// Reference to all the registered event handlers for the button state change sent event.
					private event GPLSentStateChangeRequestEventHandler stateChangeRequestedByGPL;

					#endregion

					// Notifies the button state change sent event if needed.
					[MethodImpl(MethodImplOptions.NoInlining)]
					private void NotifyGPLSentStateChangeRequestIfNeeded(ButtonState previousButtonStateRequestedByGPL)
					{
						// With no subscriber the new state is still stored. It is simply not
						// announced.
						if (stateChangeRequestedByGPL != null)
						{
							GPLSentStateChangeRequestEventArgs eventArguments = new GPLSentStateChangeRequestEventArgs(
								previousButtonStateRequestedByGPL, buttonStateRequested);
							stateChangeRequestedByGPL(this, eventArguments);
						}
					}



					/// <summary>
					/// Button name.
					/// </summary>
					internal System.String ButtonName { [MethodImpl(MethodImplOptions.NoInlining)] get { return buttonName; } }

					/// <summary>
					/// Button ID.
					/// </summary>
					internal System.Int32 ButtonID { [MethodImpl(MethodImplOptions.NoInlining)] get { return buttonID; } }

					/// <summary>
					/// The button state the GPL has assigned to the actuator.
					/// </summary>
					internal ButtonState ButtonStateRequestedByGPL
					{
						[MethodImpl(MethodImplOptions.NoInlining)]
						get
						{
							return buttonStateRequested;
						}

						[MethodImpl(MethodImplOptions.NoInlining)]
						set
						{
							// Setting the state it already has raises no event. A repeated
							// firmware notification therefore causes no second transition check.
							if (value == buttonStateRequested) return;
							// The previous state is captured before overwriting, so that handlers
							// can tell, for example, a Pressed to Released edge.
							ButtonState previousButtonStateRequestedByGPL = buttonStateRequested;
							buttonStateRequested = value;

							// Notifies the button state sent from the GPL script if needed.
							NotifyGPLSentStateChangeRequestIfNeeded(previousButtonStateRequestedByGPL);
						}
					}



					/// <summary>
					/// Instantiates a ButtonActuator specifying the owner, the button name and the button ID.
					/// </summary>
					/// <param name="ownerFWManagedButtonsActuators">FWManagad buttons actuator.</param>
					/// <param name="buttonName">Button name.</param>
					/// <param name="buttonID">Button ID.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal ButtonActuator(FWManagedButtonsActuators ownerFWManagedButtonsActuators, System.String buttonName,
						System.Int32 buttonID)
					{
						// Initializes the object state.
						this.ownerFWManagedButtonsActuators = ownerFWManagedButtonsActuators;
						this.buttonName = buttonName;
						this.buttonID = buttonID;
						// Unspecified is the starting value, so the first Pressed or Released from
						// the firmware always counts as a change and is notified.
						this.buttonStateRequested = ButtonState.Unspecified;
					}



					//
					// Current state management.
					//

					/// <summary>
					/// Manages the "Press my button" request.
					/// </summary>
					/// <returns>Whether the request has been granted by the embedded FW.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal Boolean RequestPress()
					{
						// Only asks the firmware. The stored state changes when the firmware
						// reports back, not here.
						return ownerFWManagedButtonsActuators.pelraBex.RequestPressureOf(buttonID);
					}

					/// <summary>
					/// Manages the "Release my button" request.
					/// </summary>
					/// <returns>Whether the request has been granted by the embedded FW.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal Boolean RequestRelease()
					{
						return ownerFWManagedButtonsActuators.pelraBex.RequestReleaseOf(buttonID);
					}



					//
					// Event access and throwing.
					//

					/// <summary>
					/// Occurs when the GPL requests a change of the button state.
					/// </summary>
					internal event GPLSentStateChangeRequestEventHandler StateChangeRequestedByGPL
					{
						[MethodImpl(MethodImplOptions.NoInlining)]
						add
						{
							stateChangeRequestedByGPL += value;
						}

						[MethodImpl(MethodImplOptions.NoInlining)]
						remove
						{
							stateChangeRequestedByGPL -= value;
						}
					}

					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString()
					{
						System.String buttonNameString = "Nome = " + buttonName + " ";
						System.String buttonIDString = "ID = " + buttonID;
						System.String buttonStateString = "Stato richiesto = " + buttonStateRequested;

						return "<Bottone " + buttonNameString + ", " + buttonIDString + ", " + buttonStateString;
					}

					/// <summary>
					/// Indicates a button state change from GPL has just become a fact.
					/// </summary>
					internal sealed class GPLSentStateChangeRequestEventArgs : System.EventArgs
					{
						// Previous and involved button state.
						ButtonState previousButtonStateRequestedByGPL;
						ButtonState newStateRequestedByGPL;

						/// <summary>
						/// GPL's previously-sent button state.
						/// </summary>
						internal ButtonState PreviousStateRequestedByGPL
						{ [MethodImpl(MethodImplOptions.NoInlining)] get { return previousButtonStateRequestedByGPL; } }
						/// <summary>
						/// GPL's currently-sent button state.
						/// </summary>
						internal ButtonState NewStateRequestedByGPL
						{ [MethodImpl(MethodImplOptions.NoInlining)] get { return newStateRequestedByGPL; } }


						/// <summary>
						/// Instantiates a GPLSentStateChangeRequestEventArgs specifying the involved button state.
						/// </summary>
						/// <param name="previousButtonStateRequestedByGPL">GPL's previously-sent button state.</param>
						/// <param name="newStateRequestedByGPL">GPL's currently-sent button state.</param>
						[MethodImpl(MethodImplOptions.NoInlining)] internal GPLSentStateChangeRequestEventArgs(
							ButtonState previousButtonStateRequestedByGPL, ButtonState newStateRequestedByGPL)
						{
							this.previousButtonStateRequestedByGPL = previousButtonStateRequestedByGPL;
							this.newStateRequestedByGPL = newStateRequestedByGPL;
						}

						/// <summary>
						/// String representation.
						/// </summary>
						/// <returns>String representation.</returns>
						[MethodImpl(MethodImplOptions.NoInlining)]
						public override System.String ToString()
						{
							System.String previousButtonStateString = "PreviousStateRequestedByGPL = " + previousButtonStateRequestedByGPL;
							System.String newStateString = "newStateRequestedByGPL = " + newStateRequestedByGPL;
							return "<GPLSentStateChangeRequestEventArgs, " + previousButtonStateString + ", " + newStateString;
						}
					}
				}
			}

			// Class for the private management of the possible transitions between operation states.
			// There is a fundamental difference between the transitions involving the GPL and those transitions
			// involving the FW. GPL is a one-time-at-a-time execution environment, while the FW is an infinite execution
			// environment. The FW is either on some operation state (hence its execution is a somewhat an instantaneous
			// evoluing with respect to the operation state machine) or running the GPL. Thus GPL can perform a transition
			// only if it "understands" it, which is dealt with at compile-time (thus the need for *both* the graphic
			// interface manager and the GPL programmer to know well this mechanism). Instead, a request for a transition
			// from the FW can cause a failure which must be identified by the caller with certainty.
			public static class OperatingStateAllowedTransitions
			{
				/// <summary>
				/// Expresses whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <returns>Whether the specified transition is permitted.</returns>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static Boolean Allowed(OperatingState fromOS, OperatingState toOS)
				{
					// Transition table used both for requests to the firmware (Outgoing) and for
					// notifications from it (Ingoing). Any pair not listed returns false,
					// including a request to stay in the same state, except Unknown to Unknown.
					switch (fromOS)
					{
						case OperatingState.Unknown:
							// From Unknown every state except Hold is reachable. Unknown to
							// Unknown is allowed so that a repeated Unspecified notification from
							// the firmware does not raise an error.
							if (toOS == OperatingState.Unknown
								|| toOS == OperatingState.Wait_Start
								|| toOS == OperatingState.PansToClamps
								|| toOS == OperatingState.Run_Exec
								|| toOS == OperatingState.CmdPending)
							{
								return true;
							}
							break;

						case OperatingState.Wait_Start:
							// A running program (Wait_Start) can only be held or ended. Going
							// directly back to Unknown from here is rejected.
							if (toOS == OperatingState.Hold
								|| toOS == OperatingState.PansToClamps)
							{
								return true;
							}
							break;

						case OperatingState.Hold:
							// From Hold the program can be resumed (Wait_Start) or ended
							// (PansToClamps).
							if (toOS == OperatingState.Wait_Start
								|| toOS == OperatingState.PansToClamps)
							{
								return true;
							}
							break;

						case OperatingState.PansToClamps:
							// PansToClamps is the end sequence, and its only exit is Unknown. A
							// new start must therefore pass through Unknown first.
							if (toOS == OperatingState.Unknown)
							{
								return true;
							}
							break;

						case OperatingState.Run_Exec:
							// Run_Exec can only move to PansToClamps. A hold or restart request in
							// this state is rejected.
							if (toOS == OperatingState.PansToClamps)
							{
								return true;
							}
							break;

						case OperatingState.CmdPending:
							// A pending command may be resumed or ended, matching the Hold rules.
							if (toOS == OperatingState.Wait_Start || toOS == OperatingState.PansToClamps)
							{
								return true;
							}
							break;
						default:
							break;
					}
					return false;
				}

				/// <summary>
				/// Verifies whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <param name="direction">The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.</param>
				/// <exception cref="InvalidTransitionRequestException">Invalid transition request among operating state fromOS and toOS exception.</exception>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static void VerifyTransition(OperatingState fromOS,
					OperatingState toOS, RequestDirection direction)
				{
					// Throws on any pair rejected by Allowed. Callers rely on this exception, not
					// on a return value, to skip the request or the state change that follows.
					if (!Allowed(fromOS, toOS))
					{
						throw new InvalidTransitionRequestException(fromOS, toOS, direction);
					}
				}



				/// <summary>
				/// Models the exception caused by an invalid transition request from some operating state to another.
				/// </summary>
				public sealed class InvalidTransitionRequestException : System.Exception
				{
					// Exception-related data.
					private OperatingState currentOS;
					private OperatingState osUnreachableFromCurrent;
					private RequestDirection direction;

					/// <summary>
					/// Operating state the machine was in when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState CurrentOS { [MethodImpl(MethodImplOptions.NoInlining)] get { return currentOS; } }
					/// <summary>
					/// Operating state the machine reach was requested when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState OperatingStateUnreachableFromCurrent { [MethodImpl(MethodImplOptions.NoInlining)] get { return osUnreachableFromCurrent; } }
					/// <summary>
					/// The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.
					/// </summary>
					public RequestDirection Direction { [MethodImpl(MethodImplOptions.NoInlining)] get { return direction; } }

					/// <summary>
					/// Instantiates a InvalidTransitionRequestException by passing it the operating state upon which the
					/// exception has occurred, the direction fo the request and the operating state unreachable from the
					/// current.
					/// </summary>
					/// <param name="currentOS">Operating state the machine is in.</param>
					/// <param name="osUnreachableFromCurrent">Operating state unreachable from current one.</param>
					/// <param name="direction">Direction of the transition.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal InvalidTransitionRequestException(OperatingState currentOS, OperatingState osUnreachableFromCurrent, RequestDirection direction)
					{
						this.currentOS = currentOS;
						this.osUnreachableFromCurrent = osUnreachableFromCurrent;
						this.direction = direction;
					}
					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString()
					{
						System.String currentOSString = "CurrentOS = " + currentOS;
						System.String osUnreachableFromCurrentString = "OperatingStateUnreachableFromCurrent = " + osUnreachableFromCurrent;

						return "<Transizione dal gestore " + direction + " non valida, " + currentOSString + ", " + osUnreachableFromCurrentString;
					}
				}
			}

			public static class ExecutionModeAllowedTransitions
			{
				/// <summary>
				/// Expresses whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <param name="currentEM">The machine's current execution mode.</param>
				/// <returns>Whether the specified transition is permitted.</returns>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static Boolean Allowed(OperatingState fromOS, OperatingState toOS, ExecutionMode currentEM)
				{
					switch (fromOS)
					{
						case OperatingState.Wait_Start:
							// Additional rule on top of the operating state table: while in
							// single-block mode, a Hold cannot be requested from Wait_Start. Every
							// other combination is allowed.
							if ((toOS == OperatingState.Hold)
								&& currentEM == ExecutionMode.SingleBlock)
							{
								// RequestStop checks this after the operating state table, so a
								// Stop is refused when either check fails.
								return false;
							}
							break;
					}
					return true;
				}



				/// <summary>
				/// Verifies whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <param name="currentEM">The machine's current execution mode.</param>
				/// <param name="direction">The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.</param>
				/// <exception cref="InvalidTransitionRequestException">Invalid transition request among operating state fromOS and toOS exception.</exception>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static void VerifyTransition(OperatingState fromOS,
					OperatingState toOS, ExecutionMode currentEM, RequestDirection direction)
				{
					if (!Allowed(fromOS, toOS, currentEM))
					{
						throw new InvalidTransitionRequestException(fromOS, toOS, currentEM, direction);
					}
				}



				/// <summary>
				/// Models the exception caused by an invalid transition request from some operating state to another.
				/// </summary>
				public sealed class InvalidTransitionRequestException : System.Exception
				{
					// Exception-related data.
					private OperatingState currentOS;
					private OperatingState osUnreachableFromCurrent;
					private ExecutionMode currentExecMode;
					private RequestDirection direction;

					/// <summary>
					/// Operating state the machine was in when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState CurrentOS { [MethodImpl(MethodImplOptions.NoInlining)] get { return currentOS; } }
					/// <summary>
					/// Operating state the machine reach was requested when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState OperatingStateUnreachableFromCurrent { [MethodImpl(MethodImplOptions.NoInlining)] get { return osUnreachableFromCurrent; } }
					/// <summary>
					/// Execution mode the machine was in when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.ExecutionMode CurrentExecutionMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return currentExecMode; } }
					/// <summary>
					/// The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.
					/// </summary>
					public RequestDirection Direction { [MethodImpl(MethodImplOptions.NoInlining)] get { return direction; } }

					/// <summary>
					/// Instantiates a InvalidTransitionRequestException by passing it the operating state upon which the
					/// exception has occurred, the direction fo the request and the operating state unreachable from the
					/// current.
					/// </summary>
					/// <param name="currentOS">Operating state the machine is in.</param>
					/// <param name="osUnreachableFromCurrent">Operating state unreachable from current one.</param>
					/// <param name="currentEM">Execution mode the machine is in.</param>
					/// <param name="direction">Direction of the transition.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal InvalidTransitionRequestException(OperatingState currentOS, OperatingState osUnreachableFromCurrent,
						ExecutionMode currentEM, RequestDirection direction)
					{
						this.currentOS = currentOS;
						this.osUnreachableFromCurrent = osUnreachableFromCurrent;
						this.currentExecMode = currentEM;
						this.direction = direction;
					}
					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString()
					{
						System.String currentOSString = "CurrentOS = " + currentOS;
						System.String osUnreachableFromCurrentString = "OperatingStateUnreachableFromCurrent = " + osUnreachableFromCurrent;
						System.String osCurrentExecutionMode = "  CurrentExecutionMode = " + currentExecMode.ToString();

						return "<Transizione dal gestore " + direction + " non valida, " + currentOSString + ", " + osUnreachableFromCurrentString + ", " + osCurrentExecutionMode;
					}
				}
			}

			/// <summary>
			/// Direction of a transition request.
			/// </summary>
			public enum RequestDirection
			{
				Ingoing = 0,
				Outgoing = 1
			}
		}

		/// <summary>
		/// Provides an abstraction for controlling the execution of an ISO program by from and for GPL.
		/// </summary>
		internal sealed class FWManaged_MDIControl_SSSESActuator : MDISSESActuator

		{
			// Managed-controls-related support data.
			private FWManaged_MDIManager_ButtonsActuators buttonsActuators;

			/// <summary>
			/// Enables the MDI static execution control buttons.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override void SetButtonsEnableStates()
			{
				// Only the four MDI buttons exist on this interface, so SetPoint and Pending are
				// not touched.
				sssesButtons.Start.Enabled = true;
				sssesButtons.Stop.Enabled = true;
				sssesButtons.End.Enabled = true;
				sssesButtons.Step.Enabled = true;
			}



			/// <summary>
			/// Instantiates a FWManaged_MDIControl_SSSESActuator by passing it the pertinent control-related
			/// references.
			/// </summary>
			/// <param name="ssesButtons">Front panel static execution control interface.</param>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal FWManaged_MDIControl_SSSESActuator(MDIControl.MDISSESButtons ssesButtons)
				: base(ssesButtons)
			{
				// Instantiates the managed buttons actuators.
				this.buttonsActuators = new FWManaged_MDIManager_ButtonsActuators();
				// Hooks up to the local objects' events.
				this.buttonsActuators.MDIStartBA.StateChangeRequestedByMDIControl += new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.StartBA_StateChangeRequestedByMDIControl);
				this.buttonsActuators.MDIStopBA.StateChangeRequestedByMDIControl += new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.StopBA_StateChangeRequestedByMDIControl);
				this.buttonsActuators.MDIEndBA.StateChangeRequestedByMDIControl += new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.EndBA_StateChangeRequestedByMDIControl);
				this.buttonsActuators.MDIStepBA.StateChangeRequestedByMDIControl += new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.StepBA_StateChangeRequestedByMDIControl);
			}

			// Performs a state switch operation according to the specified transition type.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ModifyButtonState(RCPImageButton button, FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState newState)
			{
				if (newState == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					// Unlike the panel actuator, the button is not re-enabled here, so its Enabled
					// state is left as SetButtonsEnableStates or EnableOrDisableButtons set it.
					button.ButtonState = RCPButton.RCPButtonState.Pressed;
				}
				else if (newState == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released)
				{
					button.ButtonState = RCPButton.RCPButtonState.Released;
				}
				else
				{
					button.Enabled = false;
				}
			}

			// Attempts to successfully switch to the specified operating state, otherwise throws a
			// state transition exception.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void TryOSSwitch(OperatingState targetOS)
			{
				// If the transition is allowed, then proceeds with the operating state change.
				OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, targetOS,
					RequestDirection.Ingoing);
				CurrentOperatingState = targetOS;
			}



			// Manages the Start button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void StartBA_StateChangeRequestedByMDIControl(Object sender,
				FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventArgs mdisscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Start, mdisscrEA.NewStateRequestedByMDIControl);
				// The "run" for the FW is the operating state.
				if (mdisscrEA.NewStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.Wait_Start);
				}
			}

			// Manages the Stop button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void StopBA_StateChangeRequestedByMDIControl(Object sender,
				FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventArgs mdisscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Stop, mdisscrEA.NewStateRequestedByMDIControl);
				// The "stop" for the FW is the operating state.
				if (mdisscrEA.NewStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.Hold);
				}
			}

			// Manages the End button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void EndBA_StateChangeRequestedByMDIControl(Object sender,
				FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventArgs mdisscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.End, mdisscrEA.NewStateRequestedByMDIControl);
				// The "end" for the FW is the operating state.
				if (mdisscrEA.NewStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					TryOSSwitch(OperatingState.PansToClamps);
				}
				else if ((mdisscrEA.PreviousStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed)
					&& mdisscrEA.NewStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released)
				{
					TryOSSwitch(OperatingState.Unknown);
				}
			}

			// Manages the Step button actuator status re-enforcement event.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void StepBA_StateChangeRequestedByMDIControl(Object sender,
				FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventArgs mdisscrEA)
			{
				// Now applies the button state change as required by the ISO FW.
				ModifyButtonState(sssesButtons.Step, mdisscrEA.NewStateRequestedByMDIControl);
				// The press for the FW is require transition into single-block execution mode.
				if (mdisscrEA.NewStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed)
				{
					CurrentExecutionMode = ExecutionMode.SingleBlock;
				}
				else if (mdisscrEA.NewStateRequestedByMDIControl == FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released)
				{
					CurrentExecutionMode = ExecutionMode.Normal;
				}
			}



			// Manages a "run" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override Boolean RequestStart()
			{
				try
				{
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Wait_Start,
						RequestDirection.Outgoing);

					// The other buttons are released before Start is pressed. Each assignment
					// raises its handler immediately, so the order decides which transitions are
					// attempted.
					buttonsActuators.MDIStopBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIEndBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					// Setting Start to Pressed runs StartBA_StateChangeRequestedByMDIControl,
					// which moves the MDI state to Wait_Start.
					buttonsActuators.MDIStartBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed;
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestStart() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" + itre.ToString());
					// The MDI requests return true as soon as the buttons are set, because no
					// firmware round trip takes place in this class.
					return false;
				}
				return true;
			}

			// Manages a "stop" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override Boolean RequestStop()
			{
				try
				{
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Hold,
						RequestDirection.Outgoing);
					ExecutionModeAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Hold,
						CurrentExecutionMode, RequestDirection.Outgoing);

					buttonsActuators.MDIStartBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIEndBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIStopBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed;
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestStop() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" + itre.ToString());
					return false;
				}
				catch (ExecutionModeAllowedTransitions.InvalidTransitionRequestException emitre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestStop() (probably caused by ExecutionModeAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, ExecutionMode, bool).\n" +
						emitre.ToString());
					return false;
				}
				return true;
			}

			// Manages a "reset" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override Boolean RequestEnd()
			{
				try
				{
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.PansToClamps,
						RequestDirection.Outgoing);

					// End is pressed last, after Start, Stop and Step are released. Releasing Step
					// first returns the execution mode to normal before the end transition.
					buttonsActuators.MDIStartBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIStopBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIStepBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIEndBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed;
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestEnd() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" +
						itre.ToString());
					return false;
				}
				return true;
			}

			// Manages an "unspecified state" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override Boolean RequestUnspecified()
			{
				try
				{
					OperatingStateAllowedTransitions.VerifyTransition(CurrentOperatingState, OperatingState.Unknown,
						RequestDirection.Outgoing);

					// Releasing End here fires the Pressed-to-Released edge in
					// EndBA_StateChangeRequestedByMDIControl, which moves the state to Unknown.
					buttonsActuators.MDIStartBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIStopBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
					buttonsActuators.MDIEndBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
				}
				catch (OperatingStateAllowedTransitions.InvalidTransitionRequestException itre)
				{
					Debug.WriteLine("Catched InvalidTransitionRequestException in FWManagedSSSESActuator." +
						"RequestUnspecified() (probably caused by OperatingStateAllowedTransitions." +
						"VerifyTransition(ISOCNC.ISO.OperatingState, ISOCNC.ISO.OperatingState, bool).\n" +
						itre.ToString());
					return false;
				}
				return true;
			}

			// Manages a "step on" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override Boolean RequestStepOn()
			{
				// Step can be toggled in every state except Run_Exec and Wait_Start. Unlike the
				// panel actuator, CmdPending is not excluded here.
				if (CurrentOperatingState == OperatingState.Run_Exec
					|| CurrentOperatingState == OperatingState.Wait_Start)
				{
					return false;
				}

				// The execution mode changes immediately through
				// StepBA_StateChangeRequestedByMDIControl, because no firmware reply is awaited.
				buttonsActuators.MDIStepBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Pressed;
				return true;
			}

			// Manages a "step off" request.
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected override Boolean RequestStepOff()
			{
				if (CurrentOperatingState == OperatingState.Run_Exec
					|| CurrentOperatingState == OperatingState.Wait_Start)
				{
					return false;
				}

				buttonsActuators.MDIStepBA.ButtonStateRequested = FWManaged_MDIManager_ButtonsActuators.ButtonActuator.ButtonState.Released;
				return true;
			}



			//
			// IDisposable interface members
			//

			/// <summary>
			/// Object disposal.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void Dispose()
			{
				// Unhooks the ButtonsActuators local objects' events.
				buttonsActuators.MDIStepBA.StateChangeRequestedByMDIControl -= new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.StepBA_StateChangeRequestedByMDIControl);
				buttonsActuators.MDIEndBA.StateChangeRequestedByMDIControl -= new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.EndBA_StateChangeRequestedByMDIControl);
				buttonsActuators.MDIStopBA.StateChangeRequestedByMDIControl -= new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.StopBA_StateChangeRequestedByMDIControl);
				buttonsActuators.MDIStartBA.StateChangeRequestedByMDIControl -= new FWManaged_MDIManager_ButtonsActuators.ButtonActuator.MDIControlSentStateChangeRequestEventHandler(this.StartBA_StateChangeRequestedByMDIControl);

				// Disposes of the buttons actuators.
				buttonsActuators.Dispose();
			}



			/// <summary>
			/// Implements the management of the MDI manager start/stop/end buttons by keeping in sync the
			/// control interface of the program execution (i.e. "buttons actuators") .
			/// </summary>
			internal class FWManaged_MDIManager_ButtonsActuators : IDisposable
			{
				// "Buttons actuators".
				private ButtonActuator mdiStartBA;
				private ButtonActuator mdiStopBA;
				private ButtonActuator mdiEndBA;
				private ButtonActuator mdiStepBA;

				/// <summary>
				/// Offers access to the "MDI Start" button actuator.
				/// </summary>
				internal ButtonActuator MDIStartBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return mdiStartBA; } }
				/// <summary>
				/// Offers access to the "MDI Stop" button actuator.
				/// </summary>
				internal ButtonActuator MDIStopBA
				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return mdiStopBA; } }
				/// <summary>
				/// Offers access to the "MDI End" button actuator.
				/// </summary>
				internal ButtonActuator MDIEndBA
				{[MethodImpl(MethodImplOptions.NoInlining)] get { return mdiEndBA; } }
				/// <summary>
				/// Offers access to the "MDI Step" button actuator.
				/// </summary>
				internal ButtonActuator MDIStepBA
				{[MethodImpl(MethodImplOptions.NoInlining)] get { return mdiStepBA; } }



				/// <summary>
				/// Exception caused by an invalid button index request.
				/// </summary>
				public sealed class InvalidButtonIndexException : System.Exception
				{
					// Invalid index.
					private System.Int32 invalidIndex;

					/// <summary>
					/// Invalid index.
					/// </summary>
					public System.Int32 InvalidIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return invalidIndex; } }

					/// <summary>
					/// Instantiates a InvalidButtonIndexException specifying an invalid index.
					/// </summary>
					/// <param name="invalidIndex">Invalid index.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public InvalidButtonIndexException(System.Int32 invalidIndex) { this.invalidIndex = invalidIndex; }

					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString() { return "L'indice " + invalidIndex; }
				}

				/// <summary>
				/// Instantiates a FWManaged_MDIManager_ButtonsActuators among the pertinent references and initializes the
				/// managed buttons.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				internal FWManaged_MDIManager_ButtonsActuators()
				{
					// The MDI IDs repeat the panel numbering, but they are only used by the local
					// indexer and never sent to the firmware.
					this.mdiStartBA = new ButtonActuator(this, "Start", 0);
					this.mdiStopBA = new ButtonActuator(this, "Stop", 1);
					this.mdiEndBA = new ButtonActuator(this, "End", 2);
					this.mdiStepBA = new ButtonActuator(this, "Step Enable", 4);
				}



				// Indexer.
				private ButtonActuator this[System.Int32 buttonID]
				{
					[MethodImpl(MethodImplOptions.NoInlining)]
					get
					{
						if (buttonID == mdiStartBA.ButtonID) return mdiStartBA;
						if (buttonID == mdiStopBA.ButtonID) return mdiStopBA;
						if (buttonID == mdiEndBA.ButtonID) return mdiEndBA;
						if (buttonID == mdiStepBA.ButtonID) return mdiStepBA;
						throw new InvalidButtonIndexException(buttonID);
					}
				}



				//
				// IDisposable interface members
				//

				/// <summary>
				/// Object disposal.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public void Dispose() { }



				/// <summary>
				/// <para>Models a generic buttons actuator.</para>
				/// <para>Maintains the button state. Contains the encapsulation of the "button actuator"
				/// concept, on which the MDI-driven control model is based.</para>
				/// </summary>
				internal class ButtonActuator
				{
					/// <summary>
					/// Enumeration of the states a button can be in.
					/// </summary>
					internal enum ButtonState
					{
						Unspecified = 0,
						Pressed = 1,
						Released = 2,
						Disabled = 3
					}

					// Button state change request event's handler delegate.
					internal delegate void MDIControlSentStateChangeRequestEventHandler(Object sender,
						MDIControlSentStateChangeRequestEventArgs mdisscrEA);



					/// <summary>
					/// Indicates a button state change from MDIControl has just become a fact.
					/// </summary>
					internal sealed class MDIControlSentStateChangeRequestEventArgs : System.EventArgs
					{
						// Previous and involved button state.
						ButtonState previousButtonStateRequestedByMDIControl;
						ButtonState newStateRequestedByMDIControl;

						/// <summary>
						/// MDIControl's previously-sent button state.
						/// </summary>
						internal ButtonState PreviousStateRequestedByMDIControl
						{ [MethodImpl(MethodImplOptions.NoInlining)] get { return previousButtonStateRequestedByMDIControl; } }
						/// <summary>
						/// MDIControl's currently-sent button state.
						/// </summary>
						internal ButtonState NewStateRequestedByMDIControl
						{ [MethodImpl(MethodImplOptions.NoInlining)] get { return newStateRequestedByMDIControl; } }


						/// <summary>
						/// Instantiates a MDIControlSentStateChangeRequestEventArgs specifying the involved button state.
						/// </summary>
						/// <param name="previousButtonStateRequestedByMDIControl">MDIControl's previously-sent button state.</param>
						/// <param name="newStateRequestedByMDIControl">MDIControl's currently-sent button state.</param>
						[MethodImpl(MethodImplOptions.NoInlining)]
						internal MDIControlSentStateChangeRequestEventArgs(ButtonState previousButtonStateRequestedByMDIControl,
							ButtonState newStateRequestedByMDIControl)
						{
							this.previousButtonStateRequestedByMDIControl = previousButtonStateRequestedByMDIControl;
							this.newStateRequestedByMDIControl = newStateRequestedByMDIControl;
						}

						/// <summary>
						/// String representation.
						/// </summary>
						/// <returns>String representation.</returns>
						[MethodImpl(MethodImplOptions.NoInlining)]
						public override System.String ToString()
						{
							System.String previousButtonStateString = "PreviousStateRequestedByMDIControl = " + previousButtonStateRequestedByMDIControl;
							System.String newStateString = "newStateRequestedByMDIControl = " + newStateRequestedByMDIControl;
							return "<MDIControlSentStateChangeRequestEventArgs, " + previousButtonStateString + ", " + newStateString;
						}
					}

					#region Implementation data

					// Owner reference.
					private FWManaged_MDIManager_ButtonsActuators ownerFWManagedButtonsActuators;

					// Button name.
					private System.String buttonName;
					// Button ID.
					private System.Int32 buttonID;
					// State the button is in.
					private ButtonState buttonStateRequested;



					// Reference to all the registered event handlers for the request change sent event.
					private event MDIControlSentStateChangeRequestEventHandler stateChangeRequestedByMDIControl;
					#endregion

					// Notifies the new button state change request if needed.
					[MethodImpl(MethodImplOptions.NoInlining)]
					private void NotifyMDIControlSentStateChangeRequestIfNeeded(ButtonState previousButtonStateRequestedByMDIControl)
					{
						if (stateChangeRequestedByMDIControl != null)
						{
							MDIControlSentStateChangeRequestEventArgs eventArguments = new MDIControlSentStateChangeRequestEventArgs(
								previousButtonStateRequestedByMDIControl, buttonStateRequested);
							stateChangeRequestedByMDIControl(this, eventArguments);
						}
					}

					/// <summary>
					/// Button name.
					/// </summary>
					internal System.String ButtonName { [MethodImpl(MethodImplOptions.NoInlining)] get { return buttonName; } }

					/// <summary>
					/// Button ID.
					/// </summary>
					internal System.Int32 ButtonID { [MethodImpl(MethodImplOptions.NoInlining)] get { return buttonID; } }

					/// <summary>
					/// The button state the MDIControl has assigned to the actuator.
					/// </summary>
					internal ButtonState ButtonStateRequested
					{
						[MethodImpl(MethodImplOptions.NoInlining)]
						get
						{
							return buttonStateRequested;
						}

						[MethodImpl(MethodImplOptions.NoInlining)]
						set
						{
							// Just returns if no change happens.
							if (value == buttonStateRequested) return;

							ButtonState previousButtonStateRequestedByMDIControl = buttonStateRequested;
							buttonStateRequested = value;

							// Notifies the button state sent from the MDIControl if needed.
							NotifyMDIControlSentStateChangeRequestIfNeeded(previousButtonStateRequestedByMDIControl);
						}
					}
					/// <summary>
					/// Instantiates a ButtonActuator specifying the owner, the button name and the button ID.
					/// </summary>
					/// <param name="ownerFWManagedButtonsActuators">Owner buttons actuator.</param>
					/// <param name="buttonName">Button name.</param>
					/// <param name="buttonID">Button ID.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal ButtonActuator(FWManaged_MDIManager_ButtonsActuators ownerFWManagedButtonsActuators, System.String buttonName,
						System.Int32 buttonID)
					{
						// Initializes the object state.
						this.ownerFWManagedButtonsActuators = ownerFWManagedButtonsActuators;
						this.buttonName = buttonName;
						this.buttonID = buttonID;
						this.buttonStateRequested = ButtonState.Unspecified;
					}

					//
					// Event access and sending.
					//

					/// <summary>
					/// Occurs when the MDI control requests a change of the button state.
					/// </summary>
					internal event MDIControlSentStateChangeRequestEventHandler StateChangeRequestedByMDIControl
					{
						[MethodImpl(MethodImplOptions.NoInlining)]
						add
						{
							stateChangeRequestedByMDIControl += value;
						}

						[MethodImpl(MethodImplOptions.NoInlining)]
						remove
						{
							stateChangeRequestedByMDIControl -= value;
						}
					}
					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString()
					{
						System.String buttonNameString = "Nome = " + buttonName + " ";
						System.String buttonIDString = "ID = " + buttonID;
						System.String buttonStateString = "Stato richiesto = " + buttonStateRequested;

						return "<Bottone " + buttonNameString + ", " + buttonIDString + ", " + buttonStateString;
					}
				}
			}

			// Class for the private management of the possible transitions between operation states of the
			// MDI execution.
			public static class OperatingStateAllowedTransitions
			{
				/// <summary>
				/// Expresses whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <returns>Whether the specified transition is permitted.</returns>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static Boolean Allowed(OperatingState fromOS, OperatingState toOS)
				{
					switch (fromOS)
					{
						case OperatingState.Unknown:
							// MDI execution can only start from Unknown, and Unknown has no other
							// exit in MDI mode.
							if (toOS == OperatingState.Wait_Start)
							{
								return true;
							}
							break;

						case OperatingState.Wait_Start:
							if (toOS == OperatingState.Hold
								|| toOS == OperatingState.PansToClamps)
							{
								return true;
							}
							break;

						case OperatingState.Hold:
							if (toOS == OperatingState.Wait_Start
								|| toOS == OperatingState.PansToClamps)
							{
								return true;
							}
							break;

						case OperatingState.PansToClamps:
							// PansToClamps to itself is allowed in MDI mode, so that a repeated
							// End request does not throw.
							if (toOS == OperatingState.PansToClamps
								|| toOS == OperatingState.Unknown)
							{
								return true;
							}
							break;

						// Run_Exec and CmdPending have no allowed exits in MDI mode, so every MDI
						// request from them is rejected.
						case OperatingState.Run_Exec:
							break;

						case OperatingState.CmdPending:
							break;
						default:
							break;
					}
					return false;
				}

				/// <summary>
				/// Verifies whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <param name="direction">The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.</param>
				/// <exception cref="InvalidTransitionRequestException">Invalid transition request among operating state fromOS and toOS exception.</exception>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static void VerifyTransition(OperatingState fromOS,
					OperatingState toOS, RequestDirection direction)
				{
					if (!Allowed(fromOS, toOS))
					{
						throw new InvalidTransitionRequestException(fromOS, toOS, direction);
					}
				}



				/// <summary>
				/// Models the exception caused by an invalid transition request from some operating state to another.
				/// </summary>
				public sealed class InvalidTransitionRequestException : System.Exception
				{
					// Exception-related data.
					private OperatingState currentOS;
					private OperatingState osUnreachableFromCurrent;
					private RequestDirection direction;

					/// <summary>
					/// Operating state the machine was in when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState CurrentOS { [MethodImpl(MethodImplOptions.NoInlining)] get { return currentOS; } }
					/// <summary>
					/// Operating state the machine reach was requested when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState OperatingStateUnreachableFromCurrent { [MethodImpl(MethodImplOptions.NoInlining)] get { return osUnreachableFromCurrent; } }
					/// <summary>
					/// The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.
					/// </summary>
					public RequestDirection Direction { [MethodImpl(MethodImplOptions.NoInlining)] get { return direction; } }

					/// <summary>
					/// Instantiates a InvalidTransitionRequestException by passing it the operating state upon which the
					/// exception has occurred, the direction fo the request and the operating state unreachable from the
					/// current.
					/// </summary>
					/// <param name="currentOS">Operating state the machine is in.</param>
					/// <param name="osUnreachableFromCurrent">Operating state unreachable from current one.</param>
					/// <param name="direction">Direction of the transition.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal InvalidTransitionRequestException(OperatingState currentOS, OperatingState osUnreachableFromCurrent, RequestDirection direction)
					{
						this.currentOS = currentOS;
						this.osUnreachableFromCurrent = osUnreachableFromCurrent;
						this.direction = direction;
					}
					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString()
					{
						System.String currentOSString = "CurrentOS = " + currentOS;
						System.String osUnreachableFromCurrentString = "OperatingStateUnreachableFromCurrent = " + osUnreachableFromCurrent;

						return "<Transizione dal gestore " + direction + " non valida, " + currentOSString + ", " + osUnreachableFromCurrentString;
					}
				}
			}

			public static class ExecutionModeAllowedTransitions
			{
				/// <summary>
				/// Expresses whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <param name="currentEM">The machine's current execution mode.</param>
				/// <returns>Whether the specified transition is permitted.</returns>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static Boolean Allowed(OperatingState fromOS, OperatingState toOS, ExecutionMode currentEM)
				{
					switch (fromOS)
					{
						case OperatingState.Wait_Start:
							// Same single-block rule as the panel table: no Hold from Wait_Start
							// in single-block mode.
							if ((toOS == OperatingState.Hold)
								&& currentEM == ExecutionMode.SingleBlock)
							{
								return false;
							}
							break;
					}
					return true;
				}



				/// <summary>
				/// Verifies whether a requested transition is permitted.
				/// </summary>
				/// <param name="fromOS">Current operating state.</param>
				/// <param name="toOS">Desired destination operating state.</param>
				/// <param name="currentEM">The machine's current execution mode.</param>
				/// <param name="direction">The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.</param>
				/// <exception cref="InvalidTransitionRequestException">Invalid transition request among operating state fromOS and toOS exception.</exception>
				[MethodImpl(MethodImplOptions.NoInlining)]
				public static void VerifyTransition(OperatingState fromOS,
					OperatingState toOS, ExecutionMode currentEM, RequestDirection direction)
				{
					if (!Allowed(fromOS, toOS, currentEM))
					{
						throw new InvalidTransitionRequestException(fromOS, toOS, currentEM, direction);
					}
				}



				/// <summary>
				/// Models the exception caused by an invalid transition request from some operating state to another.
				/// </summary>
				public sealed class InvalidTransitionRequestException : System.Exception
				{
					// Exception-related data.
					private OperatingState currentOS;
					private OperatingState osUnreachableFromCurrent;
					private ExecutionMode currentExecMode;
					private RequestDirection direction;

					/// <summary>
					/// Operating state the machine was in when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState CurrentOS { [MethodImpl(MethodImplOptions.NoInlining)] get { return currentOS; } }
					/// <summary>
					/// Operating state the machine reach was requested when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.OperatingState OperatingStateUnreachableFromCurrent { [MethodImpl(MethodImplOptions.NoInlining)] get { return osUnreachableFromCurrent; } }
					/// <summary>
					/// Execution mode the machine was in when the exception occurred.
					/// </summary>
					public ISOCNC.ISO.ExecutionMode CurrentExecutionMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return currentExecMode; } }
					/// <summary>
					/// The direction of the request. Ingoing if the caller is the FW, outgoing otherwise.
					/// </summary>
					public RequestDirection Direction { [MethodImpl(MethodImplOptions.NoInlining)] get { return direction; } }

					/// <summary>
					/// Instantiates a InvalidTransitionRequestException by passing it the operating state upon which the
					/// exception has occurred, the direction fo the request and the operating state unreachable from the
					/// current.
					/// </summary>
					/// <param name="currentOS">Operating state the machine is in.</param>
					/// <param name="osUnreachableFromCurrent">Operating state unreachable from current one.</param>
					/// <param name="currentEM">Execution mode the machine is in.</param>
					/// <param name="direction">Direction of the transition.</param>
					[MethodImpl(MethodImplOptions.NoInlining)]
					internal InvalidTransitionRequestException(OperatingState currentOS, OperatingState osUnreachableFromCurrent,
						ExecutionMode currentEM, RequestDirection direction)
					{
						this.currentOS = currentOS;
						this.osUnreachableFromCurrent = osUnreachableFromCurrent;
						this.currentExecMode = currentEM;
						this.direction = direction;
					}
					/// <summary>
					/// String representation.
					/// </summary>
					/// <returns>String representation.</returns>
					[MethodImpl(MethodImplOptions.NoInlining)]
					public override System.String ToString()
					{
						System.String currentOSString = "CurrentOS = " + currentOS;
						System.String osUnreachableFromCurrentString = "OperatingStateUnreachableFromCurrent = " + osUnreachableFromCurrent;
						System.String osCurrentExecutionMode = "  CurrentExecutionMode = " + currentExecMode.ToString();

						return "<Transizione dal gestore " + direction + " non valida, " + currentOSString + ", " + osUnreachableFromCurrentString + ", " + osCurrentExecutionMode;
					}
				}
			}

			/// <summary>
			/// Direction of a transition request.
			/// </summary>
			public enum RequestDirection
			{
				Ingoing = 0,
				Outgoing = 1
			}
		}

		/// <summary>
		/// Keeper of the feed value, notifying its significant changes.
		/// </summary>
		internal class FValue
		{
			// Current feed value.
			private double _fVal;

			// Reference to all the registered event handlers for the value change event.
			private event ChangedEventHandler changed;

			/// <summary>
			/// Handler of the value change event.
			/// </summary>
			/// <param name="sender">Event sender.</param>
			/// <param name="newValue">New feed value.</param>
			public delegate void ChangedEventHandler(object sender, double newValue);

			/// <summary>
			/// Feed value.
			/// </summary>
			public double Value
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _fVal;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					// Changes of 0.0001 or less are ignored, so small float differences do not
					// raise Changed. Example: 100.00005 after 100 is dropped, while 100.001 is
					// stored and notified.
					if (System.Math.Abs(_fVal - value) > 0.0001)
					{
						_fVal = value;
						// The handler receives the stored value. Because of the threshold, a slow
						// drift in steps below 0.0001 never reaches subscribers.
						NotifyChangedIfNeeded(_fVal);
					}
				}
			}

			/// <summary>
			/// Occurs when the feed value changes.
			/// </summary>
			public event ChangedEventHandler Changed
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				add
				{
					changed += value;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				remove
				{
					changed -= value;
				}
			}

			// Notifies the value change if needed.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void NotifyChangedIfNeeded(double newFValue)
			{
				if (changed != null)
				{
					changed(this, newFValue);
				}
			}
		}

		#endregion

		#region Data

		/// <summary>
		/// CNCCommTPA communication class integrated into PELRABEX database (contains DLL interface refines).
		/// </summary>
		private PELRABEX pelraBex;

		private ModuleIndex moduleIndex;
		private Boolean moduleConnected;
		private MActivationsManager mActivationsManager;

		// "Visualizers" of the managed values' changes.
		private CoordinatesVisualizerUpdater cvUpdater;
		private MachineStatusVisualizerUpdater msvUpdater;

		// Keeper of the last FValue received.
		private FValue _fValue;

		/// <summary>
		/// Remoting server
		/// </summary>
		private Remoting_Server _remServerObj;

		#endregion

		/// <summary>
		/// Retrieves the albatros OLE interface module index this object is linked with.
		/// </summary>
		public ModuleIndex ModuleIndex
		{ [MethodImpl(MethodImplOptions.NoInlining)] get { return moduleIndex; } }

		/// <summary>
		/// Retrieves the module connection state.
		/// </summary>
		public Boolean ModuleConnected
		{ [MethodImpl(MethodImplOptions.NoInlining)] get { return moduleConnected; } }

		// Outfit-indexer, SuUScu-matrix-Outfit-indexer, TCS-matrix-Outfit-indexer and Outfit-status-indexators
		// updating for the passed machine status.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateOutfitIndexes(MachineStatus msToBeUpdated)
		{
			int headIndex, toolHolderIndex, toolIndex;
			try
			{
				// Elements 0, 1 and 2 of the outfit status vector hold the head, tool holder and
				// tool indexes. Each read failure is wrapped with its own index.
				headIndex = variablesAndFunctions.OutfitStatusGPLVector[0x00].Value;
			}
			catch (VectorElement.VectorElementCOMAccessException vecae)
			{
				throw new VectorElementAccessFailureException(0x00, vecae);
			}
			try
			{
				toolHolderIndex = variablesAndFunctions.OutfitStatusGPLVector[0x01].Value;
			}
			catch (VectorElement.VectorElementCOMAccessException vecae)
			{
				throw new VectorElementAccessFailureException(0x01, vecae);
			}
			try
			{
				toolIndex = variablesAndFunctions.OutfitStatusGPLVector[0x02].Value;
			}
			catch (VectorElement.VectorElementCOMAccessException vecae)
			{
				throw new VectorElementAccessFailureException(0x02, vecae);
			}

			// The outfit is changed only after all three reads succeed, so a failed read leaves
			// the previous outfit intact. Casting to UInt16 keeps only the low 16 bits of the int
			// read from the vector.
			msToBeUpdated.Outfit.HeadNumber = (System.UInt16)headIndex;
			msToBeUpdated.Outfit.ToolHolderNumber = (System.UInt16)toolHolderIndex;
			msToBeUpdated.Outfit.ToolNumber = (System.UInt16)toolIndex;
		}



		// Tool position and orientation updating for the passed machine status.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateToolPositionAndOrientation(MachineStatus msToBeUpdated, ISOOutfitPar isoPar)
		{
			// Begins with the raw point (axes position + tool orientation) to be transformed.
			OrientedPoint rawPoint = new OrientedPoint(GetAxesCoordinates(msToBeUpdated.Outfit), GetToolOrientation(msToBeUpdated.Outfit));

			// Performs the necessary unit conversions.
			if (variablesAndFunctions.CISOAxes[msToBeUpdated.Outfit.HeadNumber].Linears.Units == RalneVo.Base.LinearUnitsSystem.Millimeter)
			{
				if (msToBeUpdated.LinearUS == RalneVo.Base.LinearUnitsSystem.Inch)
				{
					// The axis values arrive in the head's native linear units. These three
					// divisions express them in the machine status units instead. Example: 254 mm
					// on X becomes 254 / 25.4 = 10 in.
					rawPoint.PointCoordinates.X /= 25.4;
					rawPoint.PointCoordinates.Y /= 25.4;
					rawPoint.PointCoordinates.Z /= 25.4;
				}
			}
			else
			{
				// Coordinates are converted only when the head units and the status units differ.
				// When they match, the raw point is left as read.
				if (msToBeUpdated.LinearUS == RalneVo.Base.LinearUnitsSystem.Millimeter)
				{
					// Reverse case: the axes report inches and the status wants millimetres.
					// Example: 2 in on Z becomes 2 * 25.4 = 50.8 mm.
					rawPoint.PointCoordinates.X *= 25.4;
					rawPoint.PointCoordinates.Y *= 25.4;
					rawPoint.PointCoordinates.Z *= 25.4;
				}
			}

			// Performs the kinetic transformation by the inverse kinetic formula (from axes coordinates to
			// outfit-relative coordinates).
			Kinematics kinematics = new Kinematics(isoPar, msToBeUpdated.Outfit, variablesAndFunctions.ExplicitKinematics[msToBeUpdated.Outfit.HeadNumber]);
			try
			{
				OrientedPoint transformedPoint;
				// The kinematics object is evaluated in the head's native units. When the status
				// uses the same units, the point is transformed directly. Otherwise it is
				// converted into head units first and the result is converted back.
				if (variablesAndFunctions.CISOAxes[msToBeUpdated.Outfit.HeadNumber].Linears.Units == msToBeUpdated.LinearUS)
				{
					transformedPoint = kinematics.GetPointCoordinatesOf(rawPoint);
				}
				else
				{
					if (msToBeUpdated.LinearUS == RalneVo.Base.LinearUnitsSystem.Inch)
					{
						// The raw point was already turned into inches above, so it is multiplied
						// back to millimetres for the kinematics. The result is then divided
						// again. Example: 10 in goes in as 254 mm, and a 254 mm result comes back
						// as 10 in.
						OrientedPoint rawUSConvPoint = new OrientedPoint(new Triple(rawPoint.PointCoordinates.X * 25.4,
							rawPoint.PointCoordinates.Y * 25.4, rawPoint.PointCoordinates.Z * 25.4), new ToolOrientationData(rawPoint.Orientation));
						OrientedPoint transformedUsBasedPoint = kinematics.GetPointCoordinatesOf(rawUSConvPoint);
						transformedPoint = new OrientedPoint(new Triple(transformedUsBasedPoint.PointCoordinates.X / 25.4, transformedUsBasedPoint.PointCoordinates.Y / 25.4,
							transformedUsBasedPoint.PointCoordinates.Z / 25.4), new ToolOrientationData(transformedUsBasedPoint.Orientation));
					}
					else
					{
						// Mirror of the inch branch. The millimetre raw point is turned back into
						// inches for an inch-based head, and the transformed point is turned back
						// into millimetres.
						OrientedPoint rawUSConvPoint = new OrientedPoint(new Triple(rawPoint.PointCoordinates.X / 25.4,
							rawPoint.PointCoordinates.Y / 25.4, rawPoint.PointCoordinates.Z / 25.4), new ToolOrientationData(rawPoint.Orientation));
						OrientedPoint transformedUsBasedPoint = kinematics.GetPointCoordinatesOf(rawUSConvPoint);
						transformedPoint = new OrientedPoint(new Triple(transformedUsBasedPoint.PointCoordinates.X * 25.4, transformedUsBasedPoint.PointCoordinates.Y * 25.4,
							transformedUsBasedPoint.PointCoordinates.Z * 25.4), new ToolOrientationData(transformedUsBasedPoint.Orientation));
					}
				}
				// The machine status is written only after the transformation succeeds. A
				// kinematics evaluation failure leaves the previous tool position and orientation
				// in place.
				msToBeUpdated.ToolPointConfiguration.PositionCoordinates.MachineCoordinates = transformedPoint.PointCoordinates;
				msToBeUpdated.ToolPointConfiguration.Orientation = transformedPoint.Orientation;
			}
			catch (ExplicitKinematics.EvaluationException ee)
			{
				// Evaluation errors of the explicit kinematics are reported as ISOEC97 with line
				// number -1, because no ISO line is tied to this status refresh.
				throw new ISOException(ISOExceptionCode.ISOEC97, -1, ISOExceptionMessagesManager.GetMainMessageOf(ISOExceptionCode.ISOEC97), ee);
			}
		}

		// Axes coordinates getter.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Triple GetAxesCoordinates(OutfitSelectorValue currentOutfit)
		{
			double xAxisVal;
			try
			{
				// Each axis read is wrapped separately. Any failure aborts the whole position
				// read, so a Triple is never built with a missing coordinate.
				xAxisVal = ((AlbyConfigurationDevice<AlbyAxis>) variablesAndFunctions.CISOAxes[currentOutfit.HeadNumber].X).
					Device.Value;
			}
			catch (AlbyAxis.AxisPropertyAccessFailureException aapafe)
			{
				throw new AxesPositionAndOrientationRetrievalFailureException(aapafe);
			}
			double yAxisVal;
			try
			{
				yAxisVal = ((AlbyConfigurationDevice<AlbyAxis>) variablesAndFunctions.CISOAxes[currentOutfit.HeadNumber].Y).
					Device.Value;
			}
			catch (AlbyAxis.AxisPropertyAccessFailureException aapafe)
			{
				throw new AxesPositionAndOrientationRetrievalFailureException(aapafe);
			}
			double zAxisVal;
			try
			{
				zAxisVal = ((AlbyConfigurationDevice<AlbyAxis>) variablesAndFunctions.CISOAxes[currentOutfit.HeadNumber].Z).
					Device.Value;
			}
			catch (AlbyAxis.AxisPropertyAccessFailureException aapafe)
			{
				throw new AxesPositionAndOrientationRetrievalFailureException(aapafe);
			}

			return new Triple(xAxisVal, yAxisVal, zAxisVal);
		}

		// Tool orientation getter.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ToolOrientationData GetToolOrientation(OutfitSelectorValue currentOutfit)
		{
			double aAxisVal;
			try
			{
				// The first orientation value comes from the C axis and the second from B, in the
				// order ToolOrientationData expects them.
				aAxisVal = ((AlbyConfigurationDevice<AlbyAxis>) variablesAndFunctions.CISOAxes[currentOutfit.HeadNumber].C).
					Device.Value;
			}
			catch (AlbyAxis.AxisPropertyAccessFailureException aapafe)
			{
				throw new AxesPositionAndOrientationRetrievalFailureException(aapafe);
			}
			double bAxisVal;
			try
			{
				bAxisVal = ((AlbyConfigurationDevice<AlbyAxis>) variablesAndFunctions.CISOAxes[currentOutfit.HeadNumber].B).
					Device.Value;
			}
			catch (AlbyAxis.AxisPropertyAccessFailureException aapafe)
			{
				throw new AxesPositionAndOrientationRetrievalFailureException(aapafe);
			}

			return new ToolOrientationData(aAxisVal, bAxisVal);
		}

		// Registers values updating for the passed machine status.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateRegistersValues(MachineStatus msToBeUpdated)
		{
			// All registers are read into a temporary array first. If any read fails, the machine
			// status keeps all its old register values instead of a half-updated set.
			Double[] registersNewValues = new Double[msToBeUpdated.RegistersValues.Length];

			// The register count comes from the machine status array, so RegistersGPLVector must
			// have at least that many elements. The counter is UInt16, which limits the useful
			// length to 65535.
			for (System.UInt16 i = 0x0000; i < msToBeUpdated.RegistersValues.Length; ++i)
			{
				try
				{
					registersNewValues[i] = variablesAndFunctions.RegistersGPLVector[i].Value;
				}
				catch (VectorElement.VectorElementCOMAccessException vecae)
				{
					// The failing element index is carried in the exception so that the caller can
					// report which register could not be read.
					throw new VectorElementAccessFailureException(i, vecae);
				}
			}

			for (System.UInt16 i = 0x0000; i < msToBeUpdated.RegistersValues.Length; ++i)
			{
				msToBeUpdated.RegistersValues[i] = registersNewValues[i];
			}
		}



		// Manager of some FWManagedISOFlux safe initialization steps.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Boolean IstantiatePELRABEX(ISynchronizeInvoke externalEnvironment)
		{
			try
			{
				// Any failure while creating PELRABEX, including a missing file, is turned into
				// false. The caller then throws FWMISOFEC03 and the exception details are not
				// kept.
				this.pelraBex = new PELRABEX(moduleIndex, variablesAndFunctions.CExecMFunction, externalEnvironment);
			}
			catch (System.IO.FileNotFoundException)
			{
				return false;
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}



		#region Constructors and destructor

		/// <summary>
		/// Instantiates an ISOFlux object specifying the configuration, the references it must perform mandatory initialization
		/// procedures on, the program execution starting front against which it must check the instruction flux start and the
		/// ExecMacro function path.
		/// </summary>
		/// <param name="fwmISOFluxData">Data needed for ISOFlux initialization.</param>
		/// <param name="externalEnvironment">Synchronization environment of the controller events.</param>
		/// <param name="execTimerInterval">Execution timer interval.</param>
		/// <param name="txTimerInterval">Transmission timer interval.</param>
		/// <param name="compiledMacrosDebug">Whether the compiled macros are debugged.</param>
		/// <param name="instructionMacrosDebug">Whether the instruction macros are debugged.</param>
		/// <param name="rem_Server">Remoting server.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FWManagedISOFlux(FWMISOFluxData fwmISOFluxData, ISynchronizeInvoke externalEnvironment, Int32 execTimerInterval, Int32 txTimerInterval, Boolean compiledMacrosDebug, Boolean instructionMacrosDebug, Remoting_Server rem_Server) : base(fwmISOFluxData)
		{
			// Stores the ISOFlux-specific data.
			this.moduleIndex = fwmISOFluxData.Configuration.ModuleIndex;

			// Instantiates the FWManagedISOFlux.PELRABEX object connected to the ISOFW.
			if (!IstantiatePELRABEX(externalEnvironment))
				throw new FWManagedISOFluxException(FWManagedISOFluxExceptionCode.FWMISOFEC03,
					MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC03));

			// Instantiates the ISO selectors toolbar activations manager.
			this.mActivationsManager = new MActivationsManager(this.isocncVAICs.SelectorsToolbar,
				this.isocncVAICs.SelectorsToolbar2, this);

			// Instantiates the managed actuator for the static execution control interface.
			this.sssesActuator = new FWManagedSSSESActuator(fwmISOFluxData.IsocncSSSEMSButtons, pelraBex);
			// Subscribes to the static execution control interface actuator relevant events.
			sssesActuator.OperatingStateChanged += new OperatingStateChangeHandler(this.sssesActuator_OperatingStateChanged);
			sssesActuator.ExecutionModeChanged += this.sssesActuator_ExecutionModeChanged;

			// Instantiates the managed actuator for the MDI-related static execution interface.
			this.mdiSSESActuator = new FWManaged_MDIControl_SSSESActuator(
				this.isocncDSCs.MDIManager.SSESButtons);
			// Subscribes to the MDI-related static execution control interface actuator relevant events.
			mdiSSESActuator.OperatingStateChanged += new OperatingStateChangeHandler(this.mdiSSESActuator_OperatingStateChanged);
			mdiSSESActuator.ExecutionModeChanged += new ExecutionModeChangeHandler(this.mdiSSESActuator_ExecutionModeChanged);
			mdiSSESActuator.MDILinesUpdate += new MDISSESActuator.MDIIsoLinesUpdateHandler(this.mdiSSESActuator_MDILines);

			// Subscribes to the ISO paramtrics management events.
			this.isocncDSCs.ISOPar.UpdateOutfitCmd += new ISOCNC.Param.ISOOutfitPar.UpdateOutfitCmdEventHandler(this.ISOOutfitPar_UpdateOutfitCmd);
			this.isocncDSCs.ISOFileManager.ValidateISOFile += this.ISOFileManager_ValidateISOFile;

			// Initializes the ISOCNC.ISO.PELRABEX object.
			Boolean succeeded = (moduleConnected = this.albatros.Configuration.Modules[(System.UInt16) moduleIndex].Connected);
			if (!succeeded)
			{
				// PELRABEX is disposed before throwing, because no owner will call Dispose on an
				// object whose constructor failed.
				this.pelraBex.Dispose();
				throw new FWManagedISOFluxException(FWManagedISOFluxExceptionCode.FWMISOFEC02, MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC02));
			}
			try
			{
				// Transmits the ISO parametrics data to the ISO kinematic fundamental environment.
				if (!this.variablesAndFunctions.COutfitMatrixesSequence.TransmitOutfitMatrixesDataToAlbatros(
					this.isocncDSCs.ISOPar))
				{
					// FWMISOFEC01 means the outfit matrixes could not be sent to Albatros. Missing
					// or unconfigured parametrics are reported by the two more specific codes
					// below, and FWMISOFEC11 appends the offending element to its message.
					this.sssesActuator.Dispose();
					this.pelraBex.Dispose();
					throw new FWManagedISOFluxException(FWManagedISOFluxExceptionCode.FWMISOFEC01, MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC01));
				}
			}
			catch (CompilableOutfitMatrixesSequence.IsoParLackingException fe)
			{
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();
				throw new FWManagedISOFluxException(FWManagedISOFluxExceptionCode.FWMISOFEC04, MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC04), fe);
			}
			catch (CompilableOutfitMatrixesSequence.IsoParNotConfigured fe)
			{
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();
				throw new FWManagedISOFluxException(FWManagedISOFluxExceptionCode.FWMISOFEC11, MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC11) + fe.Element, fe);
			}

			// Instantiates the axes coordinates visualizer update manager.
			this.cvUpdater = new CoordinatesVisualizerUpdater(isocncVAICs.CoordinatesVisualizer,
				fwmISOFluxData.Configuration.AxesRecord[0x00],
				variablesAndFunctions.ISOAxesTargetCoords, rem_Server);

			// Creates the FValue parameter.
			_fValue = new FValue();

			// Tries to instantiate the ISOProcessor.
			try
			{
				// Any failure while building the processor is wrapped as IFEC02 with the original
				// as inner exception.
				this.processor = new FWManagedISOProcessor(this.isocncDSCs.ISOFileManager.ISOLines, this.isocncDSCs.ISOPar,
					this.variablesAndFunctions, fwmISOFluxData.StartingProcessingFrontMS,
					this.gplInstructionsFilesFolderPath,
					this.pelraBex.ISOFunction, execTimerInterval, txTimerInterval, compiledMacrosDebug, instructionMacrosDebug);
				// Two handlers are attached to EndPointChanged: this one updates the coordinates
				// visualizer, and processor_EndPointChanged below serves the base flux.
				this.processor.EndPointChanged += new PointChangeHandler(this.FwManIsoFlux_EndPointChanged);
				// PELRABEX uses the processor's GPL instruction dictionary, so this must follow a
				// successful processor construction.
				this.pelraBex.GPLInstDict = ((FWManagedISOProcessor) this.processor).GPLInstrDict;
			}
			catch (Exception e)
			{
				// Disposes of the objects created so far to undo the operations performed so far.
				cvUpdater.Dispose();
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();
				throw new ISOFluxException(ISOFluxExceptionCode.IFEC02, e);
			}

			// Subscribes to the ISOProcessor relevant events.
			((FWManagedISOProcessor) this.processor).FValueChanged += new FWManagedISOProcessor.FValueChangedEventHandler(this.FWManagedISOFlux_FValueChanged);
			((FWManagedISOProcessor) this.processor).ISOErrorComeAcross += new ISOErrorComeAcrossEventHandler(this.RealInterpolationISOFlux_ISOErrorComeAcross);
			((FWManagedISOProcessor) this.processor).ForceEnd += new GPLMacrosToFWSender.ForceEndEventHandler(this.FWManagedISOFlux_ForceEnd);
			((FWManagedISOProcessor) this.processor).ForceHold += new GPLMacrosToFWSender.ForceHoldEventHandler(this.FWManagedISOFlux_ForceHold);
			((FWManagedISOProcessor) this.processor).ForceStart += new GPLMacrosToFWSender.ForceStartEventHandler(FWManagedISOFlux_ForceStart);
			((FWManagedISOProcessor) this.processor).ReleaseMDIEndButton += new FWManagedISOProcessor.ReleaseMDIEndButtonHandler(this.FWManagedISOFlux_ReleaseMDIEndButton);
			((FWManagedISOProcessor) this.processor).UpdateOutfit += new FWManagedISOProcessor.UpdateOutfitEventHandler(this.FWManagedISOFlux_UpdateOutfit);
			((FWManagedISOProcessor) this.processor).ExecMacroID += new FWManagedISOProcessor.ExecMacroIndexEventHandler(this.FWManagedISOFlux_ExecMacroID);
			((FWManagedISOProcessor) this.processor).ExecISOLineID += new FWManagedISOProcessor.ExecISOLineIndexEventHandler(this.FWManagedISOFlux_ExecISOLineID);
			((FWManagedISOProcessor) this.processor).EndMDICommands += new FWManagedISOProcessor.EndMDICommandEventHandler(this.FWManagedISOFlux_EndMDICommands);
			((FWManagedISOProcessor) this.processor).UpdateParametric += new FWManagedISOProcessor.UpdateParametricEventHandler(this.FWManagedISOFlux_UpdateParametric);

			this.processor.OperatingStateChanged += new OperatingStateChangeHandler(this.processor_OperatingStateChanged);
			this.processor.ProcessedLineChanged += new LineChangeHandler(this.processor_ProcessedLineChanged);
			this.processor.EndPointChanged += new PointChangeHandler(this.processor_EndPointChanged);

			// Instantiates the machine status visualizer update manager.
			msvUpdater = new MachineStatusVisualizerUpdater(isocncVAICs.WorkingStatusVisualizer,
				variablesAndFunctions.RegistersGPLVector,
				variablesAndFunctions.MStatusGPLVector,
				variablesAndFunctions.OutfitStatusGPLVector, ((FWManagedISOProcessor) this.processor).CurrentExecutionISOInstructionEndFrontMS.Gs,
				variablesAndFunctions.SpindleSpeedISOVariable, this._fValue);

			// Listens to the local objects' events.
			msvUpdater.UpdateHeadConfig += new MachineStatusVisualizerUpdater.UpdateHeadConfigurationEventHandler(this.msvUpdater_UpdateHeadConfig);

			// Assignement of the remoting server to its crossing reference.
			this._remServerObj = rem_Server;

			// Initializes the machine status management (API).
			try
			{
				// The first status refresh runs at the end of construction, when every updater and
				// actuator it may touch already exists.
				this.UpdateMachineStatus(((FWManagedISOProcessor) this.processor).CurrentExecutionISOInstructionEndFrontMS, isocncDSCs.ISOPar);
			}
			catch (Kinematics.UnconfiguredHeadException uhe)
			{
				// Disposes of the objects created so far to undo the operations performed so far.
				msvUpdater.Dispose();
				this.processor.Dispose();
				cvUpdater.Dispose();
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();

				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC07), uhe);
			}
			catch (Kinematics.UnconfiguredToolHolderException uthe)
			{
				// Disposes of the objects created so far to undo the operations performed so far.
				msvUpdater.Dispose();
				this.processor.Dispose();
				cvUpdater.Dispose();
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();

				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC08), uthe);
			}
			catch (Kinematics.UnconfiguredToolException ute)
			{
				// Disposes of the objects created so far to undo the operations performed so far.
				msvUpdater.Dispose();
				this.processor.Dispose();
				cvUpdater.Dispose();
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();

				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC09), ute);
			}
			catch (Kinematics.UnconfiguredOutfitItemException uoie)
			{
				// Disposes of the objects created so far to undo the operations performed so far.
				msvUpdater.Dispose();
				this.processor.Dispose();
				cvUpdater.Dispose();
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();

				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC10), uoie);
			}
			catch (ISOException ie)
			{
				// Disposes of the objects created so far to undo the operations performed so far.
				msvUpdater.Dispose();
				this.processor.Dispose();
				cvUpdater.Dispose();
				this.sssesActuator.Dispose();
				this.pelraBex.Dispose();

				// ISO errors are rethrown as a new ISOException with the same code, line, message
				// and inner exception, after the disposal above.
				throw new ISOException(ie.Code, ie.LineNumber, ie.Message, ie.InnerException);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_UpdateParametric(System.Object sender,
			FWManagedISOProcessor.UpdateParametricEventArgs updEA)
		{
			// Updates the HeadsDataManager.
			this.isocncDSCs.ISOPar.UpdateHeadsDataManager(updEA.HeadMatrix);
			// Updates the head group data manager.
			this.isocncDSCs.ISOPar.UpdateHeadsDataManager(this.isocncDSCs.ISOPar.HeadsGroups);
			// Updates the ISO Params file.
			this.isocncDSCs.ISOPar.HeadsDataManager_SaveCmd();

			// Updates the ToolHoldersDataManager.
			this.isocncDSCs.ISOPar.UpdateToolHoldersDataManager(updEA.ToolHolderMatrix);
			// Updates the toolholder group data manager.
			this.isocncDSCs.ISOPar.UpdateToolHoldersDataManager(this.isocncDSCs.ISOPar.ToolHoldersGroups);
			// Updates the ISO Params file.
			this.isocncDSCs.ISOPar.ToolHoldersDataManger_SaveCmd();

			// Updates the ToolsDataManager.
			this.isocncDSCs.ISOPar.UpdateToolsDataManager(updEA.ToolMatrix);
			// Updates the tool group data manager.
			this.isocncDSCs.ISOPar.UpdateToolsDataManager(this.isocncDSCs.ISOPar.ToolsGroups);
			// Updates the ISO Params file.
			this.isocncDSCs.ISOPar.ToolsDataManager_SaveCmd();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void msvUpdater_UpdateHeadConfig(System.Object sender, MachineStatusVisualizerUpdater.UpdateHeadConfigurationEventArgs updEA)
		{
			// Validates the head index.
			if ((updEA.HeadNumber < this.variablesAndFunctions.CISOAxes.Count) &&
				(this.variablesAndFunctions.CISOAxes[updEA.HeadNumber] != null))
			{
				this.cvUpdater.UpdateAxesToVisualize(this.variablesAndFunctions.CISOAxes[updEA.HeadNumber]);
			}
		}







		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_EndMDICommands(System.Object sender, System.EventArgs endMDICommandsEA)
		{
			// Checks the current mode.
			if (processor.MDIExecutionMode == ExecutionMode.SingleBlock)
			{
				// Lifts the FW up into the hold state.
				((FWManagedISOProcessor) this.processor).UpdateFlag_MDICommandsEnded_PutMachineInHold(true);
				this.mdiSSESActuator.SetOperatingStateTo(ISOCNC.ISO.OperatingState.Hold);
			}
			else
			{
				// Checks the state in which we have been before the MDI play.
				if (this.machineStateBeforeMDIExecution.OpState == ISOCNC.ISO.OperatingState.Hold)
				{
					// Lifts the FW up into NOT_ORIGIN state.
					((FWManagedISOProcessor) this.processor).UpdateFlag_MDICommandsEnded_PutMachineInHold(true);
					this.mdiSSESActuator.SetOperatingStateTo(ISOCNC.ISO.OperatingState.PansToClamps);
					this.mdiSSESActuator.SetOperatingStateTo(ISOCNC.ISO.OperatingState.Unknown);
				}
				else if (this.machineStateBeforeMDIExecution.OpState == ISOCNC.ISO.OperatingState.PansToClamps
					|| this.machineStateBeforeMDIExecution.OpState == ISOCNC.ISO.OperatingState.Unknown)
				{
					// Tells the FW it is safe to proceed.
					((FWManagedISOProcessor) this.processor).UpdateFlag_MDICommandsEnded_PutMachineInHold(false);
					// Asks the firmware to press button 2, the ID given to the End actuator, after
					// clearing the hold flag.
					this.pelraBex.RequestPressureOf(2);
				}
				else
				{
					// Same End press, but the hold flag is left as it is.
					this.pelraBex.RequestPressureOf(2);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_ExecISOLineID(System.Object sender,
			FWManagedISOProcessor.NotifyExecISOLineIndexEventArgs execISOLineIndexEA)
		{
			// Updating the ISOLine-Index value into memory.
			this._remServerObj.UpdateRPC(execISOLineIndexEA.ExecISOLineIndex);
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_ExecMacroID(System.Object sender,
			FWManagedISOProcessor.NotifyExecMacroIndexEventArgs execMacroIndexEA)
		{
			((FWManagedSSSESActuator) this.sssesActuator).ExecutionMacroIndex = execMacroIndexEA.ExecMacroIndex;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_UpdateOutfit(System.Object sender,
			FWManagedISOProcessor.UpdateOutfitEventArgs updOutfitEA)
		{
			try
			{
				// Updates the machine state.
				this.UpdateMachineStatus(((FWManagedISOProcessor) this.processor).CurrentExecutionISOInstructionEndFrontMS, this.isocncDSCs.ISOPar);
			}
			catch (ISOException ie)
			{
				// The ISO error message is kept, but not the exception itself, since the inner
				// exception is null.
				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + ie.Message, null);
			}
			catch (Kinematics.UnconfiguredHeadException uhe)
			{
				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC07), uhe); }
			catch (Kinematics.UnconfiguredToolHolderException uthe)
			{
				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC08), uthe); }
			catch (Kinematics.UnconfiguredToolException ute)
			{
				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC09), ute);
			}
			catch (Kinematics.UnconfiguredOutfitItemException uoie)
			{
				throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC10), uoie);
			}

			// Has Albatros to be updated as well?
			if (updOutfitEA.UpdateAlbatrosOutfit)
			{
				// Updates the outfit global instances.
				if (!this.variablesAndFunctions.COutfitMatrixesSequence.TransmitOutfitMatrixesDataToAlbatros(
					this.isocncDSCs.ISOPar))
				{
					throw new UpdateOutfitException(MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC06) + ". " + MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC01), null);
				}
			}

			// Mark the instruction will not be re-launched upon its declined execution.
			((FWManagedISOProcessor) this.processor).OutfitUpdated = true;
		}



		// Local-object's finaliser call enforcer.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PreInitializeVisualizationAndInteractionComponents()
		{
			// Just calls the base-class implementation.
			base.PreInitializeVisualizationAndInteractionComponents();
		}

		#endregion

		/// <summary>
		/// Method to perform a selector function call.
		/// </summary>
		/// <param name="index">Selector index.</param>
		/// <param name="position">SpindleSelector position.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallSelectorExec(System.UInt16 index, System.UInt16 position)
		{
			// The selector call uses the processor's GPL instruction dictionary, so it is valid
			// only after the processor has been built.
			this.pelraBex.CallSelectorExec(index, position,
				((FWManagedISOProcessor) this.processor).GPLInstrDict, this.variablesAndFunctions.CSelectorExecFunction);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CallExecM(System.UInt16 mCode)
		{
			this.pelraBex.CallExecM(mCode, ((FWManagedISOProcessor) this.processor).GPLInstrDict,
				this.variablesAndFunctions.CExecMFunction);
		}

		/// <summary>
		/// Updates the passed machine status with the necessary data from the Albatros ALBY instance to
		/// which this object has been connected.
		/// Albatros must be ready to proceed and safely reads the data and stores it into the passed machine
		/// status.
		/// </summary>
		/// <param name="msToBeUpdated">Machine status to be updated with the data from Albatros.</param>
		/// <param name="isoPar">Parametrics.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateMachineStatus(MachineStatus msToBeUpdated, ISOOutfitPar isoPar)
		{
			// Updates the outfit indexes.
			try
			{
				// The outfit indexes are read first, because the tool position step selects axes
				// and kinematics by the head number just read.
				UpdateOutfitIndexes(msToBeUpdated);
			}
			catch (VectorElementAccessFailureException veafe)
			{
				// Outfit read failures are reported as MSDRFEC01 and register read failures as
				// MSDRFEC03. Errors from the position step are not wrapped here and propagate as
				// thrown.
				throw new MachineStatusDataRetrievalFailureException(MachineStatusDataRetrievalFailureExceptionCode.MSDRFEC01, veafe);
			}
			// Updates the tool configuration.
			UpdateToolPositionAndOrientation(msToBeUpdated, isoPar);

			// Updates the registers new values.
			try
			{
				UpdateRegistersValues(msToBeUpdated);
			}
			catch (VectorElementAccessFailureException veafe)
			{
				throw new MachineStatusDataRetrievalFailureException(MachineStatusDataRetrievalFailureExceptionCode.MSDRFEC03, veafe);
			}
		}



		/// <summary>
		/// The operating state the inner ISOProcessor is at.
		/// </summary>
		public override ISOCNC.ISO.OperatingState IsoProcessorOpState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.processor.OperatingState;
			}
		}



		/// <summary>
		/// Updates the number of MDI ISO lines to be elaborated.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="mdiEA">Event arguments.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mdiSSESActuator_MDILines(Object sender, System.EventArgs mdiEA)
		{
			// The MDI actuator is told how many MDI lines there are at each update request from
			// the MDI control.
			mdiSSESActuator.MDIIsoLines = (uint)isocncDSCs.MDIManager.ISOLines.Count;
		}

		// Forces the processor into END status.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceEndMDI_ServerMode()
		{
			// The three MDI server-mode calls go through the MDI actuator's own checks and return
			// its result.
			return this.mdiSSESActuator.ManageMDIEnd();
		}
		// Forces the processor into HOLD status.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceStopMDI_ServerMode()
		{
			return this.mdiSSESActuator.ManageMDIStop();
		}
		// Forces the processor into START status.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceStartMDI_ServerMode()
		{
			return this.mdiSSESActuator.ManageMDIStart();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceEnd_ServerMode()
		{
			// Checks whether the current operating mode is the "MDI mode".
			if (this.mdiExecutionMode)
			{
				// Tells the FW it is safe to proceed before requesting the end.
				((FWManagedISOProcessor) this.processor).UpdateFlag_MDICommandsEnded_PutMachineInHold(false);
				return ((FWManagedISOFlux.FWManagedSSSESActuator) this.sssesActuator).RequestEnd();
			}
			else
			{
				return ((FWManagedISOFlux.FWManagedSSSESActuator) this.sssesActuator).RequestEnd();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_ForceEnd(Object sender,
			GPLMacrosToFWSender.ForceEndEventArgs isoFEEA)
		{
			// The result of the end request is dropped, so a refused request leaves no trace here.
			this.ForceEnd_ServerMode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceHold_ServerMode()
		{
			return ((FWManagedISOFlux.FWManagedSSSESActuator) this.sssesActuator).RequestStop();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_ForceHold(Object sender,
			GPLMacrosToFWSender.ForceHoldEventArgs isoFHEA)
		{
			// Presses button 1, the ID of the Stop actuator, directly on the firmware. This skips
			// the transition checks that ForceHold_ServerMode applies through RequestStop.
			this.pelraBex.RequestPressureOf(1);
		}

		/// <summary>
		/// <para>Forces the processor into START status.</para>
		/// </summary>
		/// <returns>Whether the request has been granted by the embedded FW.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceStart_ServerMode()
		{
			// Due to the request method semantics, the FW scope note can just be mimiced.
			return ((FWManagedISOFlux.FWManagedSSSESActuator) this.sssesActuator).RequestStart();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_ForceStart(object sender,
			GPLMacrosToFWSender.ForceStartEventArgs isoFSEA)
		{
			this.ForceStart_ServerMode();
		}

		/// <summary>
		/// Forces the processor into SETPOINT status.
		/// </summary>
		/// <returns>Whether the request has been granted by the embedded FW.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Boolean ForceSetPoint_ServerMode()
		{
			// A set point request is checked against the Run_Exec rules before being sent to the
			// firmware.
			return ((FWManagedISOFlux.FWManagedSSSESActuator) this.sssesActuator).RequestSetPoint();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_ReleaseMDIEndButton()
		{
			// The MDI state returns through PansToClamps to Unknown, the path the MDI table
			// allows.
			this.mdiSSESActuator.SetOperatingStateTo(ISOCNC.ISO.OperatingState.PansToClamps);
			this.mdiSSESActuator.SetOperatingStateTo(ISOCNC.ISO.OperatingState.Unknown);
		}

		// Manages the "an ISO error came across" event.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RealInterpolationISOFlux_ISOErrorComeAcross(Object sender, ISOErrorComeAcrossEventArgs isoECAEA)
		{
			// With no subscriber the ISO error is dropped at this level.
			if (isoErrorComeAcross != null)
			{
				isoErrorComeAcross(this, isoECAEA);
			}
		}

		// Event regarding the occurred severe errors event.
		private event ISOErrorComeAcrossEventHandler isoErrorComeAcross;
		public event ISOErrorComeAcrossEventHandler ISOErrorComeAcross
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				isoErrorComeAcross += value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				isoErrorComeAcross -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FWManagedISOFlux_FValueChanged(System.Object sender, double fVal)
		{
			// The FValue keeper filters changes of 0.0001 or less before notifying the status
			// visualizer.
			this._fValue.Value = fVal;
		}

		/// <summary>
		/// Object disposal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
			// The order matches the undo sequence in the constructor: updaters and processor
			// first, then the actuator, and PELRABEX last, because the actuator unhooks itself
			// from it.
			this.isocncDSCs.ISOPar.UpdateOutfitCmd -= new ISOCNC.Param.ISOOutfitPar.UpdateOutfitCmdEventHandler(this.ISOOutfitPar_UpdateOutfitCmd);
			this.isocncDSCs.ISOFileManager.ValidateISOFile -= this.ISOFileManager_ValidateISOFile;
			msvUpdater.Dispose();
			this.processor.Dispose();
			cvUpdater.Dispose();
			this.mdiSSESActuator.Dispose();
			this.sssesActuator.Dispose();
			this.pelraBex.Dispose();
		}

		#region CvUpdater updaters

		// Updates the current end point.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FwManIsoFlux_EndPointChanged(Object sender, PointChangeEventArgs lcEA)
		{
			cvUpdater.EndPoint = lcEA.NewPoint;
		}

		#endregion

		#region Flux events service routines

		// Manages the event of ""outfit data updated"".
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ISOOutfitPar_UpdateOutfitCmd(ISOCNC.Param.ISOOutfitPar.ParametricType paramType)
		{
			// Updates the outfit global instances.
			if (!this.variablesAndFunctions.COutfitMatrixesSequence.TransmitOutfitMatrixesDataToAlbatros(
				this.isocncDSCs.ISOPar))
			{
				// A failed send of the outfit data is raised from the event handler back to the
				// code that triggered the parametrics update.
				throw new FWManagedISOFluxException(FWManagedISOFluxExceptionCode.FWMISOFEC01, MessagesResourceManager.GetMessageOf(MessagesCodes.FWMISOFEC01));
			}
		}

		/// <summary>
		/// Manages iso File validation for PressureISOCNC using ISOFW embedded controller .
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ISOFileManager_ValidateISOFile(object sender, EventArgs ea)
		{
			// Validation runs only when the processor is in Unknown. In any other state the
			// request is ignored without a message.
			Boolean isoOperatingState =
						IsoProcessorOpState == ISOCNC.ISO.OperatingState.Unknown;
			if (isoOperatingState)
			{
				// The buttons stay disabled while validation runs, so that no execution can be
				// started on the file being checked.
				sssesActuator.EnableOrDisableButtons(false, false, false, true, false, false);
				mdiSSESActuator.EnableOrDisableButtons(false, false, false, false);
				String isoValidationMessage = "";
				Boolean isValidateOk = false;

				try
				{
					// On failure the validation method fills isoValidationMessage. On success the
					// message is replaced with the localized OK text.
					isValidateOk = ((FWManagedISOProcessor) this.processor).ValidateISOProgram(out isoValidationMessage);
					if (isValidateOk)
					{
						isoValidationMessage = MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidationOK);
					}
				}
				catch
				{
					// The buttons are restored before rethrowing. The original exception is
					// replaced by a generic localized validation error.
					sssesActuator.EnableOrDisableButtons(true, true, true, true, true, true);
					mdiSSESActuator.EnableOrDisableButtons(true, false, false, true);
					throw new System.Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidationError));
				}
				sssesActuator.EnableOrDisableButtons(true, true, true, true, true, true);
				mdiSSESActuator.EnableOrDisableButtons(true, false, false, true);
				String messageBoxCaption = MessagesResourceManager.GetMessageOf(MessagesCodes.isoValidation);
				RCPMessageBox isoValidationMessageBox = new RCPMessageBox(
					isoValidationMessage,
					messageBoxCaption,
					MessageBoxButtons.OK);
				// The result is shown modally only after the buttons are enabled again.
				isoValidationMessageBox.ShowDialog();
			}
		}

		#endregion
	}
}
