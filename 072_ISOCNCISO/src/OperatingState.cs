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
		InSetPoint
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
