namespace ISOCNC.ISO
{
	/// <summary>The operating state of an ISO processor and of its actions consumer.</summary>
	public enum OperatingState
	{
		Unspecified,
		Running,
		Hold,
		Pending,
		Arrested,
		InSetPoint,
		// The names of other versions (029's fluxes and window), on the values they mean there.
		Unknown = Unspecified, Wait_Start = Running, Run_Exec = InSetPoint, CmdPending = Pending, PansToClamps = Arrested,
		Normal = Running, Feed = Hold, SendingData = Arrested, Other = InSetPoint,
		isoReady = Unspecified, isoPaused = Running, isoHoldOnCycle = Hold, isoSpindleOnWithoutMovements = Pending, isoBusy = Arrested, isoMDI = InSetPoint,
		OPSTATE_RST = Unspecified, OPSTATE_ST = Running, OPSTATE_HLD = Hold, OPSTATE_MDIST = Pending, OPSTATE_REF = Arrested, OPSTATE_SETP = InSetPoint,
		Ready = Unspecified, Stopped = Unspecified, Initial = Unspecified
	}

	public delegate void OperatingStateChangeHandler(object sender, OperatingStateChangeEventArgs e);

	public delegate void LineChangeHandler(object sender, LineChangeEventArgs e);

	public delegate void PointChangeHandler(object sender, PointChangeEventArgs e);

	/// <summary>A processor whose run can be started, held, stopped and ended.</summary>
	public interface IInterruptible
	{
		void Start();
		void Pending();
		void Stop();
		void End();
	}
}
