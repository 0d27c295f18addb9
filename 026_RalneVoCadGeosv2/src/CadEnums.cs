namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Unit of an angle. Every routine converts through CadGeo.GeoAngle, whose switch knows
	/// degrees, radians and tangents. A name used by other files for the same unit is an alias of
	/// the same value (degrees are the default, value 0).
	/// </summary>
	public enum CAD_ANGLE
	{
		AG_DEGREE = 0,
		AG_RADIAN = 1,
		AG_TANG = 2,

		// aliases: degrees (CadPnt, ECVM3d: rotate_at_origin takes degrees; callers: DXF group-50
		// angles, GDI DrawArc angles, machine axis angles B/C)
		AG_DEG = AG_DEGREE,
		GRADE = AG_DEGREE,
		DEG = AG_DEGREE,
		_DEG = AG_DEGREE,
		DEGREE = AG_DEGREE,
		Degree = AG_DEGREE,
		DEGREE360 = AG_DEGREE,
		ANGLE_DEG = AG_DEGREE,
		ANGLE_DEGREE = AG_DEGREE,
		ANGLE_DEF = AG_DEGREE,
		ANGLE_3D = AG_DEGREE,
		ANGLE_IN_DEG_POSITIVE = AG_DEGREE,
		GON_360 = AG_DEGREE,
		CAD_ANGLE_DEG = AG_DEGREE,
		CAD_ANGLE_DEGREE = AG_DEGREE,
		CAD_ANG_DEG = AG_DEGREE,
		CAD_ANGLE_LNT = AG_DEGREE,
		CAD_ANGLE_XYrad = AG_DEGREE,
		SEXADECIMAL = AG_DEGREE,
		ALFA = AG_DEGREE,
		cad_ang_minor = AG_DEGREE,
		ANGLE_SIGNED = AG_DEGREE,
		// 035's names: degrees for GDI arcs (ANG_DARAD), positive degrees, degrees from the X axis
		ANG_DARAD = AG_DEGREE,
		KEEPPOS = AG_DEGREE,
		PosOx = AG_DEGREE,

		// aliases: radians
		CAD_ANGLE_RAD = AG_RADIAN,
		RAD = AG_RADIAN,
		Radian = AG_RADIAN,
		ANGLE_RADIAN = AG_RADIAN,
		ANGLE_RADIANT = AG_RADIAN,
		DECIMAL = AG_RADIAN,
		BETA = AG_RADIAN,
		// the CAD program's (035) names: degrees for drawing and rotating, radians for RAD_0
		MAIN = AG_DEGREE, ANG_ASSOLUTO = AG_DEGREE, ANGLE_OMEGA = AG_DEGREE, RAD_0 = AG_RADIAN,
		ANGLE_RAD = AG_RADIAN,
	}

	/// <summary>
	/// Outcome of a geometric resolution. RESOL_NOK is 0: callers start from 0 as "no result".
	/// </summary>
	public enum CAD_RESOLTYPE
	{
		RESOL_NOK = 0,
		RESOL_ON = 1,
		RESOL_ON_FIRST = 2,
		RESOL_ON_SECOND = 3,
		RESOL_OUT = 4,

		// aliases
		NO = RESOL_NOK,
		NONE = RESOL_NOK,
		CAD_RESOLTYPE_NONE = RESOL_NOK,
		CONFIRMED = RESOL_ON,
		TWOPOINT = RESOL_ON,
		// 056: GeoInGeometries found no crossing, the outline lies wholly on one side
		ALL = RESOL_OUT,
	}

	/// <summary>
	/// Projection plane. CadLibrary.raggio_fresa accepts a plane code 0..3, one per member.
	/// PL_XYZ is the free 3D space.
	/// </summary>
	public enum CAD_PLANE
	{
		PL_XY = 0,
		PL_YZ = 1,
		PL_ZX = 2,
		PL_XYZ = 3,

		// aliases: the XY plane
		CAD_PLANE_XY = PL_XY,
		PN_XY = PL_XY,
		XY_PLAN = PL_XY,
		XY = PL_XY,
		PLXY = PL_XY,
		BaseXY = PL_XY,
		PLANE_XY = PL_XY,
		XY_PLANE = PL_XY,
		CAD_XY_PLANE = PL_XY,
		PLANE2D = PL_XY,
		CAD_PIANOXY = PL_XY,
		PLN_XY = PL_XY,
		_PLN_XY = PL_XY,
		XY_PLN = PL_XY,
		X_Y = PL_XY,
		ENG_2DXY = PL_XY,
		// aliases: the ZX plane
		PLANE_ZX = PL_ZX,
		XZ = PL_ZX,
		// aliases: the free 3D space (CadArcSp measures world distances under CAD_PLANE_YX; FaceSet
		// answers PL_XYZ for a generic plane, which 056 tests as Generic / CAD_PLANE_NONE)
		CAD_PLANE_YX = PL_XYZ,
		CAD_PLANE_XYZ = PL_XYZ,
		XYZ = PL_XYZ,
		PLANE3D = PL_XYZ,
		TP_XYZ = PL_XYZ,
		Generic = PL_XYZ,
		CAD_PLANE_NONE = PL_XYZ,
		cad_pl_chg = PL_XYZ,
		NO_PNL = PL_XYZ,
		PLANE_FREE = PL_XYZ, // the CAD program's (035) name: distances in space
	}

	/// <summary>
	/// Result of a tool-radius compensation. INTERSEZIONE is 0: CadCorr tests (short)nRet == 0 for
	/// it, and 057 tests it as RFOK.
	/// </summary>
	public enum CAD_RFRET
	{
		INTERSEZIONE = 0,
		RACCORDO = 1,
		NON_LAVORO = 2,
		NOK_RAGGIO1 = 3,
		NOK_RAGGIO2 = 4,
		NOK_TIPO = 5,
		PUNTI_COINC12 = 6,
		PUNTI_COINC23 = 7,
		PUNTI_COINC123 = 8,
		RAGGIO_NULLO = 9,

		RFOK = INTERSEZIONE,
	}

	/// <summary>
	/// Element type of a compensation row: the row codes 10 (line), 11 (clockwise arc) and 12
	/// (anticlockwise arc) are cast to it.
	/// </summary>
	public enum CAD_TIPO : short
	{
		RF_LINEARE = 10,
		RF_CIRC_OR = 11,
		RF_CIRC_AO = 12,

		// The same types under the names 061's path elements use.
		TIPO_SEGM_LIN = RF_LINEARE,
		TIPO_SEGM_AOR = RF_CIRC_OR,
		TIPO_SEGM_AOT = RF_CIRC_AO,
	}

	/// <summary>
	/// Side of the tool-radius compensation (057 maps its code 1 to the left side).
	/// </summary>
	public enum CAD_SIDE
	{
		LEFT = 1,
		RIGHT = 2,

		SIDELEFT = LEFT,
		SIDERIGHT = RIGHT,
	}

	/// <summary>
	/// Kind of text accepted by CadStr.TestValidChar / TestValidString.
	/// </summary>
	public enum CAD_DATASTR
	{
		DATA_NUM = 0,
		DATA_ALFANUM = 1,
		DATA_STRING = 2,
		// 079's names: integers, names of works and parameters, standard text.
		DATASTR_Int = DATA_NUM,
		CAD_DATASTR_LAVNAME = DATA_ALFANUM,
		CAD_DATASTR_PARNAME = DATA_ALFANUM,
		CAD_DATASTR_LAVSTD = DATA_STRING,
		// 035's names: codes, names and file names without spaces; descriptions and free text.
		CAD_DATACOD = DATA_ALFANUM, NAME = DATA_ALFANUM, LTR_DIG = DATA_ALFANUM, DATASTR_PAR = DATA_ALFANUM,
		DATACSTFILE = DATA_ALFANUM, STR_NORMAL = DATA_ALFANUM, IDCONCAT_SIDE = DATA_ALFANUM,
		CAD_DATASTR = DATA_STRING, DATASTR_STRING = DATA_STRING, DESCR = DATA_STRING, STR_NORMALTEST0 = DATA_STRING,
	}

	/// <summary>
	/// Turning sense: CL_NOROT clockwise (arc sr 0), CL_ANTIROT anticlockwise (arc sr 1).
	/// </summary>
	public enum CL_ROT : short
	{
		CL_NOROT = 0,
		CL_ANTIROT = 1,
	}

	/// <summary>
	/// Segment type in column 0 of the matrices CadPoli builds: the same row codes 10/11/12 that
	/// 035 and 056 read back (11 arc with sr 0, 12 arc with sr 1).
	/// </summary>
	public enum CL_ENTITA : short
	{
		CL_LINE = 10,
		CL_ARC = 11,
		CL_ARCROT = 12,
	}

	/// <summary>
	/// CAD_CONICA.tipo: the constructor with a point count makes an ellipse (0), the one with a
	/// radius an oval (1).
	/// </summary>
	public enum CL_ARCCONICA : short
	{
		CON_ELLIPSE = 0,
		CON_OVAL = 1,
	}

	/// <summary>
	/// Row type of a geometry matrix (column 0): 10 line, 11 arc with sr 0, 12 arc with sr 1
	/// (the codes 056 writes), 13 conic. ReadFileToMat maps the file codes 1, 2, 3 onto them.
	/// </summary>
	public enum _WTYPES : short
	{
		W_LINE = 10,
		W_ARC3PIDEG = 11,
		W_ARC3PIRAD = 12,
		W_CONIC = 13,
	}

	/// <summary>
	/// Parametric 3D line: x = xo + dx·t, y = yo + dy·t, z = zo + dz·t (filled by tg_set_ple_3d).
	/// </summary>
	internal struct CAD_PM_LINE_3D
	{
		public double xo;
		public double dx;
		public double yo;
		public double dy;
		public double zo;
		public double dz;
	}

	/// <summary>
	/// Spherical coordinates (tg_recttospher): radius rho, angles theta and phi in radians.
	/// </summary>
	internal struct CAD_SPHERCOORD
	{
		public double rho;
		public double theta;
		public double phi;
	}

	/// <summary>
	/// Column counts a geometry matrix may have (ReadFileToMat: "_PTS_XYZ = 3, _PTS_XYTYPE = 5,
	/// _PTS_COMPLETE = 6"): x,y / x,y,z / type,x,y,cx,cy / type,x,y,z,cx,cy.
	/// </summary>
	internal static class CadConstants
	{
		internal const int _PTS_2D = 2;
		internal const int _PTS_3D = 3;
		internal const int _PTS_XYTYPE = 5;
		internal const int _PTS_COMPLETE = 6;
	}
}
