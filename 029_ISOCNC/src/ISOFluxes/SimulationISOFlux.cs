namespace ISOCNC.ISOFluxes
{
	#region Using-Direktiven
	using System.Windows.Forms;

	using ISOCNC.ISO;

	#endregion Using-Direktiven
	
	/// <summary>
	/// SimulationISOFlux.
	/// </summary>
	internal sealed class SimulationISOFlux : ISOFlux
	{	
		#region Konstruktoren / Destruktor

		/// <summary>
		/// Initializes a new instance of the <see cref="SimulationISOFlux" /> class.
		/// </summary>
		/// <param name="isoFluxData">The iso flux data.</param>
		internal SimulationISOFlux(ISOFlux.ISOFluxData isoFluxData) : base(isoFluxData)
		{
			// Creates the simulated actuator over the form's start/stop buttons in place of a
			// hardware one, so this flux can run without a machine attached.
			this.sssesActuator = new SimulationSSSESActuator(isoFluxData.IsocncSSSEMSButtons);

			// Subscribes only after the actuator exists; state changes raised while the actuator
			// constructs itself are therefore not received here.
			this.sssesActuator.OperatingStateChanged += new OperatingStateChangeHandler(sssesActuator_OperatingStateChanged);
		}
		#endregion Konstruktoren / Destruktor

		/// <summary>
		/// Class SimulationSSSESActuator
		/// </summary>
		internal class SimulationSSSESActuator : SSSESActuator
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="SimulationSSSESActuator" /> class.
			/// </summary>
			/// <param name="ssseButtons">The SSSE buttons.</param>
			internal SimulationSSSESActuator(ISOCNCForm.SSSESButtons ssseButtons) : base(ssseButtons)
			{
			}

			/// <summary>
			/// A simulation moves nothing, so every run button stays available.
			/// </summary>
			protected override void SetButtonsEnableStates()
			{
				sssesButtons.SetPoint.Enabled = true;
				sssesButtons.Start.Enabled = true;
				sssesButtons.Stop.Enabled = true;
				sssesButtons.End.Enabled = true;
				sssesButtons.Step.Enabled = true;
			}
		}
	}
}
