using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Define a 3D plane (a face) with a set of three points.
    /// If face sx=true a LH system is created.
    /// </summary>
    [ComVisible(true)]
    public class Face
    {
        #region privateMembers
        /// <summary>
        /// P0 is the origin, P1 lies along local X and P2 in the local XY plane. While _faceCreated
        /// is false, _locSyst does not match the points and the conversions throw.
        /// </summary>
        private Point3D _p0;
        private Point3D _p1;
        private Point3D _p2;
        private Boolean _sx;
        private LocalSystem _locSyst;
        private Boolean _faceCreated;
        #endregion
        #region Constructors
        /// <summary>
        /// default ctor
        /// </summary>
        /// <param name="p0">point 0</param>
        /// <param name="p1">point 1 (along x axe)</param>
        /// <param name="p2">point 2 (along y axe)</param>
        /// <param name="sx">if face is LH</param>
        public Face(Point3D p0, Point3D p1, Point3D p2, Boolean sx)
        {
            _p0 = new Point3D(p0);
            _p1 = new Point3D(p1);
            _p2 = new Point3D(p2);
            _sx = sx;
            // Throws ArgumentException when the three points are aligned.
            _locSyst = GetMyLocalSystem();
            _faceCreated = true;
        }

        /// <summary>
        /// ctor by values
        /// </summary>
        /// <param name="p0">origin</param>
        /// <param name="mxCosDir">cos matrix</param>
        public Face(Point3D p0, double[,] mxCosDir)
        {
            _p0 = new Point3D(p0);
            _locSyst = new LocalSystem(mxCosDir);
            // P1 and P2 are set 10 units along the local X and Y axes so the points match the
            // given matrix. _sx is set from the handedness of the matrix.
            _p1 = Point3D.AddPoint(_locSyst.LocalToAbsolute(new Point3D(10, 0, 0)), _p0);
            _p2 = Point3D.AddPoint(_locSyst.LocalToAbsolute(new Point3D(0, 10, 0)), _p0);
            _sx = IsLocSystLeftHanded();
            _faceCreated = true;
        }

        /// <summary>
        /// ctor by localsystem
        /// </summary>
        /// <param name="p0">origin</param>
        /// <param name="locSyst">localsystem</param>
        public Face(Point3D p0, LocalSystem locSyst)
        {
            _p0 = new Point3D(p0);
            _locSyst = new LocalSystem(locSyst);
            _p1 = Point3D.AddPoint(locSyst.LocalToAbsolute(new Point3D(10, 0, 0)), _p0);
            _p2 = Point3D.AddPoint(locSyst.LocalToAbsolute(new Point3D(0, 10, 0)), _p0);
            _sx = IsLocSystLeftHanded();
            _faceCreated = true;
        }

        /// <summary>
        /// Ctor di copia
        /// </summary>
        /// <param name="f">face to clone</param>
        public Face(Face f)
        {
            _p0 = new Point3D(f._p0);
            _p1 = new Point3D(f._p1);
            _p2 = new Point3D(f._p2);
            _sx = f.Sx;
            // The system is rebuilt from the copied points, not shared with f.
            _locSyst = GetMyLocalSystem();
            _faceCreated = true;
        }

        /// <summary>
        /// Empty ctor when the face is not created
        /// </summary>
        public Face()
        {
            // Points stay at zero. Set P0, P1, P2 and Sx, then call RecalculateFace before any
            // conversion.
            _faceCreated = false;
        }
        #endregion
        #region Properties

       /// <summary>
       /// if the face is already created
       /// </summary>
        public Boolean faceCreated
        {
            get{return _faceCreated;}
        }

        /// <summary>
        /// Origin of the face
        /// </summary>
        public Point3D P0
        {
            get
            {
                return _p0;
            }
            set
            {
                // Setters only clear _faceCreated, so RecalculateFace must follow. A change under
                // 1e-4 leaves the face marked created and the system is not rebuilt for it.
                if (_p0 != value)
                    _faceCreated = false;
                _p0 = new Point3D(value);
            }
        }

        /// <summary>
        /// Point of x axe from origin (vector not solid)
        /// </summary>
        public Point3D P1
        {
            get
            {
                return _p1;
            }
            set
            {
                if (_p1 != value)
                    _faceCreated = false;
                _p1 = new Point3D(value);
            }
        }

        /// <summary>
        /// Point of y axe from origin (vector not solid)
        /// </summary>
        public Point3D P2
        {
            get
            {
                return _p2;
            }
            set
            {

                if (_p2 != value)
                    _faceCreated = false;
                _p2 = new Point3D(value);
            }
        }

        /// <summary>
        /// chirality of the system (LH if true)
        /// </summary>
        public Boolean Sx
        {
            get
            {
                return _sx;
            }
            set
            {

                // Flipping chirality negates the Z axis, so the system needs rebuilding.
                if (_sx != value)
                    _faceCreated = false;
                _sx = value;
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Localsystem of the face
        /// </summary>
        public LocalSystem MxCosDir
        {
            get { return _locSyst; }
        }

        /// <summary>
        /// Transform a point from local system in absolute system
        /// </summary>
        /// <param name="localPoint">point expressed in local system</param>
        /// <returns>an absolute point</returns>
        public Point3D LocalPointToAbsolutePoint(Point3D localPoint)
        {
            if (!_faceCreated)
                throw new ArithmeticException("Missing information about face!");
            // Absolute = origin + local vector expressed in absolute axes.
            // AbsolutePointToLocalPoint reverses this in the opposite order.
            return Point3D.AddPoint(_p0, _locSyst.LocalToAbsolute(localPoint));
        }

        /// <summary>
        /// Transform an absolute point in a point from local system
        /// </summary>
        /// <param name="absolutePoint">absolute point to trasnform</param>
        /// <returns>local point</returns>
        public Point3D AbsolutePointToLocalPoint(Point3D absolutePoint)
        {
            if (!_faceCreated)
                throw new ArithmeticException("Missing information about face!");
            return _locSyst.AbsoluteToLocal(Point3D.SubPoint(absolutePoint, _p0));
        }

        /// <summary>
        /// Generate the face from face properties
        /// </summary>
        [ComVisible(true)]
        public void RecalculateFace()
        {
            // Rebuilds only when invalidated. If the points are aligned it throws and _faceCreated
            // stays false.
            if (!_faceCreated)
            {
                _locSyst = this.GetMyLocalSystem();
                _faceCreated = true;
            }
        }

        /// <summary>
        /// Check if two faces have the same local system
        /// </summary>
        /// <param name="f"></param>
        /// <returns>true if the two faces are similar</returns>
        public Boolean SimilFace(Face f)
        {
            return (this._faceCreated && f.faceCreated && this._locSyst.EqualSystem(f._locSyst));
        }

        /// <summary>
        /// Return if a face is similar to a parassial face, 0 if the face is not created or not similar
        /// </summary>
        /// <returns>similar face code or 0 if face not created or not similar</returns>
        public short GetSimilParassialFace()
        {
            if (this._faceCreated)
            {
                // Codes tried in order: 1 and 2 are XY right- and left-handed, 3 and 5 have P1 on
                // X and P2 on Z, 4 and 6 have P1 on Y and P2 on Z. Each setter invalidates the
                // prototype, so RecalculateFace must follow every change.
                Face _fPrototipe = new Face(new Point3D(0, 0, 0), new Point3D(100, 0, 0), new Point3D(0, 100, 0), false);
                if (this.SimilFace(_fPrototipe)) return 1;
                _fPrototipe.Sx = true;
                _fPrototipe.RecalculateFace();
                if (this.SimilFace(_fPrototipe)) return 2;
                _fPrototipe.P2 = new Point3D(0, 0, 100);
                _fPrototipe.Sx = false;
                _fPrototipe.RecalculateFace();
                if (this.SimilFace(_fPrototipe)) return 3;
                _fPrototipe.Sx = true;
                _fPrototipe.RecalculateFace();
                if (this.SimilFace(_fPrototipe)) return 5;
                _fPrototipe.P1 = new Point3D(0, 100, 0);
                _fPrototipe.Sx = false;
                _fPrototipe.RecalculateFace();
                if (this.SimilFace(_fPrototipe)) return 4;
                _fPrototipe.Sx = true;
                _fPrototipe.RecalculateFace();
                if (this.SimilFace(_fPrototipe)) return 6;
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Check if two faces are parallel
        /// </summary>
        /// <param name="f"></param>
        /// <returns>true if the two faces are //</returns>
        public Boolean ParallelFace(Face f)
        {
            return (this._faceCreated && f.faceCreated && this._locSyst.ParallelSystem(f._locSyst));
        }

        /// <summary>
        /// Generate the face normal to the xaxe of the face
        /// </summary>
        /// <returns>face mirrored</returns>
        public Face GetMirrorXFace()
        {
            if (this._faceCreated)
            {
                Face _fMirrored = new Face();
                // Negating X reverses the handedness of p0, p1, p2. Toggling Sx makes the computed
                // Z axis the mirror of this face's Z. On the empty face the setters just store
                // values.
                _fMirrored.Sx = !_sx;
                _fMirrored.P0 = new Point3D(-_p0.X, _p0.Y, _p0.Z);
                _fMirrored.P1 = new Point3D(-_p1.X, _p1.Y, _p1.Z);
                _fMirrored.P2 = new Point3D(-_p2.X, _p2.Y, _p2.Z);
                _fMirrored.RecalculateFace();
                return _fMirrored;
            }
            else
                throw new ArgumentException("Face not created");
        }

        /// <summary>
        /// Generate the face normal to the yaxe of the face
        /// </summary>
        /// <returns>face mirrored</returns>
        public Face GetMirrorYFace()
        {
            if (this._faceCreated)
            {
                Face _fMirrored = new Face();
                _fMirrored.Sx = !_sx;
                _fMirrored.P0 = new Point3D(_p0.X, -_p0.Y, _p0.Z);
                _fMirrored.P1 = new Point3D(_p1.X, -_p1.Y, _p1.Z);
                _fMirrored.P2 = new Point3D(_p2.X, -_p2.Y, _p2.Z);
                _fMirrored.RecalculateFace();
                return _fMirrored;
            }
            else
                throw new ArgumentException("Face not created");
        }
        /// <summary>
        /// Clones a me
        /// </summary>
        public Face Clone()
        {
            // Rebuilt from the points, so the clone is created even if this face has pending
            // changes. On a face from the empty ctor the points coincide and this throws.
            return new Face(_p0, _p1, _p2, _sx);
        }
        /// <summary>
        /// Generate a localsystem from the geometric values of the face
        /// </summary>
        /// <returns>LocalSystem</returns>
        private LocalSystem GetMyLocalSystem()
        {
            Vector3D vA = new Vector3D(_p0, _p1);
            Vector3D vB = new Vector3D(_p0, _p2);
            Vector3D vC = new Vector3D();
            vC = Vector3D.VectorProduct(vA, vB);
            // Left-handed: the Z axis is negated.
            if (_sx)
                vC = Vector3D.SubVector(new Vector3D(), vC);
            // Checked before normalizing, since aligned or coincident points give a near-zero
            // normal.
            if (Math.Abs(vC.Module) < Constants.cEpsilonForVersorComponent)
            {
                throw new ArgumentException("Points aligned");
            }
            // vB is normalized but not made orthogonal to vA, so P2 must be placed perpendicular
            // to P1 from P0 for orthonormal axes.
            vA.Normalize();
            vB.Normalize();
            vC.Normalize();

            return new LocalSystem(vA, vB, vC);
        }

        /// <summary>
        /// True if the Z axis of _locSyst is opposite to P0P1 x P0P2
        /// </summary>
        private Boolean IsLocSystLeftHanded()
        {
            Vector3D vZ = new Vector3D(_p0, Point3D.AddPoint(_locSyst.LocalToAbsolute(new Point3D(0, 0, 10)), _p0));
            Vector3D vN = Vector3D.VectorProduct(new Vector3D(_p0, _p1), new Vector3D(_p0, _p2));
            return Vector3D.SubVector(vN, vZ).Module > vN.Module;
        }

        public override string ToString()
        {
            return _locSyst != null ? _locSyst.ToString() : string.Empty;
        }
        #endregion
    }
}
