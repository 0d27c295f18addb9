namespace RalneVo.Base.AccessLevelManagement {
	/// <summary>
	/// User is 0, so default(AccessLevel) is the lowest level listed.
	/// </summary>
	public enum AccessLevel {
		User		=	0,			// accesso user level (processo JOB)
		Service		=	1,			// accesso service level (processo JOB)
		Manufacturer=	2,			// accesso costruttore (processo TC)
		Prinefen			=	3,			// accesso assistenza PRINEFEN (processo TC)
		// names of the other version that the ISO operator program (029) uses
		CustomerAccount	=	User,
		MaintenanceAccount	=	Service,
		ConstructorAccount	=	Manufacturer,
		PETRAConstructorAccount	=	Prinefen,
		Protected	=	Service,
		Factory	=	Manufacturer,
		Configurator	=	Prinefen,
		// names of the other version that the ISO operator controls (046) use
		OPERATOR	=	User,
		SUBSUPER	=	Service,
		MACHINE_TOOLS_MANUFACTURER	=	Manufacturer,
		MODEL_BUILDER	=	Prinefen,
	}
}
