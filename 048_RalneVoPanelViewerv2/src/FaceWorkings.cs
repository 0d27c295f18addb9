/*
 * Per-face container for a panel's workings. Typed lists group the workings by kind, allworks
 * holds KeyWorkingPair entries under integer keys, and selected tracks a subset. Both constructors
 * start every collection empty, and a named instance differs from an unnamed one only in isBase.
 */
using System.Collections;

namespace RalneVo.PanelViewer.v2 
{
	/// <summary>
	/// Summary description for FaceWorkings.
	/// </summary>
	public class FaceWorkings
	{
		public double []p0=new double[3];
		public double []p1=new double[3];
		public double []p2=new double[3];
		public ArrayList drillings;
		public ArrayList setups;
		public ArrayList saws;
		public ArrayList helics;
		public ArrayList linears;
		public ArrayList insertions;
		public ArrayList splines;
		public ArrayList selected;
		public KeyWorkingPairHashtable allworks;

		public int face;
		public uint glList, gl3dList, gl3dSelList, gl2dList, gl3dViewList, glListPos3d;
		public bool list;
		public bool leftHand;

		public double x,y;
		public double orthoAlpha, orthoBeta;
		
		public string name;
		public bool isBase;


		public FaceWorkings (int f)
		{
			face = f;
			drillings = new ArrayList ();
			setups = new ArrayList ();
			saws = new ArrayList ();
			helics = new ArrayList ();
			linears = new ArrayList();
			insertions = new ArrayList ();
			splines = new ArrayList ();
			selected = new ArrayList ();
			allworks = new KeyWorkingPairHashtable();
			isBase = true;
		}

		/// <summary>
		/// Chains to the face-only constructor so every list exists before the name is set and
		/// isBase is cleared to false.
		/// </summary>
		public FaceWorkings (int f, string name)
			: this (f)
		{
			this.name = name;
			isBase = false;
		}
	}
}
