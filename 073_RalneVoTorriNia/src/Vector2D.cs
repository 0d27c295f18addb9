using System;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Represent a two dimensional real vector.
    /// </summary>
    /// Notes:
    /// - All public method contract are not provided because they are just convenient overload of the private one.
    /// - All private methods ===not=== documented are static alternative to the public one, self-describing implementation.
    /// - Do not throw matching exception because these methids are just convenient overload of the pribvate one.
    public struct Vector2D
    {
        #region Members
        /// <summary>
        /// This vector X-coordinate.
        /// </summary>
        public double X;
        /// <summary>
        /// This vector Y-coordinate.
        /// </summary>
        public double Y;
        #endregion Members
        #region Constructor
        /// <summary>
        /// Creates a new vector with the given components.
        /// </summary>
        public Vector2D(double x,double y)
        {
            // Value type: assignment and argument passing copy X and Y, so changes to a copy never
            // reach the original.
            this.X = x;
            this.Y = y;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="v">Vector to compy.</param>
        public Vector2D(Vector2D v )
        {
            this.X = v.X;
            this.Y = v.Y;
        }
        /// <summary>
        /// Constructor that discards the Z-coordinate of the vector.
        /// </summary>
        /// <param name="v">Vector3D used to create the object.</param>
        public Vector2D (Vector3D v )
        {
            // Z is dropped, giving the projection onto the XY plane.
            this.X = v.X;
            this.Y = v.Y;
        }
        /// <summary>
        /// Constructor using two points.
        /// </summary>
        /// <param name="p1">Start point.</param>
        /// <param name="p2">End point.</param>
        /// <remarks>
        /// Result vector      
        ///   v = (p2 - p1)
        /// </remarks>
        public Vector2D( Point3D p1, Point3D p2 )
        {
            // Z components are ignored; only the XY part of p2 - p1 is kept.
            this.X = p2.X - p1.X;
            this.Y = p2.Y - p1.Y;
        }
        /// <summary>
        /// Constructor using two points
        /// </summary>
        /// <param name="p1">Start point.</param>
        /// <param name="p2">End point.</param>
        public Vector2D (Point2D p1,Point2D p2)
        {
            this.X = p2.X - p1.X;
            this.Y = p2.Y - p1.Y;
        }
        #endregion Constructors
        #region Operator Overloading
        /// <summary>
        /// Overloads the addition operator.
        /// </summary>
        /// <param name="v1">Vector #1 to be added.</param>
        /// <param name="v2">Vector #2 to be added.</param>
        /// <returns>Result vector.</returns>
        public static Vector2D operator + ( Vector2D v1, Vector2D v2 )
        {
            return Vector2D.AddVector(v1,v2);
        }
        /// <summary>
        /// Overloads the subtraction operator.
        /// </summary>
        /// <param name="v1">TorriNia.Vector #1 to be subtracted.</param>
        /// <param name="v2">TorriNia.Vector #2 to be subtracted,</param>
        /// <returns>TorriNia.Vector resulting from subtraction.</returns>
        public static Vector2D operator - ( Vector2D v1, Vector2D v2 )
        {
            return Vector2D.SubVector(v1,v2);
        }
        /// <summary>
        /// Overloads the equivalence operator.
        /// </summary>
        /// <param name="v1">TorriNia.Vector #1.</param>
        /// <param name="v2">TorriNia.Vector #2.</param>
        /// <returns>True or False.</returns>
        public static bool operator == (Vector2D v1, Vector2D v2 )
        {
            // Equal means the two vectors lie within 0.0001 of each other. This is not transitive:
            // a==b and b==c do not ensure a==c.
            return (System.Math.Abs((SubVector(v1,v2)).Module) < 0.0001);
        }
        /// <summary>
        /// Overloads the non-equivalence operator.
        /// </summary>
        /// <param name="v1">TorriNia.Vector #1.</param>
        /// <param name="v2">TorriNia.Vector #2.</param>
        /// <returns>True or False.</returns>
        public static bool operator != (Vector2D v1, Vector2D v2 )
        {
            return !(v1==v2);
        }
        /// <summary>
        /// Overloads the negation operator.
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Opposite Vector.</returns>
        public static Vector2D operator ! ( Vector2D v )
        {
            // Arithmetic negation, not a logical one: !(1,2) gives (-1,-2).
            return Vector2D.SubVector(new Vector2D(0,0),v);
        }
        /// <summary>
        /// Overloads the scalar product operator.
        /// </summary>
        /// <param name="v1">TorriNia.Vector #1.</param>
        /// <param name="v2">TorriNia.Vector #2.</param>
        /// <returns>Scalar product.</returns>
        public static double operator * ( Vector2D v1, Vector2D v2 )
        {
            return Vector2D.ScalarProduct(v1,v2);
        }
        #endregion Operators Overloading
        #region Properties
        /// <summary>
        /// Return the vector module
        /// </summary>
        public double Module
        {
            get
            {
                return ( System.Math.Sqrt( System.Math.Pow(this.X,2) + System.Math.Pow(this.Y,2) ) );
            }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// Normalizes the vector.
        /// </summary>
        /// <remarks>The method produces a versor.</remarks>
        public void Normalize()
        {
            // Works on this instance in place. Called on a copy, it leaves the original unchanged.
            Vector2D.Normalize(ref this);
        }
        /// <summary>
        /// Returns the versor
        /// </summary>
        /// <returns>Versor</returns>
        public Vector2D GetVersor()
        {
            return Vector2D.GetVersor(this);
        }
        /// <summary>
        /// Gives the scalar product between two vectors
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Scalar product.</returns>
        public double ScalarProduct( Vector2D v )
        {
            return Vector2D.ScalarProduct(this,v);
        }
        /// <summary>
        /// Subtraction the vectors
        /// </summary>
        /// <param name="v">Vector #2.</param>
        /// <returns>Result vector.</returns>
        public Vector2D SubVector ( Vector2D v )
        {
            return Vector2D.SubVector(this,v);
        }
        /// <summary>
        /// Addition betweenj the vectors.
        /// </summary>
        /// <param name="v">Vector #2</param>
        /// <returns>Result vector.</returns>
        public Vector2D AddVector( Vector2D v )
        {
            return Vector2D.AddVector(this,v);
        }
        /// <summary>
        /// Gives the angle between two vectors
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Angle (expressed in radians).</returns>
        public double TwoVectorAngle( Vector2D v )
        {
            return Vector2D.TwoVectorAngle(this,v);
        }
        #endregion Methods
        #region Static Methods
        /// <summary>
        /// Normalize the vector.
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <remarks>The method produces a versor.</remarks>
        public static void Normalize( ref Vector2D v )
        {
            double vmod = v.Module;
            // Only an exact zero throws; a very small nonzero module is still divided through.
            if (vmod==0)
                throw new System.DivideByZeroException("Trying to normalize a vector with Module of zero.");
            v.X /= vmod;
            v.Y /= vmod;
        }
        /// <summary>
        /// Returns the versor of the vector in input.
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Versor.</returns>
        public static Vector2D GetVersor(Vector2D v)
        {
            // Normalises a copy, so the input is unchanged. A zero vector throws
            // DivideByZeroException.
            Vector2D vout = new Vector2D(v);
            vout.Normalize();
            return vout;
        }
        /// <summary>
        /// Compute the scalar product between two vectors.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Scalar product.</returns>
        /// <remarks>
        /// Scalar product v1^v2 = module(v1)*module(v2)*cos(angle(v1,v2)), angle in radiants, 
        /// result is positive for angles [0,90[, negative for [90,180]
        /// </remarks>
        public static double ScalarProduct( Vector2D v1, Vector2D v2 )
        {
            return (v1.X*v2.X) + (v1.Y*v2.Y);
        }
        /// <summary>
        /// Subtraction the vectors
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Result vector.</returns>
        public static Vector2D SubVector ( Vector2D v1, Vector2D v2 )
        {
            return new Vector2D(v1.X-v2.X,v1.Y-v2.Y);
        }
        /// <summary>
        /// Addition between two vectors
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Result vector.</returns>
        public static Vector2D AddVector( Vector2D v1, Vector2D v2 )
        {
            return new Vector2D(v1.X+v2.X,v1.Y+v2.Y);
        }
        /// <summary>
        /// Returns the absolute angle between two vectors [0,Pi]
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Angle (expressed in radians).</returns>
        public static double TwoVectorAngle( Vector2D v1,Vector2D v2 )
        {
            //Check if the module or the vector is zero
            if ( ( Math.Abs(v1.Module) < 0.0001 ) || ( Math.Abs(v2.Module) < 0.0001 ))
            {
                // Vectors shorter than 0.0001 yield 0 rather than an error.
                return 0.0;
            }
            //Help variable to check if the cross product id zero
            Vector3D chk = Vector3D.VectorProduct((new Vector3D(v1)),(new Vector3D(v2)));
            //The cross product is zero
            if ( Math.Abs(chk.Module)<0.0001*v1.Module*v2.Module )
            {
                // Parallel or antiparallel: the sine is zero for both 0 and PI, so the unit
                // vectors are compared to tell them apart.
                Vector2D v3 = new Vector2D(v1);
                Vector2D v4 = new Vector2D(v2);
                v3.Normalize();
                v4.Normalize();
                Vector2D v5 = SubVector(v3,v4);
                //Normalized vector are the same
                if ( Math.Abs(v5.Module) < 0.0001 )
                {
                    return 0.0;
                }
                else //Normalized vector are different
                {
                    return Math.PI;
                }
            }
            else //Normal computation
            {
                //Preparing arguments
                double Mod1 = v1.Module;
                double Mod2 = v2.Module;
                double Mod3 = chk.Module;
                // sin(angle) = |v1 x v2| / (|v1|*|v2|).
                double chk1 = Mod3/(Mod1*Mod2);
                if ( chk1 >= 1 )
                {
                    // Rounding can push the ratio just above 1, where Math.Asin returns NaN, so it
                    // is clamped to PI/2.
                    return Math.PI / 2;
                }
                else if ( chk1 <= -1 )
                {
                    return -Math.PI / 2;
                }
                else
                {
                    // Asin covers only [0, PI/2]; the sign of the scalar product decides whether
                    // the angle is obtuse. For (1,0) and (-1,1) the ratio is 0.7071, Asin gives
                    // PI/4, the scalar product is -1, and the result is 3*PI/4.
                    double angle = Math.Asin(chk1);
                    //Obtuse angle
                    if ( ScalarProduct(v1,v2) < 0 )
                    {
                        return Math.PI - angle;
                    }
                    return angle;
                }
            }
        }
        #endregion Static Methods
        #region Override Methods
        /// <summary>
        /// Determines whether the object in input is equal to this instance.
        /// </summary>
        /// <returns>True or False.</returns>
        public override bool Equals( object obj )
        {
            // ValueType.Equals compares fields exactly, unlike == which allows 0.0001, so the two
            // can disagree.
            return base.Equals (obj);
        }
        /// <summary>
        /// Returns a value that uniquely identifies this object instance.
        /// </summary>
        /// <returns>Hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode ();
        }
        /// <summary>
        /// Overrides the ToString() method of the System.Object.  Gives the vector coordinates.
        /// </summary>
        /// <returns>String representing the vector.</returns>
        public override string ToString ()
        {
            // Numbers are formatted with the current culture.
            return ("X="+this.X+";Y="+this.Y);
        }
        #endregion Override Methods
    }
}
