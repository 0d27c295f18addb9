using System;

namespace RalneVo.TorriNia
{
	public class Angle
	{
		const double cDegreesToRadian = (Math.PI / 180);
		const double cRadianToDegrees = (180 / Math.PI);
		const float cDegreesToRadianF = (float)(Math.PI / 180);
		const float cRadianToDegreesF = (float)(180 / Math.PI);
		private Angle()
		{
		}

		public static double DegreesToRadian(double degrees)
			//Convert from degrees to radian
		{
			return degrees * cDegreesToRadian;
		}

		public static double[] DegreesToRadian(double[] degrees)
			//Convert from degrees to radian
		{
			if (degrees == null)
			{
				throw new ArgumentNullException();
			}
			else
			{
				double[] radian = new double[degrees.Length];
				for (int i = 0; i < degrees.Length; i++)
				{
					radian[i] = degrees[i] * cDegreesToRadian;
				}
				return radian;
			}
		}
		public static float DegreesToRadian(float degrees)
			//Convert from degrees to radian
		{
			return degrees * cDegreesToRadianF;
		}
		public static float[] DegreesToRadian(float[] degrees)
			//Convert from degrees to radian
		{
			if (degrees == null)
			{
				throw new ArgumentNullException();
			}
			else
			{
				float[] radian = new float[degrees.Length];
				for (int i = 0; i < degrees.Length; i++)
				{
					radian[i] = degrees[i] * cDegreesToRadianF;
				}
				return radian;
			}
		}

		public static double RadianToDegrees(double radian)
			//Convert from Radians to Degrees
		{
			return radian * cRadianToDegrees;
		}

		public static double[] RadianToDegrees(double[] radian)
			//Convert from Radians to Degrees
		{
			if (radian == null)
			{
				throw new ArgumentNullException();
			}
			else
			{
				double[] degrees = new double[radian.Length];
				for (int i = 0; i < radian.Length; i++)
				{
					degrees[i] = radian[i] * cRadianToDegrees;
				}
				return degrees;
			}
		}
		public static float RadianToDegrees(float radian)
			//Convert from Radians to Degrees
		{
			return radian * cRadianToDegreesF;
		}
		public static float[] RadianToDegrees(float[] radian)
			//Convert from Radians to Degrees
		{
			if (radian == null)
			{
				throw new ArgumentNullException();
			}
			else
			{
				float[] degrees = new float[radian.Length];
				for (int i = 0; i < radian.Length; i++)
				{
					degrees[i] = radian[i] * cRadianToDegreesF;
				}
				return degrees;
			}
		}

		/// <summary> 
		/// Get Theta and Phi Axes from a 3D vector to find the RX RZ RX 
		/// Euler Angle Rotation along the principal directions.
		/// </summary>
		/// <param name="v">
		/// Vector to calculate Theta (b) and Phi (c) angles
		/// </param>
		/// <param name="b">
		/// Theta Euler Angle
		/// </param>
		/// <param name="c">
		/// Phi Euler Angle
		/// </param>
		/// <example> 
		/// <code>
		/// double theta, phi; // Angles to stare.
		/// GetCBAxisFromVector(v, out theta, out phi);
		/// </code>
		/// </example>
		public static void GetCBAxisFromVector(Vector3D v, out double b, out double c)
		{
			double[] axes = new double[2];
			axes = Angle.GetCBAxisFromVector(v);
			b = axes[0];
			c = axes[1];
		}

		/// <summary> 
		/// Get Theta and Phi Axes from a 3D vector to find the RX RZ RX 
		/// Euler Angle Rotation along the principal directions.
		/// </summary>
		/// <param name="v">
		/// Vector to calculate Theta (b) and Phi (c) angles
		/// </param>
		/// <returns>
		/// double[0]: Theta (b) angle 
		/// double[1]: Phi (c) angle
		/// </returns> 
		/// <example> 
		/// <code>
		/// double[] PBAngle = new double[2]; // Angles to stare.
		/// PBAngle = GetCBAxisFromVector(v);
		/// </code>
		/// </example>
		public static double[] GetCBAxisFromVector(Vector3D v)
		{
			Vector3D vecNorm = v.GetVersor();
			double[] axis = new double[2];
			// Acos of a unit Z gives 0..PI, so the negation makes b lie in -PI..0; a Z outside
			// -1..1 from rounding would give NaN.
			axis[0] = -Math.Acos(vecNorm.Z);
			// With b within 0.001 rad of zero the vector is almost along +Z and c is undefined, so
			// it is pinned to 0.
			if (Math.Abs(axis[0]) < 0.001)
			{
				axis[1] = 0.0;
			}
			else if (Math.Abs(vecNorm.Y) < 0.000001)
			{
				if (vecNorm.X >= 0.0)
				{
					axis[1] = Math.PI;
				}
				else
				{
					axis[1] = 0.0;
				}
			}
			else if (Math.Abs(vecNorm.X) < 0.000001)
			{
				if (vecNorm.Y >= 0.0)
				{
					axis[1] = Math.PI * 3 / 2;
				}
				else
				{
					axis[1] = Math.PI / 2;
				}
			}
			else
			{
				// Atan only covers -PI/2..PI/2, so PI is added for positive X. Example: X=0.5,
				// Y=0.5 gives PI/4+PI = 5PI/4.
				axis[1] = Math.Atan(vecNorm.Y / vecNorm.X);
				if (vecNorm.X > 0.0)
				{
					axis[1] += Math.PI;
				}
			}

			return axis;
		}

		public static void GetCAAxisPrismaFromVector( Vector3D v, double prismaAngle, out double a, out double c)
		{
			double[] axes = new double[2];
			axes = Angle.GetCAAxisPrismaFromVector( v, prismaAngle);
			a = axes[0];
			c = axes[1];
		}

		public static void Get2SolCAAxisPrismaFromVector(Vector3D v, double prismaAngle, out double a1, out double c1, out double a2, out double c2)
		{
			double[] axes = new double[4];
			axes = Angle.Get2SolCAAxisPrismaFromVector( v, prismaAngle);
			a1 = axes[0];
			c1 = axes[1];
			a2 = axes[2];
			c2 = axes[3];
		}

		public static double[] GetCAAxisPrismaFromVector(Vector3D v, double prismaAngle)
		{
			//Supose vector has the tip in -z
			// Vector -s =  [cos(b)cos(c)sin(d)sin(s)+sin(b)sin(c)sin(d)sin(s)-cos(c)sin(d)sin(s)] 
			//              [cos(b)sin(c)sin(d)sin(s)-sin(b)cos(c)sin(d)sin(s)-sin(c)sin(d)cos(s)]
			//              [cos^2(d)cos(b)+sin^2(d)]
			//d = 90-prismaAngle; s = 0
			//Vector -s =  [cos(b)cos(c)(-1)(prismaAngle)+sin(b)sin(c)(-1)(prismaAngle)-cos(c)(-1)(prismaAngle)] 
			//             [cos(b)sin(c)(-1)(prismaAngle)-sin(b)cos(c)(-1)(prismaAngle)-sin(c)(-1)(prismaAngle)]
			//             [cos^2(d)cos(b)+sin^2(d)]
			//3 equations with 2 unknows
			Vector3D vecNorm = v.GetVersor();

			double d = Math.PI / 2 - prismaAngle;
			double cosd = Math.Cos(d);
			double sind = Math.Sin(d);

			// From vz = cos^2(d)cos(a) + sin^2(d), p is cos(a). Example: prismaAngle=PI/4 gives
			// d=PI/4, and Z=0.75 gives p=(0.75-0.5)/0.5=0.5.
			double p = (vecNorm.Z - Math.Pow(sind, 2)) / (Math.Pow(cosd, 2));
			// Directions outside the reachable cone give |p|>1; clamping to +-1 keeps the Sqrt
			// below from returning NaN.
			if (Math.Abs(p) > 1)
			{
				p /= Math.Abs(p);
			}

			// Only the positive root is taken, so a lies in 0..PI; Get2SolCAAxisPrismaFromVector
			// also returns the negative root.
			double sinb = Math.Sqrt(1 - Math.Pow(p, 2));

			double v1 = sind * cosd * (p - 1);
			double v2 = sinb * cosd;
			double v3 = vecNorm.X;
			double v4 = -sinb * cosd;
			double v5 = v1;
			double v6 = vecNorm.Y;

			// Cramer's rule on the 2x2 system from the X and Y rows, solving for sin(c) and
			// cos(c). When the determinant is zero, a and d both give zero coefficients and the
			// result is NaN or infinite.
			double sinc = (v1 * v6 - v4 * v3) / (v1 * v5 - v2 * v4);
			double cosc = (v3 * v5 - v6 * v2) / (v1 * v5 - v2 * v4);

			double[] axes = new double[2];
			axes[0] = Math.Atan2(sinb, p);
			// With a at zero, c has no effect on the direction, so it is set to 0 and the unstable
			// division result is not used.
			if (Math.Abs(axes[0]) < 0.000001)
			{
				axes[1] = 0;
			}
			else
			{
				axes[1] = Math.Atan2(sinc, cosc);
			}

			return axes;
		}

		public static double[] Get2SolCAAxisPrismaFromVector(Vector3D v, double prismaAngle)
		{
			//Supose vector has the tip in -z
			// Vector -s =  [cos(b)cos(c)sin(d)sin(s)+sin(b)sin(c)sin(d)sin(s)-cos(c)sin(d)sin(s)] 
			//              [cos(b)sin(c)sin(d)sin(s)-sin(b)cos(c)sin(d)sin(s)-sin(c)sin(d)cos(s)]
			//              [cos^2(d)cos(b)+sin^2(d)]
			//d = 90-prismaAngle; s = 0
			//Vector -s =  [cos(b)cos(c)(-1)(prismaAngle)+sin(b)sin(c)(-1)(prismaAngle)-cos(c)(-1)(prismaAngle)] 
			//             [cos(b)sin(c)(-1)(prismaAngle)-sin(b)cos(c)(-1)(prismaAngle)-sin(c)(-1)(prismaAngle)]
			//             [cos^2(d)cos(b)+sin^2(d)]
			//3 equations with 2 unknows
			Vector3D vecNorm = v.GetVersor();

			double d = Math.PI / 2 - prismaAngle;
			double cosd = Math.Cos(d);
			double sind = Math.Sin(d);

			double p = (vecNorm.Z - Math.Pow(sind, 2)) / (Math.Pow(cosd, 2));
			if (Math.Abs(p) > 1)
			{
				p /= Math.Abs(p);
			}

			// The two solutions share cos(a) and differ only in the sign of sin(a), giving a1 in
			// 0..PI and a2 in -PI..0.
			double sinb1 = Math.Sqrt(1 - Math.Pow(p, 2));
			double sinb2 = -sinb1;

			double v11 = sind * cosd * (p - 1);
			double v12 = sinb1 * cosd;
			double v13 = vecNorm.X;
			double v14 = sind * cosd * (p - 1);
			double v15 = sinb2 * cosd;
			double v16 = vecNorm.X;

			double v21 = -sinb1 * cosd;
			double v22 = v11;
			double v23 = vecNorm.Y;
			double v24 = -sinb2 * cosd;
			double v25 = v14;
			double v26 = vecNorm.Y;

			// Each solution solves its own 2x2 system by Cramer's rule; solution 2 uses sinb2, so
			// its X and Y coefficients change sign.
			double sinc1 = (v11 * v23 - v21 * v13) / (v11 * v22 - v12 * v21);
			double sinc2 = (v14 * v26 - v24 * v16) / (v14 * v25 - v15 * v24);

			double cosc1 = (v13 * v22 - v23 * v12) / (v11 * v22 - v12 * v21);
			double cosc2 = (v16 * v25 - v26 * v15) / (v14 * v25 - v15 * v24);

			// Layout is a1, c1, a2, c2, the same order the out overload reads.
			double[] axes = new double[4];
			axes[0] = Math.Atan2(sinb1, p);
			axes[2] = Math.Atan2(sinb2, p);
			// Each a is checked on its own; c is set to 0 only for the solution whose a is at
			// zero.
			if (Math.Abs(axes[0]) < 0.000001)
			{
				axes[1] = 0;
			}
			else
			{
				axes[1] = Math.Atan2(sinc1, cosc1);
			}
			if (Math.Abs(axes[2]) < 0.000001)
			{
				axes[3] = 0;
			}
			else
			{
				axes[3] = Math.Atan2(sinc2, cosc2);
			}

			return axes;
		}

		public static Vector3D GetVersorFromCBAxis(double[] axes)
			//Get axe vector (normalized) from lenth and angle
			//Array of 2 doubles: Size and angle from X axe in XY plane
		{
			if (axes != null)
			{
				// Exactly two entries are needed, b then c; any other length throws.
				if (axes.Length != 2)
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					return Angle.GetVersorFromCBAxis(axes[0], axes[1]);
				}
			}
			else
			{
				throw new ArgumentNullException();
			}
		}
		public static Vector3D GetVersorFromCBAxis(double b, double c)
			//Get axe vector (normalized) from lenth and angle
			//Array of 2 doubles: Size and angle from X axe in XY plane
		{
			// Spherical coordinates with b measured from +Z and c from +X. This gives a unit
			// vector for any inputs, but the sign of b here is the opposite of what
			// GetCBAxisFromVector returns.
			return new Vector3D((Math.Sin(b) * Math.Cos(c)), (Math.Sin(b) * Math.Sin(c)), Math.Cos(b));
		}

		public static Vector3D GetVersorFromCAAxisPrisma(double a, double c, double prismaAngle)
		{
			//Supose vector has the tip in -z
			// Vector -s =  [cos(b)cos(c)sin(d)sin(s)+sin(b)sin(c)sin(d)sin(s)-cos(c)sin(d)sin(s)] 
			//              [cos(b)sin(c)sin(d)sin(s)-sin(b)cos(c)sin(d)sin(s)-sin(c)sin(d)cos(s)]
			//              [cos^2(d)cos(b)+sin^2(d)]
			//d = 90-prismaAngle; s = 0
			//Vector -s =  [cos(b)cos(c)(-1)(prismaAngle)+sin(b)sin(c)(-1)(prismaAngle)-cos(c)(-1)(prismaAngle)] 
			//             [cos(b)sin(c)(-1)(prismaAngle)-sin(b)cos(c)(-1)(prismaAngle)-sin(c)(-1)(prismaAngle)]
			//             [cos^2(d)cos(b)+sin^2(d)]

			double d = Math.PI / 2 - prismaAngle;
			double cosd = Math.Cos(d);
			double sind = Math.Sin(d);
			double cosc = Math.Cos(c);
			double sinc = Math.Sin(c);
			double cosa = Math.Cos(a);
			double sina = Math.Sin(a);

			// Forward form of the model the solvers invert; vz uses the same cos^2/sin^2 relation
			// that p is derived from.
			double vx = cosc * cosa * cosd * sind + sinc * sina * cosd - cosc * cosd * sind;
			double vy = sinc * cosa * cosd * sind - cosc * sina * cosd - sinc * sind * cosd;
			double vz = Math.Pow(cosd, 2) * cosa + Math.Pow(sind, 2);

			return new Vector3D(vx, vy, vz);
		}

		public static double TransformAngleFrom0To2PI(double angle)
		//Transform ANY radian angle to an angle between 0 and 2*PI
		{
			//First, calculate if angle is negative
			double angle0 = angle;
			// The loops run once per 2*PI, so very large inputs loop for a long time; NaN skips
			// both loops and is returned as is.
			while (angle0 < 0)
			//Angle negative.
			{
				angle0 += 2 * Math.PI;
			}

			// The upper bound is excluded, so exactly 2*PI maps to 0.
			while (angle0 >= 2 * Math.PI)
			//Angle positive and bigger than 2 * PI.
			{
				angle0 -= 2 * Math.PI;
			}

			return angle0;
		}

	}
}
