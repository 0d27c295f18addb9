namespace RalneVo.Base {
	////////////////////////////////////////////////////////////
	// enumerato Operand.
	// Specifica i codici degli operandi possibili per la definizione di una espressione
	// operativa base (single stage).
	// Il codice degli operatori singoli è 256 + codice ASCII del simbolo,
	// quello degli operatori doppi è 512 + codice ASCII del simbolo.

	public enum Operand {
		Null						= 0,		// valore di default
		OperandoSingolo				= 1,

		/// <summary>
		/// Single operator code: '~' is ASCII 126, and 256 + 126 = 382.
		/// </summary>
		CambioSegno					= 382,		//'~'
		Radice						= 374,		//'v'
		Seno						= 371,		//'s'
		Coseno						= 355,		//'c'
		Tangente					= 372,		//'t'
		Arcoseno					= 339,		//'S'
		Arcocoseno					= 323,		//'C'
		Arcotangente				= 340,		//'T'
		Assoluto					= 353,		//'a';
		Arrotonda					= 370,		//'r';
		Tronca						= 291,		//'#'

		LogE						= 366, 		//'n';
		Log10						= 364, 		//'l';
		Esponenziale				= 357,		//'e';

		OperandoDoppio  			= 512,
		/// <summary>
		/// Double operator code: '+' is ASCII 43, and 512 + 43 = 555.
		/// </summary>
		Somma						= 555,		//'+';
		Sottrazione					= 557,		//'-';
		Moltiplicazione				= 554,		//'*';
		Divisione					= 559,		//'/';
		Modulo						= 549,		//'%'
		/// <summary>
		/// '^' is ASCII 94, and 512 + 94 = 606.
		/// </summary>
		Potenza						= 606,		//'^';
	}

	////////////////////////////////////////////////////////////
	// enumerato RotaryAxisMeasurementUnit.
	// da utilizzare per ogni asse rotativo per la cui misurazione sia richiesta una unità
	// alternativa ai gradi (ad esempio giri/secondo ecc.)
	public enum RotaryAxisMeasurementUnit {
		Degrees		= 0,    // misura standard è il grado
		Turns		= 1,    // giri - per future implementazioni
	}


	////////////////////////////////////////////////////////////
	// LinearUnitsSystem.
	// enumerativo specificante un sistema di unità di misura lineari.
	public enum LinearUnitsSystem {
		SI		=		0,				// sistema di unità SI: micron, mm, metri
		Anglo	=		1,				// sistema di unità inglese: thou, inches, feet
		// the names other versions of the suite use for the same two systems
		millimeters = SI, Millimeter = SI, Millimetric = SI, LUS_MM = SI,
		inches = Anglo, Inch = Anglo, INCH = Anglo, INCHES = Anglo, Imperial = Anglo, ENGLISH = Anglo, LUS_INCH = Anglo,
	}

	////////////////////////////////////////////////////////////
	// enumerato RotationDirection.
	// SENSI + e -
	public enum RotationDirection {
		/// <summary>
		/// CCW is 0, so default(RotationDirection) is counter-clockwise.
		/// </summary>
		CCW,				// +, antiorario
		CW,					// -, orario
	}

	////////////////////////////////////////////////////////////
	// enumerato UsageMode.
	// Definisce due modi di impiego della macchina, ai fini della acquisizione / non acquisizione dei 
	// dati di produzione.
	public enum UsageMode {
		/// <summary>
		/// Machine is 0, so an uninitialised UsageMode means Machine.
		/// </summary>
		Machine		= +0,
		Office		= +1,
		// names the ISO operator controls (011, 046) use for the same two uses
		Default		= Machine,
		Touch		= Machine,
		Bound		= Machine,
		Free		= Office,
		Desktop		= Office,
		Designer	= Office,
	}
}
