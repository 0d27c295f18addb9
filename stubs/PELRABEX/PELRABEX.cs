// Stand-in for the controller library PELRABEX: the control panel of an NC module and its ISO
// function, as the operator program (029) drives them. No controller is here: the panel answers a
// button request by telling its listeners the button changed as asked, and the M and selector calls
// become FCALL macros put into the module's endless GPL function (CNCTPA stand-in in 072).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CNCTPA;
using ISOCNC.ISO;
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	public sealed class PELRABEX : IDisposable
	{
		public enum ButtonState { Pressed, Released }

		public sealed class ButtonStateChangeRequestEventArgs : EventArgs
		{
			public ButtonStateChangeRequestEventArgs(int buttonID, ButtonState newButtonState)
			{
				this.ButtonID = buttonID;
				this.NewButtonState = newButtonState;
			}

			public int ButtonID { get; private set; }

			public ButtonState NewButtonState { get; private set; }
		}

		public delegate void ButtonStateChangeEventHandler(object sender, ButtonStateChangeRequestEventArgs e);

		private readonly ISynchronizeInvoke externalEnvironment;
		private readonly CompilableFunction execMFunction;
		private readonly NeverEndingGPLFunction isoFunction;

		public PELRABEX(ModuleIndex moduleIndex, CompilableFunction execMFunction, ISynchronizeInvoke externalEnvironment)
		{
			this.execMFunction = execMFunction;
			this.externalEnvironment = externalEnvironment;
			this.isoFunction = new NeverEndingGPLFunction((ushort)moduleIndex);
		}

		/// <summary>Raised when the GPL side changes the state of a panel button.</summary>
		public event ButtonStateChangeEventHandler ButtonStateChangeRequestedByGPL;

		/// <summary>The module's endless GPL function that ISO programs are fed into.</summary>
		public NeverEndingGPLFunction ISOFunction { get { return this.isoFunction; } }

		/// <summary>The GPL instructions dictionary the calls are compiled with.</summary>
		public GPLMacrosDictionary GPLInstDict { get; set; }

		public bool RequestPressureOf(int buttonID)
		{
			this.Raise(new ButtonStateChangeRequestEventArgs(buttonID, ButtonState.Pressed));
			return true;
		}

		public bool RequestReleaseOf(int buttonID)
		{
			this.Raise(new ButtonStateChangeRequestEventArgs(buttonID, ButtonState.Released));
			return true;
		}

		private void Raise(ButtonStateChangeRequestEventArgs e)
		{
			ButtonStateChangeEventHandler handler = this.ButtonStateChangeRequestedByGPL;
			if (handler == null)
				return;
			if (this.externalEnvironment != null && this.externalEnvironment.InvokeRequired)
				this.externalEnvironment.Invoke(handler, new object[] { this, e });
			else
				handler(this, e);
		}

		/// <summary>Runs an M code: an FCALL of the ExecM function with the code, put into the ISO function.</summary>
		public void CallExecM(ushort mCode, GPLMacrosDictionary dictionary, CompilableFunction execMFunction)
		{
			this.Call(dictionary, execMFunction ?? this.execMFunction, new CompilableInt32(mCode));
		}

		/// <summary>Runs a selector position: an FCALL of the selector function with index and position.</summary>
		public void CallSelectorExec(ushort index, ushort position, GPLMacrosDictionary dictionary, CompilableFunction selectorExecFunction)
		{
			this.Call(dictionary, selectorExecFunction, new CompilableInt32(index), new CompilableInt32(position));
		}

		private void Call(GPLMacrosDictionary dictionary, CompilableFunction function, params ICompilable[] arguments)
		{
			FCALL call = new FCALL(dictionary ?? this.GPLInstDict, GPLMacro.GPLMacroLocation.NOGPLML, null, function, arguments);
			ushort added;
			this.isoFunction.AddMacrosToFunctionHead(false, null, new MultipleMacrosCompiledBlock(new List<CompiledMacro> { new CompiledMacro(call) }), out added);
		}

		public void Dispose()
		{
			this.isoFunction.Dispose();
		}
	}
}
