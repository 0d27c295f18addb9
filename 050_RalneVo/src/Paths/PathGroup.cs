/*
 * Keeps the path data of one optimization as one PathSegment per segment of the machine profile,
 * in the profile's order. ApplyResults copies results from SheetPlacer objects into the segments
 * by position, and CountPoints adds up the tool entries of every point in every segment. Clone
 * rebuilds the group from the same profile and job, then puts a deep copy of each segment in place
 * of the fresh ones.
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
using Segments;
using PanelLayout;

namespace Paths
{
    /// <summary>
    /// Global ottimizzazione
    /// </summary>
    internal class PathGroup
    {
        private OptimizationJob tCadOpti;
        private MachineProfile tGeosDb;
        private List<PathSegment> tProcesses;

        private int nStructVersion;
        private int _nEndGroup;

        internal PathGroup(MachineProfile geoDb, OptimizationJob cadOpti, int structVersion)
        {
            tGeosDb = geoDb;
            tCadOpti = cadOpti;
            nStructVersion = structVersion;

            tProcesses = new List<PathSegment>();

            // Segment i of the group matches segment i of the profile, and both ApplyResults and
            // Clone depend on that match.
            for (int i = 0; i < tGeosDb.GetSegments().Count; i++)
            {
                tProcesses.Add(new PathSegment(geoDb, cadOpti, i));
            }
        }

        internal List<PathSegment> GetSegments()
        {
            return tProcesses;
        }

        internal int CountPoints()
        {
            int nExec = 0;
            foreach (PathSegment oTP in tProcesses)
            {
                nExec += oTP.CountTools();
            }
            return nExec;
        }

        internal int GetIndex()
        {
            return nStructVersion;
        }

        internal int GetStep()
        {
            return _nEndGroup;
        }

        /// <summary>
        /// oprogramClass needs at least one placer per segment: placer i goes to segment i, and any
        /// extra placers are ignored.
        /// </summary>
        internal void ApplyResults(List<SheetPlacer> oprogramClass, int nEndGroup)
        {
            _nEndGroup = nEndGroup;

            for (int i = 0; i < tProcesses.Count; i++)
            {
                tProcesses[i].Apply(oprogramClass[i]);
            }
        }

        internal PathGroup Clone()
        {
            PathGroup oNewProgram = new PathGroup(tGeosDb, tCadOpti, nStructVersion);
            oNewProgram._nEndGroup = _nEndGroup;

            // The constructor call above takes its segment count from the profile as it is now, so
            // the profile must still have as many segments as this group.
            for (int i = 0; i < tProcesses.Count; i++)
            {
                PathSegment oNewTP = tProcesses[i].Clone();
                oNewProgram.tProcesses[i] = oNewTP;
            }

            return oNewProgram;
        }
    }
}
