using System;

namespace RalneVo.TorriNia
{
	/// <summary>
	/// Value type whose setters and constructors copy each point, so an arc never shares point
	/// objects with its caller.
	/// </summary>
	public struct Arc
	{
		private	Point2D _InitialPoint;
		private	Point2D _FinalPoint;
		private	Point2D _CenterPoint;
		private	bool _CCW;

		///<summary>
		///Create an arc with Initial, Final and Center points and the direction (Counterclockwise).
		///</summary>
		///<param name="ini">
		///Initial point of the arc
		///</param>
		///<param name="fin">
		///Final point of the arc
		///</param>
		///<param name="cen">
		///Center point of the arc
		///</param>
		///<param name="ccw">
		///<para>if true CounterClockWise</para>
		///<para>If false ClockWise</para>
		///</param>
		public Arc(Point2D ini, Point2D fin, Point2D cen, bool ccw)
		{
			this._InitialPoint = new Point2D(ini);
			this._FinalPoint = new Point2D(fin);
			this._CenterPoint = new Point2D(cen);
			this._CCW = ccw;
		}

		///<summary>
		/// Constructor with three points: Initial, second and final.
		/// Coordinates will be calculated with middle lines paths.
		/// Defult direction = CounterClockwise
		///</summary>
		///<param name="ini">
		///Initial point of the arc
		///</param>
		///<param name="p2">
		///Second euclidean point to from a Circunference
		///</param>
		///<param name="fin">
		///Final point of the arc
		///</param>
		public Arc(Point2D ini, Point2D p2, Point2D fin)
		{
			// Three aligned points have no circle through them; both perpendicular bisectors would
			// be parallel.
			if (Point2D.ThreePointsAlign(ini, p2, fin))
			{
				throw new ArgumentException("Points aligned!");
			}
			else
			{
				Point2D m1 = Point2D.MiddlePoint(ini, p2);
				Point2D m2 = Point2D.MiddlePoint(p2, fin);

				Line2D l1 = new Line2D(ini, p2);
				Line2D l2 = new Line2D(p2, fin);
				// The centre is where the perpendicular bisectors of the two chords cross.
				Line2D m_l1 = l1.GetNormalLinePassThrowPoint(m1);
				Line2D m_l2 = l2.GetNormalLinePassThrowPoint(m2);

				this._CenterPoint = m_l1.IntersectWithLine(m_l2);
				this._InitialPoint = new Point2D(ini);
				this._FinalPoint = new Point2D(fin);

				// The Z sign of (p2-ini) x (fin-ini) gives the turning direction: positive means
				// ini, p2, fin run counterclockwise.
				Vector3D normal = Vector3D.VectorProduct(new Vector3D(ini, p2), new Vector3D(ini, fin));
				
				this._CCW = (normal.Z > 0);
			}
		}

		///<summary>
		///<para>Constructor with another arc</para>
		///<para>(clone method)</para>
		///</summary>
		///<param name="a">
		///Entering Arc to clone
		///</param>
		public Arc(Arc a)
		{
			this._CCW = a.Ccw;
			this._CenterPoint = a.CenterPoint;
			this._FinalPoint = a.FinalPoint;
			this._InitialPoint = a.InitialPoint;
		}

		///<summary>
		///Initial point of the arc
		///</summary>
		public Point2D InitialPoint
		{
			get
			{
				return _InitialPoint;
			}
			set
			{
				this._InitialPoint = new Point2D(value);
			}
		}

		///<summary>
		///Final point of the arc
		///</summary>
		public Point2D FinalPoint
		{
			get
			{
				return _FinalPoint;
			}
			set
			{
				this._FinalPoint = new Point2D(value);
			}
		}

		///<summary>
		///Arc Center.
		///</summary>
		public Point2D CenterPoint
		{
			get
			{
				return _CenterPoint;
			}
			set
			{
				this._CenterPoint = new Point2D(value);
			}
		}


		/// <summary>
		///<para>If true CounterClockWise</para>
		///<para>If false ClockWise</para>
		/// </summary>
		public bool Ccw
		{
			get
			{
				return _CCW;
			}
			set
			{
				_CCW = value;
			}
		}

		/// <summary>
		///<para>Returns Radius calculated from Initial Point</para>
		/// </summary>
		public double Radius
		{
			get
			{
				// Measured from the initial point only; a centre not equidistant from both ends
				// gives a radius that does not fit the final point.
				return Math.Sqrt(Math.Pow((_CenterPoint.X - _InitialPoint.X), 2) + Math.Pow((_CenterPoint.Y - _InitialPoint.Y), 2));
			}
		}

		/// <summary>	
		///<para>Returns radian arc from X axe in correct direction</para>
		///<para>Between 0 and 2 PI (0..360º) <c>Radian</c></para>
		/// </summary> 
		public double InitialAngle
		{
			get
			{
				return Point2D.GetAngleFromXAxeToPoint(new Point2D((_InitialPoint.X - _CenterPoint.X), (_InitialPoint.Y - _CenterPoint.Y)));
			}
		}

		/// <summary>	
		///<para>Returns radian arc from X axe in correct direction</para>
		///<para>Between 0 and 2 PI (0..360º) <c>Radian</c></para>
		/// </summary>
		public double FinalAngle
		{
			get
			{
				return Point2D.GetAngleFromXAxeToPoint(new Point2D((_FinalPoint.X - _CenterPoint.X), (_FinalPoint.Y - _CenterPoint.Y)));
			}
		}

		/// <summary>	
		///<para>Returns radian arc</para>
		///<para>Between 0 and 2 PI (0..360º) <c>Radian</c></para>
		/// </summary>
		public double TotalAngle
		{
			get
			{
				double totalAngle;
				// Exact equality: equal angles are read as a full circle when the radius is
				// positive, and as zero length when the arc collapses to a point.
				if(InitialAngle==FinalAngle)
				{
					if (Radius > 0)
					{
						totalAngle = 2 * Math.PI;
					}
					else
					{
						totalAngle = 0;
					}
				}
				else if (Ccw == true)
				{
					if (InitialAngle < FinalAngle)
					{
						totalAngle = (FinalAngle - InitialAngle);
					}
					else
					{
						// CCW wrap past 0. Example: start 3PI/2, end PI/2 gives PI/2 + PI/2 = PI.
						totalAngle = FinalAngle + (2 * Math.PI - InitialAngle);
					}
				}
				else
				{
					if (InitialAngle > FinalAngle)
					{
						totalAngle = (InitialAngle - FinalAngle);
					}
					else
					{
						// CW wrap past 0. Example: start PI/2, end 3PI/2 gives PI/2 + PI/2 = PI.
						totalAngle = InitialAngle + (2 * Math.PI - FinalAngle);
					}
				}
				return totalAngle;
			}
		}

		/// <summary>	
		///<para>Returns normalized tangent incoming angle</para>
		///<para>Between 0 and 2 PI (0..360º) <c>Radian</c></para>
		/// </summary>
		public double TanIn
		{
			get
			{
                // The tangent runs perpendicular to the radius, +90 degrees when CCW and -90 when
                // CW, then is brought back into 0..2PI.
                double angle = InitialAngle + ((_CCW) ? Math.PI / 2 : -Math.PI / 2);
				return Angle.TransformAngleFrom0To2PI(angle);
			}
		}

		/// <summary>	
		///<para>Returns normalized tangent outgoing angle</para>
		///<para>Between 0 and 2 PI (0..360º) <c>Radian</c></para>
		/// </summary>
		public double TanOut
		{
			get
			{
				double angle = FinalAngle + ((_CCW) ? Math.PI / 2 : -Math.PI / 2);
				return Angle.TransformAngleFrom0To2PI(angle);
			}
		}

        /// <summary>
        /// Returns the lengh of the Arc. 
        /// If initial and final points are the same, it returns 2PI*Radius
        /// </summary>
        public double Length
        {
            get
            {
                // Uses a 0.0001 distance tolerance rather than TotalAngle's exact angle test, so
                // near-closed arcs count as full circles here.
                if (Math.Abs(Point2D.DistanceFromPoint(_InitialPoint, _FinalPoint)) < 0.0001)
                {
                    //complete circumference, 2 PI
                    return 2 *  Math.PI * Radius;
                }
                else
                {
                    //arc
                    return TotalAngle * Radius;
                }
            }
        }

		public Point2D MiddlePoint
		{
			get{
				double a, b, ang ;				
				a = Angle.RadianToDegrees(InitialAngle);
				b = Angle.RadianToDegrees(FinalAngle);
				
				while (a < 0){
					a += 360;
				}
				
				while (b < 0){
					b += 360;
				}
				
				// The end angle is unwrapped past the start in the travel direction, so the mean
				// lands on the arc. Example: CCW from 350 to 10 makes b=370, and the mid angle is
				// 360.
				if (_CCW){
					while (b <= a){
						b += 360;
					}
				}
				else{
					// In the CW case a is raised above b instead. Example: from 10 to 350 makes
					// a=370, and the mid angle is 360.
					while (a <= b){
						a +=360;
					}
				}
				
				ang = (a + b)/2;

				return new Point2D(this.CenterPoint.X + this.Radius *Math.Cos(Angle.DegreesToRadian(ang)), this.CenterPoint.Y + Radius *Math.Sin(Angle.DegreesToRadian(ang)));
				
				
			}
		}

		public void RecalculateOneCoordCenter()
		{
			// Coincident end points give no chord, so the centre cannot be placed.
			if(Math.Abs(this._InitialPoint.DistanceFromPoint(this._FinalPoint))<0.0001)
			{
				throw new ArithmeticException("Impossible recalculate center");
			}
			else
			{
				// Keeps the existing centre Y and solves for X from |C-I| = |C-F|; this branch is
				// used when the chord is horizontal, so the division by Xi-Xf is not near zero.
				if (Math.Abs(this._FinalPoint.Y - this._InitialPoint.Y) < 0.0001)
				{
					this._CenterPoint.X = (Math.Pow((_InitialPoint.Y - _CenterPoint.Y), 2) - Math.Pow((_FinalPoint.Y - _CenterPoint.Y), 2) - Math.Pow(_FinalPoint.X, 2) + Math.Pow(_InitialPoint.X, 2))/(2*(_InitialPoint.X-_FinalPoint.X));
				}
				else
				{
					// Otherwise keeps the centre X and solves for Y, dividing by Yi-Yf, which is
					// non-zero in this branch.
					this._CenterPoint.Y = (Math.Pow((_InitialPoint.X - _CenterPoint.X), 2) - Math.Pow((_FinalPoint.X - _CenterPoint.X), 2) - Math.Pow(_FinalPoint.Y, 2) + Math.Pow(_InitialPoint.Y, 2))/(2*(_InitialPoint.Y-_FinalPoint.Y));
				}
			}
		}

		/// <summary>
		///<para>Returns a clone Arc</para>
		/// </summary>
		 public Arc Clone()
		{
			return new Arc(this._InitialPoint, this._FinalPoint, this._CenterPoint, this._CCW);
		}

		private bool VerifyCenterPosition()
		{
			// True when the centre is equally far from both end points, within 0.0001.
			return (Math.Abs(this._CenterPoint.DistanceFromPoint(this._InitialPoint) - this._CenterPoint.DistanceFromPoint(this._FinalPoint)) < 0.0001);
		}
	}
}
