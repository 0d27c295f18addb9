using System;

namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Costruzione di poligoni, spirali ed entità coniche (ovali ed ellissi) approssimate con archi
	/// </summary>
	public static class CadPoli
	{
		#region Private
		/// <summary>
		/// Shared scratch tables: arr_quad holds the four axis points, arr_ell up to 32 quadrant
		/// arcs. They are static, so all methods using them are not reentrant.
		/// </summary>
		static CadPoli()
		{
			arr_quad = new CAD_PNT2D[4];
			arr_ell = new CAD_LINE2D[32];
		}
		
		static CAD_PNT2D[] arr_quad;
		static CAD_LINE2D[] arr_ell;
		/// <summary>
		/// Lower bound for the working tolerance; every method raises CadPnt.m_epsQ to it.
		/// </summary>
		const double EPSQPX10 = 9.999999747378752e-06;
		/// <summary>
		/// About 0.001° expressed in radians, the tolerance for angle comparisons.
		/// </summary>
		const double EPSANG_S = 1.7453292519943296e-05;
		#endregion
		#region Public
		/// <summary>
		/// La matrice di uscita matOut (2 + nSegm, 5) 
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate Sp per i segmenti CL_POLYLINE, CL_LINE, CL_ARC, CL_CIRCLE
		/// Nelle colonne 3, 4 ci sono le coordinate Ep o Cp per i segmenti CL_PLOYLINE, CL_LINE, CL_ARC, CL_CIRCLE
		/// La matrice è dimensionata in funzione del numero di segmenti
		/// </summary>
		/// <param name="figura">Rettangolo arrotondato</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se trattato corretto, 
		/// 0 in caso di errore</returns>
		public static short Poligono(CAD_RECTANGLE figura, ref double[,] matOut)
		{
			matOut = null;
			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;
			if (figura.lx <= (2.0 * epsQappross) || figura.ly <= (2.0 * epsQappross))
				return 0;
			if (figura.rad > (figura.lx * 0.5) || figura.rad > (figura.ly * 0.5))
				return 0;
			if (Math.Abs(figura.lx - figura.ly) <= (2.0 * epsQappross) && Math.Abs(
				    figura.lx - (2.0 * figura.rad)) <= (2.0 * epsQappross))
				return 0;

			int i;
			short[] arr_ctrl = new short[15];
			for (i = 0; i < 15; i++)
				arr_ctrl[i] = (short)CL_ENTITA.CL_LINE;

			// Row 1 is the start point and rows 2..nSegm+1 the segments, so arr_ell must hold
			// nSegm + 1 points with the last repeating the first.
			int nSegm = 4;
			// Radius below tolerance: a plain rectangle; a corner radius of zero is not treated as
			// rounded.
			if (figura.rad < epsQappross)       //Rettangolo
			{
				i = 0;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
			}
			else if (Math.Abs(figura.ly - (2.0 * figura.rad)) <= epsQappross)    
			//Rettangolo smussato parallelepipedo orizzontale
			{
				i = 0;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5) - figura.rad;
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5) + figura.rad;
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5) + figura.rad;
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5);
				// For arcs p2 holds the arc centre: here the centres of the two end caps lie on
				// the horizontal centreline.
				arr_ell[i].p2.x = arr_ell[i].p1.x;
				arr_ell[i].p2.y = figura.cp.y;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5) - figura.rad;
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5) - figura.rad;
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = arr_ell[i].p1.x;
				arr_ell[i].p2.y = figura.cp.y;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
			}
			else if (Math.Abs(figura.lx - (2.0 * figura.rad)) <= epsQappross) 
			//Rettangolo smussato parallelepipedo verticale
			{
				i = 0;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5) - figura.rad;
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5) - figura.rad;
				arr_ell[i].p2.x = figura.cp.x;
				arr_ell[i].p2.y = arr_ell[i].p1.y;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5) + figura.rad;
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5) + figura.rad;
				arr_ell[i].p2.x = figura.cp.x;
				arr_ell[i].p2.y = arr_ell[i].p1.y;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5) - figura.rad;
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
			}
			else
			{
				// All four corners rounded: four sides plus four quarter arcs.
				nSegm = 8;
				i = 0;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5) - figura.rad;
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5) - figura.rad;
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = arr_ell[i].p1.x;
				arr_ell[i].p2.y = arr_ell[i].p1.y - figura.rad;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5) + figura.rad; 
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5);
				arr_ell[i].p1.y = figura.cp.y + (figura.ly * 0.5) - figura.rad;
				arr_ell[i].p2.x = arr_ell[i].p1.x + figura.rad;
				arr_ell[i].p2.y = arr_ell[i].p1.y;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5);  
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5) + figura.rad;
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x - (figura.lx * 0.5) + figura.rad;  
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5);
				arr_ell[i].p2.x = arr_ell[i].p1.x;
				arr_ell[i].p2.y = arr_ell[i].p1.y + figura.rad; 
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5) - figura.rad;
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5);
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
				i++;
				arr_ell[i].p1.x = figura.cp.x + (figura.lx * 0.5);  
				arr_ell[i].p1.y = figura.cp.y - (figura.ly * 0.5) + figura.rad;
				arr_ell[i].p2.x = arr_ell[i].p1.x - figura.rad;
				arr_ell[i].p2.y = arr_ell[i].p1.y;
				arr_ctrl[i] = (short)CL_ENTITA.CL_ARC;
				i++;
				arr_ell[i].p1.x = arr_ell[0].p1.x;
				arr_ell[i].p1.y = arr_ell[0].p1.y;
				arr_ell[i].p2.x = 0.0;
				arr_ell[i].p2.y = 0.0;
			}
			int nRig = 2 + nSegm;
			int nCol = 5;
			matOut = new double[nRig, nCol];
			if (matOut == null)
				return 0;

			int j;
			// Row 0 is a header holding the column indices, a convention shared by every matrix
			// built here.
			matOut[0, 0] = 0.0;
			matOut[0, 1] = 1.0;
			matOut[0, 2] = 2.0;
			matOut[0, 3] = 4.0;
			matOut[0, 4] = 5.0;

			double angx = CadGeo.GeoAngle(figura.angType, CAD_ANGLE.AG_DEGREE, figura.angx);
			double radPnt = 0.0;
			CAD_PNT2D pout = new CAD_PNT2D();
			short ctrlSeg = (short)CL_ENTITA.CL_LINE;

			// ng goes forward for counterclockwise output and k backward for the other direction.
			// In the reverse case each segment's type and centre come from the entry after k,
			// because an arc ends where the next stored point begins.
			for (int ng = 0, k = nSegm; ng <= nSegm; ng++, k--)
			{
				j = ng + 1;
				matOut[j, 0] = (short)CL_ENTITA.CL_LINE;
				if (j == 1) //Sp
				{
					// All points are rotated by angx around the centre; the counterclockwise
					// rotation flag is about the transform, not the output direction.
					CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, arr_ell[0].p1,
						figura.cp, (short)CL_ROT.CL_ANTIROT, angx, ref pout, ref radPnt);
					matOut[j, 1] = pout.x;
					matOut[j, 2] = pout.y;
				}
				else if (figura.sr == (short)CL_ROT.CL_ANTIROT)
				{
					ctrlSeg = (arr_ctrl[ng] == (short)CL_ENTITA.CL_ARC) ? 
					(short)CL_ENTITA.CL_ARCROT : (short)CL_ENTITA.CL_LINE;
					matOut[j, 0] = ctrlSeg;
					CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, arr_ell[ng].p1,
						figura.cp, (short)CL_ROT.CL_ANTIROT, angx, ref pout, ref radPnt);
					matOut[j, 1] = pout.x;
					matOut[j, 2] = pout.y;
					// For lines pout still holds the rotated end point, so columns 3–4 repeat it
					// as the centre field.
					if (ctrlSeg != (short)CL_ENTITA.CL_LINE)
						CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, arr_ell[ng].p2,
							 figura.cp, (short)CL_ROT.CL_ANTIROT, angx, ref pout, ref radPnt);
					matOut[j, 3] = pout.x;
					matOut[j, 4] = pout.y;
				}
				else
				{
					ctrlSeg = (arr_ctrl[k + 1] == (short)CL_ENTITA.CL_ARC) ? 
					(short)CL_ENTITA.CL_ARC : (short)CL_ENTITA.CL_LINE;
					matOut[j, 0] = ctrlSeg;
					CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, arr_ell[k].p1,
						figura.cp, (short)CL_ROT.CL_ANTIROT, angx, ref pout, ref radPnt);
					matOut[j, 1] = pout.x;
					matOut[j, 2] = pout.y;
					if (ctrlSeg != (short)CL_ENTITA.CL_LINE)
						CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, arr_ell[k + 1].p2,
							 figura.cp, (short)CL_ROT.CL_ANTIROT, angx, ref pout, ref radPnt);
					matOut[j, 3] = pout.x;
					matOut[j, 4] = pout.y;
				}

			}
			return (short)((matOut == null) ? 0 : 1);
		}
		/// <summary>
		/// La matrice di uscita matOut (2 + nlati, 3) 
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate dei vertici per i segmenti CL_LINE 
		/// La matrice è dimensionata in funzione del numero di lati
		/// </summary>
		/// <param name="figura">Poligono regolare</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se trattato corretto, 
		/// 0 in caso di errore</returns>
		public static short Poligono(CAD_POLIGON figura, ref double[,] matOut)
		{
			matOut = null;
			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;
			if (figura.rad < (2.0 * epsQappross))
				return 0;
			if (figura.nside < 3 || figura.nside > 360)
				return 0;

			int nRig = 2 + figura.nside;
			int nCol = 3;
			matOut = new double[nRig, nCol];
			if (matOut == null)
				return 0;

			matOut[0, 0] = 0.0;
			matOut[0, 1] = 1.0;
			matOut[0, 2] = 2.0;

			double angx = CadGeo.GeoAngle(figura.angType, CAD_ANGLE.AG_DEGREE, figura.angx);
			double deltAng = 360.0 / figura.nside;
			// Clockwise output negates the step; the start vertex is rotated counterclockwise by
			// angx with a separate call.
			if (figura.sr == (short)CL_ROT.CL_NOROT)
				deltAng = -deltAng;
			double radPnt = 0.0;
			CAD_PNT2D pout = new CAD_PNT2D(figura.cp.x + figura.rad, figura.cp.y);
			CAD_PNT2D pnt = new CAD_PNT2D();

			for (int ng = 1; ng <= 1 + figura.nside; ng++)
			{
				matOut[ng, 0] = (short)CL_ENTITA.CL_LINE;
				if (ng == 1) //Sp
				{
					CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, pout,
					figura.cp, (short)CL_ROT.CL_NOROT, angx, ref pnt, ref radPnt);
					matOut[ng, 1] = pnt.x;
					matOut[ng, 2] = pnt.y;
					pout = pnt;
				}
				else  if (ng == 1 + figura.nside) //Ep
				{
					matOut[ng, 1] = matOut[1, 1];
					matOut[ng, 2] = matOut[1, 2];
				}
				else
				{
					CadPnt.PntRotate(CAD_ANGLE.AG_DEGREE, pout,
					figura.cp, (short)CL_ROT.CL_ANTIROT, deltAng, ref pnt, ref radPnt);
					matOut[ng, 1] = pnt.x;
					matOut[ng, 2] = pnt.y;
					pout = pnt;
				}

			}
			return (short)((matOut == null) ? 0 : 1);
		}
		/// <summary>
		/// Costruisce una spirale di archi attorno al centro pntC, partendo da pntS,
		/// con raggio variabile fino a radE e quota variabile fino a Ze
		/// La matrice di uscita matOut (npunti + 2 , 6) 
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate del punto finale, nella colonna 3 la quota
		/// Nelle colonne 4, 5 ci sono le coordinate Cp arco
		/// La matrice è dimensionata in base al numero di giri
		/// </summary>
		/// <param name="pntC">Centro della spirale</param>
		/// <param name="pntS">Punto di partenza</param>
		/// <param name="rot">Senso di rotazione, CL_ROT.CL_NOROT senso orario, CL_ROT.CL_ANTIROT senso antiorario</param>
		/// <param name="nLoop"> numero di giri del poligono</param>
		/// <param name="Ze"> quota finale del disegno</param>
		/// <param name="radE"> Raggio poligono esterno, se eguale a zero la polilinea risulterà parallela </param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se trattato corretto, 
		/// 0 in caso di errore</returns>
		public static short Twist(CAD_PNT2D pntC, CAD_PNT3D pntS, short rot, short nLoop,
												double Ze, double radE, ref double[,] matOut)
		{
			matOut = null;
			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			double radI = CadGeo.GeoDistancePntToPnt(pntC, pntS);
			double rE = Math.Abs(radE);
			if (CadLibrary.tg_parmzero(radI, EPSQPX10))
				return 0;
			if (CadLibrary.tg_parmzero(rE, EPSQPX10))
				rE = radI;
			short n_loop = (short)Math.Abs(nLoop);
			if (n_loop < 1)
				n_loop = 1;
			else if (n_loop > 99)
				n_loop = 99;
			// Radii within 5 × tolerance count as equal, so the constant-radius branch is used.
			bool bParal = (Math.Abs(radI - rE) < (epsQappross * 5.0)) ? true : false;
			int nArc = (bParal == true) ? n_loop : (n_loop * 4);

			int nRig = 2 + nArc;
			int nCol = 6;
			matOut = new double[nRig, nCol];
			if (matOut == null)
				return 0;

			matOut[0, 0] = 0.0;
			matOut[0, 1] = 1.0;
			matOut[0, 2] = 2.0;
			matOut[0, 3] = 3.0;
			matOut[0, 4] = 4.0;
			matOut[0, 5] = 5.0;

			matOut[1, 0] = (short)CL_ENTITA.CL_LINE;
			matOut[1, 1] = pntS.x;
			matOut[1, 2] = pntS.y;
			matOut[1, 3] = pntS.z;
			matOut[1, 4] = 0.0;
			matOut[1, 5] = 0.0;

			double deltZ = Ze - pntS.z;
			deltZ /= n_loop;
			double z = pntS.z;
			int i;
			if (bParal == true)
			{
				for (i = 2; i < nArc + 2; i++)
				{
					z += deltZ;
					matOut[i, 0] = (rot == (short)CL_ROT.CL_NOROT) ? (short)CL_ENTITA.CL_ARC : (short)CL_ENTITA.CL_ARCROT;
					matOut[i, 1] = pntS.x;
					matOut[i, 2] = pntS.y;
					matOut[i, 3] = z;
					matOut[i, 4] = pntC.x;
					matOut[i, 5] = pntC.y;
				}
			}
			else
			{
				CAD_ARC3D arc = new CAD_ARC3D();
				CAD_ARC3D arc_Lin = new CAD_ARC3D();
				CAD_PNT3D pc0 = new CAD_PNT3D(pntS);
				CAD_PNT3D pc = new CAD_PNT3D(pntC.x, pntC.y, pntS.z);
				CAD_PNT2D pout = new CAD_PNT2D();
				CAD_LINE3D lin = new CAD_LINE3D();
				double[] ang = new double[4];
				double[] ang_alt = new double[4];
				// A quarter arc from the start fixes the quarter-turn directions. Angles ang[] are
				// tangent directions at the quarter points, ang_alt[] polar angles of those points
				// from the centre, each extrapolated by one more equal step.
				CadArc.ArcPntCentreAngle(CAD_ANGLE.AG_DEGREE, pc0, pntC, (rot == (short)CL_ROT.CL_NOROT) ? 90.0 : -90.0, ref arc);
				pout.PntSet(pc0.x, pc0.y);
				CadGeo.GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, arc, pout, ref ang[3]);
				pout.PntSet(arc.ep.x, arc.ep.y);
				CadGeo.GeoAngleArcPnt(CAD_ANGLE.AG_RADIAN, arc, pout, ref ang[0]);
				ang[1] = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, ang[0] + (ang[0] - ang[3]));
				ang[2] = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, ang[1] + (ang[1] - ang[0]));
				CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, CAD_ANGLE.AG_RADIAN, pc, arc.sp, ref ang_alt[3]);
				CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, CAD_ANGLE.AG_RADIAN, pc, arc.ep, ref ang_alt[0]);
				ang_alt[1] = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, ang_alt[0] + (ang_alt[0] - ang_alt[3]));
				ang_alt[2] = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, ang_alt[1] + (ang_alt[1] - ang_alt[0]));
				// Four quarter arcs per loop share each loop's growth in radius and height.
				deltZ *= 0.25;
				double delR = (rE - radI) / n_loop;
				delR *= 0.25;
				int j = 2;
				do
				{
					for (i = 0; i < 4; i++)
					{
						arc.rad += delR;
						z += deltZ;
						// Builds the target point: out from the centre along the quarter
						// direction, then along the tangent by the same length; the next arc must
						// be tangent at arc.sp and reach that line.
						CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, pc, arc.rad, ang_alt[i], ref lin);
						CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN, lin.p2, arc.rad, ang[i], ref lin);
						short ctrl = CadArc.ArcPntAngTanLin(CAD_ANGLE.AG_RADIAN, arc.sp,
							ang[(i == 0) ? 3 : i - 1], lin, ref arc_Lin);
						// Without a tangent arc a straight line to lin.p1 is output and its centre
						// columns are zeroed.
						if (ctrl == 0)
						{
							arc_Lin.sp = arc.sp;
							arc_Lin.ep = lin.p1;
						}
						arc.sp = arc_Lin.ep;
						if (ctrl == 0)
							matOut[j, 0] = (short)CL_ENTITA.CL_LINE;
						else
							matOut[j, 0] = (rot == (short)CL_ROT.CL_NOROT) ? (short)CL_ENTITA.CL_ARC : (short)CL_ENTITA.CL_ARCROT;
						matOut[j, 1] = arc_Lin.ep.x;
						matOut[j, 2] = arc_Lin.ep.y;
						matOut[j, 3] = z;
						if (ctrl == 0)
						{
							matOut[j, 4] = 0.0;
							matOut[j, 5] = 0.0;
						}
						else
						{
							matOut[j, 4] = arc_Lin.cp.x;
							matOut[j, 5] = arc_Lin.cp.y;
						}
						j++;
					}
				} while (j != nArc + 2);
			}
			return (short)((matOut == null) ? 0 : 1);
		}
		#endregion
		#region //Entita Conica
		/// <summary>
		/// Costruisce un Ovale con semiassi ex e ey, raccordo a scelta, 
		/// inviluppato sull'incirco e circoscritto
		/// La matrice di uscita matOut (2 + n archi, 5)
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate Sp nella riga 1 e le coordinate Ep nelle righe seguenti
		/// Nelle colonne 3, 4 ci sono le coordinate Cp per i segmenti CL_ARC
		/// </summary>
		/// <param name="conica">La struttura  con i dati dell'ellisse</param>
		/// <param name="sr">Senso di rotazione</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se successo, 0 per errore conica</returns>
		public static short OvalCentreRadiusAxis(CAD_CONICA conica, short sr,
												ref double[,] matOut)
		{
			matOut = null;
			// Every conic entry point returns 0 before doing any geometry when IsLicenseKey is
			// false.
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione

			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			CAD_ARCCONICA arcConica = new CAD_ARCCONICA(conica);
			arcConica.ell.tipo = (short)CL_ARCCONICA.CON_OVAL;
			arcConica.sr = (sr == (short)CL_ROT.CL_NOROT) ? (short)CL_ROT.CL_NOROT : (short)CL_ROT.CL_ANTIROT;
			CAD_ARC3D[] arrout_conica = new CAD_ARC3D[128];
			int narcs = 0;
			if (ArcsListaConica(arcConica.ell.angType, arcConica, 0,
				arcConica.ell.cp, 0, epsQappross, ref arrout_conica, ref narcs) == false)
				return 0;
			if (narcs == 0)
				return 0;
			CompileVariantConica(narcs, arrout_conica, false, false, ref matOut);
			return (short)((matOut == null) ? 0 : 1);
		}

		/// <summary>
		/// Costruisce un'Ellisse con semiassi ex e ey, raccordo a scelta, 
		/// inviluppato sull'incirco e circoscritto
		/// La matrice di uscita matOut (2 + n archi, 5)
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate Sp nella riga 1 e le coordinate Ep nelle righe seguenti
		/// Nelle colonne 3, 4 ci sono le coordinate Cp per i segmenti CL_ARC
		/// </summary>
		/// <param name="conica">La struttura  con i dati dell'ellisse</param>
		/// <param name="sr">Senso di rotazione</param>
		/// <param name="numPti">Numero di archi per quadrante (da 8 a 30, altrimenti 30)</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se successo, 0 per errore conica, violazione chiave</returns>
		public static short EllipseCentreAxisNum(CAD_CONICA conica, short sr, short numPti,
												ref double[,] matOut)
		{
			matOut = null;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione

			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			CAD_ARCCONICA arcConica = new CAD_ARCCONICA(conica);
			arcConica.ell.tipo = (short)CL_ARCCONICA.CON_ELLIPSE;
			arcConica.sr = CadGeo.GeoRot(sr);
			CAD_ARC3D[] arrout_conica = new CAD_ARC3D[128];
			int narcs = 0;
			if (ArcsListaConica(arcConica.ell.angType, arcConica, 0,
				arcConica.ell.cp, numPti, epsQappross, ref arrout_conica, ref narcs) == false)
				return 0;
			if (narcs == 0)
				return 0;
			CompileVariantConica(narcs, arrout_conica, false, false, ref matOut);
			return (short)((matOut == null) ? 0 : 1);
		}

		/// <summary>
		/// Restituisce il punto su di un'ellisse (anche di stazionamento) data la rotazione angolare
		/// </summary>
		/// <param name="angType">Tipo angolo (gradi o radianti)</param>
		/// <param name="conica">Dati dell'ellisse</param>
		/// <param name="angP">Angolo con centro l'ellisse con rotazione antioraria</param>
		/// <param name="pout">Punto sull'ellisse nella direzione dell'angolo angP</param>
		/// <returns>1 * ok, 0 = errore</returns>
		public static short ConicaPntAng(CAD_ANGLE angType, CAD_CONICA conica, double angP, ref CAD_PNT2D pout)
		{
			pout.x = conica.cp.x;
			pout.y = conica.cp.y;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione

			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			double ax = Math.Abs(conica.ax);
			double ay = Math.Abs(conica.ay);
			double angx = CadGeo.GeoAngle(conica.angType, CAD_ANGLE.AG_RADIAN, conica.angx);
			double angp = CadGeo.GeoAngle(conica.angType, CAD_ANGLE.AG_RADIAN, angP);
			CAD_PNT2D pc = new CAD_PNT2D(conica.cp.x, conica.cp.y);
			CAD_PNT2D pnt = new CAD_PNT2D();
			CAD_PNT2D pulex = new CAD_PNT2D();
			double quad = 0.0;
			double semiax = ax * 0.5;
			double semiay = ay * 0.5;

			// Near-equal axes are treated as a circle with the mean radius.
			if (Math.Abs(ax - ay) < (epsQappross * 2.0))
			{
				CAD_LINE3D lin = new CAD_LINE3D();
				CadLine.LinPntLengthAng(CAD_ANGLE.AG_RADIAN,new CAD_PNT3D(conica.cp.x, conica.cp.y, 0.0),
				(semiax + semiay) * 0.5, angp, ref lin);
				pnt.x = lin.p2.x;
				pnt.y = lin.p2.y;
			}
			else if (conica.tipo == (short)CL_ARCCONICA.CON_ELLIPSE)
			{
				double angpnt = angp - angx;
				angpnt = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, angpnt);
				bool bCloclOut = false;
				// Exact axis directions are handled apart because tan is infinite at π/2 and 3π/2.
				if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angpnt, 0.0,EPSANG_S) 
				|| CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angpnt, CadPnt.TWOPIGRECO,EPSANG_S))
				{
					bCloclOut = true;
					pnt.x = ax * 0.5;
					pnt.y = 0.0;
				}
				if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angpnt, CadPnt.PIG_RECO * 0.5,EPSANG_S))
				{
					bCloclOut = true;
					pnt.x = 0.0;
					pnt.y = ay * 0.5;
				}
				if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angpnt, CadPnt.PIG_RECO,EPSANG_S))
				{
					bCloclOut = true;
					pnt.x = -ax * 0.5;
					pnt.y = 0.0;
				}
				if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angpnt,CadPnt.PIG_RECO * 1.5,EPSANG_S))
				{
					bCloclOut = true;
					pnt.x = 0.0;
					pnt.y = -ay * 0.5;
				}
				if (bCloclOut == false)
				{
					// Polar equation of the ellipse: x = a·b / √(b² + a²tan²θ), sign by quadrant.
					// For a = 2, b = 1, θ = 45°: x = 2/√5 ≈ 0.894, y the same.
					quad = semiay * semiay + semiax *semiax * (Math.Tan(angpnt) * Math.Tan(angpnt));
					pnt.x = (semiax * semiay) / Math.Sqrt(quad);
					if (angpnt > CadPnt.PIG_RECO * 0.5 && angpnt < (CadPnt.PIG_RECO * 1.5))
						pnt.x = -pnt.x;
					pnt.y = Math.Abs(Math.Tan(angpnt) * pnt.x);
					if (angpnt > CadPnt.PIG_RECO)
						pnt.y = -pnt.y;
				}	
				pulex.x = 0.0;
				pulex.y = 0.0;
				if (Math.Abs(angx) >= EPSANG_S)
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pulex, angx, ref pnt);

				pnt.x += pc.x;
				pnt.y += pc.y;
			}
			else
			{
				// Oval radius must lie strictly between tolerance and both half-axes.
				if (Math.Abs(conica.rad) < epsQappross || Math.Abs(conica.rad) >= semiax
				 || Math.Abs(conica.rad) >= semiay)
					return 0;

				short inverse = 0;
				if (ay > ax)
				{
					inverse = 1;
					quad = ax;
					ax = ay;
					ay = quad;
				}
				// The half-axes are passed in the order left by the swap above.
				pnt = PuntoOnConica(CompileArrConica(ref arr_quad, ref arr_ell, 1, ax * 0.5, ay * 0.5, 0,
				Math.Abs(conica.rad), epsQappross, false, 0.0, 0.0),
				pc, (short)CL_ROT.CL_NOROT, inverse, CAD_ANGLE.AG_RADIAN, angx, angp, false);
			}
			pout.x = pnt.x;
			pout.y = pnt.y;
			return 1;
		}
		/// <summary>
		/// Costruisce una Polilinea corrispondente ad un'ellisse (anche di stazionamento) 
		/// con semiassi ex e ey, inviluppata sull'incirco e circoscritto
		/// La matrice di uscita matOut (2 + n segmenti, 3)
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate Sp nella riga 1 e le coordinate Ep nelle righe seguenti
		/// </summary>
		/// <param name="conica">La struttura  con i dati dell'ellisse</param>
		/// <param name="sr">Senso di rotazione</param>
		/// <param name="numPti">Numero di segmenti per quadrante (da 8 a 30, altrimenti 30)</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se successo, 0 per errore conica, violazione chiave</returns>
		public static short EllipseToPoly(CAD_CONICA conica, short sr, short numPti,
												ref double[,] matOut)
		{
			matOut = null;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione

			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			CAD_ARCCONICA arcConica = new CAD_ARCCONICA(conica);
			arcConica.ell.tipo = (short)CL_ARCCONICA.CON_ELLIPSE;
			arcConica.sr = CadGeo.GeoRot(sr);
			CAD_ARC3D[] arrout_conica = new CAD_ARC3D[128];
			int narcs = 0;
			if (ArcsListaConica(arcConica.ell.angType, arcConica, 0,
				arcConica.ell.cp, numPti, epsQappross, ref arrout_conica, ref narcs) == false)
				return 0;
			if (narcs == 0)
				return 0;
			CompileVariantConica(narcs, arrout_conica, true, false, ref matOut);
			return (short)((matOut == null) ? 0 : 1);
		}
		/// <summary>
		/// Costruisce un Ovale con semiassi ex e ey, separati da un raccordo in più archi concentrici 
		/// inscritto sull'incirco e circoscritto
		/// La matrice di uscita matOut (2 + n archi, 5)
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate Sp nella riga 1 e le coordinate Ep nelle righe seguenti
		/// Nelle colonne 3, 4 ci sono le coordinate Cp per i segmenti CL_ARC
		/// </summary>
		/// <param name="conica">La struttura  con estremi,  e profilo</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se successo, 0 per errore conica</returns>
		public static short OvalArc(CAD_ARCCONICA conica,ref double[,] matOut)
		{
			matOut = null;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione

			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			CAD_ARCCONICA arcConica;
			arcConica = conica;
			arcConica.ell.tipo = (short)CL_ARCCONICA.CON_OVAL;
			CAD_ARC3D[] arrout_conica = new CAD_ARC3D[128];
			int narcs = 0;
			if (ArcsListaConica(arcConica.ell.angType, arcConica, 0,
				arcConica.ell.cp, 0, epsQappross, ref arrout_conica, ref narcs) == false)
				return 0;
			if (narcs == 0)
				return 0;
			CompileVariantConica(narcs, arrout_conica, false, false, ref matOut);
			return (short)((matOut == null) ? 0 : 1);
		}
		/// <summary>
		/// Costruisce un'Ellisse con semiassi ex e ey, inscritta sull'incirco e circoscritto, 
		/// approssimata con archi. Il numero di archi per quadrante è numPti 
		/// se compreso tra 8 e 30, altrimenti 30.
		/// La matrice di uscita matOut (2 + n archi, 5)
		/// Nella colonna 0 è restituito il tipo di segmento stile CL_ENTITA
		/// Nelle colonne 1, 2 ci sono le coordinate Sp nella riga 1 e le coordinate Ep nelle righe seguenti
		/// Nelle colonne 3, 4 ci sono le coordinate Cp per i segmenti CL_ARC
		/// </summary>
		/// <param name="conica">La struttura  con estremi,  e profilo</param>
		/// <param name="numPti">Numero di archi per quadrante</param>
		/// <param name="matOut">La matrice di uscita</param>
		/// <returns>1 se successo, 0 per errore conica, violazione chiave</returns>
		public static short EllipseArc(CAD_ARCCONICA conica,short numPti,ref double[,] matOut)
		{
			matOut = null;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione

			double epsQappross = CadPnt.m_epsQ;
			if (epsQappross < (EPSQPX10))
				epsQappross = EPSQPX10;

			CAD_ARCCONICA arcConica;
			arcConica = conica;
			arcConica.ell.tipo = (short)CL_ARCCONICA.CON_ELLIPSE;
			CAD_ARC3D[] arrout_conica = new CAD_ARC3D[128];
			int narcs = 0;
			if (ArcsListaConica(arcConica.ell.angType, arcConica, 0,
				arcConica.ell.cp, numPti, epsQappross, ref arrout_conica, ref narcs) == false)
				return 0;
			if (narcs == 0)
				return 0;
			CompileVariantConica(narcs, arrout_conica, false, false, ref matOut);
			return (short)((matOut == null) ? 0 : 1);
		}

		/// <summary>
		/// Ruota un'entità arco ellittico (ovale o ellisse)
		/// </summary>
		/// <param name="angType">Tipo di angoli, gradi o radianti</param>
		/// <param name="conica">Struttura conica Ovale o ellisse</param>
		/// <param name="pnt">Punto di rotazione nel piano XY</param>
		/// <param name="ang">Angolo di rotazione</param>
		/// <param name="conicaOut">Struttura conica uscita</param>
		/// <returns>1 trattato correttamente, 0 errore conica</returns>
		public static short ArcConicaRotate(CAD_ANGLE angType,CAD_ARCCONICA conica, CAD_PNT2D pnt, double ang,
				ref CAD_ARCCONICA conicaOut)
		{
			conicaOut = conica;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione
			CAD_ARC3D arc = new CAD_ARC3D();
			CAD_ARC3D arc0 = new CAD_ARC3D();
			arc.cp = conica.ell.cp;
			arc.sr = conica.sr;
			arc.rad = 100.0;
			CAD_PNT3D pc0 = new CAD_PNT3D(arc.cp.x, arc.cp.y, 0.0);
			CAD_LINE3D lin = new CAD_LINE3D();
			//Conica angI
			CadLine.LinPntLengthAng(angType, pc0, 100.0, conica.angI,ref lin);
			arc.sp = lin.p2;
			//Conica angO
			CadLine.LinPntLengthAng(angType, pc0, 100.0, conica.angO,ref lin);
			arc.ep = lin.p2;
			arc0 = arc;
			//Conica angx
			CadLine.LinPntLengthAng(angType,pc0, 100.0, conica.ell.angx,ref lin);
			arc.ep = lin.p2;
			// Arc3dRotate is called with the same struct as input and output.
			CadArc.Arc3dRotate(angType, arc, pnt, ang, ref arc);
			CadArc.Arc3dRotate(angType, arc0, pnt, ang, ref arc0);
			conicaOut.ell.cp = arc.cp;
			pc0.x = arc.cp.x;
			pc0.y = arc.cp.y;
			pc0.z = 0.0;
			//Conica angI
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, angType, pc0, arc.sp,ref conicaOut.angI);
			//Conica angO
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, angType, pc0, arc0.ep, ref conicaOut.angO);
			//Conica angx
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, angType, pc0, arc.ep, ref conicaOut.ell.angx);
 			return 1;
		}
		/// <summary>
		/// Specchia un'entità arco ellittico (ovale o ellisse) rispetto ad una linea
		/// </summary>
		/// <param name="conica">Struttura conica Ovale o ellisse</param>
		/// <param name="lin">Linea di simmetria</param>
		/// <param name="conicaOut">Struttura conica uscita</param>
		/// <returns>1 trattato correttamente, 0 errore conica</returns>
		public static short ArcConicaMirror(CAD_ARCCONICA conica, CAD_LINE2D lin, ref CAD_ARCCONICA conicaOut)
		{
			conicaOut = conica;
			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione
			CAD_ARC3D arc = new CAD_ARC3D();
			arc.cp = conica.ell.cp;
			arc.sr = conica.sr;
			CadPnt.PntMirror(conica.ell.cp, lin,ref conicaOut.ell.cp);
			CAD_PNT3D pc0 = new CAD_PNT3D(conica.ell.cp.x, conica.ell.cp.y, 0.0);
			CAD_PNT3D pc1 = new CAD_PNT3D(conicaOut.ell.cp.x, conicaOut.ell.cp.y, 0.0);
			CAD_LINE3D linLine = new CAD_LINE3D();
			//Conica angx
			CadLine.LinPntLengthAng(conica.ell.angType,pc0, 100.0, conica.ell.angx, ref linLine);
			CAD_PNT2D pnt2d = new CAD_PNT2D(linLine.p2.x, linLine.p2.y);
			CadPnt.PntMirror(pnt2d, lin,ref pnt2d);
			linLine.p2.x = pnt2d.x;
			linLine.p2.y = pnt2d.y;			
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, conica.ell.angType, pc1, linLine.p2,
				ref conicaOut.ell.angx);
			//Conica angI
			CadLine.LinPntLengthAng(conica.ell.angType, pc0, 100.0, conicaOut.angI, ref linLine);
			pnt2d.x = linLine.p2.x;
			pnt2d.y = linLine.p2.y;
			arc.sp = linLine.p2;
			CadPnt.PntMirror(pnt2d, lin, ref pnt2d);
			linLine.p2.x = pnt2d.x;
			linLine.p2.y = pnt2d.y;
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, conica.ell.angType, pc1, linLine.p2, ref conicaOut.angI);
			//Conica angO
			CadLine.LinPntLengthAng(conica.ell.angType, pc0, 100.0, conicaOut.angO, ref linLine);
			pnt2d.x = linLine.p2.x;
			pnt2d.y = linLine.p2.y;
			arc.ep = linLine.p2;
			CadPnt.PntMirror(pnt2d, lin, ref pnt2d);
			linLine.p2.x = pnt2d.x;
			linLine.p2.y = pnt2d.y;
			CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY_PLAN, conica.ell.angType, pc1, linLine.p2, ref conicaOut.angO);
			//Arco
			CadArc.Arc3dMirror(arc,lin,ref arc);
			conicaOut.sr = arc.sr;
			return 1;
		}
		/// <summary>
		/// Estrae il rettangolo minimo 3d che contiene il poligono di definizione dell'arco conico
		/// </summary>
		/// <param name="conica">La struttura  che definisce l'arco conico</param>
		/// <param name="rect">Struttura di uscita rettangolo</param>
		/// <returns>1 se bon fine, 0 se errore</returns>
		public static short ArcConicaToRect(CAD_ARCCONICA conica, ref CAD_RECT3D rect)
		{
			short ctrl = 0;
			CAD_RECT2D rect2d = new CAD_RECT2D();
			ctrl = ArcConicaToRect(conica, ref rect2d);
			rect.RectSet(rect2d, 0.0, 0.0);
			return ctrl;
		}
		/// <summary>
		/// Estrae il rettangolo minimo che contiene il poligono di definizione dell'arco conico
		/// </summary>
		/// <param name="conica">La struttura  che definisce l'arco conico</param>
		/// <param name="rect">Struttura di uscita rettangolo</param>
		/// <returns>1 se bon fine, 0 se errore</returns>
		public static short ArcConicaToRect(CAD_ARCCONICA conica, ref CAD_RECT2D rect)
		{
			rect.RectSet(conica.ell.cp.x, conica.ell.cp.y,
					conica.ell.cp.x, conica.ell.cp.y);

			if (CadPnt.IsLicenseKey == false)
				return 0;     //Violazione
			double[,] matOut = null;
			EllipseArc(conica, 10, ref matOut);
			if (matOut == null)
				return 0;
			int ini = matOut.GetLowerBound(0) + 1;
			int j = matOut.GetLowerBound(1);
			bool ok = true;
			for (int i = ini; i <= matOut.GetUpperBound(0); i++)
			{
				// The first row after the header starts the box; later rows widen it.
				if (ok == true)
				{
					rect.RectSet(matOut[i, j + 1], matOut[i, j + 2],
					matOut[i, j + 1], matOut[i, j + 2]);
				}
				rect.RectAdd(matOut[i, j + 1], matOut[i, j + 2]);
				ok = false;
			}
			return 1;
		}
		#region Internal
		static internal bool ArcsListaConica(CAD_ANGLE at, CAD_ARCCONICA arcConica, int isSpArc,
		CAD_PNT2D spArc, int nPnt, double epsq, ref CAD_ARC3D[] arrout_conica, ref int narcs)
		{
			return ArcsListaConica(at, arcConica, isSpArc, spArc, nPnt, 0.0, 0.0, epsq,
				ref arrout_conica, ref narcs);
		}
		/// <summary>
		/// Builds the arc list for an ellipse or oval in arrout_conica and sets narcs. Returns
		/// false only for a degenerate circle; a zero narcs after a true return is still a failure
		/// for callers. Uses the shared static tables, so it must not be called concurrently.
		/// </summary>
		static internal bool ArcsListaConica(CAD_ANGLE at, CAD_ARCCONICA arcConica, int isSpArc,
		CAD_PNT2D spArc, int nPnt, double qzI, double qzO, double epsq, ref CAD_ARC3D[] arrout_conica, ref int narcs)
		{
			CAD_PNT3D pc0 = new CAD_PNT3D();
			CAD_LINE3D lin = new CAD_LINE3D();
			//Estrazione parametri definizione
			double ax = Math.Abs(arcConica.ell.ax) * 0.5;
			double ay = Math.Abs(arcConica.ell.ay) * 0.5;
			//Verifica lato quadrato
			if (Math.Abs(ax - ay) < epsq)
			{
				arrout_conica[0].rad = (ax + ay) * 0.5;
				if (arrout_conica[0].rad < epsq)
					return false;
				//Arco rappresentativo
				arrout_conica[0].sr = arcConica.sr;
				arrout_conica[0].cp = arcConica.ell.cp;
				pc0.x = arrout_conica[0].cp.x;
				pc0.y = arrout_conica[0].cp.y;
				pc0.z = 0.0;
				CadLine.LinPntLengthAng(at, pc0, arrout_conica[0].rad, arcConica.angI, ref lin);
				arrout_conica[0].sp = lin.p2;
				CadLine.LinPntLengthAng(at, pc0, arrout_conica[0].rad, arcConica.angO, ref lin);
				arrout_conica[0].ep = lin.p2;
				arrout_conica[0].sp.z = qzI;
				arrout_conica[0].ep.z = qzO;
				narcs = 1;
				return true;
			}
			narcs = 0;
			//Verifica ovale ellisse
			//Normalizzo su rapporto maggiore minore
			short inverse = 0;
			// The table is always built with the major axis on x; inverse records the swap so the
			// angle is turned back by a quarter turn.
			if (ay > ax)
			{
				inverse = 1;
				double quad = ax;
				ax = ay;
				ay = quad;
			}
			double rad;
			//Ovale
			if (arcConica.ell.tipo > 0)
			{
				rad = Math.Abs(arcConica.ell.rad);
				// Oval corner radius defaults to a quarter of the minor axis and is capped at 0.9
				// × the minor half-axis so the large arc's centre stays finite (ay − qd in
				// CompileArrConica must not be zero).
				if (rad < epsq)
					rad = ay * 0.5;
				if (rad >= ay)
					rad = ay * 0.9;
			}
			else
				rad = 0.0;
			//Angoli di stazionamento
			double angI = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, arcConica.angI);
			double angO = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, arcConica.angO);
			double angx = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, arcConica.ell.angx);
			if (inverse > 0)
				angx += CadPnt.PIG_RECO * 0.5;  //Conversione definizione angolo ellisse da definizione conica su semiassi ordinati
			angI -= angx;
			angO -= angx;
			bool bEvalAnglest = false;
			int nAxs = CompileArrConica(ref arr_quad, ref arr_ell, arcConica.ell.tipo,
				ax, ay, nPnt, rad, epsq, bEvalAnglest, angI, angO);

			// The unconverted angles are passed because CompileListaConica does its own conversion
			// and quarter-turn.
			int nDefArc = CompileListaConica(ref arrout_conica, arr_quad, arr_ell, nAxs, arcConica.ell.cp,
			arcConica.sr, inverse, at, arcConica.ell.angx, false, true, arcConica.angI, arcConica.angO, 
			qzI,qzO,epsq);
			narcs = nDefArc;
			CAD_ARC3D arc = new CAD_ARC3D();
			// Reached only when ell.tipo is 0. With a start point requested (isSpArc > 0) that
			// differs from the computed start, the first arc, and the last arc if the figure is
			// closed, is moved to that point and its centre and radius are re-solved.
			if (arcConica.ell.tipo == 0)
			{
				if (isSpArc > 0)
				{
					if (nDefArc > 0)
					{
						//Verifica se richiesto estremo di stazionamento
						if (!(Math.Abs(arrout_conica[0].sp.x - spArc.x) <= epsq)
						 || !(Math.Abs(arrout_conica[0].sp.y - spArc.y) <= epsq))
						{
							inverse = 0;
							if (nDefArc > 1)
							{
								if ((Math.Abs(arrout_conica[0].sp.x - arrout_conica[(nDefArc - 1)].ep.x) <= epsq)
								&& (Math.Abs(arrout_conica[0].sp.y - arrout_conica[(nDefArc - 1)].ep.y) <= epsq))
								{
									inverse = 1;
								}
							}
							arrout_conica[0].sp.x = spArc.x;				//Arco di richiesta, ascissa punto stazionamento
							arrout_conica[0].sp.y = spArc.y;				//Arco di richiesta, ordinata punto stazionamento
							//Il centro dell'arco di stazionamento deve stare sul semiasse ortogonale
							//Al raggio dell'arco di stazionamento, che intercetta il punto di attacco
							pc0.x = arrout_conica[0].cp.x;
							pc0.y = arrout_conica[0].cp.y;
							if (CadArc.ArcTwoPtiOrdCentreWise(arrout_conica[0].sp,
								arrout_conica[0].ep,
								arrout_conica[0].cp.y, arrout_conica[0].sr, ref arc) > 0)
								pc0.x = arc.cp.x;
							if (CadArc.ArcTwoPtiAscCentreWise(arrout_conica[0].sp,
								arrout_conica[0].ep,
								arrout_conica[0].cp.x, arrout_conica[0].sr, ref arc) > 0)
								pc0.y = arc.cp.y;
							ax = Math.Abs(arrout_conica[0].cp.x - pc0.x);
							ay = Math.Abs(arrout_conica[0].cp.y - pc0.y);
							// The recomputed centre is taken along the axis where it moved least,
							// or fixed by a horizontal or vertical chord; the radius averages both
							// end distances since they need not match exactly.
							if (ax <= ay || Math.Abs(arrout_conica[0].sp.y - arrout_conica[0].ep.y) < epsq)
								arrout_conica[0].cp.x = pc0.x;
							if (ax > ay || Math.Abs(arrout_conica[0].sp.x - arrout_conica[0].ep.x) < epsq)
								arrout_conica[0].cp.y = pc0.y;
							pc0.PntSet(arrout_conica[0].cp.x, arrout_conica[0].cp.y, 0.0);
							ax = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY_PLAN,
								arrout_conica[0].sp, pc0);
							ay = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY_PLAN,
								arrout_conica[0].ep, pc0);
							arrout_conica[0].rad = (ax + ay) * 0.5;				//Raggio arco di stazionamento
							if (inverse > 0)
							{
								arrout_conica[(nDefArc - 1)].ep.x = arrout_conica[0].sp.x;
								arrout_conica[(nDefArc - 1)].ep.y = arrout_conica[0].sp.y;
								pc0.x = arrout_conica[(nDefArc - 1)].cp.x;
								pc0.y = arrout_conica[(nDefArc - 1)].cp.y;
								if (CadArc.ArcTwoPtiOrdCentreWise(arrout_conica[(nDefArc - 1)].sp,
									arrout_conica[(nDefArc - 1)].ep,
									arrout_conica[(nDefArc - 1)].cp.y, arrout_conica[(nDefArc - 1)].sr, ref arc) > 0)
									pc0.x = arc.cp.x;
								if (CadArc.ArcTwoPtiAscCentreWise(arrout_conica[(nDefArc - 1)].sp,
									arrout_conica[(nDefArc - 1)].ep,
									arrout_conica[(nDefArc - 1)].cp.x, arrout_conica[(nDefArc - 1)].sr, ref arc) > 0)
									pc0.y = arc.cp.y;
								ax = Math.Abs(arrout_conica[(nDefArc - 1)].cp.x - pc0.x);
								ay = Math.Abs(arrout_conica[(nDefArc - 1)].cp.y - pc0.y);
								if (ax <= ay || Math.Abs(arrout_conica[(nDefArc - 1)].sp.y - arrout_conica[(nDefArc - 1)].ep.y) < epsq)
									arrout_conica[(nDefArc - 1)].cp.x = pc0.x;
								if (ax > ay || Math.Abs(arrout_conica[(nDefArc - 1)].sp.x - arrout_conica[(nDefArc - 1)].ep.x) < epsq)
									arrout_conica[(nDefArc - 1)].cp.y = pc0.y;
								pc0.PntSet(arrout_conica[(nDefArc - 1)].cp.x, arrout_conica[(nDefArc - 1)].cp.y, 0.0);
								ax = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY_PLAN,
									arrout_conica[(nDefArc - 1)].sp, pc0);
								ay = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY_PLAN,
									arrout_conica[(nDefArc - 1)].ep, pc0);
								arrout_conica[(nDefArc - 1)].rad = (ax + ay) * 0.5;				//Raggio arco di stazionamento
							}
						}
					}
				}
			}
			return true;
		}
		//Le coordinate restituite riferiscono un quadrato
		//il punto 0 in alto, il punto 1 a destra, il punto 2 in basso, il punto 3 a sinistra
		//Restituisce il numero di archi per quadrante
		static int CompileArrConica(ref CAD_PNT2D[] arrq_quad, ref CAD_LINE2D[] arrq_ell,
		int nsel, double ax, double ay, int nArcs, double qd, double qeps, 
		bool bTwoPnt, double angIni, double angEnd)
		{
			bool bAr = false;
			bool bAd = false;
			double angr = 0.0;
			double angd = 0.0;
			double Miny = ay;
			double Maxy = ay;
			double var = 0.0;
			double z = 0.0;
			double qy = 0.0;
			double tang = 0.0;
			arrq_quad[0].x = 0.0;
			arrq_quad[0].y = ay;
			arrq_quad[1].x = ax;
			arrq_quad[1].y = 0.0;
			arrq_quad[2].x = 0.0;
			arrq_quad[2].y = -ay;
			arrq_quad[3].x = -ax;
			arrq_quad[3].y = 0.0;
			CAD_PNT3D pc0 = new CAD_PNT3D();
			CAD_PNT3D pc1 = new CAD_PNT3D();
			CAD_ARC3D arc = new CAD_ARC3D();
			if (bTwoPnt == true)
			{
				//Evaluo i vincoli angolari e modifico le ordinate minima e massima
				//Asse principale sull'asse y
				bAr = true;    //Asse Rosso
				bAd = true;    //Asse Blu
				angr = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, angIni);
				angd = CadGeo.GeoRiduceAngle(CAD_ANGLE.AG_RADIAN, angEnd);

				// Folds each angle into the first quadrant so it can be compared with the
				// quadrant's y values.
				if (angr > (CadPnt.PIG_RECO * 1.5))
					angr = CadPnt.TWOPIGRECO - angr;
				else if (angr > CadPnt.PIG_RECO)
					angr -= CadPnt.PIG_RECO;
				else if (angr > (CadPnt.PIG_RECO * 0.5))
					angr = CadPnt.PIG_RECO - angr;
				if (angd > (CadPnt.PIG_RECO * 1.5))
					angd = CadPnt.TWOPIGRECO - angd;
				else if (angd > CadPnt.PIG_RECO)
					angd -= CadPnt.PIG_RECO;
				else if (angd > (CadPnt.PIG_RECO * 0.5))
					angd = CadPnt.PIG_RECO - angd;
				//If bA[r-q] == false, la retta e nel quadrante 1

				if (angr < EPSANG_S ||
				Math.Abs(angr - (CadPnt.PIG_RECO * 0.5)) < EPSANG_S)
					bAr = false;
				if (angd < EPSANG_S ||
				Math.Abs(angd - (CadPnt.PIG_RECO * 0.5)) < EPSANG_S)
					bAd = false;
				if (bAr == true)   //Retta Rosso - semiasse coinvolto
				{
					tang = Math.Tan(angr);
					// y of the ellipse point on the line at angle θ from the centre: a·b·tanθ /
					// √(b² + a²tan²θ). For a = 2, b = 1, θ = 45° this gives 2/√5 ≈ 0.894.
					Miny = Math.Abs((ax * ay * tang) / Math.Sqrt((ay * ay) + (ax * ax * tang * tang)));//Min y della retta
					if ((Math.Abs(Miny - ay) < qeps) || Miny < qeps)
						bAr = false;
				}
				if (bAd == true)   //Retta Blu - semiasse coinvolto
				{
					tang = Math.Tan(angd);
					Maxy = Math.Abs((ax * ay * tang) / Math.Sqrt((ay * ay) + (ax * ax * tang * tang)));//Max y della retta
					if ((Math.Abs(Maxy - Miny) < qeps) || (Math.Abs(Maxy - ay) < qeps)
					|| Maxy < qeps)
						bAd = false;
				}
				if (bAr == true && bAd == true)   //Rosso prima di blu, modifica di posizione
				{
					// Keeps Miny as the higher y so it is met first while the loop walks y
					// downwards.
					if (Maxy > Miny)
					{
						tang = Miny;
						Miny = Maxy;
						Maxy = tang;
					}
				}
			}
			int i = 0;
			int k = 0;
			int narc = 0;
			if (nsel == 0)
			{
				if (nArcs >= 8 && nArcs <= 30)
					narc = nArcs;
				else
					narc = 30;
				z = ay;
				var = ay / narc;
				// Too many arcs for the tolerance is reduced so each step is at least 3·qeps tall,
				// with a minimum of 2 arcs.
				if (var < qeps * 3.0)
				{
					narc = (int)(ay / (qeps * 3.0));
					if (narc < 2)
						narc = 2;
					var = ay / narc;
				}
				for (i = 0; i < narc; i++)
				{
					if (k == 0)
						z -= var;
					k = 0;
					if (i == (narc - 1))
						arrq_ell[i].p1.y = arrq_quad[1].y;
					else
						arrq_ell[i].p1.y = z;
					if (bAr == true)   //Rosso
					{
						if (Math.Abs(arrq_ell[i].p1.y - Miny) < qeps)
							bAr = false;
						// When a step crosses a cut height, the point is pinned there, an extra
						// arc is added, and k = 1 holds z so the skipped step is used on the next
						// pass.
						if (bAr == true && arrq_ell[i].p1.y < Miny)
						{
							bAr = false;
							k = 1;
							narc++;
							arrq_ell[i].p1.y = Miny;
						}
					}
					else if (bAd == true)
					{
						if (Math.Abs(arrq_ell[i].p1.y - Maxy) < qeps)
							bAd = false;
						if (bAd == true && arrq_ell[i].p1.y < Maxy)
						{
							bAd = false;
							k = 1;
							narc++;
							arrq_ell[i].p1.y = Maxy;
						}
					}
					if (i == (narc - 1))
						arrq_ell[i].p1.x = arrq_quad[1].x;
					else
						arrq_ell[i].p1.x = ax * Math.Sqrt(1.0 - ((arrq_ell[i].p1.y / ay) * (arrq_ell[i].p1.y / ay)));
					if (i > 0)
					{
						pc0.x = arrq_ell[(i - 1)].p1.x;
						pc0.y = arrq_ell[(i - 1)].p1.y;
						pc0.z = 0.0;
					}
					else
					{
						pc0.x = arrq_quad[0].x;
						pc0.y = arrq_quad[0].y;
						pc0.z = 0.0;
					}
					pc1.x = arrq_ell[i].p1.x;
					pc1.y = arrq_ell[i].p1.y;
					pc1.z = 0.0;
					if (i == 0)
					{
						// The first arc leaves the top point with a horizontal tangent (0°) so
						// adjacent quadrants join smoothly.
						CadArc.ArcTwoPtiInpAngWise(CAD_ANGLE.AG_DEGREE, pc0, pc1,
												 0.0, (short)CL_ROT.CL_NOROT, ref arc);
					}
					else if (i < (narc - 1))
					{
						// Ellipse tangent slope at (x, y): −b²x / (a²y), passed as a tangent value
						// to fix the arc's exit direction.
						qy = -(ay * ay * pc1.x) / (ax * ax * pc1.y);
						CadArc.ArcTwoPtiOutAngWise(CAD_ANGLE.AG_TANG, pc0, pc1,
						qy, (short)CL_ROT.CL_NOROT, ref arc);
					}
					else
					{
						// The last arc reaches the right point heading straight down (−90°), again
						// for a smooth joint with the next quadrant.
						CadArc.ArcTwoPtiOutAngWise(CAD_ANGLE.AG_DEGREE, pc0, pc1,
						-90.0, (short)CL_ROT.CL_NOROT, ref arc);
					}
					arrq_ell[i].p2.x = arc.cp.x;
					arrq_ell[i].p2.y = arc.cp.y;
				}
			}
			else
			{
				narc = 2;
				// Oval: a small arc of radius qd centred at (ax − qd, 0) joins a large arc centred
				// at (0, −z) on the y axis. z is chosen so both arcs pass their end points and are
				// tangent. For ax = 4, ay = 2, qd = 1: z = (4 + 16 − 8 − 4)/2/1 = 4, giving a
				// large radius z + ay = 6.
				z = (2.0 * qd * ay + ax * ax - 2.0 * ax * qd - ay * ay) / 2.0 / (ay - qd);
				i = 0;
				// The tangent point lies on the line joining the two centres, at a distance qd
				// from the small centre.
				arrq_ell[i].p1.y = z * qd / (z + ay - qd);
				arrq_ell[i].p1.x = (ax - qd) * (z + ay) / (z + ay - qd);
				arrq_ell[i].p2.x = 0.0;
				arrq_ell[i].p2.y = -z;
				i++;
				arrq_ell[i].p1.x = ax;
				arrq_ell[i].p1.y = 0.0;
				arrq_ell[i].p2.x = ax - qd;
				arrq_ell[i].p2.y = 0.0;
			}
			return narc;
		}
		/// <summary>
		/// Turns the one-quadrant table from CompileArrConica into a closed chain of arcs around
		/// pc, mirroring it into the four quadrants and rotating by the conic angle. When bTwoPnt
		/// is set, each point's polar angle is stored in sp.z/ep.z so the start and end cut angles
		/// angIni/angEnd can be located; those z values are overwritten with heights before
		/// returning.
		/// </summary>
		static int CompileListaConica(ref CAD_ARC3D[] arrout_conica, 
		CAD_PNT2D[] arrq_quad, CAD_LINE2D[] arrq_ell, int nTot, CAD_PNT2D pc, short srot, short sr,
		CAD_ANGLE at, double ang, bool bLinear, bool bTwoPnt, 
		double angIni,double angEnd,double zetaIni,double zetaEnd,  double qeps)
		{
			// Fixed buffer of 128 arcs: four quadrants of nTot arcs each must fit, so nTot must
			// stay at or below 32 (30 arcs plus up to two inserted split points in
			// CompileArrConica).
			CAD_ARC3D[] arcq = new CAD_ARC3D[128];
			double radtd = 0.0;
			double radtd_ori = 0.0;
			int z = 0;
			int nq = 0;
			int nQuad = 4;
			int sel = 0;
			//Angolo conica in radianti
			double angConica = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, ang);
			// When the half-axes were swapped (sr > 0) the table was built with the major axis on
			// x, so a quarter turn puts it back on the caller's orientation.
			if (sr > 0)
				angConica += CadPnt.PIG_RECO * 0.5;  //Conversione definizione angolo ellisse da definizione conica su semiassi ordinati
			double angArcI = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, angIni);
			double angArcO = CadGeo.GeoAngle(at, CAD_ANGLE.AG_RADIAN, angEnd);
			//Se due punti verifico arco di stazionamento
			bool bStartArc;
			// Equal start and end angles mean a full closed figure: bStartArc true makes the end
			// segment coincide with the start segment.
			if (bTwoPnt == true
			&& (!(Math.Abs(angArcI - angArcO) < EPSANG_S)))
				bStartArc = false;
			else
				bStartArc = true;

			int nStart = -1;
			int nEnd = -1;
			CAD_PNT2D pq = new CAD_PNT2D();
			CAD_PNT2D pnt = new CAD_PNT2D();
			double radtd_temp = 0.0;
			double znow = 0.0;
			double zeta_temp = 0.0;
			short rot = 0;
			bool inverX = false;
			bool inverY = false;
			CAD_PNT2D pout = new CAD_PNT2D(arrq_quad[sel].x + pc.x, arrq_quad[sel].y + pc.y);
			CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pc, angConica, ref pout);
			if (bTwoPnt == true && bLinear == false)
				 CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, pc, pout, ref radtd_ori); 
			while (true)
			{
				inverX = false;
				inverY = false;
				//Arco ellisse
				switch (sel)
				{
					// The mirror flags per quadrant make the traversal run clockwise for srot 0
					// and counterclockwise otherwise, so the quadrant order chosen at the end of
					// the outer loop must match these flags.
					case 0:
						if (srot != 0)
							inverX = true;
						break;
					case 2:
						inverY = true;
						if (srot == 0)
							inverX = true;
						break;
					case 1:
						if (srot == 0)
							inverY = true;
						break;
					case 3:
						inverX = true;
						if (srot != 0)
							inverY = true;
						break;
				}

				// Quadrants 0 and 2 walk the table forward, quadrants 1 and 3 backward, because
				// the table runs from the top point towards the right point and mirrored quadrants
				// need the reverse order to stay continuous.
				z = ((sel == 0) || (sel == 2)) ? 0 : (nTot - 1);

				while (true)
				{
					pnt = arrq_ell[z].p2;
					if ((sel == 0) || (sel == 2))
					{
						pq = arrq_ell[z].p1;
					}
					else if (z > 0)
					{
						pq = arrq_ell[(z - 1)].p1;
					}
					else
					{
						// The first arc in a backward walk ends at the quadrant's apex (point 0 of
						// arr_quad) rather than at a table point.
						pq = arrq_quad[0];
					}
					if (inverX == true)
					{
						pq.x = -pq.x;
						pnt.x = -pnt.x;
					}
					if (inverY == true)
					{
						pq.y = -pq.y;
						pnt.y = -pnt.y;
					}

					pq.x += pc.x;
					pq.y += pc.y;
					pnt.x += pc.x;
					pnt.y += pc.y;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pc, angConica, ref pq);
					if (bTwoPnt == true)
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.AG_RADIAN, pc, pq, ref radtd_temp);
					radtd = 0.0;
					if (bLinear == false)
					{
						CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pc, angConica, ref pnt);
						radtd = CadGeo.GeoDistancePntToPnt(pq.x, pq.y, pnt.x, pnt.y);
					}

					arcq[nq].sp.x = pout.x;
					arcq[nq].sp.y = pout.y;
					arcq[nq].sp.z = 0.0;
					arcq[nq].ep.x = pq.x;
					arcq[nq].ep.y = pq.y;
					arcq[nq].ep.z = 0.0;

					if (bTwoPnt == true && bLinear == false)
					{
						arcq[nq].sp.z = radtd_ori;
						arcq[nq].ep.z = radtd_temp;
					}

					if (bLinear == false)
					{
						arcq[nq].sr = (short)((srot == (short)CL_ROT.CL_NOROT) ? (short)CL_ROT.CL_NOROT : (short)CL_ROT.CL_ANTIROT);
						arcq[nq].rad = radtd;
						arcq[nq].cp.x = pnt.x;
						arcq[nq].cp.y = pnt.y;
					}
					else
					{
						arcq[nq].sr = -1;
						arcq[nq].rad = 0.0;
						arcq[nq].cp.x = 0.0;
						arcq[nq].cp.y = 0.0;
					}

					// Locates nStart, the first arc whose angular span contains angArcI, and nEnd,
					// the one containing angArcO. Exact matches with the arc's start angle,
					// including the 0/2π wrap, are excluded so the cut never starts on a vertex
					// that would leave a zero-length arc.
					if (bTwoPnt == true && bLinear == false)
					{
						//Evito inizio da punto angolo speciale sia iniziale che finale
						if ((nStart < 0)
							&& !(Math.Abs(angArcI - radtd_temp) <= EPSANG_S)
							&& !(angArcI <= EPSANG_S * 0.5 
							&& ((CadPnt.TWOPIGRECO - radtd_temp) <= EPSANG_S * 0.5))
							&& !(radtd_temp <= EPSANG_S * 0.5
							&& ((CadPnt.TWOPIGRECO - angArcI) <= EPSANG_S * 0.5))
							)								
						{
							//Evito inizio da punto angolo speciale di stazionamento finale
							//In quei casi dove il primo arco taglia la retta del secondo arco
							if (Math.Abs(angArcI - radtd_ori) <= EPSANG_S
							|| ((angArcI <= EPSANG_S * 0.5 &&  (CadPnt.TWOPIGRECO - radtd_ori) <= EPSANG_S * 0.5)
							|| (radtd_ori <= EPSANG_S * 0.5 &&  (CadPnt.TWOPIGRECO - angArcI) <= EPSANG_S * 0.5)))
							{
								nStart = nq;
							}
							else if (srot == 0)
							{
							  // Clockwise span that wraps through angle 0: the start point is
							  // below π/2 and the end above 3π/2, so membership is a union of two
							  // ranges instead of one interval.
							  if (radtd_ori < CadPnt.PIG_RECO * 0.5  && radtd_temp > (CadPnt.PIG_RECO * 1.5))   //Intorno asse x
							   {
								if (angArcI <= radtd_ori || angArcI > radtd_temp)
									nStart = nq;
								}
								else if ((radtd_ori > radtd_temp  && radtd_temp < angArcI
									&& angArcI <= radtd_ori)   ||(radtd_ori < radtd_temp  &&
									angArcI <= radtd_ori  && angArcI >radtd_temp))   //Laddove angArcI interno all'intervallo
								{
									nStart = nq;
								}
							}
							else
							{
								//Verso antiorario
								if (radtd_temp < (CadPnt.PIG_RECO * 0.5) && radtd_ori > (CadPnt.PIG_RECO * 1.5))   //Intorno asse x
							    {
								  if (angArcI >= radtd_ori || angArcI < radtd_temp)
									 nStart = nq;
							    }
					 			else  if ((radtd_ori < radtd_temp  && radtd_ori <= angArcI
								&& angArcI < radtd_temp) || (radtd_ori > radtd_temp  &&
								angArcI >= radtd_ori  && angArcI < radtd_temp))   //Laddove angArcI interno all'intervallo
				 				{
					 				nStart = nq;
							    }	
							}
							// For a full figure the end arc is the start arc itself; it is changed
							// later if the cut falls exactly on a vertex.
							if (nStart >= 0 && bStartArc== true)
							{
								nEnd = nq;
							}
						}
						//Evito fine da punto angolo speciale sia iniziale che finale
						if ((nEnd < 0) && (bStartArc == false) 
							&& !(Math.Abs(angArcO - radtd_ori) <= EPSANG_S)
							&& !(angArcO <= EPSANG_S * 0.5 && ((CadPnt.TWOPIGRECO - radtd_ori) <= EPSANG_S * 0.5))
							&& !(radtd_ori <= EPSANG_S * 0.5 && ((CadPnt.TWOPIGRECO - angArcO) <= EPSANG_S * 0.5))
							)
						{
							if (Math.Abs(angArcO - radtd_temp) <= EPSANG_S
							|| ((angArcO <= EPSANG_S * 0.5 && (CadPnt.TWOPIGRECO - radtd_temp) <= EPSANG_S * 0.5)
							|| (radtd_temp <= EPSANG_S * 0.5 && (CadPnt.TWOPIGRECO - angArcO) <= EPSANG_S * 0.5)))
							{
								nEnd = nq;
							}							
							else if (srot == 0)
							{
								if (radtd_ori < CadPnt.PIG_RECO * 0.5 && radtd_temp > (CadPnt.PIG_RECO * 1.5))   //Intorno asse x per differenza angolo minore di 180
							   {
								if (angArcO <= radtd_ori || angArcO > radtd_temp)
									nEnd = nq;
								}
								else if ((radtd_ori > radtd_temp  && radtd_temp < angArcO
									&& angArcO <= radtd_ori)   ||(radtd_ori < radtd_temp  &&
									angArcO <= radtd_ori  && angArcO >radtd_temp))   //Laddove angArcO interno all'intervallo
								{
									nEnd = nq;
								}
					 		}
							else
							{
								//Verso antiorario
								if (radtd_temp < (CadPnt.PIG_RECO * 0.5) && radtd_ori > (CadPnt.PIG_RECO * 1.5))   //Intorno asse x per differenza angolo minore di 180
							    {
								  if (angArcO >= radtd_ori || angArcO < radtd_temp)
									 nEnd = nq;
							    }
					 			else  if ((radtd_ori < radtd_temp  && radtd_ori <= angArcO
								&& angArcO < radtd_temp) || (radtd_ori > radtd_temp  &&
								angArcO >= radtd_ori  && angArcO < radtd_temp))   //Laddove angArcO interno all'intervallo
				 				{
					 				nEnd = nq;
							    }	
							}					
						}
					}
					pout = pq;
					radtd_ori = radtd_temp;
					nq++;
					if ((sel == 0) || (sel == 2))
					{
						z += 1;
						if (z == nTot)
							break;
					}
					else
					{
						if (z == 0)
							break;
						z -= 1;
					}
				}
				nQuad--;
				if (nQuad == 0)
					break;
				// Quadrant order: 0,1,2,3 for clockwise and 0,3,2,1 otherwise, four quadrants in
				// total.
				if (srot == 0)
					sel = (sel < 3) ? (sel + 1) : 0;
				else
					sel = (sel > 0) ? (sel - 1) : 3;
			}
			// Without a cut, every arc is copied flat at zetaIni. The count returned is nq + 1,
			// one more than the arcs written, so callers sizing output from it get one extra row.
			if (bTwoPnt == false || bLinear == true || nStart < 0 || nEnd < 0)
			{
				//Copio i dati nell'arco di definizione nell'uscita circolo di stazionamento non definito
				if (nStart < 0 || nEnd < 0)
					return 0;
				for (z = 0; z < nq; z++)
				{
					arrout_conica[z] = arcq[z];
					arrout_conica[z].sp.z = zetaIni;
					arrout_conica[z].ep.z = zetaIni;
				}
				return nq + 1;
			}
			//Modifico lo sviluppo iniziale e/o finale
			CAD_PNT3D pnts1 = new CAD_PNT3D(0.0, 0.0, 0.0);
			CAD_PNT3D pnts2 = new CAD_PNT3D();
			CAD_ARC3D arcstart = new CAD_ARC3D();
			z = nStart;
			pnts1.PntReset();
			CAD_LINE lines1 = CadLine.LinePntAng(CAD_PLANE.XY_PLAN, CAD_ANGLE.AG_RADIAN, pnts1, angArcI); //Retta inizio taglio
			arcstart = arcq[z];
			short ctrl = 0;
			// Intersection is done with pc moved to the origin because the cutting line is built
			// through the origin at angArcI; the result is shifted back afterwards.
			if (Math.Abs(angArcI - arcstart.sp.z) > EPSANG_S)
			{
				arcstart.sp.x -= pc.x;
				arcstart.sp.y -= pc.y;
				arcstart.sp.z = 0.0;
				arcstart.ep.x -= pc.x;
				arcstart.ep.y -= pc.y;
				arcstart.ep.z = 0.0;
				arcstart.cp.x -= pc.x;
				arcstart.cp.y -= pc.y;
				ctrl = CadPnt.PntIntLineArc(lines1, arcstart, qeps, ref pnts1, ref pnts2);
			}
			if (ctrl == 0)
			{
				pnts1.x = arcq[z].sp.x;
				pnts1.y = arcq[z].sp.y;
				pnts1.z = 0.0;
			}
			else
			{
				pnts1.x += pc.x;
				pnts1.y += pc.y;
			}
			pout.x = pnts1.x;
			pout.y = pnts1.y;		//"Alpha" di minimo
			// A start exactly on the arc's start point means the full figure closes on the arc
			// before nStart (wrapping to the last arc when nStart is 0).
			if ((bStartArc == true) && (Math.Abs(angArcI - arcstart.sp.z) <= EPSANG_S))
			{
				nEnd = (nStart > 0) ? (nStart - 1) : (nq - 1);     //Se non interseca un solo arco è non tagliato in quel lato
			}
			pq = pout;
			if (bStartArc == false)
			{
				z = nEnd;
				pnts1.x = pnts1.y = pnts1.z = 0.0;
				lines1 = CadLine.LinePntAng(CAD_PLANE.XY_PLAN, CAD_ANGLE.AG_RADIAN, pnts1, angArcO); //Retta fine taglio
				arcstart = arcq[z];
				ctrl = 0;
				if (Math.Abs(angArcO - arcstart.ep.z) > EPSANG_S)
				{
					arcstart.sp.x -= pc.x;
					arcstart.sp.y -= pc.y;
					arcstart.sp.z = 0.0;
					arcstart.ep.x -= pc.x;
					arcstart.ep.y -= pc.y;
					arcstart.ep.z = 0.0;
					arcstart.cp.x -= pc.x;
					arcstart.cp.y -= pc.y;
					ctrl = CadPnt.PntIntLineArc(lines1, arcstart, qeps, ref pnts1, ref pnts2);
				}
				if (ctrl == 0)
				{
					pnts1.x = arcq[z].ep.x;
					pnts1.y = arcq[z].ep.y;
					pnts1.z = 0.0;
				}
				else
				{
					pnts1.x += pc.x;
					pnts1.y += pc.y;
				}
				pq.x = pnts1.x;
				pq.y = pnts1.y;		//Omega di massimo
				// Start and end cut points coinciding collapses the open arc into a full loop
				// starting and ending at pout.
				if ((Math.Abs(pout.x - pq.x) < qeps) && (Math.Abs(pout.y - pq.y) < qeps))
				{
					bStartArc = true;   //Si riduce a un unico intervallo aperto lungo su una diagonale
					pq = pout;
				}
			}
			//La polilinea riprende da pout, parte con arco tagliato, fa giri normali, arriva a pq fine arco
			//tagliato
			z = nStart;    //Arco di partenza
			int nOut = 0;
			while (true)
			{
				arrout_conica[nOut].sr = arcq[z].sr;
				arrout_conica[nOut].rad = arcq[z].rad;
				arrout_conica[nOut].cp = arcq[z].cp;
				if (nOut == 0)					//Primo arco
				{
					arrout_conica[nOut].sp.x = pout.x;
					arrout_conica[nOut].sp.y = pout.y;
					arrout_conica[nOut].sp.z = zetaIni;
					arrout_conica[nOut].ep = arcq[z].ep;
					arrout_conica[nOut].ep.z = zetaIni;
					//Caso arco unico, verifico consistenza rotazione
					if (z == nEnd && bStartArc == false)
					{
						arrout_conica[nOut].ep.x = pq.x;
						arrout_conica[nOut].ep.y = pq.y;
						arrout_conica[nOut].ep.z = zetaEnd;
						//Verifico rotazione prima con arco non tagliato
						if (CadGeo.GeoWiseThreePti(CAD_PLANE.XY_PLAN,
							arcq[z].sp, arrout_conica[nOut].sp, arrout_conica[nOut].ep,ref rot)== false)
						{
							if (CadGeo.GeoWiseThreePti(CAD_PLANE.XY_PLAN,
								arrout_conica[nOut].sp, arrout_conica[nOut].ep,
								arcq[z].ep,ref rot) == false)
								rot = CadGeo.GeoRot(arcq[z].sr);
						}
						rot = (short)((rot == (short)CL_ROT.CL_NOROT) ? (short)CL_ROT.CL_NOROT :
							(short)CL_ROT.CL_ANTIROT);
						if (rot != arcq[z].sr)
						{
							arrout_conica[nOut].ep = arcq[z].ep;
							arrout_conica[nOut].ep.z = zetaIni;
						}
						else
							break;
					}
				}
				else
				{
					arrout_conica[nOut].sp = arcq[z].sp;
					arrout_conica[nOut].sp.z = zetaIni;    //Sp non tagliato
					arrout_conica[nOut].ep = arcq[z].ep;		//Ep non tagliato
					arrout_conica[nOut].ep.z  =zetaIni;
					if (z == nEnd)				//Ultimo arco
					{
						arrout_conica[nOut].ep.x = pq.x;	//Ep tagliato
						arrout_conica[nOut].ep.y = pq.y;
						break;
					}
				}
				nOut++;
				z++;
				// The walk wraps past the last arc back to 0, so a span crossing the start of the
				// table stays continuous.
				if (z == nq)
					z = 0;
			}
			nTot = nOut + 1;
			//Evaluate zeta points
			if (Math.Abs(zetaIni - zetaEnd) < qeps || nTot == 1)
				return nTot;
			znow = zetaEnd - zetaIni;
			radtd = 0.0;
			zeta_temp = 0.0;
			for (z = 0; z < nTot; z++)
			{
				CadArc.ArcoDim(arrout_conica[z].sp.x, arrout_conica[z].sp.y,
				arrout_conica[z].ep.x, arrout_conica[z].ep.y,
				arrout_conica[z].cp.x, arrout_conica[z].cp.y,
				arrout_conica[z].sr, ref radtd_temp, ref zeta_temp);
				arrout_conica[z].sp.z = zeta_temp;
				// ArcoDim's last output is used as arc length and kept temporarily in sp.z before
				// the cumulative pass rewrites it.
				radtd += zeta_temp;				//Arc length
			}
			radtd_temp = zetaIni;
			zeta_temp = 0.0;
			for (z = 0; z < nTot; z++)
			{
				zeta_temp += arrout_conica[z].sp.z;
				arrout_conica[z].sp.z = radtd_temp;
				radtd_temp = zetaIni + ((znow * zeta_temp) / radtd);
				arrout_conica[z].ep.z = radtd_temp;
			}
			return nTot;
		}
		/// <summary>
		/// Writes the arc list into the row-0-header matrix. Row 1 is the start point, then one row
		/// per arc with end point and, unless bLinear, centre. The arc type comes from sr: 0 gives
		/// CL_ARC. With bZeta an extra z column is added, filled from the first arc for every row.
		/// </summary>
		static bool CompileVariantConica(int nTot, CAD_ARC3D[] arrout_conica, bool bLinear, bool bZeta,
				 ref double[,] matOut)
		{
			int nRig = 2 + nTot;
			int nCol = (bLinear == true) ? 3 : 5;
			if (bZeta == true)
				nCol++;
			matOut = new double[nRig, nCol];
			if (matOut == null)
				return false;

			nCol = 0;
			matOut[0, nCol] = 0.0;
			matOut[0, ++nCol] = 1.0;
			matOut[0, ++nCol] = 2.0;
			if (bZeta == true)
				matOut[0, ++nCol] = 3.0;
			if (bLinear == false)
			{
				matOut[0, ++nCol] = 4.0;
				matOut[0, ++nCol] = 5.0;
			}

			matOut[1, 0] = (short)CL_ENTITA.CL_LINE;
			matOut[1, 1] = arrout_conica[0].sp.x;
			matOut[1, 2] = arrout_conica[0].sp.y;
			if (bZeta == true)
				matOut[1, 3] = arrout_conica[0].sp.z;
			nRig = 2;
			for (short i = 0; i < nTot; i++)
			{
				nCol = 0;
				if (bLinear == false)
					matOut[nRig, nCol] = (short)((arrout_conica[i].sr) == 0 ? (short)CL_ENTITA.CL_ARC : (short)CL_ENTITA.CL_ARCROT);
				else
					matOut[nRig,nCol] = (short)CL_ENTITA.CL_LINE;

				matOut[nRig, ++nCol] = arrout_conica[i].ep.x;
				matOut[nRig, ++nCol] = arrout_conica[i].ep.y;
				if (bZeta == true)
					matOut[nRig, ++nCol] = arrout_conica[0].ep.z;
				if (bLinear == false)
				{
					matOut[nRig, ++nCol] = arrout_conica[i].cp.x;
					matOut[nRig, ++nCol] = arrout_conica[i].cp.y;
				}
				nRig++;
			}
			return true;
		}

		/// <summary>
		/// Finds where the ray from pc at angle angP crosses the approximated conic, walking the
		/// four quadrants in the same order as CompileListaConica. It reads the shared static
		/// arr_quad/arr_ell tables, so CompileArrConica must have filled them just before the call;
		/// nTot is the arcs-per-quadrant count it returned.
		/// </summary>
		static CAD_PNT2D PuntoOnConica(int nTot, CAD_PNT2D pc, short srot, short sr,
		CAD_ANGLE angType, double ang, double angP, bool bLinear)
		{
			CAD_PNT2D pout = new CAD_PNT2D();
			double qeps = CadPnt.m_epsQ;
			double angCon = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);
			if (sr > 0)
				angCon += CadPnt.PIG_RECO * 0.5;  //Conversione definizione angolo ellisse da definizione conica su semiassi ordinati
			//Raggio esterno
			CAD_PNT2D pq = new CAD_PNT2D(arr_quad[1].x + pc.x, arr_quad[1].y + pc.y);
			double radtd = (pq.x * pq.x) + (pq.y * pq.y);
			radtd = Math.Sqrt(radtd);
			pq.PntSet(arr_quad[0].x + pc.x, arr_quad[0].y + pc.y);
			double radtd_temp = (pq.x * pq.x) + (pq.y * pq.y);
			radtd_temp = Math.Sqrt(radtd_temp);
			if (radtd_temp > radtd)
				radtd = radtd_temp;
			CAD_PNT3D poutake = new CAD_PNT3D(pc.x, pc.y, 0.0);
			CAD_LINE3D linake = new CAD_LINE3D();
			// The ray length is twice the larger half-axis measured as distance from the origin
			// with pc added, so it reaches past the contour only when pc is near the origin; with
			// a far centre the length grows with the centre's distance.
			CadLine.LinPntLengthAng(angType, poutake, radtd * 2.0, angP, ref linake);
			CAD_LINE2D linake2d = new CAD_LINE2D(linake.p1.x, linake.p1.y, linake.p2.x, linake.p2.y);
			CAD_LINE2D linda = new CAD_LINE2D();
			CAD_PNT2D ptagliamento = new CAD_PNT2D();
			CAD_PNT2D p0 = new CAD_PNT2D();
			CAD_ARC3D arcake = new CAD_ARC3D();
			int z = 0;
			int nq = 4;
			int sel = 0;
			bool inverX = false;
			bool inverY = false;
			pq.PntSet(arr_quad[sel].x + pc.x, arr_quad[sel].y + pc.y);
			CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pc, angCon, ref pq);
			pout = pq;
			while (true)
			{
				inverX = false;
				inverY = false;
				//Arco ellisse
				switch (sel)
				{
					case 0:
						if (srot > (short)CL_ROT.CL_NOROT)
							inverX = true;
						break;
					case 2:
						inverY = true;
						if (srot == (short)CL_ROT.CL_NOROT)
							inverX = true;
						break;
					case 1:
						if (srot == (short)CL_ROT.CL_NOROT)
							inverY = true;
						break;
					case 3:
						inverX = true;
						if (srot > (short)CL_ROT.CL_NOROT)
							inverY = true;
						break;
				}

				z = ((sel == 0) || (sel == 2)) ? 0 : (nTot - 1);

				while (true)
				{
					p0 = arr_ell[z].p2;
					if ((sel == 0) || (sel == 2))
					{
						pq = arr_ell[z].p1;
					}
					else if (z > 0)
					{
						pq = arr_ell[(z - 1)].p1;
					}
					else
					{
						pq = arr_quad[0];
					}
					if (inverX == true)
					{
						pq.x = -pq.x;
						p0.x = -p0.x;
					}
					if (inverY == true)
					{
						pq.y = -pq.y;
						p0.y = -p0.y;
					}

					pq.x += pc.x;
					pq.y += pc.y;
					p0.x += pc.x;
					p0.y += pc.y;
					CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pc, angCon, ref pq);
					if (bLinear == false)
					{
						CadPnt.Pnt2dRotate(CAD_ANGLE.AG_RADIAN, pc, angCon, ref p0);
					}
					// With bLinear true the chord between consecutive contour points is
					// intersected, with bLinear false the arc through them about p0, as the flag
					// means in CompileListaConica.
					if (bLinear == true)
					{
						linda.LineSet(pout.x, pout.y, pq.x, pq.y);
						if (CadPnt.PntIntLinLin(linake2d, linda, qeps, ref ptagliamento)
						== CAD_RESOLTYPE.RESOL_ON)
							return ptagliamento;
					}
					else
					{
						arcake.cp = p0;
						arcake.sr = (short)srot;
						arcake.rad = 0.0;
						arcake.sp.x = pout.x;
						arcake.sp.y = pout.y;
						arcake.sp.z = 0.0;
						arcake.ep.x = pq.x;
						arcake.ep.y = pq.y;
						arcake.ep.z = 0.0;
						if (CadPnt.PntIntLinArc(1, linake2d, arcake, qeps, ref ptagliamento, ref p0) > 0)
							return ptagliamento;
					}

					pout = pq;
					if ((sel == 0) || (sel == 2))
					{
						z += 1;
						if (z == nTot)
							break;
					}
					else
					{
						if (z == 0)
							break;
						z -= 1;
					}
				}
				nq--;
				if (nq == 0)
					break;
				if (srot == (short)CL_ROT.CL_NOROT)
					sel = (sel < 3) ? (sel + 1) : 0;
				else
					sel = (sel > 0) ? (sel - 1) : 3;
			}
			// Returned when no segment was crossed; ptagliamento is then still its default value.
			return ptagliamento;   //Non dovrebbe passare di qua
		}
		#endregion
		#endregion
	}
}
