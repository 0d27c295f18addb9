/*
 * Holds a DXF SPLINE as control points, fit points, knots and weights, and can sample it into a
 * list of points. Rbspline and rbsplinu evaluate the B-spline through rbasis, using either the
 * loaded knots or ones built by knot or knotu, and write the samples into entityVertex. ModoUse
 * picks which of the three point lists (control, fit or sampled) the other methods read, and
 * caches that choice in listUse so PuntoIni, Area, Inverte, CompileMat and EntityToPoli all use
 * the same list. The Allocate methods size the lists and arrays before the Setta methods fill them
 * one value at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    /// Entries of all three point lists are read as EntityVERTEX; every method that takes a point
    /// from them casts to that type.
    /// </summary>
    internal class EntitySPLINE : Entity
    {
        /// <summary>
        /// Extrusion normal; the constructor sets it to (0,0,1) and EntityToPoli copies it to the
        /// polyline.
        /// </summary>
        internal CAD_VECT vect;
        //   Curve thickness (optional; default = 0).

        internal double thickness;
        //   Elevation (optional; default = 0)
        internal double elevation;

        /// <summary>
        /// Cached result of ModoUse: 0 control points, 1 fit points, 2 sampled vertices, -1
        /// unresolved or nothing usable. PuntoIni and PuntoEnd read this field directly, so ModoUse
        /// must have run before they can pick the right list.
        /// </summary>
        internal int listUse;

        /// <summary>
        /// Bit field read by the Closed, Periodic and Rational properties.
        /// </summary>
        internal int flag70;
        // 1 = Closed     b0001
        // 2 = Periodic   b0010
        // 4 = Rational   b0100
        // 8 = Planar     Not used  (deleted) 
        //16 = Linear     Not used  (deleted)
        //70
        internal int bDegre;

        internal bool is_stan;
        internal bool is_etan;
        internal CAD_PNT3D stan;
        internal CAD_PNT3D etan;

        /// <summary>
        /// Set only by AllocateFit; ModoUse tests this count, not fitpnts.Count.
        /// </summary>
        internal int nrfitpnts;
        //   Number of fit points, if specified.
        internal List<Entity> fitpnts;
        //   Fit points
        internal double FitTolerance;
        //   Fit tolerance used by the dxf creator.
        internal int ControlPointCount;
        //   Number of control points, if specified.
        internal List<Entity> ControlPoints;
        //   Control points //only if there is no fit points.
        internal double ControlTolerance;
        //   Control point tolerance used by the dxf creator.
        internal double[] Weights;
        //   Weight, if there are control points.
        internal int KnotCount;
        //   Number of knots, which is ControlPointCount plus bDegre plus 1
        internal double[] knots;
        //   Equation X(t) = Sum(ControlPoints[i][0]*R(i,n,t),j=1,j<=ControlPointCount)
        //              Y(t) = Sum(ControlPoints[i][1]*R(i,n,t),j=1,j<=ControlPointCount)
        //              Z(t) = Sum(ControlPoints[i][2]*R(i,n,t),j=1,j<=ControlPointCount)
        internal double KnotTolerance;
        //   Knot tolerance
        internal List<Entity> entityVertex;
        //ausilio per ricostruzione

        internal void Rbspline(int p1)
        {
            // Evaluates p1 points evenly spaced in parameter from the first to the last knot and
            // stores them in entityVertex. Splines of degree 0 or 1 are not sampled and
            // entityVertex is left as it was.
            if (bDegre < 2) return;

            int i;
            int j;

            int np = ControlPointCount;
            // p is the order (degree + 1); the knot vector has np + p entries, so knots[t - 1] is
            // the last knot.
            int p = bDegre + 1;

            double u;
            int nbasis = np;
            double[] basis = new double[nbasis];
            int t = np + p;

            for (i = 0; i < nbasis; i++)
            {
                basis[i] = 0.0;
            }
            if (KnotCount == 0)
            {
                // No knots were loaded, so an open uniform vector is built; see knot.
                knot();
            }
            else
            {
                // Shifts loaded knots so the first is 0 and sampling can start at u = 0; the array
                // must hold at least ControlPointCount + bDegre + 1 values. knots[0] is zeroed
                // only after the loop because each step subtracts its original value. Example:
                // 2,2,2,3,4,4,4 becomes 0,0,0,1,2,2,2.
                for (i = 1; i < (ControlPointCount + bDegre + 1); i++)
                    knots[i] -= knots[0];
                knots[0] = 0.0;
            }



            u = 0.0;
            // Example: last knot 2 and p1 = 5 give incr 0.5, so u runs 0, 0.5, 1, 1.5, 2.
            double incr = knots[t - 1] / (p1 - 1); // compute vertex spacing based on knot vector

            CAD_PNT3D pbase = new CAD_PNT3D();

            // Each call replaces the previous samples.
            entityVertex.Clear();
            for (j = 0; j < p1; j++)
            {
                // Snaps u onto the last knot when accumulated rounding leaves it just short, so
                // the final sample reaches the special end case in rbasis.
                if (knots[t - 1] - u < 0.000005f)
                    u = knots[t - 1];

                // compute blending functions
                rbasis(u, ref basis);

                // multiply and sum
                pbase.PntReset();
                EntityVERTEX vertex = new EntityVERTEX(pbase);
                // Each sample is the sum of all control points scaled by their basis values. The
                // loop runs to ControlPointCount, so that count must match the ControlPoints list.
                for (i = 0; i < np; i++)
                {
                    pbase = ((EntityVERTEX)ControlPoints[i]).entity;
                    vertex.entity.x = vertex.entity.x + basis[i] * pbase.x;
                    vertex.entity.y = vertex.entity.y + basis[i] * pbase.y;
                    vertex.entity.z = vertex.entity.z + basis[i] * pbase.z;
                }
                entityVertex.Add(vertex);
                u = u + incr;
            }

        }

        /// <summary>
        /// Samples 500 points on a uniform knot vector, always rebuilding knots with knotu and
        /// overwriting any loaded ones. Unlike Rbspline it does not check the degree, and it
        /// appends to entityVertex, keeping entries already there.
        /// </summary>
        internal void rbsplinu()
        {
            int np = ControlPointCount;
            int p = bDegre + 1;

            int p1 = 500;

            double u;
            int nbasis = np + 1;
            double[] basis = new double[nbasis];
            int t = np + p;

            int i;
            for (i = 0; i < nbasis; i++)
            {
                basis[i] = 0.0;
            }

            knotu();

            // With knots 0,1,2,... the curve is defined from knot p - 1 to knot np. Example: np =
            // 5 and degree 2 (p = 3) make u run from 2 to 5 in steps of 3/499.
            u = p-1;
            double incr = (np - (p-1)) / (double) (p1 - 1); // compute vertex spacing based on knot vector

            CAD_PNT3D pbase = new CAD_PNT3D();

            for (int j = 0; j < p1; j++)
            {
                if (knots[t - 1] - u < 0.000005f)
                    u = knots[t - 1];

                // compute blending functions
                rbasis(u, ref basis);

                // multiply and sum
                pbase.PntReset();
                EntityVERTEX vertex = new EntityVERTEX(pbase);
                for (i = 0; i < np; i++)
                {
                    pbase = ((EntityVERTEX)ControlPoints[i]).entity;
                    vertex.entity.x = vertex.entity.x + basis[i] * pbase.x;
                    vertex.entity.y = vertex.entity.y + basis[i] * pbase.y;
                    vertex.entity.z = vertex.entity.z + basis[i] * pbase.z;
                }
                entityVertex.Add(vertex);
                u = u + incr;
            }
        }

        /// <summary>
        /// Fills r with the np basis values at parameter t by the Cox–de Boor recursion over the
        /// current knots. ControlPointCount, bDegre and knots must already agree: knots needs np +
        /// degree + 1 entries.
        /// </summary>
        private void rbasis(double t, ref double[] r)
        {
            int np = ControlPointCount;
            int p = bDegre + 1;

            int i;
            int k;
            double tmp;
            double sum;

            int nplusc = np + p;


            // temp holds one value per knot interval and is overwritten in place, order by order.
            double[] temp = new double[nplusc];

            // calculate the first order basis functions n[i][1]
            for (i = 0; i < nplusc - 1; i++)
            {
                // Order-1 functions are 1 only on the half-open interval that contains t. Example:
                // knots 0,0,0,1,2,2,2 and t = 0.5 set only temp[2].
                temp[i] = t >= knots[i] && t < knots[i + 1] ? 1 : 0;
            }


            // calculate the higher order basis functions

            for (k = 2; k <= p; k++)
            {
                for (i = 0; i < nplusc - k; i++)
                {
                    // A term is skipped when its lower-order value is zero; a nonzero value means
                    // its knot span is not empty, so the division never meets the 0/0 that
                    // repeated knots would produce.
                    double term1 = temp[i] != 0.0 ? ((t - knots[i]) * temp[i]) / (knots[i + k - 1] - knots[i]) : 0;
                    double term2 = temp[i + 1] != 0.0 ? ((knots[i + k] - t) * temp[i + 1]) / (knots[i + k] - knots[i + 1])
                      : 0;
                    temp[i] = term1 + term2;
                }
            }

            // At the last knot every half-open interval misses t and all values are zero, so the
            // last basis function is set to 1 to return the final control point.
            if (t == knots[nplusc - 1])
            {
                temp[np - 1] = 1;
            }

            // pick up last point of the basis function

            if (Rational)
            {
                // calculate sum for denominator of rational basis functions
                sum = 0.0;
                // Rational case: r[i] = w[i]·N[i] divided by the sum of all w·N, with every weight
                // 1 when Weights is null; if that sum is 0 every r is 0.
                for (i = 0; i < np; i++)
                {
                    if (Weights == null)
                        sum = sum + temp[i] * 1.0;
                    else
                        sum = sum + temp[i] * Weights[i];
                }

                for (i = 0; i < np; ++i)
                {
                    if (sum != 0.0)
                    {
                        if (Weights == null)
                            tmp = temp[i] / sum;
                        else
                            tmp = temp[i] * Weights[i] / sum;
                        r[i] = tmp;
                    }
                    else r[i] = 0.0;
                }
            }
            else
            {
                // Without the Rational bit the values are scaled by the weights but not divided by
                // their sum; AllocateWeight fills weights with 1.0, so unset weights leave the
                // plain basis.
                for (i = 0; i < np; ++i)
                {
                    if (Weights == null)
                        r[i] = temp[i] * 1.0;
                    else
                        r[i] = temp[i] * Weights[i];
                }
            }
        }

        /// <summary>
        /// Builds an open uniform knot vector: p equal knots at 0, unit steps, then p equal knots
        /// at the end. Example: 4 control points, degree 2 (p = 3, 7 knots) gives 0,0,0,1,2,2,2.
        /// </summary>
        private void knot()
        {
            int n = ControlPointCount;
            double[] x;
            int i;
            int p = bDegre + 1;
            int nplusc = n + p;
            int nplus1 = n + 1;


            x = new double[nplusc];
            x[0] = 0.0;

            for (i = 1; i < nplusc; i++)
            {
                // Only indices p through n raise the value, which keeps the first p and the last p
                // knots equal.
                x[i] = (i > p - 1 && i < nplus1) ? x[i - 1] + 1 : x[i - 1];
            }

            knots = x;
        }

        /// <summary>
        /// Builds the uniform vector 0,1,2,...,n + degree with no repeated end knots, for rbsplinu.
        /// KnotCount is not updated.
        /// </summary>
        private void knotu()
        {
            double[] x;
            int i;
            int n = ControlPointCount;
            int p = bDegre + 1;
            int nplusc;
            nplusc = n + p;



            x = new double[nplusc];
            x[0] = 0.0;
            for (i = 2; i <= nplusc; i++)
            {
                x[i - 1] = i - 1;
            }
            knots = x;
        }

        internal bool Periodic   //b0010
        {
            get { return (flag70 & 0x02) != 0; }
        }

        internal bool Closed  //b0001
        {
            get { return (flag70 & 0x01) != 0; }
        }

        /// <summary>
        /// rbasis checks this to choose the normalized weighted basis.
        /// </summary>
        internal bool Rational  //b0100
        {
            get { return (flag70 & 0x04) != 0; }
        }

        /// <summary>
        /// Fit points take precedence when any exist, and then at least 3 are required. Otherwise
        /// degree d needs at least d + 1 control points; degree 3 with 3 control points is invalid.
        /// </summary>
        internal bool IsValid
        {
            get
            {
                if (bDegre < 1) return false;

                if (fitpnts != null && fitpnts.Count > 0)
                {
                    if (fitpnts.Count < 3) return false;
                }
                else
                {
                    if (ControlPoints == null || ControlPoints.Count < (bDegre + 1)) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Starts with empty point lists, listUse unresolved (-1) and all three tolerances at 1e-7.
        /// </summary>
        public EntitySPLINE(string nLayer, short nFaccia)
        {

            vect = new CAD_VECT(0.0, 0.0, 1.0);

            listUse = -1;

            FitTolerance = 0.0000001;
            ControlTolerance = 0.0000001;
            KnotTolerance = 0.0000001;

            ScriviLayer(nLayer);

            short N;
            // Face numbers outside 1..6 fall back to 1.
            if ((nFaccia > 0) && (nFaccia <= 6))
                N = nFaccia;
            else
                N = 1;

            numFaccia = N;

            //control points
            ControlPoints = new List<Entity>();
            //fit points
            fitpnts = new List<Entity>();
            entityVertex = new List<Entity>();
        }

        ~EntitySPLINE()
        {
            if (fitpnts != null) fitpnts.Clear();
            fitpnts = null;
            if (ControlPoints != null) ControlPoints.Clear();
            ControlPoints = null;
            if (entityVertex != null) entityVertex.Clear();
            entityVertex = null;
            knots = null;
            Weights = null;
        }

        /// <summary>
        /// Empties the three point lists but keeps ControlPointCount, nrfitpnts, listUse, knots and
        /// weights, so ModoUse keeps reporting the old mode.
        /// </summary>
        internal override void Clear()
        {
            if (ControlPoints != null) ControlPoints.Clear();
            if (fitpnts != null) fitpnts.Clear();
            if (entityVertex != null) entityVertex.Clear();
        }

        /// <summary>
        /// Resolves which list the spline is read from and caches it in listUse; once non-negative
        /// it is never recomputed, so later list changes do not change the mode. Sampled vertices
        /// win, then control points (degree 2 or more, counted by ControlPointCount), then fit
        /// points (counted by nrfitpnts). A -1 result is tried again on the next call.
        /// </summary>
        internal int ModoUse
        {
            get
            {
                if (listUse >= 0)
                    return listUse;

                if (entityVertex != null && entityVertex.Count > 0)
                    listUse = 2;
                else if (ControlPointCount > 0 && bDegre > 1)
                    listUse = 0;
                else if (nrfitpnts > 0)
                    listUse = 1;
                else
                    listUse = -1;
                return listUse;
            }
        }

        /// <summary>
        /// Thins the sampled vertices in two passes and returns how many were removed; nothing
        /// happens unless the mode is 2 and at least 5 vertices exist.
        /// </summary>
        internal int Reduce(double lenMin, double angMin, ref CommonSet obj)
        {
            if (ModoUse != 2) return 0;
            if (entityVertex.Count < 5) return 0;

            int ze = 0;

            double angle = 0.0;

            Entity tent = null;

            CAD_LINE3D line1 = new CAD_LINE3D(); ;
            CAD_LINE3D line2 = new CAD_LINE3D(); ;
            CAD_VECT vct1 = new CAD_VECT();
            CAD_VECT vct2 = new CAD_VECT();

            // First pass: for each run of three vertices the middle one is dropped when the two
            // segment directions differ by less than angMin. The bound is re-read each time, so
            // the loop follows the shrinking list.
            for (int i = 2; i < entityVertex.Count - 1; i++)
            {
                tent = entityVertex[i];
                line2.p2 = ((EntityVERTEX)tent).entity;
                tent = entityVertex[i - 1];
                line1.p2 = line2.p1 = ((EntityVERTEX)tent).entity;
                tent = entityVertex[i - 2];
                line1.p1 = ((EntityVERTEX)tent).entity;

                vct1.VectCosLin(line1);
                vct2.VectCosLin(line2);
                GeoMath.GeoAngleTwoVect(CAD_ANGLE.cad_ang_minor, vct1, vct2, ref angle);
                if (angle < angMin)
                {
                    ze++;
                    entityVertex.RemoveAt(i - 1);
                }
            }
            // Too few vertices remain for the length pass.
            if (entityVertex.Count < 4) return ze;
            
            // lslar sums the lengths of segments already merged away, so each test measures the
            // run from the last kept vertex.
            double lslar = 0.0;
            double npunt = 0.0;
            line1.p1 = line1.p2 = ((EntityVERTEX)entityVertex[0]).entity;
            int zTot = entityVertex.Count - 1;
            // i stays between 1 and zTot - 1, so the first and last vertices are never removed
            // here.
            for (int i = 1; i < zTot; i++)
            {
                if (i >= zTot) break;
                line1.p2 = ((EntityVERTEX)entityVertex[i]).entity;
                line2.p1 = line1.p2;
                line2.p2 = ((EntityVERTEX)entityVertex[i + 1]).entity;
                npunt = GeoMath.GeoDistancePntToPnt(CAD_PLANE.cad_pl_chg, line1.p1, line1.p2);
                vct1.VectCosLin(line1);
                vct2.VectCosLin(line2);
                GeoMath.GeoAngleTwoVect(CAD_ANGLE.cad_ang_minor, vct1, vct2, ref angle);
                // A vertex goes when the run since the last kept vertex is shorter than lenMin and
                // nearly straight (angle under 1.0), or shorter than half of lenMin at any angle.
                // Example: lenMin 2 removes a vertex 0.8 away regardless of angle, one 1.5 away
                // only if nearly straight.
                if ((angle < 1.0 && (npunt + lslar) < lenMin) ||
                      (npunt + lslar) < lenMin * 0.5)
                {
                    ze++;
                    entityVertex.RemoveAt(i);
                    lslar = lslar + npunt;
                    // Steps back so the vertex that moved into slot i is tested next; zTot follows
                    // the new last index.
                    i--;
                    zTot--;
                    if (zTot < 4) break;
                }
                else lslar = 0.0;
                // After a removal p1 becomes the removed vertex, so the next npunt is measured
                // from it and added to lslar.
                line1.p1 = line1.p2;
            }
            return ze;
        }

        /// <summary>
        /// Resets ControlPoints to dimension default-constructed vertices for SettaControl to fill.
        /// ControlPointCount is set only on success; for dimension 0 or less, or on failure, it
        /// stays 0 and the list is empty.
        /// </summary>
        internal bool AllocateControl(int dimension)
        {
            ControlPointCount = 0;
            try
            {
                if (ControlPoints != null)
                    ControlPoints.Clear();
                else
                    ControlPoints = new List<Entity>();

            }
            catch (Exception)
            { return false; }
            if (dimension <= 0) return true;
            if (ControlPoints == null) return false;
            try
            {
                for (int i = 0; i < dimension; i++)
                {
                    ControlPoints.Add(new EntityVERTEX(new CAD_PNT3D()));
                }

            }
            catch (Exception)
            {
                if (ControlPoints != null) ControlPoints.Clear();
                return false;
            }
            ControlPointCount = dimension;
            return true;

        }

        /// <summary>
        /// Same pattern as AllocateControl for fit points and nrfitpnts, the count ModoUse uses to
        /// detect fit-point mode.
        /// </summary>
        internal bool AllocateFit(int dimension)
        {
            nrfitpnts = 0;
            try
            {
                if (fitpnts != null) fitpnts.Clear();
                else
                    fitpnts = new List<Entity>();
            }
            catch (Exception)
            { return false; }
            if (dimension <= 0) return true;
            if (fitpnts == null) return false;
            try
            {
                for (int i = 0; i < dimension; i++)
                {
                    fitpnts.Add(new EntityVERTEX(new CAD_PNT3D()));
                }
            }
            catch (Exception)
            {
                if (fitpnts != null) fitpnts.Clear();
                return false;
            }

            nrfitpnts = dimension;
            return true;
        }

        /// <summary>
        /// Creates a zeroed knot array and sets KnotCount; a size of 0 or less leaves knots null
        /// and KnotCount 0, which makes Rbspline build its own knots.
        /// </summary>
        internal bool AllocateKnot(int dimension)
        {
            KnotCount = 0;
            if (dimension <= 0)
            {
                knots = null;
                return true;
            }
            try
            {
                knots = new double[dimension];
            }
            catch (Exception)
            { knots = null; }
            if (knots == null || knots.GetLength(0) != dimension)
            {
                knots = null;
                return false;
            }
            int i = 0;
            while (i < dimension)
            {
                knots[i++] = 0.0;
            }
            KnotCount = dimension;
            return true;
        }

        /// <summary>
        /// Creates the weights filled with 1.0, so untouched weights are neutral in rbasis; a size
        /// of 0 or less sets Weights to null.
        /// </summary>
        internal bool AllocateWeight(int dimension)
        {
            if (dimension <= 0)
            {
                Weights = null;
                return true;
            }

            try
            {
                Weights = new double[dimension];
            }
            catch (Exception)
            { Weights = null; }
            if (Weights == null || Weights.GetLength(0) != dimension)
            {
                Weights = null;
                return false;
            }

            int i = 0;
            while (i < dimension)
            {
                Weights[i++] = 1.0;
            }
            return true;
        }

        /// <summary>
        /// Sets one coordinate of a preallocated control point: axis 0, 1, 2 are x, y, z. Any other
        /// axis changes nothing but still returns true; an index outside the list returns false.
        /// </summary>
        internal bool SettaControl(int npos, int naxe, double dvalue)
        {
            if (ControlPoints == null || npos < 0 || ControlPoints.Count <= npos) return false;
            EntityVERTEX ent = (EntityVERTEX)ControlPoints[npos];
            if (naxe == 0)
                ent.entity.x = dvalue;
            else if (naxe == 1)
                ent.entity.y = dvalue;
            else if (naxe == 2)
                ent.entity.z = dvalue;
            return true;
        }

        /// <summary>
        /// Same as SettaControl, for fit points.
        /// </summary>
        internal bool SettaFit(int npos, int naxe, double dvalue)
        {
            if (fitpnts == null || npos < 0 || fitpnts.Count <= npos) return false;
            EntityVERTEX ent = (EntityVERTEX)fitpnts[npos];
            if (naxe == 0)
                ent.entity.x = dvalue;
            else if (naxe == 1)
                ent.entity.y = dvalue;
            else if (naxe == 2)
                ent.entity.z = dvalue;
            return true;
        }

        /// <summary>
        /// The first write at index 0 allocates weights sized by ControlPointCount, so
        /// AllocateControl must run first; with a count of 0 Weights stays null and the call
        /// returns false.
        /// </summary>
        internal bool SettaWeight(int npos, double dvalue)
        {
            if (Weights == null && npos == 0)
                AllocateWeight(ControlPointCount);

            if (Weights == null || npos < 0 || Weights.GetLength(0) <= npos) return false;
            Weights[npos] = dvalue;
            return true;
        }

        /// <summary>
        /// Writes into the array made by AllocateKnot; without it every call returns false.
        /// </summary>
        internal bool SettaKnot(int npos, double dvalue)
        {
            if (knots == null || npos < 0 || knots.GetLength(0) <= npos) return false;
            knots[npos] = dvalue;
            return true;
        }

        /// <summary>
        /// Returns the first point of the list named by listUse: sampled vertices for 2, fit points
        /// for 1, control points otherwise, including an unresolved -1. An empty list leaves pnt as
        /// reset by PntReset.
        /// </summary>
        internal override void PuntoIni(ref CAD_PNT3D pnt)
        {
            pnt.PntReset();
            if (listUse == 2)
            {
                if (entityVertex == null || entityVertex.Count == 0) return;
                pnt = ((EntityVERTEX)entityVertex[0]).entity;
                return;
            }
            if (listUse == 1)
            {
                if (fitpnts == null || fitpnts.Count == 0) return;
                pnt = ((EntityVERTEX)fitpnts[0]).entity;
                return;
            }
            if (ControlPoints == null || ControlPoints.Count == 0) return;
            pnt = ((EntityVERTEX)ControlPoints[0]).entity;
        }

        /// <summary>
        /// Mirror of PuntoIni for the last point of the same list.
        /// </summary>
        internal override void PuntoEnd(ref CAD_PNT3D pnt)
        {
            pnt.PntReset();
            if (listUse == 2)
            {
                if (entityVertex == null || entityVertex.Count == 0) return;
                int i = entityVertex.Count - 1;
                pnt = ((EntityVERTEX)entityVertex[i]).entity;
                return;
            }

            if (listUse == 1)
            {
                if (fitpnts == null || fitpnts.Count == 0) return;
                int i = fitpnts.Count - 1;
                pnt = ((EntityVERTEX)fitpnts[i]).entity;
                return;
            }
            if (ControlPoints == null || ControlPoints.Count == 0) return;
            int n = ControlPoints.Count - 1;
            pnt = ((EntityVERTEX)ControlPoints[n]).entity;
        }

        /// <summary>
        /// Calling ModoUse first resolves listUse, which PuntoIni and PuntoEnd rely on. The curve
        /// counts as closed when start and end lie within qEps of each other, measured by
        /// GeoDistancePntToPnt on plane pl.
        /// </summary>
        internal bool IsClosed(double qEps, CAD_PLANE pl = CAD_PLANE.cad_pl_chg, bool bExt = false)
        {
            if (ModoUse < 0) return false;

            CAD_PNT3D pnt1 = new CAD_PNT3D();
            CAD_PNT3D pnt2 = new CAD_PNT3D();

            PuntoIni(ref pnt1);
            PuntoEnd(ref pnt2);
            double qdelta = GeoMath.GeoDistancePntToPnt(pl, pnt1, pnt2);
            if (bExt && (qdelta > qEps))
                return false;

            if (qdelta > qEps) return false;
            return true;
        }

        /// <summary>
        /// Only closed curves are reoriented. sr is compared with 0 when Area is positive and with
        /// 1 otherwise; on a mismatch the active list is reversed with Inverte.
        /// </summary>
        internal bool Direction(short sr, double qEps, ref CommonSet obj)
        {
            if (IsClosed(qEps) == false) return false;
            double qArea = Area(ref obj);
            short sp = qArea > 0 ? (short)0 : (short)1;

            if (sp != sr) Inverte();
            return true;
        }

        internal bool Validate(double dAng, double dLength, double qEps, ref CommonSet obj)
        {
            bool bret;

            bret = IsClosed(qEps);
            return false;
        }


        /// <summary>
        /// Reverses the active list in place; nothing happens when the mode is unresolved or the
        /// list is empty.
        /// </summary>
        internal override void Inverte()
        {
            int b = ModoUse;

            if (b < 0) return;

            int i = 0;
            if (b == 0)
            {
                i = ControlPoints.Count;
            }
            else if (b == 1)
            {
                i = fitpnts.Count;
            }
            else if (b == 2)
            {
                i = entityVertex.Count;
            }
            if (i == 0)
            {
                return;
            }
            if (b == 0)
            {
                ControlPoints.Reverse();
                return;
            }
            if (b == 1)
            {
                fitpnts.Reverse();
                return;
            }
            if (b == 2)
            {
                entityVertex.Reverse();
            }
        }

        /// <summary>
        /// Builds a table of nEnt + 1 rows by 5 columns from the active list; each row holds the
        /// constant 10, then x, y and two zeros, and z is not written. The first entry writes both
        /// its start and end point, each later entry only its end point, so 3 points give 4 rows.
        /// </summary>
        internal override bool CompileMat(ref double[,] varLines)
        {
            int i = ModoUse;
            if (i < 0) return false;

            int nEnt = 0;
            if (i == 0)
            {
                nEnt = ControlPoints.Count;
            }
            else if (i == 1)
            {
                nEnt = fitpnts.Count;
            }
            else if (i == 2)
            {
                nEnt = entityVertex.Count;
            }
            if (nEnt == 0)
            {
                return false;
            }
            nEnt += 1;
            int num = 5;
            varLines = new double[nEnt, num];
            if (varLines == null || varLines.Rank != 2)
            {
                return false;
            }
            int N;

            N = varLines.GetLength(0);
            if (N != nEnt)
            {
                return false;
            }
            N = varLines.GetLength(1);
            if (N != num)
            {
                return false;
            };

            CAD_PNT3D pnt = new CAD_PNT3D();
            short sorig = 10;

            bool b = true;
            int posit = 0;
            Entity ent = null;
            for (int n = 0; n < nEnt - 1; n++)
            {
                if (i == 0)
                {
                    ent = (Entity)ControlPoints[n];
                }
                else if (i == 1)
                {
                    ent = (Entity)fitpnts[n];
                }
                else if (i == 2)
                {
                    ent = (Entity)entityVertex[n];
                }

                if (b)
                {
                    ent.PuntoIni(ref pnt);

                    varLines[posit, 0] = sorig;
                    varLines[posit, 1] = pnt.x;
                    varLines[posit, 2] = pnt.y;
                    varLines[posit, 3] = 0;
                    varLines[posit++, 4] = 0;
                    b = false;
                }

                ent.PuntoEnd(ref pnt);

                varLines[posit, 0] = sorig;
                varLines[posit, 1] = pnt.x;
                varLines[posit, 2] = pnt.y;
                varLines[posit, 3] = 0;
                varLines[posit++, 4] = 0;
            }

            return true;
        }

        /// <summary>
        /// Signed area from summing x1·y0 − y1·x0 over consecutive points after converting each
        /// through obj.QuoteIngToUsc with numFaccia. The ring is not closed automatically, so the
        /// last point must repeat the first. The sign is opposite to the usual shoelace form:
        /// (0,0),(1,0),(1,1),(0,1),(0,0) gives −1. An unresolved mode returns 0.
        /// </summary>
        internal double Area(ref CommonSet obj)
        {
            double dummy = 0.0;
            int m = ModoUse;
            if (m < 0) return dummy;
            int nven = 0;

            CAD_PNT3D pntM = new CAD_PNT3D();
            CAD_PNT3D pnt0 = new CAD_PNT3D();
            CAD_PNT3D pnt1 = new CAD_PNT3D();

            if (m == 0)
            {
                nven = ControlPoints.Count;
            }
            else if (m == 1)
            {
                nven = fitpnts.Count;
            }
            else if (m == 2)
            {
                nven = entityVertex.Count;
            }
            Entity ent = null;
            for (int i = 0; i < nven; i++)
            {
                if (m == 0)
                {
                    ent = (Entity)ControlPoints[i];
                }
                else if (m == 1)
                {
                    ent = (Entity)fitpnts[i];
                }
                else if (m == 2)
                {
                    ent = (Entity)entityVertex[i];
                }

                if (i == 0)
                {
                    ent.PuntoIni(ref pnt0);
                    obj.QuoteIngToUsc(pntM, numFaccia, ref pnt0);
                }
                else
                {
                    ent.PuntoEnd(ref pnt1);
                    obj.QuoteIngToUsc(pntM, numFaccia, ref pnt1);
                    dummy += pnt1.x * pnt0.y - pnt1.y * pnt0.x;
                    pnt0 = pnt1;
                }
            }

            dummy *= 0.5;
            return dummy;
        }

        /// <summary>
        /// Union of the rectangles of every entry in the active list, the first entry setting the
        /// start; an unresolved mode or empty list returns a default CAD_RECT3D.
        /// </summary>
        internal override CAD_RECT3D EntityToRect()
        {
            CAD_RECT3D rect = new CAD_RECT3D();
            int m = ModoUse;
            if (m < 0) return rect;
            int nven = 0;

            if (m == 0)
            {
                nven = ControlPoints.Count;
            }
            else if (m == 1)
            {
                nven = fitpnts.Count;
            }
            else if (m == 2)
            {
                nven = entityVertex.Count;
            }
            bool bfirst = true;
            Entity ent = null;
            for (int n = 0; n < nven; n++)
            {
                if (m == 0)
                {
                    ent = (Entity)ControlPoints[n];
                }
                else if (m == 1)
                {
                    ent = (Entity)fitpnts[n];
                }
                else if (m == 2)
                {
                    ent = (Entity)entityVertex[n];
                }

                if (bfirst)
                {
                    rect = ent.EntityToRect();
                }
                else
                {
                    rect.RectAdd(ent.EntityToRect());
                }
                bfirst = false;
            }

            return rect;
        }

        /// <summary>
        /// A polyline needs at least two points in the active list.
        /// </summary>
        internal bool IsValidToPoli
        {
            get
            {
                int nmin = 0;
                if (ModoUse == 0 && ControlPoints != null)
                {
                    nmin = ControlPoints.Count;
                }
                else if (ModoUse == 1 && fitpnts != null)
                {
                    nmin = fitpnts.Count;
                }
                else if (ModoUse == 2 && entityVertex != null)
                {
                    nmin = entityVertex.Count;
                }

                return (nmin >= 2);
            }
        }

        /// <summary>
        /// Converts the active list into an EntityPOLI with this spline's layer, face, normal,
        /// elevation and thickness. With listVertex the polyline gets the entries themselves as
        /// vertices; otherwise one EntityLINE per pair of neighbouring points, so n points make n −
        /// 1 lines. removePoints then empties this spline's lists through Clear.
        /// </summary>
        internal EntityPOLI EntityToPoli(bool listVertex, bool removePoints)
        {
            if (!IsValidToPoli) return null;

            int nEnd = 0;
            if (ModoUse == 0)
            {
                nEnd = ControlPoints.Count;
            }
            else if (ModoUse == 1)
            {
                nEnd = fitpnts.Count;
            }
            else if (ModoUse == 2)
            {
                nEnd = entityVertex.Count;
            }

            EntityPOLI ent = new EntityPOLI(this.nameLayer, this.numFaccia);
            ent.LayerPiece = this.LayerPiece;
            ent.vect = this.vect;
            ent.elevation = this.elevation;
            ent.thickness = this.thickness;

            if (listVertex)
            {
                if (ModoUse == 0)    //solo se non ci sono fit point
                {
                    // The polyline and this spline share the same vertex objects; Clear only
                    // empties this spline's lists.
                    ent.entityVertex.AddRange(ControlPoints);
                }
                else if (ModoUse == 1)
                {
                    ent.entityVertex.AddRange(fitpnts);
                }
                else if (ModoUse == 2)
                {
                    ent.entityVertex.AddRange(entityVertex);
                }

                if (removePoints) Clear();
                return ent;
            }

            CAD_LINE3D line = new CAD_LINE3D();
            Entity ent1 = null;

            for (int i = 0; i < nEnd; i++)
            {
                if (ModoUse == 0)    //solo se non ci sono fit point
                {
                    ent1 = ControlPoints[i];
                }
                else if (ModoUse == 1)
                {
                    ent1 = fitpnts[i];
                }
                else if (ModoUse == 2)
                {
                    ent1 = entityVertex[i];
                }

                if (i == 0)
                {
                    // The first point only seeds the line, with both ends on it.
                    line.LineSet(((EntityVERTEX)ent1).entity, ((EntityVERTEX)ent1).entity);
                }
                else
                {
                    line.p1 = line.p2;
                    line.p2 = ((EntityVERTEX)ent1).entity;
                    ent.AddElement(new EntityLINE(line, this.nameLayer, numFaccia));
                }
            }
            if (removePoints) Clear();
            return ent;
        }

        /// <summary>
        /// Text summary of thickness, elevation, size of the active list, degree, and start and end
        /// points, numbers formatted with 4 decimals and '.', labels taken from StringLookup.
        /// Calling ModoUse here can resolve and cache listUse as a side effect.
        /// </summary>
        internal override string ToString()
        {
            string bu;
            bu = StringLookup.GetString(1898)+base.ToString();
            bu += StringLookup.GetString(1916) + CadType.FormattaQuota(thickness,(Int16)4, '.');
            bu += StringLookup.GetString(1942) + CadType.FormattaQuota(elevation, (Int16)4, '.');
            bu += StringLookup.GetString(1280);

            if (ModoUse == 0 && ControlPoints != null)
            {
                bu = bu + StringLookup.GetString(1970) + ControlPoints.Count + StringLookup.GetString(1280);
            }
            else if (ModoUse == 1 && fitpnts != null)
            {
                bu = bu + StringLookup.GetString(1996) + fitpnts.Count + StringLookup.GetString(1280);
            }
            else if (ModoUse == 2 && entityVertex != null)
            {
                bu = bu + StringLookup.GetString(2020) + entityVertex.Count + StringLookup.GetString(1280);
            }
            bu = bu + StringLookup.GetString(2054) + bDegre.ToString();

            CAD_PNT3D pnt = new CAD_PNT3D();
            PuntoIni(ref pnt);
            bu = bu + StringLookup.GetString(2068) + CadType.FormattaQuota(pnt.x, (Int16)4, '.') + StringLookup.GetString(1280) +
                CadType.FormattaQuota(pnt.y, (Int16)4, '.') + StringLookup.GetString(1280) +
                CadType.FormattaQuota(pnt.z, (Int16)4, '.') + StringLookup.GetString(2082);

            PuntoEnd(ref pnt);
            bu = bu + CadType.FormattaQuota(pnt.x, (Int16)4, '.') + StringLookup.GetString(1280) +
                CadType.FormattaQuota(pnt.y, (Int16)4, '.') + StringLookup.GetString(1280) +
                CadType.FormattaQuota(pnt.z, (Int16)4, '.') + StringLookup.GetString(1506);
            return bu;
        }
    }
}
