using System;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Represents a local reference system working in a three dimensional space (euclidean system).
    /// </summary>
    /// Notes:
    /// - All public method contract are not provided because they are just convenient overload of the private one.
    /// - Do not throw matching exception because these methids are just convenient overload of the pribvate one.
    public class LocalSystem
    {
        #region Members
        /// <summary>
        /// Transition matrix from the real set of coordinates to the local one.
        /// </summary>
        /// Notes:
        /// - External program must be aware that rotation are performed as left operator of the overal matrix,
        /// like Transit = R1*R2*R3*R4*....*Rn
        private LinearMatrix _MxCosDir;
        #endregion Members
        #region Constructor
        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <param name="mxcosdir">Matrice delle cosenodirettrici che descrive questo sistema di riferimento.</param>
        public LocalSystem( double[,] mxcosdir )
        {
            //NOTE: NOne dei parametri di matrice può essere null:
            //Checks sulle dimensioni della matrice
            if ( (mxcosdir.GetLength(0) != 3) || (mxcosdir.GetLength(1) != 3) )
            {
                // Only a 3x3 array passes. A null array throws NullReferenceException from
                // GetLength before this check.
                throw new System.ArgumentOutOfRangeException();
            }
            // The array is copied, so the caller may reuse it afterwards.
            _MxCosDir = new LinearMatrix(mxcosdir);
        }
        /// <summary>
        /// Constructor using three vectors of the local system with respect to global system.
        /// </summary>
        /// <param name="localX">Local x-axe with respect to global system.</param>
        /// <param name="localY">Local y-axe with respect to global system.</param>
        /// <param name="localZ">Local z-axe with respect to global system.</param>
        /// Notes:
        /// - Local Z axe must results equal to the cross product of localX and localY.
        /// - Do not checks if vector are orthogonal.
        public LocalSystem(Vector3D localX,Vector3D localY,Vector3D localZ)
        {
            // Each axis is scaled to unit length, and a zero vector throws DivideByZeroException.
            // Orthogonality and handedness are not checked.
            Vector3D Xv = localX.GetVersor();
            Vector3D Yv = localY.GetVersor();
            Vector3D Zv = localZ.GetVersor();
            // Each row holds one local axis in global components: row 0 = X, row 1 = Y, row 2 = Z.
            _MxCosDir = new LinearMatrix(3,3);
            //I dati inseriti sono corretti, riempire per righe la matrice
            _MxCosDir._M[0,0]=Xv.X;
            _MxCosDir._M[0,1]=Xv.Y;
            _MxCosDir._M[0,2]=Xv.Z;
            _MxCosDir._M[1,0]=Yv.X;
            _MxCosDir._M[1,1]=Yv.Y;
            _MxCosDir._M[1,2]=Yv.Z;
            _MxCosDir._M[2,0]=Zv.X;
            _MxCosDir._M[2,1]=Zv.Y;
            _MxCosDir._M[2,2]=Zv.Z;
        }
        /// <summary>
        /// Constructor creating a local system from the direction components of its axes.
        /// </summary>
        /// <param name="xX">Vecor direction for new local x-axe, x-component.</param>
        /// <param name="xY">Vecor direction for new local x-axe, y-component.</param>
        /// <param name="xZ">Vecor direction for new local x-axe, z-component.</param>
        /// <param name="yX">Vecor direction for new local y-axe, x-component.</param>
        /// <param name="yY">Vecor direction for new local y-axe, y-component.</param>
        /// <param name="yZ">Vecor direction for new local y-axe, z-component.</param>
        /// <param name="zX">Vecor direction for new local z-axe, x-component.</param>
        /// <param name="zY">Vecor direction for new local z-axe, y-component.</param>
        /// <param name="zZ">Vecor direction for new local z-axe, z-component.</param>
        public LocalSystem(double xX,double xY,double xZ,double yX,double yY,double yZ,double zX,double zY,double zZ)
        {
            // Values are stored as given, without normalisation. The axis versor properties return
            // unit vectors only if these inputs already are.
            _MxCosDir = new LinearMatrix(3,3);
            //I dati inseriti sono corretti, riempire per righe la matrice
            _MxCosDir._M[0,0]=xX;
            _MxCosDir._M[0,1]=xY;
            _MxCosDir._M[0,2]=xZ;
            _MxCosDir._M[1,0]=yX;
            _MxCosDir._M[1,1]=yY;
            _MxCosDir._M[1,2]=yZ;
            _MxCosDir._M[2,0]=zX;
            _MxCosDir._M[2,1]=zY;
            _MxCosDir._M[2,2]=zZ;
        }
        /// <summary>
        /// Default Constructor: creates a local system corresponding to the global system.
        /// </summary>
        public LocalSystem()
        {
            // Identity matrix: the local axes coincide with the global ones.
            this.ResetMatrix();
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="ls">LocalSystem to be copied</param>
        public LocalSystem(LocalSystem ls)
        {
            // Independent copy, so later rotations of either system do not affect the other.
            this._MxCosDir = ls._MxCosDir.Clone();
        }
        #endregion Constructors
        #region Methods
        /// <summary>
        /// Performs an anticlockwise rotation around x-axe of the local system.
        /// </summary>
        /// <param name="startFromReal">True: perform the anticlockwise rotation by an angle angle around the glocal system x-axe;
        /// False: perform the same rotation around the x-axe of the new local system.</param>
        /// <param name="angle">Input angle.</param>
        /// Notes:
        /// - This method assumes that rotations will be performend as left operator of the overall transition matrix.
        /// - This method assumes that rotation matrix will fulfill orthogonality conditions (check .....).
        /// - The part of rotation matrix fullfilling orthegonality conditions must have single determinant in mod, not true for part not fullfilling these conditions.
        public void RotateAroundXAxe(bool startFromReal,double angle)
        {
            LinearMatrix matRot = new LinearMatrix(3,3);
            LinearMatrix matRot2 = new LinearMatrix(3,3);
            if ( startFromReal )
            {
                // Restores the identity before the rotation is applied, so all previous rotations
                // are discarded.
                this.ResetMatrix();
            }
            //Rotazione su X:
            matRot._M[0,0]=1.0;
            matRot._M[0,1]=0.0;
            matRot._M[0,2]=0.0;
            matRot._M[1,0]=0.0;
            // The angle is in radians. Rows of matRot are the rotated axes in the current frame:
            // with angle = PI/2 from the identity, row 1 becomes (0,0,1), so local Y points along
            // global Z.
            matRot._M[1,1]=Math.Cos(angle);
            matRot._M[1,2]=Math.Sin(angle);
            matRot._M[2,0]=0.0;
            matRot._M[2,1]=-Math.Sin(angle);
            matRot._M[2,2]=Math.Cos(angle);
            //Nuova Matrice di trasformazione dal centro globale al centro locale:
            matRot2=LinearMatrix.MatrixMultiplication(matRot,this._MxCosDir);
            this._MxCosDir = matRot2.Clone();
        }
        /// <summary>
        /// Performs an anticlockwise rotation around y-axe of the local system.
        /// </summary>
        /// <param name="startFromReal">True: perform the anticlockwise rotation by an angle angle around the glocal system y-axe;
        /// False: perform the same rotation around the y-axe of the new local system.</param>
        /// <param name="angle">Input angle.</param>
        /// Notes:
        /// - This method assumes that rotations will be performend as left operator of the overall transition matrix.
        /// - This method assumes that rotation matrix will fulfill orthogonality conditions (check .....).
        /// - The part of rotation matrix fullfilling orthegonality conditions must have single determinant in mod, not true for part not fullfilling these conditions.
        public void RotateAroundYAxe(bool startFromReal,double angle)
        {
            LinearMatrix matRot = new LinearMatrix(3,3);
            LinearMatrix matRot2 = new LinearMatrix(3,3);
            if ( startFromReal )
            {
                this.ResetMatrix();
            }
            //Rotazione su Y:
            matRot._M[0,0]=Math.Cos(angle);
            matRot._M[0,1]=0;
            // With angle = PI/2 from the identity, row 0 becomes (0,0,-1), so local X points along
            // negative global Z, and row 2 becomes (1,0,0).
            matRot._M[0,2]=-Math.Sin(angle);
            matRot._M[1,0]=0;
            matRot._M[1,1]=1;
            matRot._M[1,2]=0;
            matRot._M[2,0]=Math.Sin(angle);
            matRot._M[2,1]=0;
            matRot._M[2,2]=Math.Cos(angle);
            //Nuova Matrice di trasformazione dal centro globale al centro locale:
            matRot2=LinearMatrix.MatrixMultiplication(matRot,this._MxCosDir);
            this._MxCosDir = matRot2.Clone();
        }
        /// <summary>
        /// Performs an anticlockwise rotation around z-axe of the local system.
        /// </summary>
        /// <param name="startFromReal">True: perform the anticlockwise rotation by an angle angle around the glocal system z-axe;
        /// False: perform the same rotation around the z-axe of the new local system.</param>
        /// <param name="angle">Input angle.</param>
        /// Notes:
        /// - This method assumes that rotations will be performend as left operator of the overall transition matrix.
        /// - This method assumes that rotation matrix will fulfill orthogonality conditions (check .....).
        /// - The part of rotation matrix fullfilling orthegonality conditions must have single determinant in mod, not true for part not fullfilling these conditions.
        public void RotateAroundZAxe(bool startFromReal,double angle)
        {
            LinearMatrix matRot = new LinearMatrix(3,3);
            LinearMatrix matRot2 = new LinearMatrix(3,3);
            if (startFromReal)
            {
                this.ResetMatrix();
            }
            //Rotazione su Z:
            matRot._M[0,0]=Math.Cos(angle);
            // With angle = PI/2 from the identity, row 0 becomes (0,1,0), so local X points along
            // global Y and local Y along negative global X.
            matRot._M[0,1]=Math.Sin(angle);
            matRot._M[0,2]=0.0;
            matRot._M[1,0]=-Math.Sin(angle);
            matRot._M[1,1]=Math.Cos(angle);
            matRot._M[1,2]=0.0;
            matRot._M[2,0]=0.0;
            matRot._M[2,1]=0.0;
            matRot._M[2,2]=1.0;
            //Nuova Matrice di trasformazione dal centro globale al centro locale:
            matRot2=LinearMatrix.MatrixMultiplication(matRot,this._MxCosDir);
            this._MxCosDir = matRot2.Clone();
        }
        /// <summary>
        /// Returns the global coordinates of a point given its local cordinates and the transition matrix from global to local system.
        /// </summary>
        /// <param name="ploc">Point in local coordinates.</param>
        /// <returns>Point in global coordinates.</returns>
        public Point3D LocalToAbsolute(Point3D ploc)
        {
            LinearMatrix mPoint = new LinearMatrix(1,3);
            mPoint._M[0,0]=ploc.X;
            mPoint._M[0,1]=ploc.Y;
            mPoint._M[0,2]=ploc.Z;
            // Row vector times the matrix: result = x*row0 + y*row1 + z*row2, the local axes
            // weighted by the local coordinates. For example, local (1,0,0) gives row 0. No
            // translation is applied, so both systems share the origin.
            LinearMatrix outPoint = mPoint*this._MxCosDir;
            return new Point3D(outPoint._M);
        }
        /// <summary>
        /// Returns the local coordinates of a point given its global cordinates and the transition matrix from global to local system.
        /// </summary>
        /// <param name="pabs">Point in global coordinates.</param>
        /// <returns>Point in local coordinates.</returns>
        public Point3D AbsoluteToLocal(Point3D pabs)
        {
            LinearMatrix mPoint = new LinearMatrix(1,3);
            // General inverse, recomputed on every call. It also works for non-orthogonal axes,
            // and throws ArgumentException if the axes are linearly dependent.
            LinearMatrix mInverse = this._MxCosDir.GetInverseMatrix();
            //Coordinate del Punto nel riferimento globale.
            mPoint._M[0,0]=pabs.X;
            mPoint._M[0,1]=pabs.Y;
            mPoint._M[0,2]=pabs.Z;
            // Undoes LocalToAbsolute: AbsoluteToLocal(LocalToAbsolute(p)) returns p up to
            // rounding.
            LinearMatrix outPoint = mPoint * mInverse;
            //Return
            return new Point3D(outPoint._M);
        }
        /// <summary>
        /// Returns a deep copy of the local system object.
        /// </summary>
        /// <returns>Exact copy of the local system object.</returns>
        public LocalSystem Clone()
        {
            // The identity built by the default constructor is replaced at once by a copy of this
            // matrix.
            LocalSystem LocalClone = new LocalSystem();
            LocalClone._MxCosDir=this._MxCosDir.Clone();
            return LocalClone;
        }
        #endregion Methods
        /// <summary>
        /// Verifies if the local system in input is equal to this instance.
        /// </summary>
        /// <param name="ls">LocalSystem to compare this instance against.</param>
        /// <returns>True or False.</returns>
        public bool EqualSystem(LocalSystem ls)
        {
            // Uses LinearMatrix ==, so each element may differ by up to 0.0001. A null ls throws.
            return (ls._MxCosDir==this.MxCosDir);
        }
        /// <summary>
        /// Returns a value indicationg if the local system in input has the z-direction parallel to that of this instance of local system.
        /// </summary>
        /// <param name="ls">Local System to be verified.</param>
        /// <returns>True or False.</returns>
        public bool ParallelSystem(LocalSystem ls)
        {
            Vector3D Z1 = new Vector3D(this.MxCosDir._M[2,0],this.MxCosDir._M[2,1],this.MxCosDir._M[2,2]);
            Vector3D Z2 = new Vector3D(ls.MxCosDir._M[2,0],ls.MxCosDir._M[2,1],ls.MxCosDir._M[2,2]);
            // Vector3D == treats the Z rows as points within 0.0001. Opposite Z directions give
            // false, and so do rows with the same direction but different length, which the
            // nine-value constructor allows.
            return Z1==Z2;
        }
        #region Internal Method
        /// <summary>
        /// Resets the internal logic for the matrix representing the local system.
        /// </summary>
        private void ResetMatrix()
        {
            // A new object is created, so a matrix previously returned by MxCosDir is not altered.
            _MxCosDir = new LinearMatrix(3,3);
            //The matrix is filled by row
            _MxCosDir._M[0,0]=1.0;
            _MxCosDir._M[0,1]=0.0;
            _MxCosDir._M[0,2]=0.0;
            _MxCosDir._M[1,0]=0.0;
            _MxCosDir._M[1,1]=1.0;
            _MxCosDir._M[1,2]=0.0;
            _MxCosDir._M[2,0]=0.0;
            _MxCosDir._M[2,1]=0.0;
            _MxCosDir._M[2,2]=1.0;
        }
        #endregion Internal Methods
        #region Properties
        /// <summary>
        /// Read only property returns the transition matrix associated to this instance of local system.
        /// </summary>
        public LinearMatrix MxCosDir
        {
            get
            {
                // Returns the internal object, not a copy, so writing to its _M changes this
                // system.
                return _MxCosDir;
            }
        }
        /// <summary>
        /// Read only property returns the direction versor of the x-axe local system.
        /// </summary>
        public Vector3D XAxeVersor
        {
            get
            {
                // Row 0 as stored; it has unit length only if the matrix rows are unit vectors.
                return new Vector3D(_MxCosDir._M[0,0],_MxCosDir._M[0,1],_MxCosDir._M[0,2]);
            }
        }
        /// <summary>
        /// Read only propety returns the direction versor of the y-axe local system.
        /// </summary>
        public Vector3D YAxeVersor
        {
            get
            {
                return new Vector3D(_MxCosDir._M[1,0],_MxCosDir._M[1,1],_MxCosDir._M[1,2]);
            }
        }
        /// <summary>
        /// Read only property returns the direction versor of the z-axe locale system.
        /// </summary>
        public Vector3D ZAxeVersor
        {
            get
            {
                return new Vector3D(_MxCosDir._M[2,0],_MxCosDir._M[2,1],_MxCosDir._M[2,2]);
            }
        }
        #endregion Properties
        #region Overrides
        /// <summary>
        /// Returns a string representing this local system object.
        /// </summary>
        /// <returns>A string representing this local system object.</returns>
        public override string ToString()
        {
            return _MxCosDir.ToString();
        }
        #endregion Overrides
    }
}
