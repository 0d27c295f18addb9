using ISOCNC.ISO;

namespace ISOCNC.ISOFluxes
{
	/// <summary>Raised by a run-buttons actuator when its execution mode changes.</summary>
	public delegate void ExecutionModeChangeHandler(object sender, ExecutionModeChangeEventArgs e);
}
