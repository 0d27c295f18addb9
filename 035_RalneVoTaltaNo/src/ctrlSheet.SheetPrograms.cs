/*
 * Rebuilds the sheet tree and one temporary program file per pallet from the current nesting
 * result. ReadPezzo first closes the shown piece and clears the tree. It then derives unit, feed
 * and Z settings into fields that the InsertSubNest and InsertCuts_* helpers read while writing.
 * Next it walks every pallet from Square.GetPallet: it adds a tree node with detail children,
 * loads or creates a prototype piece, stamps sheet size and description, stores it to a scratch
 * file and copies that into the pallet's temp file, adding prototype work sections, nested parts
 * and cuts. It then either discards everything on error or selects each sheet node so its load
 * state sets an icon, and refreshes the counters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Tao.Platform.Windows;

using Q = RalneVo.TaltaNo.StringPool;
using RalneVo.TaltaNo;
using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.ClsSquare;


namespace RalneVo.TaltaNo
{
    public partial class ctrlSheet : UserControl
    {
        /// <summary>
        /// _actSheet is the tree index left selected at the end; zero, negative or out-of-range
        /// values fall back to the first sheet.
        /// </summary>
        internal void ReadPezzo(int _actSheet = 0)
        {
            // forza refresh descrizione folder ...
            UpdateFolderName();

            // The current piece is closed before the early returns, so even when there is nothing
            // nested to show, no piece stays open.
            ClosePezzo();

            // The tree is cleared only after these checks pass, so on an early return its nodes
            // are not touched here.
            if (!CommonSet.mViewNesting)
                return;

            // A nesting that has not run, or that produced zero pallets, leaves the method before
            // any per-pallet array is sized.
            if ((!CommonSet.m_CadNesting.IsNested) || (CommonSet.m_CadNesting.Square.NumPallet == 0))
                return;


            // BeginUpdate is paired with the EndUpdate call in both the error branch and the
            // success branch at the end of the method.
            treeSheet.BeginUpdate();
            treeSheet.Nodes.Clear();

            int j = 0, l = 0, k = 0;
            string stpref = string.Empty,stpath = string.Empty;
            // A prototype file in the custom config folder is preferred; if it is absent, the
            // model file for the PIECE type is used instead.
            stpath = CommonSet.mCadSystem.GetDirCadCstConfig() + Q.Literals.Get(4060);
            if (!File.Exists(stpath))
                stpath = CommonSet.mCadPiece.GetModelFile(CAD_PIECETYPE.PIECE, false);

            // k first holds the pallet count to size the arrays below, then is reused as the row
            // count for the per-pallet row loop.
            k = CommonSet.m_CadNesting.Square.NumPallet;
            // These parallel arrays are all indexed by pallet. They hold the temp file name, the
            // error flag (_stateN), the clean-load flag (_stateW), the group number, the
            // repetition count and the signed step count.
            _tmpfile = new string[k];
            _stateN = new Byte[k];
            _stateW = new Byte[k];
            _nGroup = new Int16[k];
            _nRepetition = new Int32[k];
            _stateStepBS = new Int16[k];

            nGroups = 0;
            for (j = 0; j < k; j++)
            {
                // Each pallet gets its own temp file name up front, so a pallet that aborts part
                // way still has a name for RemoveTmpFiles to clean up.
                _tmpfile[j] = CommonSet.GetTempFile(Q.Literals.Get(211998), "", "");
                _stateN[j] = 0;
                _stateW[j] = 0;
                _nGroup[j] = 0;
                // Repetition defaults to 1. The pallet loop raises it for repeated pallets, or
                // sets 0 for pre-virtual ones.
                _nRepetition[j] = 1;
                _stateStepBS[j] = 0;
            }
            // stTmpFile is a single scratch file that is reused for every pallet: the prototype is
            // stored there, then copied into that pallet's own temp file.
            string stTmpFile = CommonSet.GetTempFile(Q.Literals.Get(211998), "", "");

            Int16 nError = 0;
            int nMaxItems = 0;
            int nItemXsheet = 0;
            int iInitSheet = 0;

            // From here on k is the number of nesting rows, and each pallet scans all of them.
            k = CommonSet.m_CadNesting.Square.NumRow;
            nUnit = CommonSet.m_CadNesting.Square.UnitPiece;
            // nUnit 0 is handled as millimetres and any other value as inches. fattQ scales
            // configured lengths by 1/25.4, so a 2.54 setting becomes 0.1.
            nDec = (nUnit == 0) ? CommonSet.mDecMM : CommonSet.mDecINCH;
            epsQ = CommonSet.EpsilonQuota(nUnit);
            fattQ = (nUnit == 0) ? 1.0 : 1.0 / 25.4;
            // Only the tool diameter is unit-scaled and the inner margin is added as is. In inch
            // mode, a 10 diameter plus a 0.5 margin gives about 0.394 + 0.5 = 0.894.
            deltaXYneutral = CommonSet.m_CadNesting.Square.FiTool * ((nUnit == 0) ? 1.0 : 1.0 / 25.4) + CommonSet.m_CadNesting.Square.MarginInner;

            // feedDown starts equal to the converted entry feed; it is replaced below only when
            // that value counts as null.
            feedIN = CommonSet.ConvertiFeed(CommonSet.mNest_FeedIN,0, nUnit);
            feedDown = feedIN;
            feed = CommonSet.ConvertiFeed(CommonSet.mNest_CutFeed,0, nUnit);
            feedAria = CommonSet.ConvertiFeed(CommonSet.mNest_CutFeedAir,0, nUnit);
            double minArea = 0, minDim = 0;
            bUseFeed = true;
            // With no cut feed, a positive mCopCUTRECT and no cut optimisation, all feeds are
            // zeroed and bUseFeed is cleared without consulting the tool table.
            if ( CommonSet.IsFeedNull(feed,nUnit) && (CommonSet.mCopCUTRECT > 0) && (!CommonSet.bNest_CutOptimize))
            {
                feed = feedAria = 0;
                bUseFeed = false;
            }
            else
            {
                // The tool table is queried only when the configured feed is null and mCadTecno
                // exists. The value written by reference is converted only when the lookup returns
                // true.
                if ((CommonSet.IsFeedNull(feed,nUnit)) && (CommonSet.mCadTecno != null) && (CommonSet.mCadTecno.LeggiUtensileInfo(0, CommonSet.mNest_TecMac, CommonSet.mNest_TecGrp, CommonSet.mNest_TecSubGrp, CommonSet.mNest_TecTool, 0, (long)CAD_TECNODATA.FEED, "", ref feed)))
                {
                    feed = CommonSet.ConvertiFeed(feed,0, nUnit);
                }
                if ((CommonSet.IsFeedNull(feedDown,nUnit)) && (CommonSet.mCadTecno != null) && (CommonSet.mCadTecno.LeggiUtensileInfo(0, CommonSet.mNest_TecMac, CommonSet.mNest_TecGrp, CommonSet.mNest_TecSubGrp, CommonSet.mNest_TecTool, 0, (long)CAD_TECNODATA.FEED_UP_DOWN, "", ref feedDown)))
                {
                    feedDown = CommonSet.ConvertiFeed(feedDown,0, nUnit);
                }
                // The fallback order is cut from down, air from cut, down from cut. For example,
                // with a null cut feed, a failed tool lookup and an entry feed of 2000, feed
                // becomes 2000, and a null air feed also becomes 2000.
                if (CommonSet.IsFeedNull(feed,nUnit))
                {
                    // se non definita feed prendo quella di DOWN
                    feed = feedDown;
                }
                if (CommonSet.IsFeedNull(feedAria,nUnit))
                {
                    // se non definita feed prendo quella di CUT
                    feedAria = feed;
                }
                if (CommonSet.IsFeedNull(feedDown,nUnit))
                {
                    // se non definita feed prendo quella di CUT
                    feedDown = feed;
                }
                // Only when every source failed are all three feeds zeroed, which also disables
                // feed output through bUseFeed.
                if (CommonSet.IsFeedNull(feed,nUnit))
                {
                    // se pur sempre non definita feed mi ritiro
                    feed = feedDown = feedAria = 0;
                    bUseFeed = false;
                }
            }

            // bDiffSpeed is true when the cut and air feeds differ by more than the tolerance
            // given by 0.002 converted to the current unit.
            bDiffSpeed = (CommonSet.IsFeedNull(feed - feedAria, nUnit, CommonSet.ConvertiFeed(0.002, 0, nUnit)) ? 0 : 1) != 0;

            // All depths are stored as absolute scaled values. Only qzAir takes a sign, becoming
            // negative when mZdirIn is positive.
            qzOver = Math.Abs(CommonSet.mNest_CutZover * fattQ);
            qzSmall = Math.Abs(CommonSet.mNest_SmallZeta * fattQ);
            qzAir = Math.Abs(CommonSet.mNest_CutZair * fattQ);
            if (CommonSet.mZdirIn > 0)
                qzAir = -qzAir;
            deltaXYair = Math.Abs(CommonSet.mNest_CutXYmaxAir * fattQ);
            qInZetaXY = Math.Abs(CommonSet.mNest_CutInZetaXY * fattQ);
            stZeta = string.Empty;

            // The Z text is chosen in three cases. A depth below epsQ gives only the direction
            // literal. mZdirIn 0 gives a prefix, the formatted depth and a suffix. A positive
            // mZdirIn gives another prefix and the depth. A negative mZdirIn with a non-zero depth
            // leaves the text empty.
            if (Math.Abs(qzOver) < epsQ)
            {
                stZeta = (CommonSet.mZdirIn == 0) ? Q.Literals.Get(179772) : Q.Literals.Get(50164);
            }
            else if (CommonSet.mZdirIn == 0)
            {
                stZeta = Q.Literals.Get(215268) + CadType.FormattaQuota(qzOver, nDec, '.') + Q.Literals.Get(4262);
            }
            else if (CommonSet.mZdirIn > 0)
            {
                stZeta = Q.Literals.Get(215282) + CadType.FormattaQuota(qzOver, nDec, '.');
            }

            // Same three cases as the over-cut depth, using the small-part depth and without the
            // trailing suffix.
            stZetaSmall = string.Empty;
            if (Math.Abs(qzSmall) < epsQ)
            {
                stZetaSmall = (CommonSet.mZdirIn == 0) ? Q.Literals.Get(179772) : Q.Literals.Get(50164);
            }
            else if (CommonSet.mZdirIn == 0)
            {
                stZetaSmall = Q.Literals.Get(215292) + CadType.FormattaQuota(qzSmall, nDec, '.');
            }
            else if (CommonSet.mZdirIn > 0)
            {
                stZetaSmall = Q.Literals.Get(215304) + CadType.FormattaQuota(qzSmall, nDec, '.');
            }



            // Z sul padre per scarti...
            qzScrap = CommonSet.mNest_ScrapZeta;
            // The scrap depth is limited to 5 toward the working direction before any unit
            // conversion, so in inch mode a -8 setting becomes -5, then about -0.197.
            if (CommonSet.mZdirIn == 0 && qzScrap < -5)
                qzScrap = -5;
            else if (CommonSet.mZdirIn > 0 && qzScrap > 5)
                qzScrap = 5;

            if (nUnit > 0)
                qzScrap *= 1.0 / 25.4;
            stZetaScrap = string.Empty;
            // Both branches start from the same direction literal. A non-zero depth then appends a
            // literal chosen by sign plus the absolute value, so -2 appends the negative-side
            // literal and "2" formatted to nDec places.
            if (Math.Abs(qzScrap) < epsQ)
            {
                stZetaScrap = (CommonSet.mZdirIn == 0) ? Q.Literals.Get(179772) : Q.Literals.Get(50164);
            }
            else
            {
                stZetaScrap = (CommonSet.mZdirIn == 0) ? Q.Literals.Get(179772) : Q.Literals.Get(50164);
                if (qzScrap > 0)
                    stZetaScrap += Q.Literals.Get(172308) + CadType.FormattaQuota(qzScrap, nDec, '.');
                else
                    stZetaScrap += Q.Literals.Get(5310) + CadType.FormattaQuota((Math.Abs(qzScrap)), nDec, '.');
            }

            // b_worksOnlyCuts is true when works are enabled but cuts are not; in that case the
            // cut insertion block below is skipped for every pallet.
            bool bWorks = CommonSet.m_CadNesting.Square.Works;
            // With flip active, every file gets two side sections instead of one, and worksProto
            // needs four capture lists instead of two.
            bool bUseFlip = CommonSet.IsActiveNestingFlip(false, true);
            bool b_worksOnlyCuts = (bWorks && !(CommonSet.m_CadNesting.Square.Cuts));

            int nItemPallet = 0, nPalletRow = 0;
            double dItemPallet_L = 0;
            int nCurPallet = 0, nActPallet = 0;

            int nRepetition = 1;
            // bProtoRead becomes true after the first pallet's copy. From then on the prototype is
            // loaded with a different option literal, and copying stops at the first section
            // marker, so the works captured from the first pallet are reused.
            bool bBackPage = false, bPreCut = false, bPreVirtual = false, bProtoRead = false;
            Int16 nFileFlip = 1;

            // Once a prototype load fails, bReadFile stays false and later pallets go straight to
            // an empty piece.
            bool bReadFile = true;
            bool bFileErr = false;
            Int16 nGrp = 0;
            // Starting nGrpold at -1, together with the nCurPallet check, keeps the first pallet
            // from getting a group separator.
            Int16 nGrpold = -1;

            ClassSquare.TYPE_NEST nShape = CommonSet.m_CadNesting.Square.ShapeNesting;

            Int32 nWorkDone = 0;
            int nWorkSheet = 0;
            // worksProto slots 0 and 1 belong to the first side and slots 2 and 3 to the flipped
            // side. The even slot is written before the parts and the odd slot after the cuts.
            nMaxItems = ((bUseFlip) ? 4 : 2);
            worksProto = new List<string>[nMaxItems];
            for (j = 0; j < nMaxItems; j++)
            {
                worksProto[j] = new List<string>();
            }
            bool bColorCutNeedUpdate = false;

            // GetPallet returns false after the last pallet. nCurPallet advances only at the
            // bottom of the body, so a break leaves it on the failing pallet.
            while (CommonSet.m_CadNesting.Square.GetPallet(nCurPallet, ref nItemPallet, ref nPalletRow, ref dItemPallet_L, ref iInitSheet, ref bPreVirtual, ref nRepetition, ref nItemXsheet, ref bBackPage))
            {
                // nGroups tracks the highest group number seen and is raised by one after the
                // loop, so it ends as that maximum plus one.
                CommonSet.m_CadNesting.Square.GetSheet(nItemPallet, ref nItemSheet, ref nGrp);
                _nGroup[nCurPallet] = nGrp;
                if (nGrp > nGroups)
                    nGroups = nGrp;
                // A repetition above 1 is kept as is, a pre-virtual pallet is marked 0, and any
                // other pallet keeps the default of 1.
                if (nRepetition > 1)
                    _nRepetition[nCurPallet] = nRepetition;
                else if (bPreVirtual)
                    _nRepetition[nCurPallet] = 0;

                // The sheet node's Name is the bare pallet index. Child nodes use a prefix, the
                // pallet index, a separator and a child number.
                nd_sheet = new DevComponents.AdvTree.Node();
                nd_sheet.Name = nCurPallet.ToString();
                // The header text is built before dItemPallet_L is reused as an area accumulator
                // in the row loop. The shown value is capped at 100 with two decimals.
                nd_sheet.Text = CommonSet.mNest_TcnPrefix + Q.Literals.Get(1182)+ nItemPallet.ToString() + Q.Literals.Get(1182) + nPalletRow.ToString() + Q.Literals.Get(5650) + CommonSet.LeggiMessaggio(1430, false).ToLowerInvariant() + Q.Literals.Get(215314) + CadType.FormattaQuota(Math.Min(dItemPallet_L, 100), 2, '.') + Q.Literals.Get(215324);

                nd_sheet.Checked = true;
                nd_sheet.CheckBoxVisible = true;

                // A solid top border marks where the group changes from the previous pallet,
                // visually separating sheets of different groups.
                if (nCurPallet > 0 && nGrp != nGrpold)             // linea che lega pezzi dello stesso sheet...
                {
                    nd_sheet.Style = new DevComponents.DotNetBar.ElementStyle();
                    nd_sheet.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
                    nd_sheet.Style.BorderTopWidth = 2;
                    nd_sheet.Style.BorderColor = Color.LightSlateGray;
                }
                treeSheet.Nodes.Add(nd_sheet);

                nGrpold = nGrp;
                // Summary children are numbered from 1000 so their names stay apart from row
                // children, which are named by row index, as long as there are fewer than 1000
                // rows.
                int nj = 1000;
                if (nRepetition > 1)
                {
                    nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(417, false) + Q.Literals.Get(5630) + nRepetition.ToString());
                    nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                    ++nj;
                    nd.CheckBoxVisible = false;
                    nd_sheet.Nodes.Add(nd);
                }
                nWorkSheet = 0;
                // For each row, GetRowItems counts that row's items on this pallet. Rows with zero
                // items get no child node.
                for (j = 0; j < k; j++)
                {
                    CommonSet.m_CadNesting.Square.GetIdxRow(j, ref nItemRow);

                    l = CommonSet.m_CadNesting.Square.GetRowItems((int)nItemRow.nID,nItemPallet, nPalletRow, false);
                    // nWorkDone sums N for active rows only on the first pallet, so each row is
                    // counted once however many pallets exist.
                    if (nCurPallet == 0 && nItemRow.bON)
                    {
                        nWorkDone += nItemRow.N;
                    }
                    if (l > 0)
                    {
                        nWorkSheet += l;
                        // Row area is length by height by count, or the master rectangle for shape
                        // rows. In millimetres it is divided by 1e6, so 600 x 400 x 3 = 720000
                        // becomes 0.72.
                        dItemPallet_L = nItemRow.L * nItemRow.H * l;
                        if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE)
                        {
                            dItemPallet_L = nItemRow.rctMaster.DIMX * nItemRow.rctMaster.DIMY * l;
                        }
                        if (nUnit == 0)
                            dItemPallet_L /= 1000000.0F;
                        // The area text is left out only when the nesting is true-shape and the
                        // row is not one of the two rectangle row types.
                        if (nShape != ClassSquare.TYPE_NEST.NEST_TSHAPE || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)
                            nd = new DevComponents.AdvTree.Node(Q.Literals.Get(215332) + nItemRow.nID.ToString() + Q.Literals.Get(5650) + l.ToString() + Q.Literals.Get(215352) + CommonSet.LeggiMessaggio(1430, false).ToLowerInvariant() + Q.Literals.Get(215314) + CadType.FormattaQuota(dItemPallet_L, -2, '.') + ((nUnit == 0) ? Q.Literals.Get(215362) : Q.Literals.Get(64686)) + CommonSet.quadrChar.ToString() + Q.Literals.Get(5658));
                        else
                            nd = new DevComponents.AdvTree.Node(Q.Literals.Get(215332) + nItemRow.nID.ToString() + Q.Literals.Get(5650) + l.ToString() + Q.Literals.Get(5658));
                        nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + j.ToString();
                        nd.CheckBoxVisible = false;
                        nd.Style = new DevComponents.DotNetBar.ElementStyle();
                        nd.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
                        nd.Style.BorderLeftWidth = 10;
                        // Row colours are looked up by nID - 1, so row IDs are expected to start
                        // at 1.
                        nd.Style.BorderColor = CommonSet.GetNestingColor(nItemRow.nID - 1);
                        nd_sheet.Nodes.Add(nd);
                    }
                }
                // The total node shows the item count of one sheet, with the repetition appended
                // as a multiplier when the sheet repeats.
                nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(1873, false) + Q.Literals.Get(5630) + nWorkSheet.ToString() + (nRepetition > 1 ? Q.Literals.Get(65690) + nRepetition.ToString() : ""));
                nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                ++nj;
                nd.CheckBoxVisible = false;
                nd.Style = new DevComponents.DotNetBar.ElementStyle();
                nd.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.DashDotDot;
                nd.Style.BorderBottomWidth = 1;
                nd.Style.BorderColor = Color.Black;
                nd_sheet.Nodes.Add(nd);
                if (CommonSet.bNest_SheetName)
                {
                    nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(314, false) + Q.Literals.Get(5630) + nItemSheet.label);
                    nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                    nd.CheckBoxVisible = false;
                    nd_sheet.Nodes.Add(nd);
                    ++nj;
                }
                nd = new DevComponents.AdvTree.Node(Q.Literals.Get(215370) + CadType.FormattaQuota(nItemSheet.L, 2, '.') + Q.Literals.Get(20120) + CadType.FormattaQuota(nItemSheet.H, 2, '.') + Q.Literals.Get(20120) + CadType.FormattaQuota(nItemSheet.S, 2, '.') + Q.Literals.Get(4054) + ((nUnit == 0) ? Q.Literals.Get(64700) : Q.Literals.Get(64686)));
                nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                nd.CheckBoxVisible = false;
                nd_sheet.Nodes.Add(nd);
                ++nj;
                // A grain value of 1 shows one orientation literal; any other positive value shows
                // the other.
                if (nItemSheet.grain > 0)            // Rotazione Grana
                {
                    nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(1936, false) + Q.Literals.Get(5630) + ((nItemSheet.grain == 1) ? Q.Literals.Get(16794) : Q.Literals.Get(20108)));
                    nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                    nd.CheckBoxVisible = false;
                    nd_sheet.Nodes.Add(nd);
                    ++nj;
                }
                if (CommonSet.mNestNumPanels > 0)            // fibra o schema di taglio
                {
                    // Column 0 of mNestPanels is the display name used here and in the
                    // description. Column 1 is the code written into the info sector below.
                    nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(1867, false) + Q.Literals.Get(5630) + CommonSet.mNestPanels[nItemSheet.fiber, 0]);
                    nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                    nd.CheckBoxVisible = false;
                    nd_sheet.Nodes.Add(nd);
                    ++nj;
                }
                // colore holds an OLE colour, and a negative value means the sheet has no colour.
                if (nItemSheet.colore >= 0)            // Colore...
                {
                    nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(333, false) + Q.Literals.Get(5630) + System.Drawing.ColorTranslator.FromOle(nItemSheet.colore).Name);
                    nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                    nd.CheckBoxVisible = false;
                    nd.Style = new DevComponents.DotNetBar.ElementStyle();
                    nd.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
                    nd.Style.BorderRightWidth = 10;
                    nd.Style.BorderColor = System.Drawing.ColorTranslator.FromOle(nItemSheet.colore);
                    ++nj;
                    nd_sheet.Nodes.Add(nd);
                }
                // The sign of _stateStepBS records the page: positive for the front, negative for
                // the back. Five items on a back page store -5.
                if (CommonSet.bNest_Step)
                {
                    if (nShape != ClassSquare.TYPE_NEST.NEST_TSHAPE || !CommonSet.mProjectTrueShape)
                    {
                        if (!bBackPage)
                        {
                            nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(1891, false) + Q.Literals.Get(5630) + nItemXsheet.ToString());
                            _stateStepBS[nCurPallet] = (Int16)nItemXsheet;
                        }
                        else
                        {
                            nd = new DevComponents.AdvTree.Node(CommonSet.LeggiMessaggio(1892, false) + Q.Literals.Get(5630) + nItemXsheet.ToString());
                            _stateStepBS[nCurPallet] = (Int16)(-nItemXsheet);
                        }
                        nd.Name = Q.Literals.Get(14) + nCurPallet.ToString() + Q.Literals.Get(4376) + nj.ToString();
                        ++nj;
                        nd.CheckBoxVisible = false;
                        nd_sheet.Nodes.Add(nd);
                    }
                }
                // The sheet is re-read with the overload that has no group argument before its
                // values are written into the piece.
                CommonSet.m_CadNesting.Square.GetSheet(nItemPallet, ref nItemSheet);
                // -1 means nothing has been loaded yet, so when prototype reading is skipped the
                // empty-piece fallback below still runs.
                nError = -1;
                // A negative repetition reuses the previous pallet's file: this pallet's own temp
                // file is deleted and its slot points to the prior name.
                if (_nRepetition[nCurPallet] < 0)
                {
                    CadUtily.EliminaFile(_tmpfile[nCurPallet]);
                    _tmpfile[nCurPallet] = _tmpfile[nCurPallet - 1];
                    nError = 0;
                }
                else
                {
                    if (bReadFile && File.Exists(stpath))
                    {
                        // The load option depends on whether the prototype was already read and on
                        // flip mode. A failure here permanently disables prototype loading for
                        // later pallets.
                        nError = CommonSet.mAuxPiece.FileLoad(stpath, Q.Literals.Get(215388) + ((bProtoRead) ? Q.Literals.Get(21352) : ((bUseFlip) ? Q.Literals.Get(215426) : Q.Literals.Get(1148))));
                        if (nError != 0)
                            bReadFile = false;
                    }
                    // If loading failed or was skipped, an empty piece is created so the pallet
                    // still gets a file.
                    if (nError != 0)
                        nError = CommonSet.mAuxPiece.FileNew("");
                    if (nError == 0)
                    {
                        if (nCurPallet == 0)
                        {
                            // The first pallet's piece code decides the encoding of every temp
                            // file: Unicode when positive, otherwise ASCII.
                            CommonSet.mNest_ProtoCode = CommonSet.mAuxPiece.PieceCode;
                        }
                        // Pass counters are reset and the piece is sized to the sheet in the
                        // nesting unit before the description is built.
                        CommonSet.mAuxPiece.PiecePassR = 0;
                        CommonSet.mAuxPiece.PiecePassW = 0;
                        CommonSet.mAuxPiece.SetDims(nUnit, nItemSheet.L, nItemSheet.H, nItemSheet.S);
                        stpref = CommonSet.mAuxPiece.PieceDescr;
                        // Order ref, product ref, fibre name and colour name are each appended,
                        // with a separator, only when present, so a sheet with none of them keeps
                        // the base description.
                        if (!string.IsNullOrEmpty(CommonSet.m_CadNesting.Square.OrderRef))
                        {
                            stpref += (Q.Literals.Get(5800) + CommonSet.LeggiMessaggio(1914, false).ToLowerInvariant() + Q.Literals.Get(5630) + CommonSet.m_CadNesting.Square.OrderRef);
                        }
                        if (!string.IsNullOrEmpty(CommonSet.m_CadNesting.Square.ProductRef))
                        {
                            stpref += (Q.Literals.Get(5800) + CommonSet.LeggiMessaggio(1919, false).ToLowerInvariant() + Q.Literals.Get(5630) + CommonSet.m_CadNesting.Square.ProductRef);
                        }
                        if (nItemSheet.fiber > 0)
                        {
                            stpref += (Q.Literals.Get(5800) + CommonSet.LeggiMessaggio(1867, false).ToLowerInvariant() + Q.Literals.Get(5630) + CommonSet.mNestPanels[nItemSheet.fiber, 0]);
                        }
                        if (nItemSheet.colore >= 0)
                        {
                            stpref += (Q.Literals.Get(5800) + CommonSet.LeggiMessaggio(333, false).ToLowerInvariant() + Q.Literals.Get(5630) + System.Drawing.ColorTranslator.FromOle(nItemSheet.colore).Name);
                        }
                        CommonSet.mAuxPiece.PieceDescr = stpref;

                        // The grain, fibre code and colour info entries are written only when
                        // their field is enabled. They share nError by reference, which FileStore
                        // then overwrites.
                        if (CommonSet.m_enFieldGRAIN > 0)
                        {
                            // Grana...
                            CommonSet.mAuxPiece.SetCstSector(CAD_PIECESECT.enSectInfo, Q.Literals.Get(9002), nItemSheet.grain.ToString(), 0, ref nError);
                        }
                        if (CommonSet.m_enFieldTEXTUREPREV > 0 && nItemSheet.fiber > 0 && !string.IsNullOrEmpty(CommonSet.mNestPanels[nItemSheet.fiber, 1]))
                        {
                            // Codice fibra e/o schema taglio...
                            CommonSet.mAuxPiece.SetCstSector(CAD_PIECESECT.enSectInfo, Q.Literals.Get(9126), CommonSet.mNestPanels[nItemSheet.fiber, 1], 0, ref nError);
                        }
                        if (CommonSet.m_enFieldCLRPREV > 0 && nItemSheet.colore >= 0)
                        {
                            // prevalenza colore
                            CommonSet.mAuxPiece.SetCstSector(CAD_PIECESECT.enSectInfo, Q.Literals.Get(9108), nItemSheet.colore.ToString(), 0, ref nError);
                        }
                        // The piece is stored to the scratch file and closed. Only the store
                        // result decides whether the whole pallet loop stops.
                        nError = CommonSet.mAuxPiece.FileStore(stTmpFile, "");
                        CommonSet.mAuxPiece.FileClose();
                    }
                    // A store failure stops processing of all remaining pallets, not just this
                    // one, and leads to the error branch after the loop.
                    if (nError != 0)
                    {
                        bFileErr = true;
                        break;
                    }
                    // copia su file TMP...
                    StreamReader reader = null;
                    StreamWriter writer = null;
                    try
                    {
                        reader = new StreamReader(stTmpFile);
                        // The temp file is opened without append, so a reused name is overwritten
                        // rather than extended.
                        writer = new StreamWriter(_tmpfile[nCurPallet], false, ((CommonSet.mNest_ProtoCode > 0) ? Encoding.Unicode : Encoding.ASCII));
                        nError = 0;

                        // nWorks -1 means no capture list is active. bDxfText is 0, 1 or 2 and
                        // carries a text-entity flag to the following lines. nElement stays -1
                        // until the first section marker, then holds 0 to 3.
                        int nWorks = -1;
                        int bDxfText = 0;
                        bool bProto = false;
                        int nPos = 0, nEnd = 0;

                        Int16 nElement = -1;

                        while (!reader.EndOfStream)
                        {
                            // Empty lines are dropped and every other line is trimmed before any
                            // test, so the temp file has no indentation or blank lines.
                            stpref = reader.ReadLine();
                            if (!string.IsNullOrEmpty(stpref))
                            {
                                stpref = stpref.Trim();
                                if (!string.IsNullOrEmpty(stpref))
                                {
                                    // Lines with this prefix are copied verbatim and skip all
                                    // section handling, wherever they appear.
                                    if (stpref.StartsWith(Q.Literals.Get(215436), StringComparison.InvariantCulture))
                                    {
                                        writer.WriteLine(stpref);
                                        continue;
                                    }

                                    // A section marker or the end marker closes any open capture
                                    // and clears the text flag.
                                    if (stpref.StartsWith(Q.Literals.Get(215448), StringComparison.InvariantCulture) ||
                                        string.Compare(stpref, Q.Literals.Get(21028), StringComparison.InvariantCulture) == 0)
                                    {
                                        nWorks = -1;
                                        bDxfText = 0;
                                    }

                                    // Exact section names set nElement 1, 2 or 0, and any other
                                    // marker with the section prefix sets 3. Exact matches are
                                    // tested first, so they win over the prefix test.
                                    if (string.Compare(stpref, Q.Literals.Get(20838), StringComparison.InvariantCulture) == 0)
                                    {
                                        nElement = 1;
                                    }
                                    else if (string.Compare(stpref, Q.Literals.Get(215462), StringComparison.InvariantCulture) == 0)
                                    {
                                        nElement = 2;
                                    }
                                    else if (string.Compare(stpref, Q.Literals.Get(215480), StringComparison.InvariantCulture) == 0)
                                    {
                                        nElement = 0;
                                    }
                                    else if (stpref.StartsWith(Q.Literals.Get(215448), StringComparison.InvariantCulture))
                                    {
                                        nElement = 3;
                                    }
                                    // Only lines before the first section marker are written
                                    // directly; everything after is either captured or dropped.
                                    if (nElement < 0)
                                    {
                                        writer.WriteLine(stpref);
                                    }

                                    // After the first pallet only the header is needed, so copying
                                    // stops at the first section because the works were already
                                    // captured.
                                    if (bProtoRead && nElement >= 0)
                                        break;

                                    // A section past the second, or the second section without
                                    // flip, ends the copy. The rest of the prototype is replaced
                                    // by generated content.
                                    if (nElement > 2 || (!bUseFlip && nElement > 1))
                                        break;

                                    // solo entities
                                    if (nElement > 0 && !stpref.StartsWith(Q.Literals.Get(215448), StringComparison.InvariantCulture) && string.Compare(stpref, Q.Literals.Get(21028), StringComparison.InvariantCulture) != 0)
                                    {
                                        // Lines with this prefix continue the current entity. They
                                        // are added to the open list, and a line ending in the
                                        // closing literal ends the capture.
                                        if (stpref.StartsWith(Q.Literals.Get(14), StringComparison.InvariantCulture))
                                        {
                                            if (nWorks >= 0)
                                            {
                                                worksProto[nWorks].Add(stpref);
                                                if (stpref.EndsWith(Q.Literals.Get(215498), StringComparison.InvariantCulture))
                                                    nWorks = -1;
                                            }
                                        }
                                        else if (stpref.StartsWith(Q.Literals.Get(20954), StringComparison.InvariantCulture))
                                        {
                                            // Each new entity line restarts classification. A line
                                            // containing the literal tested next at any position
                                            // after the first character is dropped entirely.
                                            nWorks = -1;
                                            bProto = false;
                                            if (stpref.IndexOf(Q.Literals.Get(215506), StringComparison.CurrentCultureIgnoreCase) <= 0)
                                            {
                                                // Entities with neither tag literal are kept only as
                                                // followers of a text entity. They need one of the
                                                // two text literals, must not carry any of the three
                                                // listed codes, and go to the base list plus one
                                                // when bDxfText is 2.
                                                if (stpref.IndexOf(Q.Literals.Get(215522), StringComparison.CurrentCultureIgnoreCase) <= 0 && stpref.IndexOf(Q.Literals.Get(215548), StringComparison.CurrentCultureIgnoreCase) <= 0)
                                                {
                                                    if (bDxfText == 0)
                                                        continue;

                                                    if (stpref.IndexOf(Q.Literals.Get(215574)) <= 0 && stpref.IndexOf(Q.Literals.Get(215592)) <= 0)
                                                    {
                                                        bDxfText = 0;
                                                        continue;
                                                    }

                                                    if (stpref.IndexOf(Q.Literals.Get(5330) + "8121" + Q.Literals.Get(18498)) > 0 ||
                                                        stpref.IndexOf(Q.Literals.Get(5330) + "8122" + Q.Literals.Get(18498)) > 0 ||
                                                        stpref.IndexOf(Q.Literals.Get(5330) + "8123" + Q.Literals.Get(18498)) > 0)
                                                    {
                                                        bDxfText = 0;
                                                        continue;
                                                    }
                                                    // The base list is 0 for section 1 and 2 for section
                                                    // 2; a second-stage text flag moves the entity to
                                                    // the odd, trailing list.
                                                    nWorks = (nElement == 1) ? 0 : 2;
                                                    if (bDxfText > 1)
                                                        ++nWorks;
                                                }
                                                else
                                                {
                                                    // A tagged entity with a text literal follows the
                                                    // same follower rule, so it is kept only right after
                                                    // a flagged text entity.
                                                    if (stpref.IndexOf(Q.Literals.Get(215574)) > 0 || stpref.IndexOf(Q.Literals.Get(215592)) > 0)
                                                    {
                                                        if (bDxfText == 0)
                                                            continue;

                                                        if (stpref.IndexOf(Q.Literals.Get(5330) + "8121" + Q.Literals.Get(18498)) > 0 ||
                                                            stpref.IndexOf(Q.Literals.Get(5330) + "8122" + Q.Literals.Get(18498)) > 0 ||
                                                            stpref.IndexOf(Q.Literals.Get(5330) + "8123" + Q.Literals.Get(18498)) > 0)
                                                        {
                                                            bDxfText = 0;
                                                            continue;
                                                        }
                                                        nWorks = (nElement == 1) ? 0 : 2;
                                                        if (bDxfText > 1)
                                                            ++nWorks;
                                                    }
                                                    else
                                                    {
                                                        // For other tagged entities, the first tag keeps the
                                                        // even list and the second moves to the odd list.
                                                        // The text-start literal sets bDxfText to 1, or to 2
                                                        // for the second tag.
                                                        nWorks = (nElement == 1) ? 0 : 2;
                                                        if (stpref.IndexOf(Q.Literals.Get(215522), StringComparison.CurrentCultureIgnoreCase) <= 0)
                                                            ++nWorks;
                                                        bDxfText = 0;
                                                        if (stpref.IndexOf(Q.Literals.Get(215610)) > 0)
                                                        {
                                                            bDxfText = 1;
                                                            if (stpref.IndexOf(Q.Literals.Get(215522), StringComparison.CurrentCultureIgnoreCase) <= 0)
                                                                ++bDxfText;
                                                        }
                                                    }
                                                    bProto = true;
                                                }
                                                // If the line lacks this marker, the tag for its
                                                // list is inserted one character before the first
                                                // delimiter. If there is no delimiter, the tag goes
                                                // two characters past the alternative anchor.
                                                if (stpref.IndexOf(Q.Literals.Get(215628)) <= 0)
                                                {
                                                    nPos = stpref.IndexOf(Q.Literals.Get(5330));
                                                    if (nPos <= 0)
                                                    {
                                                        nPos = stpref.IndexOf(Q.Literals.Get(215640));
                                                        nPos += Q.Literals.Get(215640).Length + 2;
                                                    }
                                                    else
                                                        --nPos;
                                                    stpref = stpref.Insert(nPos, ((nWorks == 0 || nWorks == 2) ? Q.Literals.Get(215522) : Q.Literals.Get(215548)));
                                                }
                                                else if (!bProto)
                                                {
                                                    // For an entity that came in through the follower
                                                    // path, the existing marker text up to the next
                                                    // delimiter is replaced with the tag. With no
                                                    // delimiter found, everything from the marker to the
                                                    // end of the line is replaced.
                                                    nPos = stpref.IndexOf(Q.Literals.Get(215628));
                                                    nEnd = stpref.IndexOf(Q.Literals.Get(92), nPos + 1);
                                                    if (nEnd < 0)
                                                        nEnd = stpref.IndexOf(Q.Literals.Get(5330), nPos + 1);
                                                    if (nEnd < 0)
                                                        nEnd = stpref.IndexOf(Q.Literals.Get(21018), nPos + 1);
                                                    if (nEnd > nPos)
                                                    {
                                                        stpref = stpref.Remove(nPos, nEnd - nPos - 1);
                                                        stpref = stpref.Insert(nPos, ((nWorks == 0 || nWorks == 2) ? Q.Literals.Get(215522) : Q.Literals.Get(215548)));
                                                    }
                                                    else
                                                    {
                                                        stpref = stpref.Remove(nPos);
                                                        stpref = stpref + ((nWorks == 0 || nWorks == 2) ? Q.Literals.Get(215522) : Q.Literals.Get(215548));
                                                    }
                                                }
                                                // The retagged line joins its list, and a closing
                                                // suffix ends capture, as for continuation lines.
                                                worksProto[nWorks].Add(stpref);
                                                if (stpref.EndsWith(Q.Literals.Get(215498), StringComparison.InvariantCulture))
                                                {
                                                    nWorks = -1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // This is set even on the first pallet, so every later pallet stops
                        // copying at the first section.
                        bProtoRead = true;
                        // Each side is written in a fixed order: marker with side number, leading
                        // works, nested parts, cuts and scrap on side 1 only, trailing works, end
                        // marker.
                        for (nFileFlip = 1; nFileFlip < (bUseFlip ? 3 : 2); nFileFlip++)
                        {
                            writer.WriteLine(Q.Literals.Get(215448) + nFileFlip.ToString() + Q.Literals.Get(215654));
                            nWorks = ((nFileFlip == 1) ? 0 : 2);
                            if (worksProto != null)
                                if (worksProto[nWorks] != null)
                                    if (worksProto[nWorks].Count > 0)
                                    {
                                        for (j = 0; j < worksProto[nWorks].Count; j++)
                                            writer.WriteLine(worksProto[nWorks][j]);
                                    }
                            // A failed part insertion flags the error, but writing continues so
                            // the section is still closed.
                            if (!InsertSubNest(ref writer, iInitSheet, nCurPallet, nItemPallet, nPalletRow, nFileFlip, bWorks))
                                bFileErr = true;

                            if (nFileFlip == 1 && !CommonSet.mDemoTest && !b_worksOnlyCuts)
                            {
                                // The small and big part flags are reset here. Besides the
                                // all-small shortcut, only the mode -1 rectangle call sits between
                                // this reset and their test.
                                bAllSmall = false;
                                bFoundSmall = false;
                                bFoundBig = false;
                                bool pl_cutall = CommonSet.mNest_CutAll;
                                minArea = Math.Abs(CommonSet.mNest_SmallArea * fattQ * fattQ);
                                minDim = Math.Abs(CommonSet.mNest_SmallDim * fattQ);

                                if (CommonSet.bNest_PrecutSmall || CommonSet.bNest_CutSmallBefore)
                                {
                                    // Zero area and dimension thresholds make every part small
                                    // without a scan. So does the pre-cut-all option when
                                    // cut-before is off and small parts are not attacked.
                                    if (minArea < epsQ * epsQ && minDim < epsQ)
                                        bAllSmall = true;
                                    else
                                    {
                                        if (CommonSet.bNest_PrecutSmall && CommonSet.bNest_PrecutSmallAll && !CommonSet.bNest_CutSmallBefore &&
                                            (!CommonSet.bNest_CutAtt || !CommonSet.mNest_CutAttSmall))
                                        {
                                            bAllSmall = true;
                                        }
                                        else
                                            InsertCuts_rect(ref writer, iInitSheet, nCurPallet, -1);
                                    }
                                }
                                else
                                {
                                    InsertCuts_rect(ref writer, iInitSheet, nCurPallet, -1);
                                }
                                if (bAllSmall)
                                    bFoundSmall = true;

                                // Per-pallet cut flags are reset, and bPreVirtual is reused here
                                // after its GetPallet meaning was already stored.
                                pallet_preCuts = false;
                                pallet_smallCuts = false;
                                bPreCut = bPreVirtual = false;

                                if (bFoundSmall || bFoundBig)
                                {
                                    if (CommonSet.bNest_PrecutSmall)
                                    {
                                        // Before optimised pre-cuts, the local pl_cutall flag
                                        // tracks which cut mode Square was last computed for. A
                                        // recompute is requested only when it differs, and any
                                        // recompute marks the final global recompute as needed.
                                        if ((CommonSet.bNest_PrecutSmallAll || bAllSmall) && CommonSet.bNest_CutOptimize)
                                        {
                                            if (!pl_cutall)
                                            {
                                                CommonSet.m_CadNesting.Square.ComputeCut(nCurPallet, true, false, false);
                                                pl_cutall = !pl_cutall;
                                                bColorCutNeedUpdate = true;
                                            }
                                            // A failed optimised pre-cut flags an error but still
                                            // marks the pallet pre-virtual.
                                            pallet_preCuts = InsertCuts_Opti(ref writer, iInitSheet, nCurPallet, 0);
                                            if (pallet_preCuts)
                                                bPreCut = true;
                                            else
                                                bFileErr = true;
                                            bPreVirtual = true;
                                        }
                                        else if (CommonSet.bNest_PrecutSmallAll || bAllSmall)
                                        {
                                            pallet_preCuts = InsertCuts_rect(ref writer, iInitSheet, nCurPallet, 0);
                                            bPreVirtual = true;
                                        }
                                        else if (bFoundSmall)
                                        {
                                            pallet_preCuts = InsertCuts_rect(ref writer, iInitSheet, nCurPallet, 0);
                                        }
                                    }
                                    // Small-part cuts use mode 1 when only some parts are small
                                    // and cut-before or small attack is on, or after real
                                    // optimised pre-cuts with multi-Z.
                                    if (!bAllSmall && bFoundSmall && (CommonSet.bNest_CutSmallBefore || (CommonSet.bNest_CutAtt && CommonSet.mNest_CutAttSmall)))
                                    {
                                        pallet_smallCuts = InsertCuts_rect(ref writer, iInitSheet, nCurPallet, 1);
                                    }
                                    else if (CommonSet.bNest_CutOptimize && pallet_preCuts && !bPreVirtual && CommonSet.bNest_CutMultiZ)
                                    {
                                        pallet_smallCuts = InsertCuts_rect(ref writer, iInitSheet, nCurPallet, 1);
                                    }

                                    // Without optimisation, the rectangle cuts use mode 2 after
                                    // small cuts and mode 3 otherwise.
                                    if (!CommonSet.bNest_CutOptimize)
                                    {
                                        InsertCuts_rect(ref writer, iInitSheet, nCurPallet, (Int16)(pallet_smallCuts ? 2 : 3));
                                    }
                                    else
                                    {
                                        // This recompute leaves pl_cutall equal to the opposite of
                                        // pallet_smallCuts. For example, small cuts with pl_cutall
                                        // true recompute with small cuts on and set it false.
                                        if ((pallet_smallCuts && pl_cutall) || (!pallet_smallCuts && !pl_cutall))
                                        {
                                            CommonSet.m_CadNesting.Square.ComputeCut(nCurPallet, true, false, pallet_smallCuts);
                                            pl_cutall = !pl_cutall;
                                            bColorCutNeedUpdate = true;
                                        }
                                        // The optimised main cuts use mode 1 after a real pre-cut
                                        // and mode 2 otherwise.
                                        if (!InsertCuts_Opti(ref writer, iInitSheet, nCurPallet, (Int16)(bPreCut == true ? 1 : 2)))
                                            bFileErr = true;
                                    }
                                }
                            }
                            // Scrap cuts go only on the first side and are skipped in demo mode.
                            if (nFileFlip == 1 && !CommonSet.mDemoTest && CommonSet.bNest_Scrap)
                            {
                                if (!InsertCuts_Scrup(ref writer, iInitSheet, nCurPallet))
                                    bFileErr = true;
                            }
                            // eventuali attacchi e/o linetes..
                            nWorks = ((nFileFlip == 1) ? 1 : 3);
                            if (worksProto != null)
                                if (worksProto[nWorks] != null)
                                    if (worksProto[nWorks].Count > 0)
                                    {
                                        for (j = 0; j < worksProto[nWorks].Count; j++)
                                            writer.WriteLine(worksProto[nWorks][j]);
                                    }
                            writer.WriteLine(Q.Literals.Get(21028));

                            // Without flip only one side is written. With flip the loop ends after
                            // side 2.
                            if (!bUseFlip || nFileFlip == 2)
                                break;
                        }
                    }
                    catch
                    {
                        // Any exception while copying flags the error and stops the pallet loop;
                        // the finally block still closes both streams.
                        bFileErr = true;
                        break;
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                        if (writer != null)
                            writer.Close();
                    }
                }
                ++nCurPallet;
                // The scratch file is deleted on every pass; the next pallet's store writes it
                // again.
                CadUtily.EliminaFile(stTmpFile);
            }
            // Turns the highest group number into a count for groups numbered from zero.
            ++nGroups;
            CadUtily.EliminaFile(stTmpFile);
            // Closing here also covers a store failure that broke out of the loop before its own
            // close.
            CommonSet.mAuxPiece.FileClose();

            worksProto = null;
            // On any error the progress bar closes, all temp files are removed, the tree is
            // emptied and the control is marked not nested before the message shows.
            if (bFileErr)
            {
                ProgresClose(false);
                RemoveTmpFiles();

                treeSheet.Nodes.Clear();
                treeSheet.EndUpdate();
                IsNested = false;
                mNodeViewNested = -1;
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(156, false) + Q.Literals.Get(1042) + CommonSet.LeggiMessaggio(143, false), Q.Literals.Get(262), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // A prototype that could not be loaded is reported only in debug edit mode;
                // otherwise empty pieces are used silently.
                if (!bReadFile && CommonSet.mDebugEdit)
                {
                    OnReportMessage(Q.Literals.Get(116590) + CommonSet.ReplaceMultMessaggio(120, Q.Literals.Get(5078) + stpath + Q.Literals.Get(5078), "") + Q.Literals.Get(215662), false);
                }

                treeSheet.EndUpdate();
                IsNested = true;
                mNodeViewNested = -1;

                // mOpenMulti stays true while the other sheets load and is cleared just before the
                // requested sheet, so only that one loads as the final one.
                CommonSet.mOpenMulti = true;
                bool bError = false;
                bool bSolid = false;
                bool bExternal = false;

                ProgresShow();
                // Progress grows by 100 / count per sheet when there are fewer than 100 sheets,
                // otherwise by 1. With 7 sheets each step adds 14.
                int stepPrg = (TempFileNames.Length < 100) ? 100 / TempFileNames.Length : 1;

                nActPallet = (_actSheet <= 0 || _actSheet >= treeSheet.Nodes.Count) ? 0 : _actSheet;
                // Nodes are visited from the last one down, skipping the requested one until the
                // index drops below zero, then finishing on it. With 3 nodes and _actSheet 1, the
                // order is 2, 0, 1.
                nCurPallet = treeSheet.Nodes.Count - 1;
                j = 0;
                while (true)
                {
                    if (nCurPallet != nActPallet)
                    {
                        if (nCurPallet < 0)
                            nCurPallet = nActPallet;
                        if (nCurPallet == nActPallet)
                            CommonSet.mOpenMulti = false;
                        treeSheet.SelectedNode = treeSheet.Nodes[nCurPallet];
                        // After a node is selected, the piece error state decides its icon. A
                        // load-type error is downgraded to external.
                        if (CommonSet.mCadPiece.ErrorState(ref bError, ref bSolid, ref bExternal) > 0)
                        {
                            if (bError)
                            {
                                if (CommonSet.mCadPiece.IsErrorType(CAD_PIECEFUNZ.enFunzLoad, 1) == 0)
                                {
                                    bError = false;
                                    bExternal = true;
                                }
                            }
                            stpref = Q.Literals.Get(28856);            // ImageOK;
                            if (bError)
                                stpref = Q.Literals.Get(28836);        // ImageERR;
                            else if (bExternal)
                                stpref = Q.Literals.Get(28414);       // ImageEXT;

                            treeSheet.SelectedNode.Image = imageList1.Images[stpref];

                            // A failed sheet is unchecked and tagged, gets _stateN set to 1 and is
                            // switched off in the nesting. Only a sheet with neither error nor
                            // external state gets _stateW set to 1.
                            if (bError)
                            {
                                treeSheet.SelectedNode.Checked = false;
                                treeSheet.SelectedNode.TagString = Q.Literals.Get(4268);
                                _stateN[nCurPallet] = 1;
                                CommonSet.m_CadNesting.Square.SetPalletState(nCurPallet, false);
                            }
                            else if (!bError && !bExternal)
                                _stateW[nCurPallet] = 1;
                        }
                        ProgresStatusBar(stepPrg * j);
                        CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption, stepPrg * j);
                        // The loop ends right after the requested sheet is handled, so that sheet
                        // stays selected.
                        if (nCurPallet == nActPallet)
                            break;
                    }
                    --nCurPallet;
                    ++j;
                }
                CommonSet.mOpenMulti = false;

                ProgresClose(true);
            }

            // Any per-pallet recompute changed Square's cut mode, so cuts are recomputed for all
            // pallets with the configured options.
            if (bColorCutNeedUpdate)
            {
                CommonSet.m_CadNesting.Square.ComputeCut(-1, CommonSet.bNest_CutOptimize || CommonSet.mCopCUTRECT == 0, CommonSet.bNest_Scrap, !CommonSet.mNest_CutAll);
            }

            // The program counter shows used pieces, plus done works and added pieces only when
            // those are positive.
            if ((UsedPiece > 0) || (nWorkDone > 0))
            {
                cntPrg.Value = UsedPiece.ToString() + ((nWorkDone > 0) ? Q.Literals.Get(5430) + nWorkDone.ToString() : "") + ((AddedPiece > 0) ? Q.Literals.Get(19196) + AddedPiece.ToString() : "");
            }
            else
            {
                cntPrg.Value = (AddedPiece > 0) ? AddedPiece.ToString() : "";
            }
            // The sheet counter appends ItemSheets only when it is positive, and utilisation is
            // shown with two decimals.
            cntSheet.Value = UsedSheets.ToString() + ((ItemSheets > 0) ? Q.Literals.Get(5430) + ItemSheets.ToString() : "");
            double c = CommonSet.m_CadNesting.Square.SolutionUtilization;
            cntPercent.Value = CadType.FormattaQuota(c, 2, '.') + Q.Literals.Get(215678);
            cntTime.Value = TimeCompute.ToString(Q.Literals.Get(215686)) + Q.Literals.Get(215696);



            // Tree and editing are re-enabled on both the success path and the error path, since
            // both reach this point.
            treeSheet.Enabled = true;
            mEnableEdit = true;
        }
    }
}
