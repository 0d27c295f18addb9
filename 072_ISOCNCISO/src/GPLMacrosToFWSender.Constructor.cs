using CNCTPA;
using RalneVo.Base;
using RalneVo.Base.Timers;

namespace ISOCNC.ISO
{
	public sealed partial class GPLMacrosToFWSender
	{
		/// <summary>
		/// The consumer that compiles the processor's actions to GPL macros (dictionary read from
		/// gplInstructionsFolder) and feeds them to the module's endless GPL function, with the
		/// transmission and execution timers at their default intervals.
		/// </summary>
		internal GPLMacrosToFWSender(FWManagedISOProcessor iso, string gplInstructionsFolder, NeverEndingGPLFunction function,
			int mdiRestoreLine, int functionStartIndex, bool mdiModeEnabled,
			StreamWriterExtended isoActivityTrackingSW, bool createIsoActivityTrackingSW, StreamWriterExtended macroActivityTrackingSW)
			: base(iso.ActionsPipe, gplInstructionsFolder, false, null)
		{
			this.iso = iso;
			this._nlgplf = function;
			this.mdiModeEnabled = mdiModeEnabled;
			this.swt = macroActivityTrackingSW;
			this.innerCompilation = false;
			this.executionMacroIndex = uint.MaxValue;
			this.compiledByteStreamsPipe = new CompiledByteStreamsPipe(this.gplMacrosPipe);

			this.ISOTransmissionTimer = new WFTimerEx();
			this.iSOTransmissionTimerInterval = ISOFunctionTransmissionTimerIntervalDefault;
			this.ISOTransmissionTimer.Interval = this.iSOTransmissionTimerInterval;
			this.ISOTransmissionTimer.Tick += new WFTimerEx.TickEventHandler(this.ISOFunctionTransmissionTimerWF_Elapsed);

			this.ISOExecutionTimer = new WFTimerEx();
			this.iSOExecutionTimerInterval = ISOFunctionExecutionTimerIntervalDefault;
			this.ISOExecutionTimer.Interval = this.iSOExecutionTimerInterval;
			this.ISOExecutionTimer.Tick += new WFTimerEx.TickEventHandler(this.executionTimerWF_Elapsed);

			if (function != null)
				function.Disappeared += new System.EventHandler(this.nlgplf_Disappeared);
		}
	}
}
