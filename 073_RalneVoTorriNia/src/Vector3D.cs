using System;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Represent a three dimensional real vector.
    /// </summary>
    /// Notes:
    /// - All public method contract are not provided because they are just convenient overload of the private one.
    /// - All private methods ===not=== documented are static alternative to the public one, self-describing implementation.
    /// - Do not throw matching exception because these methods are just convenient overload of the private one.
    public struct Vector3D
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
        /// <summary>
        /// This vector Z-coordinate.
        /// </summary>
        public double Z;
        #endregion Members
        #region Constructors
        /// <summary>
        /// Creates a new vector with the given components.
        /// </summary>
        public Vector3D(double x,double y,double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="v">Vector to copy.</param>
        public Vector3D(Vector3D v )
        {
            this.X = v.X;
            this.Y = v.Y;
            this.Z = v.Z;
        }
        /// <summary>
        /// Constructor that adds Z-coordinate with zero from a two-dimensional vector.
        /// </summary>
        /// <param name="v">Two-dimensional vector.</param>
        public Vector3D (Vector2D v )
        {
            this.X = v.X;
            this.Y = v.Y;
            // Z is set to 0, so the vector lies in the XY plane.
            this.Z = 0.0;
        }
        /// <summary>
        /// Constructor using two points
        /// </summary>
        /// <param name="p1">Start point.</param>
        /// <param name="p2">End point.</param>
        /// <remarks>
        /// Result vector      
        ///   v = (p2 - p1)
        /// </remarks>
        public Vector3D( Point3D p1, Point3D p2 )
        {
            this.X = p2.X - p1.X;
            this.Y = p2.Y - p1.Y;
            this.Z = p2.Z - p1.Z;
        }
        /// <summary>
        /// Constructor using two points.
        /// </summary>
        /// <param name="p1">Start point.</param>
        /// <param name="p2">End point.</param>
        public Vector3D (Point2D p1,Point2D p2)
        {
            this.X = p2.X - p1.X;
            this.Y = p2.Y - p1.Y;
            this.Z = 0;
        }
        #endregion Constructors
        #region Operator Overloading
        /// <summary>
        /// Overloads the addition operator.
        /// </summary>
        /// <param name="v1">Vector #1 to be added.</param>
        /// <param name="v2">Vector #2 to be added.</param>
        /// <returns>Result vector.</returns>
        public static Vector3D operator + ( Vector3D v1, Vector3D v2 )
        {
            return Vector3D.AddVector(v1,v2);
        }
        /// <summary>
        /// Overloads the subtraction operator.
        /// </summary>
        /// <param name="v1">Vector #1 to be subtracted.</param>
        /// <param name="v2">Vector #2 to be subtracted,</param>
        /// <returns>Vector resulting from subtraction.</returns>
        public static Vector3D operator - ( Vector3D v1, Vector3D v2 )
        {
            return Vector3D.SubVector(v1,v2);
        }
        /// <summary>
        /// Overloads the equivalence operator.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>True or False.</returns>
        public static bool operator == (Vector3D v1, Vector3D v2 )
        {
            // Equal means the two vectors lie within 0.0001 of each other, absolute and not
            // transitive.
            return ( System.Math.Abs(( SubVector(v1,v2) ).Module) < 0.0001 );
        }
        /// <summary>
        /// Overloads the non-equivalence operator.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>True or False.</returns>
        public static bool operator != (Vector3D v1, Vector3D v2 )
        {
            return !(v1==v2);
        }
        /// <summary>
        /// Overloads the negation operator.
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Opposite Vector.</returns>
        public static Vector3D operator ! ( Vector3D v )
        {
            // Arithmetic negation: !(1,2,3) gives (-1,-2,-3).
            return Vector3D.SubVector(new Vector3D(0,0,0),v);
        }
        /// <summary>
        /// Overloads the scalar product operator.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Scalar product.</returns>
        public static double operator * ( Vector3D v1, Vector3D v2 )
        {
            return Vector3D.ScalarProduct(v1,v2);
        }
        /// <summary>
        /// Overloads the cross product operator.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Cross product.</returns>
        public static Vector3D operator ^ ( Vector3D v1, Vector3D v2 )
        {
            // In C#, ^ binds more weakly than == and the arithmetic operators. Write (a ^ b) == c,
            // since a ^ b == c does not compile. The product is not commutative: b ^ a = -(a ^ b).
            return Vector3D.VectorProduct(v1,v2);
        }
        #endregion Operator Overloading
        #region Properties
        /// <summary>
        /// Return the vector module
        /// </summary>
        public double Module
        {
            get
            {
                return ( Math.Sqrt( Math.Pow(this.X,2) + Math.Pow(this.Y,2) + Math.Pow(this.Z,2) ) );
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
            Vector3D.Normalize(ref this);
        }
        /// <summary>
        /// Returns the versor
        /// </summary>
        /// <returns>Versor</returns>
        public Vector3D GetVersor()
        {
            return Vector3D.GetVersor(this);
        }
        /// <summary>
        /// Gives the scalar product between two vectors
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Scalar product.</returns>
        public double ScalarProduct ( Vector3D v )
        {
            return Vector3D.ScalarProduct(this,v);
        }
        /// <summary>
        /// Gives the cross product between this vector and the vector in the input
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Cross product.</returns>
        public Vector3D VectorProduct ( Vector3D v )
        {
            return Vector3D.VectorProduct(this,v);
        }
        /// <summary>
        /// Subtraction two vectors
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Result vector.</returns>
        public Vector3D SubVector ( Vector3D v )
        {
            return Vector3D.SubVector(this,v);
        }
        /// <summary>
        /// Addition between the two vectors
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Result vector.</returns>
        public Vector3D AddVector ( Vector3D v )
        {
            return Vector3D.AddVector(this,v);
        }
        /// <summary>
        /// Gives the angle between two vectors
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Angle (expressed in radians).</returns>
        public double TwoVectorAngle( Vector3D v )
        {
            return Vector3D.TwoVectorAngle(this,v);
        }
        #endregion Methods
        #region Static Methods
        /// <summary>
        /// Normalizes a vector.
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <remarks>The method produces a versor.</remarks>
        public static void Normalize( ref Vector3D v )
        {
            double vmod = v.Module;
            // Only an exact zero throws; a very small nonzero module is still divided through.
            if (vmod==0)
                throw new System.DivideByZeroException("Trying to normalize a vector with Module of zero.");
            v.X /= vmod;
            v.Y /= vmod;
            v.Z /= vmod;
        }
        /// <summary>
        /// Returns the versor of the vector in the input.
        /// </summary>
        /// <param name="v">Vector.</param>
        /// <returns>Versor.</returns>
        public static Vector3D GetVersor(Vector3D v)
        {
            Vector3D vout = new Vector3D (v);
            // Normalises a copy, so the input is unchanged. A zero vector throws
            // DivideByZeroException.
            vout.Normalize();
            return vout;
        }
        /// <summary>
        /// Calculates the scalar product between two vectors.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Scalar product.</returns>
        /// <remarks>
        /// Scalar product v1^v2 = module(v1)*module(v2)*cos(angle(v1,v2)), angle in radiants, 
        /// result is positive for angles [0,90[, negative for [90,180]
        /// </remarks>
        public static double ScalarProduct( Vector3D v1, Vector3D v2 )
        {
            return ( ( v1.X*v2.X ) + ( v1.Y*v2.Y ) + ( v1.Z*v2.Z ) );
        }
        /// <summary>
        /// Calculates the cross product between the first vector and the second one.
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Cross product.</returns>
        /// <remarks>
        /// Cross product v1^v2 = module(v1)*module(v2)*sin(angle(v1,v2))
        /// Angle in radiants, result is positive for angles [0,180], is zero for angle = 0 or 180, 
        /// direction relative to observer: vector in output is positive directed if the opposite imaginary observer 
        /// see an anticlockwise angle , otherwise negative directed.
        /// </remarks>
        public static Vector3D VectorProduct( Vector3D v1, Vector3D v2 )
        {
            // Right-handed components: (1,0,0)^(0,1,0) = (0,0,1), while (0,1,0)^(1,0,0) =
            // (0,0,-1).
            return new  Vector3D ( ( v1.Y*v2.Z - v1.Z*v2.Y), ( v1.Z*v2.X - v1.X*v2.Z ), ( v1.X*v2.Y - v1.Y*v2.X ) );
        }
        /// <summary>
        /// Subtraction two vectors
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Result vector.</returns>
        public static Vector3D SubVector ( Vector3D v1, Vector3D v2 )
        {
            return new Vector3D( ( v1.X-v2.X ), ( v1.Y-v2.Y ), ( v1.Z-v2.Z ) );
        }
        /// <summary>
        /// Addition between the two vectors
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Result vector.</returns>
        public static Vector3D AddVector( Vector3D v1, Vector3D v2 )
        {
            return new Vector3D( ( v1.X+v2.X ), ( v1.Y+v2.Y ), ( v1.Z+v2.Z ) );
        }
        /// <summary>
        /// Returns the absolute angle between two vectors [0,Pi]
        /// </summary>
        /// <param name="v1">Vector #1.</param>
        /// <param name="v2">Vector #2.</param>
        /// <returns>Angle (expressed in radians).</returns>
        public static double TwoVectorAngle( Vector3D v1,Vector3D v2 )
        {
            //Check if the module or the vector is zero
            if ( ( Math.Abs(v1.Module) < 0.0001 ) || ( Math.Abs(v2.Module) < 0.0001 ))
            {
                // Vectors shorter than 0.0001 yield 0 rather than an error.
                return 0.0;
            }
            //Support variable to check if the cross product id zero
            Vector3D chk = Vector3D.VectorProduct(v1,v2);
            //The cross product is zero
            if ( Math.Abs(chk.Module) < 0.0001 * v1.Module * v2.Module )
            {
                // Parallel or antiparallel: the sine is zero for both 0 and PI, so the unit
                // vectors are compared to tell them apart.
                Vector3D v3 = new Vector3D(v1);
                Vector3D v4 = new Vector3D(v2);
                v3.Normalize();
                v4.Normalize();
                chk = SubVector(v3,v4);
                //Normalized vector are the same
                if ( Math.Abs(chk.Module) < 0.0001 )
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
                    // Asin covers only [0, PI/2]; a negative scalar product marks an obtuse angle.
                    // For (1,0,0) and (-1,1,0) the cross product is (0,0,1), the ratio is 0.7071,
                    // Asin gives PI/4, and the result is 3*PI/4.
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
            return ("X="+this.X+";Y="+this.Y+";Z="+this.Z);
        }
        #endregion  Override Methods
    }
}
