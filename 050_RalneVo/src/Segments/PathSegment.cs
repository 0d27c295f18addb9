/*
 * Stores one segment of a path: one PathPoint for each item of the profile segment it was built
 * for, plus two values taken from a SheetPlacer. Apply stores the placer's chosen key and lead X,
 * then passes the placer, with each point's index, to that point. Clone builds a fresh segment for
 * the same entity number and replaces its points with deep copies of the original's points.
 */
using System.Collections.Generic;
using System.Windows.Forms;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
using RalneVo.CadGeos.v2;
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.ClassLibraries;
using App.Optimization;
using Machining;
using Points;
using PanelLayout;

namespace Segments
{
    /// <summary>
    /// Percorso
    /// </summary>
    internal class PathSegment
    {
        private OptimizationJob tCadOpti;
        private MachineProfile tGeosDb;
        private List<PathPoint> tOptiPoints;

        private int nEntNumber; // indice dell'entità nella lista del profilo
        private int nDirection;

        internal PathSegment(MachineProfile geoDb, OptimizationJob cadOpti, int number)
        {
            tGeosDb = geoDb;
            tCadOpti = cadOpti;
            nEntNumber = number;
            tOptiPoints = new List<PathPoint>();

            // The number of points is fixed here from the profile. Apply passes index i to point
            // i, so the placer must supply at least that many points and groups.
            for (short i = (short)0; 
                i < geoDb.GetSegments()[number].Items().Count; i++)
            {
                tOptiPoints.Add(new PathPoint());
            }
        }

        internal int GetDuration()
        {
            // Returns the chosen key stored by Apply, or 0 if Apply has not run yet.
            return nDirection;
        }

        internal double GetLength()
        {
            // Returns the lead X stored by Apply, or 0 if Apply has not run yet.
            return _dEZHeight;
        }

        internal int CountTools()
        {
            int nCount = 0;
            foreach (PathPoint oPoint in tOptiPoints)
            {
                nCount += oPoint.GetTools().Count;
            }
            return nCount;
        }

        internal List<PathPoint> GetPoints()
        {
            return tOptiPoints;
        }

        internal void Apply(SheetPlacer placer)
        {
            // Both values are stored before the points are filled and are copied by Clone, so a
            // clone keeps them.
            nDirection = placer.GetChosenKey();
            _dEZHeight = placer.GetLeadX();

            for (int i = 0; i < GetPoints().Count; i++)
            {
                GetPoints()[i].ApplyResult(placer, i);
            }
        }

        internal PathSegment Clone()
        {
            PathSegment oNewOTP = new PathSegment(tGeosDb, tCadOpti, nEntNumber);

            oNewOTP.nDirection = nDirection;
            oNewOTP._dEZHeight = _dEZHeight;

            for (int i = 0; i < tOptiPoints.Count; i++)
            {
                PathPoint oNewOPC = tOptiPoints[i].Clone();
                // This works only while the profile segment still has as many items as when the
                // original was built, since the constructor call above rebuilds the list from the
                // profile.
                oNewOTP.tOptiPoints[i] = oNewOPC;
            }

            return oNewOTP;
        }

        #region Campi di appoggio

        private double _dEZHeight;
        #endregion
    }
}
