using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using RalneVo.ClassCommon;
using RalneVo.CadGeos.v2;
using RalneVo.CadSquare;
using static RalneVo.ClsSquare.ClassSquare;

namespace RalneVo.ClsSquare.CadSquareDef
{
	// Multi-thread nesting class
	//
	// @Tip_seq : Sequential piece type (tRow.RowTipo == TYPE_ROW_NEST.SEQ)
	// @Tip_rct : Piece not sequential (tRow.RowTipo one of :
	//            TYPE_ROW_NEST.RCT, TYPE_ROW_NEST.RCT_PRG, TYPE_ROW_NEST.SHAPE)
	internal class ThreadMulti
	{
		//#############################################################################
		//## Member Data

		private ClassDataSquare _mainData;
		private bool bInit;

		//  Timing object (total analysis time)
		private ClassStartStop _timeLoc;
		//  Permissible rounding
		private double epsQuote;
		//  Dimension of pad = diameter of hole ring + double border strip of
		//  the pad, between ring-hole and out-pad
		private double dimTool0;
		//  count down * 2 of the real DimTool for safety
		private double dimTool;
		//  dimension less strict than DimTool for recosting the base
		private double dimToolUse;
		//  Minimum size for any place (given by the smallest of the rectangles to nest)
		private double _dimMinimalL;
		//  Minimum size for any place (given by the smallest of the rectangles to nest)
		private double _dimMinimalH;
		//  First piece placed in the sheet to write (main side lZ)
		private double _glbFirstPlacedL;
		//  First piece placed in the sheet to write (secondary side hZ)
		private double _glbFirstPlacedH;
		//  Sheet completely used by the piece just placed?
		private bool _glbFirstAreaFull;
		//  Global minimum dimension
		private double _glbMinimalDim;
		//  Maximum dimension for litter
		private double _glbAreaMax;
		//  Minimum dimension local (in single computation)
		private double _actMinimalDim;
		//  Maximum dimension for litter local (in single computation)
		private double _actAreaMax;
		//  Execution mode -> true: Threading false: Sequential
		private bool _bModeThreading;
		//  Maximum computation time for the test loops (0 = off)
		private int bTimeCompute;
		//  In minimal calculation?
		internal bool bComputeMinimal;
		//  SHEET STEPS (Optimized for minimal)
		private string sbsPallet;
		//  Depth level for nesting (0,1,2,3)
		private short bLevelPlace;
		//  Manage/skip the maximum area/arrange search procedure
		private bool bNestMaxArea;
		//  Manage/skip the maximum arrange search procedure
		private bool bNestMaxArrange;
		//  Maximum scrap percentage
		private double maxScrapPerc;
		//  Overrun value for piece placement
		private double _borderOverrun;
		//  The overrun is referred to the complete extra profile
		private bool _bShape_Overrun;
		//  Extra piece to fill losses (during multisheet nesting)
		private bool useExtraFiller;
		//  All sheets can be copied
		private bool bCanSheetCopy;
		//  One or more rectangles (pieces) can be positioned rotated 90°
		private bool bCanRotate;
		//  There are sequential pieces -> possible 45/90 °
		private bool bAreSlip;
		//  The task involves only one sheet instance (task WITH NUMBER)
		internal bool bSingleSheet;
		//   Sheets horizontal grain
		private short nGrainH;
		//  Sheets vertical grain
		private short nGrainV;
		//  Sheets tipped up of 45 (0=HV, 1=horizontal, 2=vertical)
		private short nGrainHV;
		//  The task involves only one rectangle (task WITH NUMBER)
		internal bool bSingleRect;
		//  Unique ID of the rectangle when 'bSingleRect' (ID begins from 1)
		private int nID_SingleRect;
		//  Index in 'lisRect' of the unique rectangle when 'bSingleRect'
		private int nSingleRect;
		//  Basic Pallet = copy not to be "microscopically" distributed
		private bool bOneRect;

		//  List of rectangles to place
		private ListaRow listRect;
		//  Designated sheet list
		private ListaSheet listSheet;
		//[Public] List of pallet to cut
		internal ListaPallet listPallet;
		//  Temporal pallet list (MaxArea preview step)
		private ListaPallet listPallet0;
		//  List of rectangles already placed
		private ListaPlace listPlace;
		//  Last place index yet placed (-1 off)
		private int idMaxInPlace;
		//  already placed pieces
		private ListaUsed listPoint;
        //  If 'true', placed pallet but still some pieces still to nest
        private bool bPlaceOver;
        //  Best configuration on the single sheet
        private MATCH_SOLUTION _bestSolution;
        //  Previous configuration
        private MATCH_SOLUTION _preSolution;
        //  Current configuration
        private MATCH_SOLUTION _actSolution;
		//  Performing sheet number
		private int nSheet;
		//  Identification of the performing sheet
		private short nID_Foglio;
		//  Sheet repetition performing
		private int nItem_Foglio;
		//  Sheet grain
		private short sheetGrain;
        //  X size of the performing sheet
        private double sheetDimX;
        //  Y size of the performing sheet
        private double sheetDimY;
        //  X size of the sheet to occupy
        private double sheetMaxX;
        //  Y size of wthe sheet to occupy
        private double sheetMaxY;
        //  X slice with the sheet
        private bool sheetX_Try;
        //  Y slice with the sheet
        private bool sheetY_Try;
        //  Quantity of slices available per partition (FattMax)
        private int _maxFattMax;
        //  Quantity of slices selected per partition (Fatt <= FattMax)
        private int iFatt;
        //  Maximum quantity of slices selected
        private int iFattMax;
        //  X size of 'sheet fraction' for iteractions
        private double qFattMax;
        //  Y size of 'sheet fraction' for previous spacing
        private double qFattMaxBis;
		//  Scrups control only for first piece
		private bool checkScrups;
		//  Step of the angle processed
		private TRY_LOOP _tryLoop;
		//  First tryLoop who begun the loop
		private TRY_LOOP tryLoopIni;
		//  Current Step of the regression processed
		private ITEM_TRY itemOn_tryLoop;
		//  Max regression step up to reach
		private ITEM_TRY itemOn_Max;
		//  Already done loop control
		private byte[] _exeTryLoop;
		//  se 'xFat' e 'yFat' sono già stati processati in precedenza
		private int max_tryLoop;
		//  Element number in the list placed
		private int numRowItems;
		//  Element number to be placed
		private int numReqItems;
		//  Element number placed
		private int numReqPlaced;

		#region Property

		//	Class Thread
		private Thread _threadAnalyse;
		internal Thread ThreadAnalyse
		{
			get { return _threadAnalyse; }
			private set { _threadAnalyse = value; }
		}

		//	Control the activity of the Thread usage
		internal bool IsActive
		{
			get
			{
				if (ThreadAnalyse != null && ThreadAnalyse.IsAlive)
					return true;
				return false;
			}
		}

		//	Control if the Nesting process goes wast
		private bool _bIsComputed;
		internal bool IsComputed
		{
			get { return _bIsComputed; }
			set { _bIsComputed = value; }
		}

        //	Last error occurred
        private CadMulti.TYPE_ERROR_NEST _lastError;
        internal CadMulti.TYPE_ERROR_NEST LastError
        {
            get { return _lastError; }
            private set { _lastError = value; }
        }

        //  Sheet group computed
        private short _iGroup;
        internal short Group
        {
            get { return _iGroup; }
            private set { _iGroup = value; }
        }

        // Interrupt operations
        private bool _bTimeStop;
        internal bool TimeStop
        {
            get { return _bTimeStop; }
            set { _bTimeStop = value; }
        }

        // Interrupt operations (TIMEOUT)
        private bool _bTimeOut;
        internal bool TimeOut
        {
            get { return _bTimeOut; }
            set { _bTimeOut = value; }
        }

        //	Area minima per una tipologia di lastra (non un singolo spazio)
        private double _EpsArea;
        internal double EpsArea
        {
            get { return _EpsArea; }
            private set { _EpsArea = value; }
        }

        //	Area minima di 'full' tra tutte le tipologie di lastra
        private double _EpsAreaMinDim;
        internal double EpsAreaMinDim
        {
            get { return _EpsAreaMinDim; }
            private set { _EpsAreaMinDim = value; }
        }

        #endregion

        //#############################################################################
        //## Public Method

        internal ThreadMulti(ref ClassDataSquare mainData)
		{
			//  Default initializations
			epsQuote = 0.1;
			sbsPallet = string.Empty;
			bLevelPlace = 3;
			bNestMaxArea = true;
			bNestMaxArrange = true;
			maxScrapPerc = 10.0;
			_borderOverrun = 0.1;
			bCanSheetCopy = true;
			idMaxInPlace = -1;
			_maxFattMax = 3;
			iFatt = 1;
			iFattMax = 5;
			_exeTryLoop = new byte[(int)ITEM_TRY.ITTRY_STOPPER];
			max_tryLoop = 5;
			Group = -1;

			_mainData = mainData;
			_timeLoc = new ClassStartStop();

			// Istanzia l'oggetto Thread
			ThreadAnalyse = new Thread(Nesting);
			if (ThreadAnalyse != null)
			{
				ThreadAnalyse.Name = "thExecNesting";
				ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			}
		}

		/// <summary>
		/// The finalizer only clears references. Lists may already have been finalized, so nothing
		/// here should rely on their state.
		/// </summary>
		~ThreadMulti()
		{
			ThreadAnalyse = null;
			//  Release lists
			_bestSolution.Initialize();
			_preSolution.Initialize();
			_actSolution.Initialize();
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
			if (listPlace != null)
			{
				listPlace.Clear();
				listPlace = null;
			}
			if (listPallet != null)
			{
				listPallet.Clear();
				listPallet = null;
			}
		}

		internal bool InitNesting(bool bModeThreading,
								  int nGroup,
								  bool bMinimal,
								  int _bTimeCompute,
								  short _levelNesting,
								  string sbSteps)
		{
			bInit = false;

			// Without a thread object the nesting runs synchronously on the caller.
			_bModeThreading = (ThreadAnalyse != null ? bModeThreading : false);
			Group = (short)nGroup;
			IsComputed = false;
            //  Depth level for nesting
            bLevelPlace = _levelNesting;
            //  Manage/skip the maximum area search procedure
            bNestMaxArea = _mainData.SolutionMaxArea;
            //  Manage/skip the maximum arrange search procedure
            bNestMaxArrange = _mainData.SolutionMaxArrange;
            //  Maximum scrap percentage
            maxScrapPerc = _mainData.maxScrapPerc;
            //  Minimal-On will not process any 'sequential' piece
            bComputeMinimal = bMinimal;
			//  Piece data 
			sbsPallet = sbSteps;
			//  max Timing for Test loops ('_bTimeCompute > 0' ON)
			bTimeCompute = _bTimeCompute;
			TimeOut = false;
			TimeStop = false;

			//  If 'Optimization' is ON (Minimal-ON or Listing 'programmmed pallet')
			// 'Timing' is OFF
			if (bComputeMinimal || !string.IsNullOrEmpty(sbsPallet))
				bTimeCompute = 0;

			//  If 'True' is allowed the copy of the sheet computed
			bCanSheetCopy = true;
			// Shape pieces in shape nesting prevent copying a sheet layout by repetition count.
			// Each sheet then gets its own pallet.
			if (_mainData.canShapeNesting == TYPE_NEST.NEST_TSHAPE)
			{
				if (_mainData.IsRowTip(TYPE_ROW_NEST.SHAPE, -1, false) ||
					_mainData.IsRowTip(TYPE_ROW_NEST.SHAPE_PRG, -1, false))
					bCanSheetCopy = false;
			}

			//  If 'True' extra pieces are used to fill the losses
			useExtraFiller = _mainData.m_extraFiller;
			if (useExtraFiller && _mainData.canShapeNesting == TYPE_NEST.NEST_TSHAPE)
			{
				if (_mainData.IsRowTip(TYPE_ROW_NEST.SHAPE, Group, true) ||
					_mainData.IsRowTip(TYPE_ROW_NEST.SHAPE_PRG, Group, true))
					useExtraFiller = false;
			}

			//  Minimal-On ignores the sheet steps
			if (bComputeMinimal)
			{
				sbsPallet = string.Empty;
			}

			//  Not good data
			if (Group < 0)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_SHEET_MATCH;
				return false;
			}
			//  Read sheet, piece data
			ReadData();
			if (LastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE)
				bInit = true;

			return bInit;
		}

		/// <summary>
		/// Returns false if InitNesting failed or the thread could not start. In threaded mode
		/// completion is seen through IsActive and IsComputed.
		/// </summary>
		internal bool StartNesting()
		{
			if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE || !bInit)
				return false;

			try
			{
				if (_bModeThreading)
				{
					// Start the Thread
					ThreadAnalyse.Start();
				}
				else
				{
					Nesting();
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		//#############################################################################
		//## Private Method

		//  read sheet, piece data
		private void ReadData()
		{
			NEST_ROW strRow;
			NEST_SHEET strSheet;
			int idx = 0;
			short grp = 0;
			double svsEps = 0;

			LastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE;
			IsComputed = false;
			itemOn_tryLoop = ITEM_TRY.ITTRY_DEF;

			// UnitPiece non-zero scales the millimetre constants by 1/25.4. Example: epsQuote
			// becomes 0.1/25.4 ≈ 0.0039.
			double uMis = 1;
			if (_mainData.UnitPiece != 0)
				uMis = 1.0 / 25.4;

			if (listPallet != null)
			{
				listPallet.Clear();
				listPallet = null;
			}
			if (listPlace != null)
			{
				listPlace.Clear();
				listPlace = null;
			}

			epsQuote = 0.1 * uMis;
			dimTool0 = _mainData.qfiTool * uMis;
			dimTool = dimTool0 + _mainData.qsInner;
			// dimToolUse is at least 2.5 millimetres, converted to the piece unit.
			dimToolUse = Math.Max(dimTool, 2.5 * uMis);
			_borderOverrun = _mainData.m_borderOverrun * uMis;
			_bShape_Overrun = _mainData.OverrunPolygon;

			bool bFull = true;
			if (_mainData.canShapeNesting == TYPE_NEST.NEST_TSHAPE)
			{
				if (_mainData.IsRowTip(TYPE_ROW_NEST.SHAPE, Group, true) ||
					_mainData.IsRowTip(TYPE_ROW_NEST.SHAPE_PRG, Group, true))
					bFull = false;
			}

			idx = 0;
			grp = 0;
			svsEps = 0;
			nGrainH = 0;
			nGrainV = 0;
			nGrainHV = 0;
			strRow = new NEST_ROW();

			//  List Sheets
			strSheet = new NEST_SHEET();
			if (listSheet != null)
			{
				listSheet.Clear();
				listSheet = null;
			}
			listSheet = new ListaSheet(20);
			for (idx = 0; idx < _mainData.NumSheet; idx++)
			{
				//  read sheet geometry
				_mainData.GetIdxSheet(idx, ref strSheet, ref grp);
				if (strSheet.bON && grp == Group)
				{
					if (strSheet.grain == 0)
						nGrainHV++;
					else if (strSheet.grain == 1)
						nGrainH++;
					else if (strSheet.grain == 2)
						nGrainV++;

					listSheet.Add(new SingleSheet(strSheet, grp));
				}
			}
			if (listSheet.Count == 0)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
				return;
			}
			//  List Row
			if (listRect != null)
			{
				listRect.Clear();
				listRect = null;
			}
			listRect = new ListaRow(20);
			numRowItems = 0;
			numReqItems = 0;
			for (idx = 0; idx < _mainData.NumRow; idx++)
			{
				//  Read data row
				_mainData.GetIdxRow(idx, ref strRow, ref grp);
				if (grp == Group)
				{
					//  Sheets drafted lenghtwise only
					if (strRow.grain > 0 && nGrainHV == 0 && strRow.rotate == 0)
					{
						if (strRow.grain == 1 && nGrainH == 0)
							continue;
						if (strRow.grain == 2 && nGrainV == 0)
							continue;
					}
					//  Misure nulle esclusione Rettangoli
					if (strRow.L < epsQuote || strRow.H < epsQuote)
						continue;

					//  Rettangolo .vs. Poligono nesting
					if (_mainData.canShapeNesting != TYPE_NEST.NEST_RSHAPE)
					{
						//  If 'False' is 'Only Rectangle'
						if (!strRow.IsNestable(true, false))
							continue;
					}
					else
					{
						//  If 'False' is '...Rectangle and Polygon'
						if (!strRow.IsNestable(true, true))
							continue;

						//  Header read from file .dxf MODEL
						if (strRow.rowTipo == TYPE_ROW_NEST.SHAPE_PRG ||
							strRow.rowTipo == TYPE_ROW_NEST.SHAPE)
						{
							//  Rectangular envelope of the base poligon
							if (strRow.rctMaster.DIMX > epsQuote && strRow.rctMaster.DIMY > epsQuote)
							{
								strRow.L = strRow.rctMaster.DIMX;
								strRow.H = strRow.rctMaster.DIMY;

								// Without polygon overrun the tool gap is added to the envelope.
								// With it, half the tool gap is added radially to each side
								// margin.
								if (!_bShape_Overrun)
								{
									strRow.L += strRow.fiTecno;
									strRow.H += strRow.fiTecno;
								}
								else
								{
									//  BorderOverrun = Radial value for polygon nesting
									strRow.qbL = Math.Abs(strRow.qbL) + strRow.fiTecno * 0.5;
									strRow.qbR = Math.Abs(strRow.qbR) + strRow.fiTecno * 0.5;
									strRow.qbB = Math.Abs(strRow.qbB) + strRow.fiTecno * 0.5;
									strRow.qbT = Math.Abs(strRow.qbT) + strRow.fiTecno * 0.5;
								}
							}

							//  Piece only cut or nestable also?
							strRow.bCut = false;
						}
					}

					//  Piece vs Mirror file .dxf MODEL
					if ((strRow.mask_Nogeo & 2) > 0 && strRow.mirror)
						continue;
					//  Piece without rotation allowed
					if ((strRow.mask_Nogeo & 1) > 0)
						strRow.rotate = 0;
					if (!bFull && strRow.N <= 0)
						continue;

					//  Border for overrun only for file 'tipoTools.bin' = 'NEST' (0)
					if (strRow.rowTipo == TYPE_ROW_NEST.RCT_RCT)
					{
						strRow.qbL = strRow.qbR = strRow.qbB = strRow.qbT = 0;
					}
					else
					{
						// Non-zero side margins are made positive and grown by the border overrun.
						// Margins within epsQuote stay as they are.
						svsEps = Math.Abs(strRow.qbL);
						if (svsEps > epsQuote)
							strRow.qbL = Math.Abs(svsEps) + _borderOverrun;
						svsEps = Math.Abs(strRow.qbR);
						if (svsEps > epsQuote)
							strRow.qbR = Math.Abs(svsEps) + _borderOverrun;
						svsEps = Math.Abs(strRow.qbB);
						if (svsEps > epsQuote)
							strRow.qbB = Math.Abs(svsEps) + _borderOverrun;
						svsEps = Math.Abs(strRow.qbT);
						if (svsEps > epsQuote)
							strRow.qbT = Math.Abs(svsEps) + _borderOverrun;
					}

					//  No rotation for square rectangle
					if (strRow.rotate > 0 && Math.Abs(strRow.L - strRow.H) < epsQuote && strRow.grain == 0)
						strRow.rotate = 0;
					//  No rotation for sheet compatible only for not rotable piece
					if (strRow.rotate > 0 && strRow.grain == 1 && nGrainHV + nGrainV == 0)
						strRow.rotate = 0;
					if (strRow.rotate > 0 && strRow.grain == 2 && nGrainHV + nGrainH == 0)
						strRow.rotate = 0;

					//  At least one sheet that accepts pieces
					if (listSheet.FindIndex(x => x.nItem.L >= strRow.L && x.nItem.H >= strRow.H) >= 0 ||
						(strRow.rotate != 0 && listSheet.FindIndex(x => x.nItem.L >= strRow.H && x.nItem.H >= strRow.L) >= 0))
						listRect.Add(new SingleRow(strRow));
				}
			}
			if (listRect.Count == 0)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
				return;
			}

			idx = 0;
			//  If 'True' single sheet task only
			bSingleSheet = (listSheet.Count == 1);
			nSheet = 0;
			if (!bSingleSheet)
			{
				nSheet = -1;
				//  Valid sheet number
				foreach (SingleSheet stSinSheet in listSheet)
				{
					if (idx == 0)
						nSheet++;

					if (stSinSheet.nItem.bON)
						idx++;
				}
				if (idx == 0)
				{
					LastError = CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
					return;
				}

				//  If only one sheet qualified -> Swich to nest a single sheet
				if (idx == 1)
					bSingleSheet = true;
			}
			else
			{
				if (!listSheet[0].nItem.bON)
				{
					LastError = CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
					return;
				}
			}

			//  Insert as piece to place also the 'Extra' zones of sheets (see at 'nSheet' see below)
			listRect.InitSplit();

			//  If 'True' single rectangle (piece) task only
			bSingleRect = (listRect.Count == 1);

			idx = 0;
			nSingleRect = 0;
			// listRect is non-empty here because the empty case returned above.
			nID_SingleRect = listRect[0].nItem.nID;
			if (!bSingleRect)
			{
				idx = 0;
				nSingleRect = -1;
				//  Valid piece number
				foreach (SingleRow stSinRect in listRect)
				{
					if (idx == 0)
						nSingleRect++;

					if (stSinRect.nItem.IsNestable(true, true))
						idx++;
				}
				if (idx == 0)
				{
					LastError = CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
					return;
				}

				//  If only one piece qualified -> Swich to nest a single piece
				if (idx == 1)
				{
					bSingleRect = true;
					nID_SingleRect = listRect[nSingleRect].nItem.nID;
				}
			}
		}

		//  Routine Thread
		private void Nesting()
		{
			if (_bModeThreading)
			{
				// Affinity is applied to the worker thread only. A failing native call is ignored
				// and leaves the default affinity.
				if (_mainData.mask_ThreadAffinity > 0)
				{
					try
					{
						var handle = NativeMethods.GetCurrentThread();
						System.IntPtr inp = new System.IntPtr(_mainData.mask_ThreadAffinity);
						NativeMethods.SetThreadAffinityMask(handle, inp);
					}
					catch
					{
					}
				}
			}

			//  Check for valid sheet data
			if (bSingleSheet && !listSheet[nSheet].nItem.bON)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
				return;
			}
			//  Check for valid piece data
			if (bSingleRect && !listRect[nSingleRect].nItem.IsNestable(true, true))
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
				return;
			}

			//  Sorting order sheet/piece
			int idx = 0;
			SingleSheet.OrdinaSheet.ORD_SHEET ordSheet = SingleSheet.OrdinaSheet.ORD_SHEET.ORD_ID;
			if (_mainData.bUseOrderSheet)
				ordSheet = SingleSheet.OrdinaSheet.ORD_SHEET.ORD_ORD;

			if (!bSingleSheet)
				listSheet.Sort(new SingleSheet.OrdinaSheet(ordSheet));

			// nDirection 0 sorts by H, otherwise by L. Area-based sorts override this only for
			// multi-piece tasks.
			SingleRow.OrdinaRect.ORD_RECT ordRect = (_mainData.nDirection == 0) ?
												SingleRow.OrdinaRect.ORD_RECT.ORD_H :
												SingleRow.OrdinaRect.ORD_RECT.ORD_L;
			if (!bSingleRect)
			{
				listRect.InitSplit(ordRect);
				if (_mainData.SortRect == TYPE_SORT_NEST.SORT_FAT)
					ordRect = SingleRow.OrdinaRect.ORD_RECT.ORD_A;
				else if (_mainData.SortRect == TYPE_SORT_NEST.SORT_SMALL)
					ordRect = SingleRow.OrdinaRect.ORD_RECT.ORD_AS;

				listRect.Sort(new SingleRow.OrdinaRect(ordRect, _mainData.bUseOrder, epsQuote));
			}
			else
			{
				listRect.InitSplit(ordRect);
			}

			if (_mainData.IsTrace && !bComputeMinimal)
			{
				Trace.WriteLine("Single Pieces list start <><><><><><><><><>", "threadmulti.cs");
				for (idx = 0; idx < listRect.Count; idx++)
				{
					Trace.WriteLine("++ " + listRect[idx].ToString(), "threadmulti.cs");
				}
			}

			//  Loop Palette for minimum dimension try
			listPallet0 = null;
			// In minimal mode the nesting runs twice with the alternative piece ordering. The
			// first result is copied to listPallet0 so BestPaletteSolution can keep the better
			// run.
			for (int i = 0; i < 2; i++)
			{
				//  If an exception checking raising the flag
				NestingTry();

				//  'LastError' is CadMulti.TYPE_ERROR_NEST.ERR_NONE
				if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
					break;

				//  Not 'computeMINIMAL' or 'single rectangle' to place
				if (!bComputeMinimal || bSingleRect)
					break;

				//  Empty pallet result
				if (listPallet == null || listPallet.Count == 0)
					break;

				//  RETRY not executable for order piece
				if (ordRect == SingleRow.OrdinaRect.ORD_RECT.ORD_AS)
					break;
				//  Already computed 2° loop
				if (i > 0)
					break;

				//  Global position inverse changing 
				if (ordRect == SingleRow.OrdinaRect.ORD_RECT.ORD_A)
					ordRect = (_mainData.nDirection == 0) ?
											SingleRow.OrdinaRect.ORD_RECT.ORD_H :
											SingleRow.OrdinaRect.ORD_RECT.ORD_L;
				else
					ordRect = SingleRow.OrdinaRect.ORD_RECT.ORD_A;

				//  Sorting order rectangle
				listRect.Sort(new SingleRow.OrdinaRect(ordRect, _mainData.bUseOrder, epsQuote));
				listPallet0 = new ListaPallet(listPallet.Count);
				for (idx = 0; idx < listPallet.Count; idx++)
				{
					listPallet0.Add(new SinglePallet(listPallet[idx], -1, -1, true));
				}
			}

			//  Stop timing
			_timeLoc.StopTime();

			//  ERROR piece wrong
			if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
			{
				listPallet0 = null;
				listPallet = null;
				return;
			}

			//  Set Max Pieces
			BestPaletteSolution();

			//  End of computation
			IsComputed = true;
			idx = 0;
			while (idx < listPallet.Count)
			{
				listPallet[idx++].listBox.AssignProg();
			}
			if (_mainData.IsTrace && !bComputeMinimal)
				Trace.WriteLine("Computed Group : " + Group.ToString() + " Thread End <><><><><><><><><>", "threadmulti.cs");
		}

		private void NestingTry()
		{
			int idx = 0;
			int idxPlace = 0;
			int nRectangle = 0;
			int nResiduo = 0;
			int nPhase = 0;
			int nSlip = 0;
			int nRequest = 0;
			double area = 10E+07;

			//  Measures minimum maximum (local stritcly)
			_dimMinimalL = _dimMinimalH = 10E+07;
			bCanRotate = false;
			bAreSlip = false;
			bOneRect = bSingleRect;

			//  List of placeable rectangles, excluded those that can not be placed in any sheet
			listPlace = new ListaPlace(listRect.Count);
			if (listPlace == null)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
				return;
			}
			//  List of pieces already placed
			listPoint = new ListaUsed(listRect.Count);
			if (listPoint == null)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
				return;
			}

			//  Litter for piece 'included' occupancies
			EpsArea = Math.Max(epsQuote * 100, dimTool);

			//  Rectangles to be placed
			numReqItems = 0;
			foreach (SingleRow stSinRow in listRect)
			{
				//  Initialize the residue yet to be positioned
				stSinRow.Residual = stSinRow.nItem.N;
				stSinRow.CanPlace = false;
				//  Pieces excluded by definition (see: 'ReadData()')
				if (!stSinRow.nItem.IsNestable(true, true))
					continue;

				//  Placed at least one piece
				if (bSingleRect || stSinRow.nItem.N > 0)
				{
					//  Pieces to be calculated as alternative to the base
					//  pallet of the single variety of piece eg: 50 (square) 45-45-90-90 diagonal ...
					stSinRow.CanPlace = true;

					//  A piece is rotable
					if (stSinRow.nItem.rotate > 0)
						bCanRotate = true;
					//  A piece is sequential (45Grd)
					if (stSinRow.nItem.split90)
						bAreSlip = true;

					//  If 'True' the litter is smaller than the area occupied by the piece
					if (stSinRow.nItem.L * stSinRow.nItem.H < area)
						area = stSinRow.nItem.L * stSinRow.nItem.H;
					//  If smallest than the minimum dimension (main side) steps in "stSinRow.sControl"
					if ((stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1)) < _dimMinimalL)
						_dimMinimalL = stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1);
					if (stSinRow.nItem.rotate > 0 && (stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2)) < _dimMinimalL)
						_dimMinimalL = stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2);
					//  If smallest than the minimum dimension (sec. side) steps in "stSinRow.sControl"
					if ((stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2)) < _dimMinimalH)
						_dimMinimalH = stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2);
					if (stSinRow.nItem.rotate > 0 && (stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1)) < _dimMinimalH)
						_dimMinimalH = stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1);

					//  Insert element used
					listPoint.Add(new SingleUsed(stSinRow.nItem.nID));

					//  For any piece the sheet with which can be obtained the max pcs
					nPhase = 0;
					nRectangle = 0;
					//  Vale per tutte le lastre -> For any sheet the number max pcs possible
					for (idx = 0; idx < listSheet.Count; idx++)
					{
						//  Lastre da usare
						if (!listSheet[idx].nItem.bON)
							continue;

						nResiduo = 0;
						if ((listSheet[idx].nItem.L >= stSinRow.nItem.L && listSheet[idx].nItem.H >= stSinRow.nItem.H) ||
							(stSinRow.nItem.rotate > 0 && listSheet[idx].nItem.L >= stSinRow.nItem.H && listSheet[idx].nItem.H >= stSinRow.nItem.L))
						{
							// Upper bound of copies per sheet from area alone. Example: 2000x1000
							// sheet and 300x200 piece gives (int)(2e6/6e4) = 33. The real count is
							// usually lower.
							nResiduo = (int)((listSheet[idx].nItem.L * listSheet[idx].nItem.H) / (stSinRow.nItem.L * stSinRow.nItem.H));
						}
						if (nResiduo > nPhase)
							nPhase = nResiduo;

						//  Sheet fixed number
						if (bSingleRect && stSinRow.nItem.N <= 0)
						{
							if (listSheet[idx].nItem.N > 0)
								stSinRow.Residual += nPhase * listSheet[idx].nItem.N;
							else
								stSinRow.Residual = nPhase;
						}
					}

					//  List of elements available for placement simultaneously
					if (bSingleRect && stSinRow.nItem.N <= 0)
					{
						nRectangle = nPhase;
						numReqItems += stSinRow.Residual;
						stSinRow.ResidualAdd = 0;
					}
					else if (stSinRow.nItem.Nmax <= stSinRow.nItem.N)
					{
						nRectangle = Math.Min(nPhase, stSinRow.nItem.N);
						numReqItems += stSinRow.nItem.N;
						stSinRow.ResidualAdd = 0;
					}
					else
					{
						nRectangle = Math.Min(nPhase, stSinRow.nItem.Nmax);
						numReqItems += stSinRow.nItem.N;
						stSinRow.ResidualAdd -= stSinRow.nItem.N;
					}

					// listPlace gets one slot per copy that could fit on one sheet. Slots are
					// reused across sheets by FreeSheet.
					for (idx = 1; idx <= nRectangle; idx++)
					{
						listPlace.Add(new SinglePlace(stSinRow.nItem.nID));
					}
				}
			}

			//  Min side
			_dimMinimalL = Math.Max(EpsArea, _dimMinimalL);
			_dimMinimalH = Math.Max(EpsArea, _dimMinimalH);
			//  Area limit for partial placement
			EpsArea = area;
			//  Min side for partial placement
			EpsAreaMinDim = Math.Min(_dimMinimalL * _dimMinimalL, _dimMinimalH * _dimMinimalH);

			//  No list data
			if (listPlace.Count == 0)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
				return;
			}
			numRowItems = listPlace.Count;

			listPallet = new ListaPallet(listSheet.Count);
			if (listPallet == null)
			{
				LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
				return;
			}

			//  Instance object for nesting
			SinglePallet stPallet = null;
			//  Best pallet of the current sheet
			SinglePallet stPallet2 = null;
			//  No other data
			SingleRow stSingleRow2 = null;

			_bestSolution.Initialize();
			_actSolution.Initialize();
			_preSolution.Initialize();
			double pieceL, pieceH, pieceScrambL, pieceScrambH;
			bool pieceRotate;
			pieceL = pieceH = pieceScrambL = pieceScrambH = 0;
			pieceRotate = false;
			//  Element number in sheet
			int increment;

			idMaxInPlace = -1;
			itemOn_tryLoop = ITEM_TRY.ITTRY_DEF;

			//  Restart time
			_timeLoc.StartTime();

			//  Sheets to be used for nesting
			nSheet = 0;
			nID_Foglio = listSheet[nSheet].nItem.nID;
			nItem_Foglio = 1;

			//  Sheet step from file project data
			int steps_sheetToFill = 0;
			int steps_checkStep = 0;
			numReqPlaced = 0;

			//  For pallet preview -> inverted items placed in 'listPallet' during current step
			int idxSaveSinCopy = 0;
			bPlaceOver = false;
			//  Sheet to place excess elements
			while (true)
			{
				bool bContinua = true;
				if (!bPlaceOver)
				{
					//  Check for valid sheet
					if (!listSheet[nSheet].nItem.bON)
						bContinua = false;
					else
					{
						//  No repeat
						if (!bSingleSheet && listSheet[nSheet].nItem.N == 0)
							bContinua = false;
						else
						{
							//  Proper size
							sheetDimX = listSheet[nSheet].nItem.L - _mainData.qsL - _mainData.qsR;
							sheetDimY = listSheet[nSheet].nItem.H - _mainData.qsB - _mainData.qsT;
							if (sheetDimX < _dimMinimalL || sheetDimY < _dimMinimalH)
								bContinua = false;
						}
					}
					//  False .. search other
					if (!bContinua)
					{
						nSheet++;
						if (nSheet >= listSheet.Count)
						{
							//  No more sheets: loop on matching pallet for pieces still to nest
							if (!CheckPlaceOver())
								break;
							idxSaveSinCopy = 0;
							continue;
						}
						nID_Foglio = listSheet[nSheet].nItem.nID;
						nItem_Foglio = 1;
						continue;
					}

					//  'qsInner' Update
					if (listPallet.Count > 0 && !bSingleRect && !bOneRect)
					{
						area = 10E+07;
						_dimMinimalL = _dimMinimalH = 10E+07;
						bCanRotate = false;
						bAreSlip = false;
						nSlip = 0;
						foreach (SingleRow stSinRow in listRect)
						{
							//  Pieces effetively active (see at: 'NestingTry()')
							if (!stSinRow.CanPlace)
								continue;
							//  Residuo yet to be positioned
							if (stSinRow.Residual + stSinRow.ResidualAdd == 0)
								continue;

							//  Placed elements
							if (listPlace.FindIndex(x => x.nItem.nID == stSinRow.nItem.nID) < 0)
								continue;
							//  Incrementa numero di Razze nel Foglio
							nSlip++;

							//  A piece is rotable
							if (stSinRow.nItem.rotate > 0)
								bCanRotate = true;
							//  A piece is sequential (45Grd)
							if (stSinRow.nItem.split90)
								bAreSlip = true;

							//  If 'True' the litter is smaller than the area occupied by the piece
							if (stSinRow.nItem.L * stSinRow.nItem.H < area)
								area = stSinRow.nItem.L * stSinRow.nItem.H;
							//  If smallest than the minimum dimension (main side) steps in "stSinRow.sControl"
							if ((stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1)) < _dimMinimalL)
								_dimMinimalL = stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1);
							if (stSinRow.nItem.rotate > 0 && (stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2)) < _dimMinimalL)
								_dimMinimalL = stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2);
							//  If smallest than the minimum dimension (sec. side) steps in "stSinRow.sControl"
							if ((stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2)) < _dimMinimalH)
								_dimMinimalH = stSinRow.nItem.H + stSinRow.nItem.ExtraBoundDir(2);
							if (stSinRow.nItem.rotate > 0 && (stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1)) < _dimMinimalH)
								_dimMinimalH = stSinRow.nItem.L + stSinRow.nItem.ExtraBoundDir(1);
						}
						if (nSlip < 2)
							bOneRect = true;

						//  If 'True' absolute min dimension
						_dimMinimalL = Math.Max(Math.Max(epsQuote * 100, dimTool), _dimMinimalL);
						_dimMinimalH = Math.Max(Math.Max(epsQuote * 100, dimTool), _dimMinimalH);
					}

					//  Minimum size global from previous calculation (if on)
					_glbMinimalDim = Math.Min(sheetDimX, sheetDimY);
					//  Maximum size global from previous calculation (if on)
					_glbAreaMax = 0;
					idMaxInPlace = -1;
				}
				else
				{
					//  Execute on existing pallet
					nID_Foglio = listPallet[idxSaveSinCopy].nID_Sheet;
					nItem_Foglio = listPallet[idxSaveSinCopy].nItem_Sheet;
					nSheet = listSheet.FindIndex(x => x.nItem.nID == nID_Foglio);
					sheetDimX = listSheet[nSheet].nItem.L - _mainData.qsL - _mainData.qsR;
					sheetDimY = listSheet[nSheet].nItem.H - _mainData.qsB - _mainData.qsT;

					// idMaxInPlace bounds the scans in MatchPQxy to entries up to the last one
					// placed on this sheet repetition.
					idMaxInPlace = listPlace.FindLastIndex(x => x.nID_Sheet == nID_Foglio && x.nItem_Sheet == nItem_Foglio);
				}

				//  Object pallet there is a possibility of solution
				stPallet = null;

				//  Increase number of sheets to cut
				increment = 0;
				steps_sheetToFill = listPallet.Count + 1;
				steps_checkStep = Sbs_SheetStep(steps_sheetToFill);
				// No programmed step for this sheet number disables the step limit for it.
				if (steps_checkStep <= 0) steps_sheetToFill = 0;

                //  Accepts any solutions
                _bestSolution.Initialize();
                _preSolution.Initialize();
                //  No solution accepted yet
                bContinua = false;
                //  Not fixed yet
                sheetMaxX = sheetDimX;
                sheetMaxY = sheetDimY;
                sheetGrain = listSheet[nSheet].nItem.grain;

                _glbFirstAreaFull = false;
                _maxFattMax = 3;
                iFatt = 1;
                iFattMax = 5;
                nPhase = 0;
                itemOn_Max = ITEM_TRY.ITTRY_XYFATT_NORM;
                bool bOk = false;
                bool tryNS = false;
                bool bSkip = false;
                string[] idPlaced = null;
                tryLoopIni = _tryLoop = TRY_LOOP.TRY_DEF;
                while (true)
                {
                    itemOn_tryLoop = ITEM_TRY.ITTRY_DEF;
                    while (true)
                    {
						//  Stop if maximum TIME has been reached
						if (bTimeCompute > 0)
						{
							// StopTime returns elapsed time and is compared with bTimeCompute.
							// TimeOut only shortens the search; the current attempt still
							// completes.
							if (_timeLoc.StopTime() > bTimeCompute)
								TimeOut = true;
						}

						//  Stop process activity if 'true'
                        if (TimeStop)
                            break;

						//  For each sub-solution
						_actSolution.Initialize(sheetDimX * sheetDimY, sheetDimX * sheetDimY);
						pieceL = pieceH = 0;
						_actMinimalDim = Math.Min(sheetDimX, sheetDimY);
						_actAreaMax = 0;

						//  Reset any item placed yet
						listPlace.FreeSheet();
						listPoint.ResetUsed();

						//  First default and, then, always differently parameterised
						bOk = false;
						tryNS = false;
						// InitAreaSheet may bump itemOn_tryLoop past itemOn_Max to end the
						// regression early. That is why the second condition still lets the body
						// run once, without calling SolutionForSheet.
						if (InitAreaSheet() || itemOn_tryLoop > itemOn_Max)
						{
                            //  Mark the step as executed
							if (!bPlaceOver && itemOn_tryLoop <= itemOn_Max)
								_exeTryLoop[(int)itemOn_tryLoop] = 1;
							if (itemOn_tryLoop <= itemOn_Max)
								bOk = SolutionForSheet(idxSaveSinCopy, ref tryNS);

							//  In 'bPlaceOver' further sheets allowed
							if (bPlaceOver)
								tryNS = (idxSaveSinCopy < listPallet.Count - 1);

							if (TimeStop)
								break;

							//  Recheck: no solution with first step
							if (!bOk &&
								itemOn_tryLoop == ITEM_TRY.ITTRY_DEF &&
								_tryLoop == TRY_LOOP.TRY_DEF &&
								tryLoopIni == TRY_LOOP.TRY_DEF)
							{
								bContinua = true;
								break;
							}

							nSlip = 0;
							// tryNS is true when the first piece could not be placed. lastSheet is
							// then the opposite of tryNS.
							_actSolution.InitInner(!tryNS);

							//  Valuto sempre la prima soluzione(sbWh.bxn=start)
							if (itemOn_tryLoop == ITEM_TRY.ITTRY_DEF && nPhase == 0)
							{
								nSlip = 1;
							}
							//  Con la prima lastra i da usare no criterio di scelta
							else if (!bPlaceOver && bOk)
							{
								nSlip = BestSolution(_actSolution, _preSolution) ? 1 : 0;
							}

							if (nSlip > 0 && !bPlaceOver)
							{
								bContinua = false;
								// increment counts accepted improvements on this sheet. Once it
								// reaches the step requested by sbsPallet for this sheet number,
								// the current layout is kept as final.
								if (increment > 0 && _bestSolution.nItemX > 0)
								{
									bContinua = BestSolution(_actSolution, _bestSolution);
									if (bContinua)
										increment++;
								}
								else
									increment++;

								//  Stop when satisfied the maximum first
								bContinua = false;
								// These conditions accept the current layout immediately without
								// further search. They cover: minimal mode or timeout; fewer than
								// 3 quotas on both axes (one row or column, nothing to improve);
								// the project step reached; time exhausted; or remaining area
								// below the smallest piece footprint.
								if (bComputeMinimal || TimeOut)
								{
									bContinua = true;
								}
								else if (_actSolution.listaX.Count < 3 && _actSolution.listaY.Count < 3)
								{
									bContinua = true;
								}
								else if (steps_sheetToFill > 0 && steps_checkStep > 0 && steps_checkStep == increment)
								{
									bContinua = true;
								}
								else if (bTimeCompute > 0 && _timeLoc.StopTime() > bTimeCompute)
								{
									TimeOut = true;
									bContinua = true;
								}
								else if (_actSolution.area < EpsAreaMinDim)
								{
									bContinua = true;
								}
								//  Must search for first sheet a more involved solution.
								if (itemOn_tryLoop == ITEM_TRY.ITTRY_DEF &&
									_tryLoop == TRY_LOOP.TRY_DEF &&
									tryLoopIni == TRY_LOOP.TRY_DEF)
								{
                                    _glbFirstAreaFull = false;
                                    if (((_actSolution.listaX.MaxQuota * _actSolution.listaY.MaxQuota) * 100.0) /
                                                (sheetDimX * sheetDimY) > _mainData.minSheetUsedPerc)
                                        _glbFirstAreaFull = true;
								}

								//  New pallet of the current solution
								stPallet = new SinglePallet((int)nID_Foglio, nItem_Foglio);
								if (stPallet == null)
								{
									LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
									break;
								}
                                stPallet.nGroup = listSheet[nSheet].nGroup;
                                stPallet.areaSheet = stPallet.areaSheetNet = sheetDimX * sheetDimY;
								stPallet.areaPerc = _actSolution.area;
								stPallet.qXmax = _actSolution.listaX.MaxQuota;
								stPallet.qYmax = _actSolution.listaY.MaxQuota;
								//  Vettore soluzione parziale migliore
								_preSolution.Initialize(_actSolution);

								//  Minimo globale
								if (_actMinimalDim < _glbMinimalDim)
									_glbMinimalDim = _actMinimalDim;
								//  Litter Massimo globale
								if (_actAreaMax > _glbAreaMax)
									_glbAreaMax = _actAreaMax;

								if (_mainData.IsTrace && !bComputeMinimal)
									Trace.WriteLine("BestSolution Group : " + Group.ToString() + ";" + _preSolution.ToString(), "threadmulti.cs");

								_actSolution.nTotPlaced = 1;
								// stPlacedItem holds ";"-separated indices into listPlace. Indices
								// placed on another sheet or repetition are ignored.
								idPlaced = _actSolution.stPlacedItem.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
								foreach (string _idSt in idPlaced)
								{
									idx = _idSt.CastToInt(-1);
									if (idx < 0)
										continue;
									if (listPlace[idx].nID_Sheet != nID_Foglio || listPlace[idx].nItem_Sheet != nItem_Foglio)
										continue;

									stPallet.AddBox(listPlace[idx].nItem, _actSolution.nTotPlaced++, idx);
									//  List of items placed
									stSingleRow2 = listRect.GetItem(listPlace[idx].nItem.nID);
									if (stSingleRow2.nItem.rowTipo == TYPE_ROW_NEST.SHAPE ||
										stSingleRow2.nItem.rowTipo == TYPE_ROW_NEST.SHAPE_PRG)
										stPallet.bAreTrueShape = true;

									// Residuals are consumed only when the layout is accepted as
									// final. Otherwise the pieces stay free for the next attempts.
									if (bContinua)
										listRect.AddPlaced(listPlace[idx].nItem.nID);
								}

								idMaxInPlace = -1;
								if (bContinua)
								{
									numReqPlaced += stPallet.listBox.Count;
									//  Step nel foglio stabilito nel Project data
									stPallet.nSheetSolution = increment;
									stPallet.bStepSolution = (steps_sheetToFill > 0 && steps_checkStep == increment);
									stPallet.stResult = _actSolution.stResult;

									//  Add pallet at list
									listPallet.Add(stPallet);
									stPallet = null;

									//  New configuration performed
									break;
								}

								nPhase++;
								//  Raise if not satisfied and continue
								if (itemOn_tryLoop >= itemOn_Max)
								{
									bContinua = false;
									break;
								}
							}
							else if (!bPlaceOver)
							{
								listPlace.FreeSheet(nID_Foglio, nItem_Foglio);
								//  Raise if not satisfied and continue
                                if (itemOn_tryLoop >= itemOn_Max)
                                {
									bContinua = false;
									break;
                                }
							}
							else
							{
								//  In questa condizione solamente inserimenti ripetuti
								//  Check for insertion over pallet values
								if (bOk)
								{
									stPallet = listPallet[idxSaveSinCopy];
									idx = stPallet.listBox.Count + 1;
									_actSolution.nTotPlaced = idx;
									//  Place single, multi object copy
									idPlaced = _actSolution.stPlacedItem.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
									foreach (string iP in idPlaced)
									{
										idxPlace = iP.CastToInt(-1);
										if (idxPlace < 0)
											continue;
										if (!listPlace[idxPlace].nItem.bOver)
											continue;
										if (listPlace[idxPlace].nID_Sheet != nID_Foglio || listPlace[idxPlace].nItem_Sheet != nItem_Foglio)
											continue;
										//  List of multiple items placed
										stPallet.AddBox(listPlace[idxPlace].nItem, idx++, idxPlace);
										//  Remove area pieces pre_placed
										stPallet.areaPerc -= listRect.Area(listPlace[idxPlace].nItem.nID);
										stPallet.qXmax = _actSolution.listaX.MaxQuota;
										stPallet.qYmax = _actSolution.listaY.MaxQuota;
										//  Accomplished pieces repositioning
										listRect.AddPlaced(listPlace[idxPlace].nItem.nID);
									}
									stPallet = null;

									//  Add copy of pallets merged in the up layout
									while (idxSaveSinCopy + 1 < listPallet.Count && listPallet[idxSaveSinCopy + 1].bCopyPreview)
									{
										//  Copy not possible
										bContinua = true;
										for (idx = 0; idx < listPoint.Count; idx++)
										{
											//  Matching insertion
											if (listPoint[idx].nUsed == 0)
												continue;
											//  Empty remaining yet to be positioned
											if (listRect.ResidualAdd(listPoint[idx].nID) >= listPoint[idx].nUsed)
												continue;

											//  Different piece for the same type
											bContinua = false;
											break;
										}
										//  No copy
										if (!bContinua)
										{
											listPallet[idxSaveSinCopy + 1].bCopyPreview = false;
											break;
										}

										stPallet = listPallet[++idxSaveSinCopy];
										idx = _actSolution.nTotPlaced;
										//  Place sigle, multi object copy
										foreach (string iP in idPlaced)
										{
											idxPlace = iP.CastToInt(-1);
											if (idxPlace < 0)
												continue;
											if (!listPlace[idxPlace].nItem.bOver)
												continue;
											if (listPlace[idxPlace].nID_Sheet != nID_Foglio || listPlace[idxPlace].nItem_Sheet != nItem_Foglio)
												continue;

											//  List of multiple items placed
											stPallet.AddBox(listPlace[idxPlace].nItem, idx++, idxPlace);
											//  Remove area pieces pre_placed
											stPallet.areaPerc -= listRect.Area(listPlace[idxPlace].nItem.nID);
											stPallet.qXmax = _actSolution.listaX.MaxQuota;
											stPallet.qYmax = _actSolution.listaY.MaxQuota;
											//  Accomplished pieces repositioning
											listRect.AddPlaced(listPlace[idxPlace].nItem.nID);
										}
									}
									stPallet = null;
									stPallet2 = null;
								}

								//  Search all over pieces of a sheet
								break;
							}
						}

						itemOn_tryLoop++;
                    }
                    if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE ||
                        TimeStop || bPlaceOver || bContinua)
                    {
                        bSkip = true;
                        break;
                    }

                    //  Continue loop
                    bContinua = false;
                    // Advances _tryLoop cyclically from tryLoopIni through the TRY_LOOP attempts.
                    // It skips rotation attempts when no piece rotates. It skips packing attempts
                    // unless the first layout already filled the sheet. The loop stops when the
                    // cycle returns to tryLoopIni.
                    while (!bContinua)
                    {
                        //  Raise all attempts (rotation, packing)
                        _tryLoop++;
                        if (_tryLoop == TRY_LOOP.TRY_STOPPER)
                            _tryLoop = TRY_LOOP.TRY_DEF;

						//  Stop raising and restore the best attemp when time is out
						if (TimeOut)
							_tryLoop = tryLoopIni;
						//  No other attempts
						if (_tryLoop == tryLoopIni)
                            break;
                        //  Check for rotation do not matching
                        if (!bCanRotate && IsTryRotate(_tryLoop))
                            continue;
						//  Check for packing do not matching
						if (bAreSlip && bCanRotate || _tryLoop != TRY_LOOP.TRY_NODEF_NOANG)
						{
							if (_glbFirstAreaFull || !IsTryPack(_tryLoop))
							{
								bContinua = true;
								break;
							}
						}
					}
                    //  All attempts of this step done -> compare with the best and raise the step
                    if (!bContinua)
                    {
                        //  Set for new loop
                        nSlip = 0;
                        // The first starting attempt always sets the best. Later starts must beat
                        // _bestSolution.
                        if (tryLoopIni == TRY_LOOP.TRY_DEF)
                            nSlip = 1;
                        else if (BestSolution(_preSolution, _bestSolution))
                            nSlip = 1;

                        //  New solution
                        if (nSlip > 0)
                        {
							if (_mainData.IsTrace && !bComputeMinimal)
								Trace.WriteLine("BestSolution Group : " + Group.ToString() + ";" + _preSolution.ToString(), "threadmulti.cs");

							_bestSolution.Initialize(_preSolution);
							//  Minimo globale
							if (_actMinimalDim < _glbMinimalDim)
								_glbMinimalDim = _actMinimalDim;
							//  Litter Massimo globale
							if (_actAreaMax > _glbAreaMax)
								_glbAreaMax = _actAreaMax;

                            stPallet2 = new SinglePallet((int)nID_Foglio, nItem_Foglio);
                            if (stPallet2 == null)
                            {
                                LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                                bSkip = true;
                                break;
                            }
                            stPallet2.nGroup = listSheet[nSheet].nGroup;
                            stPallet2.areaSheet = stPallet2.areaSheetNet = sheetDimX * sheetDimY;
							stPallet2.areaPerc = _bestSolution.area;
                            stPallet2.qXmax = _bestSolution.qXmax;
                            stPallet2.qYmax = _bestSolution.qYmax;

                            //  List of pieces placed
                            for (idx = 0; idx < stPallet.listBox.Count; idx++)
                            {
                                stPallet2.AddBox(stPallet.listBox[idx].nItem,
                                                 stPallet.listBox[idx].numProg,
                                                 stPallet.listBox[idx].idx_Place);
                                stSingleRow2 = listRect.GetItem(stPallet.listBox[idx].nItem.nID);
                                if (stSingleRow2.nItem.rowTipo == TYPE_ROW_NEST.SHAPE ||
                                    stSingleRow2.nItem.rowTipo == TYPE_ROW_NEST.SHAPE_PRG)
                                    stPallet2.bAreTrueShape = true;
                            }
                            stPallet = null;
                        }

                        //  Max solution limit by project
						if (steps_sheetToFill > 0 && steps_checkStep == increment)
                            tryLoopIni = TRY_LOOP.TRY_STOPPER;

                        // A single piece type without rotation has only one meaningful attempt, so
                        // all further starting attempts are skipped.
                        if (bOneRect && !bCanRotate)
                        {
                            tryLoopIni = TRY_LOOP.TRY_STOPPER;
                        }
                        if (tryLoopIni != TRY_LOOP.TRY_STOPPER)
                        {
                            //  Raise all attempts (rotation, packing)
                            while (true)
                            {
                                //  Raise all attempts (rotation, packing)
                                tryLoopIni++;
                                if (tryLoopIni == TRY_LOOP.TRY_STOPPER)
                                {
                                    break;
                                }
                                //  Check for rotation do not matching
                                if (!bCanRotate && IsTryRotate(tryLoopIni))
                                    continue;
                                //  Check for packing do not matching
                                if (bAreSlip && bCanRotate)
                                { /*  Sequential pieces rotation enable  */ }
                                else
                                {
                                    if (tryLoopIni == TRY_LOOP.TRY_NODEF_NOANG)
                                        continue;
                                }
								//  Check for packing do not matching
								if (_glbFirstAreaFull)
								{ /*  Sheet area full  */ }
								else
								{
									if (IsTryPack(tryLoopIni))
										continue;
								}
								//  Check for no adding test loop
								if (!bCanRotate || (!bAreSlip || !IsTryPack(tryLoopIni) || !IsTryRotate(tryLoopIni)))
									break;
							}
                        }
						if (tryLoopIni >= TRY_LOOP.TRY_STOPPER)
							break;

						_tryLoop = tryLoopIni;
						nPhase = 0;
					}
                }

                if (!bSkip)
                {
                    //  Rimuove vettore soluzioni precedenti
                    listPlace.FreeSheet();
                    listPoint.ResetUsed();
                    //  Analizza solutzioni foglio in esame
                    idPlaced = _bestSolution.stPlacedItem.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string _idSt in idPlaced)
                    {
                        idx = _idSt.CastToInt(-1);
                        if (idx < 0)
                            continue;

                        int id = listPlace[idx].nItem.nID;
                        listPlace[idx].nID_Sheet = nID_Foglio; listPlace[idx].nItem_Sheet = nItem_Foglio;
                        listRect.AddPlaced(id);
                        listPoint.IncUsed(id);
                    }

                    //  Rimuove dati di soluzione
                    numReqPlaced += stPallet2.listBox.Count;
                    stPallet2.nSheetSolution = increment;
                    stPallet2.bStepSolution = (steps_sheetToFill > 0 && steps_checkStep == increment);
                    stPallet2.stResult = _bestSolution.stResult;

                    //  Insert pallet in 'empty-lest'
                    listPallet.Add(stPallet2);

                    stPallet2 = null;
                    stPallet = null;
                    //  Ok
                    bOk = true;
                }

                if (TimeStop)
                    LastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;

                if (LastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                {
                    //  Go on with the next sheet
                    bool bNext = true;
                    if (listRect.AreFree(true))
                    {
                        //  Syncronize Pallets for pieces copy repetition
                        if (bPlaceOver)
                        {
                            if (++idxSaveSinCopy < listPallet.Count)
                                continue;
                        }
                        else if (bSingleSheet && bSingleRect)
                        {
                            // With a single sheet type and a single piece type, the first layout
                            // is replicated instead of recomputed.
                            bPlaceOver = true;

							//  If 'True' is a new solution, there are remained pieces to be placed ...
							if (bOk &&
								(listRect.GetItem(nID_SingleRect).nItem.N > 0 || listSheet[nSheet].nItem.N > 0))
							{
								//  Placed items
								idxPlace = listPallet.Count - 1;
								nSlip = nResiduo = listPallet[idxPlace].listBox.Count;

								//  Pieces 'N' residue
								nRequest = listRect.GetItem(nID_SingleRect).nItem.N;

								//  N = 'stSheet.N' in all sheets? -> Copy 'lisPal[lisPal.Count - 1]' all
								if (listSheet[nSheet].nItem.N > 0 && nRequest == 0)
								{
									//  'bCanSheetCopy' is 'False' generate a new pallet for any sheet
									if (bCanSheetCopy || listSheet[nSheet].nItem.N == 1)
									{
										listPallet[listPallet.Count - 1].nRepetition = listSheet[nSheet].nItem.N;
									}
									else
									{
										do
										{
											stPallet2 = new SinglePallet(listPallet[idxPlace], nID_Foglio, ++nItem_Foglio, true);
											if (stPallet2 == null)
											{
												LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
												break;
											}
											stPallet2.bCopyPreview = false;
											stPallet2.nRepetition = 1;
											numReqPlaced += stPallet2.listBox.Count;
											listPallet.Add(stPallet2);
										} while (nItem_Foglio != listSheet[nSheet].nItem.N);
									}
								}
								//  N < 'stSheet.N' in all sheets? -> Creates a new pallet with the residue
								else if (nSlip < nRequest || listSheet[nSheet].nItem.N > 0)
								{
									// Example: nRequest 25 pieces, 8 per sheet gives nResiduo 3
									// full sheets and nRectangle 1 leftover. If Nmax permits extra
									// pieces and sheets remain, nRequest rounds up to 8*4 = 32,
									// capped at N + Nmax.
									nResiduo = nRequest / nSlip;
									nRectangle = nRequest % nSlip;
									if (nRectangle > 0 && listRect.GetItem(nID_SingleRect).nItem.Nmax > 0)
									{
										if (listSheet[nSheet].nItem.N <= 0 || nResiduo < listSheet[nSheet].nItem.N)
										{
											nRequest = nSlip * (nResiduo + 1);
											nRequest = Math.Min(nRequest, listRect.GetItem(nID_SingleRect).nItem.N + listRect.GetItem(nID_SingleRect).nItem.Nmax);
										}
									}
									nResiduo = nSlip;
									do
									{
										//  Check for max  No 'N' in Archive Sheet
										if (nSlip >= nRequest ||
											(listSheet[nSheet].nItem.N > 0 && listSheet[nSheet].nItem.N == nItem_Foglio))
											break;

										nItem_Foglio++;
										//  Next pieces residue
										if (nRequest - nSlip < nResiduo)
										{
											bSingleSheet = false;
											_actSolution.listaX = new ListaQuota(20);
											_actSolution.listaY = new ListaQuota(20);
											_actSolution.area = sheetDimX * sheetDimY;
										}

										//  Resetta placements
										stPallet2 = new SinglePallet(listPallet[idxPlace], nID_Foglio, nItem_Foglio);
										if (stPallet2 == null)
										{
											LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
											break;
										}
										stPallet2.nGroup = listSheet[nSheet].nGroup;
										//  Copia
										stPallet2.bCopyPreview = bSingleSheet;
										stPallet2.nRepetition = 1;

										//  Azzera placements
										listPlace.FreeSheet();
										//  Number of pieces of the copied pallet
										for (idx = 0; idx < listPallet[idxPlace].listBox.Count; idx++)
										{
											nRectangle = listPlace.FirstFreeOfID(nID_SingleRect);
											listPlace[nRectangle].nID_Sheet = nID_Foglio;
											listPlace[nRectangle].nItem_Sheet = nItem_Foglio;
											listRect.AddPlaced(nID_SingleRect);

											stPallet2.AddBox(listPallet[idxPlace].listBox[idx].nItem,
															 listPallet[idxPlace].listBox[idx].numProg,
															 nRectangle);

											//  Miglior soluzione computo per foglio parziale
											if (!bSingleSheet)
											{
												//  Dimensioni 'fittizzie'
												pieceL = listRect.DimL(nID_SingleRect);
												pieceH = listRect.DimH(nID_SingleRect);
												//  Aggiorna area residua
												_actSolution.area -= pieceL * pieceH;

												//  Coordinate di posizionamento
												pieceScrambL = listPallet[idxPlace].listBox[idx].nItem.qX;
												pieceScrambH = listPallet[idxPlace].listBox[idx].nItem.qY;
												pieceRotate = listPallet[idxPlace].listBox[idx].nItem.rotation;
												_actSolution.listaX.AddQuota(
													(pieceScrambL >= epsQuote * 2 ?
													pieceScrambL + dimTool : pieceScrambL), epsQuote);
												_actSolution.listaY.AddQuota(
													(pieceScrambH >= epsQuote * 2 ?
													pieceScrambH + dimTool : pieceScrambH), epsQuote);
												//  Rotazione
												if (pieceRotate)
													ClassUtily.Swap(ref pieceL, ref pieceH);
												_actSolution.listaX.AddQuota(pieceScrambL + pieceL + dimTool, epsQuote);
												_actSolution.listaY.AddQuota(pieceScrambH + pieceH + dimTool, epsQuote);
											}

											if (++nSlip == nRequest)
												break;
										}
										numReqPlaced += stPallet2.listBox.Count;
										listPallet.Add(stPallet2);
										//  Miglior soluzione corrente per più fogli
										if (!bSingleSheet)
										{
											//  Aggiorna dati percentuali
											stPallet2.areaPerc = _actSolution.area;
											stPallet2.qXmax = _actSolution.listaX.MaxQuota;
											stPallet2.qYmax = _actSolution.listaY.MaxQuota;

											//  Flag istallato
											bSingleSheet = true;
											break;
										}
									} while (nSlip != nRequest);
								}
							}
						}
						else
						{
							bool bStop = false;
							// Copy the last pallet onto further repetitions of the same sheet
							// while every used piece type still has at least as many residual
							// pieces as this layout consumes.
							if (((bSingleSheet && listSheet[nSheet].nItem.N <= 0) ||
								listSheet[nSheet].nItem.N > nItem_Foglio) && bOk)
							{
								bNext = false;
								//  Check for pieces residue
								if (!listRect.AreFree(false))
									bStop = true;
								else
								{
									do
									{
										nItem_Foglio++;

										//  Check for 'Copy preview'
										bContinua = true;
										for (idx = 0; idx < listPoint.Count; idx++)
										{
											//  Matching insertion
											if (listPoint[idx].nUsed == 0)
												continue;
											//  Empty remaining yet to be positioned
											if (listRect.Residual(listPoint[idx].nID) >= listPoint[idx].nUsed)
												continue;

											//  Different piece for the same type
											bContinua = false;
											break;
										}

										if (!bContinua)
											break;

										idxPlace = listPallet.Count - 1;
										stPallet2 = new SinglePallet(listPallet[idxPlace], nID_Foglio, nItem_Foglio, true);
										if (stPallet2 == null)
										{
											LastError = CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
											break;
										}
										stPallet2.nGroup = listSheet[nSheet].nGroup;
										stPallet2.bCopyPreview = true;
										stPallet2.nRepetition = 1;

										//  Anche se 'using' pezzi multipli 'listSquare.Residual(listPoint[id].nID)' aggiorna automaticamente
										for (idx = 0; idx < listPoint.Count; idx++)
										{
											if (listPoint[idx].nUsed == 0)
												continue;
											listRect.AddPlaced(listPoint[idx].nID, listPoint[idx].nUsed);
										}
										numReqPlaced += stPallet2.listBox.Count;
										listPallet.Add(stPallet2);
										//  No more pieces or all repetitions of the sheet used
										if (!listRect.AreFree(false) ||
											(bSingleSheet && listSheet[nSheet].nItem.N == nItem_Foglio))
											break;

										// When the repetitions of this sheet type are exhausted on
										// a multi-sheet task, the loop moves to the next sheet
										// type.
										bNext = (!bSingleSheet && listSheet[nSheet].nItem.N == nItem_Foglio);
									} while (!bNext);

									//  Check for pieces residue
									if (!listRect.AreFree(false) ||
										(bSingleSheet && listSheet[nSheet].nItem.N > 0 && listSheet[nSheet].nItem.N == nItem_Foglio && listPallet.Count == listSheet[nSheet].nItem.N))
										bStop = true;
								}
							} //  End for 'using' copy of existing pallet

							if (!bStop)
							{
								stPallet = null;
								stPallet2 = null;
								//  Next sheet
								if (!bNext)
									continue;

								nSheet++;
								if (nSheet < listSheet.Count)
								{
									nID_Foglio = listSheet[nSheet].nItem.nID;
									nItem_Foglio = 1;
									continue;
								}
							}
						}
					}
				}

				//  Some piece still to be positioned -> loop on matching pallet
				if (!CheckPlaceOver())
					break;

				//  Single pallet repetition task
				idxSaveSinCopy = 0;
			} // Foglio da tagliare

            //  Clear all
            stPallet = null;

            if (listPlace != null)
            {
                listPlace.Clear();
                listPlace = null;
            }
            if (listPoint != null)
            {
                listPoint.Clear();
                listPoint = null;
            }
		}

		//  Check if pieces are still to be placed over the computed pallets
		private bool CheckPlaceOver()
		{
			if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE || bPlaceOver)
				return false;
			//  'singleSheet' is 'True' and 'nSingleRect' is 'True' -> End: No more
			if (bSingleSheet && bSingleRect)
				return false;
			//  Nesting not allowed
			if (listPallet.Count == 0)
				return false;

			//  Some piece still to be positioned
			foreach (SingleRow stSinRow in listRect)
			{
				if (!stSinRow.nItem.bCanPlace)
					continue;
				// Only types with a required quantity and a non-zero extra quantity take part in
				// the additional pass.
				if (stSinRow.nItem.N <= 0 || stSinRow.nItem.Nmax == 0)
					continue;
				if (stSinRow.Residual <= 0)
				{
					//  Loop on matching pallet
					bPlaceOver = true;
					break;
				}
			}
			//  'lisPiece[x].Residual' All total positioned (0), exit
			return bPlaceOver;
		}

		//  Compute max pcs
		private void BestPaletteSolution()
		{
			int idx = 0;
			double areaFree0 = 0;
			double areaFree = 0;
			double miglior0 = 0;
			double miglior = 0;
			double areaPer0 = 0;
			double areaPer = 0;
			int nPie0 = 0;
			int nPie = 0;
			double eps = 10E+07;
			SinglePallet stPallet = null;

			if (listPallet0 == null || listPallet0.Count == 0)
				return;

			int nSheets0 = listPallet0.Count;
			int nTot0 = 0;
			int nTot = 0;
			int prima = -1;
			bool bDone = false;

			if (listPallet == null || listPallet.Count == 0)
			{
				prima = 0;
			}
			else
			{
				// Criterio scelta sonna senza numero lastre
				nTot0 = listPallet0.GetSheetItems();
				nTot = listPallet.GetSheetItems();
				if (nTot == nTot0 && bSingleRect)
				{
					nTot = listPallet0.GetRowItems();
					nTot0 = listPallet.GetRowItems();
				}
				if (nTot != nTot0)
				{
					prima = (nTot < nTot0 ? 1 : 0);
				}
				else
				{
					// Criterio scelta sonna numero lastre uguale
					miglior0 = 0;
					miglior = 0;
					areaPer0 = 0;
					areaPer = 0;
					nTot0 = 0;
					nTot = 0;
					eps = EpsArea;
					prima = -1;

					foreach (SinglePallet pal0 in listPallet0)
					{
						miglior0 += (pal0.areaSheet - pal0.areaPerc);
						areaPer0 += pal0.areaPerc;
						areaFree0 += (pal0.qXmax * pal0.qYmax - (pal0.areaSheet - pal0.areaPerc));
						nTot0 += pal0.listBox.Count;
					}
					foreach (SinglePallet pal0 in listPallet)
					{
						miglior += (pal0.areaSheet - pal0.areaPerc);
						areaPer += pal0.areaPerc;
						areaFree += (pal0.qXmax * pal0.qYmax - (pal0.areaSheet - pal0.areaPerc));
						nTot += pal0.listBox.Count;
					}

					areaFree0 /= nSheets0;
					areaFree /= nSheets0;
					prima = -1;
					// With equal sheet counts, more total covered area (sheet minus remaining
					// area) wins when the difference exceeds a quarter of EpsArea. Otherwise the
					// smaller average free area inside the bounding boxes wins.
					if (Math.Abs(miglior0 - miglior) >= eps * 0.25)
					{
						// Maggiore ancenza superficie-scarto
						prima = (miglior0 > miglior ? 0 : 1);
					}
					else if (Math.Abs(areaFree0 - areaFree) > eps)
					{
						// Maggiore ancenza/superfici:massimo occupato
						prima = (areaFree0 < areaFree ? 0 : 1);
					}

                    if (prima < 0)
                    {
                        // Soluzioni con utilizzo tipologia foglio (il singolo)
                        if (nSheets0 > 1 &&
                            listPallet0.Last().nRepetition <= 1 && listPallet.Last().nRepetition <= 1)
                        {
							prima = (nTot0 == nTot ? 1 : 0);
							stPallet = listPallet0.Last();
							miglior0 = stPallet.areaSheet - stPallet.areaPerc;
							// Last-sheet tie-break uses the extent along the nesting direction.
							// The layout leaving a larger remnant at the end is preferred when
							// both remnants exceed twice EpsArea.
							areaFree0 = (_mainData.nDirection == 0) ? stPallet.qXmax : stPallet.qYmax;
							areaPer0 = (stPallet.areaSheet - (stPallet.qXmax * stPallet.qYmax));
							nPie0 = stPallet.listBox.Count;
							stPallet = listPallet.Last();
							miglior = stPallet.areaSheet - stPallet.areaPerc;
							areaFree = (_mainData.nDirection == 0) ? stPallet.qXmax : stPallet.qYmax;
							areaPer = (stPallet.areaSheet - (stPallet.qXmax * stPallet.qYmax));
							nPie = stPallet.listBox.Count;
							//  Solution at index of the greatest available space at the end
							if (areaPer0 >= eps * 2 && areaPer >= eps * 2 &&
								(Math.Abs(areaFree0 - areaFree) >= Math.Sqrt(eps)))
							{
								prima = (areaFree0 < areaFree ? 0 : 1);
								bDone = true;
							}
							else if (Math.Abs(miglior0 - miglior) < eps * 0.25 && prima > 0 && nPie0 != nPie)
							{
								prima = (nPie0 < nPie ? 1 : 0);
								bDone = true;
							}
							else
								prima = -1;
						}

                        //  Matching min area/waste-area
                        if (!bDone)
                        {
							if (areaPer0 < areaPer && areaFree0 < areaFree)
							{
								prima = 0;
							}
							else if (areaPer0 > areaPer && areaFree0 > areaFree)
							{
								prima = 1;
							}
                        }
					}
				}
			}

			//  Selected sheet
			if (prima != 1)
			{
				listPallet = new ListaPallet(listPallet0.Count);
				for (idx = 0; idx < listPallet0.Count; idx++)
				{
					listPallet.Add(new SinglePallet(listPallet0[idx], -1, -1, true));
				}
			}
			listPallet0 = null;
		}

		private int Sbs_SheetStep(int nSheet)
		{
			if (string.IsNullOrEmpty(sbsPallet) || nSheet <= 0)
				return 0;

			// sbsPallet is searched for ";<sheetNo>(" followed later by "=<steps>". The integer
			// after '=' up to the next ';' is returned. A missing entry, an empty value or a
			// non-number gives 0.
			int idx = sbsPallet.IndexOf(";" + nSheet.ToString() + "(");
			if (idx < 0)
				return 0;

			idx = sbsPallet.IndexOf('=', idx);
			idx++;

			int idy = sbsPallet.IndexOf(';', idx);
			if (idy == idx)
				return 0;

			string bSteps = (idy < 0) ? 
							sbsPallet.Substring(idx) : 
							sbsPallet.Substring(idx, idy - idx);
			idx = bSteps.CastToInt(0);

			return idx;
		}

		/// <summary>
		/// Rebuilds the trial state of an existing pallet. It frees all places, re-marks this
		/// pallet's pieces at their coordinates and rebuilds the quota lists. It subtracts their
		/// areas from the passed area and returns the piece count.
		/// </summary>
		private int GetSolutionFromList(int idxPallet, ref double area)
		{
			if (idxPallet < 0 || listPallet == null || idxPallet >= listPallet.Count)
				return 0;

			int idx = 0;
			int idx2 = 0;
			bool swap = false;
			double pieceL2 = 0;
			double pieceH2 = 0;
			double pieceScrambL = 0;
			double pieceScrambH = 0;

			//  Miglior soluzione computo per foglio parziale
			_actSolution.listaX = new ListaQuota(20);
			_actSolution.listaY = new ListaQuota(20);
			listPlace.FreeSheet();
			listPoint.ResetUsed();
			//  List of pieces placed
			for (int i = 0; i < listPallet[idxPallet].listBox.Count; i++)
			{
				//  Item in 'list-placed'
				idx = listPallet[idxPallet].listBox[i].idx_Place;
				idx2 = listPlace[idx].nItem.nID;
				pieceScrambL = listPallet[idxPallet].listBox[i].nItem.qX;
				pieceScrambH = listPallet[idxPallet].listBox[i].nItem.qY;
				swap = listPallet[idxPallet].listBox[i].nItem.rotation;
				listPlace[idx].Initialize(pieceScrambL, pieceScrambH, nID_Foglio, nItem_Foglio, swap, false);

				//  Dimensioni 'fittizzie'
				pieceL2 = listRect.DimL(idx2);
				pieceH2 = listRect.DimH(idx2);
				//  Aggiorna area residua
				area = area - pieceL2 * pieceH2;

				//  Coordinate di posizionamento
				_actSolution.listaX.AddQuota(
						(pieceScrambL >= epsQuote * 2 ?
						pieceScrambL + dimTool : pieceScrambL), epsQuote);
				_actSolution.listaY.AddQuota(
						(pieceScrambH >= epsQuote * 2 ?
						pieceScrambH + dimTool : pieceScrambH), epsQuote);
				//  Rotazione
				if (swap)
					ClassUtily.Swap(ref pieceL2, ref pieceH2);
				_actSolution.listaX.AddQuota(pieceScrambL + pieceL2 + dimTool, epsQuote);
				_actSolution.listaY.AddQuota(pieceScrambH + pieceH2 + dimTool, epsQuote);
			}

			idMaxInPlace = listPlace.FindLastIndex(x => x.nID_Sheet == nID_Foglio && x.nItem_Sheet == nItem_Foglio);
			return listPallet[idxPallet].listBox.Count;
		}

		/// <summary>
		/// Sets the sheet window (sheetMaxX/Y) for the current regression step. Returns false to
		/// skip the step.
		/// </summary>
		private bool InitAreaSheet()
		{
			//  No sheet geometry fixed (zero) -> sheet base normal
			sheetX_Try = false;
			sheetY_Try = false;
			//  Size that divide into 'fraction' of the part of sheet to test in relation to 'nFattMax'
			qFattMax = qFattMaxBis = 0;
			//  If 'True' size sheet actual fixed
			sheetMaxX = sheetDimX;
			sheetMaxY = sheetDimY;
			//  Check the scrups for the first piece only
			checkScrups = false;

			int idx, slips;
			idx = slips = 0;
			// The default step uses the full sheet and resets the executed-steps record, except in
			// place-over mode where the record is kept.
			if (itemOn_tryLoop == ITEM_TRY.ITTRY_DEF)
			{
				//  Excludes any previous packing
				if (!bPlaceOver)
				{
					for (idx = 0; idx < (int)ITEM_TRY.ITTRY_STOPPER; idx++)
						_exeTryLoop[idx] = 0;
				}
				return true;
			}

			if (itemOn_tryLoop > ITEM_TRY.ITTRY_DEF)
			{
				//  If 'True' packing regressivo al minimo
				if (_mainData.SortRect == TYPE_SORT_NEST.SORT_SMALL ||
					(bOneRect && !bCanRotate) || bPlaceOver)
				{
					itemOn_tryLoop = itemOn_Max + 1;
					return true;
				}
			}

			checkScrups = (itemOn_tryLoop == ITEM_TRY.ITTRY_ONDIR_NORM ||
					itemOn_tryLoop == ITEM_TRY.ITTRY_XYMIDDLE_NORM ||
					itemOn_tryLoop == ITEM_TRY.ITTRY_XYFATT_NORM) ? false : true;
			if (itemOn_tryLoop == ITEM_TRY.ITTRY_SCRUP)
				return true;

			slips = 0;
			for (idx = 0; idx < (int)ITEM_TRY.ITTRY_STOPPER; idx++)
			{
				if (_exeTryLoop[idx] > 0)
					slips++;
			}
			// Once max_tryLoop steps (5) have run, the remaining ones are skipped.
			if (slips >= max_tryLoop)
			{
				itemOn_tryLoop = itemOn_Max + 1;
				return true;
			}

			//  Step 2° and 3° For matching idx = 2 set ONDIR and X/Y manage by sheet
			if (itemOn_tryLoop == ITEM_TRY.ITTRY_ONDIR || itemOn_tryLoop == ITEM_TRY.ITTRY_ONDIR_NORM)
			{
				if (itemOn_tryLoop == ITEM_TRY.ITTRY_ONDIR_NORM)
				{
					if (_exeTryLoop[(int)ITEM_TRY.ITTRY_ONDIR] < 2)
						return false;
				}
				//  Sheet divided into 'Sheet fraction'
				//  horizontal
				if ((_mainData.nDirection == 0 && !IsTryPack(_tryLoop)) ||
					(_mainData.nDirection > 0 && IsTryPack(_tryLoop)))
				{
					//  Hvz Validate are possible at least 3 sections
					if (_preSolution.listaX.Count < 3)
						return false;

					iFattMax = _maxFattMax = 10;
					//  Horizontal the sheet is decluttered on the Y
					//  Made of hole 'sheets' non possible to place there are obstructions
					qFattMax = Math.Min((_dimMinimalL + _glbFirstPlacedL) * 0.5, _glbFirstPlacedL * 0.9);
					sheetMaxY = sheetDimY;
					//  Number of 'sheet fraction'
					iFattMax = (int)((sheetDimX - _glbFirstPlacedL) / qFattMax);
					if (iFattMax < 2)
						iFattMax = 2;
					else if (iFattMax > _maxFattMax)
						iFattMax = _maxFattMax;
					//  New size of 'sheet fraction' and fix maxSide_Y
					qFattMax = (sheetDimX - _glbFirstPlacedL) / iFattMax;
					sheetMaxX = _glbFirstPlacedL + qFattMax;
					sheetX_Try = true;
				}
				//  Vertical
				else
				{
					//  Vnz Validate are possible at least 3 sections
					if (_preSolution.listaY.Count < 3)
						return false;

					iFattMax = _maxFattMax = 10;
					//  Vertical the sheet is decluttered on the X
					//  Made of hole 'sheets' non possible to place there are obstructions
					qFattMax = Math.Min((_dimMinimalH + _glbFirstPlacedH) * 0.5, _glbFirstPlacedH * 0.9);
					sheetMaxX = sheetDimX;
					//  Number of 'sheet fraction'
					iFattMax = (int)((sheetDimY - _glbFirstPlacedH) / qFattMax);
					if (iFattMax < 2)
						iFattMax = 2;
					else if (iFattMax > _maxFattMax)
						iFattMax = _maxFattMax;
					//  New size of 'sheet fraction' and fix maxSide_X
					qFattMax = (sheetDimY - _glbFirstPlacedH) / iFattMax;
					sheetMaxY = _glbFirstPlacedH + qFattMax;
					sheetY_Try = true;
				}
				//  min steps
				iFatt = 1;
			}

			//  Step 3° XY .vs. step 5° XY_Fatt -> X/Y are merged according to the parameter 'nFattMax'
			else if (itemOn_tryLoop == ITEM_TRY.ITTRY_XYMIDDLE || itemOn_tryLoop == ITEM_TRY.ITTRY_XYMIDDLE_NORM)
			{
				if (itemOn_tryLoop == ITEM_TRY.ITTRY_XYMIDDLE_NORM)
				{
					if (_exeTryLoop[(int)ITEM_TRY.ITTRY_XYMIDDLE] < 2)
						return false;
				}
				//  Validate are possible at least 3 sections XY
				if (_preSolution.listaX.Count < 3 && _preSolution.listaY.Count < 3)
					return false;

				// The combined X/Y step uses the smaller fraction count of both axes, capped at 5,
				// so both windows grow together in the same number of steps.
				iFattMax = _maxFattMax = 5;
				//  Made of all free spaces
				qFattMax = Math.Min((_dimMinimalL + _glbFirstPlacedL) * 0.5, _glbFirstPlacedL * 0.9);
				//  Number of 'sheet fraction'
				iFattMax = (int)((sheetDimX - _glbFirstPlacedL) / qFattMax);
				if (iFattMax < 2)
					iFattMax = 2;
				else if (iFattMax > _maxFattMax)
					iFattMax = _maxFattMax;

				//  Made of all free spaces
				qFattMaxBis = Math.Min((_dimMinimalH + _glbFirstPlacedH) * 0.5, _glbFirstPlacedH * 0.9);
				//  Number of 'sheet fraction'
				slips = (int)((sheetDimY - _glbFirstPlacedH) / qFattMaxBis);
				if (slips < 2)
					slips = 2;
				else if (slips > _maxFattMax)
					slips = _maxFattMax;
				//  More extensive packing with step
				iFattMax = Math.Min(iFattMax, slips);

				//  New size of 'sheet fraction' and fix maxSide_XY
				qFattMax = (sheetDimX - _glbFirstPlacedL) / iFattMax;
				sheetMaxX = _glbFirstPlacedL + qFattMax;
				qFattMaxBis = (sheetDimY - _glbFirstPlacedH) / iFattMax;
				sheetMaxY = _glbFirstPlacedH + qFattMaxBis;
				sheetX_Try = true;
				sheetY_Try = true;
				//  min steps
				iFatt = 1;
			}

			//  Step 5° Final packing
			else if (itemOn_tryLoop == ITEM_TRY.ITTRY_XYFATT || itemOn_tryLoop == ITEM_TRY.ITTRY_XYFATT_NORM)
			{
				if (itemOn_tryLoop == ITEM_TRY.ITTRY_XYFATT_NORM)
				{
					if (_exeTryLoop[(int)ITEM_TRY.ITTRY_XYFATT] < 2)
						return false;
				}
				//  Each 'sheet fraction'
				iFatt = 1;               // min steps
				iFattMax = 5;
				slips = _preSolution.listaY.Count - 1;
				idx = _preSolution.listaX.Count - 1;

				//  Made of the smallest last piece
				sheetMaxX = qFattMax = _preSolution.listaX[idx] / iFattMax;
				sheetMaxY = qFattMaxBis = _preSolution.listaY[slips] / iFattMax;
				sheetX_Try = true;
				sheetY_Try = true;
			}

			// Fix wrong geometries
			sheetMaxY = Math.Min(sheetMaxY, sheetDimY);
			sheetMaxX = Math.Min(sheetMaxX, sheetDimX);

			//  To go further
			return true;
		}

		/// <summary>
		/// Widens the sheet window for the next fraction. Returns false when all fractions are done
		/// or the step has no fractions, which ends the do-loop in SolutionForSheet.
		/// </summary>
		private bool UpdateAreaSheet()
		{
			//  No loop
			if (itemOn_tryLoop == ITEM_TRY.ITTRY_DEF)
				return false;
			if (itemOn_tryLoop == ITEM_TRY.ITTRY_SCRUP)
				return false;

			//  Step 2° to 3°
			if (itemOn_tryLoop == ITEM_TRY.ITTRY_ONDIR || itemOn_tryLoop == ITEM_TRY.ITTRY_ONDIR_NORM)
			{
				//  For each 'sheet fraction'
				iFatt++;
				if (iFatt > iFattMax)
					return false;

				//  'True' sheet covered
				short bChiudi = 0;
				if ((_mainData.nDirection == 0 && !IsTryPack(_tryLoop)) ||
					(_mainData.nDirection > 0 && IsTryPack(_tryLoop)))
				{
					//  Horizontal Vertical the sheet is decluttered on the X
					sheetMaxX += qFattMax;
					if (iFatt == iFattMax || sheetMaxX >= sheetDimX)
						bChiudi = 1;
				}
				else
				{
					//  Vertical the sheet is decluttered on the Y
					sheetMaxY += qFattMax;
					if (iFatt == iFattMax || sheetMaxY >= sheetDimY)
						bChiudi = 1;
				}
				if (bChiudi > 0)
				{
					sheetMaxX = sheetDimX;
					sheetMaxY = sheetDimY;
					sheetX_Try = sheetY_Try = false;
					iFatt = iFattMax;
				}
			}

			//  Step 3° to 4° and 5°
			else if (itemOn_tryLoop == ITEM_TRY.ITTRY_XYMIDDLE ||
					 itemOn_tryLoop == ITEM_TRY.ITTRY_XYFATT ||
					 itemOn_tryLoop == ITEM_TRY.ITTRY_XYMIDDLE_NORM ||
					 itemOn_tryLoop == ITEM_TRY.ITTRY_XYFATT_NORM)
			{
				//  For each 'sheet fraction'
				iFatt++;
				if (iFatt > iFattMax)
					return false;

				sheetMaxX += qFattMax;
				sheetMaxY += qFattMaxBis;
				if (sheetMaxX >= sheetDimX)
					sheetMaxX = sheetDimX;
				if (sheetMaxY >= sheetDimY)
					sheetMaxY = sheetDimY;

				if (iFatt == iFattMax || (sheetMaxX >= sheetDimX && sheetMaxY >= sheetDimY))
				{
					sheetMaxX = sheetDimX;
					sheetMaxY = sheetDimY;
					sheetX_Try = sheetY_Try = false;
					iFatt = iFattMax;
				}
			}

			// Fix wrong geometries
			sheetMaxY = Math.Min(sheetMaxY, sheetDimY);
            sheetMaxX = Math.Min(sheetMaxX, sheetDimX);

            //  To go further
            return true;
		}

		//  Place the free pieces on the current sheet
		private bool SolutionForSheet(int idxPallet, ref bool _noPlaced)
		{
			bool bPlaced = false;
			int nID_rect = 0;
			int nRectangle = 0;
			int check = 0;
			int idR;
			//  If "true" rotated at 90°
			bool ruota = false;
			//  Sheet and piece with grain
			bool bGrain = false;
			//  Sequential piece (45/90)
			bool bSplit = false;
			bool ruotaT = false;
			//  Piece placeable
			bool ruota_sequenza;
			double pieceL = 0;
			double pieceH = 0;
			double pieceScrambL = 0;
			double pieceScrambH = 0;
			double extR = 0;
			double extT = 0;
			double sepTool = 0;
			string stCantPlace;
			SingleRow stSinRow;

			//  Places that can't be used near another piece (for each row)
			string[] stScarto = new string[listRect.Count];
			for (int idx = 0; idx < stScarto.Length; idx++)
				stScarto[idx] = ";";

			//  First piece to place on the sheet
			bool bayReset = true;
			//  New solution
			_noPlaced = false;
			do
			{
				if (TimeStop)
					break;

				check = -1;
				idR = -1;
				stCantPlace = ";";
				ruota_sequenza = false;
				if (bPlaceOver)
				{
					//  In this case take into account all the pieces that have not yet been placed
					_actSolution.nTotPlaced = GetSolutionFromList(idxPallet, ref _actSolution.area);
					listPoint.ResetUsed();
					bayReset = false;
				}
				while (true)
				{
					check = (check < 0 ? listPlace.FirstFree : listPlace.NextFree(check));
					if (check < 0)
						break;

					nID_rect = listPlace[check].nItem.nID;
					nRectangle = listRect.FindIndex(x => x.nItem.nID == nID_rect);
					//  Skip pieces already all placed
					if (!bPlaceOver)
					{
						// Types whose remaining count is already consumed on this sheet are
						// skipped. In place-over mode the extra quantity is counted instead.
						if (listRect[nRectangle].Residual - listPoint.NumUsed(nID_rect) == 0)
							continue;
					}
					if (bPlaceOver)
					{
						if (listRect[nRectangle].ResidualAdd - listPoint.NumUsed(nID_rect) == 0)
							continue;
					}
					stSinRow = listRect[nRectangle];

					//  Se 'id' ripetuto scarta solution
					if (idR == nID_rect && !ruota_sequenza)
					{
						// if "false" repeated the piece
						if (!bOneRect)
							continue;
						// if "true" forced a single packet (example 45-ortogonal)
						break;
					}

					if (idR != nID_rect)
					{
						stCantPlace = stScarto[nRectangle];
						//  Grain not matching and piece not rotable
						if (stSinRow.nItem.grain > 0 && sheetGrain > 0 &&
							sheetGrain != stSinRow.nItem.grain && stSinRow.nItem.rotate == 0)
						{
							if (bOneRect)
								break;
							idR = nID_rect;
							ruota_sequenza = false;
							continue;
						}
					}

					//  Copia del valore
					idR = nID_rect;
					//  Sheets drafted lenghtwise only
					bGrain = (sheetGrain > 0 && stSinRow.nItem.grain > 0);
					//  Se sequenza: no 45/90 puntuali
					bSplit = stSinRow.nItem.split90;
					if (_tryLoop == TRY_LOOP.TRY_NODEF_NOANG)
						bSplit = false;

					pieceL = stSinRow.nItem.L;
					pieceH = stSinRow.nItem.H;
					if (bSplit)
						ClassUtily.Swap(ref pieceL, ref pieceH);
					//  Insert
					ruota_sequenza = true;
					// A piece larger than the remaining area cannot fit, whatever the position.
					if (pieceL * pieceH > _actSolution.area)
					{
						ruota_sequenza = false;
					}
					else if (bayReset)
					{
						pieceScrambL = pieceScrambH = 0;
						ruota = false;
						//  Piece with grain
						if (bGrain)
						{
							if (bSplit)
								ClassUtily.Swap(ref pieceL, ref pieceH);

							if (sheetGrain != stSinRow.nItem.grain)
							{
								if (stSinRow.nItem.rotate == 0 ||
									pieceL > sheetMaxY || pieceH > sheetMaxX)
									ruota_sequenza = false;
								else
									ruota = true;
							}
							else if (pieceL > sheetMaxX || pieceH > sheetMaxY)
								ruota_sequenza = false;
						}
						//  Non matching (non valido)
						else if (pieceL > sheetMaxX || pieceH > sheetMaxY)
						{
							if (stSinRow.nItem.rotate == 0 ||
								pieceL > sheetMaxY || pieceH > sheetMaxX)
								ruota_sequenza = false;
							else
								ruota = true;
						}
						//  Ruota sempre per trovare lo scarto minimo
						else if (stSinRow.nItem.rotate > 0 && IsTryRotate(_tryLoop) && pieceL <= sheetMaxY && pieceH <= sheetMaxX)
							ruota = true;

						if (ruota_sequenza)
							_actSolution.stResult = 
										"Item:" + nID_Foglio.ToString() +
										" Sequence:" + nItem_Foglio.ToString() +
										"; pieces:" + _actSolution.nTotPlaced.ToString() + 
										"; Action:" + tryLoopIni.ToString() +
										" Attempt:" + _tryLoop.ToString() +
										" Process:" + itemOn_tryLoop.ToString();
					}
					//  Piece with grain: rotation fixed by the sheet
					else if (bGrain)
					{
						ruotaT = (sheetGrain != stSinRow.nItem.grain);
						//  ... and rows (first and 45° second)
						if (bSplit)
							ruotaT = !ruotaT;
					}

					//  Next piece
					if (!ruota_sequenza)
					{
						if (!bayReset || (!sheetX_Try && !sheetY_Try))
						{
							//  Disable 'no-matching' for the first piece when not used existing pallet
							if (!bPlaceOver)
								_noPlaced = true;
						}
						else
						{
							//  The piece fits the whole sheet: try with a larger fraction
							if ((pieceL < sheetDimX && pieceH < sheetDimY) ||
								(stSinRow.nItem.rotate > 0 && pieceL < sheetDimY && pieceH < sheetDimX))
								break;
							if (!bPlaceOver)
								_noPlaced = true;
						}
						continue;
					}

					ruota_sequenza = true;
					if (bayReset)
					{
						//  First piece at the origin of the sheet
						if (!bGrain && bSplit)
							ruota = !ruota;
					}
					else if (MatchPQxy(check, bGrain, bSplit, ref pieceScrambL, ref pieceScrambH, ref ruotaT, ref stCantPlace))
					{
						ruota = ruotaT;
						if (bSplit)
							ruota = !ruota;
					}
					else
					{
						ruota_sequenza = false;
						if (!bPlaceOver && !sheetX_Try && !sheetY_Try)
							_noPlaced = true;
					}
					stScarto[nRectangle] = stCantPlace;

					if (!ruota_sequenza)
						continue;

					//  Piece placed
					listPlace[check].Initialize(pieceScrambL, pieceScrambH, nID_Foglio, nItem_Foglio, ruota, bPlaceOver);
					listPoint.IncUsed(nID_rect);
					_actSolution.stPlacedItem += check.ToString() + ";";
					if (check > idMaxInPlace)
						idMaxInPlace = check;

					pieceL = stSinRow.nItem.L;
					pieceH = stSinRow.nItem.H;
					if (pieceL < _actMinimalDim)
						_actMinimalDim = pieceL;
					if (pieceH < _actMinimalDim)
						_actMinimalDim = pieceH;
					if (pieceL * pieceH > _actAreaMax)
						_actAreaMax = pieceL * pieceH;
					//  Aggiorna area residua
					_actSolution.area -= pieceL * pieceH;
					//  Rotazione
					if (ruota)
						ClassUtily.Swap(ref pieceL, ref pieceH);

					//  Extra profile right/top of the piece
					sepTool = ToolSpace(stSinRow.nItem);
					// The extra border to the right and top depends on rotation and mirroring,
					// taken from the matching side margins. Example: rotated, not mirrored uses
					// the bottom margin as right and the right margin as top.
					if (!ruota && !stSinRow.nItem.mirror)
					{
						extR = stSinRow.nItem.qbR;
						extT = stSinRow.nItem.qbT;
					}
					else if (ruota && !stSinRow.nItem.mirror)
					{
						extR = stSinRow.nItem.qbB;
						extT = stSinRow.nItem.qbR;
					}
					else if (!ruota && stSinRow.nItem.mirror)
					{
						extR = stSinRow.nItem.qbL;
						extT = stSinRow.nItem.qbT;
					}
					else
					{
						extR = stSinRow.nItem.qbT;
						extT = stSinRow.nItem.qbR;
					}
					extR = Math.Max(extR, sepTool);
					extT = Math.Max(extT, sepTool);
					// area_red subtracts the footprint including extra border and tool gap.
					// BestSolution compares it with area.
					_actSolution.area_red -= (pieceL + extR) * (pieceH + extT);

					//  Coordinate di posizionamento
					_actSolution.listaX.AddQuota(pieceScrambL, epsQuote);
					_actSolution.listaY.AddQuota(pieceScrambH, epsQuote);
					_actSolution.listaX.AddQuota(pieceScrambL + pieceL + Math.Max(sepTool, extR), epsQuote);
					_actSolution.listaY.AddQuota(pieceScrambH + pieceH + Math.Max(sepTool, extT), epsQuote);

					//  First piece placed in the sheet
					if (_actSolution.nTotPlaced == 0 && itemOn_tryLoop == ITEM_TRY.ITTRY_DEF)
					{
						_glbFirstPlacedL = pieceL + Math.Max(sepTool, extR);
						_glbFirstPlacedH = pieceH + Math.Max(sepTool, extT);
					}
					_actSolution.nTotPlaced++;
					bayReset = false;
					bPlaced = true;
				} // Fine piazzamento in singola lastra
			} while (!TimeStop && listRect.AreFree(false) && UpdateAreaSheet());

			return bPlaced;
		}

		//  Space around a piece: tool for rectangular cut, inner space for nesting
		private double ToolSpace(NEST_ROW stRow)
		{
			// Rectangular cut pieces need the full tool width around them. All other pieces only
			// need the inner spacing.
			if (stRow.rowTipo == TYPE_ROW_NEST.RCT_RCT ||
				(stRow.rowTipo == TYPE_ROW_NEST.RCT && stRow.bCut))
				return dimTool;
			return _mainData.qsInner;
		}

		//  Search the best position of a piece beside the pieces already placed in the sheet
		private bool MatchPQxy(int nP, bool fixRotation, bool split90,
							   ref double qX, ref double qY, ref bool rotation, ref string _stIDcantPlace)
		{
			qX = qY = 0;
			if (!fixRotation)
				rotation = false;

			double qXmax = 0;
			double qYmax = 0;
			double dX = 0;
			double dY = 0;
			int nID = listPlace[nP].nItem.nID;
			NEST_ROW stRow = listRect.GetItem(nID).nItem;
			double sepTool = ToolSpace(stRow);
			double pieceL = stRow.L;
			double pieceH = stRow.H;
			CAD_RECT2D rctSheet = new CAD_RECT2D(0, 0, sheetMaxX, sheetMaxY);
			CAD_PNT2D pnt = new CAD_PNT2D();
			CAD_RECT2D rctBox = new CAD_RECT2D();
			CAD_RECT2D rctBoxExt = new CAD_RECT2D();
			CAD_RECT2D rctOther = new CAD_RECT2D();
			CAD_RECT2D rctOtherExt = new CAD_RECT2D();
			CAD_RECT2D rctNew = new CAD_RECT2D();
			CAD_RECT2D rctNewExt = new CAD_RECT2D();
			double boxL, boxH;
			double svs, svsExt;
			bool bCheck;
			bool rot;
			bool rotTry;
			short nCorner = _mainData.nCorner;
			//  Piece and piece with extra profile (normal and rotated)
			CAD_RECT2D[] rctTry = new CAD_RECT2D[2];
			CAD_RECT2D[] rctTryExt = new CAD_RECT2D[2];
			bool bRotFirst = false;
			short nTry = 1;
			short iTry;

			// A forced rotation tests only the rotated shape. A free, non-square, rotatable piece
			// tests both, rotated first during rotation attempts.
			if (fixRotation && rotation)
			{
				bRotFirst = true;
			}
			else if (!fixRotation && stRow.rotate > 0 && Math.Abs(pieceH - pieceL) >= epsQuote)
			{
				nTry = 2;
				if (IsTryRotate(_tryLoop))
					bRotFirst = true;
			}
			for (iTry = 0; iTry < nTry; iTry++)
			{
				rot = (iTry == 0) ? bRotFirst : !bRotFirst;
				if (split90)
					rot = !rot;
				if (!rot)
					rctTry[iTry].RectSet(0, 0, pieceL, pieceH);
				else
					rctTry[iTry].RectSet(0, 0, pieceH, pieceL);
				rctTryExt[iTry].RectSet(-Math.Max(stRow.ExtraBound_L(nCorner, rot), sepTool),
										-Math.Max(stRow.ExtraBound_B(nCorner, rot), sepTool),
										rctTry[iTry].UX + Math.Max(stRow.ExtraBound_R(nCorner, rot), sepTool),
										rctTry[iTry].UY + Math.Max(stRow.ExtraBound_T(nCorner, rot), sepTool));
			}
			if (split90)
				ClassUtily.Swap(ref pieceL, ref pieceH);

			bool bExtra = stRow.ExtraBound > epsQuote * 2;
			bool bExtraPlaced = false;
			bool rotPlaced = false;
			bool bFound = false;
			int iPlace = -1;
			int iOther = -1;
			double limX = 0;
			double limY = 0;

			//  Limit of the pieces of the same type already placed
			foreach (SinglePlace stPlace in listPlace)
			{
				// listPlace is scanned only up to idMaxInPlace, the last slot used so far. Later
				// slots hold no placement on this sheet.
				if (++iPlace > idMaxInPlace)
					break;
				if (iPlace != nP && stPlace.nItem.nID == nID &&
					stPlace.nID_Sheet == nID_Foglio && stPlace.nItem_Sheet == nItem_Foglio)
				{
					if (stPlace.nItem.qX > limX)
						limX = stPlace.nItem.qX;
					if (stPlace.nItem.qY > limY)
						limY = stPlace.nItem.qY;
				}
			}
			// limX/limY mark the inner region of pieces of the same type already placed, less 1.1
			// times the larger side. New positions fully inside that region are skipped. Example:
			// farthest copy at (1800, 900) with a 300x200 piece gives a limit of (1470, 570).
			limX -= Math.Max(pieceL, pieceH) * 1.1;
			limY -= Math.Max(pieceL, pieceH) * 1.1;

			//  Positions beside each piece placed
			iPlace = -1;
			foreach (SinglePlace stPlace in listPlace)
			{
				if (++iPlace > idMaxInPlace)
					break;
				if (iPlace == nP || stPlace.nID_Sheet != nID_Foglio || stPlace.nItem_Sheet != nItem_Foglio)
					continue;
				if (_stIDcantPlace.IndexOf(";" + iPlace.ToString() + ";") >= 0)
					continue;

				NEST_ROW stRowPlaced = listRect.GetItem(stPlace.nItem.nID).nItem;
				bExtraPlaced = stRowPlaced.ExtraBound > epsQuote * 2;
				rotPlaced = stPlace.nItem.rotation;
				sepTool = ToolSpace(stRowPlaced);
				boxL = stRowPlaced.L;
				boxH = stRowPlaced.H;
				if (rotPlaced)
					ClassUtily.Swap(ref boxL, ref boxH);
				rctBox.RectSet(stPlace.nItem.qX, stPlace.nItem.qY, stPlace.nItem.qX + boxL, stPlace.nItem.qY + boxH);
				rctBoxExt.RectSet(rctBox.LX - Math.Max(stRowPlaced.ExtraBound_L(nCorner, rotPlaced), sepTool),
								  rctBox.LY - Math.Max(stRowPlaced.ExtraBound_B(nCorner, rotPlaced), sepTool),
								  rctBox.UX + Math.Max(stRowPlaced.ExtraBound_R(nCorner, rotPlaced), sepTool),
								  rctBox.UY + Math.Max(stRowPlaced.ExtraBound_T(nCorner, rotPlaced), sepTool));
				if (rctBoxExt.UX < limX && rctBoxExt.UY < limY)
				{
					//  Piece surrounded by other pieces of the same type
					if (itemOn_tryLoop == ITEM_TRY.ITTRY_DEF || (!sheetX_Try && !sheetY_Try))
						_stIDcantPlace = _stIDcantPlace + iPlace.ToString() + ";";
					continue;
				}

				short nMatch = 0;
				for (iTry = 0; iTry < nTry; iTry++)
				{
					// The sides tried around the placed piece: 0/1 over it, 2/3 at its right, 4/5 under it,
					// 6/7 at its left (each aligned to one end or the other).
					string stSides = "01234567";
					for (int nPass = 0; nPass < 2; nPass++)
					{
						for (int np = 0; np < stSides.Length; np++)
						{
							int nSide = stSides[np].ToString().CastToInt(-1);
							if (nSide == 0 || nSide == 1)
							{
								//  Over the placed piece
								svs = Math.Abs(rctBoxExt.UY - rctBox.UY);
								svsExt = Math.Abs(rctTryExt[iTry].LY - rctTry[iTry].LY);
								if (svsExt <= svs)
									svs = rctBoxExt.UY;
								else
									svs = rctBoxExt.UY + Math.Abs(svsExt - svs);
								if (nPass == 0)
								{
									pnt.PntSet(nSide == 0 ? rctBox.LX : rctBox.UX - rctTry[iTry].DIMX, svs);
								}
								else
								{
									pnt.PntSet(nSide == 0 ? rctBoxExt.LX : rctBoxExt.UX - rctTry[iTry].DIMX, svs);
									if (nSide == 0)
										svs = rctTry[iTry].LX - rctTryExt[iTry].LX;
									else
										svs = rctTry[iTry].UX - rctTryExt[iTry].UX;
									pnt.x += svs;
								}
							}
							else if (nSide == 2 || nSide == 3)
							{
								//  At the right of the placed piece
								svs = Math.Abs(rctBoxExt.UX - rctBox.UX);
								svsExt = Math.Abs(rctTryExt[iTry].LX - rctTry[iTry].LX);
								if (svsExt <= svs)
									svs = rctBoxExt.UX;
								else
									svs = rctBoxExt.UX + Math.Abs(svsExt - svs);
								if (nPass == 0)
								{
									pnt.PntSet(svs, nSide == 2 ? rctBox.UY - rctTry[iTry].DIMY : rctBox.LY);
								}
								else
								{
									pnt.PntSet(svs, nSide == 2 ? rctBoxExt.UY - rctTry[iTry].DIMY : rctBoxExt.LY);
									if (nSide == 3)
										svs = rctTry[iTry].LY - rctTryExt[iTry].LY;
									else
										svs = rctTry[iTry].UY - rctTryExt[iTry].UY;
									pnt.y += svs;
								}
							}
							else if (nSide == 4 || nSide == 5)
							{
								//  Under the placed piece
								svs = Math.Abs(rctBoxExt.LY - rctBox.LY);
								svsExt = Math.Abs(rctTryExt[iTry].UY - rctTry[iTry].UY);
								if (svsExt <= svs)
									svs = rctBoxExt.LY;
								else
									svs = rctBoxExt.LY - Math.Abs(svsExt - svs);
								if (nPass == 0)
								{
									pnt.PntSet(nSide == 5 ? rctBox.LX : rctBox.UX - rctTry[iTry].DIMX, svs - rctTry[iTry].DIMY);
								}
								else
								{
									pnt.PntSet(nSide == 5 ? rctBoxExt.LX : rctBoxExt.UX - rctTry[iTry].DIMX, svs);
									if (nSide == 5)
										svs = rctTry[iTry].LX - rctTryExt[iTry].LX;
									else
										svs = rctTry[iTry].UX - rctTryExt[iTry].UX;
									pnt.x += svs;
								}
							}
							else if (nSide == 6 || nSide == 7)
							{
								//  At the left of the placed piece
								svs = Math.Abs(rctBoxExt.LX - rctBox.LX);
								svsExt = Math.Abs(rctTryExt[iTry].UX - rctTry[iTry].UX);
								if (svsExt <= svs)
									svs = rctBoxExt.LX;
								else
									svs = rctBoxExt.LX - Math.Abs(svsExt - svs);
								if (nPass == 0)
								{
									pnt.PntSet(svs - rctTry[iTry].DIMX, nSide == 6 ? rctBox.LY : rctBox.UY - rctTry[iTry].DIMY);
								}
								else
								{
									pnt.PntSet(svs - rctTry[iTry].DIMX, nSide == 6 ? rctBoxExt.LY : rctBoxExt.UY - rctTry[iTry].DIMY);
									if (nSide == 6)
										svs = rctTry[iTry].LY - rctTryExt[iTry].LY;
									else
										svs = rctTry[iTry].UY - rctTryExt[iTry].UY;
									pnt.y += svs;
								}
							}
							else
								continue;

							//  Position out of the sheet or among pieces of the same type
							if (pnt.x < rctSheet.LX || pnt.y < rctSheet.LY)
								continue;
							if (pnt.x > rctSheet.UX || pnt.y > rctSheet.UY || (pnt.x < limX && pnt.y < limY))
								continue;

							dX = pnt.x - rctTry[iTry].LX;
							dY = pnt.y - rctTry[iTry].LY;
							rctNew.RectSet(rctTry[iTry].LC, rctTry[iTry].UC);
							rctNew.RectMove(dX, dY);
							if (rctNew.LX < rctSheet.LX || rctNew.LY < rctSheet.LY ||
								rctNew.UX > rctSheet.UX || rctNew.UY > rctSheet.UY)
								continue;

							rctNewExt.RectSet(rctTryExt[iTry].LC, rctTryExt[iTry].UC);
							rctNewExt.RectMove(dX, dY);

							//  Extra filler pieces don't go over the quotas already used
							if (useExtraFiller && bPlaceOver && numReqPlaced == numReqItems &&
								((_mainData.nDirection == 0 && rctNewExt.UX > _actSolution.listaX.MaxQuota) ||
								 (_mainData.nDirection > 0 && rctNewExt.UY > _actSolution.listaY.MaxQuota)))
								continue;

							// RectOutRect(rctBox, rctNewExt) is true when the new piece's extended
							// border clears the anchor piece.
							if (!RectOutRect(rctBox, rctNewExt))
								continue;

							//  No intersection with the other pieces placed
							bCheck = true;
							iOther = -1;
							foreach (SinglePlace stOther in listPlace)
							{
								if (++iOther > idMaxInPlace)
									break;
								if (iOther == iPlace || iOther == nP ||
									stOther.nID_Sheet != nID_Foglio || stOther.nItem_Sheet != nItem_Foglio)
									continue;

								NEST_ROW stRowOther = listRect.GetItem(stOther.nItem.nID).nItem;
								sepTool = ToolSpace(stRowOther);
								double otherL = stRowOther.L;
								double otherH = stRowOther.H;
								if (stOther.nItem.rotation)
									ClassUtily.Swap(ref otherL, ref otherH);
								rctOther.RectSet(stOther.nItem.qX, stOther.nItem.qY, stOther.nItem.qX + otherL, stOther.nItem.qY + otherH);
								rctOtherExt.RectSet(rctOther.LX - Math.Max(stRowOther.ExtraBound_L(nCorner, stOther.nItem.rotation), sepTool),
													rctOther.LY - Math.Max(stRowOther.ExtraBound_B(nCorner, stOther.nItem.rotation), sepTool),
													rctOther.UX + Math.Max(stRowOther.ExtraBound_R(nCorner, stOther.nItem.rotation), sepTool),
													rctOther.UY + Math.Max(stRowOther.ExtraBound_T(nCorner, stOther.nItem.rotation), sepTool));
								// Each piece's bare outline is tested against the other's extended
								// outline, so the larger of the two margins applies on every side.
								if (!RectOutRect(rctOtherExt, rctNew) || !RectOutRect(rctOther, rctNewExt))
								{
									bCheck = false;
									break;
								}
							}
							if (!bCheck)
								continue;

							nMatch++;
							rotTry = (iTry == 0) ? bRotFirst : !bRotFirst;
							bCheck = false;
							if (bFound)
								bCheck = MatchOneQxy(rctNew.LX, rctNew.LY, rctNew.UX, rctNew.UY, rotTry, qX, qY, qXmax, qYmax, rotation);
							if (!bFound || bCheck)
							{
								qX = qXmax = rctNew.LX;
								qY = qYmax = rctNew.LY;
								rotation = rotTry;
								if (!rotation)
								{
									qXmax += pieceL;
									qYmax += pieceH;
								}
								else
								{
									qXmax += pieceH;
									qYmax += pieceL;
								}
							}
							bFound = true;
						}
						// Without extra borders on either piece, the second pass would give the
						// same positions, so it is skipped.
						if (!bExtra && !bExtraPlaced)
							break;
					}
				}
				//  No position beside the piece
				if (itemOn_tryLoop == ITEM_TRY.ITTRY_DEF || (!sheetX_Try && !sheetY_Try))
				{
					if (nMatch == 0)
						_stIDcantPlace = _stIDcantPlace + iPlace.ToString() + ";";
				}
			}
			if (!bFound)
				return false;

			//  Positions on the quotas already used
			for (int iX = -1; iX < _actSolution.listaX.Count; iX++)
			{
				pnt.x = iX >= 0 ? _actSolution.listaX[iX] : qX;
				for (int iY = (iX >= 0 ? 0 : -1); iY < _actSolution.listaY.Count; iY++)
				{
					pnt.y = iY >= 0 ? _actSolution.listaY[iY] : qY;
					if (pnt.x >= rctSheet.UX || pnt.y >= rctSheet.UY || pnt.x < rctSheet.LX || pnt.y < rctSheet.LY)
						continue;

					for (iTry = 0; iTry < nTry; iTry++)
					{
						dX = pnt.x - rctTry[iTry].LX;
						dY = pnt.y - rctTry[iTry].LY;
						rctNew.RectSet(rctTry[iTry].LC, rctTry[iTry].UC);
						rctNew.RectMove(dX, dY);
						if (rctNew.LX < rctSheet.LX || rctNew.LY < rctSheet.LY ||
							rctNew.UX > rctSheet.UX || rctNew.UY > rctSheet.UY)
							continue;
						if (rctNew.LX < limX && rctNew.LY < limY)
							continue;

						rctNewExt.RectSet(rctTryExt[iTry].LC, rctTryExt[iTry].UC);
						rctNewExt.RectMove(dX, dY);
						rotTry = (iTry == 0) ? bRotFirst : !bRotFirst;
						// Any quota crossing must beat the current best according to MatchOneQxy
						// to replace it.
						if (!MatchOneQxy(rctNew.LX, rctNew.LY, rctNew.UX, rctNew.UY, rotTry, qX, qY, qXmax, qYmax, rotation))
							continue;

						//  No intersection with the other pieces placed
						bCheck = true;
						iOther = -1;
						foreach (SinglePlace stOther in listPlace)
						{
							if (++iOther > idMaxInPlace)
								break;
							if (iOther == nP || stOther.nID_Sheet != nID_Foglio || stOther.nItem_Sheet != nItem_Foglio)
								continue;

							NEST_ROW stRowOther = listRect.GetItem(stOther.nItem.nID).nItem;
							sepTool = ToolSpace(stRowOther);
							double otherL = stRowOther.L;
							double otherH = stRowOther.H;
							if (stOther.nItem.rotation)
								ClassUtily.Swap(ref otherL, ref otherH);
							rctOther.RectSet(stOther.nItem.qX, stOther.nItem.qY, stOther.nItem.qX + otherL, stOther.nItem.qY + otherH);
							rctOtherExt.RectSet(rctOther.LX - Math.Max(stRowOther.ExtraBound_L(nCorner, stOther.nItem.rotation), sepTool),
												rctOther.LY - Math.Max(stRowOther.ExtraBound_B(nCorner, stOther.nItem.rotation), sepTool),
												rctOther.UX + Math.Max(stRowOther.ExtraBound_R(nCorner, stOther.nItem.rotation), sepTool),
												rctOther.UY + Math.Max(stRowOther.ExtraBound_T(nCorner, stOther.nItem.rotation), sepTool));
							if (!RectOutRect(rctOtherExt, rctNew) || !RectOutRect(rctOther, rctNewExt))
							{
								bCheck = false;
								break;
							}
						}
						if (!bCheck)
							continue;

						qX = qXmax = rctNew.LX;
						qY = qYmax = rctNew.LY;
						rotation = rotTry;
						if (!rotation)
						{
							qXmax += pieceL;
							qYmax += pieceH;
						}
						else
						{
							qXmax += pieceH;
							qYmax += pieceL;
						}
					}
				}
			}

			return bFound;
		}

		//  'true' if the new position (_e) is better than the current one
		private bool MatchOneQxy(double qXe, double qYe,
								 double qXmax_e, double qYmax_e, bool rot_e,
								 double qX, double qY,
								 double qXmax, double qYmax, bool rot)
		{
			// Matching with minimal distance from origin position x/y
			bool qXe_bool = (Math.Abs(qXe - qX) <= epsQuote * 5.0);
			bool qYe_bool = (Math.Abs(qYe - qY) <= epsQuote * 5.0);
			bool qXmaxe_bool = (Math.Abs(qXmax_e - qXmax) <= epsQuote * 5.0);
			bool qYmaxe_bool = (Math.Abs(qYmax_e - qYmax) <= epsQuote * 5.0);
			if (qXe_bool && qYe_bool && qXmaxe_bool && qYmaxe_bool)
				return false;

			// A candidate lying entirely below-left of the current origin wins at once.
			if (qXmax_e <= qX + epsQuote && qYmax_e <= qY + epsQuote)
				return true;
			if (qXmax <= qXe + epsQuote && qYmax <= qYe + epsQuote)
				return false;
			if (qXmax_e <= qXmax + epsQuote && qYmax_e <= qYmax + epsQuote)
				return true;
			if (qXmax <= qXmax_e + epsQuote && qYmax <= qYmax_e + epsQuote)
				return false;

			// Packing attempts swap the preferred direction.
			short lnp = _mainData.nDirection;
			if (IsTryPack(_tryLoop))
				lnp = (lnp == 0 ? (short)1 : (short)0);
			double qSepOK = Math.Min(_actMinimalDim, _glbMinimalDim);
			double qSepEOK = qSepOK * qSepOK;
			//  Che rimangano compatibili con horizzontal o vertical
			double minSide = 0;
			double partDimX = 0;
			double partDimY = 0;
			double svsMinSide = 0;
			double svsMinSide1 = 0;
			double svsMinSide2 = 0;
			double areaMax1 = 0;
			double areaMax2 = 0;
			//  Sizes of the two positions
			double _qXmaxs = qXmax - qX;
			double _qYmaxs = qYmax - qY;
			double _qXmax_es = qXmax_e - qXe;
			double _qYmax_es = qYmax_e - qYe;
			//  Analysis of:  x/y
			short fubi = -1;

			// Scrap rules run only in steps other than the default and *_NORM ones. Remnant strips
			// narrower than the smallest piece are compared. fubi is set to 1 when the candidate
			// leaves the narrower strip on one axis while both keep usable space on the other.
			if (checkScrups)
			{
				// Regole per non penalizzare la rotazione end batch 45/90 puntuale
				if (!bOneRect || bCanRotate)
				{
					//  Skip sheet sectioning
					if (!sheetX_Try || !sheetY_Try)
					{
						// Masimul dimensione per il nesting / scrap tra pezzi precedenti
						minSide = Math.Max(dimTool, _mainData.qsInner);
						//  Scrups inappropriate for the time being
						partDimX = sheetMaxX - qXmax - minSide;
						svsMinSide1 = sheetMaxX - qXmax_e - minSide;
						//  Size how many paths of the same type fit in the plate
						if (partDimX < _dimMinimalL)
						{
							// A strip narrower than the smallest piece counts as harmless when the
							// piece itself is that small, or the strip is negligible (under
							// 50*epsQuote). It is then treated as a usable width of twice the
							// minimum.
							if (_qXmaxs <= _dimMinimalL + epsQuote * 10.0 ||
								partDimX + _qXmaxs <= _dimMinimalL || partDimX < (epsQuote * 50.0))
								partDimX = _dimMinimalL * 2;
						}
						if (svsMinSide1 < _dimMinimalL)
						{
							if (_qXmax_es <= _dimMinimalL + epsQuote * 10.0 ||
								svsMinSide1 + _qXmax_es <= _dimMinimalL || svsMinSide1 < (epsQuote * 50.0))
								svsMinSide1 = _dimMinimalL * 2;
						}

						//  Scrups inappropriate for the time being
						partDimY = sheetMaxY - qYmax - minSide;
						svsMinSide2 = sheetMaxY - qYmax_e - minSide;
						//  Size how many paths of the same type fit in the plate
						if (partDimY < _dimMinimalH)
						{
							if (_qYmaxs <= _dimMinimalH + epsQuote * 10.0 ||
								partDimY + _qYmaxs <= _dimMinimalH || partDimY < (epsQuote * 50.0))
								partDimY = _dimMinimalH * 2;
						}
						if (svsMinSide2 < _dimMinimalH)
						{
							if (_qYmax_es <= _dimMinimalH + epsQuote * 10.0 ||
								svsMinSide2 + _qYmax_es <= _dimMinimalH || svsMinSide2 < (epsQuote * 50.0))
								svsMinSide2 = _dimMinimalH * 2;
						}

						// SECONDO TIPO //  One single insertion at a time x or y
						if (!sheetY_Try && partDimY < _dimMinimalH && svsMinSide2 < _dimMinimalH &&
							(Math.Abs(partDimY - svsMinSide2) > (epsQuote * 50.0)) &&
							partDimX > _dimMinimalL && svsMinSide1 > _dimMinimalL)
							fubi = (short)(svsMinSide2 < partDimY ? 1 : 0);
						if (!sheetX_Try && partDimX < _dimMinimalL && svsMinSide1 < _dimMinimalL &&
							(Math.Abs(partDimX - svsMinSide1) > (epsQuote * 50.0)) &&
							partDimY > _dimMinimalH && svsMinSide2 > _dimMinimalH)
							fubi = (short)(svsMinSide1 < partDimX ? 1 : 0);

						// PRIMO TIPO //  Two, given X + Y
						if (fubi < 0)
						{
							if (partDimX > _dimMinimalL && svsMinSide1 > _dimMinimalL)
							{
								// A thin strip does not penalise when at least 2.2 minimum pieces
								// still fit between the piece origin and the window edge.
								if (partDimY < _dimMinimalH && ((sheetMaxY - qY) / (_dimMinimalH + minSide)) > 2.2)
									partDimY = _dimMinimalH * 2;
								if (svsMinSide2 < _dimMinimalH && ((sheetMaxY - qYe) / (_dimMinimalH + minSide)) > 2.2)
									svsMinSide2 = _dimMinimalH * 2;
								if (partDimY < _dimMinimalH && svsMinSide2 > _dimMinimalH)
									fubi = 1;
								else if (partDimY > _dimMinimalH && svsMinSide2 < _dimMinimalH)
									fubi = 0;
							}
							else if (partDimY > _dimMinimalH && svsMinSide2 > _dimMinimalH)
							{
								if (partDimX < _dimMinimalL && ((sheetMaxX - qX) / (_dimMinimalL + minSide)) > 2.2)
									partDimX = _dimMinimalL * 2;
								if (svsMinSide1 < _dimMinimalL && ((sheetMaxX - qXe) / (_dimMinimalL + minSide)) > 2.2)
									svsMinSide1 = _dimMinimalL * 2;
								if (partDimX < _dimMinimalL && svsMinSide1 > _dimMinimalL)
									fubi = 1;
								else if (partDimX > _dimMinimalL && svsMinSide1 < _dimMinimalL)
									fubi = 0;
							}
						}
					}
				}
			}

			//  Norme X/Y
			if (!qXmaxe_bool || !qYmaxe_bool)
			{
				// Comparison based on the quotas already used by the previous pieces
				if (qXmax_e <= _actSolution.listaX.MaxQuota && qYmax_e <= _actSolution.listaY.MaxQuota)
				{
					if (qXmax > _actSolution.listaX.MaxQuota || qYmax > _actSolution.listaY.MaxQuota)
						return true;
				}
				if (qXmax_e > _actSolution.listaX.MaxQuota || qYmax_e > _actSolution.listaY.MaxQuota)
				{
					if (qXmax <= _actSolution.listaX.MaxQuota && qYmax <= _actSolution.listaY.MaxQuota)
						return false;
				}
				//  Scrap criterion
				if (fubi >= 0)
				{
					// Records that the scrap criterion decided, which enables the matching *_NORM
					// step.
					_exeTryLoop[(int)itemOn_tryLoop] = 2;
					return (fubi > 0);
				}
				if ((lnp == 0 && qXmax_e <= qX + epsQuote) ||
					(lnp > 0 && qYmax_e <= qY + epsQuote))
					return true;
				if ((lnp == 0 && qXmax <= qXe + epsQuote) ||
					(lnp > 0 && qYmax <= qYe + epsQuote))
					return false;

				// Rilevazione penalità scrap al termine
				partDimX = Math.Max(_actSolution.listaX.MaxQuota, qXmax_e);
				partDimY = Math.Max(_actSolution.listaY.MaxQuota, qYmax_e);
				areaMax1 = partDimX * partDimY;
				partDimX = Math.Max(_actSolution.listaX.MaxQuota, qXmax);
				partDimY = Math.Max(_actSolution.listaY.MaxQuota, qYmax);
				areaMax2 = partDimX * partDimY;
				svsMinSide = Math.Abs(qXmax_e - qXe) * Math.Abs(qYmax_e - qYe);
				if (Math.Abs(areaMax1 - areaMax2) > Math.Max(svsMinSide, qSepEOK))
					return (areaMax1 < areaMax2);

				if (qXmax_e > _actSolution.listaX.MaxQuota && qXmax > _actSolution.listaX.MaxQuota)
				{
					areaMax2 = (qXmax - _actSolution.listaX.MaxQuota) * qYmax;
					areaMax1 = (qXmax_e - _actSolution.listaX.MaxQuota) * qYmax_e;
					if (Math.Abs(areaMax1 - areaMax2) >= (0.9 * svsMinSide))
						return (areaMax1 < areaMax2);
				}
				if (qYmax_e > _actSolution.listaY.MaxQuota && qYmax > _actSolution.listaY.MaxQuota)
				{
					areaMax2 = (qYmax - _actSolution.listaY.MaxQuota) * qXmax;
					areaMax1 = (qYmax_e - _actSolution.listaY.MaxQuota) * qXmax_e;
					if (Math.Abs(areaMax1 - areaMax2) >= (0.9 * svsMinSide))
						return (areaMax1 < areaMax2);
				}
			}

			//  Same origin: compare the rotation
			if (qXe_bool && qYe_bool)
			{
				if (rot == rot_e)
					return false;

				if (fubi >= 0)
				{
					_exeTryLoop[(int)itemOn_tryLoop] = 2;
					return (fubi > 0);
				}
				if ((lnp == 0 && qXmax_e <= qXmax + epsQuote) ||
					(lnp > 0 && qYmax_e <= qYmax + epsQuote))
					return true;
				return false;
			}

			if (fubi >= 0)
			{
				_exeTryLoop[(int)itemOn_tryLoop] = 2;
				return (fubi > 0);
			}

			//  Optimal alignment of the x/y axes
			if ((qXe_bool && qYe < qY) || (qYe_bool && qXe < qX))
				return true;
			if ((qXe_bool && qY < qYe) || (qYe_bool && qX < qXe))
				return false;
			if (qXe <= qX + epsQuote && qYe <= qY + epsQuote)
				return true;
			if (qX <= qXe + epsQuote && qY <= qYe + epsQuote)
				return false;
			//  Caso X or Y e diverso, piu' intere
			svsMinSide = (Math.Abs(qXmax_e - qXe) + Math.Abs(qYmax_e - qYe)) * 0.25;
			if (lnp == 0 && Math.Abs(qXmax_e - qXmax) >= svsMinSide)
			{
				if (qYmax_e <= _actSolution.listaY.MaxQuota + epsQuote && qXmax_e < qXmax)
					return true;
				if (qYmax <= _actSolution.listaY.MaxQuota + epsQuote && qXmax < qXmax_e)
					return false;
			}
			else if (lnp > 0 && Math.Abs(qYmax_e - qYmax) >= svsMinSide)
			{
				if (qXmax_e <= _actSolution.listaX.MaxQuota + epsQuote && qYmax_e < qYmax)
					return true;
				if (qXmax <= _actSolution.listaX.MaxQuota + epsQuote && qYmax < qYmax_e)
					return false;
			}

			//  Strategy: the solution whose centre is nearer to the origin of the sheet
			svsMinSide1 = (qXmax_e + qXe) * 0.5;
			svsMinSide2 = (qYmax_e + qYe) * 0.5;
			areaMax1 = Math.Sqrt(svsMinSide1 * svsMinSide1 + svsMinSide2 * svsMinSide2);
			svsMinSide1 = (qXmax + qX) * 0.5;
			svsMinSide2 = (qYmax + qY) * 0.5;
			areaMax2 = Math.Sqrt(svsMinSide1 * svsMinSide1 + svsMinSide2 * svsMinSide2);
			svsMinSide1 = (Math.Abs(qXmax_e - qXe) + Math.Abs(qYmax_e - qYe)) * 0.25;
			if (Math.Abs(areaMax1 - areaMax2) > svsMinSide1)
				return (areaMax1 < areaMax2);

			//  Soluzione in presenza di rotazione piu' compatta
			if (rot != rot_e)
			{
				if (!IsTryRotate(_tryLoop))
					return (!(rot_e));
				return rot_e;
			}
			if (Math.Abs(areaMax1 - areaMax2) > (epsQuote * 10.0))
				return (areaMax1 < areaMax2);
			return false;
		}

		//  Find better sub-solution and shoe it to '_actSolution'
		private bool BestSolution(MATCH_SOLUTION act_solution, MATCH_SOLUTION pre_solution)
		{
			//  Eps for difference of area = (_actSolution.area - scarto) ... ... evaluation unnecessary invachinamenti
			double eps = (_actMinimalDim + _glbMinimalDim) * 0.5;
			//  That litter maximum value allow to compute 
			double area_easy = (EpsArea + EpsAreaMinDim) * 0.5;

			// Both solutions are measured against the same sheet. For example, on a 2000 x 1000
			// sheet with remaining area 1.4e6, scarto = 2e6 - 1.4e6 = 6e5, which is the area
			// covered by placed pieces.
			double act_areaSheet = sheetDimX;
			double act_areaSheetY = sheetDimY;
			//  Area scarto locale per una tipologia di lastra (non un singolo spazio)
			double scarto = (act_areaSheet * act_areaSheetY) - act_solution.area;
			if (scarto < 0)
				scarto = 0;
			//  Percentuale lastra satura
			double qQuotaSat = (act_solution.qXmax * act_solution.qYmax) - scarto;
			if (qQuotaSat < 0)
				qQuotaSat = 0;
			// Saturation is the percentage of the used bounding box (qXmax * qYmax) not accounted
			// for by scarto. It divides by qXmax * qYmax, so a solution with no quotas gives a
			// division by zero, which in double arithmetic yields NaN or infinity.
			double saturazione = (qQuotaSat * 100) / (act_solution.qXmax * act_solution.qYmax);
			// BestSolution is not symmetric. It returns true when act_solution should replace
			// pre_solution, and several branches prefer the larger scrap value "scarto". Here
			// scarto is sheet area minus remaining area, so a larger value means more sheet is
			// covered by pieces. Swapping the arguments does not simply invert the result.
			double red_area = act_solution.area_red;
			double red_area_abs = Math.Abs(act_solution.area - act_solution.area_red);

			double pre_areaSheet = sheetDimX;
			double pre_areaSheetY = sheetDimY;
			double pre_scarto = (pre_areaSheet * pre_areaSheetY) - pre_solution.area;
			if (pre_scarto < 0)
				pre_scarto = 0;
			double pre_qQuotaSat = (pre_solution.qXmax * pre_solution.qYmax) - pre_scarto;
			if (pre_qQuotaSat < 0)
				pre_qQuotaSat = 0;
			double pre_saturazione = (pre_qQuotaSat * 100) / (pre_solution.qXmax * pre_solution.qYmax);
			double pre_red_area = pre_solution.area_red;
			double pre_red_area_abs = Math.Abs(pre_solution.area - pre_solution.area_red);
			double differenza_X = Math.Abs(act_solution.qXmax - pre_solution.qXmax);
			double differenza_Y = Math.Abs(act_solution.qYmax - pre_solution.qYmax);

			//  Arrotondo_decimali -> two solution equivalent ... search best model for 'area_red' emptyness and first sheet packing
			if ((Math.Abs(red_area_abs - pre_red_area_abs) < Math.Abs(scarto - pre_scarto) * 0.5) &&
				  (Math.Abs(scarto - pre_scarto) >= area_easy * 0.5))
			{
				return (scarto > pre_scarto);
			}
			//  Check for best solution only based on area scrap
			if (Math.Abs(red_area - pre_red_area) > Math.Abs(scarto - pre_scarto))
			{
				if (scarto >= pre_scarto && red_area > pre_red_area)
					return true;
				else if (pre_scarto >= scarto && pre_red_area > red_area)
					return false;
			}

			//  Uguale foglio
			if (Math.Abs(act_solution.area - pre_solution.area) <= area_easy * 0.5 &&
				Math.Abs(red_area - pre_red_area) <= area_easy * 0.5)
			{
				//  Normatativa pallet x/y
				if (_mainData.nDirection == 0)
					return (pre_solution.qXmax >= act_solution.qXmax + eps);
				return (pre_solution.qYmax >= act_solution.qYmax + eps);
			}

			//  Same saturation and same arrangement of the rows
			if (Math.Abs(saturazione - pre_saturazione) <= _mainData.SolutionMaxScrap * 0.5 &&
				act_solution.nItemX == pre_solution.nItemX &&
				act_solution.nItemY == pre_solution.nItemY &&
				act_solution.nTotPlaced == pre_solution.nTotPlaced)
			{
				//  min scarto
				if (Math.Abs(red_area - pre_red_area) <= area_easy * 0.5 && differenza_X <= area_easy * 0.5 && differenza_Y <= area_easy * 0.5)
					return false;
				if (Math.Abs(scarto - pre_scarto) > area_easy)
					return (scarto > pre_scarto);
			}

			//  If the area is equal to a sub-sheet then allow fit for full area
			if (Math.Abs(red_area - pre_red_area) <= area_easy)
			{
				if (Math.Abs(saturazione - pre_saturazione) > _mainData.SolutionMaxScrap &&
					Math.Abs(pre_qQuotaSat - qQuotaSat) > area_easy)
				{
					return (saturazione < pre_saturazione);
				}
			}
			//  Minimize area
			else if (Math.Abs(scarto - pre_scarto) > area_easy && bNestMaxArea && !bNestMaxArrange)
			{
				return (scarto > pre_scarto);
			}

			//  Minimum missing space (that create further replacement or insertion)
			if (act_solution.qXmax < pre_solution.qXmax && act_solution.qYmax < pre_solution.qYmax)
				return true;
			else if (act_solution.qXmax > pre_solution.qXmax && act_solution.qYmax > pre_solution.qYmax)
				return false;

			//  Fit quote in x and y
			if (differenza_X > eps && differenza_Y > eps)
			{
				if (_mainData.nDirection != 0)
					return (act_solution.qYmax < pre_solution.qYmax);
				return (act_solution.qXmax < pre_solution.qXmax);
			}
			else if (_mainData.nDirection == 0 && differenza_X > eps)
			{
				return (act_solution.qXmax < pre_solution.qXmax);
			}
			else if (_mainData.nDirection > 0 && differenza_Y > eps)
			{
				return (act_solution.qYmax < pre_solution.qYmax);
			}

			//  Minimize scrap in equal number of rows
			if (act_solution.nItemX * act_solution.nItemY == pre_solution.nItemX * pre_solution.nItemY)
			{
				if (saturazione < pre_saturazione && Math.Abs(scarto - pre_scarto) >= area_easy * 0.5 && scarto > pre_scarto)
					return true;
				if (pre_saturazione < saturazione && Math.Abs(scarto - pre_scarto) >= area_easy * 0.5 && pre_scarto > scarto)
					return false;
			}

			//  This pallet has less pieces yet it has less waste sheets.
			else if ((act_solution.nItemX <= pre_solution.nItemX && act_solution.nItemY <= pre_solution.nItemY) ||
					 act_solution.nItemX * act_solution.nItemY < pre_solution.nItemX * pre_solution.nItemY)
			{
				//  Yes scrup 'nesting'
				if (saturazione < pre_saturazione && Math.Abs(scarto - pre_scarto) >= area_easy * 0.5 && scarto > pre_scarto)
					return true;
			}
			//  This pallet has less pieces yet it has less waste sheets.
			else if ((pre_solution.nItemX <= act_solution.nItemX && pre_solution.nItemY <= act_solution.nItemY) ||
					 pre_solution.nItemX * pre_solution.nItemY < act_solution.nItemX * act_solution.nItemY)
			{
				//  Yes scrup 'nesting'
				if (pre_saturazione < saturazione && Math.Abs(scarto - pre_scarto) >= area_easy * 0.5 && pre_scarto > scarto)
					return false;
			}

			//  Check nesting scrap limit
			if (Math.Abs(saturazione - pre_saturazione) > _mainData.SolutionMaxScrap)
			{
				return (saturazione < pre_saturazione);
			}
			//  Global scrap
			if (pre_scarto >= scarto && pre_saturazione < saturazione)
				return false;
			else if (scarto >= pre_scarto && saturazione < pre_saturazione)
				return true;

			//  In every case great area
			return false;
		}


		/// <summary>
		/// True when the rectangles do not overlap. Touching edges, or gaps within 0.2*epsQuote,
		/// count as not overlapping.
		/// </summary>
		private bool RectOutRect(CAD_RECT2D rct1, CAD_RECT2D rct2)
		{
			//  One intersects the other -> false
			if (rct1.LX >= rct2.UX) return true;
			if (rct1.UX <= rct2.LX) return true;
			if (rct1.LY >= rct2.UY) return true;
			if (rct1.UY <= rct2.LY) return true;

            //  Check for contact (not intersection) from side
            if (Math.Abs(rct1.LX - rct2.UX) < epsQuote * 0.2 ||
                Math.Abs(rct1.UX - rct2.LX) < epsQuote * 0.2)
                return true;
            if (Math.Abs(rct1.LY - rct2.UY) < epsQuote * 0.2 ||
                Math.Abs(rct1.UY - rct2.LY) < epsQuote * 0.2)
                return true;

            //  They intersect
            return false;
		}

		private bool IsTryRotate(TRY_LOOP tryLoop)
		{
			if (tryLoop == TRY_LOOP.TRY_ROTATE || tryLoop == TRY_LOOP.TRY_PACK_ROTATE)
				return true;
			return false;
		}

		private bool IsTryPack(TRY_LOOP tryLoop)
		{
			if (tryLoop == TRY_LOOP.TRY_PACK || tryLoop == TRY_LOOP.TRY_PACK_ROTATE)
				return true;
			return false;
		}

		//#############################################################################
		//## Nested types

		//  Solution of a sheet
		private struct MATCH_SOLUTION
		{
			internal double area;
			internal double area_red;
			internal double qXmax;
			internal double qYmax;
			internal int nItemX;
			internal int nItemY;
			internal int nTotPlaced;
			internal ListaQuota listaX;
			internal ListaQuota listaY;
			internal bool lastSheet;
			internal string stPlacedItem;
			internal string stResult;

			/// <summary>
			/// Resets to a sheet with the given remaining areas. The quota lists are fresh
			/// instances each call.
			/// </summary>
			internal void Initialize(double _area = 0, double _area_red = 0)
			{
				area = _area;
				area_red = _area_red;
				nTotPlaced = 0;
				qXmax = 0;
				qYmax = 0;
				nItemX = 0;
				nItemY = 0;
				listaX = new ListaQuota(20);
				listaY = new ListaQuota(20);
				lastSheet = false;
				stPlacedItem = string.Empty;
				stResult = string.Empty;
			}

			/// <summary>
			/// Copies a solution, building new quota lists so later changes to the source do not
			/// affect it. The maxima and counts are recomputed from the copied quotas.
			/// </summary>
			internal void Initialize(MATCH_SOLUTION stFrom)
			{
				area = stFrom.area;
				area_red = stFrom.area_red;
				nTotPlaced = stFrom.nTotPlaced;
				listaX = new ListaQuota(20);
				listaY = new ListaQuota(20);
				listaX.AddRange(stFrom.listaX);
				listaY.AddRange(stFrom.listaY);
				qXmax = listaX.MaxQuota;
				qYmax = listaY.MaxQuota;
				nItemX = listaX.Count;
				nItemY = listaY.Count;
				lastSheet = stFrom.lastSheet;
				stPlacedItem = stFrom.stPlacedItem;
				stResult = stFrom.stResult;
			}

			/// <summary>
			/// Recomputes the bounding-box maxima and row/column counts from the quota lists. It
			/// must run before BestSolution, which reads those fields.
			/// </summary>
			internal void InitInner(bool _lastSheet)
			{
				if (listaX == null || listaY == null)
				{
					qXmax = 0;
					qYmax = 0;
					nItemX = 0;
					nItemY = 0;
				}
				else
				{
					qXmax = listaX.MaxQuota;
					qYmax = listaY.MaxQuota;
					nItemX = listaX.Count;
					nItemY = listaY.Count;
				}
				lastSheet = _lastSheet;
			}

			public override string ToString()
			{
				string stOut = "" + stResult + "";
				stOut = stOut + "" + area.ToString();
				stOut = stOut + "" + area_red.ToString();
				stOut = stOut + "" + qXmax.ToString() + " Attempt:" + qYmax.ToString();
				stOut = stOut + "" + nItemX.ToString() + " Attempt:" + nItemY.ToString();
				stOut = stOut + "" + nTotPlaced.ToString();
				if (lastSheet)
					stOut += "";
				return stOut;
			}
		}

		//  Sorted list of quotas
		internal class ListaQuota : List<double>
		{
			internal ListaQuota()
			{
			}

			internal ListaQuota(int capacity)
			{
				Capacity = capacity;
			}

			internal bool IsQuota(double dd, double qEps)
			{
				// IsQuota relies on ascending order to stop at the first larger value.
				foreach (double quota in this)
				{
					if (Math.Abs(quota - dd) < qEps)
						return true;
					if (quota > dd)
						return false;
				}
				return false;
			}

			/// <summary>
			/// Keeps the list ascending with no two values closer than qEps. A duplicate returns
			/// false and nothing is added.
			/// </summary>
			internal bool AddQuota(double dd, double qEps)
			{
				if (IsQuota(dd, qEps))
					return false;

				if (Count == 0 || this[Count - 1] < dd)
				{
					Add(dd);
					return true;
				}
				for (int idx = 0; idx < Count; idx++)
				{
					if (this[idx] >= dd)
					{
						Insert(idx, dd);
						break;
					}
				}
				return true;
			}

			internal double MaxQuota
			{
				get
				{
					if (Count != 0)
						return this[Count - 1];
					return 0;
				}
			}
		}

		//  Piece to place
		internal class SinglePlace
		{
			internal NEST_BOX nItem;
			internal short nID_Sheet;
			internal int nItem_Sheet;

			internal SinglePlace(short ID)
			{
				nItem.Initialize();
				nItem.nID = ID;
			}

			internal void Initialize(double qX, double qY, short nSheet, int niSheet, bool ruota, bool bOver)
			{
				nID_Sheet = nSheet;
				nItem_Sheet = niSheet;
				nItem.qX = qX;
				nItem.qY = qY;
				nItem.rotation = ruota;
				nItem.bOver = bOver;
			}

			public override string ToString()
			{
				string stOut = "" + nItem.nID.ToString();
				stOut = stOut + "" + nID_Sheet.ToString();
				if (nID_Sheet > 0)
					stOut = stOut + "" + nItem_Sheet.ToString();
				return stOut;
			}
		}

		//  List of pieces to place
		internal class ListaPlace : List<SinglePlace>
		{
			internal ListaPlace()
			{
			}

			internal ListaPlace(int capacity)
			{
				Capacity = capacity;
			}

			//  First piece not placed
			internal int FirstFree
			{
				// A slot is free while its sheet id is zero or less. Placement sets a positive id;
				// FreeSheet resets it to 0.
				get { return FindIndex(x => x.nID_Sheet <= 0); }
			}

			//  First piece of the type not placed
			internal int FirstFreeOfID(int ID)
			{
				return FindIndex(x => x.nItem.nID == ID && !(x.nID_Sheet > 0));
			}

			//  Next piece not placed
			internal int NextFree(int nIndex)
			{
				// The last index, or a negative one, has no successor.
				if (nIndex < 0 || nIndex >= Count - 1)
					return -1;
				return FindIndex(nIndex + 1, x => x.nID_Sheet <= 0);
			}

			//  Release the pieces placed on a sheet (all if 'nID_Sheet' <= 0)
			internal int FreeSheet(int nID_Sheet = 0, int nItem_Sheet = 0)
			{
				if (Count == 0)
					return 0;

				bool bAll = nID_Sheet <= 0;
				int nFree = 0;
				for (int idx = 0; idx < Count; idx++)
				{
					if (bAll ||
						(this[idx].nID_Sheet == nID_Sheet && (nItem_Sheet <= 0 || this[idx].nItem_Sheet == nItem_Sheet)))
					{
						this[idx].nID_Sheet = 0;
						this[idx].nItem_Sheet = 0;
						nFree++;
					}
				}
				return nFree;
			}
		}

		//  Pieces of a type used in the sheet
		internal class SingleUsed
		{
			internal int nID;
			internal int nUsed;

			internal SingleUsed(int ID)
			{
				nID = ID;
			}

			internal void ResetUsed()
			{
				nUsed = 0;
			}

			public override string ToString()
			{
				string stOut = "" + nID.ToString();
				stOut = stOut + "" + nUsed.ToString();
				return stOut;
			}
		}

		//  List of pieces used in the sheet
		internal class ListaUsed : List<SingleUsed>
		{
			internal ListaUsed()
			{
			}

			internal ListaUsed(int capacity)
			{
				Capacity = capacity;
			}

			/// <summary>
			/// Unknown ids count as zero used, and IncUsed ignores them.
			/// </summary>
			internal int NumUsed(int ID)
			{
				int idx = FindIndex(x => x.nID == ID);
				if (idx < 0)
					return 0;
				return this[idx].nUsed;
			}

			internal void ResetUsed()
			{
				int idx = 0;
				while (idx < Count)
					this[idx++].ResetUsed();
			}

			internal void IncUsed(int ID)
			{
				int idx = FindIndex(x => x.nID == ID);
				if (idx >= 0)
					this[idx].nUsed++;
			}
		}

		//  Steps of the regression on a sheet
		private enum ITEM_TRY : short
		{
			ITTRY_OFF = -1,
			ITTRY_DEF = 0,
			ITTRY_SCRUP = 1,
			ITTRY_ONDIR = 2,
			ITTRY_ONDIR_NORM = 3,
			ITTRY_XYMIDDLE = 4,
			ITTRY_XYFATT = 5,
			ITTRY_XYMIDDLE_NORM = 6,
			ITTRY_XYFATT_NORM = 7,
			ITTRY_STOPPER = 8,
		}

		//  Attempts (rotation, packing)
		private enum TRY_LOOP : short
		{
			TRY_DEF = 0,
			TRY_ROTATE = 1,
			TRY_NODEF_NOANG = 2,
			TRY_PACK = 3,
			TRY_PACK_ROTATE = 4,
			TRY_STOPPER = 5,
		}
	}
}
