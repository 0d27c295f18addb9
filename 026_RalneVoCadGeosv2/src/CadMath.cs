using System;

// ==============================================================================
// CAD GEO MATH Class
// MATH Functions / Routines
// Version 1.0.0001
// ==============================================================================

namespace RalneVo.CadGeos.v2
{
	public static class CadMath
	{
		#region PUBLIC PART

		/// <summary> Calcola le soluzioni di un'equazione quadratica par * x^2" +" pbr * x " +" pcr " =" 0 dove a, b e c sono nello spazio dei re... </summary>
		/// <param name="a"> In - secondo elemento dell'equazione quadratica. </param>
		/// <param name="b"> In - primo elemento dell'equazione quadratica. </param>
		/// <param name="c"> In - elemento noto dell'equazione quadratica. </param>
		/// <param name="s1"> Out - primo punto di intersezione. </param>
		/// <param name="s2"> Out - secondo punto di intersezione. </param>
		/// <returns> Funzione modulare in use come contatore per le funzioni richiamanti questa 'inside'. Se cerchiamo due punti di intersezione "2" altrimenti " 0" soluzione non trovata o "1" unica quota di intersezione. </returns>
		static public short MatEqu2g(double a, double b, double c, ref double s1, ref double s2)
		{
			// Solves a*x^2 + b*x + c = 0. The returned value is the number of roots written: 0, 1
			// or 2.
			s1 = s2 = 0;
			double defm = 0;

			defm = b * b - 4.0 * a * c;
			// When a is close to zero the equation is treated as linear, b*x + c = 0. For example,
			// with a 0, b 2 and c -4 the result is s1 = s2 = 2, with a return of 1.
			if (Math.Abs(a) <= 1e-11f)
			{
				if (Math.Abs(b) <= 1e-11f) return 0;
				else
				{
					s1 = s2 = -(c / b);
					return 1;
				}
			}
			else
			{
				// A discriminant within 1e-11 of zero counts as a double root, to avoid two roots
				// that are almost equal.
				if (Math.Abs(defm) <= 1e-11f)
				{
					s1 = s2 = (-b) / (2.0 * a);
					return 1;
				}
				else if (defm > 0)
				{
					// s1 takes the + root. For a 1, b -3, c 2: s1 = 2 and s2 = 1. Complex roots
					// return 0 and leave s1 and s2 at zero.
					s1 = (-b + Math.Sqrt(defm)) / (2.0 * a);
					s2 = (-b - Math.Sqrt(defm)) / (2.0 * a);
				}
				else
					return 0;
			}

			// RITORNA IL PUNTO
			return 2;
		}

		/// <summary> Calcola il coseno direttore dato due punti su di una retta data. </summary>
		/// <param name="lin"> In and Read</param>
		/// <param name="vect"> Out </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static public bool MatCosLin(CAD_LINE3D lin, ref CAD_VECT vect)
		{
			// PASSA I DATI
			return MatCosLin(lin.p1.x, lin.p1.y, lin.p1.z, lin.p2.x, lin.p2.y, lin.p2.z, ref vect.cx, ref vect.cy, ref vect.cz);
		}

		/// <summary> Esegue la funzione di moltiplicazione Scalare - Vettore, di una retta nello spazio. </summary>
		/// <param name="vect1"> Retta #1. </param>
		/// <param name="vect2"> Retta #2. </param>
		/// <returns> Ritorna il valore in double 'moltiplicato'. </returns>
		static public double MatMultScalarVector(CAD_VECT vect1, CAD_VECT vect2)
		{
			// This gives the cosine of the angle between the two vectors only when both are unit
			// vectors, as those from MatCosLin are.
			return ((vect1.cx * vect2.cx) + (vect1.cy * vect2.cy) + (vect1.cz * vect2.cz));
		}
		#endregion
		#region PRIVATE PART

		/// <summary> Calcola il coseno direttore dato due punti su di una retta data. </summary>
		/// <param name="x1"> In and Read - X#1</param>
		/// <param name="y1"> In and Read - Y#1</param>
		/// <param name="z1"> In and Read - Z#1</param>
		/// <param name="x2"> In and Read - X#2</param>
		/// <param name="y2"> In and Read - Y#2</param>
		/// <param name="z2"> In and Read - Z#2</param>
		/// <param name="cx"> Out - descrive le proiezioni dell'asse X della retta. </param>
		/// <param name="cy"> Out - descrive le proiezioni dell'asse Y della retta. </param>
		/// <param name="cz"> Out - descrive le proiezioni dell'asse Z della retta. </param>
		/// <returns> 1 = TRUE; 0 = FALSE; </returns>
		static internal bool MatCosLin(double x1, double y1, double z1, double x2, double y2, double z2, ref double cx, ref double cy, ref double cz)
		{
			// The defaults are the X axis (1, 0, 0), so a zero-length line still yields a unit
			// vector even though the method returns false.
			cx = 1.0;
			cy = cz = 0;

			double dx = x2 - x1;
			double dy = y2 - y1;
			double dz = z2 - z1;

			// This is the squared length; for a direction of (3, 4, 0) the length is 5, giving
			// cosines of (0.6, 0.8, 0).
			double bouno = dx * dx + dy * dy + dz * dz;
			if (bouno > 0)
			{
				bouno = Math.Sqrt(bouno);
				cx = (dx / bouno);
				cy = (dy / bouno);
				cz = (dz / bouno);
				return true;
			}

			return false;
		}
		#endregion
	}
}
