/*
 * Holds the settings, the input sheets and rows, and the layout results for a job that places
 * boxes on sheets, and reads and writes that job as XML with a root element holding params, sheets
 * and rows sections. FileLoad fills listSheet and listRect from a file, FileType only probes which
 * row kinds a file holds, and FileStore writes the same layout back, optionally with only the
 * quantities not yet placed on pallets. IsObjectShape copies the shape settings into a lazily
 * created ClassShape engine, and PaletteSort with ManageOrder rebuilds each result pallet's box
 * order as bands that follow the configured corner and direction. The XmlDocument field is shared
 * by the file methods and is filled only during one load, probe or store. FileInit clears inputs,
 * the engine and, on request, the results before a new job.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml;
using RalneVo.ClassCommon;
using RalneVo.ClsShape;
using RalneVo.ClsSquare.CadSquareDef;
using RalneVo.CadGeos.v2;

namespace RalneVo.ClsSquare.CadSquareDef
{
    internal class ClassDataSquare
    {
        /// <summary>
        /// Set in the constructor from the process affinity mask with bit 0 cleared; a mask of 15
        /// (processors 0 to 3) becomes 14.
        /// </summary>
        internal int mask_ThreadAffinity;

        internal string m_stDirTemp;

        internal bool m_ThreadsMulti;

        internal int numProcessor;

        internal int m_TimeCompute;

        /// <summary>
        /// With NEST_TSHAPE, FileLoad lets rotate value 2 stand on non-rectangular rows,
        /// PaletteSort leaves non-rectangular box extents alone, and ManageOrder may apply island
        /// ordering to true-shape pallets.
        /// </summary>
        internal ClassSquare.TYPE_NEST canShapeNesting;

        /// <summary>
        /// Bit n enables row type n in FileLoad; 15 sets bits 0 to 3, so every type_row value from
        /// 0 to 3 passes. A row whose bit is clear is turned into RCT_RCT, or it ends the load,
        /// depending on bRecover.
        /// </summary>
        internal short bMaskTypes = 15;

        internal bool m_extraFiller;

        /// <summary>
        /// Set through OverrunBorder, which passes the bounds 0 and 10 to ClassUtily.MinMax, and
        /// handed to the shape engine by IsObjectShape.
        /// </summary>
        internal double m_borderOverrun = 0.1;

        internal short bLevelCompute = 3;

        /// <summary>
        /// Set through SolutionMaxScrap with the bounds 0.5 and 50, and forwarded to the engine.
        /// </summary>
        internal double maxScrapPerc = 2.5;

        /// <summary>
        /// Set through SolutionExpected with the bounds 25 and 95, and forwarded to the engine as
        /// SolutionExpected.
        /// </summary>
        internal double minSheetUsedPerc = 75;

        internal double qfiTool = 5;

        /// <summary>
        /// Last argument to CastToInt for the fiber attribute of sheets and rows in FileLoad;
        /// Initialize keeps it between 0 and 50.
        /// </summary>
        internal int max_SheetType = 50;

        /// <summary>
        /// These three switches gate what FileLoad accepts. Without bColorNest colors become -1 and
        /// match_color is ignored. Without bOrderNest row order becomes 0 and use_order is ignored.
        /// Without bOrderSheetNest sheet order becomes 0 and use_order_sheet is ignored.
        /// </summary>
        internal bool bColorNest = true;

        internal bool bOrderNest = true;

        internal bool bOrderSheetNest = true;

        /// <summary>
        /// The four scrap bounds, bScrapCutOut and scrapBorder are set together by InitializeScrup,
        /// with no checks.
        /// </summary>
        internal double scrapMinL;

        internal double scrapMaxL;

        internal double scrapMinH;

        internal double scrapMaxH;

        internal bool bScrapCutOut = true;

        internal double scrapBorder = 1;

        internal bool bShape_StepByStep;

        internal double qAnyAngle = 10;

        internal bool bShape_Hole = true;

        internal bool bShape_HoleMulti = true;

        internal bool bShape_HoleBefore = true;

        internal bool m_automaticPairs;

        internal double m_clusterUsedPerc = 75;

        internal double m_clusterAbsolutePerc = 90;

        internal bool m_automaticGrid;

        internal bool bShape_ExploreConcave = true;

        internal double bShape_ConcaveDimension = 1;

        /// <summary>
        /// FileLoad overwrites this with the root's version attribute, and FileInit resets it to
        /// "D1.1"; FileStore writes "1.0" whatever it holds.
        /// </summary>
        internal string version = "D1.1";

        internal int numUpdate;

        /// <summary>
        /// stOrder and stProduct are written by FileStore only when non-empty; FileLoad takes them
        /// from the order and product params as raw text.
        /// </summary>
        internal string stOrder = "";

        internal string stProduct = "";

        internal short unit;

        internal bool bWorks;

        /// <summary>
        /// Default bCut for every row FileLoad reads after it; the row's own bCut attribute and the
        /// row-type rules can still change it.
        /// </summary>
        internal bool bCuts = true;

        internal bool bRctMinimize;

        /// <summary>
        /// These declared defaults of true differ from FileInitParams, which sets bUseOrder,
        /// bUseOrderSheet, bMatchType and bMatchColor to false. The values in force depend on
        /// whether FileInit or FileInitParams has run since construction.
        /// </summary>
        internal bool bUseOrder = true;

        internal bool bUseOrderSheet = true;

        internal bool bMatchType = true;

        internal bool bMatchColor = true;

        internal bool bMatchZeta = true;

        internal double qsInner;

        internal double qsL;

        internal double qsR;

        internal double qsB;

        internal double qsT;

        /// <summary>
        /// ManageOrder steps bands along X when this is 0 and along Y otherwise; FileLoad stores
        /// only 0 or 1.
        /// </summary>
        internal short nDirection;

        /// <summary>
        /// Ranges from 0 to 3 after FileLoad clamps it. It picks the starting side and the sort
        /// direction in ManageOrder, and when above 0 it makes PaletteSort rebuild box extents.
        /// </summary>
        internal short nCorner;

        internal double dimTool;

        /// <summary>
        /// Rows from FileLoad, replaced by a new list on each load and set to null by FileInit;
        /// PaletteSort and ManageOrder look rows up in it by the box's nID.
        /// </summary>
        internal ClassSquare.ListaRow listRect;

        /// <summary>
        /// Sheets from FileLoad; ManageOrder looks up a pallet's sheet here by nID_Sheet to get the
        /// sheet size.
        /// </summary>
        internal ClassSquare.ListaSheet listSheet;

        internal bool mProjectSquare;

        internal bool mProjectTrueShape;

        /// <summary>
        /// Released by ClearTsSolution, which first lets the thread object clear its own solution.
        /// </summary>
        internal ThreadShape thrShape;

        /// <summary>
        /// Created on demand by IsObjectShape and reused afterwards; FileInit only clears it, so
        /// the same instance survives between jobs.
        /// </summary>
        internal ClassShape m_CadShape;

        /// <summary>
        /// Base tolerance: ManageOrder passes 20 times this to the box comparer, so 0.1 becomes
        /// 2.0. UnitPiece changes it, and FileInit resets it to 0.1.
        /// </summary>
        internal double epsQuote = 0.1;

        internal double _epsArea;

        internal bool bOutTime;

        internal short bLevelPlace = 3;

        internal string sbsPallet = string.Empty;

        internal string[] sbsStore;

        internal short numGroups;

        /// <summary>
        /// Result pallets. PaletteSort rewrites their box extents and order in place, and FileStore
        /// asks them for placed counts when it writes only the unused quantities.
        /// </summary>
        internal ClassSquare.ListaPallet listNestPallet;

        internal ListaLinee listNestLines;

        internal ListaLinee listNestScraps;

        /// <summary>
        /// Scratch document used by FileType, FileLoad, FileStore and WriteInfoParam; each file
        /// method creates it and empties it before returning.
        /// </summary>
        private XmlDocument doc;

        private bool isTrace;

        /// <summary>
        /// Backing value for NumProcessor, which the constructor sets; the separate numProcessor
        /// field is not touched by this code.
        /// </summary>
        private int processorCount = 1;

        private ClassSquare.TYPE_SORT_NEST sortRect;

        private bool solutionMaxArea = true;

        private bool solutionMaxArrange = true;

        /// <summary>
        /// ManageOrder treats the value 0 on its own. ORDER_DEF and ORDER_GREEK move the window on
        /// both axes, other values walk the sheet sides in turn, and ORDER_INSIDE also reverses the
        /// final order.
        /// </summary>
        private ClassSquare.TYPE_ORDER_NEST sortPlacement = ClassSquare.TYPE_ORDER_NEST.ORDER_DEF;

        private bool placeSmallInner;

        private bool overrunPolygon;

        private bool overrunSheet = true;

        internal bool IsTrace
        {
            get
            {
                return isTrace;
            }
            set
            {
                isTrace = value;
            }
        }

        internal int NumProcessor
        {
            get
            {
                return processorCount;
            }
            set
            {
                processorCount = value;
            }
        }

        internal short UnitPiece
        {
            get
            {
                return unit;
            }
            set
            {
                // Any positive value becomes 1 and zero or a negative value becomes 0; 5 gives 1
                // and -1 gives 0.
                unit = (short)((value > 0) ? 1 : 0);
                // epsQuote follows the unit: 0.1 for unit 0, and 0.1 / 25.4, about 0.003937, for
                // unit 1.
                epsQuote = ((unit == 0) ? 0.1 : 0.0039370078740157488);
            }
        }

        internal ClassSquare.TYPE_SORT_NEST SortRect
        {
            get
            {
                return sortRect;
            }
            set
            {
                sortRect = value;
            }
        }

        internal bool SolutionMaxArea
        {
            get
            {
                return solutionMaxArea;
            }
            set
            {
                solutionMaxArea = value;
            }
        }

        internal bool SolutionMaxArrange
        {
            get
            {
                return solutionMaxArrange;
            }
            set
            {
                solutionMaxArrange = value;
            }
        }

        internal double SolutionMaxScrap
        {
            get
            {
                return maxScrapPerc;
            }
            set
            {
                // The bounds 0.5 and 50 are passed to ClassUtily.MinMax; IsObjectShape forwards
                // the stored value to the engine.
                maxScrapPerc = ClassUtily.MinMax(value, 0.5, 50.0);
            }
        }

        internal double SolutionExpected
        {
            get
            {
                return minSheetUsedPerc;
            }
            set
            {
                // The bounds 25 and 95 are passed to ClassUtily.MinMax before the value is stored.
                minSheetUsedPerc = ClassUtily.MinMax(value, 25.0, 95.0);
            }
        }

        internal ClassSquare.TYPE_ORDER_NEST SortPlacement
        {
            get
            {
                return sortPlacement;
            }
            set
            {
                sortPlacement = value;
            }
        }

        public bool PlaceSmallInner
        {
            get
            {
                return placeSmallInner;
            }
            set
            {
                placeSmallInner = value;
            }
        }

        internal bool OverrunPolygon
        {
            get
            {
                return overrunPolygon;
            }
            set
            {
                overrunPolygon = value;
            }
        }

        internal bool OverrunSheet
        {
            get
            {
                return overrunSheet;
            }
            set
            {
                overrunSheet = value;
            }
        }

        internal double OverrunBorder
        {
            get
            {
                return m_borderOverrun;
            }
            set
            {
                // The bounds 0 and 10 are passed to ClassUtily.MinMax before the value is stored.
                m_borderOverrun = ClassUtily.MinMax(value, 0.0, 10.0);
            }
        }

        public ClassDataSquare()
        {
            // Leaves one logical processor free: 8 reported processors give 7, and a single
            // processor still gives 1.
            NumProcessor = Math.Max(Environment.ProcessorCount - 1, 1);
            // The affinity IntPtr is narrowed through long to int, so only the low 32 bits of the
            // mask are kept.
            mask_ThreadAffinity = (int)(long)Process.GetCurrentProcess().ProcessorAffinity;
            // Clearing bit 0 takes the first processor out of the mask: 11 (binary 1011) becomes
            // 10 (1010), and an even mask is left as it is.
            if ((mask_ThreadAffinity & 1) != 0)
            {
                mask_ThreadAffinity--;
            }
        }

        /// <summary>
        /// Runs on the finalizer thread. It releases the engine with Clear(false) and the threaded
        /// solution through ClearTsSolution.
        /// </summary>
        ~ClassDataSquare()
        {
            if (doc != null)
            {
                doc = null;
            }
            if (m_CadShape != null)
            {
                m_CadShape.Clear(false);
                m_CadShape = null;
            }
            ClearTsSolution();
        }

        /// <summary>
        /// Can be called any number of times, because the field is null after the first call.
        /// </summary>
        internal void ClearTsSolution()
        {
            if (thrShape != null)
            {
                thrShape.ClearTsSolution();
                thrShape = null;
            }
        }

        /// <summary>
        /// Returns false only when creating the engine throws. Otherwise the engine exists, is
        /// cleared when it is reused and bClear is true, and receives the current settings.
        /// </summary>
        internal bool IsObjectShape(bool bCanRetry, bool bClear = true, bool _explodeSheetRepetition = true)
        {
            if (m_CadShape == null)
            {
                try
                {
                    m_CadShape = new ClassShape();
                    if (m_CadShape == null)
                    {
                        return false;
                    }
                    // IsLicenseKey is set only when the engine is created; a reused engine keeps
                    // its earlier value.
                    m_CadShape.IsLicenseKey = true;
                }
                catch
                {
                    return false;
                }
            }
            else if (bClear)
            {
                // Clear(true) drops the reused engine's previous data before the settings below
                // are applied; with bClear false that data stays.
                m_CadShape.Clear(true);
            }
            // Every setting is copied on each call, so field changes made afterwards reach the
            // engine only at the next IsObjectShape call.
            m_CadShape.CanRetry = bCanRetry;
            m_CadShape.StepByStep = bShape_StepByStep;
            m_CadShape.ShapeHole = bShape_Hole;
            m_CadShape.ShapeHoleMulti = bShape_HoleMulti;
            m_CadShape.ShapeHoleBefore = bShape_HoleBefore;
            m_CadShape.AutomaticClusters = m_automaticPairs;
            m_CadShape.ClustersExpected = m_clusterUsedPerc;
            m_CadShape.ClustersAbsolute = m_clusterAbsolutePerc;
            m_CadShape.OverrunPolygon = OverrunPolygon;
            m_CadShape.OverrunSheet = OverrunSheet;
            m_CadShape.OverrunBorder = m_borderOverrun;
            m_CadShape.PlaceSmallInner = PlaceSmallInner;
            m_CadShape.ExtraFiller = m_extraFiller;
            m_CadShape.AutomaticGrid = m_automaticGrid;
            m_CadShape.ExploreConcave = bShape_ExploreConcave;
            m_CadShape.ConcaveDimension = bShape_ConcaveDimension;
            m_CadShape.SolutionMaxScrap = maxScrapPerc;
            m_CadShape.SolutionExpected = minSheetUsedPerc;
            m_CadShape.IsTrace = IsTrace;
            m_CadShape.DirectoryTemp = m_stDirTemp;
            m_CadShape.TimeNesting = m_TimeCompute;
            m_CadShape.StepAngle = qAnyAngle;
            m_CadShape.ExplodeSheetRepetition = _explodeSheetRepetition;
            return true;
        }

        internal void Initialize(int _maxSheetType, bool _bColorNest, bool _bOrderNest, bool _bOrderSheetNest)
        {
            // Out-of-range values are clamped rather than rejected: -5 becomes 0 and 70 becomes
            // 50.
            if (_maxSheetType >= 0 && _maxSheetType <= 50)
            {
                max_SheetType = _maxSheetType;
            }
            else
            {
                max_SheetType = ((_maxSheetType < 0) ? 0 : 50);
            }
            bColorNest = _bColorNest;
            bOrderNest = _bOrderNest;
            bOrderSheetNest = _bOrderSheetNest;
        }

        internal void InitializeScrup(double _MinL, double _MaxL, double _MinH, double _MaxH, bool _CutOut, double _Border)
        {
            scrapMinL = _MinL;
            scrapMaxL = _MaxL;
            scrapMinH = _MinH;
            scrapMaxH = _MaxH;
            bScrapCutOut = _CutOut;
            scrapBorder = _Border;
        }

        /// <summary>
        /// Returns 0 both before any load and after FileInit has set the list to null.
        /// </summary>
        internal int NumSheet
        {
            get
            {
                if (listSheet != null)
                {
                    return listSheet.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Copies the sheet at index into the caller's struct through its Initialize method and
        /// returns the sheet's group. With no list or a bad index it returns false and leaves both
        /// ref arguments untouched.
        /// </summary>
        internal bool GetIdxSheet(int index, ref ClassSquare.NEST_SHEET nItem, ref short nGroup)
        {
            if (listSheet == null || index < 0 || index >= listSheet.Count)
            {
                return false;
            }
            nItem.Initialize(listSheet[index].nItem);
            nGroup = listSheet[index].nGroup;
            return true;
        }

        internal int NumRow
        {
            get
            {
                if (listRect != null)
                {
                    return listRect.Count;
                }
                return 0;
            }
        }

        internal bool IsRowTip(ClassSquare.TYPE_ROW_NEST rowTipo, short nGroup, bool enabled)
        {
            if (listRect == null || listRect.Count == 0)
            {
                return false;
            }
            // A negative nGroup matches any group, and enabled=false also counts rows whose bON is
            // off. For example, (SHAPE, -1, true) asks whether any active SHAPE row exists in any
            // group.
            return listRect.FindIndex((ClassSquare.SingleRow x) => x.nItem.rowTipo == rowTipo && (!enabled || x.nItem.bON) && (nGroup < 0 || x.nGroup == nGroup)) >= 0;
        }

        /// <summary>
        /// Works like GetIdxSheet on the row list: a copy through Initialize plus the group, or
        /// false with the ref arguments untouched.
        /// </summary>
        internal bool GetIdxRow(int index, ref ClassSquare.NEST_ROW nItem, ref short nGroup)
        {
            if (listRect == null || index < 0 || index >= listRect.Count)
            {
                return false;
            }
            nItem.Initialize(listRect[index].nItem);
            nGroup = listRect[index].nGroup;
            return true;
        }

        /// <summary>
        /// An idx below 0 processes every pallet, an idx in range processes only that pallet, and
        /// an idx at or beyond Count returns at once.
        /// </summary>
        internal void PaletteSort(int idx, bool flgSquare)
        {
            if (listNestPallet == null)
            {
                return;
            }
            if (idx >= 0 && idx >= listNestPallet.Count)
            {
                return;
            }
            int pallet = 0;
            int box = 0;
            ClassSquare.SingleRow singleRow = null;
            pallet = ((idx < 0) ? 0 : idx);
            while (pallet < listNestPallet.Count)
            {
                // On square pallets, when a corner is set or flgSquare is true, each box's upper
                // corner is rebuilt from its lower corner plus the row size. A box at (100, 50)
                // for a 300×200 row, rotated, gets the upper corner (300, 350).
                if ((nCorner > 0 || flgSquare) && listNestPallet[pallet].bAreSquare)
                {
                    for (box = 0; box < listNestPallet[pallet].listBox.Count; box++)
                    {
                        singleRow = listRect.GetItem(listNestPallet[pallet].listBox[box].nItem.nID);
                        double sizeX;
                        double sizeY;
                        // Rectangular rows use L and H, and other rows use the rctMaster bounding
                        // size; in NEST_TSHAPE mode those other boxes are skipped and keep their
                        // extents.
                        if (singleRow.nItem.rowTipo == 0 || singleRow.nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                        {
                            sizeX = ((!listNestPallet[pallet].listBox[box].nItem.rotation) ? singleRow.nItem.L : singleRow.nItem.H);
                            sizeY = ((!listNestPallet[pallet].listBox[box].nItem.rotation) ? singleRow.nItem.H : singleRow.nItem.L);
                        }
                        else
                        {
                            if (canShapeNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE)
                            {
                                continue;
                            }
                            sizeX = ((!listNestPallet[pallet].listBox[box].nItem.rotation) ? singleRow.nItem.rctMaster.DIMX : singleRow.nItem.rctMaster.DIMY);
                            sizeY = ((!listNestPallet[pallet].listBox[box].nItem.rotation) ? singleRow.nItem.rctMaster.DIMY : singleRow.nItem.rctMaster.DIMX);
                        }
                        listNestPallet[pallet].listBox[box].nItem.WriteXYlu(listNestPallet[pallet].listBox[box].nItem.qX, listNestPallet[pallet].listBox[box].nItem.qY, listNestPallet[pallet].listBox[box].nItem.qX + sizeX, listNestPallet[pallet].listBox[box].nItem.qY + sizeY);
                    }
                }
                // Ordering runs for every visited pallet, whether or not its extents were rebuilt,
                // and reads the qXl to qYu values just written.
                ManageOrder(pallet, flgSquare);
                if (idx >= 0)
                {
                    break;
                }
                pallet++;
            }
        }

        /// <summary>
        /// Rebuilds a pallet's box list as a sequence of bands taken from a window that shrinks
        /// from one side. Each band is sorted across the stepping axis and appended to a new list,
        /// which then replaces the pallet's list. Selected boxes are marked with idx_Place -100 and
        /// removed with RemoveAll, so the source list shrinks until it is empty, and that ends the
        /// band loop.
        /// </summary>
        private void ManageOrder(int idx, bool flgSquare)
        {
            if (idx < 0 || idx >= listNestPallet.Count || listNestPallet[idx].listBox == null || listNestPallet[idx].listBox.Count == 0)
            {
                return;
            }
            // With SortPlacement 0, a pallet gets a single ORD_NP sort unless it is square and
            // true-shape in NEST_TSHAPE mode. That case falls through to the band loop, where band
            // 0 takes the plain rectangular rows and the next band takes everything left.
            if (SortPlacement == 0)
            {
                if (!listNestPallet[idx].bAreSquare || !listNestPallet[idx].bAreTrueShape || canShapeNesting != ClassSquare.TYPE_NEST.NEST_TSHAPE)
                {
                    listNestPallet[idx].listBox.Sort(new ClassSquare.SingleBox.OrdinaXY(ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_NP, 0, epsQuote * 20.0));
                    // Island ordering is applied only to true-shape pallets in NEST_TSHAPE mode
                    // that hold at least one box marked inIsle.
                    if (listNestPallet[idx].bAreTrueShape && canShapeNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE && listNestPallet[idx].listBox.FindIndex((ClassSquare.SingleBox x) => x.nItem.inIsle) >= 0)
                    {
                        listNestPallet[idx].listBox.OrdinaInIsle();
                    }
                    return;
                }
            }
            bool trueShapeNest = listNestPallet[idx].bAreTrueShape && canShapeNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE;
            // flgSquare forces corner 0, which means ascending order starting from the low side.
            short corner = (short)((!flgSquare) ? nCorner : 0);
            bool stepY = nDirection != 0;
            bool ascending = true;
            bool fromEnd = false;
            // Stepping in X, corners 1 and 3 sort each band descending and corners 2 and 3 start
            // from the max side. Stepping in Y, the roles of corners 1 and 2 swap. Corner 0 gives
            // ascending order from the low side in both cases.
            if (!stepY)
            {
                if (corner == 1 || corner == 3)
                {
                    ascending = false;
                }
                if (corner == 2 || corner == 3)
                {
                    fromEnd = true;
                }
            }
            else
            {
                if (corner == 2 || corner == 3)
                {
                    ascending = false;
                }
                if (corner == 1 || corner == 3)
                {
                    fromEnd = true;
                }
            }
            ClassSquare.SingleBox.OrdinaXY.ORD_XY order = ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_YP;
            ClassSquare.SingleSheet singleSheet = listSheet.GetItem(listNestPallet[idx].nID_Sheet);
            double boxL = 0.0;
            double boxH = 0.0;
            // The extents start inverted (min at the sheet size, max at 0, low at the larger sheet
            // side), so the scan below can only pull them to the boxes' real bounding box and
            // their smallest and largest sides.
            double low = Math.Max(singleSheet.nItem.L, singleSheet.nItem.H);
            double high = 0.0;
            double minX = singleSheet.nItem.L;
            double minY = singleSheet.nItem.H;
            double maxX = 0.0;
            double maxY = 0.0;
            // Only ordered placement scans the boxes; with SortPlacement 0 the window values below
            // play no part in selection.
            if (SortPlacement != 0)
            {
                foreach (ClassSquare.SingleBox item in listNestPallet[idx].listBox)
                {
                    if (item.nItem.qXl < minX)
                    {
                        minX = item.nItem.qXl;
                    }
                    if (item.nItem.qXu > maxX)
                    {
                        maxX = item.nItem.qXu;
                    }
                    if (item.nItem.qYl < minY)
                    {
                        minY = item.nItem.qYl;
                    }
                    if (item.nItem.qYu > maxY)
                    {
                        maxY = item.nItem.qYu;
                    }
                    boxL = item.nItem.qXu - item.nItem.qXl;
                    boxH = item.nItem.qYu - item.nItem.qYl;
                    // low ends as the smallest side of any box and high as the largest: boxes of
                    // 100×200 and 50×300 give low 50 and high 300.
                    if (low > boxL || low > boxH)
                    {
                        low = Math.Min(boxL, boxH);
                    }
                    if (high < boxL || high < boxH)
                    {
                        high = Math.Max(boxL, boxH);
                    }
                }
            }
            // avgSize is the step that moves the window; in the example it is (50 + 300) / 2 =
            // 175. The first window is the bounding box pulled in by 175 on each side, so a
            // bounding box from 0 to 1000 in X starts with minX 175 and maxX 825.
            double avgSize = (low + high) * 0.5;
            double shift = 0.0;
            minX += avgSize;
            minY += avgSize;
            maxX -= avgSize;
            maxY -= avgSize;
            // A box starts a band when its near edge lies beyond the window edge by at least 30%
            // of its own size. A box joins a non-empty band when its far edge does not pass the
            // band's reached edge, or comes within 20% of its own size of it.
            double startRatio = 0.3;
            double joinRatio = 0.2;
            ClassSquare.SingleRow singleRow = null;
            ClassSquare.ListaBox sorted = new ClassSquare.ListaBox();
            // bandIndex only marks the first band for SortPlacement 0; the loop ends when the
            // source list is empty.
            for (short bandIndex = 0; listNestPallet[idx].listBox.Count > 0; bandIndex++)
            {
                ClassSquare.ListaBox band = new ClassSquare.ListaBox();
                // low or high now holds the edge reached by the current band along the stepping
                // axis, starting at the window edge.
                low = ((!stepY) ? minX : minY);
                high = ((!stepY) ? maxX : maxY);
                // Pass 0 starts the band and may push its reached edge further out. If it did, the
                // selected boxes are removed and pass 1 collects more boxes against the extended
                // edge without extending it again. Removing them first keeps a box from being
                // added twice.
                for (int pass = 0; pass < 2; pass++)
                {
                    bool extended = false;
                    int position = 0;
                    // position follows the index of current, so the -100 marker is set on the
                    // element being enumerated without changing the list during the foreach.
                    foreach (ClassSquare.SingleBox current in listNestPallet[idx].listBox)
                    {
                        bool select = false;
                        if (SortPlacement == 0)
                        {
                            singleRow = listRect.GetItem(current.nItem.nID);
                            // For SortPlacement 0, the first band takes only type 0 and RCT_RCT
                            // rows, and each later band takes whatever is left.
                            if (bandIndex == 0)
                            {
                                if (singleRow.nItem.rowTipo == 0 || singleRow.nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                                {
                                    select = true;
                                }
                            }
                            else
                            {
                                select = true;
                            }
                        }
                        else if (!stepY)
                        {
                            if (!fromEnd)
                            {
                                // Trace with minX and low both 175: a box at qXl 100 with width
                                // 200 lies 75 inside, which is at least 60 (30%), so it starts the
                                // band, and its right edge 300 moves low to 300. A box from 250 to
                                // 310 (width 60) then joins, because |310 − 300| = 10 is below 12
                                // (20%), and low becomes 310.
                                if (pass == 0 && current.nItem.qXl <= minX && Math.Abs(current.nItem.qXl - minX) >= (current.nItem.qXu - current.nItem.qXl) * startRatio)
                                {
                                    select = true;
                                }
                                else if (band.Count > 0 && (current.nItem.qXu <= low || Math.Abs(current.nItem.qXu - low) < (current.nItem.qXu - current.nItem.qXl) * joinRatio))
                                {
                                    select = true;
                                }
                                // Only pass 0 extends the reached edge, and only when the selected
                                // box goes beyond it. Because joining needs a non-empty band,
                                // boxes listed before the first starter can join only in pass 1,
                                // which runs only after an extension.
                                if (select && current.nItem.qXu >= low && pass == 0)
                                {
                                    low = current.nItem.qXu;
                                    extended = true;
                                }
                            }
                            else
                            {
                                // Mirror of the start-side rule for bands taken from the max side:
                                // the near edge is qXu measured against maxX, and the reached edge
                                // high moves down to the qXl of the selected boxes.
                                if (pass == 0 && current.nItem.qXu >= maxX && Math.Abs(current.nItem.qXu - maxX) >= (current.nItem.qXu - current.nItem.qXl) * startRatio)
                                {
                                    select = true;
                                }
                                else if (band.Count > 0 && (current.nItem.qXl >= high || Math.Abs(current.nItem.qXl - high) < (current.nItem.qXu - current.nItem.qXl) * joinRatio))
                                {
                                    select = true;
                                }
                                if (select && current.nItem.qXl >= high && pass == 0)
                                {
                                    high = current.nItem.qXl;
                                    extended = true;
                                }
                            }
                        }
                        else if (!fromEnd)
                        {
                            // Y-stepping versions of the two X cases above, using qYl and qYu
                            // against minY and maxY with the same 30% and 20% ratios.
                            if (pass == 0 && current.nItem.qYl <= minY && Math.Abs(current.nItem.qYl - minY) >= (current.nItem.qYu - current.nItem.qYl) * startRatio)
                            {
                                select = true;
                            }
                            else if (band.Count > 0 && (current.nItem.qYu <= low || Math.Abs(current.nItem.qYu - low) < (current.nItem.qYu - current.nItem.qYl) * joinRatio))
                            {
                                select = true;
                            }
                            if (select && current.nItem.qYu >= low && pass == 0)
                            {
                                low = current.nItem.qYu;
                                extended = true;
                            }
                        }
                        else
                        {
                            if (pass == 0 && current.nItem.qYu >= maxY && Math.Abs(current.nItem.qYu - maxY) >= (current.nItem.qYu - current.nItem.qYl) * startRatio)
                            {
                                select = true;
                            }
                            else if (band.Count > 0 && (current.nItem.qYl >= high || Math.Abs(current.nItem.qYl - high) < (current.nItem.qYu - current.nItem.qYl) * joinRatio))
                            {
                                select = true;
                            }
                            if (select && current.nItem.qYl >= high && pass == 0)
                            {
                                high = current.nItem.qYl;
                                extended = true;
                            }
                        }
                        if (select)
                        {
                            // The band gets a new SingleBox built from the same item, progressive
                            // number and place index, and the original is marked for removal.
                            band.Add(new ClassSquare.SingleBox(current.nItem, current.numProg, current.idx_Place));
                            listNestPallet[idx].listBox[position].idx_Place = -100;
                        }
                        position++;
                    }
                    // One pass is enough when nothing extended the edge, or for SortPlacement 0.
                    // Otherwise the marked boxes are removed before pass 1, and a list emptied by
                    // that removal ends the passes at once.
                    if (!extended || pass > 0 || SortPlacement == 0)
                    {
                        break;
                    }
                    listNestPallet[idx].listBox.RemoveAll((ClassSquare.SingleBox x) => x.idx_Place == -100);
                    if (listNestPallet[idx].listBox.Count == 0)
                    {
                        break;
                    }
                }
                int bandCount = band.Count;
                // A non-empty band's boxes leave the source list here. After an empty band nothing
                // is removed and the window is only nudged below, so the next band looks at a
                // different position.
                if (bandCount > 0)
                {
                    listNestPallet[idx].listBox.RemoveAll((ClassSquare.SingleBox x) => x.idx_Place == -100);
                    // X-stepping bands are ordered by Y and Y-stepping bands by X, ascending or
                    // descending according to the corner flags; SortPlacement 0 uses ORD_NP.
                    if (SortPlacement == 0)
                    {
                        order = ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_NP;
                    }
                    else if (!stepY)
                    {
                        order = ((!ascending) ? ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_YN : ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_YP);
                    }
                    else
                    {
                        order = ((!ascending) ? ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_XN : ClassSquare.SingleBox.OrdinaXY.ORD_XY.ORD_XP);
                    }
                    band.Sort(new ClassSquare.SingleBox.OrdinaXY(order, corner, epsQuote * 20.0));
                    sorted.AddRange(band);
                }
                if (listNestPallet[idx].listBox.Count == 0)
                {
                    break;
                }
                // The window moves only for ordered placement; with SortPlacement 0 the next band
                // simply takes the remaining boxes.
                if (SortPlacement != 0)
                {
                    shift = 0.0;
                    // After a non-empty band, the shift is half the distance the reached edge
                    // moved past the window edge, plus avgSize. With minX 175, low 310 and avgSize
                    // 175, that gives 67.5 + 175 = 242.5, so minX becomes 417.5.
                    if (bandCount > 0)
                    {
                        if (!fromEnd)
                        {
                            if (!stepY && low > minX)
                            {
                                shift = (low - minX) * 0.5;
                            }
                            else if (stepY && low > minY)
                            {
                                shift = (low - minY) * 0.5;
                            }
                        }
                        else if (!stepY && high < maxX)
                        {
                            shift = (maxX - high) * 0.5;
                        }
                        else if (stepY && high < maxY)
                        {
                            shift = (maxY - high) * 0.5;
                        }
                    }
                    shift += avgSize;
                    // ORDER_DEF and ORDER_GREEK move the window on both axes at once from the same
                    // side. ORDER_GREEK also flips the cross-axis order after each non-empty band,
                    // so successive bands run back and forth.
                    if (SortPlacement == ClassSquare.TYPE_ORDER_NEST.ORDER_DEF || SortPlacement == ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK)
                    {
                        if (bandCount > 0)
                        {
                            if (SortPlacement == ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK)
                            {
                                ascending = !ascending;
                            }
                            if (!fromEnd)
                            {
                                minX += shift;
                                minY += shift;
                            }
                            else
                            {
                                maxX -= shift;
                                maxY -= shift;
                            }
                        }
                        else if (!fromEnd)
                        {
                            // An empty band moves the window by only half of avgSize (87.5 in the
                            // example), so the start rule can catch boxes lying further in.
                            minX += avgSize * 0.5;
                            minY += avgSize * 0.5;
                        }
                        else
                        {
                            maxX -= avgSize * 0.5;
                            maxY -= avgSize * 0.5;
                        }
                    }
                    else if (bandCount > 0)
                    {
                        // Other orders move only the stepping axis, then switch side and axis. The
                        // flag pair cycles (ascending, start) → (ascending, end) → (descending,
                        // end) → (descending, start) → (ascending, start), so consecutive bands
                        // come from different sides of the sheet.
                        if (!stepY && !fromEnd)
                        {
                            minX += shift;
                        }
                        else if (!stepY)
                        {
                            maxX -= shift;
                        }
                        else if (stepY && !fromEnd)
                        {
                            minY += shift;
                        }
                        else if (stepY)
                        {
                            maxY -= shift;
                        }
                        if (ascending && !fromEnd)
                        {
                            ascending = true;
                            fromEnd = true;
                        }
                        else if (ascending && fromEnd)
                        {
                            ascending = false;
                            fromEnd = true;
                        }
                        else if (!ascending && fromEnd)
                        {
                            ascending = false;
                            fromEnd = false;
                        }
                        else
                        {
                            ascending = true;
                            fromEnd = false;
                        }
                        // The stepping axis alternates after every non-empty band in these orders.
                        stepY = !stepY;
                    }
                    else if (!stepY && !fromEnd)
                    {
                        minX += avgSize * 0.5;
                    }
                    else if (!stepY)
                    {
                        maxX -= avgSize * 0.5;
                    }
                    else if (stepY && !fromEnd)
                    {
                        minY += avgSize * 0.5;
                    }
                    else if (stepY)
                    {
                        maxY -= avgSize * 0.5;
                    }
                    // When the window closes on an axis, that axis goes back to the inverted
                    // values the extents had before the scan.
                    if (minX >= maxX)
                    {
                        minX = singleSheet.nItem.L;
                        maxX = 0.0;
                    }
                    if (minY >= maxY)
                    {
                        minY = singleSheet.nItem.H;
                        maxY = 0.0;
                    }
                }
            }
            // ORDER_INSIDE puts the bands in reverse, so the last box collected comes first.
            if (SortPlacement == ClassSquare.TYPE_ORDER_NEST.ORDER_INSIDE)
            {
                sorted.Reverse();
            }
            // Island ordering is applied to the final list under the same true-shape condition as
            // the early return above.
            if (trueShapeNest && sorted.FindIndex((ClassSquare.SingleBox x) => x.nItem.inIsle) >= 0)
            {
                sorted.OrdinaInIsle();
            }
            // The sorted list replaces the pallet's list, which is empty by now.
            listNestPallet[idx].listBox = sorted;
        }

        /// <summary>
        /// Resets the object for a new job. File metadata and epsQuote are always reset, parameters
        /// only with bInitSettings, the sheet and row lists always (cleared, then set to null), the
        /// engine and threaded solution always, and the result lists only with bResetResult.
        /// Clearing a list before dropping it also empties it for any other code that still holds
        /// it.
        /// </summary>
        internal void FileInit(bool bResetResult = false, bool bInitSettings = true)
        {
            sbsPallet = string.Empty;
            sbsStore = null;
            numGroups = 0;
            version = "D1.1";
            epsQuote = 0.1;
            if (bInitSettings)
            {
                FileInitParams();
            }
            if (listRect != null)
            {
                listRect.Clear();
                listRect = null;
            }
            if (listSheet != null)
            {
                listSheet.Clear();
                listSheet = null;
            }
            mProjectSquare = (mProjectTrueShape = false);
            if (m_CadShape != null)
            {
                // The engine object is kept and only cleared, so IsObjectShape reuses it.
                m_CadShape.Clear(true);
            }
            ClearTsSolution();
            if (bResetResult)
            {
                if (listNestPallet != null)
                {
                    listNestPallet.Clear();
                    listNestPallet = null;
                }
                if (listNestLines != null)
                {
                    listNestLines.Clear();
                    listNestLines = null;
                }
                if (listNestScraps != null)
                {
                    listNestScraps.Clear();
                    listNestScraps = null;
                }
            }
            if (doc != null)
            {
                doc.RemoveAll();
            }
            doc = null;
        }

        /// <summary>
        /// Flags are stored as "yes" or "no"; other text (a number, true/false) goes through CastToBool.
        /// </summary>
        private static bool ReadFlag(string text, bool nValDef)
        {
            if (string.Compare(text, "yes", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return true;
            }
            if (string.Compare(text, "no", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return false;
            }
            return CadType.CastToBool(text, nValDef);
        }

        /// <summary>
        /// Sets the params defaults that FileLoad relies on before it reads a params section;
        /// several differ from the field initializers.
        /// </summary>
        internal void FileInitParams()
        {
            stOrder = string.Empty;
            stProduct = string.Empty;
            bWorks = true;
            bCuts = true;
            bRctMinimize = false;
            bUseOrder = false;
            bUseOrderSheet = false;
            bMatchZeta = true;
            bMatchType = (bMatchColor = false);
            // Going through UnitPiece also resets epsQuote to 0.1.
            UnitPiece = 0;
            qsInner = (qsL = (qsR = (qsB = (qsT = 0.0))));
            nDirection = (nCorner = 0);
        }

        /// <summary>
        /// Probes a file without keeping any data. It returns 0 when the root has both a sheets and
        /// a rows element, and -1 for an empty path, a file that cannot be opened or parsed, an
        /// unknown root, or a missing section. bNestRect and bNestShape report which row kinds
        /// appear.
        /// </summary>
        internal short FileType(string pszPathName, ref bool bNestRect, ref bool bNestShape)
        {
            bNestRect = false;
            bNestShape = false;
            if (string.IsNullOrEmpty(pszPathName))
            {
                return -1;
            }
            doc = new XmlDocument();
            // With no resolver, the parser does not fetch external resources, such as DTDs, that
            // the file refers to.
            doc.XmlResolver = null;
            FileStream fileStream = null;
            bool loadFailed = false;
            XmlNode cNode = null;
            try
            {
                fileStream = new FileStream(pszPathName, FileMode.Open, FileAccess.Read, FileShare.Read);
                doc.Load(fileStream);
            }
            catch (Exception)
            {
                // Any open or parse error makes the file count as invalid; a stream that was
                // opened is closed after the try either way.
                doc.RemoveAll();
                loadFailed = true;
            }
            if (fileStream != null)
            {
                fileStream.Close();
            }
            XmlNode xmlNode = null;
            if (!loadFailed)
            {
                // Two root element names are accepted, and both are read the same way.
                xmlNode = doc.SelectSingleNode("/square");
                if (xmlNode == null)
                {
                    xmlNode = doc.SelectSingleNode("/других наборов");
                }
            }
            if (xmlNode == null)
            {
                if (doc != null)
                {
                    doc.RemoveAll();
                }
                doc = null;
                return -1;
            }
            bool hasParams = false;
            bool hasSheets = false;
            bool hasRows = false;
            for (XmlNode firstChild = xmlNode.FirstChild; firstChild != null; firstChild = firstChild.NextSibling)
            {
                if (firstChild.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (string.Compare(firstChild.Name, "params", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    hasParams = true;
                }
                else if (string.Compare(firstChild.Name, "sheets", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    hasSheets = true;
                }
                else
                {
                    // Elements other than params, sheets and rows are skipped.
                    if (string.Compare(firstChild.Name, "rows", StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        continue;
                    }
                    hasRows = true;
                    for (cNode = firstChild.FirstChild; cNode != null; cNode = cNode.NextSibling)
                    {
                        if (cNode.NodeType == XmlNodeType.Element && cNode.Attributes != null && string.Compare(cNode.Name, "row", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // type_row is converted with 0, 0 and 3 passed to CastToInt. SHAPE and
                            // SHAPE_PRG count as shapes, and every other value counts as a
                            // rectangle.
                            ClassSquare.TYPE_ROW_NEST rowTipo = (ClassSquare.TYPE_ROW_NEST)(short)CadType.CastToInt(ClassUtily.LeggiAttributo(cNode, "type_row"), 0, 0, 3);
                            if (rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE || rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG)
                            {
                                bNestShape = true;
                            }
                            else
                            {
                                bNestRect = true;
                            }
                            // The row scan stops once both kinds have been seen, since nothing
                            // more can change the two flags.
                            if (bNestRect && bNestShape)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            doc.RemoveAll();
            doc = null;
            // Only the sheets and rows sections decide the result; params is optional.
            return (short)((hasSheets && hasRows) ? 0 : (-1));
        }

        /// <summary>
        /// Reads params, sheets and rows into this object. It returns 0, or -1 when the file cannot
        /// be loaded, has an unknown root, or has a masked-out row type while bRecover is false.
        /// With bInitAll everything, results included, is reset first. Otherwise params are reset
        /// only if the file has a params section, sheets are replaced only if it has a sheets
        /// section, and rows are always replaced.
        /// </summary>
        internal short FileLoad(string pszPathName, bool bInitAll, bool bReadRows = true, bool bRecover = true)
        {
            if (bInitAll)
            {
                FileInit(true, true);
            }
            doc = new XmlDocument();
            doc.XmlResolver = null;
            FileStream fileStream = null;
            bool failed = false;
            XmlNode cNode = null;
            try
            {
                fileStream = new FileStream(pszPathName, FileMode.Open, FileAccess.Read, FileShare.Read);
                doc.Load(fileStream);
            }
            catch (Exception)
            {
                doc.RemoveAll();
                failed = true;
            }
            if (fileStream != null)
            {
                fileStream.Close();
            }
            XmlNode xmlNode = null;
            if (!failed)
            {
                xmlNode = doc.SelectSingleNode("/square");
                if (xmlNode == null)
                {
                    xmlNode = doc.SelectSingleNode("/других наборов");
                }
            }
            if (xmlNode == null)
            {
                if (doc != null)
                {
                    doc.RemoveAll();
                }
                doc = null;
                return -1;
            }
            // Starting these flags at true after a full reset keeps the sections below from
            // resetting again what FileInit has just reset.
            bool paramsRead = bInitAll;
            bool sheetsRead = bInitAll;
            listRect = new ClassSquare.ListaRow(20);
            // A missing sheet list is created here and marked as read, so a later sheets section
            // appends to it instead of replacing it.
            if (bInitAll || listSheet == null)
            {
                listSheet = new ClassSquare.ListaSheet(20);
                sheetsRead = true;
            }
            // version takes the root's attribute as read, not the fixed value that FileStore
            // writes.
            version = ClassUtily.LeggiAttributo(xmlNode, "version");
            short numSheet = 0;
            short numRow = 0;
            short section = 0;
            int intValue = 0;
            double dblValue = 0.0;
            string text = string.Empty;
            string paramName = string.Empty;
            ClassSquare.NEST_ROW nItem = default(ClassSquare.NEST_ROW);
            ClassSquare.NEST_SHEET sheetItem = default(ClassSquare.NEST_SHEET);
            for (cNode = xmlNode.FirstChild; cNode != null; cNode = cNode.NextSibling)
            {
                if (cNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (string.Compare(cNode.Name, "params", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // Parameters absent from the file keep the defaults set here; with no params
                    // section and no bInitAll, the earlier values stay.
                    if (!paramsRead)
                    {
                        FileInitParams();
                    }
                    paramsRead = true;
                    XmlNode paramNode = cNode.FirstChild;
                    for (; paramNode != null; paramNode = paramNode.NextSibling)
                    {
                        if (paramNode.NodeType != XmlNodeType.Element || string.Compare(paramNode.Name, "param", StringComparison.InvariantCultureIgnoreCase) != 0 || paramNode.Attributes == null)
                        {
                            continue;
                        }
                        paramName = ClassUtily.LeggiAttributo(paramNode, "name");
                        if (string.IsNullOrEmpty(paramName))
                        {
                            continue;
                        }
                        text = ClassUtily.LeggiAttributo(paramNode, "value");
                        // The value is converted up front both as a double (0, 0 and 1000 passed
                        // to CastToDbl) and as an int, and each name below uses the form it needs;
                        // unknown names are ignored.
                        dblValue = CadType.CastToDbl(text, 0.0, 0.0, 1000.0);
                        intValue = CadType.CastToInt(ClassUtily.LeggiAttributo(paramNode, "value"), 0, 0);
                        if (string.Compare(paramName, "order", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            stOrder = text;
                            continue;
                        }
                        if (string.Compare(paramName, "product", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            stProduct = text;
                            continue;
                        }
                        if (string.Compare(paramName, "qsL", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            qsL = dblValue;
                            continue;
                        }
                        if (string.Compare(paramName, "qsR", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            qsR = dblValue;
                            continue;
                        }
                        if (string.Compare(paramName, "qsB", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            qsB = dblValue;
                            continue;
                        }
                        if (string.Compare(paramName, "qsT", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            qsT = dblValue;
                            continue;
                        }
                        if (string.Compare(paramName, "qsInner", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            qsInner = dblValue;
                            continue;
                        }
                        if (string.Compare(paramName, "direction", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Any non-zero direction becomes 1.
                            nDirection = (short)((intValue != 0) ? 1 : 0);
                            continue;
                        }
                        if (string.Compare(paramName, "corner", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // corner is clamped to the range 0 to 3: 7 becomes 3 and -2 becomes 0.
                            if (intValue < 0)
                            {
                                intValue = 0;
                            }
                            else if (intValue > 3)
                            {
                                intValue = 3;
                            }
                            nCorner = (short)intValue;
                            continue;
                        }
                        if (string.Compare(paramName, "unit", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Set through UnitPiece so that epsQuote follows the unit.
                            UnitPiece = (short)((intValue != 0) ? 1 : 0);
                            continue;
                        }
                        if (string.Compare(paramName, "works", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Flags accept a positive number or yes/no text: "2" and "yes" give
                            // true, while "0" and "no" give false.
                            bWorks = intValue > 0 || ReadFlag(text, false);
                            continue;
                        }
                        if (string.Compare(paramName, "cuts", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // cuts becomes the starting bCut of rows read afterwards, so it
                            // affects only rows in sections that come after the params section.
                            bCuts = intValue > 0 || ReadFlag(text, false);
                            continue;
                        }
                        if (string.Compare(paramName, "rect_minimize", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bRctMinimize = intValue > 0 || ReadFlag(text, false);
                            continue;
                        }
                        if (string.Compare(paramName, "match_zeta", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bMatchZeta = intValue > 0 || ReadFlag(text, false);
                            continue;
                        }
                        // use_order, use_order_sheet and match_color are read only when the
                        // matching switch from Initialize is on; otherwise the earlier value
                        // stays.
                        if (bOrderNest && string.Compare(paramName, "use_order", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bUseOrder = intValue > 0 || ReadFlag(text, false);
                            continue;
                        }
                        if (bOrderSheetNest && string.Compare(paramName, "use_order_sheet", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bUseOrderSheet = intValue > 0 || ReadFlag(text, false);
                            continue;
                        }
                        if (string.Compare(paramName, "match_type", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bMatchType = intValue > 0 || ReadFlag(text, false);
                        }
                        else if (bColorNest && string.Compare(paramName, "match_color", StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bMatchColor = intValue > 0 || ReadFlag(text, false);
                        }
                    }
                    continue;
                }
                // section is 1 for sheets and 2 for rows; any other element, or rows when
                // bReadRows is false, is skipped.
                section = 0;
                if (string.Compare(cNode.Name, "sheets", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // A sheets section replaces the current list unless the list was created for
                    // this load.
                    if (!sheetsRead)
                    {
                        listSheet = new ClassSquare.ListaSheet(20);
                    }
                    sheetsRead = true;
                    section = 1;
                }
                else
                {
                    if (!bReadRows || string.Compare(cNode.Name, "rows", StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        continue;
                    }
                    section = 2;
                }
                XmlNode child = cNode.FirstChild;
                for (; child != null; child = child.NextSibling)
                {
                    if (child.NodeType != XmlNodeType.Element || child.Attributes == null)
                    {
                        continue;
                    }
                    if (section == 1)
                    {
                        if (string.Compare(child.Name, "sheet", StringComparison.InvariantCultureIgnoreCase) != 0)
                        {
                            continue;
                        }
                    }
                    else if (string.Compare(child.Name, "row", StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        continue;
                    }
                    // At most 100 sheets and 300 rows are taken; later entries are skipped, and
                    // the rest of the section is still scanned.
                    if (section == 1 && numSheet == 100)
                    {
                        continue;
                    }
                    if (section == 2 && numRow == 300)
                    {
                        continue;
                    }
                    // Both structs are reset and filled from the same attributes, and only the one
                    // for the current section is stored.
                    nItem.Initialize();
                    sheetItem.Initialize();
                    if (section == 1)
                    {
                        // IDs run from 1 in file order within each section, and the two structs
                        // share the number.
                        numSheet = (sheetItem.nID = (nItem.nID = (short)(numSheet + 1)));
                    }
                    else
                    {
                        nItem.rowTipo = (ClassSquare.TYPE_ROW_NEST)(short)CadType.CastToInt(ClassUtily.LeggiAttributo(child, "type_row"), 0, 0, 3);
                        // Row type n is allowed when bit n of bMaskTypes is set; type 2 checks the
                        // value 4. With the default 15 every type from 0 to 3 passes. With a mask
                        // of 3, a type 2 row either becomes RCT_RCT or, without bRecover, ends the
                        // load.
                        if ((bMaskTypes & (byte)Math.Pow(2.0, (double)(short)nItem.rowTipo)) == 0)
                        {
                            if (bRecover)
                            {
                                nItem.rowTipo = ClassSquare.TYPE_ROW_NEST.RCT_RCT;
                            }
                            else
                            {
                                // The rows read so far stay in listRect, but the method returns
                                // -1.
                                failed = true;
                                break;
                            }
                        }
                        // bCuts gives the starting value; a bCut attribute and the type rules
                        // further down can change it.
                        nItem.bCut = bCuts;
                        numRow = (sheetItem.nID = (nItem.nID = (short)(numRow + 1)));
                    }
                    // ReadFlag gets true as its default for the active attribute.
                    nItem.bON = (sheetItem.bON = ReadFlag(ClassUtily.LeggiAttributo(child, "active"), true));
                    nItem.label = (sheetItem.label = ClassUtily.LeggiAttributo(child, "label"));
                    if (section == 1 && string.IsNullOrEmpty(sheetItem.label))
                    {
                        // An unnamed sheet gets a label built from its ID, such as "Tipo #3" for
                        // the third sheet.
                        sheetItem.label = "Tipo #" + sheetItem.nID;
                    }
                    nItem.L = (sheetItem.L = CadType.CastToDbl(ClassUtily.LeggiAttributo(child, "size_l"), 0.0, 0.0, 10000.0));
                    nItem.H = (sheetItem.H = CadType.CastToDbl(ClassUtily.LeggiAttributo(child, "size_h"), 0.0, 0.0, 10000.0));
                    nItem.S = (sheetItem.S = CadType.CastToDbl(ClassUtily.LeggiAttributo(child, "size_s"), 0.0, 0.0, 10000.0));
                    // The last argument passed to CastToInt is 100 for sheets and 999 for rows.
                    nItem.N = (sheetItem.N = CadType.CastToInt(ClassUtily.LeggiAttributo(child, "num_item"), 0, 0, (section == 1) ? 100 : 999));
                    if (section == 2)
                    {
                        nItem.Nmax = CadType.CastToInt(ClassUtily.LeggiAttributo(child, "num_max"), 0, 0, (section == 1) ? 100 : 999);
                    }
                    // fiber's upper argument is max_SheetType, which Initialize keeps between 0
                    // and 50.
                    intValue = CadType.CastToInt(ClassUtily.LeggiAttributo(child, "fiber"), 0, 0, max_SheetType);
                    nItem.fiber = (sheetItem.fiber = (short)intValue);
                    nItem.order = (sheetItem.order = (short)CadType.CastToInt(ClassUtily.LeggiAttributo(child, "order"), 0, 0, 100));
                    nItem.grain = (sheetItem.grain = (short)CadType.CastToInt(ClassUtily.LeggiAttributo(child, "grain"), 0, 0, 2));
                    intValue = -1;
                    text = ClassUtily.LeggiAttributo(child, "color");
                    // A numeric color is read as an integer with -1 as default. A known color name
                    // becomes its OLE value, so "Red" gives 255, and an unknown name gives -1. A
                    // missing color keeps the value set by Initialize.
                    if (CadType.IsNumeric(text, true))
                    {
                        sheetItem.colore = (nItem.colore = CadType.CastToInt(text, -1, -1));
                    }
                    else if (!string.IsNullOrEmpty(text))
                    {
                        Color color = Color.FromName(text);
                        if (color.IsKnownColor)
                        {
                            intValue = ColorTranslator.ToOle(color);
                        }
                        nItem.colore = (sheetItem.colore = ((intValue < 0) ? (-1) : intValue));
                    }
                    if (section == 1)
                    {
                        // Sheet order and color are cleared when the matching switch is off; the
                        // sheet is then stored with group 0, and the loop moves on.
                        if (!bOrderSheetNest)
                        {
                            sheetItem.order = 0;
                        }
                        if (!bColorNest)
                        {
                            sheetItem.colore = -1;
                        }
                        listSheet.Add(new ClassSquare.SingleSheet(sheetItem, 0));
                        continue;
                    }
                    // rotate takes 0, 0 and 2 as CastToInt arguments; 2 is reduced to 1 further
                    // down for most rows.
                    nItem.rotate = (short)CadType.CastToInt(ClassUtily.LeggiAttributo(child, "rotate"), 0, 0, 2);
                    nItem.mirror = ReadFlag(ClassUtily.LeggiAttributo(child, "mirror"), false);
                    // Each optional flag overrides the current value only when its attribute is
                    // present, so a missing attribute keeps the bCuts or Initialize value.
                    text = ClassUtily.LeggiAttributo(child, "bCut");
                    if (!string.IsNullOrEmpty(text))
                    {
                        nItem.bCut = ReadFlag(text, nItem.bCut);
                    }
                    text = ClassUtily.LeggiAttributo(child, "bUseIsle");
                    if (!string.IsNullOrEmpty(text))
                    {
                        nItem.bUseIsle = ReadFlag(text, nItem.bUseIsle);
                    }
                    text = ClassUtily.LeggiAttributo(child, "bAutoPair");
                    if (!string.IsNullOrEmpty(text))
                    {
                        nItem.bAutoPair = ReadFlag(text, nItem.bAutoPair);
                    }
                    text = ClassUtily.LeggiAttributo(child, "bAutoGrid");
                    if (!string.IsNullOrEmpty(text))
                    {
                        nItem.bAutoGrid = ReadFlag(text, nItem.bAutoGrid);
                    }
                    nItem.arrVars = ClassUtily.LeggiAttributo(child, "arrVars");
                    nItem.refRow = ClassUtily.LeggiAttributo(child, "refRow");
                    // refRow1 to refRow10 are merged into one space-separated string: refRow1 "A"
                    // and refRow3 "B" give "p1:A p3:B", which FileStore splits back into
                    // attributes.
                    intValue = 1;
                    while (intValue <= 10)
                    {
                        text = ClassUtily.LeggiAttributo(child, "refRow" + intValue);
                        if (!string.IsNullOrEmpty(text))
                        {
                            if (!string.IsNullOrEmpty(nItem.refRowAdd))
                            {
                                nItem.refRowAdd += " ";
                            }
                            nItem.refRowAdd = nItem.refRowAdd + "p" + intValue + ":" + text;
                        }
                        intValue++;
                    }
                    nItem.edgeTop = ClassUtily.LeggiAttributo(child, "edgeTop");
                    nItem.edgeBottom = ClassUtily.LeggiAttributo(child, "edgeBottom");
                    nItem.edgeLeft = ClassUtily.LeggiAttributo(child, "edgeLeft");
                    nItem.edgeRight = ClassUtily.LeggiAttributo(child, "edgeRight");
                    // rotate 2 is kept only in NEST_TSHAPE mode, for rows that are neither type 0
                    // nor RCT_RCT; any other row with rotate 2 is limited to 1.
                    if (nItem.rotate > 1 && (canShapeNesting != ClassSquare.TYPE_NEST.NEST_TSHAPE || nItem.rowTipo == 0 || nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT))
                    {
                        nItem.rotate = 1;
                    }
                    // Type rules: arrVars is dropped for RCT_RCT and SHAPE, bCut is forced on for
                    // RCT_RCT and off for other non-zero types, and the island and pair flags are
                    // cleared for type 0 and RCT_RCT.
                    if (nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT || nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE)
                    {
                        nItem.arrVars = string.Empty;
                    }
                    if (nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                    {
                        nItem.bCut = true;
                    }
                    else if (nItem.rowTipo != 0)
                    {
                        nItem.bCut = false;
                    }
                    if (nItem.rowTipo == 0 || nItem.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                    {
                        nItem.bUseIsle = (nItem.bAutoPair = false);
                    }
                    // Row order and color are cleared when the matching switch is off, as they are
                    // for sheets, and the row is stored with group 0.
                    if (!bOrderNest)
                    {
                        nItem.order = 0;
                    }
                    if (!bColorNest)
                    {
                        nItem.colore = -1;
                    }
                    listRect.Add(new ClassSquare.SingleRow(nItem, 0));
                }
                // A failed row stops both the row loop and the section loop.
                if (failed)
                {
                    break;
                }
            }
            // The document is emptied and dropped, so no XML stays in memory after loading.
            doc.RemoveAll();
            doc = null;
            return (short)(failed ? (-1) : 0);
        }

        /// <summary>
        /// Writes the job in the layout FileLoad reads and returns 0 or -1. With bOnlyNoUsed, rows
        /// carry only the quantity not yet placed, and inactive or fully placed rows are left out.
        /// With bOnlyNoUsed and an empty path nothing is written, and the result only tells whether
        /// such a row exists (0) or not (-1).
        /// </summary>
        internal short FileStore(string pszPathName, bool bOnlyNoUsed = false)
        {
            bool failed = false;
            int count = 0;
            Color color = Color.Empty;
            // An empty path is an error unless only the check is wanted.
            if (!bOnlyNoUsed && string.IsNullOrEmpty(pszPathName))
            {
                return -1;
            }
            bool onlyCheck = bOnlyNoUsed && string.IsNullOrEmpty(pszPathName);
            doc = new XmlDocument();
            XmlDeclaration newChild = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(newChild);
            XmlElement root = doc.CreateElement("square");
            XmlElement node = null;
            XmlAttribute xmlAttribute = doc.CreateAttribute("version");
            // The version written is fixed at "1.0", whatever the version field holds.
            xmlAttribute.Value = "1.0";
            root.SetAttributeNode(xmlAttribute);
            doc.AppendChild(root);
            XmlElement paramsNode = doc.CreateElement("params");
            root.AppendChild(paramsNode);
            if (!string.IsNullOrEmpty(stOrder))
            {
                WriteInfoParam(paramsNode, "order", stOrder);
            }
            if (!string.IsNullOrEmpty(stProduct))
            {
                WriteInfoParam(paramsNode, "product", stProduct);
            }
            // In check mode, parameters other than order and product, and all sheets, are left
            // out, since the document is thrown away.
            if (!onlyCheck)
            {
                WriteInfoParam(paramsNode, "unit", unit.ToString());
                WriteInfoParam(paramsNode, "works", bWorks ? "yes" : "no");
                WriteInfoParam(paramsNode, "rect_minimize", bRctMinimize ? "yes" : "no");
                WriteInfoParam(paramsNode, "match_zeta", bMatchZeta ? "yes" : "no");
                WriteInfoParam(paramsNode, "use_order", bUseOrder ? "yes" : "no");
                WriteInfoParam(paramsNode, "use_order_sheet", bUseOrderSheet ? "yes" : "no");
                WriteInfoParam(paramsNode, "match_type", bMatchType ? "yes" : "no");
                WriteInfoParam(paramsNode, "match_color", bMatchColor ? "yes" : "no");
                // Lengths are formatted with three decimals and a '.' separator through
                // FormattaQuota.
                WriteInfoParam(paramsNode, "qsL", CadType.FormattaQuota(qsL, 3, '.'));
                WriteInfoParam(paramsNode, "qsR", CadType.FormattaQuota(qsR, 3, '.'));
                WriteInfoParam(paramsNode, "qsB", CadType.FormattaQuota(qsB, 3, '.'));
                WriteInfoParam(paramsNode, "qsT", CadType.FormattaQuota(qsT, 3, '.'));
                WriteInfoParam(paramsNode, "qsInner", CadType.FormattaQuota(qsInner, 3, '.'));
                WriteInfoParam(paramsNode, "direction", nDirection.ToString());
                WriteInfoParam(paramsNode, "corner", nCorner.ToString());
            }
            XmlElement listNode = doc.CreateElement("sheets");
            root.AppendChild(listNode);
            if (!onlyCheck && listSheet != null)
            {
                foreach (ClassSquare.SingleSheet item in listSheet)
                {
                    node = doc.CreateElement("sheet");
                    xmlAttribute = doc.CreateAttribute("active");
                    xmlAttribute.Value = (item.nItem.bON ? "yes" : "no");
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("label");
                    xmlAttribute.Value = item.nItem.label;
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("size_l");
                    xmlAttribute.Value = CadType.FormattaQuota(item.nItem.L, 3, '.');
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("size_h");
                    xmlAttribute.Value = CadType.FormattaQuota(item.nItem.H, 3, '.');
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("size_s");
                    xmlAttribute.Value = CadType.FormattaQuota(item.nItem.S, 3, '.');
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("num_item");
                    xmlAttribute.Value = item.nItem.N.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("fiber");
                    xmlAttribute.Value = item.nItem.fiber.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("grain");
                    xmlAttribute.Value = item.nItem.grain.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    // Sheet order is written only when positive, and color only when non-negative:
                    // a named color by name, any other as the stored integer.
                    if (item.nItem.order > 0)
                    {
                        xmlAttribute = doc.CreateAttribute("order");
                        xmlAttribute.Value = item.nItem.order.ToString();
                        node.SetAttributeNode(xmlAttribute);
                    }
                    color = ((item.nItem.colore < 0) ? Color.Empty : ColorTranslator.FromOle(item.nItem.colore));
                    if (color != Color.Empty)
                    {
                        xmlAttribute = doc.CreateAttribute("color");
                        xmlAttribute.Value = (color.IsNamedColor ? color.Name : item.nItem.colore.ToString());
                        node.SetAttributeNode(xmlAttribute);
                    }
                    listNode.AppendChild(node);
                }
            }
            // failed starts true and turns false at the first row that is written, or would be in
            // check mode. This is the check-mode result; a real save resets it before writing.
            failed = true;
            listNode = doc.CreateElement("rows");
            root.AppendChild(listNode);
            if (listRect != null)
            {
                foreach (ClassSquare.SingleRow row in listRect)
                {
                    count = row.nItem.N;
                    // Inactive rows and rows with zero quantity are skipped, and placed counts
                    // come from listNestPallet, which must be set here. With N 10 and 7 placed,
                    // num_item is written as 3; with 10 placed the row is skipped.
                    if (bOnlyNoUsed)
                    {
                        if (!row.nItem.bON || row.nItem.N == 0)
                        {
                            continue;
                        }
                        count = listNestPallet.GetRowItems(row.nItem.nID, true);
                        if (count >= row.nItem.N)
                        {
                            continue;
                        }
                        count = row.nItem.N - count;
                    }
                    failed = false;
                    // Check mode needs only one qualifying row, so it stops at the first.
                    if (onlyCheck)
                    {
                        break;
                    }
                    node = doc.CreateElement("row");
                    // type_row is left out for type 0, which matches the 0 that FileLoad passes as
                    // the default.
                    if (row.nItem.rowTipo != 0)
                    {
                        xmlAttribute = doc.CreateAttribute("type_row");
                        xmlAttribute.Value = ((short)row.nItem.rowTipo).ToString();
                        node.SetAttributeNode(xmlAttribute);
                    }
                    xmlAttribute = doc.CreateAttribute("active");
                    xmlAttribute.Value = (row.nItem.bON ? "yes" : "no");
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("label");
                    xmlAttribute.Value = row.nItem.label;
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("size_l");
                    xmlAttribute.Value = CadType.FormattaQuota(row.nItem.L, 3, '.');
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("size_h");
                    xmlAttribute.Value = CadType.FormattaQuota(row.nItem.H, 3, '.');
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("size_s");
                    xmlAttribute.Value = CadType.FormattaQuota(row.nItem.S, 3, '.');
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("num_item");
                    xmlAttribute.Value = count.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    if (row.nItem.Nmax > 0)
                    {
                        xmlAttribute = doc.CreateAttribute("num_max");
                        xmlAttribute.Value = row.nItem.Nmax.ToString();
                        node.SetAttributeNode(xmlAttribute);
                    }
                    xmlAttribute = doc.CreateAttribute("grain");
                    xmlAttribute.Value = row.nItem.grain.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("fiber");
                    xmlAttribute.Value = row.nItem.fiber.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    // Row order is written for every row, while sheet order is written only when
                    // positive.
                    xmlAttribute = doc.CreateAttribute("order");
                    xmlAttribute.Value = row.nItem.order.ToString();
                    node.SetAttributeNode(xmlAttribute);
                    if (row.nItem.rotate > 0)
                    {
                        xmlAttribute = doc.CreateAttribute("rotate");
                        xmlAttribute.Value = row.nItem.rotate.ToString();
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (row.nItem.mirror)
                    {
                        xmlAttribute = doc.CreateAttribute("mirror");
                        xmlAttribute.Value = "yes";
                        node.SetAttributeNode(xmlAttribute);
                    }
                    xmlAttribute = doc.CreateAttribute("bCut");
                    xmlAttribute.Value = (row.nItem.bCut ? "yes" : "no");
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("bUseIsle");
                    xmlAttribute.Value = (row.nItem.bUseIsle ? "yes" : "no");
                    node.SetAttributeNode(xmlAttribute);
                    xmlAttribute = doc.CreateAttribute("bAutoPair");
                    xmlAttribute.Value = (row.nItem.bAutoPair ? "yes" : "no");
                    node.SetAttributeNode(xmlAttribute);
                    if (row.nItem.bAutoGrid)
                    {
                        xmlAttribute = doc.CreateAttribute("bAutoGrid");
                        xmlAttribute.Value = "yes";
                        node.SetAttributeNode(xmlAttribute);
                    }
                    color = ((row.nItem.colore < 0) ? Color.Empty : ColorTranslator.FromOle(row.nItem.colore));
                    if (color != Color.Empty)
                    {
                        xmlAttribute = doc.CreateAttribute("color");
                        xmlAttribute.Value = (color.IsNamedColor ? color.Name : row.nItem.colore.ToString());
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (!string.IsNullOrEmpty(row.nItem.arrVars))
                    {
                        xmlAttribute = doc.CreateAttribute("arrVars");
                        xmlAttribute.Value = row.nItem.arrVars;
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (!string.IsNullOrEmpty(row.nItem.refRow))
                    {
                        xmlAttribute = doc.CreateAttribute("refRow");
                        xmlAttribute.Value = row.nItem.refRow;
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (!string.IsNullOrEmpty(row.nItem.refRowAdd))
                    {
                        // A leading space lets " pN:" match the first entry as well, and the colon
                        // keeps "p1:" from matching "p10:". Trace for " p1:A p3:B" with p = 1: the
                        // match is at 0, and the tail "A p3:B" is cut at " p", giving refRow1 =
                        // "A". An entry that ends the string with no value is skipped.
                        string refs = " " + row.nItem.refRowAdd.Trim();
                        for (int p = 1; p <= 10; p++)
                        {
                            int pos = refs.IndexOf(" p" + p + ":");
                            if (pos < 0)
                            {
                                continue;
                            }
                            string part = refs.Substring(pos).Trim();
                            string prefix = "p" + p + ":";
                            if (part.Length == prefix.Length)
                            {
                                continue;
                            }
                            pos = prefix.Length;
                            part = part.Substring(pos);
                            pos = part.IndexOf(" p");
                            if (pos > 0)
                            {
                                part = part.Substring(0, pos);
                            }
                            xmlAttribute = doc.CreateAttribute("refRow" + p);
                            xmlAttribute.Value = part;
                            node.SetAttributeNode(xmlAttribute);
                        }
                    }
                    if (!string.IsNullOrEmpty(row.nItem.edgeTop))
                    {
                        xmlAttribute = doc.CreateAttribute("edgeTop");
                        xmlAttribute.Value = row.nItem.edgeTop;
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (!string.IsNullOrEmpty(row.nItem.edgeBottom))
                    {
                        xmlAttribute = doc.CreateAttribute("edgeBottom");
                        xmlAttribute.Value = row.nItem.edgeBottom;
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (!string.IsNullOrEmpty(row.nItem.edgeLeft))
                    {
                        xmlAttribute = doc.CreateAttribute("edgeLeft");
                        xmlAttribute.Value = row.nItem.edgeLeft;
                        node.SetAttributeNode(xmlAttribute);
                    }
                    if (!string.IsNullOrEmpty(row.nItem.edgeRight))
                    {
                        xmlAttribute = doc.CreateAttribute("edgeRight");
                        xmlAttribute.Value = row.nItem.edgeRight;
                        node.SetAttributeNode(xmlAttribute);
                    }
                    listNode.AppendChild(node);
                }
            }
            // Check mode throws the document away and returns whether a qualifying row was found.
            if (onlyCheck)
            {
                doc.RemoveAll();
                return (short)(failed ? (-1) : 0);
            }
            failed = false;
            FileStream fileStream = null;
            try
            {
                // FileMode.Create overwrites an existing file, and any error while opening or
                // saving gives -1.
                fileStream = new FileStream(pszPathName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                doc.Save(fileStream);
                fileStream.Close();
            }
            catch
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                failed = true;
            }
            doc.RemoveAll();
            return (short)(failed ? (-1) : 0);
        }

        /// <summary>
        /// Appends a param element with name and value attributes under cNode using the shared doc,
        /// so it works only while FileStore's document exists; FileLoad reads these pairs back by
        /// name.
        /// </summary>
        internal void WriteInfoParam(XmlNode cNode, string stName, string stValue)
        {
            XmlAttribute xmlAttribute;
            XmlElement element = doc.CreateElement("param");
            xmlAttribute = doc.CreateAttribute("name");
            xmlAttribute.Value = stName;
            element.SetAttributeNode(xmlAttribute);
            xmlAttribute = doc.CreateAttribute("value");
            xmlAttribute.Value = stValue;
            element.SetAttributeNode(xmlAttribute);
            cNode.AppendChild(element);
        }
    }
}
