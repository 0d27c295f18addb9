/*
 * Computes, for one pair of shapes named by a key, the region where shape B may be placed relative
 * to shape A: inside a bin outline (inside mode) or against another part (outside mode), by
 * Minkowski differences and clipper Boolean operations. Initialize must run before StartThread,
 * which either starts a dedicated worker thread or calls ResolNfpPair directly. ResolNfpPair finds
 * both shapes in the shared project data, rotates them, builds the result in _NFPsolution and
 * always ends through Terminate, which sets StateClosed and LastError. Callers can poll TimeStop
 * to request an early stop, or use KillTheThread to abort the worker outright.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;
using System.Threading;
using RalneVo.ClassCommon;
using RalneVo.CadSquare;
using static RalneVo.CadSquare.CadMulti;

using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ThreadNfp
    {
        /// <summary>
        /// Threaded mode is only kept when the worker thread object exists; otherwise Initialize
        /// forces it false and the work runs on the caller's thread.
        /// </summary>
        private bool _bModeThreading;
        private bool enTrace;

        /// <summary>
        /// Set by KillTheThread and never cleared in this class, so only the first kill request on
        /// an instance takes effect.
        /// </summary>
        private bool _stopped;

        private ProjectData _mainData;

        // car pas d'héritage du module de la collection
        private int _IDga;
        /// <summary>
        /// In this class these group and id values only appear in trace messages.
        /// </summary>
        private int _Ngroup;

        /// <summary>
        /// Absolute value of the key's _uKey, set in Initialize; used to tag trace output.
        /// </summary>
        internal int _IDkey;
        internal ONE_KEY _key;

        /// <summary>
        /// Null or empty means no placement; Terminate discards any partial list on error, forced
        /// stop or TimeStop.
        /// </summary>
        internal List<List<IntPoint>> _NFPsolution;    // si pas de solution mais pas d'erreur

        /// <summary>
        /// iA and iB index the part or bin descriptor lists, while pA and pB index the polygon
        /// lists. The FindIndex callbacks read pA and pB, so those must be set before iA and iB are
        /// looked up.
        /// </summary>
        private int iA;
        private int iB;
        private int pA;
        private int pB;

        // les pièces avec état initial et rotation de calcul
        private Polygon A;
        /// <summary>
        /// Rotated copies made during a run; Terminate sets both back to null.
        /// </summary>
        private Polygon B;

        /// <summary>
        /// Created once in the constructor. A Thread can only be started once, so threaded mode
        /// supports a single run per instance; a second Start throws and StartThread returns false.
        /// </summary>
        private Thread xz;
        internal Thread ThreadAnalyse
        {
            #region corps
            get { return xz; }
            private set { xz = value; }
            #endregion
        }

        /// <summary>
        /// True only while the worker exists and is still running; synchronous runs never make it
        /// true.
        /// </summary>
        internal bool IsActive
        {
            #region membre get
            get
            {
                if (ThreadAnalyse != null && ThreadAnalyse.IsAlive)
                {
                    return true;
                }
                return false;
            }
            #endregion
        }

        /// <summary>
        /// Returns early when a kill was already requested, the worker is not running, or an abort
        /// is already pending. LastError is set to ERR_RESET before Abort, so the result already
        /// reads as reset when the worker's catch block calls Terminate(false).
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, ControlThread = true)]
        internal void KillTheThread()
        {
            if (_stopped || !IsActive)
            {
                return;
            }
            if (ThreadAnalyse.ThreadState == System.Threading.ThreadState.Aborted
                || ThreadAnalyse.ThreadState == System.Threading.ThreadState.AbortRequested)
            {
                return;
            }
            _stopped = true;
            StateClosed = false;
            LastError = TYPE_ERROR_NEST.ERR_RESET;
            if (_mainData.IsTrace)
            {
                Trace.WriteLine("KillTheThread4 " + _Ngroup.ToString() + " - " + _IDga.ToString() + " - " + _IDkey.ToString(), "c.3.2 multi-part");
            }
            ThreadAnalyse.Abort();
        }

        private bool ya;
        /// <summary>
        /// True only around each geometry call, so observers can tell a heavy computation is
        /// running.
        /// </summary>
        internal bool IsComputing
        {
            #region membre
            get { return ya; }
            private set { ya = value; }
            #endregion
        }

        internal bool IsSolution
        {
            #region membre get
            get { return (_NFPsolution != null && _NFPsolution.Count > 0); }
            #endregion
        }

        /// <summary>
        /// Neither Initialize nor Terminate sets this back to ERR_NONE; it is only set to ERR_RESET
        /// when a run is stopped or aborted.
        /// </summary>
        private TYPE_ERROR_NEST yb;
        internal TYPE_ERROR_NEST LastError
        {
            #region membre
            get { return yb; }
            private set
            {
                yb = value;
            }
            #endregion
        }

        private bool yc;
        /// <summary>
        /// Cooperative stop flag written from outside and polled between steps. It cannot interrupt
        /// a geometry call that is already running; when it is seen, LastError becomes ERR_RESET
        /// and the result is then discarded.
        /// </summary>
        internal bool TimeStop
        {
            #region membre
            get { return yc; }
            set { yc = value; }
            #endregion
        }

        private bool yd;
        /// <summary>
        /// Terminate(true) sets this to true, including every early return with no solution; an
        /// exception leaves it false.
        /// </summary>
        internal bool StateClosed
        {
            #region membre
            get { return yd; }
            private set
            {
                yd = value;
            }
            #endregion
        }

        /// <summary>
        /// The project data is taken by ref but only its reference is stored, so every instance
        /// reads the same shared lists. The worker thread takes the caller's culture.
        /// </summary>
        internal ThreadNfp(ref ProjectData mainData)
        {
            #region corps
            _IDga = -1;
            _Ngroup = -1;

            _IDkey = -1;
            _key = new ONE_KEY();

            iA = -1;
            iB = -1;
            pA = -1;
            pB = -1;

            _mainData = mainData;
            ThreadAnalyse = new Thread(new ThreadStart(ResolNfpPair));
            if (ThreadAnalyse != null)
            {
                ThreadAnalyse.Name = "AnalyseNFP";
                ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            }
            #endregion

        }
        /// <summary>
        /// Drops the references to the thread and the result so they can be collected.
        /// </summary>
        ~ThreadNfp()
        {
            #region corps
            ThreadAnalyse = null;
            _NFPsolution = null;
            #endregion
        }

        /// <summary>
        /// Copies the key, so later changes to the caller's key do not affect this run, and clears
        /// the previous result. It always returns true.
        /// </summary>
        internal bool Initialize(bool bModeThreading, int Ngroup, int IDga, ONE_KEY key, bool bTrace = false)
        {
            #region corps
            _bModeThreading = (ThreadAnalyse != null ? bModeThreading : false);
            enTrace = bTrace;

            _Ngroup = Ngroup;
            _IDga = IDga;
            _key = new ONE_KEY(key);
            _IDkey = Math.Abs(_key._uKey);
            _NFPsolution = null;
            IsComputing = false;
            StateClosed = false;
            return true;
            #endregion
        }

        /// <summary>
        /// Ends every run. When an error is recorded or the run did not close normally, the result
        /// is dropped, and ERR_NONE is replaced by ERR_RESET so a failed run never reports success.
        /// For example, Terminate(true) after TimeStop keeps StateClosed true but leaves no
        /// solution.
        /// </summary>
        private void Terminate(bool _ok)
        {
            #region corps
            A = null;
            B = null;

            StateClosed = _ok;
            if (LastError != TYPE_ERROR_NEST.ERR_NONE || StateClosed == false)
            {
                // si erreur ou arrêt forcé de thread
                //
                if (_NFPsolution != null)
                {
                    _NFPsolution.Clear();
                    _NFPsolution = null;
                }
                if (LastError == TYPE_ERROR_NEST.ERR_NONE)
                {
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                }
            }

            #endregion
        }

        /// <summary>
        /// In threaded mode this returns right after Start, so the returned value reflects
        /// LastError at that moment, not the outcome; callers must then watch IsActive and
        /// StateClosed. In synchronous mode it reflects the finished run.
        /// </summary>
        internal bool StartThread()
        {
            #region corps

            try
            {
                if (_bModeThreading == true)
                {
                    ThreadAnalyse.Start();
                }
                else
                {
                    ResolNfpPair();
                }
            }
            catch (Exception ex)
            {
                if (enTrace
                    && _mainData.IsTrace)
                {

                    Trace.WriteLine("StartThread.EXEC " + _Ngroup.ToString() + " - " + _IDga.ToString() + " - " + _IDkey.ToString() + " - " + ex.Message, "c.3.2 multi-part");
                }
                return false;
            }

            return (LastError == TYPE_ERROR_NEST.ERR_NONE);
            #endregion
        }

        #region une relation particuliere
        /// <summary>
        /// Main routine. It locates A (a part when _key.A &gt; 0, otherwise a bin) and B (always a
        /// part), skips pairs that cannot yield a useful result, rotates both shapes, then computes
        /// either the inside region or the outside region. It adds the contribution of holes and
        /// extra bin regions and finishes with Terminate.
        /// </summary>
        private void ResolNfpPair()
        {
            #region corps

            try
            {
                // The affinity mask applies only to the worker thread; any failure of the native
                // calls is ignored so the computation still runs.
                if (_bModeThreading == true
                    && _mainData.mask_ThreadAffinity > 0)
                {
                    try
                    {
                        IntPtr CutrrentThread = NativeMethods.GetCurrentThread();
                        IntPtr AffinityMask = new IntPtr(_mainData.mask_ThreadAffinity);
                        NativeMethods.SetThreadAffinityMask(CutrrentThread, AffinityMask);
                    }
                    catch
                    {
                    }
                }

                StateClosed = false;

                IsComputing = false;
                _NFPsolution = null;

                // Missing polygon lists end the run as closed with no solution, not as an error.
                if (_mainData.m_partsPolygon == null ||
                    _mainData.m_binPolygon == null)
                {
                    if (enTrace
                       && _mainData.IsTrace)
                    {

                        Trace.WriteLine("ResolNfpPair1 " + _Ngroup.ToString() + " - " + _IDga.ToString() + " - " + _IDkey.ToString() + " : memento copy probleme", "c.3.2 multi-part");
                    }
                    Terminate(true);
                    return;
                }
                // A and B are matched by their source id against _key.A and _key.B; the bin list
                // is searched when _key.A is not positive.
                pA = (_key.A > 0 ? _mainData.m_partsPolygon.FindIndex(_OneSource_MM) : _mainData.m_binPolygon.FindIndex(_OneSource_bin));
                pB = _mainData.m_partsPolygon.FindIndex(_OneSource_MT);

                // The run is skipped when either shape is missing, or when a pair shape is
                // requested (Apair or Bpair) but its userCluster is empty, since ptsA and ptsB
                // would then read userCluster[0].
                if (pA < 0 || pB < 0
                    || (_key.A > 0
                    && _key.Apair == true
                    && (_mainData.m_partsPolygon[pA].userCluster == null || _mainData.m_partsPolygon[pA].userCluster.Count == 0))
                    || (_key.Bpair == true
                        && (_mainData.m_partsPolygon[pB].userCluster == null || _mainData.m_partsPolygon[pB].userCluster.Count == 0)))
                {
                    Terminate(true);
                    return;
                }
                iB = _mainData.m_parts.FindIndex(_OneM_MT);     // ne peut normalement pas etre équal à -1

                if (_key.A <= 0)
                {
                    iA = _mainData.m_bin.FindIndex(_OneId_bin);    // iA variable binPolygon

                    // taille bin fixée - bin toujours en haut
                }
                else
                {
                    iA = _mainData.m_parts.FindIndex(_OneM_MM);    // ne peut normalement pas etre équal à -1
                    if (iA >= 0 && iB >= 0)
                    {
                        // When the minimum bin shares cannot both fit in 100%, the pair is only
                        // kept if B could go into a hole of A. For example, 60 plus 30 doubled for
                        // a pair gives 120, so the run stops unless A and B differ, A has holes,
                        // and A's largest hole area is not smaller than B's area.
                        if (_mainData.m_parts[iA]._minPercInBin + _mainData.m_parts[iB]._minPercInBin * (_key.Bpair == true ? 2 : 1) > 100)
                        {
                            // cela fait tenir en 100% uniquement les pièces originales
                            // cgarge utile si une des pièces est 1 (pas de pavage) : pas besoin de faire ce NFP
                            //
                            if (_key.A == _key.B
                                || _mainData.m_partsPolygon[pA].AreChildren(false) == false
                                || Math.Abs(_mainData.m_partsPolygon[pA].maxAreaChild) < _mainData.m_partsPolygon[pB].AreaPoly(_key.Bpair))
                            {
                                Terminate(true);
                                return;
                            }
                        }
                    }
                }

                // The global concave flag applies to holes and added regions; the main outline
                // also needs bExploreConcaveA.
                bool bExploreConcave = _mainData.m_exploreConcave;
                // semble inutile si inside borderline (convexe)
                bool bShapeHole = _mainData.m_shapeHole;    // seulement avec A==B

                int s;
                int a;
                int i = 0;
                bool b_sol = false;

                // Converts the integer rotation stored in the key into the angle ClassGeometry
                // rotates by.
                double IntToDouble(int angle)
                {
                    return ClassGeometry._angIntToDouble(angle);
                }

                double angleA = IntToDouble(_key.Arotation);
                double angleB = IntToDouble(_key.Brotation);

                bool bARect = false;
                bool bBRect = false;

                // A is rotated from the parts list or the bin list depending on the sign of
                // _key.A; pA indexes whichever list was searched.
                A = (_key.A > 0 ? ClassGeometry.RotatePolygon(_mainData.m_partsPolygon[pA], angleA) : ClassGeometry.RotatePolygon(_mainData.m_binPolygon[pA], angleA));
                // For a part used as a pair, the first userCluster path is used instead of the
                // plain outline; bins always use their points.
                List<IntPoint> ptsA = (_key.A <= 0 || !_key.Apair ? A.points : A.userCluster[0]);

                bool bExploreConcaveA = false;
                // A bin explores concavity when it is not convex or its chIsOriginal flag is set;
                // a part only when it is not convex. If iA was not found the flag stays false.
                if (_key.A <= 0)
                {
                    if (iA >= 0 && (!_mainData.m_bin[iA]._convex || _mainData.m_binPolygon[pA].chIsOriginal == true))
                    {
                        bExploreConcaveA = true;
                    }
                }
                else if (iA >= 0 && !_mainData.m_parts[iA]._convex)
                {
                    bExploreConcaveA = true;
                }
                B = ClassGeometry.RotatePolygon(_mainData.m_partsPolygon[pB], angleB);
                List<IntPoint> ptsB = (_key.Bpair == false ? B.points : B.userCluster[0]);

                int a2 = (_key.A != _key.B && !_key.inside ? 2 : 0);
                bool bCleanInLoop = false;

                bool bConvex = true;

                var clipper = default(Clipper);

                // Bounding boxes decide whether B can fit at all and whether the rectangle
                // shortcut applies.
                IntRect bboxB = Clipper.GetBounds(ptsB);
                IntRect bboxA = Clipper.GetBounds(ptsA);
                // A stop requested before any work skips the geometry entirely, and Terminate then
                // discards the result.
                if (TimeStop == true)
                {
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                    // vers fin de procédure
                }
                else
                {
                    // Inside mode needs A's box to be strictly larger than B's in both directions.
                    // For example, a 100 by 50 bin and a 100 by 20 part give no outline solution
                    // because the widths are equal.
                    if (_key.inside)
                    {
                        if ((bboxA.Width > bboxB.Width && bboxA.Height > bboxB.Height))
                        {
                            IsComputing = true;
                            // Outlines with fewer than 6 points that PolygonIsRectangle accepts
                            // within eps_clip use the rectangle routine; everything else uses the
                            // Minkowski difference with the inside flag set.
                            _NFPsolution = (ptsA.Count < 6 && ClassGeometry.PolygonIsRectangle(ptsA, bboxA, _mainData.config.eps_clip) ? ClassGeometry.NoFitPolygonRectangle(ptsA, ptsB, bboxA, bboxB) : ClassGeometry.MinkowskiDifference(ptsA, ptsB, true, bExploreConcave & bExploreConcaveA, 0));
                            IsComputing = false;
                        }

                        if (TimeStop == true)
                        {
                            LastError = TYPE_ERROR_NEST.ERR_RESET;
                        }
                        else
                        {
                            if (_NFPsolution != null)
                            {
                                // Only null paths are removed here; empty paths are removed later
                                // through RemoveNull_List.
                                _NFPsolution.RemoveAll(RemoveNull_L);
                            }
                            // With no outline solution, the run ends for a part A, or for a bin
                            // that has no added regions. When _key.A is 0 neither test holds, so
                            // the run continues.
                            if (IsSolution == false
                                && (_key.A > 0
                                    || (_key.A < 0 && A.AreAdded == false)))
                            {
                                // rien a faire
                                //
                                Terminate(true);
                                return;
                            }
                            if (IsSolution == true)
                            {
                                // b_sol is true for a bin with holes; cleaning is skipped in that
                                // case.
                                b_sol = (_key.A < 0 && A.AreChildren(false));    // sinont pas de point au milieu le trou - voir aussi plus loin
                                if (b_sol == false & bCleanInLoop)
                                {
                                    a = 0;
                                    for (; a < _NFPsolution.Count; a++)
                                    {
                                        _NFPsolution[a] = Clipper.CleanPolygon(_NFPsolution[a], _mainData.config.distance_clean, true);
                                    }
                                }
                                _NFPsolution.RemoveAll(RemoveNull_List);
                                if (IsSolution == false
                                    && (_key.A > 0
                                    || (_key.A < 0 && A.AreAdded == false)))
                                {
                                    Terminate(true);
                                    return;
                                }
                            }

                            // le bin a un trou ET paresseux (opti)
                            //
                            if (TimeStop == true)
                            {
                                LastError = TYPE_ERROR_NEST.ERR_RESET;
                            }
                            else if (_key.A < 0 && (A.AreChildren(false) || A.AreAdded))
                            {
                                // les trous suivants
                                //
                                List<List<IntPoint>> polynodes = new List<List<IntPoint>>();

                                // Each added region of the bin is fitted separately with the same
                                // size test and rectangle shortcut, and its paths are appended to
                                // _NFPsolution, which is created here if the outline gave none.
                                // polynodes is cleared after copying so it does not carry paths
                                // into the next region.
                                if (A.AreAdded)
                                {
                                    s = 0;
                                    for (; s < A.pointsAdded.Count && TimeStop == false; s++)
                                    {
                                        bboxA = Clipper.GetBounds(A.pointsAdded[s]);
                                        if (bboxA.Width > bboxB.Width && bboxA.Height > bboxB.Height)
                                        {
                                            IsComputing = true;
                                            polynodes = (A.pointsAdded[s].Count < 6 && ClassGeometry.PolygonIsRectangle(A.pointsAdded[s], bboxA, _mainData.config.eps_clip) ? ClassGeometry.NoFitPolygonRectangle(A.pointsAdded[s], ptsB, bboxA, bboxB) : ClassGeometry.MinkowskiDifference(A.pointsAdded[s], ptsB, true, bExploreConcave, 0));
                                        }
                                        // Reset on every pass, even when the size test skipped the
                                        // computation.
                                        IsComputing = false;
                                        if (TimeStop == true)
                                        {
                                            LastError = TYPE_ERROR_NEST.ERR_RESET;
                                            break;
                                        }
                                        if (polynodes != null && polynodes.Count > 0)
                                        {
                                            a = 0;
                                            for (; a < polynodes.Count; a++)
                                            {
                                                if (bCleanInLoop)
                                                {
                                                    polynodes[a] = Clipper.CleanPolygon(polynodes[a], _mainData.config.distance_clean, true);
                                                }
                                            }
                                            if (polynodes != null) polynodes.RemoveAll(RemoveNull_List);
                                            if (polynodes != null && polynodes.Count > 0)
                                            {
                                                if (_NFPsolution == null) _NFPsolution = new List<List<IntPoint>>();
                                                a = 0;
                                                for (; a < polynodes.Count; a++)
                                                {
                                                    _NFPsolution.Add(new List<IntPoint>(polynodes[a]));
                                                }
                                                polynodes.Clear();
                                            }
                                        }
                                    }
                                }

                                if (TimeStop == true)
                                {
                                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                                }
                                else if (IsSolution == true && A.AreChildren(false))
                                {
                                    // The bin's holes act as obstacles: each hole gets an
                                    // outside-mode Minkowski difference, and all of them are
                                    // gathered as clip paths to be subtracted from the placement
                                    // region.
                                    clipper = new Clipper();
                                    bConvex = false;
                                    s = 0;
                                    for (; s < A.children.Count && TimeStop == false; s++)
                                    {
                                        IsComputing = true;

                                        bboxA = Clipper.GetBounds(A.children[s]);
                                        // The last argument is 2 when the hole's box is at least
                                        // as large as B's in both directions, else 0.
                                        a = (bboxA.Width >= bboxB.Width && bboxA.Height >= bboxB.Height ? 2 : 0);
                                        List<List<IntPoint>> _solution = ClassGeometry.MinkowskiDifference(A.children[s], ptsB, false, bExploreConcave, a);
                                        IsComputing = false;
                                        if (TimeStop == true)
                                        {
                                            LastError = TYPE_ERROR_NEST.ERR_RESET;
                                            break;
                                        }
                                        // A hole that yields no region stops the loop and marks
                                        // failure, which drops the whole solution below.
                                        if (_solution == null || _solution.Count == 0)
                                        {
                                            // trou en dessous pas encore en dessous et rectangle ??
                                            //
                                            bConvex = false;
                                            break;
                                        }
                                        // bConvex becomes true once any AddPaths succeeds and
                                        // stays true unless a later hole yields nothing.
                                        if (clipper.AddPaths(_solution, PolyType.ptClip, true))
                                        {
                                            bConvex = true;
                                        }
                                    }
                                    if (TimeStop == true)
                                    {
                                        LastError = TYPE_ERROR_NEST.ERR_RESET;
                                    }
                                    else if (bConvex == true)
                                    {
                                        polynodes = new List<List<IntPoint>>();
                                        // Subtracts the union of hole regions from the current
                                        // solution with non-zero filling on both sides; if adding
                                        // the subject or executing fails, the solution is dropped.
                                        if (clipper.AddPaths(_NFPsolution, PolyType.ptSubject, true) && clipper.Execute(ClipType.ctDifference, polynodes, PolyFillType.pftNonZero, PolyFillType.pftNonZero, false))
                                        {
                                            // The result is rebuilt from copies, keeping only
                                            // non-empty paths.
                                            _NFPsolution = new List<List<IntPoint>>();
                                            polynodes.RemoveAll(RemoveNull_List);
                                            i = 0;
                                            for (; i < polynodes.Count; i++)
                                            {
                                                if (bCleanInLoop == true)
                                                {
                                                    polynodes[i] = Clipper.CleanPolygon(polynodes[i], _mainData.config.distance_clean, true);
                                                }
                                                if (polynodes[i] != null && polynodes[i].Count > 0)
                                                {
                                                    _NFPsolution.Add(new List<IntPoint>(polynodes[i]));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            _NFPsolution.Clear();
                                            _NFPsolution = null;
                                        }
                                    }
                                    else
                                    {
                                        _NFPsolution.Clear();
                                        _NFPsolution = null;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (bARect == true && bBRect == true)
                        {
                            _NFPsolution = ClassGeometry.NoFitRectangleRectangle(ptsA, ptsB, bboxA, bboxB);
                        }
                        else
                        {
                            IsComputing = true;

                            // Outside mode: the last argument is 2 only for distinct parts whose A
                            // box is at least as large as B's in both directions, else 0.
                            a = (_key.A != _key.B && bboxA.Width >= bboxB.Width && bboxA.Height >= bboxB.Height ? 2 : 0);
                            _NFPsolution = ClassGeometry.MinkowskiDifference(ptsA, ptsB, false, bExploreConcave & bExploreConcaveA, a);
                        }
                        IsComputing = false;

                        // With no outside solution, nothing more is tried and Terminate closes the
                        // run without one.
                        if (IsSolution)
                        {
                            if (TimeStop == true)
                            {
                                LastError = TYPE_ERROR_NEST.ERR_RESET;
                            }
                            else
                            {
                                s = 0;
                                for (; s < _NFPsolution.Count; s++)
                                {
                                    if (bCleanInLoop)
                                    {
                                        _NFPsolution[s] = Clipper.CleanPolygon(_NFPsolution[s], _mainData.config.distance_clean, true);
                                    }
                                }

                                // Null and empty paths are removed so IsSolution only counts real
                                // paths.
                                _NFPsolution.RemoveAll(RemoveNull_List);   // car liste de liste de points

                                // B may also sit inside a hole of A: this runs only when holes are
                                // enabled, A and B are distinct parts, A has holes, and A's
                                // largest hole area exceeds B's area.
                                if ((bShapeHole && _key.A != _key.B && A.AreChildren(false))
                                    && Math.Abs(A.maxAreaChild) > B.AreaPoly(_key.Bpair))
                                {
                                    // les trous des pièces
                                    //
                                    bboxB = Clipper.GetBounds(ptsB);

                                    s = 0;
                                    for (; s < A.children.Count && TimeStop == false; s++)
                                    {
                                        bboxA = Clipper.GetBounds(A.children[s]);
                                        // Only holes strictly larger than B in both directions are
                                        // fitted; their inner regions are appended to the outside
                                        // solution.
                                        if (bboxA.Width > bboxB.Width && bboxA.Height > bboxB.Height)
                                        {
                                            // standard
                                            //
                                            IsComputing = true;
                                            List<List<IntPoint>> _solution = (A.children[s].Count < 6 && ClassGeometry.PolygonIsRectangle(A.children[s], bboxA, _mainData.config.eps_clip) ? ClassGeometry.NoFitPolygonRectangle(A.children[s], ptsB, bboxA, bboxB) : ClassGeometry.MinkowskiDifference(A.children[s], ptsB, true, bExploreConcave, 0));
                                            IsComputing = false;

                                            if (_solution != null && _solution.Count > 0)
                                            {
                                                _solution.RemoveAll(RemoveNull_List);
                                                if (bCleanInLoop == true)
                                                {
                                                    i = 0;
                                                    for (; i < _solution.Count; i++)
                                                    {
                                                        _solution[i] = Clipper.CleanPolygon(_solution[i], _mainData.config.distance_clean, true);
                                                    }
                                                    _solution.RemoveAll(RemoveNull_List);
                                                }
                                                i = 0;
                                                for (; i < _solution.Count; i++)
                                                {
                                                    _NFPsolution.Add(new List<IntPoint>(_solution[i]));
                                                }
                                            }
                                        }

                                        if (TimeStop == true)
                                        {
                                            LastError = TYPE_ERROR_NEST.ERR_RESET;
                                            break;
                                        }
                                    }
                                }

                                if (TimeStop == true)
                                {
                                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                                }
                            }
                        }
                    }
                }

                // Normal end of the run. If a TimeStop set ERR_RESET along the way, Terminate
                // drops the partial result here.
                Terminate(true);
            }
            catch (Exception ex)
            {
                // An exception, including the one raised by an abort, closes the run through
                // Terminate(false), so StateClosed stays false and any partial solution is dropped.
                if (enTrace
                    && _mainData.IsTrace)
                {
                    Trace.WriteLine("ResolNfpPair.EXEC " + _Ngroup.ToString() + " - " + _IDga.ToString() + " - " + _IDkey.ToString() + " - " + ex.Message, "c.3.2 multi-part");
                }
                IsComputing = false;
                Terminate(false);
            }

            #endregion
        }
        #endregion

        #region callbacks
        /// <summary>
        /// FindIndex predicates. The two source predicates for A are identical and differ only in
        /// which list they are run on.
        /// </summary>
        private bool _OneSource_MM(Polygon x)
        {
            return (x.source == _key.A ? true : false);
        }
        private bool _OneSource_bin(Polygon x)
        {
            return (x.source == _key.A ? true : false);
        }
        private bool _OneSource_MT(Polygon x)
        {
            return (x.source == _key.B ? true : false);
        }

        /// <summary>
        /// These read pA or pB, so they are only valid after those indexes are set to found
        /// entries.
        /// </summary>
        private bool _OneM_MT(OnePart x)
        {
            return (x.id == _mainData.m_partsPolygon[pB].source ? true : false);
        }
        private bool _OneId_bin(OnePart x)
        {
            return (x.id == _mainData.m_binPolygon[pA].source ? true : false);
        }
        private bool _OneM_MM(OnePart x)
        {
            return (x.id == _mainData.m_partsPolygon[pA].source ? true : false);
        }

        /// <summary>
        /// Removes only null paths; RemoveNull_List also removes empty ones.
        /// </summary>
        private static bool RemoveNull_L(List<IntPoint> x)
        {
            return x == null;
        }

        private static bool RemoveNull_List(List<IntPoint> x)
        {
            return x == null || x.Count == 0;
        }
        #endregion
    }
}
