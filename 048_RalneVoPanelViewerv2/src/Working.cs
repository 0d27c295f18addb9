namespace RalneVo.PanelViewer.v2
{
	/// <summary>
	/// One machining on a face of the panel: its face, keys (primaryKey groups the operations of
	/// one work, secondaryKey -1 marks a reference), start point (quota1), tool diameter, the kind
	/// flags the views colour it by, and the display lists each view builds for it (glList for the
	/// general view, glList2 for the single-face view, glList3 for the 3D view).
	/// </summary>
	public class Working
	{
		public int faccia;
		public int primaryKey;
		public int secondaryKey;
		public bool construction;
		public bool rapid;
		public bool toDel;
		public double[] quota1 = new double[3];
		public double diameter;
		public uint glList, glList2, glList3;

		public Working(int faccia, double x, double y, double z, double diameter, int primaryKey, int secondaryKey, bool construction)
		{
			this.faccia = faccia;
			this.quota1[0] = x;
			this.quota1[1] = y;
			this.quota1[2] = z;
			this.diameter = diameter;
			this.primaryKey = primaryKey;
			this.secondaryKey = secondaryKey;
			this.construction = construction;
		}
	}

	/// <summary>A machining with a tool direction (alpha about Z, beta from Z, in degrees).</summary>
	public class OrientedWorking : Working
	{
		public double alpha;
		public double beta;

		public OrientedWorking(int faccia, double x, double y, double z, double diameter, int primaryKey, int secondaryKey, bool construction)
			: base(faccia, x, y, z, diameter, primaryKey, secondaryKey, construction)
		{
		}
	}

	/// <summary>A milling path; burglary draws it with the tool's full width.</summary>
	public class PathWorking : OrientedWorking
	{
		public double[] quota2 = new double[3];
		public bool burglary;

		public PathWorking(int faccia, double xi, double yi, double zi, double xf, double yf, double zf, double diameter, int primaryKey, int secondaryKey, bool construction, bool burglary)
			: base(faccia, xi, yi, zi, diameter, primaryKey, secondaryKey, construction)
		{
			quota2[0] = xf;
			quota2[1] = yf;
			quota2[2] = zf;
			this.burglary = burglary;
		}
	}

	public class Drilling : Working
	{
		public Drilling(int faccia, double x, double y, double z, double diameter, int primaryKey, int secondaryKey, bool construction)
			: base(faccia, x, y, z, diameter, primaryKey, secondaryKey, construction)
		{
		}
	}

	public class Insert : Working
	{
		public int insertType;

		public Insert(int faccia, int insertType, double x, double y, double z, double diameter, int primaryKey, int secondaryKey, bool construction)
			: base(faccia, x, y, z, diameter, primaryKey, secondaryKey, construction)
		{
			this.insertType = insertType;
		}
	}

	/// <summary>A tool set-up point; oriented when its angles were given rather than taken from the face.</summary>
	public class Setup : OrientedWorking
	{
		public bool burglary;
		public bool oriented;

		public Setup(int faccia, double x, double y, double z, double diameter, int primaryKey, int secondaryKey, bool construction, bool burglary)
			: base(faccia, x, y, z, diameter, primaryKey, secondaryKey, construction)
		{
			this.burglary = burglary;
		}
	}

	/// <summary>A saw cut from quota1 to quota2; diameter is the blade thickness, r its radius.</summary>
	public class Saw : OrientedWorking
	{
		public double[] quota2 = new double[3];
		public double r;

		public Saw(int faccia, double xi, double yi, double zi, double xf, double yf, double zf, double thickness, int primaryKey, int secondaryKey, bool construction)
			: base(faccia, xi, yi, zi, thickness, primaryKey, secondaryKey, construction)
		{
			quota2[0] = xf;
			quota2[1] = yf;
			quota2[2] = zf;
		}
	}

	public class Linear : PathWorking
	{
		public Linear(int faccia, double xi, double yi, double zi, double xf, double yf, double zf, double diameter, int primaryKey, int secondaryKey, bool construction, bool burglary)
			: base(faccia, xi, yi, zi, xf, yf, zf, diameter, primaryKey, secondaryKey, construction, burglary)
		{
		}
	}

	/// <summary>An arc from quota1 to quota2 about quotaCentro, counter-clockwise when ccw, in plane (0 XY); circle for a full turn.</summary>
	public class Arc : PathWorking
	{
		public double[] quotaCentro = new double[3];
		public bool ccw;
		public short plane;
		public bool circle;

		public Arc(int faccia, double xi, double yi, double zi, double xf, double yf, double zf, double xc, double yc, double zc, bool ccw, short plane, double diameter, bool circle, int primaryKey, int secondaryKey, bool construction, bool burglary)
			: base(faccia, xi, yi, zi, xf, yf, zf, diameter, primaryKey, secondaryKey, construction, burglary)
		{
			quotaCentro[0] = xc;
			quotaCentro[1] = yc;
			quotaCentro[2] = zc;
			this.ccw = ccw;
			this.plane = plane;
			this.circle = circle;
		}
	}

	/// <summary>
	/// A 5-axis spline read from the program's ISO file (programName_splineNumber.iso), drawn
	/// from the offset quota1.
	/// </summary>
	public class Spline5Axis : Working
	{
		public int splineNumber;
		public string programName = "";
		public bool burglary;

		public Spline5Axis(int faccia, int splineNumber, double offsetX, double offsetY, double offsetZ, double diameter, int primaryKey, int secondaryKey, bool construction, bool burglary)
			: base(faccia, offsetX, offsetY, offsetZ, diameter, primaryKey, secondaryKey, construction)
		{
			this.splineNumber = splineNumber;
			this.burglary = burglary;
		}
	}
}
