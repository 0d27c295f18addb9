using System;

// ==============================================================================
// CAD GEO LIN Class
// LIN Functions / Routines
// Version 1.3.0003
// ==============================================================================

namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Static helpers that build lines in the XY plane from points, angles, lengths and other
	/// lines; 3D inputs keep their Z only where a method copies it through.
	/// </summary>
	public static class CadLine
	{
		#region PUBLIC PART

		/// <summary> Calcola una retta che intercetta un'altre retta formando un angolo noto ad una lunghezza data. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - definisce il punto per dove passera' la funzione. </param>
		/// <param name="ang"> In and Read - angolo che dovra' enterdere il segmento di linea con l'altra retta. </param>
		/// <param name="lin"> In and Read - retta che intecetta dal "linOut" per un certo angolo "ang". </param>
		/// <param name="linOut"> OUT - da dove partira e sara' diretta la nuova retta. </param>
		/// <returns> RESOL_ON = ok; RESOL_OUT = fuori dalla retta; RESOL_NOK = errore. </returns>
		static public CAD_RESOLTYPE LinPntAngIntLin(CAD_ANGLE angType, CAD_PNT3D pnt, double ang, CAD_LINE3D lin, ref CAD_LINE3D linOut)
		{
			// QUOTA DEL PUNTO SULLA RETTA
			double quotaPnt = CadGeo.GeoDistancePntToLin(CAD_PLANE.PN_XY, pnt, lin);

			// CONTROLLO CHE LA QUOTA SIA > 0.
			if (Math.Abs(quotaPnt) <= 1e-8f) return CAD_RESOLTYPE.RESOL_NOK;

			// The construction line is made 10000 units longer than the point's distance to lin,
			// so that when the angle is steep it still reaches across lin; the in/out test below
			// is made against this lengthened line.
			quotaPnt += 10000.0;

			// GENERA LA LINEA # LINEA DA COSTRUIRE - QUI :: "iLIN"
			CAD_LINE3D iLIN = new CAD_LINE3D();
			// CREA LA RETTA CHE PER CALCOLARE IL PUNTO D'INTERSEZIONE PER "INTERSEZIONE LIN-LIN" !!!
			LinPntLengthAng(angType, pnt, quotaPnt, ang, ref iLIN);

			// INIZIALIZZA LE VARIABILI CHE RAPPRESENTANO LO SPAZIO 'X' e 'Y' DELLA LINEA
			CAD_LINE2D linXY = new CAD_LINE2D(CAD_PLANE.PN_XY, iLIN);
			// INIZIALIZZA LE VARIABILI CHE RAPPRESENTANO LO SPAZIO 'X' e 'Y' DELLA RETTA DATA
			CAD_LINE2D linXYIN = new CAD_LINE2D(CAD_PLANE.PN_XY, lin);

			// PUNTO D'INTERSEZIONE TRA LINEA, COSTRUITO, CON LINEA DATA
			CAD_PNT2D newPnt = new CAD_PNT2D();
			// The crossing is found on the infinite lines, so RESOL_ON_FIRST and a point lying
			// inside linXY both count as a hit; any other result means lin is met only past the
			// end of the construction line.
			CAD_RESOLTYPE rc = CadPnt.PntIntLinLin(linXY, linXYIN, 1e-8f, ref newPnt);
			if (rc == CAD_RESOLTYPE.RESOL_NOK) return rc;

			// VERIFICA SE IL PUNTO CALCOLATO E' DENTRO O FUORI DA LINEA DATA
			// PARAMETRO CONTROLLO E RITORNO, ALL'INTERNO O ALL'ESTERNO E RESTITUISCE IL PUNTO APARTENENZA DI QUESTO.
			if (rc == CAD_RESOLTYPE.RESOL_ON || rc == CAD_RESOLTYPE.RESOL_ON_FIRST) rc = CAD_RESOLTYPE.RESOL_ON;
			else if (CadLibrary.tg_inbetween(linXY, newPnt)) rc = CAD_RESOLTYPE.RESOL_ON;
			else rc = CAD_RESOLTYPE.RESOL_OUT;

			// PASSA I PUNTI VERSO LE VARIABILI UTENTE, 'OUT'.
			linOut.p1.x = pnt.x; linOut.p1.y = pnt.y; linOut.p1.z = pnt.z;
			// The end point takes the Z of pnt and not of lin, so linOut always lies flat at the
			// height of the start point.
			linOut.p2.x = newPnt.x; linOut.p2.y = newPnt.y; linOut.p2.z = pnt.z;

			// RITORNA IL PUNTO DI PARTENZA
			return rc;
		}

		/// <summary> Calcola da un punto di partenza con una lunghezza ed un'angolo, il punto d'arrivo della retta. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto 3D di partenza il punto d'arrivo della retta. </param>
		/// <param name="dd"> In and Read - la lunghezza della retta. </param>
		/// <param name="ang"> In and Read - angolo per all'estremita' del segmento. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la nuova retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinPntLengthAng(CAD_ANGLE angType, CAD_PNT3D pnt, double dd, double ang, ref CAD_LINE3D linOut)
		{
			// ang is converted from whichever unit angType names; the length is taken as an
			// absolute value, so a negative dd does not turn the line round.
			double angRadians = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			// End point is pnt plus |dd| along the angle, with Z unchanged; for dd 5 and an angle
			// of 90 degrees the end is (x, y+5, z).
			linOut.LineSet(pnt.x, pnt.y, pnt.z, Math.Abs(dd) * Math.Cos(angRadians) + pnt.x, Math.Abs(dd) * Math.Sin(angRadians) + pnt.y, pnt.z);

			// linOut is written even when dd is zero; the return of 0 only marks that the line has
			// collapsed to a point.
			return (short)(CadLibrary.tg_parmnotzero(dd) ? 1 : 0);
		}

		/// <summary> Calcola da un punto di partenza con una lunghezza ed un'angolo, il punto d'arrivo della retta. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto 2D di partenza il punto d'arrivo della retta. </param>
		/// <param name="dd"> In and Read - la lunghezza della retta. </param>
		/// <param name="ang"> In and Read - angolo per all'estremita' del segmento. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la nuova retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinPntLengthAng(CAD_ANGLE angType, CAD_PNT3D pnt, double dd, double ang, ref CAD_LINE2D linOut)
		{
			// Same construction as the 3D overload, but the Z of pnt is dropped because the output
			// is 2D.
			double angRadians = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			linOut.LineSet(pnt.x, pnt.y, Math.Abs(dd) * Math.Cos(angRadians) + pnt.x, Math.Abs(dd) * Math.Sin(angRadians) + pnt.y);

			return (short)(CadLibrary.tg_parmnotzero(dd) ? 1 : 0);
		}

		/// <summary> Calcola da un punto di partenza con una lunghezza ed un'angolo, il punto d'arrivo della retta. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto 2D di partenza il punto d'arrivo della retta. </param>
		/// <param name="dd"> In and Read - la lunghezza della retta. </param>
		/// <param name="ang"> In and Read - angolo per all'estremita' del segmento. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la nuova retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinPntLengthAng(CAD_ANGLE angType, CAD_PNT2D pnt, double dd, double ang, ref CAD_LINE2D linOut)
		{
			// Fully 2D version of the same construction; the line is written before the
			// zero-length test, as in the other overloads.
			double angRadians = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			linOut.LineSet(pnt.x, pnt.y, Math.Abs(dd) * Math.Cos(angRadians) + pnt.x, Math.Abs(dd) * Math.Sin(angRadians) + pnt.y);

			return (short)(CadLibrary.tg_parmnotzero(dd) ? 1 : 0);
		}

		/// <summary> Calcola da un punto, con un'angolo e per un'ascisso data, la retta, il punto d'arrivo della retta. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto 2D di partenza il punto d'arrivo della retta. </param>
		/// <param name="qx"> In and Read - il valore 'X' della retta che va cambiato. </param>
		/// <param name="ang"> In and Read - angolo per all'estremita' del segmento. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinPntAscAng(CAD_ANGLE angType, CAD_PNT3D pnt, double qx, double ang, ref CAD_LINE3D linOut)
		{
			// PARAMETRI DI CONTROLLO 'ANGLE' E 'RADIAN'
			double angRadians = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			// IN TERMINI DI GEOMETRIA ANALITICA
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angRadians, Math.PI / 2.0, 1.7453292519943296e-05) ||
				CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angRadians, 3.0 * Math.PI / 2.0, 1.7453292519943296e-05)) return 0;

			// GENERA LA RETTA CON L'ANGOLO DATO
			CAD_LINE linXY = LinePntAng(CAD_PLANE.PN_XY, CAD_ANGLE.AG_RADIAN, pnt, angRadians);
			// CALCOLO IL PUNTO NEL PIANO X-Y
			CAD_PNT2D outNewPnt = new CAD_PNT2D((qx), (CadLibrary.tg_parmzero(linXY.b) ? 0f : (-(linXY.a * qx + linXY.c) / linXY.b)));
			// PASSA I PUNTI, COSTRUIRI, VERSO LE VARIABILI UTENTE
			linOut.p1.PntSet(pnt.x, pnt.y, pnt.z);
			// Near 90 or 270 degrees the line is vertical and cannot be cut at a given X, so those
			// cases return 0 before this point. Otherwise Y is found from the implicit form a*x +
			// b*y + c = 0, so y = -(a*qx + c)/b.
			linOut.p2.PntSet(outNewPnt.x, outNewPnt.y, pnt.z);

			// RITORNA IL PUNTO 'PARTENZA'
			return 1;
		}

		/// <summary> Calcola da un punto, con un'angolo e per un'ascisso data, la retta, il punto d'arrivo della retta. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto 3D di partenza il punto d'arrivo della retta. </param>
		/// <param name="qy"> In and Read - il valore 'Y' della retta che va cambiato. </param>
		/// <param name="ang"> In and Read - angolo per all'estremita' del segmento. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinPntOrdAng(CAD_ANGLE angType, CAD_PNT3D pnt, double qy, double ang, ref CAD_LINE3D linOut)
		{
			// PARAMETRI DI CONTROLLO 'ANGLE' E 'RADIAN'
			double angRadians = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			// IN TERMINI DI GEOMETRIA ANALITICA
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angRadians, Math.PI, 1.7453292519943296e-05) ||
				CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, angRadians, 2.0 * Math.PI, 1.7453292519943296e-05)) return 0;

			// GENERA LA RETTA CON L'ANGOLO DATO
			CAD_LINE linXY = LinePntAng(CAD_PLANE.PN_XY, CAD_ANGLE.AG_RADIAN, pnt, angRadians);
			// CALCOLO IL PUNTO NEL PIANO X-Y
			CAD_PNT2D outNewPnt = new CAD_PNT2D((CadLibrary.tg_parmzero(linXY.a) ? 0f : (-(linXY.b * qy + linXY.c) / linXY.a)), (qy));
			// PASSA I PUNTI, COSTRUIRI, VERSO LE VARIABILI UTENTE
			linOut.p1 = pnt;
			// Mirror of LinPntAscAng: angles near 180 or 360 degrees give a horizontal line with
			// no single X for a given Y, so they return 0. Otherwise x = -(b*qy + c)/a. Here p1 is
			// assigned from pnt as a whole, not field by field.
			linOut.p2.PntSet(outNewPnt.x, outNewPnt.y, pnt.z);

			// RITORNA IL PUNTO 'PARTENZA'
			return 1;
		}

		/// <summary> Calcola una retta uscente da due rette, con lunghezza predefinita. </summary>
		/// <param name="modo"> In and Read - il tiopo di operazione. </param>
		/// <param name="lin1"> In and Read - retta per dove partira' la prima. </param>
		/// <param name="lin2"> In and Read - retta per dove arrivera' la seconda. </param>
		/// <param name="dd"> In and Read - la lunghezza della retta. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la nuova retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinTwoLinLength(short modo, CAD_LINE3D lin1, CAD_LINE3D lin2, double dd, ref CAD_LINE3D linOut)
		{
			// COSTRUISCE LINEA ANALYZER #1
			linOut.LineSet(lin1.p1, lin1.p2);

			// DEFINISCE LA VARIABILI D'INGRESSO
			double d2 = dd;

			// With modo 0, dd is taken as the chord across the angle between the lines, and it
			// becomes the distance from the crossing point measured along each line: d2 = dd / (2
			// sin((PI - angle)/2)). For lines at 90 degrees, d2 = dd / (2 sin 45 degrees), about
			// 0.707*dd. Any other modo passes dd on unchanged.
			if (modo == 0)
			{
				// INIZIALIZZA ANGOLO E LUNGHEZZA #1 - #2
				double angle = 0.0;

				// CALCOLA L'ANGOLO TRA LE DUE LINEE
				if (CadGeo.GeoAngleTwoLin(CAD_PLANE.PN_XY, CAD_ANGLE.AG_RADIAN, lin1, lin2, ref angle) == 0) return 0;
				// Parallel or overlapping lines give an angle of zero and have no crossing point,
				// so the method returns 0.
				if (Math.Abs(angle) <= 1e-8f) return 0;

				// CALCOLO LIMITE ANGOLO
				angle = Math.PI - angle;
				// CALCOLA LA LUNGHEZZA XY-IN
				d2 = dd / (2.0 * Math.Sin(angle / 2.0));
			}

			// METODO PER CALCOLARE LA RETTA CHE PASSA PER IL CENTRO.
			return (short)(LinTwoLinLengthS2(lin1, lin2, d2, ref linOut) ? 1 : 0);
		}

		/// <summary> Calcola una retta ad una lunghezza da una retta con un'angolo rispetto a se stessa e e ad un'altre retta. </summary>
		/// <param name="modo"> In and Read - il tiopo di operazione. </param>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - definisce il punto per dove passera' la funzione. </param>
		/// <param name="ang"> In and Read - angolo che dovra' enterdere il segmento di linea con l'altra retta. </param>
		/// <param name="lin"> In and Read - retta che intecetta dal "linOut" per un certo angolo "ang". </param>
		/// <param name="dd"> In and Read - lunghezza del segmento interetto dalla retta "lin" con il "linOut". </param>
		/// <param name="linOut"> moduflato e generato - da dove partira' e sara' diretta la nuova retta. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinPntAngLinLength(short modo, CAD_ANGLE angType, CAD_PNT3D pnt, double ang, CAD_LINE3D lin, double dd, ref CAD_LINE3D linOut)
		{
			// COSTRUISCE LINEA DI SUPPORTO E CALCOLA LA 'QUOTA' DEL PUNTO SULLA RETTA
			CAD_LINE3D lin1 = new CAD_LINE3D();
			// The distance is measured in the XY plane only; a point lying on lin is rejected,
			// since the support line would then start on lin.
			double quotaPnt = CadGeo.GeoDistancePntToLin(CAD_PLANE.PN_XY, pnt, lin);

			// CONTROLLO CHE LA QUOTA SIA > 0.
			if (Math.Abs(quotaPnt) <= 1e-8f) return 0;

			// The 10000 margin is added for the same reason as in LinPntAngIntLin: it makes lin1
			// long enough to reach lin at steep angles.
			quotaPnt += 10000.0;

			// CALCOLA E COSTRUISCE "lin1"
			LinPntLengthAng(angType, pnt, quotaPnt, ang, ref lin1);

			// DEFINISCE LE VARIABILI IN USCITA - LA RETTA
			return LinTwoLinLength(modo, lin1, lin, dd, ref linOut);
		}

		/// <summary> Calcola la retta d'intersezione di due piani nello spazio tridimensionale. </summary>
		/// <param name="ple1"> In and Read - equazione del piano #1. </param>
		/// <param name="ple2"> In and Read - equazione del piano #2. </param>
		/// <param name="linOut"> OUT - dove verra' scritta la nuova retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinIntTwoPlane(CAD_PLANE_EQU ple1, CAD_PLANE_EQU ple2, ref CAD_LINE3D linOut)
		{
			// The output is reset first, so a return of 0 leaves linOut in its reset state.
			linOut.LineReset();

			// ==============================================================================
			//
			// 				PIANO ____j ___X____i ___Y____k
			//				A ______A1
			//				B ______B1
			//				C ______C1
			//				D ______D1
			// 				A ______A2
			// 				B ______B2
			// 				C ______C2
			// 				D ______D2

			double xv, yv, zv;
			// (a1, b1, c1) is the cross product of the two plane normals, which gives the
			// direction of the line where the planes meet.
			double a1 = ple1.b * ple2.c - ple1.c * ple2.b;
			double b1 = ple1.c * ple2.a - ple1.a * ple2.c;
			double c1 = ple1.a * ple2.b - ple1.b * ple2.a;
			// uu is the squared length of that direction; it is zero when the planes are parallel
			// or the same plane, and then there is no single line to return.
			double uu = a1 * a1 + b1 * b1 + c1 * c1;

			// AUTO CHECK
			if (CadLibrary.tg_parmzero(uu)) return 0;
			// NORMALIZZATORE
			uu = 1.0 / uu;
			// CURSORI - SIMBOLI
			yv = ple1.d * ple2.b - ple2.d * ple1.b;
			// These mixed products of the d terms, crossed with the direction and scaled by 1/uu,
			// place p1 on both planes.
			zv = ple1.d * ple2.c - ple2.d * ple1.c;
			xv = ple1.d * ple2.a - ple2.d * ple1.a;

			// ORIGINE PUNTI
			linOut.p1.x = (zv * b1 - yv * c1) * uu;
			// The leading minus follows the sign order of the cross product; changing the order of
			// these terms moves p1 off the planes.
			linOut.p1.y = -(zv * a1 - xv * c1) * uu;
			linOut.p1.z = (yv * a1 - xv * b1) * uu;
			// ASSE Z PUNTI - RETTE
			linOut.p2.x = linOut.p1.x + a1;
			// p2 is p1 plus the direction as it comes, not made unit length, so the length of the
			// output segment equals |n1 x n2|.
			linOut.p2.y = linOut.p1.y + b1;
			linOut.p2.z = linOut.p1.z + c1;

			// Zero-checking uu covers every failure here, so any call that gets past it returns 1.
			return 1;
		}

		/// <summary> Calcola la retta, del piano X-Y, da un punto e con un'angolo dato. </summary>
		/// <param name="plane"> In and Read - da quale spazio partira'. </param>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto dove partira' la retta. </param>
		/// <param name="ang"> In and Read - angolo dell'inclinazione della retta. </param>
		/// <returns> I parametri della retta. </returns>
		static public CAD_LINE LinePntAng(CAD_PLANE plane, CAD_ANGLE angType, CAD_PNT3D pnt, double ang)
		{ CAD_PNT2D pnt2D = new CAD_PNT2D(plane, pnt); return LinePntAng(angType, pnt2D, ang); }

		/// <summary> Calcola la retta, del piano X-Y, da un punto e con un'angolo dato. </summary>
		/// <param name="angType"> In and Read - definisce dove partono le misure degli angoli. </param>
		/// <param name="pnt"> In and Read - punto 2D dove partira' la retta. </param>
		/// <param name="ang"> In and Read - angolo dell'inclinazione della retta. </param>
		/// <returns> I parametri della retta. </returns>
		static public CAD_LINE LinePntAng(CAD_ANGLE angType, CAD_PNT2D pnt, double ang)
		{
			// The result is the implicit line a*x + b*y + c = 0. Angles close to a multiple of 90
			// degrees, within about 0.001 degree, are handled apart, because tan there is infinite
			// or zero.
			CAD_LINE modVar = new CAD_LINE();
			double ang1 = CadGeo.GeoAngle(angType, CAD_ANGLE.AG_RADIAN, ang);

			// CONDIZIONATORE ANGOLO - VERTICALE
			if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, ang1, Math.PI / 2.0, 1.7453292519943296e-05))
			{
				// Vertical through pnt.x: -x + pnt.x = 0. The signs of a, b and c are kept on
				// purpose, because they carry the direction of the line.
				modVar.a = -1f;
				modVar.b = 0;
				modVar.c = (pnt.x);
			}
			else if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, ang1, 3.0 * Math.PI / 2.0, 1.7453292519943296e-05))
			{
				// The 270 degree case is the same line with the signs flipped, so its normal
				// points the other way.
				modVar.a = 1f;
				modVar.b = 0;
				modVar.c = (-pnt.x);
			}
			// CONDIZIONATORE ANGOLO - ORIZZONTALE
			else if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, ang1, 2.0 * Math.PI, 1.7453292519943296e-05))
			{
				// At 360 degrees the line is horizontal: -y + pnt.y = 0. Only 2*PI is tested here,
				// so the test depends on how GeoAngleEQAngle treats an angle of 0.
				modVar.a = 0;
				modVar.b = -1d;
				modVar.c = (pnt.y);
			}
			else if (CadGeo.GeoAngleEQAngle(CAD_ANGLE.AG_RADIAN, ang1, Math.PI, 1.7453292519943296e-05))
			{
				// The 180 degree case gives y - pnt.y = 0, with the opposite sign to the 360
				// degree case.
				modVar.a = 0;
				modVar.b = 1d;
				modVar.c = (-pnt.y);
			}
			// RETTA FALLISCA VERSO DEST-ALTO
			else if (ang1 > 0 && ang1 < Math.PI)
			{
				// For angles between 0 and PI: -tan*x + y + (tan*pnt.x - pnt.y) = 0, which passes
				// through pnt, and b is kept at +1.
				modVar.a = -(Math.Tan(ang1));
				modVar.b = 1d;
				modVar.c = (Math.Tan(ang1) * pnt.x) - pnt.y;
			}
			else
			{
				// Angles outside (0, PI) give the same line with every coefficient negated (b =
				// -1), so the sign of the coefficients shows which half-turn the angle is in.
				modVar.a = (Math.Tan(ang1));
				modVar.b = -1d;
				modVar.c = -((Math.Tan(ang1) * pnt.x) - pnt.y);
			}

			// RITORNA PARAMETRI RETTA
			return modVar;
		}

		/// <summary> Calcola e costruisci la retta mediana di una retta. </summary>
		/// <param name="lin"> In - retta. </param>
		/// <param name="linOut"> Out - retta mediana. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LineMedLin(CAD_LINE2D lin, ref CAD_LINE linOut)
		{
			// The output is cleared first, so when the two end points are the same the caller gets
			// all zeros along with the 0 return.
			linOut.a = 0f;
			linOut.b = 0;
			linOut.c = 0;

			// CONTROLLA SE IN SPAZIO 2D
			if (mediana_2p(lin.p1.x, lin.p1.y, lin.p2.x, lin.p2.y, ref linOut)) return 1;

			return 0;
		}

		/// <summary> Calcola e costruisci la bisettrice dell'angolo formato dalla retta e dalla retta che va dal suo primo punto al punto dato. </summary>
		/// <param name="lin"> In - retta. </param>
		/// <param name="pnt"> In - punto che definisce il secondo lato dell'angolo. </param>
		/// <param name="linOut"> Out - retta costruita. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinMedAngle(CAD_LINE2D lin, CAD_PNT2D pnt, ref CAD_LINE2D linOut)
		{
			// linOut keeps lin.p1 as its vertex, and only p2 is replaced by the bisector point
			// below.
			linOut.LineSet(lin.p1, lin.p2);

			// INIZIALIZZA I PUNTI D'INTERVENTO - VARIABILI
			CAD_PNT2D pt1 = new CAD_PNT2D(), pt2 = new CAD_PNT2D();
			// INIZIALIZZA LA RETTA DI 'DEFAULT' - SCONOSCIUTA #2
			CAD_LINE2D linMed2 = new CAD_LINE2D(lin.p1, pnt);

			// COSTRUISCE IL PUNTO 'X' DELLA LINEA #1
			if (CadPnt.PntDeltaLin(lin, 1d, ref pt1) == 0) return 0;
			// COSTRUISCE IL PUNTO 'X' DELLA LINEA #2
			if (CadPnt.PntDeltaLin(linMed2, 1d, ref pt2) == 0) return 0;

			// PUNTO FINALE D'ARRIVO PER NUOVA RETTA ANALYZER
			linOut.p2.x = ((pt1.x + pt2.x) / 2.0);
			// Each point lies one unit from lin.p1 along its own side, so their midpoint lies on
			// the bisector of the angle. This fails when pnt lies on the line running backward
			// from p1, because the two unit points then average to p1.
			linOut.p2.y = ((pt1.y + pt2.y) / 2.0);

			return 1;
		}

		/// <summary> Calcola e costruisci la bisettrice dell'angolo formato dalla retta e dalla retta che va dal suo primo punto al punto dato. </summary>
		/// <param name="lin"> In - retta. </param>
		/// <param name="pnt"> In - punto che definisce il secondo lato dell'angolo. </param>
		/// <param name="linOut"> Out - retta costruita. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LinMedAngle(CAD_LINE3D lin, CAD_PNT3D pnt, ref CAD_LINE3D linOut)
		{
			// This is the 3D form of the construction: the vertex is lin.p1 and the unit points
			// are averaged in X, Y and Z.
			linOut.LineSet(lin.p1, lin.p2);

			// INIZIALIZZA I PUNTI D'INTERVENTO - VARIABILI
			CAD_PNT3D pt1 = new CAD_PNT3D(), pt2 = new CAD_PNT3D();
			// INIZIALIZZA LA RETTA DI 'DEFAULT' - SCONOSCIUTA #2
			CAD_LINE3D linMed2 = new CAD_LINE3D(lin.p1, pnt);

			// COSTRUISCE IL PUNTO 'X' DELLA LINEA #1
			if (CadPnt.PntDeltaLin(lin, 1d, ref pt1) == 0) return 0;
			// COSTRUISCE IL PUNTO 'X' DELLA LINEA #2
			if (CadPnt.PntDeltaLin(linMed2, 1d, ref pt2) == 0) return 0;

			// PUNTO FINALE D'ARRIVO PER NUOVA RETTA ANALYZER
			linOut.p2.x = ((pt1.x + pt2.x) / 2.0);
			// The angle is taken at lin.p1; the segment from lin.p1 to pnt is the second side of
			// the angle.
			linOut.p2.y = ((pt1.y + pt2.y) / 2.0);
			linOut.p2.z = ((pt1.z + pt2.z) / 2.0);

			return 1;
		}

		/// <summary> Calcola e costruisci una linea trasposta (spostata parallelamente) di X rispetto a quella di partenza. </summary>
		/// <param name="lin"> In and Read - retta per dove partira' la prima. </param>
		/// <param name="dd"> In - distanza della traslazione della retta in uscita. </param>
		/// <param name="linOut"> Out - la retta utente trasposta. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public short LineDistLine(CAD_LINE lin, double dd, ref CAD_LINE linOut)
		{
			// The input is copied first, so a degenerate line (a and b both zero) comes back
			// unchanged with 0, and a distance of zero returns the line unchanged.
			linOut.a = lin.a;
			linOut.b = lin.b;
			linOut.c = lin.c;

			if (CadLibrary.tg_parmzero(lin.a) && CadLibrary.tg_parmzero(lin.b)) return 0;

			if (CadLibrary.tg_parmzero(dd)) return 1;

			// CONTROLLA SE LA RETTA E' MODULARE O NO
			if (CadLibrary.tg_parmnotzero(lin.b))
			{
				double mm;
				// mm is the slope of the line; the offset line keeps the same slope.
				mm = -lin.a / lin.b;

				// RETTA DA ESEGUIRE
				double x1 = 0, y1 = 0;
				// Solving at x = 0 gives y1, the point where the shifted line a*x + b*y + c =
				// dd*|n| crosses the Y axis. For example, with y = 0 (a 0, b 1, c 0) and dd 2, y1
				// is 2.
				y1 = (dd * Math.Sqrt(lin.a * lin.a + lin.b * lin.b) - lin.c) / lin.b;
				// retta_pc chooses its own signs, so the next step resets them to follow the sign
				// of the input's b. This keeps the direction of the offset the same between calls.
				retta_pc(x1, y1, mm, ref linOut.a, ref linOut.b, ref linOut.c);
				if (lin.b > 0)
				{
					if (linOut.b < 0)
					{ linOut.a = -linOut.a; linOut.b = -linOut.b; linOut.c = -linOut.c; }
				}
				else
				{
					if (linOut.b > 0)
					{ linOut.a = -linOut.a; linOut.b = -linOut.b; linOut.c = -linOut.c; }
				}
			}
			else
			{
				// For a vertical line x = -c/a, the output is normalised so that a is +1 or -1,
				// with c moved by dd.
				if (lin.a > 0)
				{
					linOut.a = 1;
					linOut.b = 0;
					// With a greater than 0 the line is x = -c/a, and subtracting dd moves it to x
					// = -c/a + dd.
					linOut.c = (lin.c / lin.a) - dd;
				}
				else
				{
					linOut.a = -1;
					linOut.b = 0;
					// With a less than 0, c - dd over a = -1 gives x = c/|a| - dd, so the line
					// moves along its normal, toward -X by dd, as in the other cases.
					linOut.c = (lin.c / Math.Abs(lin.a)) - dd;
				}
			}

			return 1;
		}
		#endregion
		#region PRIVATE PART
		/// <summary>
		/// Builds the line through (x1, y1) with slope mm in the form a*x + b*y + c = 0. A zero
		/// slope gives y = y1.
		/// </summary>
		static internal void retta_pc(double x1, double y1, double mm, ref double aa, ref double bb, ref double cc)
		{
			if (CadLibrary.tg_parmzero(mm))
			{
				aa = 0;
				bb = 1d;
				cc = -y1;
			}
			else
			{
				// A slope beyond the float range is treated as infinite, so the line is taken as
				// vertical through x1.
				if (Math.Abs(mm) < 3.4e37f)
				{
					// The signs are chosen so that a is always less than or equal to zero when b
					// is 1, and the other way round when b is -1; the caller depends on this
					// pattern.
					if (mm > 0)
					{
						aa = -mm;
						bb = 1d;
						cc = (mm * x1) - y1;
					}
					else
					{
						aa = mm;
						bb = -1d;
						cc = -((mm * x1) - y1);
					}
				}
				else
				{
					if (mm > 0)
					{
						aa = -1d;
						bb = 0;
						cc = x1;
					}
					else
					{
						aa = 1d;
						bb = 0;
						cc = -x1;
					}
				}
			}
		}

		static internal bool mediana_2p(double xi, double yi, double xf, double yf, ref CAD_LINE linOut)
		{
			// The perpendicular bisector of the segment from (xi, yi) to (xf, yf). It returns
			// false when the two points coincide, since no bisector can then be found.
			linOut.a = linOut.b = linOut.c = 0f;

			// AUTO - CHECK
			if (CadLibrary.tg_parmzero(xi - xf, 1e-8f) && CadLibrary.tg_parmzero(yi - yf, 1e-8f)) return false;

			// RETTE ALLINEATE ORIZZONTALMENTE
			// RETTA #1
			//	y = m*x + n = m * x1 + n = y1. ----------- ->
			//	y = m*x + n = m * x2 + n = y2. ----------- ->
			//	m = (y2-y1)/(x2-x1).
			//
			// RETTA #2
			//	y = m*x + n = m * xac + n = yac. -------- ->
			//	y = m*x + n = mm * xac + n = yac. ------- ->
			//	m = -(x2-x1)/(y2-y1)		OR			mm= -1/m.
			// INTERSEZIONE DI UNA RETTA CON ANGOLO # X E # Y
			// m * x + n = mm * x  +  cc . --------------------- ->
			if (CadLibrary.tg_parmzero(yi - yf, 1e-8f))/* RETTA ORIZZONTALE */
			{
				// The line through the points is horizontal, so the bisector is vertical: x =
				// (xi+xf)/2.
				linOut.a = 1f;
				linOut.b = 0;
				linOut.c = -(xi + xf) / 2;
			}
			else
			{
				if (CadLibrary.tg_parmzero(xi - xf, 1e-8f))/* RETTA VERTICALE */
				{
					// The line through the points is vertical, so the bisector is horizontal: y =
					// (yi+yf)/2.
					linOut.a = 0;
					linOut.b = 1f;
					linOut.c = -(yi + yf) / 2;
				}
				else
				{
					// In the general case, circles of radius equal to the segment length are drawn
					// round both ends; the line through their two crossing points is the
					// perpendicular bisector. For the points (0,0) and (2,2) the circles meet at
					// about (-0.73, 2.73) and (2.73, -0.73).
					double dist = (xi - xf) * (xi - xf) + (yi - yf) * (yi - yf);
					if (dist > 0)
						dist = Math.Sqrt(dist);

					// RETTA OBLIQUA - INTERSEZIONE CIRCONFERENZE SE NUM=2
					// DI ASSE # PR.BISETTRICE/I
					CAD_LINE2D lin = new CAD_LINE2D();
					// Each circle is given as x^2 + y^2 + D*x + E*y + F = 0 with D = -2*xc, E =
					// -2*yc and F = xc^2 + yc^2 - r^2.
					CadLibrary.inters_2c(-2.0 * xi, -2.0 * yi, xi * xi + yi * yi - dist * dist, -2.0 * xf, -2.0 * yf, xf * xf + yf * yf - dist * dist, ref lin.p1.x, ref lin.p1.y, ref lin.p2.x, ref lin.p2.y);

					linOut.LineSet(lin);
				}
			}

			return true;
		}

		/// <summary> Calcola una retta uscente da due rette, con lunghezza predefinita. </summary>
		/// <param name="lin1"> In and Read - retta per dove partira' la prima. </param>
		/// <param name="lin2"> In and Read - retta per dove arrivera' la seconda. </param>
		/// <param name="dd"> In and Read - la lunghezza della retta. </param>
		/// <param name="lin3"> OUT - dove verra' scritta la nuova retta generata. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static internal bool LinTwoLinLengthS2(CAD_LINE3D lin1, CAD_LINE3D lin2, double dd, ref CAD_LINE3D lin3)
		{
			// The two lines are cut at distance dd from their crossing point. On each line the
			// circle crossing kept is the one on the side where lin1.p1, or lin2.p2, lies.
			double xi = 0, yi = 0, xf = 0, yf = 0, xi1 = 0;
			double yi1 = 0, xf1 = 0, yf1 = 0, xInt = 0, yInt = 0;
			double dist1 = 0, dist2 = 0;
			short chk = 0;

			// LINEA #1 - INPUT.
			lin3.LineReset();

			// SPAZIALIZZAZIONE RETTE - da 3D a 2D
			CAD_LINE linStart1 = new CAD_LINE(CAD_PLANE.PN_XY, lin1);
			// Only the XY projections are used, and the Z of lin3 stays as LineReset left it.
			CAD_LINE linStart2 = new CAD_LINE(CAD_PLANE.PN_XY, lin2);

			// COSTRUZIONE DEL TRIANGOLE # PUNTI DI CONTATTO - TANGENTE
			if (CadLibrary.inters_2r(linStart1.a, linStart1.b, linStart1.c, linStart2.a, linStart2.b, linStart2.c, ref xInt, ref yInt) == -1) return false;

			// PUNTO INTERSEZIONE LIMITE #1
			lin3.p1.x = xInt;
			// If both circle crossings are later rejected, p1 still holds the crossing point of
			// the lines, though in practice it is always overwritten.
			lin3.p1.y = yInt;

			// CASO DI CIRCOSFERENZA CON PUNTI DI ENTERSEZIONE > 0
			double k = ((xInt * xInt) + (yInt * yInt)) - (dd * dd);

			// IL PUNTO D'INTERSEZIONE RETTA-RETTA RIMANE ALL'INTERNO DELLE INTERSEZIONE C2
			CadLibrary.inters_rc(linStart1.a, linStart1.b, linStart1.c, -2.0 * xInt, -2.0 * yInt, k, ref xi, ref yi, ref xf, ref yf);

			// RETTA IN # - INGRESSO 
			// -------------X x		Y x
			dist1 = (lin1.p1.x - xi) * (xInt - xi);
			// When these products are positive, the point lies between the circle point and the
			// crossing, taken one axis at a time.
			dist2 = (lin1.p1.y - yi) * (yInt - yi);
			chk = 0;
			if (Math.Abs(lin1.p1.x - xInt) < 1e-5f)
			{
				if (Math.Abs(lin1.p1.y - yi) > 1e-5f && dist2 > 1e-5f)
					chk = 1;
			}
			else
			{
				if (Math.Abs(lin1.p1.y - yInt) < 1e-5f)
				{
					if (Math.Abs(lin1.p1.x - xi) > 1e-5f && dist1 > 1e-5f)
						chk = 1;
				}
				else
				{
					if (dist1 > 1e-5f || dist2 > 1e-5f)
					{
						dist1 = (lin1.p1.y - yi) * (lin1.p1.y - yi) + (lin1.p1.x - xi) * (lin1.p1.x - xi);
						dist1 = Math.Sqrt(dist1);
						if (dist1 > 1e-5f) { chk = 1; }
					}
				}
			}
			if (chk == 1)
			{
				dist1 = (lin1.p1.y - yi) * (lin1.p1.y - yi) + (lin1.p1.x - xi) * (lin1.p1.x - xi);
				dist1 = Math.Sqrt(dist1);
				dist2 = (lin1.p1.y - yf) * (lin1.p1.y - yf) + (lin1.p1.x - xf) * (lin1.p1.x - xf);
				dist2 = Math.Sqrt(dist2);
				// When both candidates are possible, the one nearer to lin1.p1 is kept.
				if (dist2 > dist1) { chk = 0; }
			}
			if (chk == 0)
			{
				lin3.p1.x = xi;
				lin3.p1.y = yi;
			}
			else
			{
				lin3.p1.x = xf;
				lin3.p1.y = yf;
			}

			// RETTA IN # - USCITA #2
			CadLibrary.inters_rc(linStart2.a, linStart2.b, linStart2.c, -2.0 * xInt, -2.0 * yInt, k, ref xi1, ref yi1, ref xf1, ref yf1);
			// RETTA IN # - ENTRATA
			// -------------X x		Y x
			dist1 = (lin2.p2.x - xi1) * (xInt - xi1);
			// Same choice on lin2 as was made on lin1, but measured from lin2.p2, so that the new
			// line runs from the side of lin1 to the side of lin2.
			dist2 = (lin2.p2.y - yi1) * (yInt - yi1);
			chk = 0;
			if (Math.Abs(lin2.p2.x - xInt) < 1e-5f)
			{
				if (Math.Abs(lin2.p2.y - yi1) > 1e-5f && dist2 > 1e-5f)
					chk = 1;
			}
			else
			{
				if (Math.Abs(lin2.p2.y - yInt) < 1e-5f)
				{
					if (Math.Abs(lin2.p2.x - xi1) > 1e-5f && dist1 > 1e-5f)
						chk = 1;
				}
				else
				{
					if (dist1 > 1e-5f || dist2 > 1e-5f)
					{
						dist1 = (lin2.p2.y - yi1) * (lin2.p2.y - yi1) + (lin2.p2.x - xi1) * (lin2.p2.x - xi1);
						dist1 = Math.Sqrt(dist1);
						if (dist1 > 1e-5f) { chk = 1; }
					}
				}
			}
			if (chk == 1)
			{
				dist1 = (lin2.p2.y - yi1) * (lin2.p2.y - yi1) + (lin2.p2.x - xi1) * (lin2.p2.x - xi1);
				dist1 = Math.Sqrt(dist1);
				dist2 = (lin2.p2.y - yf1) * (lin2.p2.y - yf1) + (lin2.p2.x - xf1) * (lin2.p2.x - xf1);
				dist2 = Math.Sqrt(dist2);
				if (dist2 > dist1) { chk = 0; }
			}
			if (chk == 0)
			{
				lin3.p2.x = xi1;
				lin3.p2.y = yi1;
			}
			else
			{
				lin3.p2.x = xf1;
				lin3.p2.y = yf1;
			}

			// RITORNA PARAMETRO POSITIVO
			return true;
		}
		#endregion
	}
}
