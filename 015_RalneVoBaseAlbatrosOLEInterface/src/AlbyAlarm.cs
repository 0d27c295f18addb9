namespace RalneVo.Base.AlbatrosOLEInterface
{
    /// <summary>
    /// Defines the type of an alarm
    /// </summary>
    public enum AlbyAlarmType
    {
	/// Message
	Message,
	/// Cycle error
	CycleError,
	/// System error
	SystemError,
	// names of the other version that the ISO operator controls (046) use
	Generic = Message,
	message = Message,
	systemError = SystemError
    }

    /// <summary>
    /// Defines the kind of a configuration variable
    /// </summary>
    public enum VariableConfigurationKind
    {
	/// <summary>
	/// Listed in declaration order, so Module is 0, Group is 1 and Library is 2.
	/// </summary>
	Module,
	Group,
	Library
    }
}
