using System;
using RalneVo.GalriVia;

namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Libreria elementare per la geometrai di punto
	/// </summary>
	public static class CadPnt
	{		
		/// <summary>
		/// Stores the key set through LicenseKey; it starts empty, so IsLicenseKey stays false
		/// until a key is assigned.
		/// </summary>
		static String m_LicenseKey = String.Empty;
		
		/// <summary>
		/// Working-plane flag: 0 or 1 only, because InitGeos clamps it. Pnt3dPlanePnt2d reads it to
		/// decide which 2D coordinate becomes X and which becomes Z in the ZX plane.
		/// </summary>
		internal static int m_planeXZ = 0;
		/// <summary>
		/// Default tolerance. PntZetaLin, PntZetaArc and Pnt3dArcConica read it and raise it to at
		/// least 0.000009999999747378752.
		/// </summary>
		internal static double m_epsQ = 0.000009999999747378752;

		/// <summary>
		/// π and 2π, in radians.
		/// </summary>
		public const double PIG_RECO = Math.PI;
		public const double TWOPIGRECO = 2.0 * Math.PI;
		
		/// <summary>
		/// Permette la inizializzazione della chiave di licenza
		/// </summary>
		public static string	LicenseKey
		{
			set
			{
				m_LicenseKey = value;
			}
		}
	
		internal static bool	IsLicenseKey
		{
			get
			{
				// True only when the stored key matches ClassCG.SP exactly, compared with the
				// default culture-sensitive String.Compare.
				if(String.Compare(m_LicenseKey, ClassCG.SP) != 0)
					return false;
				
				return true;
			}
		}
		
		/// <summary>
		/// Inizializzazione delle variabili di default per il CAD.
		/// 
		/// <br>
		/// <br>
		/// Depreciata metodo obsoleto piano di lavoro deve essere XY
		///</br> 
		/// </summary>
		/// <param name="planeXZ">Piano di lavoro Pianta/Prospetto (1=XZ altrimenti Prospetto XY)</param>
		/// <param name="epsQ">Valore deltaq continuazione non piu' usato</param>
		public static void	InitGeos(Int32 planeXZ, Double epsQ)
		{
			// Any value of zero or below selects 0, and any positive value selects 1, so the flag
			// never holds another number.
			m_planeXZ = (planeXZ <= 0)?(0):(1);
			// Stored as given, with no floor. Readers of m_epsQ apply their own floor.
			m_epsQ = epsQ;
		}

		/// <summary>
		/// Definisce se ci sono punti piani coincidenti
		/// </summary>
		/// <param name="p1">Punto 2D 1</param>
		/// <param name="p2">Punto 2D 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <returns>True o false</returns>
		public static bool	PntEQPnt(CAD_PNT2D p1, CAD_PNT2D p2, double epsQ )
		{
			// Tolerance floor: a zero, negative or tiny epsQ (below 1e-11) is replaced by 1e-8, so
			// equality never becomes exact. The same rule appears wherever this expression is
			// repeated in the class.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);

			// Per-axis box test, not a Euclidean distance. Points (0,0) and (eps,eps) count as
			// equal, although they are eps·√2 apart.
			if( Math.Abs(p1.x-p2.x) > eps )
				return false;
			
			if( Math.Abs(p1.y-p2.y) > eps )
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Definisce se ci sono punti 3D coincidenti
		/// </summary>
		/// <param name="p1">Punto 3D 1</param>
		/// <param name="p2">Punto 3D 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <returns>True o false</returns>
		public static bool	PntEQPnt(CAD_PNT3D p1, CAD_PNT3D p2, double epsQ )
		{
			// Same floor as the 2D overload. Each of the three axes is tested separately against
			// it.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);

			if( Math.Abs(p1.x-p2.x) > eps )
				return false;
			
			if( Math.Abs(p1.y-p2.y) > eps )
				return false;
			
			if( Math.Abs(p1.z-p2.z) > eps )
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Definisce se ci sono punti 3D coincidenti
		/// </summary>
		/// <param name="plane">Piano di lavoro</param>
		/// <param name="p1">Punto 3D 1</param>
		/// <param name="p2">Punto 3D 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <returns>True o false</returns>
		public static bool	PntEQPnt(CAD_PLANE plane, CAD_PNT3D p1, CAD_PNT3D p2, double epsQ )
		{
			// Compares only the two coordinates of the given plane. The third coordinate is
			// ignored, so points that differ only in depth count as equal.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			if( plane == CAD_PLANE.PL_XY )
			{
				if( Math.Abs(p1.x-p2.x) > eps )
					return false;
				
				if( Math.Abs(p1.y-p2.y) > eps )
					return false;
				
				return true;
			}
			
			if( plane == CAD_PLANE.PL_ZX )
			{
				if( Math.Abs(p1.x-p2.x) > eps )
					return false;
				
				if( Math.Abs(p1.z-p2.z) > eps )
					return false;
				
				return true;
			}
			
			if( plane == CAD_PLANE.PL_YZ )
			{
				if( Math.Abs(p1.y-p2.y) > eps )
					return false;
				
				if( Math.Abs(p1.z-p2.z) > eps )
					return false;
				
				return true;
			}
			
			// Any plane other than XY, ZX or YZ falls back to a full three-axis comparison.
			if( Math.Abs(p1.x-p2.x) > eps )
				return false;
				
			if( Math.Abs(p1.y-p2.y) > eps )
				return false;
				
			if( Math.Abs(p1.z-p2.z) > eps )
				return false;
				
			return true;
		}
		
		/// <summary>
		/// Scambia i punti p1 e p2
		/// </summary>
		/// <param name="p1">Punto 2D 1</param>
		/// <param name="p2">Punto 2D 2</param>
		/// <remarks>
		/// Variabile Punto 1 - diventa Punto 2 | Variabile Punto 2 - diventa Punto 1
		/// </remarks>
		public static void	PntSwap( ref CAD_PNT2D p1, ref CAD_PNT2D p2 )
		{
			// Copies p1 before it is overwritten. Without the copy, both variables would end up
			// holding p2.
			CAD_PNT2D	p3 = new CAD_PNT2D(p1.x,p1.y);
			
			p1.x = p2.x;
			p1.y = p2.y;
			
			p2.x = p3.x;
			p2.y = p3.y;
		}
		
		
		/// <summary>
		/// Scambia i punti p1 e p2
		/// </summary>
		/// <param name="p1">Punto 3D 1</param>
		/// <param name="p2">Punto 3D 2</param>
		/// <remarks>
		/// Variabile Punto 1 - diventa Punto 2 | Variabile Punto 2 - diventa Punto 1
		/// </remarks>
		public static void	PntSwap( ref CAD_PNT3D p1, ref CAD_PNT3D p2 )
		{
			CAD_PNT3D	p3 = new CAD_PNT3D(p1.x,p1.y,p1.z);
			
			p1.x = p2.x;
			p1.y = p2.y;
			p1.z = p2.z;
			
			p2.x = p3.x;
			p2.y = p3.y;
			p2.z = p3.z;
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 linee 2D
		/// </summary>
		/// <param name="lin1">Linea 2D</param>
		/// <param name="lin2">Linea 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Linee Parallele Nessun Punto di intersezione
		/// </para>
		/// <para>
		/// RESOL_ON = Il punto di intersezione è all'interno delle linee
		/// </para>
		/// <para>
		/// RESOL_ON_FIRST = Il punto di intersezione è all'interno della prima linea
		/// </para>
		/// <para>
		/// RESOL_ON_SECOND = Il punto di intersezione è all'interno della seconda linea
		/// </para>
		/// <para>
		/// RESOL_OUT = Il punto di intersezione è all'esterno delle linee
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntIntLinLin( CAD_LINE2D lin1, CAD_LINE2D lin2, double epsQ, ref CAD_PNT2D pout )
		{
			// Converts both segments to line-equation form, so the intersection is computed on the
			// infinite lines first.
			CAD_LINE	line1 = new CAD_LINE(lin1);
			CAD_LINE	line2 = new CAD_LINE(lin2);
			
			// Parallel or coincident lines give no point. The output is forced to the origin so
			// callers never read a stale value.
			if( PntIntLineLine( line1, line2, epsQ, ref pout ) == 0 )
			{
				pout.x = pout.y = 0.0;
				return CAD_RESOLTYPE.RESOL_NOK;
			}
			
			// In-segment tests are done separately for each segment. The point is returned even
			// when it lies on neither segment, with RESOL_OUT as the result.
			bool	b1 = CadLibrary.tg_inbetween(lin1, pout);
			bool	b2 = CadLibrary.tg_inbetween(lin2, pout);
			
			if( b1 && b2 )
				return CAD_RESOLTYPE.RESOL_ON;
			
			if( b1 )
				return CAD_RESOLTYPE.RESOL_ON_FIRST;

			if( b2 )
				return CAD_RESOLTYPE.RESOL_ON_SECOND;
			
			return CAD_RESOLTYPE.RESOL_OUT;
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 linee 3D (La funzione calcola anche l'incidenza)
		/// </summary>
		/// <param name="lin1">Linea 3D</param>
		/// <param name="lin2">Linea 3D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>Vedasi PntIntLinLin</returns>
		public static CAD_RESOLTYPE	PntIntLinLin( CAD_LINE3D lin1, CAD_LINE3D lin2, double epsQ, ref CAD_PNT3D pout )
		{
			// All work, including the incidence check, is delegated. epsQ is not passed on.
			return CadLibrary.tg_intline3d( lin1, lin2, ref pout );
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea 3D e un piano 3D
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="ple">Piano 3D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>Vedasi PntIntLinLin</returns>
		public static CAD_RESOLTYPE	PntIntLinPlane( CAD_LINE3D lin, CAD_PLANE_EQU ple, double epsQ, ref CAD_PNT3D pout )
		{
			// The output is zeroed first, so a parallel line returns with pout at the origin.
			pout.x = pout.y = pout.z = 0.0;

			double	t1 = lin.p2.x - lin.p1.x;
			double	t2 = lin.p2.y - lin.p1.y;
			double	t3 = lin.p2.z - lin.p1.z;
			
			// Dot product of the line direction with the plane normal (a,b,c). Near zero means the
			// line is parallel to the plane or lies in it.
			double	td1 = t1*ple.a + t2*ple.b+t3*ple.c;
			
			if( CadLibrary.tg_parmzero(td1, epsQ) )
			{
				return CAD_RESOLTYPE.RESOL_NOK;
			}
			
			// Parameter along p1→p2 where a·x+b·y+c·z+d = 0. Example: the line (0,0,0)→(0,0,10)
			// and the plane z=5 (a=0, b=0, c=1, d=-5) give td1=10 and t=0.5, so pout=(0,0,5).
			double	t = -((lin.p1.x*ple.a+lin.p1.y*ple.b+lin.p1.z*ple.c+ple.d)/td1);
			pout.x = lin.p1.x + t1*t;
			pout.y = lin.p1.y + t2*t;
			pout.z = lin.p1.z + t3*t;

			// The point is kept even when it falls outside the segment; only the result code
			// reports that.
			if( !CadLibrary.tg_inbetween(lin, pout) )
				return CAD_RESOLTYPE.RESOL_OUT;
			
			return CAD_RESOLTYPE.RESOL_ON;
		}
		
		/// <summary>
		/// Calcola il punto di intersezione fra tre piani
		/// </summary>
		/// <param name="ple1">Piano 1</param>
		/// <param name="ple2">Piano 2</param>
		/// <param name="ple3">Piano 3</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout">Punto intersezione (Output)</param>
		/// <returns>
		/// 1 = vero	0 = Falso
		/// </returns>
		public static Int16	PntIntThreePlane(CAD_PLANE_EQU ple1, CAD_PLANE_EQU ple2, CAD_PLANE_EQU ple3, double epsQ, ref CAD_PNT3D pout)
		{
			pout.x = pout.y = pout.z = 0.0;
			
			double	s1, s2, s3, den;
			
			// 2×2 minors of planes 2 and 3, used both for the determinant and for Cramer's rule
			// below.
			s2 = ple2.b*ple3.c - ple2.c*ple3.b;
			s3 = ple2.a*ple3.c - ple2.c*ple3.a;
			s1 = ple2.a*ple3.b - ple2.b*ple3.a;
			
			// Determinant of the 3×3 normal matrix, expanded along plane 1. A near-zero value
			// means two of the planes are parallel, or the three share a line, so there is no
			// single point.
			den = ple1.a*s2 - ple1.b*s3 + ple1.c*s1;

			if( CadLibrary.tg_parmzero(den, epsQ) )
				return 0;
			
			double	k2, k1,k3;

			k3 = ple2.d*ple3.c - ple3.d*ple2.c;
			k1 = ple2.d*ple3.b - ple3.d*ple2.b;
			k2 = ple3.d*ple2.a - ple2.d*ple3.a;
			
			// Takes the reciprocal once, so the three coordinates need only a multiplication each.
			den = 1.0 / den;

			// Cramer's rule, with each plane's d moved to the right-hand side (a·x+b·y+c·z = -d).
			pout.x = (ple1.b*k3 - ple1.d*s2 - ple1.c*k1) * den;
			pout.y = (ple1.d*s3 - ple1.a*k3 - ple1.c*k2) * den;
			pout.z = (ple1.b*k2 + ple1.a*k1 - ple1.d*s1) * den;

			return 1;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea 2D e un arco 3D
		/// </summary>
		/// <param name="modo">modo di ricerca</param>
		/// <param name="lin">Linea 2D</param>
		/// <param name="arc">Arco 3D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2</param>
		/// <returns>
		/// <para>
		/// 1 = Un punto di intersezione (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione (pout1 & pout2)
		/// </para>
		/// <para>
		/// in Modo IM_SEG lunghezza 1>2
		/// </para>
		/// <para>
		/// in Modo IM_INT o IM_NEAR secondo la vicinanza della linea
		/// </para>
		/// </returns>
		public static Int16	PntIntLinArc(Int16 modo, CAD_LINE2D lin, CAD_ARC3D arc, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2 )
		{
			// Tolerance floor as in PntEQPnt. epsQ itself is not used after this line.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			
			// inters_as return codes as handled here: -1 means no intersection; -2 means one
			// point, in pout1; any other value is treated as two points.
			Int32 rc = CadLibrary.inters_as( arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y, eps, ref pout1.x, ref pout1.y, ref pout2.x, ref pout2.y );

			if( rc == -1 )
			{
				return 0;
			}
			
			if( rc == -2 )
			{
				return 1;
			}
			
			double	d1, d2, dd;
			d1 = d2 = dd = 0.0;
			
			// Mode 2 orders the two points by arc length from the arc start. Every other mode
			// orders them by straight distance from the line's first point.
			if( modo == 2 )
			{
				// dd receives the swept angle and is discarded. Only the arc length in d1 and d2
				// is compared.
				CadArc.ArcoDim( arc.sp.x, arc.sp.y, pout1.x, pout1.y, arc.cp.x, arc.cp.y, arc.sr, ref dd, ref d1 );
				CadArc.ArcoDim( arc.sp.x, arc.sp.y, pout2.x, pout2.y, arc.cp.x, arc.cp.y, arc.sr, ref dd, ref d2 );

				// A strict '>' leaves points of equal length in the order returned by inters_as.
				if( d1 > d2 )
					PntSwap( ref pout1, ref pout2);
			}
			else
			{
				d1 = CadGeo.GeoDistancePntToPnt( lin.p1.x, lin.p1.y, pout1.x, pout1.y );
				d2 = CadGeo.GeoDistancePntToPnt( lin.p1.x, lin.p1.y, pout2.x, pout2.y );

				if( d1 > d2 )
					PntSwap( ref pout1, ref pout2);
			}

			return 2;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una una linea 3D e un arco 2D
		/// </summary>
		/// <param name="line">Linea 3D</param>
		/// <param name="arc">Arco 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2</param>
		/// <returns>
		/// <para>
		///	IM_SEG: Un punto di intersezione (pout1) se arco non esaminato in versione polilinea
		/// </para>
		/// <para>
		/// 	IM_SEG: 2 punti di intersezione (pout1, pout2) se arco non esaminato in versione polilinea
		/// </para>
		/// <para>
		///	0 = Nessun punto di intersezione
		/// </para>
		/// </returns>
		public static Int16	PntIntLineArc( CAD_LINE line, CAD_ARC3D arc, double epsQ, ref CAD_PNT3D pout1, ref CAD_PNT3D pout2 )
		{
			// Tolerance floor. The same eps later decides whether the two solutions are one
			// touching point.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			pout1.x = pout1.y = pout1.z = 0.0;
			pout2.x = pout2.y = pout2.z = 0.0;

			CAD_PNT2D	pr = new CAD_PNT2D();
			CAD_PNT2D	ps = new CAD_PNT2D();
			
			// The line is given by its equation coefficients (a,b,c), so the intersection is with
			// the infinite line clipped to the arc.
			Int32 rc = CadLibrary.inters_ar( arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, line.a, line.b, line.c, eps, ref pr.x, ref pr.y, ref ps.x, ref ps.y );
			
			if( rc == -1 )
			{
				return 0;
			}
			
			// Two solutions closer than eps are merged into one. Both outputs then hold the same
			// 3D point, so callers can read either one.
			if( rc == -2 || PntEQPnt(pr,ps,eps) )
			{
				// The height is taken from the arc: it is interpolated by arc length from sp.z to
				// ep.z.
				Pnt3dArcPnt2d( arc, pr, ref pout1 );
				
				pout2.x = pout1.x;
				pout2.y = pout1.y;
				pout2.z = pout1.z;
				
				return 1;
			}
			
			double	d1, d2, dd;
			d1 = d2 = dd = 0.0;
			
			CadArc.ArcoDim( arc.sp.x, arc.sp.y, pr.x, pr.y, arc.cp.x, arc.cp.y, arc.sr, ref dd, ref d1 );
			CadArc.ArcoDim( arc.sp.x, arc.sp.y, ps.x, ps.y, arc.cp.x, arc.cp.y, arc.sr, ref dd, ref d2 );

			// Output order is by arc length from the arc start. With equal lengths, pr stays
			// first.
			if( d1 <= d2 )
			{
				Pnt3dArcPnt2d( arc, pr, ref pout1 );
				Pnt3dArcPnt2d( arc, ps, ref pout2 );
			}
			else
			{
				Pnt3dArcPnt2d( arc, pr, ref pout2 );
				Pnt3dArcPnt2d( arc, ps, ref pout1 );
			}

			return 2;
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 archi 2D
		/// </summary>
		/// <param name="modo">modo di ricerca</param>
		/// <param name="arc1">Arco 1</param>
		/// <param name="arc2">Arco 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2</param>
		/// <returns>
		/// <para>
		/// 1 = Un punto di intersezione (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione (pout1 & pout2)
		/// </para>
		/// <para>
		/// in Modo IM_SEG lunghezza 1>2
		/// </para>
		/// <para>
		/// in Modo IM_INT o IM_NEAR secondo la vicinanza dell'arco
		/// </para>
		/// </returns>
		public static Int16	PntIntArcArc( Int16 modo, CAD_ARC3D arc1, CAD_ARC3D arc2, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2 )
		{
			// Tolerance floor shared with the other arc routines.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			
			Int32 rc = CadLibrary.inters_2a( arc1.sp.x, arc1.sp.y, arc1.ep.x, arc1.ep.y, arc1.cp.x, arc1.cp.y, arc1.sr, arc2.sp.x, arc2.sp.y, arc2.ep.x, arc2.ep.y, arc2.cp.x, arc2.cp.y, arc2.sr, eps, ref pout1.x, ref pout1.y, ref pout2.x, ref pout2.y );

			if( rc == -1 )
			{
				return 0;
			}
			
			if( rc == -2 )
			{
				return 1;
			}
			
			double	d1, d2, dd;
			d1 = d2 = dd = 0.0;
			
			// In mode 2 the points are ordered along arc2. In every other mode they are ordered
			// along arc1.
			if( modo == 2 )
			{
				CadArc.ArcoDim( arc2.sp.x, arc2.sp.y, pout1.x, pout1.y, arc2.cp.x, arc2.cp.y, arc2.sr, ref dd, ref d1 );
				CadArc.ArcoDim( arc2.sp.x, arc2.sp.y, pout2.x, pout2.y, arc2.cp.x, arc2.cp.y, arc2.sr, ref dd, ref d2 );

				// '>=' swaps on a tie, unlike the strict test in PntIntLinArc.
				if( d1 >= d2 )
					PntSwap( ref pout1, ref pout2);
			}
			else
			{
				CadArc.ArcoDim( arc1.sp.x, arc1.sp.y, pout1.x, pout1.y, arc1.cp.x, arc1.cp.y, arc1.sr, ref dd, ref d1 );
				CadArc.ArcoDim( arc1.sp.x, arc1.sp.y, pout2.x, pout2.y, arc1.cp.x, arc1.cp.y, arc1.sr, ref dd, ref d2 );

				if( d1 >= d2 )
					PntSwap( ref pout1, ref pout2);
			}

			return 2;
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 linee 2D
		/// </summary>
		/// <param name="lin1">Linea 2D perpendicolare</param>
		/// <param name="lin2">Linea 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// 0 = Linee Parallele Nessun Punto di intersezione
		/// </para>
		/// <para>
		/// 1 = Punto di intersezione valido
		/// </para>
		/// </returns>
		public static Int16	PntIntLineLine( CAD_LINE lin1, CAD_LINE lin2, double epsQ, ref CAD_PNT2D pout )
		{
			pout.x = pout.y = 0.0;
			
			double	t1, t2;
			t1	= t2 = 0.0;
			
			// inters_2r returns non-zero for parallel lines. Its two outputs are the X and Y of
			// the crossing point, not line parameters.
			if( CadLibrary.inters_2r( lin1.a, lin1.b, lin1.c, lin2.a, lin2.b, lin2.c, ref t1, ref t2 ) != 0 )
				return 0;
			
			pout.x = t1;
			pout.y = t2;
			
			return 1;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e un circolo
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <param name="circle">Circolo 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 (Point1 == Point2 se unico)</param>
		/// <returns>
		/// <para>
		/// 0 = Linee Parallele Nessun Punto di intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		public static Int16	PntIntLineCircle( CAD_LINE lin, CAD_CIRCLE circle, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2 )
		{
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			
			// Line and circle are both passed in equation form. epsQ is only used below, to merge
			// near-equal solutions.
			Int32 rc = CadLibrary.inters_rc( lin.a, lin.b, lin.c, circle.a, circle.b, circle.c, ref pout1.x, ref pout1.y, ref pout2.x, ref pout2.y );

			if( rc == -1 )
			{
				return 0;
			}
			
			// A tangent solution (-2), or two solutions within eps of each other, both become a
			// single point copied into both outputs.
			if( rc == -2 || PntEQPnt(pout1, pout2,eps) )
			{
				pout2.x = pout1.x;
				pout2.y = pout1.y;
				
				return 1;
			}
			
			return 2;
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 circoli
		/// </summary>
		/// <param name="circle1">Circolo 1</param>
		/// <param name="circle2">Circolo 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 (Point1 == Point2 se unico)</param>
		/// <returns>
		/// <para>
		/// 0 = Circoli Paralleli Nessun Punto di intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		public static Int16	PntIntCircleCircle( CAD_CIRCLE circle1, CAD_CIRCLE circle2, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2 )
		{
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			
			double	ax, ay, bx, by;
			ax = ay = bx = by = 0.0;
			
			// -1 and -2 are both reported as no intersection. A single tangent point is detected
			// below by coincidence instead.
			Int32 rc = CadLibrary.inters_2c( circle1.a, circle1.b, circle1.c, circle2.a, circle2.b, circle2.c, ref ax, ref ay, ref bx, ref by );
			
			if( rc == -1 || rc == -2)
			{
				return 0;
			}
			
			pout1.x = ax;
			pout1.y = ay;
			
			pout2.x = bx;
			pout2.y = by;
			
			// This uses the raw epsQ, so PntEQPnt's floor applies.
			if( PntEQPnt(pout1, pout2, epsQ) )
			{
				pout2.x = pout1.x;
				pout2.y = pout1.y;
				
				return 1;
			}
			
			return 2;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e una conica
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <param name="conica">Conica 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 (Point1 == Point2 se unico)</param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		/// <remarks>Uso bynaco PntIntLinArcConica</remarks>
		public static Int16 PntIntLinConica(CAD_LINE2D lin, CAD_CONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2)
		{
			// Wraps the full conic as an arc conic and uses mode 0, which orders the results by
			// distance from lin.p1.
			CAD_ARCCONICA	a = new CAD_ARCCONICA(conica);
			
			return PntIntLinArcConica( 0, lin, a, epsQ, ref pout1, ref pout2);
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e una conica
		/// </summary>
		/// <param name="line">Linea 3D</param>
		/// <param name="conica">Conica 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 (Point1 == Point2 se unico)</param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		/// <remarks>Uso bynaco PntIntLinArcConica</remarks>
		public static Int16 PntIntLineConica(CAD_LINE line, CAD_CONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2)
		{
			CAD_ARCCONICA	a = new CAD_ARCCONICA(conica);
			
			// The 3D-line overload is used because the line comes in equation form. That path
			// never reorders the two points.
			return PntIntLineArcConica( line, a, epsQ, ref pout1, ref pout2);
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e una conica di tipo arco
		/// </summary>
		/// <param name="modo">modo di ricerca</param>
		/// <param name="lin">Linea 2D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 (Point1 == Point2 se unico)</param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// in Modo IM_SEG lunghezza 1>2
		/// </para>
		/// <para>
		/// in Modo IM_INT o IM_NEAR secondo la vicinanza della conica
		/// </para>
		/// </returns>
		public static Int16 PntIntLinArcConica(Int16 modo, CAD_LINE2D lin, CAD_ARCCONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2)
		{
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			
			CAD_ANGLE	angType = conica.ell.angType;

			// Bounding box of the conic: both diagonals of its unrotated ax×ay box are rotated by
			// angx, and the two boxes are merged. This covers the rotated shape, so a segment
			// outside it can be rejected without tessellating.
			CAD_RECT2D rect1 = new CAD_RECT2D(conica.ell.cp.x - conica.ell.ax*0.5, conica.ell.cp.y - conica.ell.ay*0.5,
			                                  conica.ell.cp.x + conica.ell.ax*0.5, conica.ell.cp.y + conica.ell.ay*0.5);
			
			// ax and ay are used at half size, so they are full axis lengths, not semi-axes.
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect1.llc);
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect1.urc);
			rect1.RectAdjust();
			
			CAD_RECT2D rect2 = new CAD_RECT2D(conica.ell.cp.x - conica.ell.ax*0.5, conica.ell.cp.y + conica.ell.ay*0.5,
			                                  conica.ell.cp.x + conica.ell.ax*0.5, conica.ell.cp.y - conica.ell.ay*0.5);
			
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect2.llc);
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect2.urc);
			rect2.RectAdjust();

			rect1.RectAdd(rect2);
			
			// The segment's own box. RectSet is expected to order the corners.
			rect2.RectSet(lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y);
			
			// Quick reject: disjoint boxes mean there can be no intersection.
			if( CadRect.RectOutRect( rect2, rect1 ) )
				return 0;

			CAD_PNT2D		cp = new CAD_PNT2D(conica.ell.cp.x, conica.ell.cp.y);
			
			bool			bzExt = false;

			// Number of tessellation steps. It defaults to 30; only conic type 0 may override it.
			int				np = 30;
			int				qu;
			
			if( conica.ell.tipo == 0 && !bzExt )
			{
				// For type 0 the integer part of rad is read as a step count. It is accepted only
				// between 8 and 30; anything else keeps 30.
				qu = (int)conica.ell.rad;
				
				if( qu >= 8 && qu <= 30)
					np = qu;
			}
			
			qu = 0;
			
			// Fixed buffer of 128 arcs. ArcsListaConica reports how many are filled in qu.
			CAD_ARC3D[]		arcs = new CAD_ARC3D[128];
			
			// A failed or empty tessellation means no intersection.
			if( CadPoli.ArcsListaConica( angType, conica, bzExt?(1):(0), cp, np, epsQ, ref arcs, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			Int16	tota = 0;
			
			CAD_PNT2D[]	pt2d = new CAD_PNT2D[2];
			CAD_PNT2D[]	pt2dp = new CAD_PNT2D[2];
			Int16[]			piuno = {0,0};
			
			int		j, k;
			
			for(int i = 0; i < qu; i++ )
			{
				// Skips degenerate pieces whose ends coincide. Passed on, such a piece would be
				// read as a full circle by the arc intersection routines.
				if( Math.Abs(arcs[i].sp.x-arcs[i].ep.x) <= epsQ &&
				    Math.Abs(arcs[i].sp.y-arcs[i].ep.y) <= epsQ)
				{
					continue;
				}
				
				// Each arc piece is intersected with the segment, so results are limited to both
				// the segment and the conic's span.
				Int16	rc = PntIntLinArc( modo, lin, arcs[i], epsQ, ref pt2dp[0], ref pt2dp[1] );
				
				if( rc <= 0 )
					continue;
				
				// piuno flags which of the (up to two) candidates from this piece are new. A
				// second candidate exists only when rc is 2.
				piuno[0] = 1;
				piuno[1] = (Int16)((rc==1)?(0):(1));
				
				for( j = 0; j < 2; j++ )
				{
					if( piuno[j] == 0 )
						break;
					
					// Candidates within epsQ of an earlier point are dropped. Neighbouring pieces
					// share endpoints, so a crossing at a joint would otherwise be counted twice.
					for( k = 0; k < tota; k++ )
					{
						if( PntEQPnt(pt2d[k], pt2dp[j], epsQ) )
						{
							piuno[j] = 0;
							break;
						}
					}
				}
				
				for( j = 0;j < 2; j++ )
				{
					if( piuno[j] == 0 )
						continue;
					
					pt2d[tota] = pt2dp[j];
					tota++;
					
					// At most two points are kept: a segment meets a conic at most twice.
					if( tota == 2)
						break;
				}
				
				if( tota == 2)
					break;
			}
			
			if( tota == 0)
				return 0;
			
			pout1 = pt2d[0];
			pout2 = pt2d[1];
			
			// Mode 2 keeps the order in which points were found along the tessellation. Other
			// modes reorder by distance from lin.p1.
			if( tota==1 || modo == 2)
				return tota;

			double	d1, d2;

			d1 = CadGeo.GeoDistancePntToPnt(lin.p1.x, lin.p1.y, pt2d[0].x, pt2d[0].y);
			d2 = CadGeo.GeoDistancePntToPnt(lin.p1.x, lin.p1.y, pt2d[1].x, pt2d[1].y);
			
			if( d1 > d2 )
			{
				pout1 = pt2d[1];
				pout2 = pt2d[0];
			}
			
			return tota;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e una conica di tipo arco
		/// </summary>
		/// <param name="line">Linea 3D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 (Point1 == Point2 se unico)</param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// lunghezza 1>2
		/// </para>
		/// </returns>
		public static Int16 PntIntLineArcConica(CAD_LINE line, CAD_ARCCONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2)
		{
			// Same scheme as PntIntLinArcConica, but without the bounding-box pre-check, because
			// an infinite line has no finite box.
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			
			CAD_ANGLE	angType = conica.ell.angType;
			
			CAD_PNT2D	cp = new CAD_PNT2D(conica.ell.cp.x, conica.ell.cp.y);
			
			bool		bzExt = false;
			
			int		np = 30;
			int		qu;
			
			if( conica.ell.tipo == 0 && !bzExt )
			{
				qu = (int)conica.ell.rad;
				
				if( qu >= 8 && qu <= 30)
					np = qu;
			}
			
			qu = 0;
			
			CAD_ARC3D[]	arcs = new CAD_ARC3D[128];
			
			// Tessellated into at most 128 arc pieces; a failed or empty result gives 0.
			if( CadPoli.ArcsListaConica( angType, conica, bzExt?(1):(0), cp, np, epsQ, ref arcs, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			Int16	tota = 0;
			
			CAD_PNT2D[]	pt2d = new CAD_PNT2D[2];
			CAD_PNT2D[]	pt2dp = new CAD_PNT2D[2];
			CAD_PNT3D[]	pt3d = new CAD_PNT3D[2];
			
			Int16[]			piuno = {0,0};
			
			int		j, k;
			
			for(int i = 0; i < qu; i++ )
			{
				if( Math.Abs(arcs[i].sp.x-arcs[i].ep.x) <= epsQ &&
				    Math.Abs(arcs[i].sp.y-arcs[i].ep.y) <= epsQ)
				{
					continue;
				}

				// The 3D results carry heights from the pieces. Only X and Y are copied out below.
				Int16	rc = PntIntLineArc( line, arcs[i], epsQ, ref pt3d[0], ref pt3d[1] );
				
				if( rc <= 0 )
					continue;
				
				piuno[0] = 1;
				piuno[1] = (Int16)((rc==1)?(0):(1));
				
				pt2dp[0].x = pt3d[0].x;
				pt2dp[0].y = pt3d[0].y;
				
				pt2dp[1].x = pt3d[1].x;
				pt2dp[1].y = pt3d[1].y;
				
				for( j = 0; j < 2; j++ )
				{
					if( piuno[j] == 0 )
						break;
					
					for( k = 0; k < tota; k++ )
					{
						if( PntEQPnt(pt2d[k], pt2dp[j], epsQ) )
						{
							piuno[j] = 0;
							break;
						}
					}
				}
				
				for( j = 0;j < 2; j++ )
				{
					if( piuno[j] == 0 )
						continue;
					
					pt2d[tota] = pt2dp[j];
					tota++;
					
					if( tota == 2)
						break;
				}
				
				if( tota == 2)
					break;
			}
			
			if( tota == 0)
				return 0;
			
			// Points come out in tessellation order; no distance sort is applied.
			pout1 = pt2d[0];
			pout2 = pt2d[1];

			return tota;
		}
		
		/// <summary>
		/// Calcola la intersezione fra un arco e una conica di tipo arco
		/// </summary>
		/// <param name="arc">Arco 2D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntArcConica(CAD_ARC3D arc, CAD_CONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			// The full conic is wrapped as an arc conic, so the whole curve is tested.
			CAD_ARCCONICA	a = new CAD_ARCCONICA(conica);
			
			return PntIntArcArcConica( arc, a, epsQ, ref pout1, ref pout2, ref pout3, ref pout4 );
		}
		
		/// <summary>
		/// Calcola la intersezione fra un circolo e una conica di tipo arco
		/// </summary>
		/// <param name="circle">Circolo 2D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntCircleConica(CAD_CIRCLE circle, CAD_CONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			CAD_ARCCONICA	a = new CAD_ARCCONICA(conica);
			
			return PntIntCircleArcConica( circle, a, epsQ, ref pout1, ref pout2, ref pout3, ref pout4 );
		}
		
		/// <summary>
		/// Calcola la intersezione fra un arco e una conica di tipo arco
		/// </summary>
		/// <param name="arc">Arco 2D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntArcArcConica(CAD_ARC3D arc, CAD_ARCCONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			pout1.PntReset();
			pout2.PntReset();
			pout3.PntReset();
			pout4.PntReset();
			
			CAD_ANGLE	angType = conica.ell.angType;

			// Quick reject against the arc's bounding box, built the same way as in
			// PntIntLinArcConica.
			CAD_RECT2D rect1 = new CAD_RECT2D(conica.ell.cp.x - conica.ell.ax*0.5, conica.ell.cp.y - conica.ell.ay*0.5,
			                                  conica.ell.cp.x + conica.ell.ax*0.5, conica.ell.cp.y + conica.ell.ay*0.5);
			
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect1.llc);
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect1.urc);
			rect1.RectAdjust();
			
			CAD_RECT2D rect2 = new CAD_RECT2D(conica.ell.cp.x - conica.ell.ax*0.5, conica.ell.cp.y + conica.ell.ay*0.5,
			                                  conica.ell.cp.x + conica.ell.ax*0.5, conica.ell.cp.y - conica.ell.ay*0.5);
			
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect2.llc);
			Pnt2dRotate(angType, conica.ell.cp, conica.ell.angx, ref rect2.urc);
			rect2.RectAdjust();

			rect1.RectAdd(rect2);
			
			// ArcToRect overwrites rect2, which is no longer needed as the second half of the
			// conic box.
			CadArc.ArcToRect( arc, ref rect2 );

			if( CadRect.RectOutRect( rect2, rect1 ) )
				return 0;

			CAD_PNT2D		cp = new CAD_PNT2D(conica.ell.cp.x, conica.ell.cp.y);
			
			bool			bzExt = false;

			int				np = 30;
			int				qu;
			
			if( conica.ell.tipo == 0 && !bzExt )
			{
				qu = (int)conica.ell.rad;
				
				if( qu >= 8 && qu <= 30)
					np = qu;
			}
			
			qu = 0;
			
			CAD_ARC3D[]		arcs = new CAD_ARC3D[128];
			
			if( CadPoli.ArcsListaConica( angType, conica, bzExt?(1):(0), cp, np, epsQ, ref arcs, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			Int16	tota = 0;
			
			// Up to four points: an arc can cross a conic up to four times.
			CAD_PNT2D[]	pt2d = new CAD_PNT2D[4];
			CAD_PNT2D[]	pt2dp = new CAD_PNT2D[4];
			Int16[]			piuno = {0,0,0,0};
			
			int		j, k;
			
			for(int i = 0; i < qu; i++ )
			{
				if( Math.Abs(arcs[i].sp.x-arcs[i].ep.x) <= epsQ &&
				    Math.Abs(arcs[i].sp.y-arcs[i].ep.y) <= epsQ)
				{
					continue;
				}
				
				// Mode 0, so each pair of results is ordered along the given arc.
				Int16	rc = PntIntArcArc( 0, arc, arcs[i], epsQ, ref pt2dp[0], ref pt2dp[1] );
				
				if( rc <= 0 )
					continue;
				
				piuno[0] = 1;
				piuno[1] = (Int16)((rc==1)?(0):(1));
				
				for( j = 0; j < 2; j++ )
				{
					if( piuno[j] == 0 )
						break;
					
					for( k = 0; k < tota; k++ )
					{
						if( PntEQPnt(pt2d[k], pt2dp[j], epsQ) )
						{
							piuno[j] = 0;
							break;
						}
					}
				}
				
				for( j = 0;j < 2; j++ )
				{
					if( piuno[j] == 0 )
						continue;
					
					pt2d[tota] = pt2dp[j];
					tota++;
					
					// Collection stops at four points, which also keeps the writes inside pt2d.
					if( tota == 4)
						break;
				}
				
				if( tota == 4)
					break;
			}
			
			if( tota == 0)
				return 0;
			
			pout1 = pt2d[0];
			pout2 = pt2d[1];
			pout3 = pt2d[2];
			pout4 = pt2d[3];

			return tota;
		}
		
		/// <summary>
		/// Calcola la intersezione fra un circolo e una conica di tipo arco
		/// </summary>
		/// <param name="circle">Circolo 2D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntCircleArcConica(CAD_CIRCLE circle, CAD_ARCCONICA conica, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			pout1.PntReset();
			pout2.PntReset();
			pout3.PntReset();
			pout4.PntReset();
			
			CAD_ARC3D	arc = new CAD_ARC3D();
			
			// Circle in the form x²+y²+a·x+b·y+c = 0. The centre is (-a/2, -b/2) and r² =
			// cx²+cy²-c. Example: a=-4, b=0, c=3 gives centre (2,0) and r²=4-3=1.
			arc.cp.x = -circle.a / 2.0;
			arc.cp.y = -circle.b / 2.0;
			
			arc.rad = arc.cp.x * arc.cp.x + arc.cp.y * arc.cp.y - circle.c;
			
			// A zero or negative r² is not a real circle, so there can be no intersection.
			if( arc.rad <= 0.0 )
				return 0;
			
			arc.rad = Math.Sqrt( arc.rad );
			
			// The start equals the end, so the arc routines treat it as a full circle starting at
			// angle 0.
			arc.sr = 0;
			arc.sp.x = arc.cp.x + arc.rad;
			arc.sp.y = arc.cp.y;
			arc.sp.z = 0.0;
			arc.ep = arc.sp;

			return PntIntArcArcConica( arc ,conica, epsQ, ref pout1, ref pout2, ref pout3, ref pout4 );
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 coniche
		/// </summary>
		/// <param name="conica1">Conica 1</param>
		/// <param name="conica2">Conica 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntConicaArcConica(CAD_CONICA conica1, CAD_ARCCONICA conica2, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			CAD_ARCCONICA	c1 = new CAD_ARCCONICA(conica1);
			
			return PntIntArc2Conica( c1, conica2, epsQ, ref pout1, ref pout2, ref pout3, ref pout4 );
		}
		
		/// <summary>
		/// Calcola la intersezione fra 2 coniche di tipo arco
		/// </summary>
		/// <param name="conica1">Conica 1</param>
		/// <param name="conica2">Conica 2</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Conica Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntArc2Conica(CAD_ARCCONICA conica1, CAD_ARCCONICA conica2, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			pout1.PntReset();
			pout2.PntReset();
			pout3.PntReset();
			pout4.PntReset();

			// Each conic gets its own bounding box. The two boxes are tested against each other
			// before any tessellation.
			CAD_ANGLE	angType = conica1.ell.angType;
			
			CAD_RECT2D rect1 = new CAD_RECT2D(conica1.ell.cp.x - conica1.ell.ax*0.5, conica1.ell.cp.y - conica1.ell.ay*0.5,
			                                  conica1.ell.cp.x + conica1.ell.ax*0.5, conica1.ell.cp.y + conica1.ell.ay*0.5);
			
			Pnt2dRotate(angType, conica1.ell.cp, conica1.ell.angx, ref rect1.llc);
			Pnt2dRotate(angType, conica1.ell.cp, conica1.ell.angx, ref rect1.urc);
			rect1.RectAdjust();
			
			CAD_RECT2D rect2 = new CAD_RECT2D(conica1.ell.cp.x - conica1.ell.ax*0.5, conica1.ell.cp.y + conica1.ell.ay*0.5,
			                                  conica1.ell.cp.x + conica1.ell.ax*0.5, conica1.ell.cp.y - conica1.ell.ay*0.5);
			
			Pnt2dRotate(angType, conica1.ell.cp, conica1.ell.angx, ref rect2.llc);
			Pnt2dRotate(angType, conica1.ell.cp, conica1.ell.angx, ref rect2.urc);
			rect2.RectAdjust();

			rect1.RectAdd(rect2);
			
			angType = conica2.ell.angType;

			CAD_RECT2D rect3 = new CAD_RECT2D(conica2.ell.cp.x - conica2.ell.ax*0.5, conica2.ell.cp.y - conica2.ell.ay*0.5,
			                                  conica2.ell.cp.x + conica2.ell.ax*0.5, conica2.ell.cp.y + conica2.ell.ay*0.5);

			Pnt2dRotate(angType, conica2.ell.cp, conica2.ell.angx, ref rect3.llc);
			Pnt2dRotate(angType, conica2.ell.cp, conica2.ell.angx, ref rect3.urc);
			rect3.RectAdjust();

			rect2 = new CAD_RECT2D(conica2.ell.cp.x - conica2.ell.ax*0.5, conica2.ell.cp.y + conica2.ell.ay*0.5,
			                       conica2.ell.cp.x + conica2.ell.ax*0.5, conica2.ell.cp.y - conica2.ell.ay*0.5);

			Pnt2dRotate(angType, conica2.ell.cp, conica2.ell.angx, ref rect2.llc);
			Pnt2dRotate(angType, conica2.ell.cp, conica2.ell.angx, ref rect2.urc);
			rect2.RectAdjust();

			rect3.RectAdd(rect2);

			// Disjoint boxes mean the conics cannot meet.
			if( CadRect.RectOutRect( rect1, rect3 ) )
				return 0;

			CAD_PNT2D		cp = new CAD_PNT2D(conica1.ell.cp.x, conica1.ell.cp.y);
			
			bool			bzExt = false;

			int				np = 30;
			int				nq = 30;
			
			int				qu = 0;
			int				va = 0;
			
			if( conica1.ell.tipo == 0 && !bzExt )
			{
				va = (int)conica1.ell.rad;
				
				if( va >= 8 && va <= 30)
					np = va;
			}
			
			CAD_ARC3D[]		arcs1 = new CAD_ARC3D[128];

			// Both conics are tessellated; qu pieces for the first and va for the second, each
			// into its own 128-slot buffer.
			if( CadPoli.ArcsListaConica( conica1.ell.angType, conica1, bzExt?(1):(0), cp, np, epsQ, ref arcs1, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			if( conica2.ell.tipo == 0 && !bzExt )
			{
				va = (int)conica2.ell.rad;
				
				if( va >= 8 && va <= 30)
					nq = va;
			}
			
			CAD_ARC3D[]		arcs2 = new CAD_ARC3D[128];
			// The centre passed on is switched to conica2's before the second tessellation.
			cp = new CAD_PNT2D(conica2.ell.cp.x, conica2.ell.cp.y);
			
			if( CadPoli.ArcsListaConica( conica2.ell.angType, conica2, bzExt?(1):(0), cp, nq, epsQ, ref arcs2, ref va) == false || va == 0)
			{
				return 0;
			}
			
			double	ang1a, ang1b, ang2a, ang2b;
			// The span angles are converted to radians, so the comparisons below use one unit
			// whatever the conics' own angle types.
			ang1a = CadGeo.GeoAngle( conica1.ell.angType, CAD_ANGLE.AG_RADIAN, conica1.angI );
			ang1b = CadGeo.GeoAngle( conica1.ell.angType, CAD_ANGLE.AG_RADIAN, conica1.angO );
			ang2a = CadGeo.GeoAngle( conica2.ell.angType, CAD_ANGLE.AG_RADIAN, conica2.angI );
			ang2b = CadGeo.GeoAngle( conica2.ell.angType, CAD_ANGLE.AG_RADIAN, conica2.angO );

			// Same type, centre, axes and rotation: both arcs lie on one curve. Segment-by-segment
			// intersection would then find overlap everywhere, so only shared ends are looked for.
			if( conica1.ell.tipo == conica2.ell.tipo &&
			    Math.Abs(conica1.ell.cp.x - conica2.ell.cp.x) <= epsQ &&
			    Math.Abs(conica1.ell.cp.y - conica2.ell.cp.y) <= epsQ &&
			    Math.Abs(conica1.ell.ax - conica2.ell.ax) <= epsQ &&
			    Math.Abs(conica1.ell.ay - conica2.ell.ay) <= epsQ &&
			    Math.Abs(
			             CadGeo.GeoAngle( conica1.ell.angType, CAD_ANGLE.AG_RADIAN, conica1.ell.angx ) -
			             CadGeo.GeoAngle( conica2.ell.angType, CAD_ANGLE.AG_RADIAN, conica2.ell.angx ) ) <= 0.000017453292519943296
			    )
			{
				// For type 0, rad is only a step count, so it need not match. For other types it
				// is part of the shape and must agree.
				if( conica1.ell.tipo == 0 || Math.Abs(conica1.ell.rad - conica2.ell.rad) <= epsQ )
				{
					// If either arc's start angle equals its end angle, that arc is treated as
					// closed and no end points are reported.
					bool	ba = CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1a, ang1b, 0.000017453292519943296);
					bool	bb = CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang2a, ang2b, 0.000017453292519943296 );

					if( ba || bb )
						return 0;

					// Same start and end angles: with the same direction the arcs coincide (0
					// points); with opposite directions both ends are reported.
					if( CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1a, ang2a, 0.000017453292519943296) &&
					    CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1b, ang2b, 0.000017453292519943296)
					    )
					{
						if( conica1.sr == conica2.sr )
							return 0;

						// Ends are read from conica2's tessellation: its first start and its last
						// end.
						pout1.x = arcs2[0].sp.x;
						pout1.y = arcs2[0].sp.y;
						pout2.x = arcs2[va-1].ep.x;
						pout2.y = arcs2[va-1].ep.y;
						
						return 2;
					}

					// Start of one equal to end of the other and vice versa.
					if( CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1a, ang2b, 0.000017453292519943296) &&
					    CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1b, ang2a, 0.000017453292519943296)
					    )
					{
						if( conica1.sr != conica2.sr )
							return 0;

						pout1.x = arcs2[va-1].ep.x;
						pout1.y = arcs2[va-1].ep.y;
						pout2.x = arcs2[0].sp.x;
						pout2.y = arcs2[0].sp.y;

						return 2;
					}

					// The arcs touch at one end only. That end is reported when both run the same
					// way.
					if( CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1a, ang2b, 0.000017453292519943296) &&
					    conica1.sr == conica2.sr
					    )
					{
						pout1.x = arcs2[va-1].ep.x;
						pout1.y = arcs2[va-1].ep.y;
 
						return 1;
					}

					if( CadGeo.GeoAngleEQAngle( CAD_ANGLE.AG_RADIAN, ang1b, ang2a, 0.000017453292519943296) &&
					    conica1.sr == conica2.sr
					    )
					{
						pout1.x = arcs2[0].sp.x;
						pout1.y = arcs2[0].sp.y;

						return 1;
					}
				}
			}
			
			// General case: every piece of conica1 is intersected with every piece of conica2,
			// without duplicates, up to four points.
			CAD_PNT2D[]	pt2d = new CAD_PNT2D[4];
			CAD_PNT2D[]	pt2dp = new CAD_PNT2D[4];
			Int16[]			piuno = {0,0,0,0};
			
			Int16 tota = 0;
			
			int		j, k;
			
			for( int i = 0; i < qu; i++ )
			{
				// Degenerate pieces of either list are skipped, for the same reason as in the
				// single-conic loops.
				if( Math.Abs(arcs1[i].sp.x-arcs1[i].ep.x) <= epsQ &&
				    Math.Abs(arcs1[i].sp.y-arcs1[i].ep.y) <= epsQ)
				{
					continue;
				}

				for( int n = 0; n < va; n++ )
				{
					if( Math.Abs(arcs2[n].sp.x-arcs2[n].ep.x) <= epsQ &&
					    Math.Abs(arcs2[n].sp.y-arcs2[n].ep.y) <= epsQ)
					{
						continue;
					}

					Int16	rc = PntIntArcArc(0, arcs1[i], arcs2[n], epsQ, ref pt2dp[0], ref pt2dp[1]);
				
					if( rc <= 0 )
						continue;
				
					piuno[0] = 1;
					piuno[1] = (Int16)((rc==1)?(0):(1));
				
					for( j = 0; j < 2; j++ )
					{
						if( piuno[j] == 0 )
							break;
					
						for( k = 0; k < tota; k++ )
						{
							if( PntEQPnt(pt2d[k], pt2dp[j], epsQ) )
							{
								piuno[j] = 0;
								break;
							}
						}
					}
				
					for( j = 0;j < 2; j++ )
					{
						if( piuno[j] == 0 )
							continue;
					
						// The array slot is written first and the count incremented afterwards.
						pt2d[tota++] = pt2dp[j];
					
						if( tota == 4)
							break;
					}
				
					if( tota == 4)
						break;
				}
				
				if( tota == 4)
					break;
			}
			
			if( tota == 0)
				return 0;
			
			pout1 = pt2d[0];
			pout2 = pt2d[1];
			pout3 = pt2d[2];
			pout4 = pt2d[3];
			
			return tota;
		}

		/// <summary>
		/// Calcola la intersezione fra una linea e un cilindro
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="cyl_center">Punto del centro del cilindro</param>
		/// <param name="cyl_radius">Raggio del cilindro</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <returns>
		/// <para>
		/// 0 = Cylinder Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		public static Int16 PntIntLinCylinder(CAD_LINE3D lin, CAD_PNT2D cyl_center, double cyl_radius, double epsQ, ref CAD_PNT3D pout1, ref CAD_PNT3D pout2)
		{
			pout1.PntReset();
			pout2.PntReset();
			
			// The 3D line is projected onto XY, so the cylinder is treated as having a vertical
			// axis through cyl_center.
			CAD_LINE	linr = new CAD_LINE(CAD_PLANE.PL_XY, lin);
			CAD_CIRCLE	cirl = new CAD_CIRCLE(cyl_center, cyl_radius);
			
			Int16	tota = 0;
			
			CAD_PNT2D	p1, p2;
			p1 = p2 = new CAD_PNT2D();
			
			// The plan-view intersections are found first; the heights are added afterwards from
			// the line.
			Int16	rc = PntIntLineCircle( linr, cirl, epsQ, ref p1, ref p2 );
			
			if( rc == 0 )
				return 0;
			
			CAD_PNT3D	p3d;
			p3d = new CAD_PNT3D();
			
			// tota counts only points that fall within the segment's span in plan. A point outside
			// is still written, with its height extrapolated.
			if( Pnt3dLinPnt2d(lin, p1, epsQ, ref p3d) > 0 )
				tota++;
			
			// With one hit, both outputs hold the same point.
			pout1 = pout2 = p3d;

			if( rc == 2 )
			{
				if( Pnt3dLinPnt2d(lin, p2, epsQ, ref p3d) > 0 )
					tota++;
				
				pout2 = p3d;
				
				// The two points are ordered by 3D distance from lin.p1.
				double	d1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, lin.p1,pout1);
				double	d2 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, lin.p1,pout2);
				
				if( d2 < d1 )
				{
					PntSwap(ref pout1, ref pout2);
				}
			}
			
			return tota;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e una rect di tipo RECT2D
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <param name="rect">Rect 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <returns>
		/// <para>
		/// 0 = Rect Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		public static Int16 PntIntLinRect( CAD_LINE2D lin, CAD_RECT2D rect, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2 )
		{
			// Intersects the infinite line with the rectangle edges, then keeps only points that
			// also lie on the segment.
			if( Pnt2dIntLineRect( new CAD_LINE(lin), rect, ref pout1, ref pout2 ) == false )
				return 0;

			bool ba = PntInLin( lin, pout1, epsQ );
			bool bb = PntInLin( lin, pout2, epsQ );

			if( !ba && !bb )
			{
				pout1.x = pout1.y = 0.0;
				pout2.x = pout2.y = 0.0;
				
				return 0;
			}

			// Both points on the segment give 2.
			if( ba && bb )
			{
				return 2;
			}
			
			// Only one point is on the segment: it is copied into both outputs, so pout1 is always
			// a valid point.
			if( !ba && bb )
			{
				pout1.x = pout2.x;
				pout1.y = pout2.y;
			}
			else
			{
				pout2.x = pout1.x;
				pout2.y = pout1.y;
			}
			
			return 1;
		}

		/// <summary>
		/// Calcola la intersezione fra una linea e una rect di tipo RECT2D
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="rect">Rect 3D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <returns>
		/// <para>
		/// 0 = Rect Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// </returns>
		public static Int16	PntIntLinRect( CAD_LINE3D lin, CAD_RECT3D rect, double epsQ, ref CAD_PNT3D pout1, ref CAD_PNT3D pout2 )
		{
			pout1.PntReset();
			pout2.PntReset();
			
			// Floor for the tolerance used both to expand the box and to tell hits apart.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			CAD_PNT3D	p1, p2, p3;
			// CAD_PNT3D is assigned by value here, so p1, p2 and p3 are independent copies.
			p1 = p2 = p3 = new CAD_PNT3D();
			
			CAD_RECT3D	ir = new CAD_RECT3D(rect);
			
			// The box is grown by eps on every side, so hits lying exactly on a face pass
			// PntInRect despite rounding.
			ir.RectExpandeX(eps);
			ir.RectExpandeY(eps);
			ir.RectExpandeZ(eps);
			
			Int16	tota = 0;
			double	eir = 0.0;
			
			// Faces are tested in this order: top (UZ), bottom (LZ), front (LY), back (UY), right
			// (UX), left (LX). Each plane is built from three corner points.
			p1.PntSet( rect.LX, rect.LY, rect.UZ );
			p2.PntSet( rect.UX, rect.LY, rect.UZ );
			p3.PntSet( rect.UX, rect.UY, rect.UZ );
			
			CAD_PLANE_EQU	ple = new CAD_PLANE_EQU(p1,p2,p3);

			CAD_PNT3D	tmp = new CAD_PNT3D();

			// Only hits inside the segment (RESOL_ON) and inside the grown box count.
			if( PntIntLinPlane(lin, ple, epsQ, ref tmp) == CAD_RESOLTYPE.RESOL_ON &&
			    PntInRect(ir, tmp) )
			{
				tota++;
				pout1 = pout2 = tmp;
			}
			
			p1.PntSet( rect.LX, rect.LY, rect.LZ );
			p2.PntSet( rect.UX, rect.LY, rect.LZ );
			p3.PntSet( rect.UX, rect.UY, rect.LZ );
			
			ple.PlaneSet(p1,p2,p3);

			if( PntIntLinPlane(lin, ple, epsQ, ref tmp) == CAD_RESOLTYPE.RESOL_ON &&
			    PntInRect(ir, tmp) )
			{
				// Distance from the first hit. A line through an edge or a corner hits two faces
				// at the same point, and this keeps it from being counted twice.
				eir = (tota==0)?(0.0):( CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, pout1, tmp) );

				if( tota == 0 )
				{
					tota++;
					pout1 = pout2 = tmp;
				}
				else if( eir > eps )
				{
					tota++;
					pout2 = tmp;
					
					return tota;
				}
			}
			
			p1.PntSet( rect.LX, rect.LY, rect.LZ );
			p2.PntSet( rect.UX, rect.LY, rect.LZ );
			p3.PntSet( rect.LX, rect.LY, rect.UZ );
			
			ple.PlaneSet(p1,p2,p3);

			if( PntIntLinPlane(lin, ple, epsQ, ref tmp) == CAD_RESOLTYPE.RESOL_ON &&
			    PntInRect(ir, tmp) )
			{
				eir = (tota==0)?(0.0):( CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, pout1, tmp) );

				if( tota == 0 )
				{
					tota++;
					pout1 = pout2 = tmp;
				}
				else if( eir > eps )
				{
					tota++;
					pout2 = tmp;
					
					return tota;
				}
			}
			
			p1.PntSet( rect.LX, rect.UY, rect.LZ );
			p2.PntSet( rect.UX, rect.UY, rect.LZ );
			p3.PntSet( rect.LX, rect.UY, rect.UZ );
			
			ple.PlaneSet(p1,p2,p3);

			if( PntIntLinPlane(lin, ple, epsQ, ref tmp) == CAD_RESOLTYPE.RESOL_ON &&
			    PntInRect(ir, tmp) )
			{
				eir = (tota==0)?(0.0):( CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, pout1, tmp) );
				
				if( tota == 0 )
				{
					tota++;
					pout1 = pout2 = tmp;
				}
				else if( eir > eps )
				{
					tota++;
					pout2 = tmp;
					
					return tota;
				}
			}
			
			p1.PntSet( rect.UX, rect.LY, rect.LZ );
			p2.PntSet( rect.UX, rect.UY, rect.LZ );
			p3.PntSet( rect.UX, rect.LY, rect.UZ );
			
			ple.PlaneSet(p1,p2,p3);

			if( PntIntLinPlane(lin, ple, epsQ, ref tmp) == CAD_RESOLTYPE.RESOL_ON &&
			    PntInRect(ir, tmp) )
			{
				eir = (tota==0)?(0.0):( CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, pout1, tmp) );
				
				if( tota == 0 )
				{
					tota++;
					pout1 = pout2 = tmp;
				}
				else if( eir > eps )
				{
					tota++;
					pout2 = tmp;
					
					return tota;
				}
			}
			
			p1.PntSet( rect.LX, rect.LY, rect.LZ );
			p2.PntSet( rect.LX, rect.UY, rect.LZ );
			p3.PntSet( rect.LX, rect.LY, rect.UZ );
			
			ple.PlaneSet(p1,p2,p3);

			if( PntIntLinPlane(lin, ple, epsQ, ref tmp) == CAD_RESOLTYPE.RESOL_ON &&
			    PntInRect(ir, tmp) )
			{
				eir = (tota==0)?(0.0):( CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, pout1, tmp) );
				
				if( tota == 0 )
				{
					tota++;
					pout1 = pout2 = tmp;
				}
				else if( eir > eps )
				{
					tota++;
					pout2 = tmp;
					
					return tota;
				}
			}

			return tota;
		}
		
		/// <summary>
		/// Calcola la intersezione fra una linea e una rect di tipo RECT2D
		/// </summary>
		/// <param name="line">Linea 2D</param>
		/// <param name="rect">Rect 2D</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <returns>
		/// <para>
		/// 0 = Rect Senza intersezione
		/// </para>
		/// <para>
		/// 2 = Un un solo valido (pout1)
		/// </para>
		/// </returns>
		public static Int16 PntIntLineRect( CAD_LINE line, CAD_RECT2D rect, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2 )
		{
			// Returns only 0 or 2, never 1. When the line touches the rectangle, both outputs are
			// filled.
			return (Int16)(( Pnt2dIntLineRect( line, rect, ref pout1, ref pout2 ) )?(2):(0));
		}

		/// <summary>
		/// Calcola la intersezione fra una linea e una rect di tipo RECT2D
		/// </summary>
		/// <param name="arc">Arco 2D</param>
		/// <param name="rect">Rect 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout1">Punto intersezione (OUTPUT) 1</param>
		/// <param name="pout2">Punto intersezione (OUTPUT) 2 </param>
		/// <param name="pout3">Punto intersezione (OUTPUT) 3 </param>
		/// <param name="pout4">Punto intersezione (OUTPUT) 4 </param>
		/// <returns>
		/// <para>
		/// 0 = Rect Senza intersezione
		/// </para>
		/// <para>
		/// 1 = Un un solo valido (pout1)
		/// </para>
		/// <para>
		/// 2 = Due punti di intersezione valida (pout1 & pout2)
		/// </para>
		/// <para>
		/// 3 = tre punti di intersezione valida (pout1 & pout2 &pout3)
		/// </para>
		/// <para>
		/// 4 = quattro punti di intersezione valida (pout1 & pout2 & pout3 & pout4)
		/// </para>
		/// </returns>
		public static Int16 PntIntArcRect(CAD_ARC3D arc, CAD_RECT2D rect, double epsQ, ref CAD_PNT2D pout1, ref CAD_PNT2D pout2, ref CAD_PNT2D pout3, ref CAD_PNT2D pout4)
		{
			// Tolerance floor passed to every edge test.
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			pout1.x = pout1.y = 0.0;
			pout2.x = pout2.y = 0.0;
			pout3.x = pout3.y = 0.0;
			pout4.x = pout4.y = 0.0;
			
			// Eight slots: up to two hits on each of the four edges. Each call writes to pt[np]
			// and pt[np+1].
			CAD_PNT2D[]	pt = new CAD_PNT2D[8];
			Int16			np = 0;
			
			// Edges are tested in this order: left (llc.x from llc.y to urc.y), top, right,
			// bottom. Points come out in edge order, not along the arc.
			Int32 rc = CadLibrary.inters_as( arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, rect.llc.x, rect.llc.y, rect.llc.x, rect.urc.y, eps, ref pt[np].x, ref pt[np].y, ref pt[np+1].x, ref pt[np+1].y );
			
			// -2 means one hit, and 0 means two. Any other code adds nothing.
			if( rc == -2 )
			{
				np++;
			}
			else if( rc == 0 )
			{
				np += 2;
			}
			
			rc = CadLibrary.inters_as( arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, rect.llc.x, rect.urc.y, rect.urc.x, rect.urc.y, eps, ref pt[np].x, ref pt[np].y, ref pt[np+1].x, ref pt[np+1].y );
			
			if( rc == -2 )
			{
				np++;
			}
			else if( rc == 0 )
			{
				np += 2;
			}
			
			rc = CadLibrary.inters_as( arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, rect.urc.x, rect.urc.y, rect.urc.x, rect.llc.y, eps, ref pt[np].x, ref pt[np].y, ref pt[np+1].x, ref pt[np+1].y );
			
			if( rc == -2 )
			{
				np++;
			}
			else if( rc == 0 )
			{
				np += 2;
			}
			rc = CadLibrary.inters_as( arc.sp.x, arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, rect.urc.x, rect.llc.y, rect.llc.x, rect.llc.y, eps, ref pt[np].x, ref pt[np].y, ref pt[np+1].x, ref pt[np+1].y );
			
			if( rc == -2 )
			{
				np++;
			}
			else if( rc == 0 )
			{
				np += 2;
			}

			// Only the first four hits are copied out, but np can reach eight; the return value
			// may then exceed four.
			if( np >= 1 )
				pout1 = pt[0];
			
			if( np >= 2 )
				pout2 = pt[1];
			
			if( np >= 3 )
				pout3 = pt[2];
			
			if( np >= 4 )
				pout4 = pt[3];

			return np;
		}
		
		/// <summary>
		/// Calcola la intersezione fra un punto e una linea
		/// </summary>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="lin">Linea 2D</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_ON = Il punto di intersezione è all'interno della linea
		/// </para>
		/// <para>
		/// RESOL_OUT = Il punto di intersezione è all'esterno della linea
		/// </para>
		/// <para>
		/// RESOL_NOK = Nessun punto di intersezione valido
		/// </para>
		/// </returns>
		/// <remarks><para>
		/// L'intersezione può avvenire anche solo con il prolungamento della linea
		/// </para>
		/// <para>
		/// La funzione fa un ribalta dalla linea per intersecare
		/// </para>
		/// </remarks>
		public static CAD_RESOLTYPE	PntIntPntLin( CAD_PNT2D pnt, CAD_LINE2D lin, ref CAD_PNT2D pout )
		{
			double	tmp = 0;
			
			// The input point is preset as the output, so every early return hands back pnt
			// unchanged.
			pout.PntSet(pnt.x, pnt.y);
			
			// coeff_2p gives the slope of the line; a failure there means no valid line.
			if( !CadLibrary.coeff_2p(lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y, ref tmp) )
				return CAD_RESOLTYPE.RESOL_NOK;
			
			// Slope of the perpendicular, -1/m. For a horizontal line (m ≈ 0) a huge value stands
			// in for a vertical perpendicular.
			tmp = (CadLibrary.tg_parmzero(tmp, 0.000000000009999999960041972))?(3.3999999521443642e+38):(-1.0/tmp);
			
			double	t1, t2, t3;
			t1 = t2 = t3 = 0.0;
			
			// Builds the line through pnt with that slope, in equation form.
			CadLine.retta_pc( pnt.x, pnt.y, tmp, ref t1, ref t2, ref t3);

			CAD_LINE	l1 = new CAD_LINE(lin);

			double	x2, y2;
			x2 = y2 = 0.0;
			
			// The foot of the perpendicular on the infinite line; it is written to pout even when
			// it lies off the segment.
			if( CadLibrary.inters_2r( t1, t2, t3, l1.a, l1.b, l1.c, ref x2, ref y2 ) != 0 )
				return CAD_RESOLTYPE.RESOL_NOK;
			
			pout.x = x2;
			pout.y = y2;
			
			// For each axis, the product of the offsets to the two ends is ≤ 0 when the foot lies
			// between them. A positive product beyond 1e-8 on either axis means the foot is
			// outside the segment.
			x2 = (lin.p1.x-x2) * (lin.p2.x-x2);
			y2 = (lin.p1.y-y2) * (lin.p2.y-y2);
			
			if( x2 > 0.000000009999999939225290 || y2 > 0.000000009999999939225290 )
				return CAD_RESOLTYPE.RESOL_OUT;
			
			return CAD_RESOLTYPE.RESOL_ON;
		}
		
		/// <summary>
		/// Calcola la intersezione fra un punto e un arco
		/// </summary>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="arc">Arco 2D</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_ON = Il punto di intersezione è il punto di partenza
		/// </para>
		/// <para>
		/// RESOL_OUT = Il punto di intersezione è l'altro
		/// </para>
		/// <para>
		/// RESOL_NOK = Nessun punto di intersezione valido
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntIntPntArc( CAD_PNT2D pnt, CAD_ARC3D arc, ref CAD_PNT2D pout )
		{
			pout.x = pout.y = 0.0;
			
			// Radial line from the point through the arc centre; its crossings with the arc are
			// the candidates.
			CAD_LINE	lr = new CAD_LINE( pnt.x, pnt.y, arc.cp.x, arc.cp.y );
			
			// A degenerate radial line, when the point sits on the centre, has no direction, so
			// the arc start is returned.
			if( CadLibrary.geovalid_r(lr.a, lr.b, lr.c) == false )
			{
				pout.x = arc.sp.x;
				pout.y = arc.sp.y;

				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			CAD_RESOLTYPE	ret = CAD_RESOLTYPE.RESOL_ON;
			
			CAD_PNT3D	p1, p2;
			p1 = p2 = new CAD_PNT3D();
			
			// Fixed tolerance of 1e-8, independent of any caller setting.
			Int16	 rc = PntIntLineArc( lr, arc, 0.000000009999999939225290, ref p1, ref p2);
			
			if( rc == 0 )
			{
				// Nothing on the arc: the complementary arc is tried by flipping the direction
				// flag. A hit there is reported as RESOL_OUT.
				CAD_ARC3D	la = new CAD_ARC3D(arc);
				
				// The copy is flattened to z=0, so only the plan position is compared.
				la.sp.z = la.ep.z = 0.0;
				la.sr = (short)((arc.sr!=0)?(0):(1));
				
				rc = PntIntLineArc( lr, la, 0.000000009999999939225290, ref p1, ref p2);

				if( rc == 0 )
				{
					// No crossing even on the full circle: the nearer arc end is returned.
					if( ((pnt.x - arc.sp.x) * (pnt.x - arc.sp.x) +
					     (pnt.y - arc.sp.y) * (pnt.y - arc.sp.y)) <= 
					   ((pnt.x - arc.ep.x) * (pnt.x - arc.ep.x) +
					    (pnt.y - arc.ep.y) * (pnt.y - arc.ep.y)))
					{
						pout.x = arc.sp.x;
						pout.y = arc.sp.y;
					}
					else
					{
						pout.x = arc.ep.x;
						pout.y = arc.ep.y;
					}
					
					return CAD_RESOLTYPE.RESOL_ON;
				}
				
				ret = CAD_RESOLTYPE.RESOL_OUT;
			}

			if( rc == 1 )
			{
				pout.x = p1.x;
				pout.y = p1.y;
			}
			else
			{
				// Two crossings: the one nearer to pnt is returned.
				if( ((pnt.x - p1.x) * (pnt.x - p1.x) +
				     (pnt.y - p1.y) * (pnt.y - p1.y)) <= 
				   ((pnt.x - p2.x) * (pnt.x - p2.x) +
				    (pnt.y - p2.y) * (pnt.y - p2.y)))
				{
					pout.x = p1.x;
					pout.y = p1.y;
				}
				else
				{
					pout.x = p2.x;
					pout.y = p2.y;
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Calcola la intersezione fra un punto e un arco 
		/// </summary>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="pout">Punto intersezione (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_ON = Il punto di intersezione è la fine dell'arco
		/// </para>
		/// <para>
		/// RESOL_OUT = Il punto di intersezione è il più vicino
		/// </para>
		/// <para>
		/// RESOL_NOK = Nessun punto di intersezione valido
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntIntPntArcConica( CAD_PNT2D pnt, CAD_ARCCONICA conica, ref CAD_PNT2D pout )
		{
			pout.x = pout.y = 0.0;
			
			// Fixed tolerance used for all the intersections below.
			double	eps = 0.000000009999999939225290;
			
			CAD_CONICA	c;
			c = new CAD_CONICA();
			c = conica.ell;
			
			double	ax = ( conica.ell.ax >= conica.ell.ay)?(conica.ell.ax):(conica.ell.ay);
			
			// Extends the reach of the radial probes so the lines surely run out past the conic
			// from its centre.
			ax *= 10.0;
			
			CAD_PNT3D	pt = new CAD_PNT3D(conica.ell.cp.x, conica.ell.cp.y, 0.0);
			
			CAD_ANGLE	at = conica.ell.angType;
			
			CAD_PNT2D	p1, p2, p3, p4;
			p1 = p2 = p3 = p4 = new CAD_PNT2D();

			CAD_LINE3D	l1 = new CAD_LINE3D();

			// Probe line from the centre at the start angle. Its crossing with the full conic
			// gives the start point in p1.
			CadLine.LinPntLengthAng( at, pt, ax, conica.angI, ref l1);
			
			Int16	nn = CadPnt.PntIntLinConica( new CAD_LINE2D(l1.p1.x, l1.p1.y, l1.p2.x, l1.p2.y), c, eps, ref p1, ref p2);
			
			// Probe at the end angle. The end point goes into p3.
			CadLine.LinPntLengthAng( at, pt, ax, conica.angO, ref l1);
			
			nn = CadPnt.PntIntLinConica( new CAD_LINE2D(l1.p1.x, l1.p1.y, l1.p2.x, l1.p2.y), c, eps, ref p3, ref p2);
			
			CAD_LINE	lr = new CAD_LINE( pnt.x, pnt.y, conica.ell.cp.x, conica.ell.cp.y);
			
			// The point at the conic centre gives no direction, so the start point is returned.
			if( CadLibrary.geovalid_r(lr.a, lr.b, lr.c) == false )
			{
				pout.x = p1.x;
				pout.y = p1.y;

				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			CAD_RESOLTYPE	ret = CAD_RESOLTYPE.RESOL_ON;
			
			CAD_PNT2D	ps1, ps2;
			ps1 = ps2 = new CAD_PNT2D();
			
			CAD_ARCCONICA	co = new CAD_ARCCONICA();
			
			co = conica;
			
			// Crossings of the radial line with the arc conic itself.
			nn = PntIntLineArcConica(lr, conica, eps, ref ps1, ref ps2);

			if( nn == 0 )
			{
				// Otherwise the complementary part, with the direction flipped, is tried; a hit
				// there is RESOL_OUT.
				co.sr = (short)((conica.sr>0)?(0):(1));
				
				nn = PntIntLineArcConica(lr, co, eps, ref ps1, ref ps2);

				if( nn == 0 )
				{
					// Nothing found either way: the nearer of start and end is returned.
					if( ((pnt.x - p1.x) * (pnt.x - p1.x) +
					     (pnt.y - p1.y) * (pnt.y - p1.y)) <= 
					   ((pnt.x - p3.x) * (pnt.x - p3.x) +
					    (pnt.y - p3.y) * (pnt.y - p3.y)))
					{
						pout.x = p1.x;
						pout.y = p1.y;
					}
					else
					{
						pout.x = p3.x;
						pout.y = p3.y;
					}
					
					return CAD_RESOLTYPE.RESOL_ON;
				}
				
				ret = CAD_RESOLTYPE.RESOL_OUT;
			}
			
			if( nn == 1 )
			{
				pout.x = ps1.x;
				pout.y = ps1.y;
			}
			else
			{
				if( ((pnt.x - ps1.x) * (pnt.x - ps1.x) +
				     (pnt.y - ps1.y) * (pnt.y - ps1.y)) <= 
				   ((pnt.x - ps2.x) * (pnt.x - ps2.x) +
				    (pnt.y - ps2.y) * (pnt.y - ps2.y)))
				{
					pout.x = ps1.x;
					pout.y = ps1.y;
				}
				else
				{
					pout.x = ps2.x;
					pout.y = ps2.y;
				}
			}
			
			return ret;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da una linea 3D e un punto 2D
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="epsQ">tolleranza</param>
		/// <param name="pout">Punto 3D intersezione (OUTPUT)</param>
		/// <returns>
		/// 0=Falso  1=Vero
		/// </returns>
		public static Int16	Pnt3dLinPnt2d( CAD_LINE3D lin, CAD_PNT2D pnt, double epsQ, ref CAD_PNT3D pout )
		{
			// Floor of 1e-5 here, coarser than the 1e-8 floor used elsewhere.
			double	eps = ( epsQ < 0.000009999999747378752 )?(0.000009999999747378752):(epsQ);

			// Preset to the line start; a point off the line returns 0 with that value.
			pout.x = lin.p1.x;
			pout.y = lin.p1.y;
			pout.z = lin.p1.z;
			
			// Collinearity is checked in plan (XY) only; the height comes from the line
			// afterwards.
			if( PntOnLin( CAD_PLANE.PL_XY, lin, pnt ) == false )
				return 0;
			
			pout.x = pnt.x;
			pout.y = pnt.y;

			double	llin = CadGeo.GeoLengthLin(CAD_PLANE.PL_XY, lin);
			double	d1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY, lin.p1, pout);
			double	d2 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY, lin.p2, pout);

			Int16	ret = 1;
			
			// d1+d2 exceeds the plan length only when the point lies beyond an end. The height is
			// still interpolated, but 0 is returned.
			if( CadLibrary.tg_parmnotzero( ((d1+d2-llin) * 0.5), eps))
				ret = 0;
			
			// A level line keeps p1's height.
			if( CadLibrary.tg_parmzero( lin.p1.z-lin.p2.z, eps))
				return ret;
			
			// Linear height by plan distance. Example: p1.z=0, p2.z=10, plan length 20 and d1=5
			// give z=2.5.
			pout.z = lin.p1.z + d1 * (lin.p2.z -lin.p1.z) / llin;
			
			return ret;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da una linea 3D e un punto 2D
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="pout">Punto 3D intersezione (OUTPUT)</param>
		/// <returns>
		/// 0=Falso  1=Vero
		/// </returns>
		public static Int16 Pnt3dLinPnt2d( CAD_LINE3D lin, CAD_PNT2D pnt, ref CAD_PNT3D pout )
		{
			return Pnt3dLinPnt2d(lin, pnt, 0.000009999999747378752, ref pout );
		}

		/// <summary>
		/// Calcola il punto 3D partendo da un arco 3D e un punto 2D
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="pout">Punto 3D intersezione (OUTPUT)</param>
		/// <returns>
		/// 0=Falso  1=Vero
		/// </returns>
		public static Int16 Pnt3dArcPnt2d( CAD_ARC3D arc, CAD_PNT2D pnt, ref CAD_PNT3D pout )
		{
			pout.x = pnt.x;
			pout.y = pnt.y;
			// Preset to the start height, which is kept for level arcs.
			pout.z = arc.sp.z;

			if( PntOnArc( arc, pnt ) == false )
				return 0;
			
			if( CadLibrary.tg_parmzero(arc.sp.z - arc.ep.z, 0.000009999999747378752) )
				return 1;
			
			double	x3 = 0.0;
			double	y3 = 0.0;
			
			double	a1 = 0.0;
			
			// x3 gets the arc length from start to end, y3 from start to the point. a1 receives
			// the swept angle and is ignored.
			CadArc.ArcoDim( arc.sp.x,arc.sp.y, arc.ep.x, arc.ep.y, arc.cp.x, arc.cp.y, arc.sr, ref a1, ref x3 );
			CadArc.ArcoDim( arc.sp.x,arc.sp.y, pnt.x, pnt.y, arc.cp.x, arc.cp.y, arc.sr, ref a1, ref y3 );

			// A zero-length arc gives no ratio to interpolate with.
			if( CadLibrary.tg_parmzero(x3, 0.000000009999999939225290) )
				return 0;
			
			// Height in proportion to arc length. Example: half the length and a rise of 8 add 4
			// to sp.z.
			y3 = y3 * (arc.ep.z - arc.sp.z) / x3;
			
			pout.z = y3 + arc.sp.z;
			
			return 1;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da una conica di tipo arco, angolo tra il centro e il punto
		/// </summary>
		/// <param name="angType">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="qzI">Quota sull'arco iniziale</param>
		/// <param name="qzO">quota sull'arco finale</param>
		/// <param name="angP">angolo tra il centro e il punto</param>
		/// <param name="pout">Punto 3D intersezione (OUTPUT)</param>
		/// <returns>
		/// 0 = FALSO	1= Vero
		/// </returns>
		/// <remarks>
		/// <para>
		/// Il punto pout ha la quota qzI - qzO (vale somma dei segmenti ottenuti dal punto iniziale dell'arco, il punto calcolato diviso le due sezioni porta il risultato)
		/// </para>
		/// <para>
		/// se il punto è uguale alla partenza o fine arco la funzione torna il punto all'esterno
		/// </para>
		/// <para>
		/// Punto = pnt.x pnt.y
		/// </para>
		/// </remarks>
		public static Int16 Pnt3dArcConica(CAD_ANGLE angType, CAD_ARCCONICA conica, double qzI, double qzO, double angP, ref CAD_PNT3D pout)
		{
			// Preset to the centre at height qzI; callers test for this value to detect failure.
			pout.PntSet( conica.ell.cp, qzI );
			
			double	angtmp = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, angP );
			double	angtmp1 = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, conica.angI);
			double	angtmp2 = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, conica.angO );
			
			// m_epsQ, floored at 1e-5, is the tessellation tolerance.
			double	reps = ( m_epsQ < 0.000009999999747378752 )?(0.000009999999747378752):(m_epsQ);

			// Working copy in radians, so later recomputations do not depend on the caller's angle
			// unit.
			CAD_ARCCONICA	cona = new CAD_ARCCONICA(conica);
			
			cona.ell.angType = CAD_ANGLE.AG_RADIAN;
			cona.ell.angx = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, conica.ell.angx);
			
			cona.angI = angtmp1;
			cona.angO = angtmp2;
			
			CAD_PNT2D	cp = new CAD_PNT2D(conica.ell.cp.x, conica.ell.cp.y);
			
			bool		bzExt = false;

			int			np = 30;
			int			qu;
			
			if( conica.ell.tipo == 0 )
			{
				qu = (int)conica.ell.rad;
				
				if( qu >= 8 && qu <= 30)
					np = qu;
			}
			
			qu = 0;
			
			CAD_ARC3D[]	arcs = new CAD_ARC3D[128];
			
			// This ArcsListaConica overload also spreads heights qzI→qzO over the pieces.
			if( CadPoli.ArcsListaConica( conica.ell.angType, conica, bzExt?(1):(0), cp, np, qzI, qzO, reps, ref arcs, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			// Default answer: the end of the arc.
			pout = arcs[qu-1].ep;
			
			// Angles within the angular tolerance of the start or the end return that end
			// directly.
			if( Math.Abs(angtmp - angtmp1) < 0.000017453292519943296 || Math.Abs(angtmp - angtmp2) < 0.000017453292519943296 )
			{
				if( Math.Abs(angtmp - angtmp1) < 0.000017453292519943296)
				{
					pout = arcs[0].sp;
				}
				
				return 1;
			}

			Int16	wise = 0;
			
			// Unless the arc is closed, the angle must lie inside the sweep. Points at radius 100
			// for start, target and end must wind the same way as conica.sr.
			if( Math.Abs(angtmp1 - angtmp2) >= 0.000017453292519943296 )
			{
				CAD_PNT3D	pts1, pts2, pts3;
				
				CAD_PNT3D	pt = new CAD_PNT3D(conica.ell.cp.x, conica.ell.cp.y, 0.0);
				CAD_LINE3D	l1 = new CAD_LINE3D();
				
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pt, 100.0, angtmp1, ref l1);
				
				pts1 = new CAD_PNT3D(l1.p2);
				
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pt, 100.0, angtmp2, ref l1);
				
				pts2 = new CAD_PNT3D(l1.p2);
				
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pt, 100.0, angtmp, ref l1);
				
				pts3 = l1.p2;
				
				if( CadGeo.GeoWiseThreePti(CAD_PLANE.PL_XY, pts1, pts3, pts2, ref wise) == false || wise != conica.sr)
				{
					return 0;
				}
			}
			
			cp.PntReset();
			
			// Re-tessellates from the start up to the target angle; the last end point is the
			// target point.
			cona.angO = angtmp;
			
			if( CadPoli.ArcsListaConica(CAD_ANGLE.AG_RADIAN, cona, bzExt?(1):(0), cp, np, 0.0, 0.0, reps, ref arcs, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			pout = arcs[qu-1].ep;
			pout.z = qzI;
			
			// Equal heights need no interpolation.
			if( Math.Abs(qzI - qzO) <= 0.000009999999747378752)
				return 1;

			// l1t is the length from the start to the target and l2t the length from the target to
			// the end.
			double	l1t = CadGeo.GeoLengthArcConica(cona);
			
			cona.angI = angtmp;
			cona.angO = angtmp2;
			
			double	l2t = CadGeo.GeoLengthArcConica(cona);
			
			if( Math.Abs(l1t+l2t)	<= 0.000000009999999939225290)
				return 0;
			
			// Height in proportion to length. Example: l1t=3, l2t=1, qzI=0, qzO=8 give z=6.
			l1t = l1t / (l1t+l2t) * (qzO-qzI);
			
			pout.z = l1t + qzI;
			
			return 1;
		}
		
		/// <summary>
		/// Calcola il punto Medio di una linea 2D
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <returns>Valore punto medio 2D</returns>
		public static CAD_PNT2D PntMidLin( CAD_LINE2D lin )
		{
			return new CAD_PNT2D((lin.p1.x + lin.p2.x)*0.5,(lin.p1.y+lin.p2.y)*0.5);
		}
		
		/// <summary>
		/// Calcola il punto Medio di una linea 3D
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <returns>Valore punto medio 3D</returns>
		public static CAD_PNT3D PntMidLin( CAD_LINE3D lin )
		{
			return	new CAD_PNT3D( (lin.p1.x+lin.p2.x) * 0.5, (lin.p1.y+lin.p2.y) * 0.5, (lin.p1.z+lin.p2.z) * 0.5);
		}
		
		/// <summary>
		/// Calcola il punto medio di un arco 3D
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="pout">Punto medio (OUTPUT)</param>
		/// <returns>
		/// 0 = FALSO	1 = VERO
		/// </returns>
		/// <remarks>
		/// <para>
		/// Quote comprese dal punto iniziale e finale dell'arco!
		/// </para>
		/// </remarks>
		public static Int16 PntMidArc( CAD_ARC3D arc, ref CAD_PNT3D pout )
		{
			CAD_PNT3D	pmd = new CAD_PNT3D();
			
			// Chord midpoint. It is the starting guess, and the result if a later step fails.
			pmd.x = (arc.sp.x+arc.ep.x)/2.0;
			pmd.y = (arc.sp.y+arc.ep.y)/2.0;
			// La Quota dovrebbe essere per lunghezza dell'arco, NON SI FA
			pmd.z = (arc.sp.z+arc.ep.z)/2.0;

			pout.x = pmd.x;
			pout.y = pmd.y;
			pout.z = pmd.z;

			double	l1 = (arc.sp.x - arc.cp.x) * (arc.sp.x - arc.cp.x) +
			(arc.sp.y - arc.cp.y) * (arc.sp.y - arc.cp.y);
			
			l1 = Math.Sqrt(l1);
			
			double	l2 = (arc.ep.x - arc.cp.x) * (arc.ep.x - arc.cp.x) +
			(arc.ep.y - arc.cp.y) * (arc.ep.y - arc.cp.y);
			
			l2 = Math.Sqrt(l2);
			
			// A centre coinciding with either end leaves the radius undefined.
			if( CadLibrary.tg_parmzero(l1) || CadLibrary.tg_parmzero(l2))
				return 0;
			
			// Radius taken as the mean of the two centre distances, which evens out small
			// inconsistencies in the input.
			arc.rad = (l1+l2)/2.0;

			double	l3, ca, sa, x1, y1,x2,y2;
			l3 = ca = sa = x1 = y1 = x2 = y2 = 0.0;
			
			Int16	r1, r2;
			r1 = r2 = 0;
			
			bool	fc1 = true;
			bool	fc2 = true;

			// Closed arc (start equals end): the midpoint is diametrically opposite the start, at
			// start + 2r times the unit vector towards the centre.
			if( Math.Abs(arc.sp.x - arc.ep.x) <= 0.000000009999999939225290  &&
			    Math.Abs(arc.sp.y - arc.ep.y) <= 0.000000009999999939225290)
			{
				if( CadLibrary.tg_parmzero(arc.cp.x - arc.sp.x) && CadLibrary.tg_parmzero(arc.cp.y - arc.sp.y))
				{
					return 0;
				}
				
				l3 = (arc.cp.x - arc.sp.x) * (arc.cp.x - arc.sp.x) +
				(arc.cp.y - arc.sp.y) * (arc.cp.y - arc.sp.y);

				if( CadLibrary.tg_parmnotzero(l3))
				{
					l3 = Math.Sqrt(l3);
				}
				else
				{
					return 0;
				}
				
				ca = (arc.cp.x - arc.sp.x) / l3;
				sa = (arc.cp.y - arc.sp.y) / l3;
				
				pout.x = arc.sp.x + (2.0 * arc.rad * ca);
				pout.y = arc.sp.y + (2.0 * arc.rad * sa);

				return 1;
			}
			
			l3 = (pmd.x - arc.cp.x) * (pmd.x - arc.cp.x) +
			(pmd.y - arc.cp.y) * (pmd.y - arc.cp.y);

			// The chord midpoint is on the centre, so the arc is a semicircle. The midpoint is the
			// start rotated 90° about the centre: +90° when sr is 1, otherwise −90°.
			if( ((Math.Abs(arc.cp.x - pmd.x) <= 0.000000009999999939225290  &&
			      Math.Abs(arc.cp.y - pmd.y) <= 0.000000009999999939225290)) || CadLibrary.tg_parmzero(l3))
			{
				if( arc.sr == 1 )
				{
					l3 = Math.Atan2(arc.sp.y-arc.cp.y, arc.sp.x-arc.cp.x) + 1.5707963267948966;
				}
				else
				{
					l3 = Math.Atan2(arc.sp.y-arc.cp.y, arc.sp.x-arc.cp.x) - 1.5707963267948966;
				}
				
				pout.x = arc.cp.x + (arc.rad*Math.Cos(l3));
				pout.y = arc.cp.y + (arc.rad*Math.Sin(l3));

				return 1;
			}
			
			l3 = Math.Sqrt(l3);

			ca = (pmd.x - arc.cp.x) / l3;
			sa = (pmd.y - arc.cp.y) / l3;
			
			// The two candidates where the chord bisector meets the circle, on either side of the
			// centre.
			x1 = arc.cp.x + (arc.rad*ca);
			y1 = arc.cp.y + (arc.rad*sa);
			x2 = arc.cp.x - (arc.rad*ca);
			y2 = arc.cp.y - (arc.rad*sa);
			
			pmd.PntSet( x1,y1, 0.0);
			
			// A candidate is accepted when start→candidate→end winds the same way as the arc.
			fc1 = CadGeo.GeoWiseThreePti(CAD_PLANE.PL_XY, arc.sp, pmd, arc.ep, ref r1);

			if(fc1 && r1 == arc.sr)
			{
				pout.x = x1;
				pout.y = y1;
				
				return 1;
			}
			
			pmd.PntSet( x2,y2, 0.0);
			
			fc2 = CadGeo.GeoWiseThreePti(CAD_PLANE.PL_XY, arc.sp, pmd, arc.ep, ref r2);

			if(fc2 && r2 == arc.sr)
			{
				pout.x = x2;
				pout.y = y2;
				
				return 1;
			}
			
			// If the winding test fails outright (collinear points), a candidate within 1e-5 of
			// the chord midpoint is accepted instead.
			if( !fc1 && Math.Abs(x1-(arc.sp.x+arc.ep.x)/2.0) <= 0.000009999999747378752  && Math.Abs(y1-(arc.sp.y+arc.ep.y)/2.0) <= 0.000009999999747378752)
			{
				pout.x = x1;
				pout.y = y1;
				
				return 1;
			}
			
			if( !fc2 && Math.Abs(x2-(arc.sp.x+arc.ep.x)/2.0) <= 0.000009999999747378752  && Math.Abs(y2-(arc.sp.y+arc.ep.y)/2.0) <= 0.000009999999747378752)
			{
				pout.x = x2;
				pout.y = y2;
				
				return 1;
			}

			return 0;
		}
		
		/// <summary>
		/// Calcola il punto medio di un arco 3D
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="pout">Punto medio (OUTPUT)</param>
		/// <returns>
		/// 0 = FALSO	1 = VERO
		/// </returns>
		public static Int16 PntMidArcSpace(CAD_ARCSPACE arc, ref CAD_PNT3D pout)
		{
			Int16		err = 0;
			
			CAD_FACE3D	fc;
			fc = new CAD_FACE3D();
			
			CAD_ARC3D	ar;
			ar = new CAD_ARC3D();
			
			// The space arc is mapped to a plane arc plus its face. The midpoint is computed in
			// face coordinates and mapped back.
			if( CadArcSp.ArcSpaceToArc( arc, ref fc, ref ar, ref err) == 0 )
			{
				return 0;
			}
			
			CAD_PNT3D	pt = new CAD_PNT3D();
			
			Int16 	rc = CadPnt.PntMidArc(ar, ref pt);
			
			// Returns the plain arc's result code; the point is mapped even when that code is 0.
			pout = CadFace.PntFromFaceToBase(fc, pt);
			
			return rc;
		}
			
		/// <summary>
		/// Calcola il punto medio di un arco 3D
		/// </summary>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="qzI">Quota sull'arco iniziale</param>
		/// <param name="qzO">quota sull'arco finale</param>
		/// <param name="pout">Punto medio (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// 0 = Errore Arco punto non trovato
		/// </para>
		/// <para>
		/// 1 = Punto medio tra le quote qzI e qzO
		/// </para>
		/// </returns>
		/// <remarks>
		/// <para>
		/// Il punto medio è il punto alla meta dell'arco
		/// </para>
		/// <para>
		/// La quota è qzI, qzO
		/// </para>
		/// </remarks>
		public static Int16	PntMidArcConica( CAD_ARCCONICA conica, double qzI, double qzO, ref CAD_PNT3D pout )
		{
			pout.PntReset();
			
			// Fixed tessellation tolerance of 1e-5.
			double	reps = 0.000009999999747378752;
			
			CAD_PNT2D	cp = new CAD_PNT2D(conica.ell.cp.x, conica.ell.cp.y);
			
			bool		bzExt = false;

			int			np = 30;
			int			qu = 0;
		
			if( conica.ell.tipo == 0)
			{
				qu = (int)conica.ell.rad;
				
				if( qu >= 8 && qu <= 30)
					np = qu;
			}
			
			CAD_ARC3D[]	arcs = new CAD_ARC3D[128];
			
			if( CadPoli.ArcsListaConica( conica.ell.angType, conica, bzExt?(1):(0), cp, np, qzI, qzO, reps, ref arcs, ref qu) == false || qu == 0)
			{
				return 0;
			}
			
			CAD_PNT3D	pc;
			pc = new CAD_PNT3D();
			
			// A single piece uses the plain arc midpoint. The height is always the mean of qzI and
			// qzO.
			if( qu == 1 )
			{
				PntMidArc( arcs[0], ref pc );
				
				pout.PntSet( pc.x, pc.y, (qzO+qzI)*0.5);
				
				return 1;
			}

			double	t1, t2, t3;
			t1 = t2 = t3 = 0.0;
			
			for( Int32 i = 0; i < qu; i++ )
			{
				// Near-degenerate pieces are measured as chords so they still add their length.
				if( Math.Abs(arcs[i].sp.x - arcs[i].ep.x) <= reps &&
				   Math.Abs(arcs[i].sp.y - arcs[i].ep.y) <= reps)
				{
					t3 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY, arcs[i].sp, arcs[i].ep);
				}
				else
				{
					CadArc.ArcoDim( arcs[i].sp.x, arcs[i].sp.y, arcs[i].ep.x, arcs[i].ep.y, arcs[i].cp.x, arcs[i].cp.y, arcs[i].sr, ref t2, ref t3 );
				}
				
				// sp.z is reused to hold each piece's length for the second pass; the original
				// heights are lost.
				arcs[i].sp.z = t3;
				t1 += t3;
			}
			
			// Half of the total length.
			t1 *= 0.5;
			
			t3 = 0.0;
			t2 = 0.0;
			
			for( Int32 i = 0; i < qu; i++ )
			{
				t2 += arcs[i].sp.z;

				// Pieces are accumulated until the running length reaches the half; t3 keeps the
				// length before the current piece.
				if( t2 < t1 )
				{
					t3 = t2;
					continue;
				}
				
				t2 -= t3;
				
				if( Math.Abs(t2-arcs[i].sp.z) < reps)
				{
					pc = arcs[i].ep;
					break;
				}
				
				// Heights are cleared so the point is found in plan.
				arcs[i].sp.z = arcs[i].ep.z = 0.0;
				PntDeltaArcSpace( arcs[i], t2, ref pc);
				
				break;
			}
			
			// The height is the mean of qzI and qzO regardless of where the point lands.
			pout.PntSet( pc.x, pc.y, (qzO+qzI)*0.5);

			return 1;
		}
		
		/// <summary>
		/// Calcola il punto Medio di un rettangolo 2D
		/// </summary>
		/// <param name="rect">Rettangolo 2D</param>
		/// <returns>Valore punto medio 2D</returns>
		public static CAD_PNT2D	PntMidRect( CAD_RECT2D rect )
		{
			double	y = 0.0, x = 0.0;
			
			x = (rect.urc.x + rect.llc.x)*0.5;
			
			y = (rect.urc.y + rect.llc.y)*0.5;

			return new CAD_PNT2D(x,y);
		}
		
		/// <summary>
		/// Calcola il punto Medio di un rettangolo 3D
		/// </summary>
		/// <param name="rect">Rettangolo 3D</param>
		/// <returns>Valore punto medio 3D</returns>
		public static CAD_PNT3D	PntMidRect(CAD_RECT3D rect )
		{
			double y = 0.0, x = 0.0, z = 0.0;
			
			x = (rect.urc.x + rect.llc.x)*0.5;
			
			y = (rect.urc.y + rect.llc.y)*0.5;
			
			z = (rect.urc.z + rect.llc.z)*0.5;

			return	new CAD_PNT3D(x,y,z);
		}
		
		/// <summary>
		/// Calcola il punto in una linea riferito alla quota
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="qZeta">Quota riferita</param>
		/// <param name="pout">Punto ritornato in base alla quota</param>
		/// <returns>
		/// 0 = FALSO	1 = VERO
		/// </returns>
		public static Int16	PntZetaLin( CAD_LINE3D lin, double qZeta, ref CAD_PNT3D pout)
		{
			// Tolerance is m_epsQ, floored at 1e-5.
			double	eps = ( m_epsQ < 0.000009999999747378752 )?(0.000009999999747378752):(m_epsQ);
			
			// Preset to p1; the failure paths return 0 with p1 or p2 here.
			pout = lin.p1;
			
			if( Math.Abs(lin.p1.z - qZeta) < eps )
			{
				return 1;
			}
			
			if( Math.Abs(lin.p2.z - qZeta) < eps )
			{
				pout = lin.p2;
				return 1;
			}
			
			// A level line matches only at its ends, which were tested above.
			if( Math.Abs(lin.p1.z - lin.p2.z) < eps )
			{
				return 0;
			}
			
			// Heights outside the line's range return 0. The nearer-end rule sets pout to p2 when
			// qZeta lies past p2.
			if( lin.p1.z > lin.p2.z )
			{
				if( qZeta > lin.p1.z )
					return 0;
				
				if( qZeta < lin.p2.z )
				{
					pout = lin.p2;
					return 0;
				}
			}
			else
			{
				if( qZeta < lin.p1.z )
					return 0;
				
				if( qZeta > lin.p2.z )
				{
					pout = lin.p2;
					return 0;
				}
			}

			CAD_RESOLTYPE	ret = CAD_RESOLTYPE.RESOL_NOK;

			double	dd1 = Math.Abs(lin.p1.z - qZeta);
			double	dd2 = Math.Abs(lin.p2.z - qZeta);

			double	ddl = dd1+dd2;
			
			double	dd3 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XYZ, lin.p1, lin.p2);

			// 3D distance in proportion to the height share. Example: p1.z=0, p2.z=10, qZeta=4 and
			// length 20 give ddl=10 and dd3=8.
			dd3 = dd3 * dd1 / ddl;
			
			ret = PntDeltaLin( lin, dd3, ref pout);
			
			if( ret != CAD_RESOLTYPE.RESOL_ON )
			{
				return 0;
			}

			return 1;
		}
		
		/// <summary>
		/// Calcola il punto in un arco riferito alla quota
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="qZeta">Quota riferita</param>
		/// <param name="pout">Punto ritornato in base alla quota</param>
		/// <returns>
		/// 0 = FALSO	1 = VERO
		/// </returns>
		public static Int16	PntZetaArc( CAD_ARC3D arc, double qZeta, ref CAD_PNT3D pout)
		{
			double	eps = ( m_epsQ < 0.000009999999747378752 )?(0.000009999999747378752):(m_epsQ);
			
			// The chord line is used only for the height tests; the point itself is placed on the
			// arc.
			CAD_LINE3D	lin = new CAD_LINE3D( arc.sp, arc.ep);
			
			pout = lin.p1;
			
			if( Math.Abs(lin.p1.z - qZeta) < eps )
			{
				return 1;
			}
			
			if( Math.Abs(lin.p2.z - qZeta) < eps )
			{
				pout = lin.p2;
				return 1;
			}
			
			if( Math.Abs(lin.p1.z - lin.p2.z) < eps )
			{
				return 0;
			}
			
			if( lin.p1.z > lin.p2.z )
			{
				if( qZeta > lin.p1.z )
					return 0;
				
				if( qZeta < lin.p2.z )
				{
					pout = lin.p2;
					return 0;
				}
			}
			else
			{
				if( qZeta < lin.p1.z )
					return 0;
				
				if( qZeta > lin.p2.z )
				{
					pout = lin.p2;
					return 0;
				}
			}

			CAD_RESOLTYPE	ret = CAD_RESOLTYPE.RESOL_NOK;

			double	dd1 = Math.Abs(lin.p1.z - qZeta);
			double	dd2 = Math.Abs(lin.p2.z - qZeta);
			double	ddl = dd1+dd2;
			
			double	ddp = CadGeo.GeoLengthArcPlane(arc);
			
			// Helix length approximated as √(plan² + rise²). Example: plan 30, rise 40 gives 50;
			// qZeta a quarter up gives 12.5.
			double	dd3 = Math.Sqrt( ddp*ddp+ddl*ddl ) * dd1 / ddl;
			
			ret = PntDeltaArcSpace(arc, dd3, ref pout);
			
			if( ret != CAD_RESOLTYPE.RESOL_ON )
			{
				return 0;
			}

			return 1;
		}
		
		/// <summary>
		/// Dato un punto 2D di piano restituisce il punto 3D relativo
		/// </summary>
		/// <param name="plane">Piano di lavoro</param>
		/// <param name="pln">Piano 3D<example>Come esempio: ricavarlo da undici.cga.CgaFuncA.ple</example></param>
		/// <param name="pnt">Punto 2D di piano</param>
		/// <returns>
		/// Valori di default in caso di errore x=0 y=0 z=0
		/// </returns>
		public static CAD_PNT3D Pnt3dPlanePnt2d( CAD_PLANE plane, CAD_PLANE_EQU pln, CAD_PNT2D pnt )
		{
			CAD_PNT3D	p3d;
			p3d = new CAD_PNT3D();
			
			// Each case places the 2D point on the plane's axes and solves the plane equation for
			// the missing coordinate. That coordinate stays 0 when its coefficient is zero.
			switch( plane )
			{
				case CAD_PLANE.PL_YZ:
					p3d.x = 0.0;
					p3d.y = pnt.x;
					p3d.z = pnt.y;
					
					if( CadLibrary.tg_parmnotzero(pln.a) )
					{
						p3d.x = (pln.b * p3d.y + pln.c * p3d.z + pln.d) / -pln.a;
					}

					break;
				case CAD_PLANE.PL_ZX:
					// Which 2D axis feeds X and which feeds Z depends on the global m_planeXZ
					// flag.
					if( m_planeXZ > 0 )
					{
						p3d.x = pnt.x;
						p3d.z = pnt.y;
					}
					else
					{
						p3d.z = pnt.x;
						p3d.x = pnt.y;
					}
					
					p3d.y = 0.0;

					if( CadLibrary.tg_parmnotzero(pln.b) )
					{
						p3d.y = (pln.a * p3d.x + pln.c * p3d.z + pln.d) / -pln.b;
					}

					break;
				default:
					p3d.x = pnt.x;
					p3d.y = pnt.y;
					p3d.z = 0.0;

					if( CadLibrary.tg_parmnotzero(pln.c) )
					{
						p3d.z = (pln.a * p3d.x + pln.b * p3d.y + pln.d) / -pln.c;
					}
					break;
			}
			
			return p3d;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da una linea 3D dove la distanza punto è dd
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="dd">Distanza dall'inizio linea</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntDeltaLin( CAD_LINE3D lin, double dd, ref CAD_PNT3D pout )
		{
			pout.x = lin.p1.x;
			pout.y = lin.p1.y;
			pout.z = lin.p1.z;

			// A zero-length line has no direction, so the result is NOK with pout at p1.
			double	l = CadGeo.GeoLengthLin(CAD_PLANE.PL_XYZ, lin);
			
			if( CadLibrary.tg_parmzero(l) )
				return CAD_RESOLTYPE.RESOL_NOK;

			CAD_PM_LINE_3D	pm3d;
			pm3d = new CAD_PM_LINE_3D();

			// Unit direction from p1, so dd is a true distance. Negative dd goes backwards.
			CadLibrary.tg_normallineeqspace( lin.p1, lin.p2, ref pm3d );

			pout.x = pm3d.xo + pm3d.dx * dd;
			pout.y = pm3d.yo + pm3d.dy * dd;
			pout.z = pm3d.zo + pm3d.dz * dd;
			
			// The point is computed even beyond the ends; only the code says it is outside.
			if( dd < 0.0 || dd > l )
				return CAD_RESOLTYPE.RESOL_OUT;

			return CAD_RESOLTYPE.RESOL_ON;
		}
		
		/// <summary>
		/// Calcola il punto 2D partendo da una linea 2D dove la distanza punto è dd
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <param name="dd">Distanza dall'inizio linea</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntDeltaLin( CAD_LINE2D lin, double dd, ref CAD_PNT2D pout )
		{
			CAD_LINE3D	linl = new CAD_LINE3D( lin.p1.x, lin.p1.y, 0.0, lin.p2.x, lin.p2.y, 0.0);
			CAD_PNT3D	p3d;
			p3d = new CAD_PNT3D();
			
			CAD_RESOLTYPE	ret = PntDeltaLin( linl, dd, ref p3d);

			pout.x = p3d.x;
			pout.y = p3d.y;
			
			return ret;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da un arco 3D di piano dove la distanza punto è dd
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="dd">Distanza dall'inizio linea</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntDeltaArcPlane( CAD_ARC3D arc, double dd, ref CAD_PNT3D pout )
		{
			pout.x = arc.sp.x;
			pout.y = arc.sp.y;
			pout.z = arc.sp.z;
			
			// Zero distance is the start point.
			if( CadLibrary.tg_parmzero(dd,0.000000009999999939225290) )
				return CAD_RESOLTYPE.RESOL_ON;
			
			double	rad = arc.ArcoRad(false);
			
			if( CadLibrary.tg_parmzero(rad,0.000000009999999939225290) )
				return CAD_RESOLTYPE.RESOL_NOK;
			
			// Only the magnitude of dd is used; a negative distance still runs forward along the
			// arc.
			double	delta = Math.Abs(dd);
			
			double	l1 = 0.0;
			double	l2 = 0.0;
			double	l3 = 0.0;

			// Unit vector from centre to start; its angle is normalised into [0, 2π).
			CadMath.MatCosLin( arc.cp.x, arc.cp.y, 0.0, arc.sp.x, arc.sp.y, 0.0, ref l1, ref l2, ref l3 );
			
			double	ang1 = Math.Atan2( l2, l1);

			for(;ang1 >= 6.283185307179586; ang1 -= 6.283185307179586){}
				
			for(;ang1 < 0.0; ang1 += 6.283185307179586){}
				
			// Angles within 1e-8 of 0 or 2π are snapped to 0, so rounding cannot put a start just
			// below 2π.
			if( CadLibrary.tg_parmzero(ang1, 0.000000009999999939225290) ||
			   CadLibrary.tg_parmzero(ang1-6.283185307179586, 0.000000009999999939225290))
			{
				ang1 = 0.0;
			}
			
			double	ang2 = 0.0;
			
			// Start equal to end means a full turn.
			if( CadLibrary.tg_parmzero(arc.sp.x-arc.ep.x, 0.000000009999999939225290) &&
			   CadLibrary.tg_parmzero(arc.sp.y-arc.ep.y, 0.000000009999999939225290))
			{
				ang2 = 6.283185307179586;
			}
			else
			{
				CadMath.MatCosLin( arc.cp.x, arc.cp.y, 0.0, arc.ep.x, arc.ep.y, 0.0, ref l1, ref l2, ref l3 );
				double	ang3 = Math.Atan2(l2, l1);
				
				for(;ang3 >= 6.283185307179586; ang3 -= 6.283185307179586){}
					
				for(;ang3 < 0.0; ang3 += 6.283185307179586){}
					
				if( CadLibrary.tg_parmzero(ang3, 0.000000009999999939225290) ||
				   CadLibrary.tg_parmzero(ang3-6.283185307179586, 0.000000009999999939225290))
				{
					ang3 = 0.0;
				}
				
				if( CadLibrary.tg_parmzero(ang1-ang3, 0.000000009999999939225290))
				{
					ang2 = 6.283185307179586;
				}
				else
				{
					// sr 1 sweeps with increasing angle, any other value with decreasing angle.
					// The difference is wrapped into [0, 2π).
					ang2 = (arc.sr==1)?(ang3-ang1):(ang1-ang3);

					for(;ang2 >= 6.283185307179586; ang2 -= 6.283185307179586){}
						
					for(;ang2 < 0.0; ang2 += 6.283185307179586){}
						
					if( CadLibrary.tg_parmzero(ang2, 0.000000009999999939225290) ||
					   CadLibrary.tg_parmzero(ang2-6.283185307179586, 0.000000009999999939225290))
					{
						ang2 = 0.0;
					}
				}
			}
			
			// Plan arc length. Example: radius 10 and a sweep of π/2 give 15.708.
			double	larc = Math.Abs(ang2) * rad ;
			
			if( CadLibrary.tg_parmzero(delta - larc, 0.000000009999999939225290) )
			{
				pout.x = arc.ep.x;
				pout.y = arc.ep.y;
				pout.z = arc.ep.z;

				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			// Past the end: the end point is returned with RESOL_OUT.
			if( delta > larc )
			{
				pout.x = arc.ep.x;
				pout.y = arc.ep.y;
				pout.z = arc.ep.z;
				
				return CAD_RESOLTYPE.RESOL_OUT;
			}
			
			// Angle to advance, δ/r.
			l1 = delta / rad;
			
			for(;l1 >= 6.283185307179586; l1 -= 6.283185307179586){}
				
			for(;l1 < 0.0; l1 += 6.283185307179586){}
				
			if( CadLibrary.tg_parmzero(l1, 0.000000009999999939225290) ||
			   CadLibrary.tg_parmzero(l1-6.283185307179586, 0.000000009999999939225290))
			{
				l1 = 0.0;
			}
			
			ang2 = (arc.sr == 1)?(ang1+l1):(ang1-l1);
			
			for(;ang2 >= 6.283185307179586; ang2 -= 6.283185307179586){}
				
			for(;ang2 < 0.0; ang2 += 6.283185307179586){}

			pout.x = arc.cp.x + rad * Math.Cos(ang2);
			pout.y = arc.cp.y + rad * Math.Sin(ang2);
			
			// Height in proportion to the length covered.
			l1 = delta/larc * (arc.ep.z - arc.sp.z);
			
			pout.z = l1 + arc.sp.z;
			
			return CAD_RESOLTYPE.RESOL_ON;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da un arco 3D spaziale dove la distanza punto è dd
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="dd">Distanza dall'inizio linea</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntDeltaArcSpace( CAD_ARC3D arc, double dd, ref CAD_PNT3D pout )
		{
			// Level arcs take the plane routine directly.
			if( CadLibrary.tg_parmzero(arc.sp.z - arc.ep.z,0.000000009999999939225290) )
				return PntDeltaArcPlane( arc, dd, ref pout );
			
			pout.x = arc.sp.x;
			pout.y = arc.sp.y;
			pout.z = arc.sp.z;
			
			if( CadLibrary.tg_parmzero(dd,0.000000009999999939225290) )
				return CAD_RESOLTYPE.RESOL_ON;
			
			if( CadLibrary.tg_parmzero(arc.ArcoRad(false),0.000000009999999939225290) )
				return CAD_RESOLTYPE.RESOL_NOK;
			
			double	delta = Math.Abs(dd);
			
			// Length of the helix including its rise.
			double	l1 = CadGeo.GeoLengthArcSpace(arc);
			
			if( CadLibrary.tg_parmzero(delta - l1, 0.000000009999999939225290) )
			{
				pout.x = arc.ep.x;
				pout.y = arc.ep.y;
				pout.z = arc.ep.z;

				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			if( delta > l1 )
			{
				pout.x = arc.ep.x;
				pout.y = arc.ep.y;
				pout.z = arc.ep.z;
				
				return CAD_RESOLTYPE.RESOL_OUT;
			}
			
			double	l2 = arc.ep.z - arc.sp.z;
			// dd is split into rise (l3, in proportion to the total rise) and plan distance (l4,
			// by Pythagoras). Example: length 50, rise 40, dd=25 give l3=20 and l4=15.
			double	l3 = delta * l2 / l1;
			double	l4 = Math.Sqrt( delta*delta - l3*l3);
			
			CAD_RESOLTYPE	ret = PntDeltaArcPlane( arc, l4, ref pout);
			
			// The height set by the plane routine is replaced with the proportional rise.
			pout.z = arc.sp.z + l3;

			return ret;
		}
		
		/// <summary>
		/// Calcola il punto 3D partendo da un arco 3D fisico di piano o spaziale
		/// </summary>
		/// <param name="arc">Arco 3D</param>
		/// <param name="dd">Distanza dall'inizio linea</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE PntDeltaArcSpace(CAD_ARCSPACE arc, double dd, ref CAD_PNT3D pout)
		{
			Int16	rc = 0;

			CAD_FACE3D	fc;
			fc = new CAD_FACE3D();
			
			CAD_ARC3D	ar;
			ar = new CAD_ARC3D();
			
			// Worked in face coordinates, then mapped back to base coordinates.
			if( CadArcSp.ArcSpaceToArc( arc, ref fc, ref ar, ref rc ) == 0 )
			{
				return CAD_RESOLTYPE.RESOL_NOK;
			}
			
			CAD_PNT3D	pfc;
			pfc = new CAD_PNT3D();
			
			CAD_RESOLTYPE	crt = PntDeltaArcSpace(ar, dd, ref pfc);

			pout = CadFace.PntFromFaceToBase( fc, pfc);
			
			return crt;
		}
			
		/// <summary>
		/// Calcola il punto 3D partendo da una conica di tipo arco, con una distanza che va da qzI a qzO, e la distanza del punto da qzI
		/// </summary>
		/// <param name="conica">Conica 2D di tipo arco</param>
		/// <param name="qzI">Quota sull'arco iniziale</param>
		/// <param name="qzO">quota sull'arco finale</param>
		/// <param name="dd">Distanza dall'inizio arco</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE PntDeltaArcConica(CAD_ARCCONICA conica, double qzI, double qzO, double dd, ref CAD_PNT3D pout)
		{
			// 1e-5 is used both for tessellation and for the zero-distance test.
			double	esi = 0.000009999999747378752;
			
			CAD_PNT2D	cp = new CAD_PNT2D(conica.ell.cp.x, conica.ell.cp.y);
			
			bool		bzExt = false;

			int			np = 30;
			int			qu = 0;
		
			if( conica.ell.tipo == 0)
			{
				qu = (int)conica.ell.rad;
				
				if( qu >= 8 && qu <= 30)
					np = qu;
			}
			
			CAD_ARC3D[]	arcs = new CAD_ARC3D[128];
			
			if( CadPoli.ArcsListaConica( conica.ell.angType, conica, bzExt?(1):(0), cp, np, qzI, qzO, esi, ref arcs, ref qu) == false || qu == 0)
			{
				return CAD_RESOLTYPE.RESOL_NOK;
			}
			
			// Default is the start, returned for a zero distance.
			pout = arcs[0].sp;
			
			double	delta = Math.Abs(dd);
			
			if( CadLibrary.tg_parmzero(delta, esi))
			{
				return	CAD_RESOLTYPE.RESOL_ON;
			}
			
			double	l1 = 0.0;
			double	l2 = 0.0;
			double	l3 = 0.0;
			
			Int32	i = 0;

			for( i = 0; i < qu; i++ )
			{
				// Degenerate pieces are measured as chords.
				if( Math.Abs(arcs[i].sp.x - arcs[i].ep.x) <= 0.000000009999999939225290 &&
				    Math.Abs(arcs[i].sp.y - arcs[i].ep.y) <= 0.000000009999999939225290)
				{
					l1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PL_XY,arcs[i].sp, arcs[i].ep);
				}
				else
				{
					CadArc.ArcoDim( arcs[i].sp.x, arcs[i].sp.y, arcs[i].ep.x, arcs[i].ep.y, arcs[i].cp.x,arcs[i].cp.y, arcs[i].sr, ref l2, ref l1);
				}
				
				l3 += l1;

				// Stops on the piece where the running length reaches dd; i points at that piece.
				if( l3 >= delta )
					break;
			}


			// dd equal to the total length gives the last end.
			if( CadLibrary.tg_parmzero(delta-l3, esi))
			{
				pout = arcs[qu-1].ep;
				
				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			if( delta > l3 )
			{
				pout = arcs[qu-1].ep;
				
				return CAD_RESOLTYPE.RESOL_OUT;
			}
			
			// Distance left inside piece i, found by removing the length before it.
			l3 = delta - (l3-l1);
			
			return PntDeltaArcPlane( arcs[i], l3, ref pout);
		}
		
		/// <summary>
		/// Calcola il punto con un angolo su un arco 3D
		/// </summary>
		/// <param name="angType">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="arc">Arco 3D</param>
		/// <param name="ang">angolo da trovare</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntAngArc( CAD_ANGLE angType, CAD_ARC3D arc, double ang, ref CAD_PNT3D pout)
		{
			pout.x = arc.sp.x;
			pout.y = arc.sp.y;
			pout.z = arc.sp.z;
			
			
			double	ang1 = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			// Whole turns are removed from the requested angle.
			for( ;ang1 > 6.283185317179586;ang1 -= 6.283185307179586){} ;
			
			// Angles at or below 1e-8, including all negative angles, give the start.
			if( ang1 <= 0.000000009999999939225290 )
			{
				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			double	rad = arc.ArcoRad(false);
			
			if( CadLibrary.tg_parmzero(rad,0.000000009999999939225290) )
				return CAD_RESOLTYPE.RESOL_NOK;
			

			double	l1 = 0.0;
			double	l2 = 0.0;
			double	l3 = 0.0;

			CadMath.MatCosLin( arc.cp.x,arc.cp.y, 0.0, arc.sp.x, arc.sp.y, 0.0, ref l1, ref l2, ref l3);

			// Start angle in [0, 2π).
			double	ang2 = Math.Atan2(l2,l1);

			for( ;ang2 >= 6.283185307179586; ang2 -=6.283185307179586){} ;
			for( ;ang2 < 0.0; ang2 +=6.283185307179586){} ;
			
			double	ang3 = 0.0;
			
			if( CadLibrary.tg_parmzero(arc.sp.x - arc.ep.x,0.000000009999999939225290) &&
			    CadLibrary.tg_parmzero(arc.sp.y - arc.ep.y,0.000000009999999939225290))
			{
				ang3 = 6.283185307179586;
			}
			else
			{
				CadMath.MatCosLin( arc.cp.x,arc.cp.y, 0.0, arc.ep.x, arc.ep.y, 0.0, ref l1, ref l2, ref l3);
				
				double	ang4 = Math.Atan2( l2, l1);
				
				for( ;ang4 >= 6.283185307179586; ang4 -= 6.283185307179586){} ;
				for( ;ang4 < 0.0; ang4 += 6.283185307179586){} ;
					
				if( CadLibrary.tg_parmzero(ang2-ang4, 0.000000009999999939225290))
				{
					ang3 = 6.283185307179586;
				}
				else
				{
					// Sweep of the arc, signed by direction, wrapped into [0, 2π).
					ang3 = (arc.sr==1)?(ang4-ang2):(ang2-ang4);

					for( ;ang3 >= 6.283185307179586; ang3 -= 6.283185307179586){} ;
					for( ;ang3 < 0.0; ang3 += 6.283185307179586){} ;
				}
			}
			
			if( CadLibrary.tg_parmzero(ang1-ang3, 0.000000009999999939225290) )
			{
				pout.x = arc.ep.x;
				pout.y = arc.ep.y;
				pout.z = arc.ep.z;

				return CAD_RESOLTYPE.RESOL_ON;
			}
			
			// An angle past the sweep returns the end with RESOL_OUT.
			if( ang1 > ang3 )
			{
				pout.x = arc.ep.x;
				pout.y = arc.ep.y;
				pout.z = arc.ep.z;
				
				return CAD_RESOLTYPE.RESOL_OUT;
			}
			
			double	l1t = ang3 * rad;
			double	l2t = ang1 * rad;

			// Direction flag 1 adds the angle, any other value subtracts it.
			if( arc.sr == 1 )
			{
				pout.x = arc.cp.x + rad * Math.Cos(ang2 + ang1);
				pout.y = arc.cp.y + rad * Math.Sin(ang2 + ang1);
			}
			else
			{
				pout.x = arc.cp.x + rad * Math.Cos(ang2 - ang1);
				pout.y = arc.cp.y + rad * Math.Sin(ang2 - ang1);
			}

			// Works out to sp.z + (ang1/ang3)·(ep.z − sp.z): the height is linear in the angle
			// covered.
			pout.z = (l2t * (arc.ep.z - arc.sp.z) + l1t * arc.sp.z)/ l1t;
			
			return CAD_RESOLTYPE.RESOL_ON;
		}
		
		/// <summary>
		/// Calcola il punto su un arco 3D con angolo come riferimento
		/// </summary>
		/// <param name="angType">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="arc">Arco 3D fisico</param>
		/// <param name="ang">angolo cercato</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE	PntAngArc( CAD_ANGLE angType, CAD_ARCSPACE arc, double ang, ref CAD_PNT3D pout)
		{
			Int16	rc = 0;

			CAD_FACE3D	fc;
			fc = new CAD_FACE3D();
			
			CAD_ARC3D	ar;
			ar = new CAD_ARC3D();
			
			if( CadArcSp.ArcSpaceToArc( arc, ref fc, ref ar, ref rc ) == 0 )
			{
				return CAD_RESOLTYPE.RESOL_NOK;
			}
			
			CAD_PNT3D	pfc;
			pfc = new CAD_PNT3D();
			
			CAD_RESOLTYPE	crt = PntAngArc(angType, ar, ang, ref pfc);

			pout = CadFace.PntFromFaceToBase( fc, pfc);
			
			return crt;
		}
		

		/// <summary>
		/// Calcola il punto su un arco conica
		/// </summary>
		/// <param name="angType">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="conica">conica 2D arco</param>
		/// <param name="qzI">Quota sull'arco iniziale</param>
		/// <param name="qzO">quota sull'arco finale</param>
		/// <param name="ang">Angolo da calcolare</param>
		/// <param name="pout">Punto calcolato (OUTPUT)</param>
		/// <returns>
		/// <para>
		/// RESOL_NOK = Nessun punto restituito
		/// </para>
		/// <para>
		/// RESOL_ON = Punto Corretto
		/// </para>
		/// <para>
		/// RESOL_OUT = Punto all'esterno della linea
		/// </para>
		/// </returns>
		public static CAD_RESOLTYPE PntAngArcConica(CAD_ANGLE angType, CAD_ARCCONICA conica, double qzI, double qzO, double ang, ref CAD_PNT3D pout)
		{
			pout.PntReset();
			
			double	l1 = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, ang);
			double	l2 = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, conica.angI );
			double	l3 = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, conica.angO );
			
			double	res = 0.000009999999747378752;

			CAD_ARC3D	cf;
			cf = new CAD_ARC3D();
			
			cf.cp = conica.ell.cp;
			// An auxiliary circle of radius 100 around the conic centre carries the span, so an
			// angle can be measured along the conic's sweep.
			cf.rad = 100.0;
			
			cf.sr = conica.sr;
			
			CAD_PNT3D	cp = new CAD_PNT3D( conica.ell.cp.x, conica.ell.cp.y, 0.0);
			CAD_LINE3D	ln = new CAD_LINE3D();
			
			CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, cp, 100.0, l2, ref ln);
			
			cf.sp = ln.p2;
			
			CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, cp, 100.0, l3, ref ln);
			
			cf.ep = ln.p2;
			
			CAD_PNT3D	tmp = new CAD_PNT3D();

			if( (short)PntAngArc(CAD_ANGLE.AG_RADIAN, cf, l1, ref tmp) == 0 )
			{
				return CAD_RESOLTYPE.RESOL_NOK;
			}

			// The direction from the centre to the found point becomes the polar angle passed to
			// Pnt3dArcConica.
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.PL_XY, CAD_ANGLE.AG_RADIAN, cp, tmp, ref l1 );
			
			Int16	rc = Pnt3dArcConica( angType, conica, qzI, qzO, l1, ref pout);
			
			// Pnt3dArcConica presets pout to the centre. Still being there after a failure means
			// no point was produced.
			if( rc == 0 && Math.Abs(pout.x - conica.ell.cp.x)<= res && Math.Abs(pout.y - conica.ell.cp.y)<= res)
			{
				return	CAD_RESOLTYPE.RESOL_NOK;
			}
			
			if( rc != 0 )
				return CAD_RESOLTYPE.RESOL_ON;

			return CAD_RESOLTYPE.RESOL_OUT;
		}

		/// <summary>
		/// Verifica se e' possibile il punto sull'arco
		/// </summary>
		/// <param name="arc">Arco 2D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <returns>
		/// FALSO = Punto non appartiene all'arco	VERO = Punto appartiene all'arco
		/// </returns>
		public static bool	PntOnArc( CAD_ARC3D arc, CAD_PNT2D pnt )
		{
			CAD_PNT2D	p1 = new CAD_PNT2D(arc.sp.x, arc.sp.y);
			CAD_PNT2D	p2 = new CAD_PNT2D(arc.ep.x, arc.ep.y);
			
			
			// Either end within 1e-8 counts as on the arc, before any radius test.
			if( PntEQPnt( p1, pnt, 0.000000009999999939225290) || PntEQPnt( p2, pnt, 0.000000009999999939225290))
				return true;
			
			// The point must lie within 1e-5 of the stored radius.
			if( Math.Abs(CadGeo.GeoDistancePntToPnt(pnt, arc.cp) - arc.rad) > 0.000009999999747378752 )
				return false;
			
			
			Int16	wise = arc.sr;
			
			// A closed arc contains every point at that radius.
			if( PntEQPnt( p2, p1, 0.000000009999999939225290 ))
				return true;

			// The point must wind start→point→end the same way as the arc; collinear points fail.
			if( CadGeo.GeoWiseThreePti(p1, pnt, p2, ref wise) == false )
				return false;
			
			if( wise != arc.sr )
				return false;

			return true;
		}
		
		/// <summary>
		/// Verifica se e' possibile il punto sulla linea
		/// </summary>
		/// <param name="plane">Piano di lavoro</param>
		/// <param name="lin">Linea 2D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <returns>
		/// FALSO = Punto non appartiene alla linea	VERO = Punto appartiene alla linea
		/// </returns>
		public static bool	PntOnLin( CAD_PLANE plane, CAD_LINE3D lin, CAD_PNT2D pnt )
		{
			CAD_LINE	l1 = new CAD_LINE( plane, lin);
			
			// Tests the infinite line only, with no check for the segment's ends.
			if( Math.Abs( l1.a * pnt.x + l1.b * pnt.y + l1.c ) <= 0.000009999999747378752 )
			{
				return	true;
			}

			return false;
		}
		
		/// <summary>
		/// Verifica se e' possibile il punto sulla linea
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <returns>
		/// FALSO = Punto non appartiene alla linea	VERO = Punto appartiene alla linea
		/// </returns>
		public static bool	PntOnLin( CAD_LINE2D lin, CAD_PNT2D pnt )
		{
			CAD_LINE	l1 = new CAD_LINE( lin);
			
			if( Math.Abs( l1.a * pnt.x + l1.b * pnt.y + l1.c ) <= 0.000009999999747378752 )
			{
				return	true;
			}

			return false;
		}
		
		/// <summary>
		/// Verifica se e' possibile il punto sulla linea
		/// </summary>
		/// <param name="lin">Linea 3D</param>
		/// <param name="pnt">Punto 3D</param>
		/// <returns>
		/// FALSO = Punto non appartiene alla linea	VERO = Punto appartiene alla linea
		/// </returns>
		public static bool	PntOnLin( CAD_LINE3D lin, CAD_PNT3D pnt )
		{
			// A zero-length line accepts any point. Points at either end are accepted without the
			// distance test.
			if( PntEQPnt(lin.p1, lin.p2, 0.000000009999999939225290) || PntEQPnt( lin.p1, pnt, 0.000000009999999939225290) || PntEQPnt( lin.p2, pnt, 0.000000009999999939225290 ) )
				return true;
			
			if( CadLibrary.tg_distpntlnsp_ls(pnt,lin) > 0.000009999999747378752 )
				return false;

			return true;
		}

		/// <summary>
		/// Verifica se il punto è interno al rettangolo
		/// </summary>
		/// <param name="plane">Piano</param>
		/// <param name="rect">Rettangolo 2D</param>
		/// <param name="pnt">Punto 3D</param>
		/// <returns>
		/// FALSO = Punto non appartiene al rettangolo	VERO	= Punto appartiene al rettangolo
		/// </returns>
		public static bool	PntInRect( CAD_PLANE plane, CAD_RECT2D rect, CAD_PNT3D pnt)
		{
			CAD_PNT2D	lpnt;
			lpnt = new CAD_PNT2D();
			
			// The 3D point is reduced to the two coordinates of the plane first.
			lpnt.PntSet( plane, pnt);

			if( lpnt.x < rect.llc.x || lpnt.y < rect.llc.y ||
			    lpnt.x > rect.urc.x || lpnt.y > rect.urc.y )
			{
				return false;
			}
				
			return true;
		}
		
		/// <summary>
		/// Verifica se il punto è interno al rettangolo con un delta su ogni direzione
		/// </summary>
		/// <param name="plane">Piano</param>
		/// <param name="rect">Rettangolo 2D</param>
		/// <param name="pnt">Punto 3D</param>
		/// <param name="epsQ">Valore da aggiungere al rettangolo ogni direzione</param>
		/// <returns>
		/// FALSO = Punto non appartiene al rettangolo	VERO	= Punto appartiene al rettangolo
		/// </returns>
		public static bool PntInRect(CAD_PLANE plane, CAD_RECT2D rect, CAD_PNT3D pnt, double epsQ)
		{
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			CAD_PNT2D	lpnt;
			lpnt = new CAD_PNT2D();
			
			lpnt.PntSet( plane, pnt);

			if( lpnt.x < rect.llc.x-eps || lpnt.y < rect.llc.y-eps )
				return false;
			
			if( lpnt.x > rect.urc.x+eps || lpnt.y > rect.urc.y+eps )
				return false;

			return true;
		}
		
		/// <summary>
		/// Verifica se il punto è interno al rettangolo 3D
		/// </summary>
		/// <param name="rect">Rettangolo 3D</param>
		/// <param name="pnt">Punto 3D</param>
		/// <returns>
		/// FALSO = Punto non appartiene al rettangolo	VERO = Punto appartiene al rettangolo
		/// </returns>
		public static bool	PntInRect(CAD_RECT3D rect, CAD_PNT3D pnt )
		{
			if( pnt.x < rect.llc.x || pnt.y < rect.llc.y || pnt.z < rect.llc.z)
			{
				return false;
			}
			
			if( pnt.x > rect.urc.x || pnt.y > rect.urc.y || pnt.z > rect.urc.z )
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Verifica se il punto è interno al rettangolo 3D con possibilità di Delta
		/// </summary>
		/// <param name="rect">Rettangolo 3D</param>
		/// <param name="pnt">Punto 3D</param>
		/// <param name="epsQ">Valore da aggiungere ogni direzione</param>
		/// <returns>
		/// FALSO = Punto non appartiene al rettangolo	VERO = Punto appartiene al rettangolo
		/// </returns>
		public static bool	PntInRect(CAD_RECT3D rect, CAD_PNT3D pnt, double epsQ )
		{
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			if( pnt.x < rect.llc.x-eps || pnt.y < rect.llc.y-eps || pnt.z < rect.llc.z-eps)
			{
				return false;
			}
			
			if( pnt.x > rect.urc.x+eps || pnt.y > rect.urc.y+eps || pnt.z > rect.urc.z+eps )
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Verifica se il punto 3D e' contenuto in una linea 3D
		/// </summary>
		/// <param name="plane">Piano di lavoro</param>
		/// <param name="lin">Linea 3D</param>
		/// <param name="pnt">Punto 3D</param>
		/// <param name="epsQ">Valore da aggiungere di delta</param>
		/// <returns>
		/// FALSO = Punto non appartiene alla linea	VERO = Punto appartiene alla linea
		/// </returns>
		public static bool	PntInLin( CAD_PLANE plane, CAD_LINE3D lin, CAD_PNT3D pnt, double epsQ )
		{
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			double	l1 = CadGeo.GeoDistancePntToPnt( plane, lin.p1, pnt);
			double	l2 = CadGeo.GeoDistancePntToPnt( plane, lin.p2, pnt);

			// The sum of distances to the ends must equal the segment length within eps, which
			// rejects points beyond the ends.
			if( Math.Abs(CadGeo.GeoDistancePntToPnt( plane, lin.p1, lin.p2) - l2 - l1) > eps )
			{
				return false;
			}
			
			if( CadGeo.GeoDistancePntToLin( plane, pnt, lin ) > eps )
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Verifica se il punto 2D e' contenuto in una linea 2D
		/// </summary>
		/// <param name="lin">Linea 2D</param>
		/// <param name="pnt">Punto 2D</param>
		/// <param name="epsQ">Valore da aggiungere di delta</param>
		/// <returns>
		/// FALSO = Punto non appartiene alla linea	VERO = Punto appartiene alla linea
		/// </returns>
		public static bool	PntInLin( CAD_LINE2D lin, CAD_PNT2D pnt, double epsQ )
		{
			double	eps = ( epsQ < 0.000000000009999999960041972 )?(0.000000009999999939225290):(epsQ);
			
			double	l1 = CadGeo.GeoDistancePntToPnt( lin.p1, pnt);
			double	l2 = CadGeo.GeoDistancePntToPnt( lin.p2, pnt);

			double	l3 = CadGeo.GeoDistancePntToPnt( lin.p1, lin.p2);

			if( CadGeo.GeoDistancePntToLin( pnt, lin ) > eps )
			{
				return false;
			}
			
			// Within both end distances, or the sum equals the length; either counts as lying
			// between the ends.
			if( (l1 <= l3 && l2 <= l3) || Math.Abs(l3-l2-l1) <= eps )
			{
				return true;
			}
			
			if( l1 <= eps || l2 <= eps )
			{
				return true;// Caso dove ci sono punti coincidenti
			}

			return false;
		}
		
		/// <summary>
		/// Permette di fare un ribalta
		/// </summary>
		/// <param name="pnt">Punto 2d da ribaltare</param>
		/// <param name="lin">linea 2D da usare come ribalta</param>
		/// <param name="pout">punto ribaltato</param>
		/// <returns>
		/// Sempre VERO!
		/// </returns>
		public static Int16	PntMirror( CAD_PNT2D pnt, CAD_LINE2D lin, ref CAD_PNT2D pout)
		{
			pout.x = pnt.x;
			pout.y = pnt.y;
			
			// For axis-aligned lines the point is reflected directly on the fixed coordinate. A
			// line within tolerance of both is a point, and is reflected through it.
			if( Math.Abs(lin.p1.x-lin.p2.x) <= 0.000000009999999939225290 || Math.Abs(lin.p1.y-lin.p2.y) <= 0.000000009999999939225290)
			{
				if( Math.Abs(lin.p1.x-lin.p2.x) <= 0.000000009999999939225290)
					pout.x = 2 * lin.p1.x - pnt.x;
				
				if( Math.Abs(lin.p1.y-lin.p2.y) <= 0.000000009999999939225290)
					pout.y = 2 * lin.p1.y - pnt.y;
			}
			else
			{
				// Second point of the perpendicular through pnt, with direction (1, −dx/dy). The
				// 100000 offset keeps the two points far apart.
				CAD_PNT2D	pr = new CAD_PNT2D( pnt.x + 100000.0, pnt.y - (100000.0 * (lin.p2.x - lin.p1.x) / (lin.p2.y - lin.p1.y)));
				
				CAD_LINE2D	linr = new CAD_LINE2D( pnt.x, pnt.y, pr.x, pr.y);
				CAD_LINE	l1,l2;
				
				l1 = new CAD_LINE(lin);
				l2 = new CAD_LINE(linr);
				
				// The reflection is 2·foot − pnt. If the crossing fails, pnt is returned
				// unchanged, though the result is still 1.
				if( CadPnt.PntIntLineLine( l1,l2,0.000000009999999939225290, ref pr) != 0 )
				{
					pout.x = pr.x * 2 - pnt.x;
					pout.y = pr.y * 2 - pnt.y;
				}
			}

			return 1;
		}
		
		/// <summary>
		/// Permette di ruotare un punto dato un angolo
		/// </summary>
		/// <param name="angType">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="pnt">punto da ruotare</param>
		/// <param name="pntC">Punto rotazione</param>
		/// <param name="brel_ang">Rotazione angolare da attuare </param>
		/// <param name="ang">Rotazione da compiere Angolo in base a Punto XY oppure Angolo relativo a brel_ang</param>
		/// <param name="pout">Punto pnt ruotato</param>
		/// <param name="angrel">Angolo relativo</param>
		/// <returns>
		/// FALSO se pnt e pntC sono uguali
		/// </returns>
		/// <remarks>
		/// ang è diviso in base a brel_ang.
		/// </remarks>
		public static Int16	PntRotate( CAD_ANGLE angType, CAD_PNT2D pnt, CAD_PNT2D pntC, Int16 brel_ang, double ang, ref CAD_PNT2D pout, ref double angrel)
		{
			angrel = 0.0;
			pout.x = pnt.x;
			pout.y = pnt.y;

			double	ldist = CadGeo.GeoDistancePntToPnt(pnt, pntC);
			
			// The point on the centre has no radius to rotate.
			if( ldist < 0.000000009999999939225290 )
				return 0;

			CadGeo.GeoAngle( CAD_ANGLE.AG_DEG, angType, 0.001);

			double	apu = CadGeo.GeoAngle( angType, CAD_ANGLE.AG_RADIAN, ang);
			CAD_LINE3D l1,l2;
			l1 = new CAD_LINE3D( );
			l2 = new CAD_LINE3D( );
			
			double	angtmp = 0.0;
			
			// Relative mode: rotates by ang and reports the same angle as relative, and apu
			// becomes the absolute angle of the line from pnt to pntC.
			if( brel_ang > 0 )
			{
				angtmp = ang;
				
				// Rotations below the angular tolerance are skipped.
				if( Math.Abs(apu) >= 0.000017453292519943296)
				{
					Pnt2dRotate( CAD_ANGLE.AG_RADIAN, pntC, apu, ref pout);
				}
				
				l1.LineSet( pnt.x,pnt.y,0.0,pntC.x,pntC.y,0.0);
				
				CadGeo.GeoAngleLin( CAD_PLANE.PL_XY, angType, l1, ref apu);
			}
			else
			{
				// Absolute mode: the point is placed at the same distance from the centre at angle
				// ang; the signed change is returned in angrel.
				pout.x = pntC.x + ldist * Math.Cos(apu);
				pout.y = pntC.y + ldist * Math.Sin(apu);
				
				l1.LineSet( pntC.x,pntC.y,0.0,pnt.x,pnt.y,0.0);
				l2.LineSet( pntC.x,pntC.y,0.0,pout.x,pout.y,0.0);

				CadGeo.GeoAngleTwoLin( CAD_PLANE.PL_XY, CAD_ANGLE.AG_DEG, l1, l2, ref angtmp);

				// Wrapped into (−180°, 180°] so the relative angle has the shorter sign.
				if( angtmp > 180.0 )
					angtmp -= 360.0;
				
				angtmp = CadGeo.GeoAngle( CAD_ANGLE.AG_DEG, angType, angtmp );
			}
			
			angrel = angtmp;
			
			return 1;
		}
		
		/// <summary>
		/// Permette di ruotare un punto dato un punto di base
		/// </summary>
		/// <param name="angType">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="pnt">Punto da ruotare</param>
		/// <param name="pntC">Punto di base</param>
		/// <param name="pntAxe">Punto Asse</param>
		/// <param name="pout">Punto ritornato pnt ruotato</param>
		/// <param name="angabs">Angolo assoluto rispetto all'asse</param>
		/// <param name="angrel">Angolo relativo rispetto all'asse</param>
		/// <returns></returns>
		public static Int16	PntOnAxeRotate( CAD_ANGLE angType, CAD_PNT2D pnt, CAD_PNT2D pntC, CAD_PNT2D pntAxe, ref CAD_PNT2D pout, ref double angabs, ref double angrel)
		{
			angabs = 0.0;
			angrel = 0.0;
			pout.x = pnt.x;
			pout.y = pnt.y;
			
			if( CadGeo.GeoDistancePntToPnt(pnt, pntC) < 0.000000009999999939225290 )
				return 0;

			CAD_LINE3D l1 = new CAD_LINE3D( pntC.x, pntC.y, 0.0, pnt.x ,pnt.y ,0.0);
			CAD_LINE3D l2 = new CAD_LINE3D( pntC.x, pntC.y, 0.0, pntAxe.x ,pntAxe.y ,0.0);
			
			double	angtmp = 0.0;
			double	angtmp1 = 0.0;

			// Angle from the point's direction to the axis direction, wrapped into (−180°, 180°];
			// the point is rotated onto the axis.
			CadGeo.GeoAngleTwoLin( CAD_PLANE.PL_XY, CAD_ANGLE.AG_DEG, l1, l2, ref angtmp1);
			
			if( angtmp1 > 180.0 )
				angtmp1 -= 360.0;
				
			angtmp1 = CadGeo.GeoAngle( CAD_ANGLE.AG_DEG, CAD_ANGLE.AG_RADIAN, angtmp1);

			if( Math.Abs(angtmp1) >= 0.000017453292519943296)
			{
				Pnt2dRotate( CAD_ANGLE.AG_RADIAN, pntC, angtmp1, ref pout);
			}

			l1.LineSet( pntC.x, pntC.y, 0.0, pout.x ,pout.y,0.0);
			
			CadGeo.GeoAngleLin( CAD_PLANE.PL_XY, angType, l1, ref angtmp);
			
			// The relative angle is returned in the caller's unit.
			angtmp1 = CadGeo.GeoAngle( CAD_ANGLE.AG_RADIAN, angType, angtmp1);
			
			angabs = angtmp;
			angrel = angtmp1;
			
			return 1;
		}
		
		/// <summary>
		/// Permette di ruotare un punto dato un angolo
		/// </summary>
		/// <param name="at">Tipo di angolo<para>(default = Sessagesimali)</para></param>
		/// <param name="p1">Punto centro</param>
		/// <param name="ang">Angolo da ruotare</param>
		/// <param name="pnt">Punto da ruotare</param>
		internal static void Pnt2dRotate( CAD_ANGLE at, CAD_PNT2D p1, double ang, ref CAD_PNT2D pnt )
		{
			double	ang1 = CadGeo.GeoAngle( at, CAD_ANGLE.AG_RADIAN, ang );

			double	d1 = CadGeo.GeoDistancePntToPnt( p1, pnt );

			// The zero test uses the angle in the caller's unit; zero radius also means nothing to
			// do.
			if( Math.Abs(ang) < 0.000000009999999939225290 || d1 < 0.000000009999999939225290 )
				return;
			
			double	cx = (pnt.x-p1.x)/d1;
			double	cy = (pnt.y-p1.y)/d1;

			// Standard 2D rotation of the unit offset by ang1 anticlockwise, scaled back by d1.
			double	v_y = cy*Math.Cos(ang1) + cx*Math.Sin(ang1);
			double	v_x = cx*Math.Cos(ang1) - cy*Math.Sin(ang1);

			pnt.x = p1.x + d1 * v_x;
			pnt.y = p1.y + d1 * v_y;
		}
		
		/// <summary>
		/// Punto a distanza dd
		/// </summary>
		/// <param name="x1">ascissa</param>
		/// <param name="y1">ordinata</param>
		/// <param name="x2">ascissa</param>
		/// <param name="y2">ordinata</param>
		/// <param name="dd">distanza</param>
		/// <param name="x3">Risultato Ascissa (OUTPUT)</param>
		/// <param name="y3">Risultato Ordinata (OUTPUT)</param>
		/// <returns>
		/// -2	Dd troppo piccola<para>-1	Punto 1 = Punto 2 (Non retta)</para><para>0	OPERAZIONE ESEGUITA CORRETTAMENTE</para>
		/// </returns>
		internal static int punto_tpd(double x1, double y1, double x2, double y2, double dd, ref double x3, ref double y3)
		{
			// Outputs are preset to point 1, so the error returns hand it back.
			x3 = x1;
			y3 = y1;
			
			if( CadLibrary.tg_parmzero(dd, 0.000000009999999939225290) )
			{
				return -2;
			}
			
			if( CadLibrary.tg_parmzero(x1-x2, 0.000000009999999939225290) &&
			   CadLibrary.tg_parmzero(y1-y2, 0.000000009999999939225290 ) )
			{
				return -1;
			}
			
			double	cosx = 0, cosy = 0, cosz = 0;
			
			CadMath.MatCosLin( x1, y1, 0.0, x2, y2, 0.0, ref cosx, ref cosy, ref cosz );

			// Moves dd along the unit direction. Example: from (0,0) towards (3,4) with dd=10
			// gives (6,8).
			x3 = x1 + dd * cosx;
			y3 = y1 + dd * cosy;
			
			return 0;
		}
		
		/// <summary>
		/// Funzione per avere intersezione tra una linea e un rettangolo
		/// </summary>
		/// <param name="lin">Linea da intersecare</param>
		/// <param name="rct">rettangolo da intersecare</param>
		/// <param name="p1">Punto Intersezione 1 (OUTPUT)</param>
		/// <param name="p2">Punto Intersezione 2 (OUTPUT)</param>
		/// <returns>
		/// FALSO = Nessuna intersezione trovata	VERO= Inersezione trovata
		/// </returns>
		/// <remarks>
		/// Due intrersezioni porta a lancio della segm() la distanza mottica deve essere maggiore a 0.000009999999747378752
		/// </remarks>
		internal static bool Pnt2dIntLineRect( CAD_LINE lin, CAD_RECT2D rct, ref CAD_PNT2D p1, ref CAD_PNT2D p2)
		{
			p1.PntReset();
			p2.PntReset();
			
			double	q1, q2, q3, q4, q5, q6, q7, q8;
			q1 = q2 = q3 = q4 = q5 = q6 = q7 = q8 = 0.0;
			
			// Edges in order: left, top, right, bottom. 0 means the line hits that edge.
			Int32 ip = CadLibrary.inters_rs( lin.a, lin.b, lin.c, rct.llc.x, rct.llc.y, rct.llc.x, rct.urc.y, 0.000000009999999939225290, ref q1, ref q2 );
			Int32 isp = CadLibrary.inters_rs( lin.a, lin.b, lin.c, rct.llc.x, rct.urc.y, rct.urc.x, rct.urc.y, 0.000000009999999939225290, ref q3, ref q4 );
			Int32 id = CadLibrary.inters_rs( lin.a, lin.b, lin.c, rct.urc.x, rct.urc.y, rct.urc.x, rct.llc.y, 0.000000009999999939225290, ref q5, ref q6 );
			Int32 df = CadLibrary.inters_rs( lin.a, lin.b, lin.c, rct.urc.x, rct.llc.y, rct.llc.x, rct.llc.y, 0.000000009999999939225290, ref q7, ref q8 );
			
			bool ret = false;
			
			// Each pair of hit edges is tried. Pairs closer than 1e-5 are a single corner hit seen
			// on two edges and are skipped. A later matching pair overwrites an earlier one.
			if( ip == 0 && isp == 0 && CadGeo.GeoDistancePntToPnt(q1,q2,q3,q4) >= 0.000009999999747378752 )
			{
				ret = true;
				p1.x = q1;
				p1.y = q2;
				
				p2.x = q3;
				p2.y = q4;
			}
			
			if( ip == 0 && id == 0 && CadGeo.GeoDistancePntToPnt(q1,q2,q5,q6) >= 0.000009999999747378752 )
			{
				ret = true;
				p1.x = q1;
				p1.y = q2;
				
				p2.x = q5;
				p2.y = q6;
			}
			
			if( ip == 0 && df == 0 && CadGeo.GeoDistancePntToPnt(q1,q2,q7,q8) >= 0.000009999999747378752 )
			{
				ret = true;
				p1.x = q1;
				p1.y = q2;
				
				p2.x = q7;
				p2.y = q8;
			}
			
			if( isp == 0 && id == 0 && CadGeo.GeoDistancePntToPnt(q3,q4,q5,q6) >= 0.000009999999747378752 )
			{
				ret = true;
				p1.x = q3;
				p1.y = q4;
				
				p2.x = q5;
				p2.y = q6;
			}
			
			if( isp == 0 && df == 0 && CadGeo.GeoDistancePntToPnt(q3,q4,q7,q8) >= 0.000009999999747378752 )
			{
				ret = true;
				p1.x = q3;
				p1.y = q4;
				
				p2.x = q7;
				p2.y = q8;
			}
			
			if( id == 0 && df == 0 && CadGeo.GeoDistancePntToPnt(q5,q6,q7,q8) >= 0.000009999999747378752 )
			{
				ret = true;
				p1.x = q5;
				p1.y = q6;

				p2.x = q7;
				p2.y = q8;
			}
			
			return	ret;
		}
	}
}
