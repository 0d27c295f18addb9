using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RalneVo.TorriNia
{
    /// <summary>
    /// Definisce un poligono 2d mediante una sequenza di vertici.
    /// </summary>
    public class Polygon2D
    {
        #region members

        /// <summary>
        /// Vertex order defines the border. Edges and center are derived from it and must be
        /// rebuilt by FromVertexToEdge whenever the list is replaced.
        /// </summary>
        private List<Point2D> _Vertex;
        private List<Vector2D> _Edges;
        /// <summary>
        /// Mean of the vertices, not the area centroid. For example, a square
        /// (0,0),(2,0),(2,2),(0,2) gives (1,1).
        /// </summary>
        private Point2D _Center;

        #endregion



        #region constructors

        /// <summary>
        /// Default ctor
        /// </summary>
        public Polygon2D()
        {
            _Vertex = new List<Point2D>();
            _Edges = new List<Vector2D>();
        }

        /// <summary>
        /// Initialize polygon with a set of points (ordered to create border!!!)
        /// </summary>
        /// <param name="polyPoints">List of points</param>
        public Polygon2D(List<Point2D> polyPoints)
        {
            _Vertex = new List<Point2D>();
            _Edges = new List<Vector2D>();
            foreach (Point2D p in polyPoints)
            {
                _Vertex.Add(p);
            }
            // Point2D is a struct, so each vertex is copied and later changes to the caller's list
            // do not reach this polygon.
            FromVertexToEdge();
        }

        /// <summary>
        /// Initialize polygon with an array of points (ordered to create border!!!)
        /// </summary>
        /// <param name="polyPoints">Array of points</param>
        public Polygon2D(Point2D[] polyPoints)
        {
            _Vertex = new List<Point2D>();
            _Edges = new List<Vector2D>();
            foreach (Point2D p in polyPoints)
            {
                _Vertex.Add(p);
            }
            FromVertexToEdge();
        }

        /// <summary>
        /// Copy ctor
        /// </summary>
        /// <param name="p">source polygon</param>
        public Polygon2D(Polygon2D p)
        {
            _Vertex = new List<Point2D>();
            _Edges = new List<Vector2D>();
            // Goes through the getter and setter, so no list is shared with the source. An empty
            // source yields null here, which leaves edges empty and the center at its default
            // (0,0).
            this.Vertex = p.Vertex;
        }

        #endregion



        #region properties

        /// <summary>
        /// Set of vertex
        /// </summary>
        public List<Point2D> Vertex
        {
            set
            {
                // Cleared before the null test, so assigning null empties the vertex list.
                _Vertex.Clear();
                if (value != null)
                {
                    foreach (Point2D p in value)
                    {
                        _Vertex.Add(p);
                    }
                    FromVertexToEdge();
                }
            }
            get
            {
                // Returns a fresh copy, or null when empty rather than an empty list, so callers
                // must null-check.
                if (_Vertex.Count != 0)
                {
                    List<Point2D> points = new List<Point2D>(_Vertex.Count);
                    foreach (Point2D p in _Vertex)
                    {
                        points.Add(p);
                    }
                    return points;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Set of edges
        /// </summary>
        public List<Vector2D> Edges
        {
            get
            {
                if (_Edges.Count != 0)
                {
                    List<Vector2D> edges = new List<Vector2D>(_Edges.Count);
                    foreach (Vector2D v in _Edges)
                    {
                        edges.Add(v);
                    }
                    return edges;
                }
                else
                {
                    // Unlike Vertex, an empty polygon gives an empty list here, not null.
                    return new List<Vector2D>();
                }
            }
        }

        /// <summary>
        /// Polygon center
        /// </summary>
        public Point2D Center
        {
            get
            {
                return new Point2D(_Center);
            }
        }

        #endregion



        #region methods

        /// <summary>
        /// Check if two polygon intesects
        /// </summary>
        /// <param name="pol">Polygon to check for intersections</param>
        /// <returns>true if a intersection is found, false otherwise</returns>
        public bool IntersectWith(Polygon2D pol)
        {
            List<Point2D> pol2Points = pol.Vertex;
            List<Vector2D> pol2Edges = pol.Edges;
            bool result = true;

            if (pol2Points != null && pol2Points.Count > 0 && _Vertex.Count > 0)
            {
                //first check the projection on the edges normal
                int numOfEdges = pol2Edges.Count;
                int totEdges = numOfEdges + _Edges.Count;
                Vector2D v;
                Vector2D versor;
                double minThis, maxThis, minPol, maxPol;
                for (int i = 0; i < totEdges; i++)
                {
                    // Axes from pol come first, then this polygon's edges at index i - numOfEdges.
                    v = i < numOfEdges ? pol2Edges[i] : _Edges[i - numOfEdges];

                    // (-Y, X) is the edge turned 90° counterclockwise. For example, edge (3,0)
                    // gives (0,3), which normalizes to (0,1).
                    versor = new Vector2D(-v.Y, v.X);
                    versor.Normalize();

                    ProjectPolygon(versor, out minThis, out maxThis);
                    pol.ProjectPolygon(versor, out minPol, out maxPol);

                    // Zero or negative distance means the projections touch or overlap on this
                    // axis.
                    if (IntervalDistance(minThis, maxThis, minPol, maxPol) > 0)
                    {
                        result = false;
                    }
                }

                return result;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Calculate the polygon projection on a Vector
        /// </summary>
        /// <param name="Vers">vect for projection</param>
        /// <param name="Min">Min along vect</param>
        /// <param name="Max">Max along vect</param>
        public void ProjectPolygon(Vector2D Vers, out double Min, out double Max)
        {
            // A zero vector or an empty polygon gives the interval [0,0].
            if (Vers.Module != 0 && _Vertex.Count > 0)
            {
                // Starting at +MaxValue and -MaxValue lets the first vertex set both bounds.
                Min = Double.MaxValue;
                Max = -Min;

                // Normalized so the projections are lengths, comparable across polygons. For
                // example, vertex (2,3) on (0,1) gives 3.
                Vers.Normalize();
                double dotProduct;
                foreach (Point2D v in _Vertex)
                {
                    dotProduct = Vers.X * v.X + Vers.Y * v.Y;
                    if (dotProduct < Min) Min = dotProduct;
                    if (dotProduct > Max) Max = dotProduct;
                }
            }
            else
                Min = Max = 0;
        }

        /// <summary>
        /// Rotate the polygon around the center
        /// </summary>
        /// <param name="Angle">angle of rotation</param>
        public void Rotate(double Angle)
        {
            Rotate(Angle, _Center);
        }

        /// <summary>
        /// Rotate the polygon around a particular point
        /// </summary>
        /// <param name="Angle">angle of rotation</param>
        /// <param name="Fulcrum">point of rotation</param>
        public void Rotate(double Angle, Point2D Fulcrum)
        {
            // Works on a clone so this polygon stays unchanged until the final assignment.
            Polygon2D old = this.Clone();
            //reset vertexes to get 0,0 as origin
            old.Offset(new Point2D(-Fulcrum.X, -Fulcrum.Y));
            //get a list of new vertexes to allow intermediate calculation
            List<Point2D> vertex = old.Vertex ?? new List<Point2D>();
            LocalSystem locSyst = new LocalSystem();
            locSyst.RotateAroundZAxe(true,Angle);
            Point2D temp = new Point2D();
            Point2D res = new Point2D();
            for (int i = 0; i < vertex.Count;i++ )
            {
                temp=vertex[i];
                // The point is lifted to Z=0 for the 3D transform and Z is then dropped.
                res = new Point2D(locSyst.LocalToAbsolute(new Point3D(temp)));
                vertex[i] = res+Fulcrum;
            }
            
            // The setter rebuilds edges and center from the rotated vertices.
            if (_Vertex.Count > 0) this.Vertex = vertex;
        }

        /// <summary>
        /// Translate the polygon
        /// </summary>
        /// <param name="offs">Vect of translation</param>
        public void Offset(Point2D offs)
        {
            // Edges are vertex differences and do not change under translation, so only the
            // vertices and center are moved.
            for (int i = 0; i < _Vertex.Count; i++)
            {
                _Vertex[i] += offs;
            }
            if (_Vertex.Count > 0)
            {
                _Center += offs;
            }
        }

        /// <summary>
        /// Clone a polygon
        /// </summary>
        /// <returns>polygon cloned</returns>
        public Polygon2D Clone()
        {
            return new Polygon2D(this);
        }

        /// <summary>
        /// Calculate the center and the edges of the polygon
        /// </summary>
        private void FromVertexToEdge()
        {
            // Closed border: n vertices give n edges, the last running from the final vertex back
            // to the first. For example, A,B,C gives AB, BC, CA.
            _Edges.Clear();
            if (_Vertex.Count != 0)
            {
                bool FristTime = true;
                Point2D oldPoint = new Point2D();
                Point2D startingPoint = new Point2D(_Vertex[0]);
                foreach (Point2D p in _Vertex)
                {
                    // The first vertex has no predecessor, so it only seeds oldPoint.
                    if (!FristTime) _Edges.Add(new Vector2D(oldPoint, p));
                    oldPoint = p;
                    FristTime = false;
                }
                _Edges.Add(new Vector2D(oldPoint, startingPoint));
            }
            // Runs even when empty, which resets the center to (0,0).
            CalculateCenter();
        }

        /// <summary>
        /// Calculate the center
        /// </summary>
        private void CalculateCenter()
        {
            double MediumX = 0;
            double MediumY = 0;
            if (_Vertex.Count != 0)
            {
                foreach (Point2D p in _Vertex)
                {
                    MediumX += p.X;
                    MediumY += p.Y;
                }
                _Center = new Point2D(MediumX / _Vertex.Count, MediumY / _Vertex.Count);
            }
            else
                _Center = new Point2D();
        }

        /// <summary>
        /// Calculate th distance between two interval
        /// </summary>
        /// <param name="minA">min A</param>
        /// <param name="maxA">max A</param>
        /// <param name="minB">min B</param>
        /// <param name="maxB">max B</param>
        /// <returns>distance</returns>
        private static double IntervalDistance(double minA, double maxA, double minB, double maxB)
        {
            // Positive means a gap, negative an overlap. For example, [0,2] and [3,5] give 1,
            // while [0,4] and [3,5] give -1.
            if (minA < minB)
                return minB - maxA;
            else
                return minA - maxB;
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">object to check with</param>
        /// <returns>if two objects are the same</returns>
        public override bool Equals(object obj)
        {
            // object.Equals on a class is reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Overridden Hash
        /// </summary>
        /// <returns>hash</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Point2D p in _Vertex)
            {
                sb.Append("X=" + p.X + ";Y=" + p.Y + ";");
            }
            return sb.ToString();
        }
        #endregion
    }
}
