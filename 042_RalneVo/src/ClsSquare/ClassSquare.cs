/*
 * Holds one nesting job: the sheets, the rows to place, the settings and the placed result, all
 * kept in one shared ClassDataSquare (_data). The public properties and methods mostly forward to
 * _data, clamping or licence-gating values on the way. Compute first puts sheets and rows into
 * groups and starts ThreadMulti workers, two per group where it can. It keeps the better result of
 * each pair and merges the pallets into _data.listNestPallet, then moves positions into sheet
 * coordinates and works out utilization. A ThreadShape pass for shape rows may follow, merged by
 * SistemaTrueShape. Call FileNew or FileLoad first (they set IsPiece), then AddSheet/AddRow, then
 * Compute, then ComputeCut, the Get* readers or StoreResult.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using RalneVo.ClassCommon;
using RalneVo.CadSquare;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;
using RalneVo.ClsSquare.CadSquareDef;
namespace RalneVo.ClsSquare
{
                        public sealed partial class ClassSquare
    {
        #region ProgresDelegate
        /// <summary>
        /// Progress callback. The value is 1 for the first call in Compute and afterwards the
        /// integer value of _timeAbs.StopTime(). The handler can set bCancel or bPause by ref, and
        /// the compute loops read these flags back after each call.
        /// </summary>
        internal delegate void ProgresDelegate(int nValue, ref bool bCancel, ref bool bPause);
        internal event ProgresDelegate Progres;
                /// <summary>
                /// With no subscriber the ref flags keep the values the caller passed, which
                /// Compute and RetryShape reset to false just before calling.
                /// </summary>
                void OnProgres(int nValue, ref bool bCancel, ref bool bPause)
        {
                        if(Progres!=null)
                        Progres(nValue,ref bCancel,ref bPause);
        }
        #endregion

        #region LicenseDelegate
        /// <summary>
        /// The licence handler may overwrite both ref flags. IsLicenseKey passes the stored main
        /// flag and the current true-shape flag and keeps whatever comes back.
        /// </summary>
        internal delegate void LicenseDelegate(ref bool bIs, ref bool bIsTs);
        internal event LicenseDelegate License;
                /// <summary>
                /// With no handler attached both flags pass through unchanged, so IsLicenseKey then
                /// returns whatever was last assigned to it.
                /// </summary>
                void OnLicense(ref bool bIs,ref bool bIsTs)
        {
                        if(License!=null)
                        License(ref bIs,ref bIsTs);
        }
        #endregion

        #region GLOBAL VAR

//***************************************************************
#region STRUCT

public enum TYPE_ROW_NEST : short
{RCT_PRG, RCT_RCT, SHAPE_PRG, SHAPE, RCT_BOUND, RCT = RCT_RCT,
 // the CAD program's (035) names: a program's rectangle, a plain rectangle, a program's shape, a shape file
 eDFLT = RCT_PRG, PROG = RCT_PRG, Piece = RCT_PRG, PROGRAM = RCT_PRG, eSHEET = RCT_RCT, PIEC = RCT_RCT,
 eCUT = SHAPE_PRG, COST = SHAPE_PRG, Shape = SHAPE_PRG, eFORM = SHAPE, SPEC = SHAPE,
 // 035's names
 ROW_DEFAULT = RCT_BOUND, ROW_FREE = RCT_RCT, CNC = RCT_PRG, BOX = RCT_RCT, TEXT = RCT_BOUND, POSIZ = RCT_PRG,
 NEST_INTERNAL = RCT_PRG, NEST_EXTERNAL = RCT_RCT, NEST_TRUEHSHAPE = SHAPE_PRG, NEST_TRUEVSHAPE = SHAPE,
 DEFINE_SQUARE = RCT_BOUND, DEFINE_SLCONVEXHULL = RCT_BOUND, SHEET_TEMPLATE = RCT_BOUND, PIECE_SLCUT = SHAPE_PRG,
 OPEN_COMPLETE = SHAPE, OPEN_RETTA = SHAPE_PRG, SHOW = RCT_PRG, HIDEKEEP = SHAPE_PRG, ROW_MTT_L = SHAPE_PRG,
 SRES = SHAPE, S2Nor = SHAPE_PRG, TN_RECT = RCT_RCT, TN_RECTBASE = RCT_PRG, eROW_RECT = RCT_RCT, eROW_PROFILE_RECT = RCT_PRG};

/// <summary>
/// Sort mode stored in _data.SortRect; the default declared on SortRect is SORT_BIG.
/// </summary>
public enum TYPE_SORT_NEST : short
{SORT_BIG, SORT_DIR, SORT_DIR_EX, SORT_SMALL, SORT_FAT};

/// <summary>
/// Placement order. The second block gives aliases with equal values, so ComputeOrder treats e.g.
/// DIR and ORDER_DEF as the same mode and refuses the switch.
/// </summary>
public enum TYPE_ORDER_NEST : short
{ORDER_NONE, ORDER_DEF, ORDER_GREEK ,ORDER_OUTSIDE, ORDER_INSIDE,
 // 035's names
 NONE = ORDER_NONE, DIR = ORDER_DEF, MEANDER = ORDER_GREEK, TX = ORDER_OUTSIDE, TN = ORDER_INSIDE};

/// <summary>
/// Nesting kind. All aliases fold onto three values, so a caller passing e.g. POL or CURVO gets
/// NEST_TSHAPE, which ShapeNesting may still downgrade according to the licence.
/// </summary>
public enum TYPE_NEST : short
{NEST_RCT, NEST_RSHAPE, NEST_TSHAPE,
 // 035's names
 RECTANGULAR = NEST_RCT, TYPE_2D_NEST = NEST_RCT, SHAPE = NEST_TSHAPE, eNEST_SHAPE = NEST_TSHAPE, TYPE_SHAPE_NEST = NEST_TSHAPE,
 NEST_TRUEHSHAPE = NEST_TSHAPE, CLOSE_AREA_SHAPE = NEST_TSHAPE, CURVO = NEST_TSHAPE, POL = NEST_TSHAPE,
 NEST_EXTERNAL = NEST_RSHAPE, ANGLE = NEST_RSHAPE, FPR = NEST_RSHAPE, NESTING_WSO = NEST_RSHAPE, TYPE_TUBE_NEST = NEST_RSHAPE};

#endregion STRUCT

#endregion GLOBAL VAR

		/// <summary>
		/// Replaces the calling thread's culture with a clone whose decimal separator is uSTRx(0)
		/// and whose group separator is empty. This affects every later number formatting on that
		/// thread, including the ToString("F3") values StoreResult writes, not just this object.
		/// </summary>
		internal ClassSquare()
        {
			m_strError=string.Empty;
            
			// Seconds-like interval compared against _timeLoc.StopTime() between progress
			// callbacks; a value of 0 or less disables the periodic callback in every wait loop.
			TimerProgres=5.0; 
            System.Globalization.CultureInfo _cultInvariant=(System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
    		_cultInvariant.NumberFormat.NumberDecimalSeparator = uSTRx(0);
            _cultInvariant.NumberFormat.NumberGroupSeparator=string.Empty;
    		System.Threading.Thread.CurrentThread.CurrentCulture=_cultInvariant;

			// Passed by reference to each ThreadMulti and ThreadShape worker, so workers and this
			// class operate on the same data object.
			_data=new CadSquareDef.ClassDataSquare();
			_timeAbs=new ClassCommon.ClassStartStop();
			_timeLoc=new ClassCommon.ClassStartStop();
        }

#region TIMER

double _timerProgres;

internal double TimerProgres{
			get{return _timerProgres;}
			set{_timerProgres=value;}
}

#endregion

        /// <summary>
        ///  Data
        /// </summary>
CadSquareDef.ClassDataSquare _data;
        /// <summary>
        /// Stopwatch
        /// </summary>
ClassCommon.ClassStartStop _timeAbs;
/// <summary>
/// _timeAbs measures the whole compute and feeds the progress value; _timeLoc is restarted after
/// every progress callback to time the next interval.
/// </summary>
ClassCommon.ClassStartStop _timeLoc;

/// <summary>
/// Set by FileInit, cleared by Clear and by a successful FileStore; PieceModified reports it only
/// while IsPiece is true.
/// </summary>
bool m_IsNestModified;
/// <summary>
/// True only after Compute or its true-shape pass finishes without error; IsNested,
/// FileStoreResidual and ComputeCut all require it.
/// </summary>
bool m_IsNestComputed;
/// <summary>
/// Text of the last failure, reset by Clear and at the start of Compute; the worker messages are
/// copied here.
/// </summary>
string m_strError;

/// <summary>
/// Gestione Licenza
/// </summary>
bool _isLicenseKey;

/// <summary>
/// Tipologia di Licenza
/// </summary>

internal bool IsLicenseKey{
	  // Every read calls the licence handler, so reading this property can change state. Whatever
	  // true-shape flag the handler returns is kept only when the main key comes back true.
	  // Example: handler sets bIs=false, bIsTs=true, then IsLicenseTrueShape becomes false.
	  get{
		  bool br=IsLicenseTrueShape;
		  OnLicense(ref _isLicenseKey,ref br);
		  IsLicenseTrueShape=_isLicenseKey ? br : false;
		  return _isLicenseKey;
	  }
	  set{_isLicenseKey=value;}
}


bool _isLicenseTrueShape;

/// <summary>
/// Plain flag, but IsLicenseKey rewrites it on every read, so its value is only current right after
/// a read of IsLicenseKey.
/// </summary>
internal bool IsLicenseTrueShape {
		get{
			return _isLicenseTrueShape;
		}

		set{
			_isLicenseTrueShape=value;
		}

}

/// <summary>
/// Operations
/// </summary>
bool bComputeCancel;
/// <summary>
/// Both flags are filled by the progress handler through ref. Cancel makes the wait loops set
/// TimeStop on running workers, pause sets TimeOut on them, and threads started after a pause begin
/// with TimeOut already set.
/// </summary>
bool bComputePause;

/// <summary>
/// The setter also pushes the flag into m_CadShape when one exists, so tracing covers the shape
/// engine as well.
/// </summary>
internal bool IsTrace{
	get{return _data.IsTrace;}
	set{
		if(_data!=null){
			_data.IsTrace=value;
			if(_data.m_CadShape!=null)
				_data.m_CadShape.IsTrace=value;
		}
	}
}

/// <summary>
/// Write-only; forwards the temporary directory path into _data.m_stDirTemp.
/// </summary>
internal string DirectoryTemp{
		set{
			if(_data!=null)
				_data.m_stDirTemp=value;
		}
}


/// <summary>
/// Licence gating: without a key the value is always NEST_RCT. With a key but no true-shape
/// licence, any non-rectangular request becomes NEST_RSHAPE. Example: requesting NEST_TSHAPE with
/// only the main key stores NEST_RSHAPE.
/// </summary>
public TYPE_NEST ShapeNesting{
	 get{return _data.canShapeNesting;}
	 set{
			if(_data==null)return;

			if(IsLicenseKey){
			  if(IsLicenseTrueShape){
				_data.canShapeNesting=value;
			  }else
					_data.canShapeNesting=value!=TYPE_NEST.NEST_RCT ? TYPE_NEST.NEST_RSHAPE : TYPE_NEST.NEST_RCT;
			}else
			  _data.canShapeNesting=TYPE_NEST.NEST_RCT;
     }
}

/// <summary>
/// Bit 2 is always forced on: a licensed value of 5 becomes 7. Without a licence the mask is
/// exactly 2. AddRow tests bits 1, 4 and 8 for RCT_PRG, SHAPE_PRG and SHAPE rows.
/// </summary>
public short MaskShapeTypes{
	get{return _data.bMaskTypes;}
	set{
	   short _mmask=value;

       if(IsLicenseKey){
			if((_mmask & 2)==0)
				_mmask+=2;
	   }else
			_mmask=2;

		if(_data!=null)
			_data.bMaskTypes=_mmask;
	}
}

internal bool ShapeStep{
	get{return _data.bShape_StepByStep;}
	set{if(_data!=null) _data.bShape_StepByStep=value;}
}

internal bool ShapeHole{
	get{return _data.bShape_Hole;}
	set{if(_data!=null) _data.bShape_Hole=value;}
}

internal bool ShapeHoleMulti{
	get{return _data.bShape_HoleMulti;}
	set{if(_data!=null) _data.bShape_HoleMulti=value;}
}

internal bool ShapeHoleBefore {
	get{return _data.bShape_HoleBefore;}
	set{if(_data!=null) _data.bShape_HoleBefore=value;}
}

/// <summary>
/// Forwarded unchanged into _data.m_automaticPairs.
/// </summary>
internal bool AutomaticClusters{
	get{return _data.m_automaticPairs;}
	set{if(_data!=null) _data.m_automaticPairs=value;}
}

/// <summary>
/// Clamped to 50..95: 30 is stored as 50, 99 as 95.
/// </summary>
internal double ClustersExpected{
	get{return _data.m_clusterUsedPerc;}
	set{if(_data!=null) _data.m_clusterUsedPerc=Math.Min(Math.Max(50,value),95);}
}

/// <summary>
/// Clamped to 50..100, so values below 50 become 50.
/// </summary>
internal double ClustersAbsolute{
	get{return _data.m_clusterAbsolutePerc;}
	set{if(_data!=null) _data.m_clusterAbsolutePerc=Math.Min(Math.Max(50,value), 100);}
}

internal bool ExploreConcave{
	get{return _data.bShape_ExploreConcave;}
	set{if(_data!=null) _data.bShape_ExploreConcave=value;}
}

/// <summary>
/// Forwarded unchanged; no range is enforced here.
/// </summary>
internal double ConcaveDimension{
	get{return _data.bShape_ConcaveDimension;}
	set{if(_data!=null) _data.bShape_ConcaveDimension=value;}
}

internal bool ExtraFiller{
	get{return _data.m_extraFiller;}
	set{if(_data!=null) _data.m_extraFiller=value;}
}

internal bool AutomaticGrid{
	get{return _data.m_automaticGrid;}
	set{if(_data!=null) _data.m_automaticGrid=value;}
}


/// <summary>
/// Passed through ClassUtily.MinMax with bounds 0 and 3. Compute copies it to bLevelPlace at the
/// start, which LevelUsed reports.
/// </summary>
public short LevelNesting{
	get{return _data.bLevelCompute;}
	set{if(_data!=null) _data.bLevelCompute=(short)ClassUtily.MinMax(value,0,3);}
}

/// <summary>
/// A value of 0 or less stores 0; anything else goes through ClassUtily.MinMax with bounds 20 and
/// 600 (10*60). The stored value is handed to the first ThreadMulti of each group and to
/// ThreadShape.
/// </summary>
internal int TimeNesting{
	get{return _data.m_TimeCompute;}
	set{
		if(_data!=null){
			if(value<=0)
				_data.m_TimeCompute=0;
			else
				_data.m_TimeCompute=ClassUtily.MinMax(value,20,10*60);}
	}
}

/// <summary>
/// Set when any worker whose result is kept reports TimeOut; Compute then marks every pallet with
/// bStepSolution=false and nSheetSolution=1.
/// </summary>
internal bool TimeOut{get{return _data.bOutTime;}}

/// <summary>
/// When false, Compute folds consecutive copy pallets into their predecessor's nRepetition. The
/// step-by-step state in sbsStore is also discarded on every Compute.
/// </summary>
bool _explodeSheetRepetition=true;
internal bool ExplodeSheetRepetition{
	get{return _explodeSheetRepetition;}
	set{_explodeSheetRepetition=value;}
}

[DefaultValue(TYPE_SORT_NEST.SORT_BIG)]
public TYPE_SORT_NEST SortRect{
		get{return _data.SortRect;}
		set{if(_data!=null) _data.SortRect=value;}
}

[DefaultValue(true)]
public bool SolutionMaxArea{
		get{return _data.SolutionMaxArea;}
		set{if(_data!=null) _data.SolutionMaxArea=value;}
}

[DefaultValue(true)]
public bool SolutionMaxArrange {
		get{return _data.SolutionMaxArrange;}
		set{if(_data!=null) _data.SolutionMaxArrange=value;}
}

/// <summary>
/// Forwarded unchanged; the declared default is 2.5.
/// </summary>
[DefaultValue(2.5)]
public double SolutionMaxScrap{
		get{return _data.SolutionMaxScrap;}
		set{if(_data!=null) _data.SolutionMaxScrap=value;}
}

[DefaultValue(75)]
public double SolutionExpected {
		get{return _data.SolutionExpected;}
		set{if(_data!=null) _data.SolutionExpected=value;}
}

[DefaultValue(TYPE_ORDER_NEST.ORDER_DEF)]
public TYPE_ORDER_NEST SortPlacement {
		get{return _data.SortPlacement;}
		set{if(_data!=null) _data.SortPlacement=value;}
}

[DefaultValue(true)]
public bool Works{
		get{return _data.bWorks;}
		set{if(_data!=null) _data.bWorks=value;}
}



/// <summary>
/// Stored as an absolute value. Compute derives dimTool from it, and ComputeCut offsets each
/// outline by half of it.
/// </summary>
public double FiTool{
		get{return _data.qfiTool;}
		set{if(_data!=null) _data.qfiTool=Math.Abs(value);}
}


[DefaultValue(false)]
public bool PlaceSmallInner{
		get{return _data.PlaceSmallInner;}
		set{if(_data!=null) _data.PlaceSmallInner=value;}
}

[DefaultValue(false)]
public bool OverrunPolygon{
		get{return _data.OverrunPolygon;}
		set{if(_data!=null) _data.OverrunPolygon=value;}
}


[DefaultValue(false)]
public bool OverrunSheet{
		get{return _data.OverrunSheet;}
		set{if(_data!=null) _data.OverrunSheet=value;}
}


/// <summary>
/// Forwarded unchanged; the declared default is 0.1.
/// </summary>
[DefaultValue(0.1)]
public double OverrunBorder{
		get{return _data.OverrunBorder;}
		set{if(_data!=null) _data.OverrunBorder=value;}
}

/// <summary>
/// Passed through ClassUtily.MinMax with bounds 1 and 90.
/// </summary>
internal double StepAngle {
	 get{return _data.qAnyAngle;}
	 set{if(_data!=null) _data.qAnyAngle=ClassUtily.MinMax(value,1d,90d);}
}

/// <summary>
/// The caller's change counter; Compute copies it into UpdateNested on success so the caller can
/// tell which input the result belongs to.
/// </summary>
public int CountUpdate {
	get{return _data.numUpdate;}
	set{if(_data!=null) _data.numUpdate=value;}
}

[DefaultValue(0)]
public short UnitPiece {
		get{return _data.UnitPiece;}
		set{if(_data!=null) _data.UnitPiece=value;}
}


[DefaultValue("")]
public string OrderRef{
		get{return _data.stOrder;}
		set{if(_data!=null) _data.stOrder=value;}
}

[DefaultValue("")]
public string ProductRef{
		get{return _data.stProduct;}
		set{if(_data!=null) _data.stProduct=value;}
}



/// <summary>
/// A sheet ID of 0 or less returns 0 here, unlike ListaPallet.GetSheetItems where 0 means all
/// sheets. With bMultRepetition the pallets' nRepetition values are summed instead of counted.
/// </summary>
public int GetSheetItems(int nID_Sheet,bool bMultRepetition){
		if(nID_Sheet<=0 || _data.listNestPallet==null || _data.listNestPallet.Count==0)return 0;
		  return _data.listNestPallet.GetSheetItems(nID_Sheet,bMultRepetition);
}

/// <summary>
/// A row ID of 0 or less returns 0; otherwise the count over all pallets, optionally multiplied by
/// each pallet's repetition.
/// </summary>
public int GetRowItems(int nID_Row,bool bMultRepetition){
		if(_data.listNestPallet==null || _data.listNestPallet.Count==0 || nID_Row<=0)return 0;
		  return _data.listNestPallet.GetRowItems(nID_Row,bMultRepetition);
}

/// <summary>
/// Counts boxes of one row on one sheet; nItem_Sheet of 0 or less means every pallet of that sheet.
/// Example: two pallets of sheet 3 with repetitions 2 and 1, each holding 4 boxes of row 7, give 12
/// with bMultRepetition and 8 without.
/// </summary>
public int GetRowItems(int nID_Row,int nID_Sheet,int nItem_Sheet,bool bMultRepetition){
		if(_data.listNestPallet==null || _data.listNestPallet.Count==0 || nID_Row<=0 || nID_Sheet<=0)return 0;
		int rc=0;
		int nc=0;

		foreach(SinglePallet box in _data.listNestPallet){
			if(box.nID_Sheet==nID_Sheet){
			if(nItem_Sheet<=0 || box.nItem_Sheet==nItem_Sheet){
				nc=box.GetRowItems(nID_Row);
				if(bMultRepetition && box.nRepetition>1)nc*=box.nRepetition;
				rc+=nc;}
			}
		}

		return rc;
}

[DefaultValue(0d)]
public double MarginLeft{
		// All four margins are stored as absolute values. Compute subtracts left+right from the
		// sheet length and bottom+top from its height, and shifts positions by the left and bottom
		// margins.
		get{return _data.qsL;}
		set{if(_data!=null) _data.qsL=Math.Abs(value);}
}

[DefaultValue(0d)]
public double MarginRight{
		get{return _data.qsR;}
		set{if(_data!=null)	_data.qsR=Math.Abs(value);}
}


[DefaultValue(0d)]
public double MarginBottom{
		get{return _data.qsB;}
		set{if(_data!=null) _data.qsB=Math.Abs(value);}
}

[DefaultValue(0d)]
public double MarginTop{
		get{return _data.qsT;}
		set{if(_data!=null) _data.qsT=Math.Abs(value);}
}

/// <summary>
/// Write-only shortcut that sets all four outer margins to the same absolute value.
/// </summary>
[DefaultValue(0d)]
public double MarginOuter{
		set{if(_data!=null){
				_data.qsR=_data.qsB=_data.qsT=_data.qsL=Math.Abs(value);}
		}
}

/// <summary>
/// Added to the tool size when Compute derives dimTool; StoreResult writes this value under
/// SET_MARG_T.
/// </summary>
[DefaultValue(0d)]
public double MarginInner{
		get{return _data.qsInner;}
		set{if(_data!=null) _data.qsInner=Math.Abs(value);}
}

/// <summary>
/// Normalised to 0 or 1: any positive value becomes 1. The result comparison in Compute uses qXmax
/// for 0 and qYmax for 1.
/// </summary>
[DefaultValue(0)]
public short Direction{
		get{return _data.nDirection;}
		set{if(_data!=null) _data.nDirection=(short)(value>0 ? 1 : 0);}
}

/// <summary>
/// Passed through ClassUtily.MinMax with bounds 0 and 3. In Compute, corners 1 and 3 mirror Y and
/// corners 2 and 3 mirror X, so 0 keeps the solver's bottom-left origin.
/// </summary>
[DefaultValue(0)]
public short Corner{
		get{return _data.nCorner;}
		set{if(_data!=null) _data.nCorner=(short)ClassUtily.MinMax(value,0,3);}
}


[DefaultValue(false)]
public bool OrderRect{
		get{return _data.bUseOrder;}
		set{if(_data!=null) _data.bUseOrder=value;}
}

[DefaultValue(false)]
public bool OrderSheet{
		get{return _data.bUseOrderSheet;}
		set{if(_data!=null) _data.bUseOrderSheet=value;}
}

[DefaultValue(false)]
public bool MatchType{
		get{return _data.bMatchType;}
		set{if(_data!=null) _data.bMatchType=value;}
}

[DefaultValue(false)]
public bool MatchColor{
		get{return _data.bMatchColor;}
		set{if(_data!=null) _data.bMatchColor=value;}
}

[DefaultValue(true)]
public bool MatchZeta{
		get{return _data.bMatchZeta;}
		set{if(_data!=null) _data.bMatchZeta=value;}
}

[DefaultValue(false)]
public bool RctMinimize{
		get{return _data.bRctMinimize;}
		set{if(_data!=null) _data.bRctMinimize=value;}
}


/// <summary>
/// True when some enabled row is a plain rectangle (RCT_RCT), or a program rectangle (value 0,
/// RCT_PRG) with bCut set; false before a piece exists.
/// </summary>
public bool Cuts{
	 get{
		  if(!IsPiece || _data==null || _data.listRect==null || _data.listRect.Count==0)
			return false;

		  for(int x=0; x < _data.listRect.Count ; x++)	{
			if(_data.listRect[x].nItem.bON){
				if(_data.listRect[x].nItem.rowTipo==TYPE_ROW_NEST.RCT_RCT)
						return true;
				else
				if(_data.listRect[x].nItem.rowTipo==0 && _data.listRect[x].nItem.bCut)
						return true;
			}
		  } //for(int x=0; x < _data.listRect.Count ; x++)

		return false;
	 }
}

/// <summary>
/// Set by FileNew and a successful FileLoad, cleared by Clear; most readers and writers refuse to
/// work while it is false.
/// </summary>
bool _isPiece;

public bool IsPiece{
		get{return _isPiece;}
		private set{_isPiece=value;}
}



RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST _lastError;
internal RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST LastError{
		get{return _lastError;}
	private set{_lastError=value;}
}


/// <summary>
/// Requires both a piece and a finished compute; Clear and the start of Compute reset the latter.
/// </summary>
internal bool IsNested{
	get{
		if(!IsPiece) return false;
		return m_IsNestComputed;
	}
}

/// <summary>
/// Stays -1 until a compute succeeds, then holds the CountUpdate value of that run.
/// </summary>
int _updateNested=-1;
public int UpdateNested{get{return _updateNested;}private set{_updateNested=value;}}

public short LevelUsed{get{return _data.bLevelPlace;}}

public bool PieceModified{
	get{if(!IsPiece || !m_IsNestModified)return false;
		return true;
	}
	set{m_IsNestModified=value;}
}




/// <summary>
/// Forwarded to _data; settings are lost if _data were null, which the guard silently skips.
/// </summary>
public void Initialize(int _maxSheetType,bool _bColorNest,bool _bOrderNest,bool _bOrderSheetNest)
{
	if(_data!=null)
		_data.Initialize(_maxSheetType,_bColorNest,_bOrderNest,_bOrderSheetNest);
}

public void InitializeScrup(double _MinL,double _MaxL,double _MinH,double _MaxH,bool _CutOut,double _Border)
{
	if(_data!=null)
		_data.InitializeScrup(_MinL,_MaxL,_MinH,_MaxH,_CutOut,_Border);
}


#region File Piece

/// <summary>
/// Same as the three-argument overload but throws away the two detection flags.
/// </summary>
public short FileType(string pszPathName)
{
	bool bNestRect=false;
	bool bNestShape=false;
	return _data.FileType(pszPathName,ref bNestRect,ref bNestShape);
}

public short FileType(string pszPathName,ref bool bNestRect,ref bool bNestShape)
{
	return _data.FileType(pszPathName,ref bNestRect,ref bNestShape);
}

/// <summary>
/// Clears all state before the licence check, so an unlicensed call still wipes the current job and
/// returns -1 with IsPiece left false.
/// </summary>
public short FileNew()
{
	Clear(true);
	if(!IsLicenseKey)return -1;
	IsPiece=true;
	return 0;
}

/// <summary>
/// Like FileNew() but lets the caller keep the current settings by passing false.
/// </summary>
internal short FileNew(bool bInitSettings)
{
	Clear(bInitSettings);
	if(!IsLicenseKey)return -1;
	IsPiece=true;
	return 0;
}

/// <summary>
/// Clears first, then IsPiece becomes true only when _data.FileLoad returns 0; any other code
/// leaves the object empty.
/// </summary>
public short FileLoad(string pszPathName,bool bReadRows,bool bRecover)
{
	Clear(true);
	if(!IsLicenseKey)return -1;

	short rc=_data.FileLoad(pszPathName,true,bReadRows,bRecover);
	if(rc==0)
		IsPiece=true;
	return rc;
}

/// <summary>
/// A readable prototype file is loaded first, with settings but without rows. The main file is then
/// loaded with bInitSettings=false, so its rows land on the prototype's settings. If the prototype
/// is missing or fails to load, the main file initialises settings itself.
/// </summary>
public short FileLoad(string pszPathName,string pszPathProto,bool bRecover)
{
	Clear(true);
	if(!IsLicenseKey)return -1;

	bool bInitSettings=true;
	if(!string.IsNullOrEmpty(pszPathProto) && File.Exists(pszPathProto)
		&& _data.FileLoad(pszPathProto,true,false,true)==0)
		bInitSettings=false;

	short rc=_data.FileLoad(pszPathName,bInitSettings,true,bRecover);
	if(rc==0)
		IsPiece=true;
	return rc;
}

/// <summary>
/// Needs a licence, a piece and a non-empty path; only a return code of 0 clears the modified flag.
/// </summary>
public short FileStore(string pszPathName)
{
	if(!IsLicenseKey)return -1;
	if(!IsPiece)return -1;
	if(string.IsNullOrEmpty(pszPathName))return -1;

	short rc=_data.FileStore(pszPathName,false);
	if(rc==0)
		m_IsNestModified=false;
	return rc;
}

/// <summary>
/// Needs a computed nest with at least one pallet; the second argument true asks _data.FileStore
/// for the residual form.
/// </summary>
public short FileStoreResidual(string pszPathName)
{
	if(!IsLicenseKey)return -1;
	if(!IsPiece || !m_IsNestComputed)return -1;
	if(_data.listNestPallet==null || _data.listNestPallet.Count==0)return -1;

	return _data.FileStore(pszPathName,true);
}

#endregion File Piece


/// <summary>
/// Resets the result flags, UpdateNested, LastError and the message before reinitialising _data;
/// bInitSettings decides whether settings are reset too.
/// </summary>
internal void Clear(bool bInitSettings=true)
{
	IsPiece=false;
	m_IsNestModified=false;
	m_IsNestComputed=false;
	UpdateNested=-1;
	LastError=CadMulti.TYPE_ERROR_NEST.ERR_NONE;
	m_strError=string.Empty;

	if(_data!=null)
	   _data.FileInit(true,bInitSettings);
}

/// <summary>
/// Does nothing without a piece; otherwise marks the piece modified and reinitialises data with the
/// first flag false, unlike Clear.
/// </summary>
public void FileInit()
{
	if(!IsPiece)return;
	m_IsNestModified=true;
	if(_data!=null)
		_data.FileInit(false,true);
}


/// <summary>
/// Removes all rows; a null list is left as is.
/// </summary>
public void ClearRow()
{
	if(_data.listRect==null)return;
	_data.listRect.Clear();
}


public bool IsRowTip(TYPE_ROW_NEST rowTipo,short nGroup,bool enabled)
{
	 return _data.IsRowTip(rowTipo,nGroup,enabled);
}

public int NumRow {
	 get{return _data.NumRow;}
}


/// <summary>
/// Copies every field, including the internal working fields, into the caller's struct; an index
/// outside 0..Count-1 returns false.
/// </summary>
public bool GetIdxRow(int index,ref NEST_ROW nItem)
{
	  if(_data.listRect==null || index<0 || index>= _data.listRect.Count)
				return false;


		nItem.Initialize(_data.listRect[index].nItem);
		return true;
}


public bool GetIdxRow(int index,ref NEST_ROW nItem,ref short nGroup)
{
	 return _data.GetIdxRow(index,ref nItem,ref nGroup);
}

/// <summary>
/// Linear search on nID; the first row with that ID wins, so duplicate IDs hide later rows.
/// </summary>
public bool GetRow(int nID_Row,ref NEST_ROW nItem){

			if(_data.listRect==null || _data.listRect.Count==0 || nID_Row<=0) return false;

			foreach(SingleRow rect in _data.listRect){
					if(rect.nItem.nID==nID_Row){
						nItem.Initialize(rect.nItem);
						return true;
					}
			}
			return false;
}

/// <summary>
/// bCust and bShape select partial copies: bCust alone copies margins, isSmall, mask_Nogeo and the
/// custom fields. bShape alone copies rctMaster and fiTecno, and both false copies everything.
/// </summary>
public bool SetIdxRow(int index,NEST_ROW nItem,bool bCust,bool bShape)
{
	  if(_data.listRect==null || index<0 || index>= _data.listRect.Count)
				return false;

	   _data.listRect[index].nItem.Initialize(nItem,bCust,bShape);
      return true;
}

/// <summary>
/// Rows are capped at 300. RCT_PRG, SHAPE_PRG and SHAPE rows need their mask bit (1, 4, 8), while
/// RCT_RCT and RCT_BOUND rows are always accepted. An exception while adding returns false.
/// </summary>
public bool AddRow(NEST_ROW nItem)
{
	  if(_data.listRect==null)
			_data.listRect=new ListaRow();

  	  if(_data.listRect==null)
			return false;

 	  if(_data.listRect.Count==300)
			return false;

	  if(nItem.rowTipo == TYPE_ROW_NEST.RCT_PRG){
				if((_data.bMaskTypes & 1)==0)  return false;
		 }else
		 if(nItem.rowTipo == TYPE_ROW_NEST.SHAPE_PRG){
				if((_data.bMaskTypes & 4)==0)  return false;
		 }else
		 if(nItem.rowTipo == TYPE_ROW_NEST.SHAPE){
				if((_data.bMaskTypes & 8)==0)  return false;
		 }

	  try{
		_data.listRect.Add(new SingleRow(nItem));
		return true;
	  }catch{return false;}
}

/// <summary>
/// Removes all sheets; a null list is left as is.
/// </summary>
public void ClearSheet()
{
	if(_data.listSheet==null)return;
	_data.listSheet.Clear();
}

public int NumSheet{get{return _data.NumSheet;}}

/// <summary>
/// Public sheets always join group 0; Compute recomputes the groups anyway.
/// </summary>
public bool AddSheet(NEST_SHEET nItem)
{return AddSheet(nItem,0);}

/// <summary>
/// Sheets are capped at 100; an exception while adding returns false.
/// </summary>
internal bool AddSheet(NEST_SHEET nItem,short nGroup)
{
	  if(_data.listSheet==null)
			_data.listSheet=new ListaSheet();

  	  if(_data.listSheet==null)
			return false;

 	  if(_data.listSheet.Count==100)
			return false;

	  try{
		_data.listSheet.Add(new SingleSheet(nItem,nGroup));
		return true;
	  }catch{return false;}
}


public bool GetIdxSheet(int index,ref NEST_SHEET nItem)
{
	  if(_data.listSheet==null || index<0 || index>= _data.listSheet.Count)
				return false;


		nItem.Initialize(_data.listSheet[index].nItem);
		return true;
}

public bool GetIdxSheet(int index,ref NEST_SHEET nItem,ref short nGroup)
{return _data.GetIdxSheet(index,ref nItem,ref nGroup);}

public bool GetSheet(int nID_Sheet,ref NEST_SHEET nItem){
	   short nGroup=0;
	   return GetSheet(nID_Sheet,ref nItem,ref nGroup);
}

/// <summary>
/// Linear search by nID; also returns the sheet's current group, which is only meaningful after
/// Compute has grouped the sheets.
/// </summary>
public bool GetSheet(int nID_Sheet,ref NEST_SHEET nItem,ref short nGroup)
{
			if(_data.listSheet==null || _data.listSheet.Count==0 || nID_Sheet<=0) return false;

			foreach(SingleSheet sht in _data.listSheet){
					if(sht.nItem.nID==nID_Sheet){
					    nItem.Initialize(sht.nItem);
						nGroup=sht.nGroup;
						return true;
					}
			}
			return false;
}


/// <summary>
/// Checks in order: an existing nest when bNested, licence, NEST_TSHAPE mode, a shape project, and
/// non-empty sheet and row lists. With bNested it also needs a live ThreadShape and
/// m_CadShape.Retry(string.Empty,true) returning 0 followed by m_CadShape.IsNested. That Retry call
/// runs on every such check.
/// </summary>
public bool CanRetryShape(bool bNested)
{
   if(bNested && !IsNested)return false;

   if(!IsLicenseKey)return false;

   if(ShapeNesting!=TYPE_NEST.NEST_TSHAPE)return false;

   if(!_data.mProjectTrueShape)
	 return false;

   if(_data.listSheet.Count==0 || _data.listRect.Count==0)
	 return false;

   
   if(bNested){
	   if(_data.thrShape==null || _data.m_CadShape==null
		   || _data.m_CadShape.Retry(string.Empty,true)!=0 || !_data.m_CadShape.IsNested)
		  return false;
   }

	 return true;
}


#region NESTING

/// <summary>
/// A full run: dropping sbsStore and sbsPallet makes the condition in the main overload discard any
/// step-by-step state.
/// </summary>
public CadMulti.TYPE_ERROR_NEST Compute(){
	_data.sbsStore=null;
	_data.sbsPallet=string.Empty;

	return Compute(0,-1,-1,false);
}




/// <summary>
/// numSheet, numStep and numGroup drive step-by-step recomputation of one group. _data.sbsStore
/// keeps one string per group of sheet/count entries, separated by uSTRx(1) and uSTRx(2). Each
/// worker receives its group's string as the constraint for its solution.
/// </summary>
public CadMulti.TYPE_ERROR_NEST Compute(int numSheet,int numStep,short numGroup,bool bOnlyComputeGroups)
{
			short nGr=numGroup;
			int nBox=0;
			int jBox=0;
			bool bStartFirstThread=false;
			bool m_IsMultiIteration=true;
			bool m_IsMultiNesting=true;
			bool m_IsNestOk=true;
			bool bRectPallets=false;
			short m_numMaxSheetType=0;
			int m_numFree;
			int m_numEnqueue;
			int m_nProcessor;
			int m_StepIndex;
			int m_TimeCompute;

            int m_SheetGroup=0;
  
            _data.mProjectSquare=false;
            _data.mProjectTrueShape=false;

            if(_data.IsRowTip(TYPE_ROW_NEST.RCT_PRG,-1, true) || //Pr
               _data.IsRowTip(TYPE_ROW_NEST.RCT_RCT,-1, true)){ //Ft
                _data.mProjectSquare=true;
            }

            if(_data.IsRowTip(TYPE_ROW_NEST.SHAPE_PRG,-1, true)  || //Sp
			   _data.IsRowTip(TYPE_ROW_NEST.SHAPE,-1, true))//Ss
               _data.mProjectTrueShape=true;


            // The stored step state is thrown away and every group recomputed when any of these
            // hold: no previous pallets, a true-shape run, no groups, ExplodeSheetRepetition off,
            // a missing or wrongly sized store, a negative numSheet, or a reset request for an
            // invalid group.
            if(_data.listNestPallet==null || _data.listNestPallet.Count==0
				|| (_data.mProjectTrueShape && ShapeNesting==TYPE_NEST.NEST_TSHAPE)
			    || 
				(_data.numGroups<=0 || !ExplodeSheetRepetition
					|| _data.sbsStore==null
					|| _data.sbsStore.GetLength(0)!=_data.numGroups
					|| numSheet<0
					||
					(
					 	numSheet==0 && numStep<0 &&
						(nGr<0 || (_data.sbsStore.GetLength(0)<=nGr))
					)
				)
			 )
              {
					_data.sbsStore =null;
					_data.sbsPallet=string.Empty;
					_data.numGroups=0;
                    nGr=-1;
			  }else //ExplodeSheetRepetition
			  {
					// Stored grouping is still valid, so a groups-only request has nothing to do.
					if(bOnlyComputeGroups)
							return CadMulti.TYPE_ERROR_NEST.ERR_NONE;

					// Reset of one valid group: its constraint string is emptied and only that
					// group is recomputed.
					if(numSheet==0 && numStep<0){
							_data.sbsStore[nGr]="";
					  }else
						if(numSheet==0){
							nGr=-1;
						 }else
						 if(numSheet>0){
							// An invalid group index with numSheet>0 falls back to a full
							// recomputation.
							if(nGr<0 || (_data.sbsStore.GetLength(0)<=nGr)){
								_data.sbsStore=null;
								_data.sbsPallet=string.Empty;
								_data.numGroups=0;
                                nGr=-1;
							}else{ //Start Related Result
								_data.sbsPallet=_data.sbsStore[nGr];
								// Splits the group's stored string on ';' into entries of the form
								// sheet id, separator, count.
								string[] arrBox=!string.IsNullOrEmpty(_data.sbsPallet) ? _data.sbsPallet.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries) : null;
								_data.sbsPallet=string.Empty;

								if(arrBox!=null && arrBox.Length>0){
									_data.sbsPallet=uSTRx(1);

									// Rebuilds the string: entries with sheet IDs above numSheet
									// are dropped and duplicates are skipped. Example: entries
									// (1,2),(2,1),(3,1) with numSheet=2 and numStep=+1 give
									// (1,2),(2,2); with numStep=0 they give just (1,2).
									foreach(string strBox in arrBox){
										if(!string.IsNullOrEmpty(strBox) && strBox.IndexOf('=')>0){
											jBox=strBox.IndexOf('=');
											nBox=CadType.CastToInt(strBox.Substring(0,jBox),0,0);
											if(nBox>0 && nBox<=numSheet){
												// numStep 0 removes numSheet's own entry, so that
												// sheet is chosen freely again.
												if(numStep==0 && nBox==numSheet)
													continue; //stay current state

												if(_data.sbsPallet.IndexOf(uSTRx(1) + nBox.ToString() + uSTRx(2))<0){
													// Reads the count after '='; a missing or unparsable
													// count becomes 0 through CastToInt's default.
													jBox=jBox<strBox.Length ? CadType.CastToInt(strBox.Substring(jBox+1),0,0) : 0;

													if(nBox==numSheet){
															// A count of 0 becomes 1; otherwise +1 or -1 by the
															// sign of numStep, never below 1. Example: count 3
															// with numStep -1 gives 2; count 1 with -1 stays 1.
															if(jBox==0) jBox=1; else jBox+=(numStep>0 ? 1 : -1);
															if(jBox<1) jBox=1;
													}

													if(jBox>0)//Add
														_data.sbsPallet+=nBox.ToString() + uSTRx(2) + jBox.ToString() + uSTRx(1);
												}
											}
										}
                                    } //Related Group
										// Only the leading separator is left, meaning no entry
										// survived, so the string is emptied.
										if(_data.sbsPallet.Length==1)
												_data.sbsPallet=string.Empty;

									}//Nested String

									// A stepped sheet missing from the rebuilt string is appended
									// with the uSTRx(3) suffix instead of a count.
									if(numStep!=0){
										if(string.IsNullOrEmpty(_data.sbsPallet)
											|| _data.sbsPallet.IndexOf(uSTRx(1) + numSheet.ToString() + uSTRx(2))<0)
										{
											if(string.IsNullOrEmpty(_data.sbsPallet))
													_data.sbsPallet=uSTRx(1);

											_data.sbsPallet+= numSheet.ToString() + uSTRx(3); //Add
										}
									}

									//Save
									_data.sbsStore[nGr]=_data.sbsPallet;

								}//Start Related Result

					  }//numSheet>0
			  }
			  // sbsPallet is reused below as each worker's input string, so it must start empty.
			  _data.sbsPallet=string.Empty;


			// Clears the previous result state before any early return, so a failed run never
			// reports an older nest as valid.
			m_IsNestComputed=false;
			LastError=CadMulti.TYPE_ERROR_NEST.ERR_NONE;
			m_strError=string.Empty;
			_data.bLevelPlace=_data.bLevelCompute;
			_data.bOutTime=false;

			// Cut and scrap lines belong to the old pallets and are dropped; ComputeCut rebuilds
			// them.
			if(_data.listNestLines!=null){_data.listNestLines.Clear(); _data.listNestLines=null;}
			if(_data.listNestScraps!=null){_data.listNestScraps.Clear();_data.listNestScraps=null;}

            // Drops the previous true-shape solution held in _data.
            _data.ClearTsSolution();

			bComputeCancel=false;
			bComputePause=false;
			// The first progress call gives the caller a chance to abort; cancel or pause at this
			// point clears the pallets and returns ERR_RESET.
			if(!bOnlyComputeGroups){
					OnProgres(1,ref bComputeCancel,ref bComputePause);
					if(bComputeCancel || bComputePause){
						if(_data.listNestPallet!=null)_data.listNestPallet.Clear();
						_data.listNestPallet=null;
                        if(_data.m_CadShape!=null)
                            _data.m_CadShape.Clear(true);
						LastError=CadMulti.TYPE_ERROR_NEST.ERR_RESET;
						return LastError;
				}
			}

			// The tool size plus the inner margin becomes dimTool. With a non-zero unit the tool
			// is divided by 25.4, the millimetres per inch. Example: qfiTool 4, qsInner 0.1, unit
			// 1 gives about 0.2575.
			_data.dimTool=(_data.unit==0 ? _data.qfiTool : _data.qfiTool/25.4) + _data.qsInner;

			// Error precedence is licence, then an empty sheet list, then an empty row list; any
			// of them clears the pallets and shape state.
			if(!IsLicenseKey)
				LastError=CadMulti.TYPE_ERROR_NEST.ERR_LICENSE;
		    else
			if(_data.listSheet.Count==0)
			  LastError=CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
          else
		  if(_data.listRect.Count==0)
			  LastError=CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;

		  if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
				if(_data.listNestPallet!=null)_data.listNestPallet.Clear();
				_data.listNestPallet=null;
				if(_data.m_CadShape!=null)
					_data.m_CadShape.Clear(true);
				return LastError;
		  }

		  // Sorting by ID first makes ComputeGroup and IsItemMatchRow see sheets in ID order.
		  _data.listSheet.Sort(new SingleSheet.OrdinaSheet(SingleSheet.OrdinaSheet.ORD_SHEET.ORD_ID));
		  m_numMaxSheetType=0;
		  

		  
		  // Without valid stored state the groups are rebuilt from scratch.
		  if(_data.numGroups<1 || _data.sbsStore==null)
		  {
			// Update Group Type
             if(_data.listNestPallet!=null)_data.listNestPallet.Clear(); _data.listNestPallet=null;
             if(_data.m_CadShape!=null)_data.m_CadShape.Clear(true);


            // The mask returned through the ref parameter is overwritten right after; the variable
            // is reused as a counter of matched rows.
            _data.numGroups=_data.listSheet.ComputeGroup(MatchType,MatchColor,MatchZeta,
																	_data.epsQuote,ref m_numMaxSheetType);

			m_numMaxSheetType=0;

			if(_data.numGroups>0){
				// Each enabled row takes the group of the first compatible sheet; rows with no
				// match keep group -1 and are not counted.
				for(jBox=0; jBox < _data.listRect.Count; jBox++)	{
						_data.listRect[jBox].nGroup=-1; 
						if(_data.listRect[jBox].nItem.bON){
							nBox=_data.listSheet.IsItemMatchRow(MatchType,MatchColor,MatchZeta,_data.epsQuote,
																			_data.listRect[jBox].nItem);
							if(nBox>=0){
								 _data.listRect[jBox].nGroup=_data.listSheet[nBox].nGroup;
								 if(_data.listRect[jBox].nItem.IsNestable(true,true))
										 ++m_numMaxSheetType;
							}
						}
				}
			} //(_data.numGroups>0)

			// No group, or no row fitting any sheet, ends the run with ERR_SHEET_MATCH.
			if(_data.numGroups==0 || m_numMaxSheetType==0 ){
				LastError=CadMulti.TYPE_ERROR_NEST.ERR_SHEET_MATCH;
				return LastError;
			}

			// Groups are now assigned and nothing further is wanted.
			if(bOnlyComputeGroups){
				return LastError;
			}

//#################################################################################
//  -> Structure
			_data.sbsStore=new string[_data.numGroups];
			for(jBox=0; jBox < _data.numGroups; jBox++)_data.sbsStore[jBox]=string.Empty;
		 
		    // -1 means every group is processed in the loop below.
		    nGr=-1; //first volta
		 //###############################################################################
		  }else
		  {//Step by Step

			   // Without a target group all pallets are dropped. Otherwise only that group's
			   // pallets are removed, and the others stay to be merged around the new ones.
			   if(nGr<0){
           				if(_data.listNestPallet!=null)_data.listNestPallet.Clear();
           				_data.listNestPallet=null;
			   }else{//Excude Group
				  nBox=_data.listNestPallet.Count;
				  _data.listNestPallet.RemoveAll(T => T.nGroup==nGr);
			   }
		  }



		// Check Reset
		if(_data.m_CadShape!=null)
           _data.m_CadShape.Clear(true);

		// Group counter for the loop; starts at the target group in step mode.
		m_SheetGroup=0;

		// With OrderSheet the sheets are sorted by group, then by higher order first, then by ID.
		// Otherwise, with several groups, by group then ID, so workers see the sheets of their
		// group in a stable order.
		if(OrderSheet && _data.listSheet.Count>1)
			_data.listSheet.Sort(new SingleSheet.OrdinaSheet(SingleSheet.OrdinaSheet.ORD_SHEET.ORD_ORD));
		else
			if(_data.numGroups>1)
				_data.listSheet.Sort(new SingleSheet.OrdinaSheet(SingleSheet.OrdinaSheet.ORD_SHEET.ORD_GRP));

		bStartFirstThread=false;
		m_IsMultiIteration=true;
		m_IsMultiNesting=true;
		m_StepIndex=1;
		LastError=CadMulti.TYPE_ERROR_NEST.ERR_NONE;
		// True when other groups' pallets remain from step mode; the merge then inserts new
		// pallets by group instead of appending.
		bRectPallets=(_data.listNestPallet!=null && _data.listNestPallet.Count>0);

		m_SheetGroup=(nGr>=0) ? nGr : 0;

        // Two slots per group, one constrained and one free worker. Example: 3 groups give 6 loop
        // passes; a single target group gives 2.
        m_numEnqueue=(nGr>=0) ? 1 : _data.numGroups;
        m_numEnqueue+=m_numEnqueue;

        // At most one worker per queue slot and per processor reported by _data, but never fewer
        // than 2.
        m_nProcessor=Math.Min(m_numEnqueue, _data.NumProcessor); 

        if(!m_IsMultiIteration)
			m_nProcessor=1;
		else
		  if(m_nProcessor<2)
				m_nProcessor=2;

		// -1 means the next pass starts a new group; a value of 0 or more holds the group whose
		// second worker still has to be launched.
		m_numFree=-1;

		// Only the first worker of each group gets this time limit; the extra workers get 0.
		m_TimeCompute=_data.m_TimeCompute;

		_timeAbs.StartTime(0);


      // The rectangle pass runs for rectangle projects and for every mode other than NEST_TSHAPE;
      // true-shape-only projects skip to the shape pass.
      if(_data.mProjectSquare || ShapeNesting!=TYPE_NEST.NEST_TSHAPE){
                    
		if(_data.IsTrace)Trace.WriteLine(
						"Project Square No Micro","Thread Nesting");

		List<ThreadMulti> listMulti=new List<ThreadMulti>();
		ThreadMulti threadMulti=null;

		// Each pass starts a worker for the current group with its stored constraint string. An
		// empty string also wants a second, unconstrained worker (third InitNesting argument
		// true). If the pool is full, that second worker is postponed through m_numFree.
		for(int nLoop=1; nLoop<=m_numEnqueue; nLoop++){
			if(m_numFree<0){

					// Loads this group's constraint into sbsPallet; an empty one marks the first
					// run of the group.
					_data.sbsPallet=_data.sbsStore!=null ? _data.sbsStore[m_SheetGroup] : string.Empty;
					bStartFirstThread=string.IsNullOrEmpty(_data.sbsPallet);
					threadMulti=new ThreadMulti(ref _data);
					if(threadMulti==null){
						LastError=CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
						m_strError="Error Memoria Nesting";
						m_IsNestOk=false;
						break;
					}

					// Arguments are multi-nesting, group, the second-worker flag, time limit,
					// level and the constraint string.
					threadMulti.InitNesting(m_IsMultiNesting,m_SheetGroup,false,m_TimeCompute,LevelNesting,_data.sbsPallet);

					// A pause that already happened makes new workers start in the time-out state.
					if(bComputePause)threadMulti.TimeOut=true;
					threadMulti.StartNesting();

					listMulti.Add(threadMulti);

					// Only an unconstrained group gets a competing second worker; a constrained
					// group runs alone.
					if(bStartFirstThread){
						// Pool full: remember the group so the next pass launches its second
						// worker.
						if(m_IsMultiNesting && listMulti.Count>=m_nProcessor)
							m_numFree=m_SheetGroup;
						else{
							threadMulti=new ThreadMulti(ref _data);
		  					if(threadMulti==null){
		  						LastError=CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
								m_strError="Error Memoria Nesting";
								m_IsNestOk=false;
		  						break;
							}
							threadMulti.InitNesting(m_IsMultiNesting,m_SheetGroup,true,0,LevelNesting,string.Empty);
							if(bComputePause)threadMulti.TimeOut=true;
							threadMulti.StartNesting();
							listMulti.Add(threadMulti);
						}
					}
					else
						bStartFirstThread=false;

			}else{
					// Deferred second worker for the group held in m_numFree; afterwards normal
					// group stepping resumes.
					threadMulti=new ThreadMulti(ref _data);
     				if(threadMulti==null){
     					LastError=CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
						m_strError="Error Memoria Nesting";
						m_IsNestOk=false;
     					break;
					}
					threadMulti.InitNesting(m_IsMultiNesting,m_SheetGroup,true,0,LevelNesting,string.Empty);
					if(bComputePause)threadMulti.TimeOut=true;
					threadMulti.StartNesting();

					listMulti.Add(threadMulti);
					m_numFree=-1;
			}

			// Waiting starts when a second worker is pending, the pool is full, or the last group
			// (or the only target group) has been launched.
			if(
				m_numFree>=0
				|| 	(listMulti.Count>=m_nProcessor)
			    || 
				((m_SheetGroup==_data.numGroups-1 || nGr>=0) && m_numFree<0)
				|| !m_IsMultiIteration
			 ){

				if(m_IsMultiIteration){
					 _timeLoc.StartTime(0);

					 // Polls until every worker is inactive. Every TimerProgres interval the
					 // handler is called, and cancel or pause are passed on to the active workers.
					 while(listMulti.Count>0 && listMulti.Count(x=> !x.IsActive)<listMulti.Count){
						 if(!bComputeCancel && !bComputePause && 
							TimerProgres>0 && _timeLoc.StopTime()>TimerProgres){
								OnProgres((int)_timeAbs.StopTime(),ref bComputeCancel,ref bComputePause);

							  _timeLoc.StartTime(0);
								if(bComputeCancel){
									LastError=CadMulti.TYPE_ERROR_NEST.ERR_RESET;
									m_IsNestOk=false;
								}
						 }

						for(nBox=0; nBox < listMulti.Count; nBox++){
								if(listMulti[nBox].IsActive){
									if(bComputeCancel)
										listMulti[nBox].TimeStop=true;
									else
										if(bComputePause)
										  listMulti[nBox].TimeOut=true; 
								}
							}
					 }
				}

				 // A cancel seen while waiting ends the launch loop without merging any result.
				 if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
					m_IsNestOk=false;
					break;
				 }

				//Check Error
				for(nBox=0; nBox < listMulti.Count; nBox++){
						// ERR_RESET or ERR_MEMORY from any worker aborts the whole compute;
						// workers with other errors are dropped from the comparison.
						threadMulti=listMulti[nBox];
						CadMulti.TYPE_ERROR_NEST msgz=threadMulti.LastError;
						if(msgz==CadMulti.TYPE_ERROR_NEST.ERR_RESET || msgz==CadMulti.TYPE_ERROR_NEST.ERR_MEMORY){
							 LastError=msgz;
							 m_strError="Reset Nesting";
							 break;
						}
				}
				
				if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
					m_IsNestOk=false;
					break;
				}
				 

				//Compute
				listMulti.RemoveAll(delegate(ThreadMulti T){return T.LastError!=0;});


				// Merging: the first remaining worker is taken; if the next one is for the same
				// group the two results are compared and the loser is marked not computed.
				for(;;){ //Comparison Grup Sheet
					 if(listMulti.Count==0)break;
 				     threadMulti=listMulti[m_StepIndex=0];
                     nBox=threadMulti.Group;

					 // A worker whose group still waits for its second worker is not merged yet.
					 if(nBox==m_numFree){
						if(listMulti.Count==1)break;  //Wait Option Grouping 
						continue;
					 }

					   // jBox keeps the first worker's pallet count, used to copy the pallets and
					   // to average the areas.
					   jBox=threadMulti.listPallet.Count;

					   if(listMulti.Count>1 &&
							listMulti[m_StepIndex+1].Group==nBox
						){
							// Fewer sheets (counted with repetitions) wins. Example: 5 sheets
							// against 4 keeps the second worker.
							int nRepeat=threadMulti.listPallet.GetSheetItems(0,true); //Solution 1
							int nCurr=listMulti[m_StepIndex+1].listPallet.GetSheetItems(0,true); //Solution 2
							// Equal sheet counts for a single-rectangle job compare placed items
							// instead, with the variables swapped so that more items wins.
							if(nCurr==nRepeat && threadMulti.bSingleRect){
								nCurr=threadMulti.listPallet.GetRowItems(0,true);
								nRepeat=listMulti[m_StepIndex+1].listPallet.GetRowItems(0,true);
							}

							if(nCurr!=nRepeat){
								 if(nCurr<nRepeat){
									threadMulti.IsComputed=false; threadMulti=listMulti[m_StepIndex=1];
								 }else
									listMulti[m_StepIndex+1].IsComputed=false;
							}else{

								// Equal counts: compare sums over all pallets. _area sums
								// areaSheet minus areaPerc, _utilized sums areaPerc, and _avgArea
								// sums the bounding box qXmax*qYmax less that same term.
								double _area1,_area2,_utilized1,_utilized2,_avgArea1,_avgArea2;
								_area1=_area2=_utilized1=_utilized2=_avgArea1=_avgArea2=0;
								nRepeat=nCurr=0;
								// Tolerance is the mean of both workers' EpsArea and scales all
								// thresholds below.
								double qQuote=(threadMulti.EpsArea+listMulti[m_StepIndex+1].EpsArea)*0.5d;
								int nChoice=-1;
								#region Comparison

								foreach (SinglePallet box in threadMulti.listPallet) {
									_area1+=(box.areaSheet-box.areaPerc);
									_utilized1+=box.areaPerc;
									_avgArea1+=(box.qXmax*box.qYmax-(box.areaSheet-box.areaPerc));
									nRepeat+=box.listBox.Count;
								}

								foreach (SinglePallet box in listMulti[m_StepIndex+1].listPallet){
									_area2+=(box.areaSheet-box.areaPerc);
									_utilized2+=box.areaPerc;
									_avgArea2+=(box.qXmax*box.qYmax-(box.areaSheet-box.areaPerc));
									nCurr+=box.listBox.Count;
								}
									_avgArea1/=jBox;
									_avgArea2/=jBox;

								// A difference of at least a quarter of the tolerance decides: the
								// larger _area sum wins (nChoice 0 keeps the first worker).
								if(Math.Abs(_area1-_area2)>=qQuote*0.25d ){
										nChoice=_area1>_area2 ? 0 : 1;
								}else{
										// Otherwise, a difference above the tolerance in the
										// bounding-box term favours the smaller one.
										if(Math.Abs(_avgArea1-_avgArea2)>qQuote){ //Spazio Area Scarti
										nChoice=_avgArea1<_avgArea2 ? 0 : 1;
								}}

								// Still undecided: if there are at least two pallets and neither
								// last pallet is repeated, the last pallets are compared.
								if(nChoice<0){ //Check Last
									bool bDecided=false;
									if(jBox>1
										&& threadMulti.listPallet.Last().nRepetition<=1
										&& listMulti[m_StepIndex+1].listPallet.Last().nRepetition<=1
										){
										 // Provisional choice: the second worker when their total
										 // box counts are equal, else the first.
										 nChoice=(nRepeat==nCurr) ? 1 : 0;

										// For each last pallet: waste, extent along the placement
										// direction (qXmax for direction 0), area outside its
										// bounding box, and box count.
										var _pB0=threadMulti.listPallet.Last();
										_area1=_pB0.areaSheet - _pB0.areaPerc; _avgArea1=_data.nDirection==0 ? _pB0.qXmax : _pB0.qYmax;
										_utilized1=_pB0.areaSheet - _pB0.qXmax*_pB0.qYmax; nRepeat=_pB0.listBox.Count;

										var _pB1=listMulti[m_StepIndex+1].listPallet.Last();
										_area2=_pB1.areaSheet - _pB1.areaPerc; _avgArea2=_data.nDirection==0 ? _pB1.qXmax : _pB1.qYmax;
										_utilized2=_pB1.areaSheet - _pB1.qXmax*_pB1.qYmax; nCurr=_pB1.listBox.Count;

										// Both last pallets leave at least twice the tolerance
										// outside their boxes and the extents differ by at least
										// sqrt(tolerance): the shorter extent wins.
										if(_utilized1>=2*qQuote && _utilized2>=2*qQuote && Math.Abs(_avgArea1-_avgArea2)>=Math.Sqrt(qQuote)){
											  nChoice=_avgArea1<_avgArea2 ? 0 : 1;
											  bDecided=true;
										}else
											if(Math.Abs(_area1-_area2)<qQuote*0.25d && nChoice>0 && nRepeat!=nCurr){
												  nChoice=nRepeat<nCurr ? 1 : 0;
												  bDecided=true;
											}

										if(!bDecided)
											nChoice=-1;
									} //Last

									// Final fallback: the worker lower in both _utilized and
									// _avgArea wins; a split verdict goes by the first worker's
									// bComputeMinimal.
									if(!bDecided){
										if(_utilized1<_utilized2 && _avgArea1<_avgArea2)
											nChoice=0;
										else
										if(_utilized1>_utilized2 && _avgArea1>_avgArea2)
											nChoice=1;
										else
											nChoice=threadMulti.bComputeMinimal ? 0 : 1;
									}
								}
								#endregion Comparison

								// The loser is flagged not computed and is removed by the
								// RemoveAll after the copy.
								if(nChoice==0){
										listMulti[m_StepIndex+1].IsComputed=false;
								}else{
										threadMulti.IsComputed=false; threadMulti=listMulti[m_StepIndex=1];
								}
							}//(nCurr!=nRepeat)
							jBox=threadMulti.listPallet.Count;
						}//(listMulti[m_StepIndex+1].Group==nBox)


						 // Copies the winner's pallets into the result list.
						 SinglePallet[] toMove=new SinglePallet[jBox];
						 threadMulti.listPallet.CopyTo(toMove);
						 if(_data.listNestPallet==null)
							_data.listNestPallet=new ListaPallet(jBox);

						 // Pallets are appended when no other-group pallets exist, the list is
						 // empty, or this is the last group. Group 0 goes to the front, and other
						 // groups go right after the last pallet of a lower group.
						 if(!bRectPallets || _data.listNestPallet.Count==0 || nBox==_data.numGroups-1)
							_data.listNestPallet.AddRange(toMove);
						 else
						 if(nBox==0)
							_data.listNestPallet.InsertRange(0,toMove);
						 else{
							jBox=_data.listNestPallet.FindLastIndex(T => T.nGroup<nBox);
							if(jBox<0)
								_data.listNestPallet.InsertRange(0,toMove);
							else
								if(jBox==_data.listNestPallet.Count-1)
									_data.listNestPallet.AddRange(toMove);
							else
								_data.listNestPallet.InsertRange(jBox+1,toMove);
						 }

						// A worker stopped by its time limit marks the whole result as out of
						// time.
						if(threadMulti.TimeOut){
							_data.bOutTime=true;
						}

						threadMulti.IsComputed=false;
						toMove=null;

					 // The loop continues only while removing flagged workers shrinks the list; no
					 // progress ends it.
					 jBox=listMulti.Count;

					 listMulti.RemoveAll(delegate(ThreadMulti T){return T.IsComputed==false;});

                     if(jBox==listMulti.Count)
                            break;

				}  //for(;;) Comparison

				if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
					m_IsNestOk=false;
					break;
				}

			}

			// Stops after the last (or only target) group once nothing is pending and no worker is
			// left.
			if((
				m_SheetGroup==_data.numGroups-1 || nGr>=0
				)
				&&
				(m_numFree<0 && listMulti.Count==0)
				)
					break;

				// The group advances only when no second worker is pending, so the deferred worker
				// reuses the same group.
				if(m_numFree<0){
					m_SheetGroup++;
				}


		} //for(nLoop)

		listMulti.Clear();
		listMulti=null;

	// Post-processing runs only on a successful run with pallets.
	if(m_IsNestOk && _data.listNestPallet!=null && _data.listNestPallet.Count>0){

	  short nIdSheet=0;

	  // Folding copies into repetitions happens only with explosion off, outside true-shape mode
	  // and for full runs.
	  if(!ExplodeSheetRepetition && _data.canShapeNesting!=TYPE_NEST.NEST_TSHAPE && nGr<0){
		  // Each copy pallet after index 0 raises its predecessor's repetition and is removed.
		  // Example: [A, A', A'', B] with A at repetition 1 gives [A×3, B].
		  while(_data.listNestPallet.Count>1 && _data.listNestPallet.FindIndex(T => T.bCopyPreview)>0){
						jBox=_data.listNestPallet.FindIndex(T => T.bCopyPreview);
						_data.listNestPallet[jBox-1].nRepetition++;
						_data.listNestPallet.RemoveAt(jBox);
		  }

		  nIdSheet=0;
		  // Numbers pallets 1, 2, … within each run of equal sheet IDs. Example: sheet IDs [2,2,5]
		  // give item numbers 1, 2, 1.
		  for(jBox=0; jBox < _data.listNestPallet.Count; jBox++){
			if(_data.listNestPallet[jBox].nID_Sheet!=nIdSheet){
				nIdSheet=_data.listNestPallet[jBox].nID_Sheet;
				_data.listNestPallet[jBox].nItem_Sheet=nBox=1;
			}else
				_data.listNestPallet[jBox].nItem_Sheet=++nBox;
		  }
	  }


	  // Scratch values for turning solver coordinates into sheet coordinates, extents and
	  // utilization.
	  double _Length=0;
	  double _Height=0;
	  double _w=0;
	  double _h=0;
	  bool _bRotation=false;
	  double _utilized=0d;
	  double _xMaxUsed=0;
	  double _yMaxUsed=0;
	  double _add_qXL=0d;
	  double _add_qYT=0d;
	  double _posX=0;
	  double _posY=0;
	  SingleRow nestRow=null;
	  SingleSheet nestSheet=null;

	  for(jBox=0; jBox < _data.listNestPallet.Count; jBox++)	{
		// In step mode only the recomputed group is repositioned; the other groups already hold
		// sheet coordinates.
		if(nGr<0 || _data.listNestPallet[jBox].nGroup==nGr){

				// Orders the pallet's boxes before positions are rewritten.
				_data.PaletteSort(jBox,true);

				nIdSheet=_data.listNestPallet[jBox].nID_Sheet;
				_data.listNestPallet[jBox].qXmax=0;
				_data.listNestPallet[jBox].qYmax=0;

				// Net length and height exclude the outer margins; the gross area goes to
				// areaSheet and the net area to areaSheetNet.
				nestSheet=_data.listSheet.GetItem(nIdSheet);
				_Length=nestSheet.nItem.L - _data.qsL - _data.qsR;
				_Height=nestSheet.nItem.H - _data.qsB - _data.qsT;
				_data.listNestPallet[jBox].areaSheet=nestSheet.nItem.L * nestSheet.nItem.H;
				_data.listNestPallet[jBox].areaSheetNet=_Length*_Height;

				// _utilized accumulates each box's area including extra bounds; _xMaxUsed and
				// _yMaxUsed track extents in solver coordinates.
				_utilized=0;
				_xMaxUsed=_yMaxUsed=0;

				for(nBox=0; nBox < _data.listNestPallet[jBox].listBox.Count; nBox++)
				{
					  _posX=_data.listNestPallet[jBox].listBox[nBox].nItem.qX;
					  _posY=_data.listNestPallet[jBox].listBox[nBox].nItem.qY;
					  _bRotation=_data.listNestPallet[jBox].listBox[nBox].nItem.rotation;

					  // The box's row supplies its size; a box whose ID has no row would make
					  // GetItem return null here.
					  nestRow=_data.listRect.GetItem(_data.listNestPallet[jBox].listBox[nBox].nItem.nID);
					  _w=nestRow.nItem.L;
					  _h=nestRow.nItem.H;

					  // Shape rows with a usable bounding rectangle use it instead of L and H.
					  // fiTecno is added to both sides unless OverrunPolygon is set, in which case
					  // half of it is added to the extra bounds instead.
					  bool _trueShape=false;
					  if(nestRow.nItem.rowTipo==TYPE_ROW_NEST.SHAPE_PRG || nestRow.nItem.rowTipo==TYPE_ROW_NEST.SHAPE){
						if(nestRow.nItem.rctMaster.DIMX>_data.epsQuote &&
							nestRow.nItem.rctMaster.DIMY>_data.epsQuote){
										_w=nestRow.nItem.rctMaster.DIMX; 
										_h=nestRow.nItem.rctMaster.DIMY;
										if(!OverrunPolygon){
											_w+=nestRow.nItem.fiTecno;
											_h+=nestRow.nItem.fiTecno;
										}else
											_trueShape=true;
						}
					  }

					  // A rotated box swaps width and height before any extent is taken.
					  if(_bRotation)
								ClassUtily.Swap(ref _w,ref _h);

					  // Extra bounds count only for non-RCT_RCT rows whose total exceeds twice
					  // epsQuote; the side chosen depends on corner and rotation.
					  _add_qXL=_add_qYT=0d;
					  if(nestRow.nItem.rowTipo!=TYPE_ROW_NEST.RCT_RCT && 
						nestRow.nItem.ExtraBound>_data.epsQuote*2){

						_add_qXL=nestRow.nItem.ExtraBound_R(_data.nCorner,_bRotation);
						_add_qYT=nestRow.nItem.ExtraBound_T(_data.nCorner,_bRotation);
					  }

						 if(_trueShape){
								_add_qXL+=nestRow.nItem.fiTecno*0.5d;
								_add_qYT+=nestRow.nItem.fiTecno*0.5d;
						 }


					  // First pass: the extents in solver coordinates, used only for areaPercMax.
					  _posX+=_add_qXL + _w;
					  _posY+=_add_qYT + _h;

					  if(nBox==0 ||_xMaxUsed<_posX)
						_xMaxUsed=_posX;
					  if(nBox==0 ||_yMaxUsed<_posY)
						  _yMaxUsed=_posY;

					  // Positions are re-read because _posX and _posY were just overwritten with
					  // extents.
					  _posX=_data.listNestPallet[jBox].listBox[nBox].nItem.qX;
					  _posY=_data.listNestPallet[jBox].listBox[nBox].nItem.qY;

                    // Mirrors inside the net area for the chosen corner. Example: corner 2, net
                    // length 1000, qX 100, width 200 gives X 700 before the left margin is added.
                    if(_data.nCorner>0){
						if(_data.nCorner==1 || _data.nCorner==3){
							_posY=_Height - _posY - _h;
						}
						if(_data.nCorner==2 || _data.nCorner==3){
							_posX=_Length - _posX - _w;
						}
					}
					   // Shifts into full-sheet coordinates by the left and bottom margins.
					   _posX+=_data.qsL;
					   _posY+=_data.qsB;

					  _data.listNestPallet[jBox].listBox[nBox].nItem.qX=_posX;
					  _data.listNestPallet[jBox].listBox[nBox].nItem.qY=_posY;

					  // The far edge of the box plus the extra bound on the side away from the
					  // corner becomes qXmax or qYmax.
					  _posX+=_w;
					  _posY+=_h;

					  if(_data.nCorner==0 || _data.nCorner==1)
						  _posX+=_add_qXL;
					  if(_data.nCorner==0 || _data.nCorner==2)
						  _posY+=_add_qYT;


					  if(nBox==0 || _data.listNestPallet[jBox].qXmax<_posX)
						  _data.listNestPallet[jBox].qXmax=_posX;
					  if(nBox==0 || _data.listNestPallet[jBox].qYmax<_posY)
						  _data.listNestPallet[jBox].qYmax=_posY;


					  // The box area counted includes the extra bounds, so areaPerc can exceed the
					  // bare part area.
					  _w+=_add_qXL;
					  _h+=_add_qYT;
					  _utilized+=(_w*_h);
				}//for nBox

				// areaPerc is 100*used/net, capped at 100. Example: net 2000×1000 with 1,200,000
				// used gives 60.
				_Length*=_Height;
				_data.listNestPallet[jBox].areaPerc=100*_utilized/_Length;
				if(_data.listNestPallet[jBox].areaPerc>100)
						_data.listNestPallet[jBox].areaPerc=100;

				// areaPercMax relates the same used area to the first-pass bounding box, capped at
				// 100.
				_xMaxUsed*=_yMaxUsed;

				_data.listNestPallet[jBox].areaPercMax=100*_utilized/_xMaxUsed;
				if(_data.listNestPallet[jBox].areaPercMax>100)
						_data.listNestPallet[jBox].areaPercMax=100;

                //Store Project Square Results
                _data.listNestPallet[jBox].areaPercSquare=_data.listNestPallet[jBox].areaPerc;
                // Saves the rectangle-only values; PulisciTrueShape restores them before a shape
                // retry.
                _data.listNestPallet[jBox].qXmaxSquare=_data.listNestPallet[jBox].qXmax;
                _data.listNestPallet[jBox].qYmaxSquare=_data.listNestPallet[jBox].qYmax;
                _data.listNestPallet[jBox].areaPercMaxSquare=_data.listNestPallet[jBox].areaPercMax;
		}
	  }
		// Marks the result valid and stamps it with the caller's counter.
		m_IsNestComputed=true;
        UpdateNested=_data.numUpdate;

	}else{//Skip Control Result
		// No pallets and no error means ERR_SHEET_MATCH, unless a true-shape pass can still
		// deliver pallets.
		if(LastError==CadMulti.TYPE_ERROR_NEST.ERR_NONE)
             if(!_data.mProjectTrueShape || ShapeNesting!=TYPE_NEST.NEST_TSHAPE)
			  LastError=CadMulti.TYPE_ERROR_NEST.ERR_SHEET_MATCH;
	  }
    }

    _timeAbs.StopTime();

    // A failed rectangle pass returns here unless the shape pass is still pending, resetting sheet
    // order and clearing all results first.
    if(!m_IsNestComputed){
         if(_data.mProjectSquare || ShapeNesting!=TYPE_NEST.NEST_TSHAPE){
        if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
			  _data.listSheet.Sort(new SingleSheet.OrdinaSheet(SingleSheet.OrdinaSheet.ORD_SHEET.ORD_ID));
			  if(_data.listNestPallet!=null){_data.listNestPallet.Clear(); _data.listNestPallet=null;}
              if(_data.m_CadShape!=null)_data.m_CadShape.Clear(true);
			  _data.listNestLines=null; _data.listNestScraps=null;

			  return LastError;
        }
       }
	}

//###################################################
 // SHAPE


if(_data.mProjectTrueShape && ShapeNesting==TYPE_NEST.NEST_TSHAPE){
            // Shape pass; its success also counts as a computed nest even when no rectangle pass
            // ran.
            LastError=ComputeTrueShape();
            if(LastError==CadMulti.TYPE_ERROR_NEST.ERR_NONE){
				m_IsNestComputed=true;  
                UpdateNested=_data.numUpdate;
            }
}else
if(_data.m_CadShape!=null)
    _data.m_CadShape.Clear(true);


          _timeAbs.StopTime();

			// Sheets always end in ID order, whatever order the workers used.
			_data.listSheet.Sort(new SingleSheet.OrdinaSheet(SingleSheet.OrdinaSheet.ORD_SHEET.ORD_ID));
			if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
				m_IsNestComputed=false;
				if(_data.listNestPallet!=null){_data.listNestPallet.Clear(); _data.listNestPallet=null;}
                if(_data.m_CadShape!=null)_data.m_CadShape.Clear(true);
				_data.listNestLines=null; _data.listNestScraps=null;
			}else
				// Time Breake
				if(_data.bOutTime){
					// An out-of-time result marks every pallet as a single, non-stepped solution.
					for(jBox=0; jBox < _data.listNestPallet.Count; jBox++)	{
						_data.listNestPallet[jBox].bStepSolution=false;
						_data.listNestPallet[jBox].nSheetSolution=1;
					}
				}

			// Utilization is only recomputed for a valid result, so a failed run leaves
			// areaPercent untouched.
			if(m_IsNestComputed)
				_data.listNestPallet.ComputeUtilization();

	return LastError;
}
#endregion NESTING



#region RetryShape

/// <summary>
/// Reruns the true-shape worker on the current nest. The current pallets are copied first and
/// restored when the rerun fails or finds nothing.
/// </summary>
public bool RetryShape(){

		if(!CanRetryShape(true))return false;

		if(_data.thrShape==null)return false;

		// Flags are reset so the poll loop below starts clean.
		bComputeCancel=false;
		bComputePause=false;

		// Deep copies, boxes included, so the restore does not share objects with the list that
		// PulisciTrueShape edits.
		int _cntPallet=_data.listNestPallet.Count;
		SinglePallet[] _bufCopyPallet=new SinglePallet[_cntPallet];

		for(int i=0; i <_cntPallet; i++)
			   _bufCopyPallet[i]=new SinglePallet(_data.listNestPallet[i],-1,-1,true);

		// Removes shape-only pallets and strips shape boxes from mixed ones, restoring their
		// rectangle values.
		PulisciTrueShape();

		bool bStartFirstThread=true;
		// The group is read before the rerun; the merge below uses it.
		short shGroup=_data.thrShape.Group;


		_data.thrShape.InitForRetry(bStartFirstThread,_data.m_TimeCompute);
		_data.thrShape.StartThread();

        _timeAbs.StartTime(0);
        _timeLoc.StartTime(0);
	 // Polls until the worker is inactive, calling the progress handler every TimerProgres
	 // interval and passing cancel or pause on to the worker.
	 for(;;){ //Start

		if(!_data.thrShape.IsActive)break;

		if(bComputeCancel)continue;
		if(bComputePause)continue;


        if(TimerProgres>0 && _timeLoc.StopTime()>TimerProgres){
			OnProgres((int)_timeAbs.StopTime(),ref bComputeCancel,ref bComputePause);

			_timeLoc.StartTime(0);

				if(bComputeCancel)
					_data.thrShape.TimeStop=true; 
				else
					if(bComputePause)
						_data.thrShape.TimeOut=true;
		}
	 } //for(;;) //Start



		bool bRetVal=true;
		CadMulti.TYPE_ERROR_NEST dcL=_data.thrShape.LastError;
		_cntPallet=_data.thrShape.listPallet!=null ? _data.thrShape.listPallet.Count : 0;

	  // On failure the worker is dropped, so later CanRetryShape(true) calls return false, and the
	  // saved pallets come back.
	  if(dcL!=CadMulti.TYPE_ERROR_NEST.ERR_NONE || _cntPallet==0){
		m_strError=_data.thrShape.m_strError;
		if(dcL==CadMulti.TYPE_ERROR_NEST.ERR_NONE)dcL=CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
		_data.thrShape=null;

		_data.listNestPallet=new ListaPallet(_cntPallet);
		_data.listNestPallet.AddRange(_bufCopyPallet);
		bRetVal=false;

	  }else{
			_bufCopyPallet=new SinglePallet[_cntPallet];
			_data.thrShape.listPallet.CopyTo(_bufCopyPallet);

			// A shape-only project or an empty list takes the new pallets as they are; otherwise
			// they are merged into the rectangle pallets.
			if(!_data.mProjectSquare || _data.listNestPallet==null || _data.listNestPallet.Count==0){ //Solo Shape
				_data.listNestPallet=new ListaPallet(_cntPallet);
				_data.listNestPallet.AddRange(_bufCopyPallet);
			}else
				SistemaTrueShape(ref _bufCopyPallet,shGroup);
		}

	// Reorders and recomputes utilization in both the success and the restore case.
	_data.PaletteSort(-1,false);
	_data.listNestPallet.ComputeUtilization();

	_bufCopyPallet=null;
	_timeAbs.StopTime();

	return bRetVal;
}



/// <summary>
/// With bApply false, only reports IsSolutionShape(nMode). With bApply true, a mode of -1 or
/// positive needs an existing solution, while 0 and values below -1 need none. Example: nMode 2
/// with no solution returns false without touching the nest.
/// </summary>
public bool RetryShape(short nMode,bool bApply){

		if(!CanRetryShape(false))return false;

		if(_data.thrShape==null)return false;
		if(!IsNested || _data.m_CadShape==null || !_data.m_CadShape.IsNested)return false;

		// Queried before any change, so the query-only call has no side effects beyond
		// CanRetryShape.
		bool _omsg=_data.thrShape.IsSolutionShape(nMode);

		if(!bApply)return _omsg;

		if(nMode!=0 && nMode>=-1 && !_omsg)return false;
		if(nMode<-1 && _omsg)return false;
		if(nMode==0 && _omsg)return false;

		// Same snapshot and restore as RetryShape(), but the worker is kept on failure here.
		int _cntPallet=_data.listNestPallet.Count;
		SinglePallet[] _bufCopyPallet=new SinglePallet[_cntPallet];

		for(int i=0; i <_cntPallet; i++)
			   _bufCopyPallet[i]=new SinglePallet(_data.listNestPallet[i],-1,-1,true);

		PulisciTrueShape();

		// Several groups ask the worker for all groups (-1); a single group is 0.
		short shGroup=(short)(_data.numGroups>1 ? -1 : 0);
 

		// The result is read right after StartThread, with no polling loop like the one in
		// RetryShape().
		_data.thrShape.InitForRecover(shGroup,nMode);
		_data.thrShape.StartThread();


		bool bRetVal=true;
		CadMulti.TYPE_ERROR_NEST dcL=_data.thrShape.LastError;
		_cntPallet=_data.thrShape.listPallet!=null ? _data.thrShape.listPallet.Count : 0;

	  if(dcL!=CadMulti.TYPE_ERROR_NEST.ERR_NONE || _cntPallet==0){
		m_strError=_data.thrShape.m_strError;
		if(dcL==CadMulti.TYPE_ERROR_NEST.ERR_NONE)dcL=CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;

		_data.listNestPallet=new ListaPallet(_cntPallet);
		_data.listNestPallet.AddRange(_bufCopyPallet);
		bRetVal=false;

	  }else{
			_bufCopyPallet=new SinglePallet[_cntPallet];
			_data.thrShape.listPallet.CopyTo(_bufCopyPallet);

			if(!_data.mProjectSquare || _data.listNestPallet==null || _data.listNestPallet.Count==0){ //Solo Shape
				_data.listNestPallet=new ListaPallet(_cntPallet);
				_data.listNestPallet.AddRange(_bufCopyPallet);
			}else
				SistemaTrueShape(ref _bufCopyPallet,shGroup);
	  }

		_bufCopyPallet=null;

		_data.PaletteSort(-1,false);
		_data.listNestPallet.ComputeUtilization();
		
		return bRetVal;
}


/// <summary>
/// Returns 10 when there is no shape worker. Otherwise it returns the worker's SolutionInfo code,
/// zeroing the counts when a retry is not currently possible.
/// </summary>
public int RetryShapeInfo(ref int numSolution,ref int idActSolution)
{
	 numSolution=0; idActSolution=-1;

	 if(_data.thrShape==null)
		return 10;

	int vmsg=_data.thrShape.SolutionInfo(ref numSolution,ref idActSolution);

	if(numSolution==0)
		return vmsg;

	if(!CanRetryShape(false) || !IsNested || _data.m_CadShape==null || !_data.m_CadShape.IsNested){
		numSolution=0;
		idActSolution=-1;
	}

	return vmsg;
}


#endregion RetryShape

/// <summary>
/// Builds per-pallet cut outlines (listNestLines) and, optionally, scrap lines (listNestScraps). An
/// index below 0 rebuilds every pallet; 0 or more rebuilds one pallet and needs bCutOptimize. The
/// nest must be computed.
/// </summary>
public bool ComputeCut(int index,bool bCutOptimize,bool bCutScrap,bool bExcludeSmall)
{
      if(_data.listNestPallet==null || !m_IsNestComputed)
            return false;

	  if(index>=0){
		if(index>=_data.listNestPallet.Count || !bCutOptimize)
            return false;
	  }

      // At least one of cut lines or scrap lines must be asked for.
      if(!bCutOptimize && !bCutScrap)
            return false;

      if(!IsLicenseKey)
            return false;

        bool _noSeed=false;
        bool bFirstNoCut=false;

        SingleLine _list=null;
        CAD_LINE2D _item=new CAD_LINE2D();
        CAD_LINE2D _test=new CAD_LINE2D();

        // Full rebuild starts new lists; the scrap list exists only when scrap lines are
        // requested.
        if(index<0){
            _data.listNestLines=new ListaLinee();
            _data.listNestScraps=bCutScrap ? new ListaLinee() : null;
        }

        // Scrap limits: minimum at least 30, maximum at least three times the minimum. Example:
        // scrapMinL 20 and scrapMaxL 50 give 30 and 90.
        double _minL=(Math.Max(30d,_data.scrapMinL));
        double _maxL=(Math.Max(_data.scrapMaxL, _minL*3));
        double _minH=(Math.Max(30d,_data.scrapMinH));
        double _maxH=(Math.Max(_data.scrapMaxH, _minH*3));

        // The scrap border includes half the tool; with a non-zero unit all limits are divided by
        // 25.4.
        double _border=_data.scrapBorder + _data.qfiTool*0.5d;
        double _EpsIns=(_data.epsQuote*2d);
        if(_data.unit>0){
            _minL/=25.4; _maxL/=25.4;
            _minH/=25.4; _maxH/=25.4;
            _border/=25.4;
        }

        double _IR=0;
        double _IT=0;
        double _add_qXL=0;
        double _add_qYT=0;
        double _add_qXL1=0;
        double _xMax=0;
        double _yMax=0;
        double _lenSegment=0;
        double _hgtSegment=0;
        bool _bRotation=false;

        // Each rectangle outline is pushed outward by half the tool; shapes use a quarter of
        // fiTecno instead, and the value is restored after every box.
        double _add_qXRpromise=(_data.unit==0 ? _data.qfiTool : _data.qfiTool/25.4)*0.5d;
        double _add_qXLsave=_add_qXRpromise;
        // The tolerance handed to AddLinea is at least twice epsQuote.
        double _add_qXR=Math.Max(_add_qXRpromise,_EpsIns);


        SingleRow _sRect=null;
        SingleSheet _nestSheet=null;
        SingleLine _ListLine=null;

        for(int _nPallet=(index<0 ? 0 : index); _nPallet < _data.listNestPallet.Count; _nPallet++)
        {

            // Full rebuild: indices start at -1, and copy pallets reuse the line and scrap lists
            // of the pallet before them.
            if(index<0){
                _data.listNestPallet[_nPallet].nIdx_ListLine = -1;
                _data.listNestPallet[_nPallet].nIdx_ListScraps = -1;

                if(_data.listNestPallet[_nPallet].bCopyPreview){ 
                    _data.listNestPallet[_nPallet].nIdx_ListLine=_data.listNestPallet[_nPallet-1].nIdx_ListLine;
                    _data.listNestPallet[_nPallet].nIdx_ListScraps=_data.listNestPallet[_nPallet-1].nIdx_ListScraps;
                    continue;
                }
            }else{
                // Single-pallet mode stops on a pallet with neither list; a copy pallet steps back
                // to the pallet it copies.
                if(_data.listNestPallet[_nPallet].nIdx_ListLine<0 && _data.listNestPallet[_nPallet].nIdx_ListScraps<0)
                   break;

                if(_data.listNestPallet[_nPallet].bCopyPreview)_nPallet--;
            }

            // Scrap lines are skipped for true-shape pallets and for single-pallet rebuilds.
            bool bDrawScrap=bCutScrap;

            if(_data.listNestPallet[_nPallet].bAreTrueShape && !_noSeed)
                 bDrawScrap=false;

            if(index >= 0)
                     bDrawScrap=false;

            // A pallet with no rectangle content, or with nothing to draw, is skipped in full
            // mode; in single mode its indices are cleared and the loop ends.
            if(!_data.listNestPallet[_nPallet].bAreSquare && !_noSeed || (!bCutOptimize && !bDrawScrap)){
                  if(index<0)continue;

                  _data.listNestPallet[_nPallet].nIdx_ListLine = -1;
                  _data.listNestPallet[_nPallet].nIdx_ListScraps = -1;
 
                  
                  if(index==_nPallet)
                    break;

                  _nPallet=index;
                  _data.listNestPallet[_nPallet].nIdx_ListLine = _data.listNestPallet[_nPallet-1].nIdx_ListLine;
                  _data.listNestPallet[_nPallet].nIdx_ListScraps = _data.listNestPallet[_nPallet-1].nIdx_ListScraps;
                  break;
             }

            // The seed loop runs at most twice. The first scrap pass outlines every box; the
            // second builds cut lines without shapes, non-cut program rectangles and, optionally,
            // small parts.
            bool bFirst=false;
            bool bIsFirstItem=false;
          for(;;){// Seed Loop

            _ListLine=new SingleLine();

            for(int _nBox=0; _nBox<_data.listNestPallet[_nPallet].listBox.Count; _nBox++){

                _IR=_data.listNestPallet[_nPallet].listBox[_nBox].nItem.qX;
                _IT=_data.listNestPallet[_nPallet].listBox[_nBox].nItem.qY;
                _bRotation=_data.listNestPallet[_nPallet].listBox[_nBox].nItem.rotation;

                _sRect=_data.listRect.GetItem(_data.listNestPallet[_nPallet].listBox[_nBox].nItem.nID);

                // Cut pass: shape boxes, program rectangles without bCut and, with bExcludeSmall,
                // small rows are left out.
                if((bCutOptimize && !bDrawScrap) || bIsFirstItem){
                  if(_sRect.nItem.rowTipo==TYPE_ROW_NEST.SHAPE ||
                     _sRect.nItem.rowTipo == TYPE_ROW_NEST.SHAPE_PRG ||
                     (_sRect.nItem.rowTipo == TYPE_ROW_NEST.RCT_PRG && !_sRect.nItem.bCut))
                       continue;

                    if(bExcludeSmall){
                        if(_sRect.nItem.isSmall)
                            continue;
                    }
                }else{

                 // Scrap pass: every box is outlined, but bFirst records that some box would be
                 // excluded from cuts, which forces a second pass.
                 if(!bFirst){
                  if(
                    _sRect.nItem.rowTipo == TYPE_ROW_NEST.SHAPE ||
                     _sRect.nItem.rowTipo == TYPE_ROW_NEST.SHAPE_PRG
                     )bFirst=true;
                     else
                  if(_sRect.nItem.rowTipo == TYPE_ROW_NEST.RCT_PRG && !_sRect.nItem.bCut)
                         bFirst=true;
                     else
                  if(bExcludeSmall){
                        if(_sRect.nItem.isSmall)
                            bFirst=true;
                    }
               }
            }

            // Rectangles use their row size at the box position, swapped when rotated.
            if(_sRect.nItem.rowTipo == TYPE_ROW_NEST.RCT_PRG || _sRect.nItem.rowTipo == TYPE_ROW_NEST.RCT_RCT){
                _xMax = _sRect.nItem.L;
                _yMax = _sRect.nItem.H;
                if(_bRotation)
                    ClassUtily.Swap(ref _xMax,ref _yMax);
            }else{ //Slope WHITE

                // Shapes use their bounding box; the corner picks which bound is the origin.
                _IR=((_data.nCorner == 0 || _data.nCorner == 1) ? _data.listNestPallet[_nPallet].listBox[_nBox].nItem.qXl : 
                                                                  _data.listNestPallet[_nPallet].listBox[_nBox].nItem.qXu);
                _IT=((_data.nCorner == 0 || _data.nCorner == 2) ? _data.listNestPallet[_nPallet].listBox[_nBox].nItem.qYl : 
                                                                  _data.listNestPallet[_nPallet].listBox[_nBox].nItem.qYu);

                _xMax=Math.Abs(_data.listNestPallet[_nPallet].listBox[_nBox].nItem.qXu-_data.listNestPallet[_nPallet].listBox[_nBox].nItem.qXl);
                _yMax=Math.Abs(_data.listNestPallet[_nPallet].listBox[_nBox].nItem.qYu-_data.listNestPallet[_nPallet].listBox[_nBox].nItem.qYl);

                _add_qXRpromise=_sRect.nItem.fiTecno*0.5d;
                _add_qXRpromise*=0.5d;
            }


            // Four edges per box, with edge direction chosen per corner. AddLinea receives the
            // tolerance and the tool offset.
            if(_data.nCorner==0){
                _item.LineSet(_IR-_add_qXRpromise,_IT-_add_qXRpromise,_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise); //Vert L
                _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                _item.LineSet(_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise); //Hz H
                _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise);  // Vert R
                _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                _item.LineSet(_IR-_add_qXRpromise,_IT-_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise);  // Hz L
                _ListLine.AddLinea(_item,_EpsIns, _add_qXR);
            }else{
                if(_data.nCorner == 1){
                    _item.LineSet(_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR-_add_qXRpromise,_IT-_add_qXRpromise);  // Vert L
                    _ListLine.AddLinea(_item,_EpsIns, _add_qXR);
							
					_item.LineSet(_IR-_add_qXRpromise,_IT-_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise);  // Hz L
                    _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                    _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise);  // Vert R
                    _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                    _item.LineSet(_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise);  // Hz H
                    _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                }else{
                    if(_data.nCorner == 2){
                        _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise);  // Vert R
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

						_item.LineSet(_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise);  // Hz H
						_ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                        _item.LineSet(_IR-_add_qXRpromise,_IT-_add_qXRpromise,_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise);  // Vert L
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                        _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise,_IR-_add_qXRpromise,_IT-_add_qXRpromise);  // Hz L
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);
                    }else{
                        _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise);  // Vert R
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                        _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT-_add_qXRpromise,_IR-_add_qXRpromise,_IT-_add_qXRpromise);  // Hz L
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                        _item.LineSet(_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR-_add_qXRpromise,_IT-_add_qXRpromise);  // Vert L
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);

                        _item.LineSet(_IR+_xMax+_add_qXRpromise,_IT+_yMax+_add_qXRpromise,_IR-_add_qXRpromise,_IT+_yMax+_add_qXRpromise);  // Hz H
                        _ListLine.AddLinea(_item,_EpsIns, _add_qXR);
                    }
                }

            }

				// Restores the tool offset that the shape branch replaced.
				_add_qXRpromise=_add_qXLsave;

            }//for(i<)

            // No outline means nothing to cut; the seed loop ends. The remaining segments are then
            // reduced with the same tolerance.
            if(_ListLine.Count==0)break;

			//ReduceLine
             _ListLine.ReduceLine(_EpsIns);

             // Intersezioni
             _list=new SingleLine();
             // Chaining state: nTmpIdx is a touching, non-collinear candidate and nTmpToStart the
             // segment where the next chain starts.
             int nTmp=0;
             int nTmpIdx=-1;
             int nTmpToStart=-1;
             int _j=0;

			// Orders the segments into one path (_list). Each step looks for a segment starting at
			// the current end point, flipping segments that end there.
			if(_ListLine.Count>1)
			{
				bFirstNoCut=false;
				for(;;){ //single
						if(!bFirstNoCut){
							if(nTmpToStart<0)nTmpToStart=0;
								_item=_ListLine[nTmpToStart];
								_list.Add(_ListLine[nTmpToStart]);
								_ListLine.RemoveAt(nTmpToStart);
								if(_ListLine.Count==0)break;
						}
						bFirstNoCut=false;

					   nTmpIdx=-1;
					   nTmpToStart=-1;
					   _xMax=0;
					   _j=0;

					   while(_j < _ListLine.Count){
						  if(_item.p2.PntEQPnt(_ListLine[_j].p2,_EpsIns)){
							  _test.LineSet(_ListLine[_j].p2,_ListLine[_j].p1);
							  _ListLine[_j]=_test;
						  }
    
						  // A collinear segment in the same direction extends the current one in
						  // place. In the opposite direction it is appended only when longer;
						  // either way it is consumed and the scan restarts.
						  if(_item.p2.PntEQPnt(_ListLine[_j].p1,_EpsIns)){

							  if(Math.Abs(_item.p1.x-_ListLine[_j].p2.x)<_EpsIns){
								if((_item.p2.y-_item.p1.y)*(_ListLine[_j].p2.y-_ListLine[_j].p1.y)<0){ //diversa direzione
									if(Math.Abs(_item.p2.y-_item.p1.y)<Math.Abs(_ListLine[_j].p2.y-_ListLine[_j].p1.y)){
										  _list.Add(_ListLine[_j]);
										  _item=_ListLine[_j];
									}
								}else{ //stessa direzione
										_item.p2=_ListLine[_j].p2;//Col Max Lunghezza
										nTmpToStart=_list.Count-1;
										_list[nTmpToStart]=_item;
								}

								_ListLine.RemoveAt(_j);
								nTmpIdx=-1;
								bFirstNoCut=true;
								break;
							  }

							  if(Math.Abs(_item.p1.y-_ListLine[_j].p2.y)<_EpsIns){
									if((_item.p2.x-_item.p1.x)*(_ListLine[_j].p2.x-_ListLine[_j].p1.x)<0){ //diversa direzione
												if(Math.Abs(_item.p2.x-_item.p1.x)<Math.Abs(_ListLine[_j].p2.x-_ListLine[_j].p1.x)){
													  _list.Add(_ListLine[_j]);
													  _item=_ListLine[_j];
												}
									}else{ //stessa direzione
										_item.p2=_ListLine[_j].p2;//Col Max Lunghezza
										nTmpToStart=_list.Count-1;
										_list[nTmpToStart]=_item;
									}

									_ListLine.RemoveAt(_j);
									nTmpIdx=-1;
									bFirstNoCut=true;
									break;
							  }

							  // The first touching segment that is not collinear is remembered in
							  // case nothing collinear follows.
							  if(nTmpIdx<0)nTmpIdx=_j;

						  }

						   _j++;
					   }//while(_j < _ListLine.Count){

						// No merge: the remembered touching segment continues the path; with none,
						// the chain is broken and a new start is searched.
						if(!bFirstNoCut){
							if(nTmpIdx>=0){
							   _list.Add(_ListLine[nTmpIdx]);
							   _item=_ListLine[nTmpIdx];
							   _ListLine.RemoveAt(nTmpIdx);
							   bFirstNoCut=true;
							}

						   if(_ListLine.Count==0)break;

							if(!bFirstNoCut){
							   nTmpIdx=-1;
							   nTmpToStart=-1;
							   _xMax=0;
							   _j=0;
							   // Segments already on the path are removed; the one whose start is
							   // nearest to the current end becomes the next start.
							   for(; _j < _ListLine.Count; _j++){
										if(_list.IsLinea(_ListLine[_j],_EpsIns,0d)){
												_ListLine.RemoveAt(_j);
												_j--;
												continue;
										}

									 _lenSegment=CadGeo.GeoDistancePntToPnt(_item.p2,_ListLine[_j].p1);
									 if(nTmpToStart<0 || _lenSegment<_xMax)
									 {
										_xMax=_lenSegment;
										nTmpToStart=_j;
									 }
								}

							   if(_ListLine.Count==0)break;

								// A segment whose end point is even nearer is flipped and used
								// instead. Example: end (10,0), a start at (12,0) at distance 2
								// and an end at (10,1) at distance 1, so the latter is flipped and
								// taken.
								nTmpIdx=-1;
								for(_j=0; _j < _ListLine.Count; _j++){
									 _lenSegment=CadGeo.GeoDistancePntToPnt(_item.p2,_ListLine[_j].p2);
									 if(_lenSegment<_xMax){
										_xMax=_lenSegment;
										nTmpIdx=_j;
									 }
								}

								if(nTmpIdx>=0){
									_test.p1=_ListLine[nTmpIdx].p2;
									_test.p2=_ListLine[nTmpIdx].p1;
									_ListLine[nTmpIdx]=_test;
									nTmpToStart=nTmpIdx;
								}

							   bFirstNoCut=false;
							}

						}
				  } //single  }
			}
			_ListLine=null;


                 //Calcolo Parti Fuori DIS_S
                 if(bDrawScrap && !bIsFirstItem)
                 {
                        // Scrap lines are built in two sweeps: vertical lines across X, then
                        // horizontal lines across Y, each over windows _maxL long from the sheet
                        // edge toward the pallet extent.
                        _ListLine=new SingleLine();

                        short _idRect=_data.listNestPallet[_nPallet].nID_Sheet;
                        _nestSheet=_data.listSheet.GetItem(_idRect);
                        double _lenWidth=_nestSheet.nItem.L;
                        double _heigth=_nestSheet.nItem.H;

                        nTmpIdx=0;
                        _test.LineReset();

						bool justCheck=true;


                        // Window start and length for the X sweep; corners 2 and 3 sweep from the
                        // right edge of the used area leftward.
                        _lenSegment=(_data.nCorner == 0 || _data.nCorner == 1 ? (-_maxL) : (_data.listNestPallet[_nPallet].qXmax + _maxL));
                        _hgtSegment=(_data.nCorner == 0 || _data.nCorner == 1 ?   _maxL : (-_maxL));
                        _IR=(_data.nCorner == 0 || _data.nCorner == 1 ? 0 : (_data.listNestPallet[_nPallet].qXmax - _data.dimTool));

                        // The last window is cut short at the pallet extent less dimTool, and the
                        // loop then ends after it.
                        while(justCheck){
                            if(_data.nCorner == 0 || _data.nCorner == 1){
                                if(_IR + _hgtSegment > _data.listNestPallet[_nPallet].qXmax - _data.dimTool){
                                    _hgtSegment=_data.listNestPallet[_nPallet].qXmax - _data.dimTool - _IR;
                                    justCheck=false;
                                }
                            }else{
                                if(_data.nCorner>1 && _IR + _hgtSegment <=_data.dimTool){
                                    _hgtSegment=_data.dimTool - _IR;
                                    justCheck=false;
                                }
                            }

                            nTmp=-1;
                            _IT=0;

                            // Among horizontal path segments overlapping the window, the one
                            // reaching furthest along the sweep is chosen. On ties, corners 0 and
                            // 2 take the higher one and corners 1 and 3 the lower one.
                            for(_j=0; _j< _list.Count; _j++){

									//Eclude Obliq
									if(Math.Abs(_list[_j].p1.y-_list[_j].p2.y)>=_EpsIns)
													continue;

									if(_data.nCorner == 0 || _data.nCorner == 1){
										if(_list[_j].p1.x< _IR && _list[_j].p2.x< _IR)
												continue;
										
										if(_list[_j].p1.x> _IR + _hgtSegment && _list[_j].p2.x> _IR + _hgtSegment)
												continue; //Line Outter

									}else{
										if(_list[_j].p1.x> _IR && _list[_j].p2.x> _IR)
												continue;
										
										if(_list[_j].p1.x< _IR + _hgtSegment && _list[_j].p2.x< _IR + _hgtSegment)
												continue; //Line Outter

									}


                                    if(nTmp>=0){

                                        if(_data.nCorner == 0 || _data.nCorner == 1){
                                            _add_qXL=Math.Max(_list[nTmp].p1.x,_list[nTmp].p2.x);
                                            if(_add_qXL>_IR + _hgtSegment)
                                                _add_qXL=_IR + _hgtSegment;

                                            _add_qYT=Math.Max(_list[_j].p1.x,_list[_j].p2.x);
                                            if(_add_qYT>_IR + _hgtSegment)
                                                _add_qYT=_IR + _hgtSegment;

                                            if(_add_qYT<_add_qXL)continue;

                                       }else{
                                            _add_qXL=Math.Min(_list[nTmp].p1.x,_list[nTmp].p2.x);
                                            if(_add_qXL<_IR + _hgtSegment)
                                                _add_qXL=_IR + _hgtSegment;

                                            _add_qYT=Math.Min(_list[_j].p1.x,_list[_j].p2.x);
                                            if(_add_qYT<_IR + _hgtSegment)
                                                _add_qYT=_IR + _hgtSegment;

                                            if(_add_qYT>_add_qXL)continue;
                                        }


                                       if(Math.Abs(_add_qYT-_add_qXL)<_EpsIns &&
                                            (
                                              ((_data.nCorner == 0 || _data.nCorner == 2) && _list[_j].p1.y <= _IT-_EpsIns) ||
                                              ((_data.nCorner > 0 && _data.nCorner != 2) && _list[_j].p1.y >= _IT+_EpsIns)
                                              )
                                           )
                                           continue; //Inner Distance
                                    } //nTmp>=0

                                    nTmp=_j;
                                    _IT=_list[_j].p1.y;
                                } //for(_j=0; _j< _list.Count; _j++){

                                // No horizontal segment in the window: the X sweep ends.
                                if(nTmp<0)
                                    break; //No One Line for Scrap


                                // The chosen segment's far end, clipped to the window when it
                                // overshoots by more than _minL, is where the vertical line goes.
                                if(_data.nCorner == 0 || _data.nCorner == 1){
                                    _add_qXL=Math.Max(_list[nTmp].p1.x,_list[nTmp].p2.x);

                                    if(_add_qXL > _IR + _hgtSegment && Math.Abs(_add_qXL - (_IR + _hgtSegment)) > _minL)
                                        _add_qXL=_IR + _hgtSegment;

                                    // A position not beyond the last line moves the window on. A
                                    // remaining strip narrower than _minL ends the sweep.
                                    if(_lenSegment > 0 && _lenSegment >= _add_qXL - _EpsIns){
                                        _IR+=_hgtSegment;
                                        continue; // No display
                                    }else
										if(_lenWidth - _add_qXL<_minL)
											break; //No display last

                                }else{
                                    _add_qXL=Math.Min(_list[nTmp].p1.x,_list[nTmp].p2.x);

                                    if(_add_qXL < _IR + _hgtSegment && Math.Abs(_add_qXL - (_IR + _hgtSegment)) > _minL)
                                        _add_qXL=_IR + _hgtSegment;


                                    if(_lenSegment < _data.listNestPallet[_nPallet].qXmax && _lenSegment <= _add_qXL + _EpsIns){
                                        _IR+=_hgtSegment;
                                        continue; // No display
                                    }else
										if(_add_qXL<_minL)
												break; //No display
                                }

                                // Lines closer than _minL to the previous one are not drawn and
                                // end the sweep.
                                if(Math.Abs(_add_qXL -_lenSegment)<_minL)
                                    break; //No display

                                // The line starts 0.3·dimTool past the chosen segment and runs to
                                // the top or bottom edge, kept off it by the border unless
                                // bScrapCutOut.
                                _add_qYT=_data.dimTool*0.3d;
                                if(_data.nCorner == 0 || _data.nCorner == 2){
                                  _add_qXL1=_heigth;
                                  if(!_data.bScrapCutOut)
                                      _add_qXL1-=_border;
                                } else{
                                  _add_qYT=- _add_qYT;
                                  _add_qXL1=_data.bScrapCutOut ? 0 : _border;
                                }


                                _item.LineSet(_add_qXL,_list[nTmp].p1.y + _add_qYT,_add_qXL,_add_qXL1); //Start Line No Shuffle

                                _add_qYT=_item.p1.y;
                                _add_qXL1=(_data.nCorner == 0 || _data.nCorner == 2 ? _heigth : 0); //H
                                // A line shorter than _minH or longer than _maxH is rejected, and
                                // the window start moves to the segment end or by 10·tolerance.
                                if(Math.Abs(_add_qYT-_add_qXL1)<_minH || Math.Abs(_add_qYT-_add_qXL1)>_maxH){
                                   if(_data.nCorner==0 || _data.nCorner==1){
                                      if(_add_qXL>_IR + _EpsIns*10d)
                                          _IR=_add_qXL;
                                      else
                                          _IR+=_EpsIns*10d;
                                   }else{
                                      if(_add_qXL<_IR - _EpsIns*10d)
                                            _IR=_add_qXL;
                                      else
                                            _IR-=_EpsIns*10d;
                                   }
                                }else{
                                  // An accepted line is kept in _test for the overlap check of the
                                  // Y sweep, and the sweep continues from its X.
                                  _test=_item;
                                  _ListLine.Add(_item); 
                                  _IR=_lenSegment=_add_qXL;
                                  nTmpIdx++;
                                }
                         } //while(justCheck) //scrap

                        // The Y sweep runs unless the last vertical line reached the end of the
                        // pallet and the strip left beyond it is wider than _maxH.
                        justCheck=true;
                         if(_ListLine.Count>0){

                            if(_data.nCorner == 0 || _data.nCorner == 1){
                              if(_lenSegment>=_data.listNestPallet[_nPallet].qXmax-_data.dimTool){
                                _IR=_lenWidth - _lenSegment;
                                justCheck=false;
                              }
                            }else{
                              if(_data.nCorner>1 && _lenSegment<=_data.dimTool){
                                _IR=_lenSegment;
                                justCheck=false;
                              }
                            }

                            if(!justCheck){
                                justCheck=true;
                                _IR=Math.Abs(_IR);
                                if(_IR>_maxH)
                                    justCheck=false;
                            }

                         }

                         // A sheet lower than _maxL that already has vertical lines gets no
                         // horizontal ones.
                         if(justCheck && _heigth < _maxL && _ListLine.Count>0)
                            justCheck=false;

                         // Horizontal lines are inserted after the vertical ones already
                         // collected.
                         if(nTmpIdx>0)
                            nTmpIdx=_ListLine.Count;


                            // Same sweep with the axes swapped: windows along Y, vertical segments
                            // chosen, horizontal lines drawn to the left or right edge.
                            _lenSegment=(_data.nCorner == 0 || _data.nCorner == 2 ? (-_maxL) : (_data.listNestPallet[_nPallet].qYmax + _maxL));

                            _hgtSegment=(_data.nCorner == 0 || _data.nCorner == 2 ? _maxL :  (-_maxL));
                            _IT=(_data.nCorner == 0 || _data.nCorner == 2 ? 0 : (_data.listNestPallet[_nPallet].qYmax - _data.dimTool));
                            while(justCheck){
                                  if(_data.nCorner == 0 || _data.nCorner == 2){
                                         if(_IT + _hgtSegment> _data.listNestPallet[_nPallet].qYmax - _data.dimTool){ //Basta Pezzo Sotto
                                              _hgtSegment=_data.listNestPallet[_nPallet].qYmax - _data.dimTool- _IT;
                                              justCheck=false;
                                         }
                                  }else{
                                         if(_data.nCorner!=0 && _data.nCorner!=2 && _IT + _hgtSegment <=_data.dimTool){
                                              _hgtSegment=_data.dimTool- _IT;
                                              justCheck=false;
                                         }
                                  }
                            nTmp=-1;
                            _IR=0;

                            for(_j=0; _j< _list.Count; _j++){
							  //Eclude Obliq
							  if(Math.Abs(_list[_j].p1.x-_list[_j].p2.x)>=_EpsIns)
									continue;


							  if(_data.nCorner == 0 || _data.nCorner == 2){
								 if(_list[_j].p1.y< _IT && _list[_j].p2.y< _IT)
										continue;

								 if(_list[_j].p1.y> _IT + _hgtSegment && _list[_j].p2.y> _IT + _hgtSegment) //Line Outter
											continue;

							  }else{
								 if(_list[_j].p1.y> _IT && _list[_j].p2.y> _IT)
										continue;

								 if(_list[_j].p1.y< _IT + _hgtSegment && _list[_j].p2.y< _IT + _hgtSegment) //Line Outter
											continue;

							  }



                              if(nTmp>=0)
                              {
                                if(_data.nCorner == 0 || _data.nCorner == 2){
                                    _add_qXL=Math.Max(_list[nTmp].p1.y,_list[nTmp].p2.y);
                                    if(_add_qXL>_IT + _hgtSegment)
                                        _add_qXL=_IT + _hgtSegment;

                                    _add_qYT=Math.Max(_list[_j].p1.y,_list[_j].p2.y);
                                    if(_add_qYT>_IT + _hgtSegment)
                                        _add_qYT=_IT + _hgtSegment;

                                     if(_add_qYT<_add_qXL)continue;

                                }else{
                                     _add_qXL=Math.Min(_list[nTmp].p1.y,_list[nTmp].p2.y);
                                     if(_add_qXL<_IT + _hgtSegment)
                                        _add_qXL=_IT + _hgtSegment;

                                     _add_qYT=Math.Min(_list[_j].p1.y,_list[_j].p2.y);
                                     if(_add_qYT<_IT + _hgtSegment)
                                        _add_qYT=_IT + _hgtSegment;

                                     if(_add_qYT>_add_qXL)continue;
                                }
                                    
                                   		if(Math.Abs(_add_qYT-_add_qXL)<_EpsIns &&
                                            (
                                              ((_data.nCorner == 0 || _data.nCorner == 1) && _list[_j].p1.x <= _IR-_EpsIns) ||
                                              ((_data.nCorner > 0 && _data.nCorner != 1) && _list[_j].p1.x >= _IR+_EpsIns)
                                              )
                                           )
                                           continue; //Inner Distance


                              }

                             nTmp=_j;
                             _IR=_list[_j].p1.x;
                            }

                            if(nTmp<0)
                                    break; //No One Line for Scrap


                             // Clipping, skipping and end rules mirror the X sweep, with sheet
                             // height in place of width.
                             if(_data.nCorner == 0 || _data.nCorner == 2){
                                _add_qXL=Math.Max(_list[nTmp].p1.y,_list[nTmp].p2.y);
                                 if(_add_qXL > _IT + _hgtSegment && Math.Abs(_add_qXL - (_IT + _hgtSegment)) > _minL)
                                        _add_qXL=_IT + _hgtSegment;

                                 if(_lenSegment > 0 && _lenSegment >= _add_qXL - _EpsIns){
                                      _IT+=_hgtSegment;
                                      continue; // No display
                                 }else
                                 	if(_heigth - _add_qXL<_minL)
                                   break; //No display
                            }else{
                                _add_qXL=Math.Min(_list[nTmp].p1.y,_list[nTmp].p2.y);
                                if(_add_qXL < _IT + _hgtSegment && Math.Abs(_add_qXL - (_IT + _hgtSegment)) > _minL)
                                        _add_qXL=_IT + _hgtSegment;

                                if(_lenSegment < _data.listNestPallet[_nPallet].qYmax && _lenSegment <= _add_qXL + _EpsIns){
                                      _IT+=_hgtSegment;
                                      continue; // No display
                                 }else
                                 if(_add_qXL<_minL)
                                    break; //No display
                            }


                            if(Math.Abs(_add_qXL -_lenSegment) < _minL)
                                  break; //No display

                            // The line starts 0.3·dimTool past the chosen segment and runs to the
                            // right or left edge, kept off it by the border unless bScrapCutOut.
                            _add_qYT=_data.dimTool*0.3d;
                            if(_data.nCorner == 0 || _data.nCorner == 1){
                              _add_qXL1=_lenWidth;
                              if(!_data.bScrapCutOut)
                                  _add_qXL1-=_border;
                            } else {
                              _add_qYT=- _add_qYT;
                              _add_qXL1=_data.bScrapCutOut ? 0 : _border;
                            }
                            _item.LineSet(_list[nTmp].p1.x +_add_qYT,_add_qXL,_add_qXL1,_add_qXL); //Start Line No Shuffle;

							// A horizontal line crossing the last vertical line's span is trimmed
							// to start at it; if it would end before it, the sweep stops.
							if(nTmpIdx>0 && _add_qXL>=Math.Min(_test.p1.y,_test.p2.y) && _add_qXL<=Math.Max(_test.p1.y,_test.p2.y)){ //OVERLAP
								if(_data.nCorner == 0 || _data.nCorner == 1){
									  if(_item.p2.x<=_test.p1.x)
											break;
									  _item.p1.x=Math.Max(_test.p1.x,_item.p1.x); //NO DOUPLE
								}else{
									  if(_item.p2.x>=_test.p1.x)
											break;
									  _item.p1.x=Math.Min(_test.p1.x,_item.p1.x);
								}
							}

							_add_qYT=_item.p1.x;

							_add_qXL1=(_data.nCorner == 0 || _data.nCorner == 1 ? _lenWidth : 0);
							// Length rule as in the X sweep; accepted lines go after the vertical
							// lines.
							if(Math.Abs(_add_qYT-_add_qXL1)<_minH || Math.Abs(_add_qYT-_add_qXL1)>_maxH){
								if(_data.nCorner == 0 || _data.nCorner == 2){
								   if(_add_qXL>_IT + _EpsIns*10d)
									  _IT=_add_qXL;
								   else
									  _IT+=_EpsIns*10d;
								}else{
								   if(_add_qXL<_IT - _EpsIns*10d)
									  _IT=_add_qXL;
								   else
									  _IT-=_EpsIns*10d;
								}
							}else
							{
							   if(nTmpIdx==0 || nTmpIdx==_ListLine.Count)
								  _ListLine.Add(_item);
							   else
								  _ListLine.Insert(nTmpIdx,_item);
							   _IT=_lenSegment=_add_qXL;
							}
                        } //while(justCheck)


                        // A full rebuild appends the scrap lines and records their index; an empty
                        // result in single mode clears the index.
                        if(_ListLine.Count>0)
						{
                           if(index<0){
                              _data.listNestPallet[_nPallet].nIdx_ListScraps=_data.listNestScraps.Count;
                              _data.listNestScraps.Add(_ListLine);
                           }else{
                              nTmp=_data.listNestPallet[_nPallet].nIdx_ListScraps;
                              _data.listNestScraps.RemoveAt(nTmp);
                              _data.listNestScraps.Insert(nTmp,_ListLine);
                           }
                        }else
                            if(index>=0)_data.listNestPallet[_nPallet].nIdx_ListScraps=-1;
                    } //(bDrawScrap && !bIsFirstItem)

//*********************************************


                if(!bFirst && !bIsFirstItem) bIsFirstItem=true;

                // Cut lines are stored only on the pass that applied the exclusions, or on the
                // first pass when nothing needed excluding.
                if(bCutOptimize && bIsFirstItem)
				{
                       if(_list!=null && _list.Count>0){
                        if(index<0 || _data.listNestPallet[_nPallet].nIdx_ListLine<0)
						{
                            _data.listNestPallet[_nPallet].nIdx_ListLine=_data.listNestLines.Count;
                            _data.listNestLines.Add(_list);
                        }else
                        {
                          nTmp=_data.listNestPallet[_nPallet].nIdx_ListLine;
                          _data.listNestLines.RemoveAt(nTmp);
                          _data.listNestLines.Insert(nTmp,_list);
                        }
					  }
                }else
                    if(index>=0)_data.listNestPallet[_nPallet].nIdx_ListLine=-1;


                _list=null;
				
				// A second pass is needed only when both lists were requested and the first pass
				// had to include excluded boxes.
				if((bCutOptimize && bDrawScrap) && !bIsFirstItem)bIsFirstItem=true;
				else break;

			}//for(;;) // Seed... End
           
                // Single-pallet mode ends after its pallet; a copy's source is handled by moving
                // back to the requested index.
                if(index>=0){
                    if(index==_nPallet)break;
                      _nPallet=index;
                      _data.listNestPallet[_nPallet].nIdx_ListLine = _data.listNestPallet[_nPallet-1].nIdx_ListLine;
                      _data.listNestPallet[_nPallet].nIdx_ListScraps = _data.listNestPallet[_nPallet-1].nIdx_ListScraps;
                       break;
                }

        } //for(_nPallet=0; _nPallet < _data.listNestPallet.Count; _nPallet++)

        return true;
}


#region ComputeOrder

/// <summary>
/// Returns false when not nested or when the mode is already active. With bApply false, true only
/// says a change is possible; with bApply true the pallets are re-sorted in the new order.
/// </summary>
public bool ComputeOrder(TYPE_ORDER_NEST _modeSort,bool bApply)
{
	  if(!IsNested || SortPlacement==_modeSort)
            return false;

	  if(!bApply)return true;

	  SortPlacement=_modeSort;
      _data.PaletteSort(-1,false);

	  return true;
}
#endregion ComputeOrder


#region PALLET

/// <summary>
/// Value set by the last ComputeUtilization, or 0 without pallets.
/// </summary>
public double SolutionUtilization{
	get{return _data.listNestPallet!=null ? _data.listNestPallet.areaPercent : 0;}
}

public int NumPallet{
	get{return _data.listNestPallet!=null ? _data.listNestPallet.Count : 0;}
}


/// <summary>
/// Two caller-owned flags per pallet, both true for a new pallet; an index out of range returns
/// false.
/// </summary>
public bool SetPalletState(int index,bool stateExe,bool stateUsed){
  if (_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
  _data.listNestPallet[index].bState_exe = stateExe;
  _data.listNestPallet[index].bState_used = stateUsed;
  return true;
}

public bool GetPalletState(int index,ref bool stateExe,ref bool stateUsed){
  if(_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
  stateExe = _data.listNestPallet[index].bState_exe;
  stateUsed = _data.listNestPallet[index].bState_used;
  return true;
}


/// <summary>
/// A copy pallet reports its own box list; the repetition count tells how often the pallet's layout
/// is used.
/// </summary>
public bool GetPallet(int index,ref int nID_Sheet,ref int nItem_Sheet,ref double areaPercent,ref int numBox,ref bool bIsCopy,ref int nRepetition){

      if(_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
        nID_Sheet = _data.listNestPallet[index].nID_Sheet;
        nItem_Sheet= _data.listNestPallet[index].nItem_Sheet;
        areaPercent = _data.listNestPallet[index].areaPerc;
        numBox= _data.listNestPallet[index].listBox == null ? 0 : _data.listNestPallet[index].listBox.Count;
		bIsCopy=_data.listNestPallet[index].bCopyPreview;
		nRepetition=_data.listNestPallet[index].nRepetition;
return true;
}

public bool GetPallet(int index,ref int nID_Sheet,ref int nItem_Sheet,ref double areaPercent,ref int numBox,
							ref bool bIsCopy,ref int nRepetition,ref int numSolution,ref bool bStepSolution){

      if(_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
        nID_Sheet = _data.listNestPallet[index].nID_Sheet;
        nItem_Sheet= _data.listNestPallet[index].nItem_Sheet;
        areaPercent = _data.listNestPallet[index].areaPerc;
        numBox= _data.listNestPallet[index].listBox == null ? 0 : _data.listNestPallet[index].listBox.Count;
		bIsCopy=_data.listNestPallet[index].bCopyPreview;
		nRepetition=_data.listNestPallet[index].nRepetition;
		numSolution=_data.listNestPallet[index].nSheetSolution;
		bStepSolution=_data.listNestPallet[index].bStepSolution;
return true;
}


/// <summary>
/// Boxes hold positions in sheet coordinates only after Compute has run its repositioning.
/// </summary>
public bool GetPallet(int index,int idxBox,ref NEST_BOX nItem){

      if(_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
       if(_data.listNestPallet[index].listBox == null || idxBox < 0 || idxBox >= _data.listNestPallet[index].listBox.Count ) return false;

			nItem.Initialize(_data.listNestPallet[index].listBox[idxBox].nItem);

      return true;
}

/// <summary>
/// Reads through the pallet's index into listNestLines; a pallet without cut lines, or before
/// ComputeCut, returns false.
/// </summary>
public bool GetPalletCut(int index,int idxLine,ref CAD_LINE2D nItem){
		int nIndex;

		if(_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
		nIndex=_data.listNestPallet[index].nIdx_ListLine;
		if(_data.listNestLines==null || nIndex<0 || nIndex >= _data.listNestLines.Count ) return false;
		if(idxLine < 0 || idxLine >= _data.listNestLines[nIndex].Count ) return false;


		nItem.LineSet(_data.listNestLines[nIndex][idxLine].p1,_data.listNestLines[nIndex][idxLine].p2);
	  return true;
}


/// <summary>
/// Same lookup for scrap lines through nIdx_ListScraps.
/// </summary>
public bool GetPalletCutScrap(int index,int idxLine,ref CAD_LINE2D nItem){
		int nIndex;

		if(_data.listNestPallet == null || index < 0 || index >= _data.listNestPallet.Count) return false;
		nIndex=_data.listNestPallet[index].nIdx_ListScraps;
		if(_data.listNestScraps==null || nIndex<0 || nIndex >= _data.listNestScraps.Count ) return false;
		if(idxLine < 0 || idxLine >= _data.listNestScraps[nIndex].Count ) return false;


		nItem.LineSet(_data.listNestScraps[nIndex][idxLine].p1,_data.listNestScraps[nIndex][idxLine].p2);
	  return true;
}

#endregion PALLET


#region File

/// <summary>
/// Writes the result as XML. It fails and sets LastError when there are no pallets or no licence,
/// the latter only if no error was recorded before.
/// </summary>
public bool StoreResult(string pathSTORE)
{
      if(_data.listNestPallet==null || _data.listNestPallet.Count==0){
            if(LastError==CadMulti.TYPE_ERROR_NEST.ERR_NONE)
              LastError=CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
            return false;
      }

      if(!IsLicenseKey){
            if(LastError==CadMulti.TYPE_ERROR_NEST.ERR_NONE)
              LastError=CadMulti.TYPE_ERROR_NEST.ERR_LICENSE;
            return false;
      }


            if(string.IsNullOrEmpty(pathSTORE))
                  return false;


			double _Length,_Height,_utilized;
			_utilized=0;

			int _numRows,_numCuts,_numBoxes,_idxSource;
			_numRows=_numCuts=_numBoxes=_idxSource=0;
			// PALLETS is the sum of repetitions and CUTS is boxes times repetition over all
			// pallets. Example: a pallet of 4 boxes at repetition 3 adds 3 and 12.
			for(int i=0; i<_data.listNestPallet.Count; i++){
                        _numCuts+=_data.listNestPallet[i].nRepetition;
						_numBoxes=(_data.listNestPallet[i].listBox==null ? 0 :  _data.listNestPallet[i].listBox.Count);
						_numRows+=_numBoxes*_data.listNestPallet[i].nRepetition;
			}

			NEST_BOX item=new NEST_BOX();
            XmlWriter writer =null;

            try{
                  var settings=new XmlWriterSettings();
                  settings.Indent=true;

                  writer=XmlWriter.Create(pathSTORE,settings);
                  writer.WriteStartDocument();

				  writer.WriteStartElement("OPTIONS");

						writer.WriteStartElement("NEST");
							writer.WriteElementString("SET_MARG_L",_data.qsL.ToString("F3"));
							writer.WriteElementString("SET_MARG_T",_data.qsInner.ToString("F3"));
							writer.WriteElementString("DIRECTION",_data.nDirection.ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("RESULT");
							writer.WriteElementString("PALLETS",_numCuts.ToString());
							writer.WriteElementString("CUTS",_numRows.ToString());
							writer.WriteElementString("UTILIZ",_data.listNestPallet.areaPercent.ToString("F3"));
						writer.WriteEndElement();

				  for(int i=0; i<_data.listNestPallet.Count; i++){

						if(
							(_data.listNestPallet[i].listBox!=null && _data.listNestPallet[i].listBox.Count>0) 
							|| (_data.listNestPallet[i].bCopyPreview)
						){
							// A copy pallet writes its source pallet's ID, repetition, area and boxes: the last
							// pallet before it that is no copy.
							if(!_data.listNestPallet[i].bCopyPreview)
								_idxSource=i;


                            writer.WriteStartElement("SHEET");
                                writer.WriteAttributeString("ID",_data.listNestPallet[_idxSource].nID_Sheet.ToString());
                                writer.WriteAttributeString("SHEET_REP",_data.listNestPallet[_idxSource].nRepetition.ToString());
                                writer.WriteAttributeString("RECTS",_data.listNestPallet[_idxSource].listBox.Count.ToString());
                                // STEP_AREA is the used area in sheet units: 60 percent of a net
                                // area of 2,000,000 gives 1,200,000.00.
                                _Length=(_data.listNestPallet[_idxSource].areaPerc*_data.listNestPallet[_idxSource].areaSheetNet/100);
                                writer.WriteAttributeString("STEP_AREA",_Length.ToString("F2"));

							  for(_numRows=0; _numRows < _data.listNestPallet[_idxSource].listBox.Count; _numRows++){

									  // Positions are taken from the source pallet; ANGLE is 90
									  // for rotated boxes and 0 otherwise.
									  GetPallet(_idxSource,_numRows,ref item);

									  _Length=item.qX;
									  _Height=item.qY;

									  _utilized=0;
									  if(item.rotation)_utilized=90;

									  writer.WriteStartElement("CSTEP");
									  writer.WriteAttributeString("REF",item.nID.ToString());
									  writer.WriteAttributeString("QX",_Length.ToString("F5"));
									  writer.WriteAttributeString("QY",_Height.ToString("F5"));
									  writer.WriteAttributeString("ANGLE",_utilized.ToString("F2"));
									  writer.WriteEndElement();
							  }
							writer.WriteEndElement();
						}
				  }//for


				// Number formats follow the thread culture that the constructor replaced.
				writer.WriteEndDocument();
				writer.Flush();
				writer.Close();
			} //try
			catch(Exception){if(writer!=null)writer.Close();
                    // Any failure closes the writer and deletes the partial file; success is
                    // judged by the file existing.
                    if(File.Exists(pathSTORE)){try{File.Delete(pathSTORE);}catch{}}
                    return false;
            }

			return File.Exists(pathSTORE);
}//bool StoreResult


#endregion File


#region TrueShape

/// <summary>
/// Runs the ThreadShape worker for shape rows and merges its pallets with the rectangle result.
/// </summary>
private CadMulti.TYPE_ERROR_NEST ComputeTrueShape()
{
   _data.ClearTsSolution();

	if(ShapeNesting!=TYPE_NEST.NEST_TSHAPE)return CadMulti.TYPE_ERROR_NEST.ERR_NONE;

   if(_data.IsTrace)Trace.WriteLine(
                           "Project True Shape",
                           "Thread Nesting");

		// _data.IsObjectShape must succeed first; its failure is reported as a memory error.
		if(!_data.IsObjectShape(CanRetryShape(false),true,(_data.listNestPallet!=null && _data.listNestPallet.Count>0)))
			{m_strError="Advanced Nesting: Memory Error" ;return CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;}


	 bool bStartFirstThread=true;

	 _timeAbs.StartTime(0);
	 CadMulti.TYPE_ERROR_NEST _ErrNet=CadMulti.TYPE_ERROR_NEST.ERR_NONE;
	 // With a single group the worker gets group 0, otherwise -1 for all groups.
	 short _ngroup=-1;
	 if(_data.numGroups==1) _ngroup=0;


	// The worker is created only when some enabled shape row exists for that group.
	if(_data.IsRowTip(TYPE_ROW_NEST.SHAPE_PRG,_ngroup,true)  // Sp
		|| _data.IsRowTip(TYPE_ROW_NEST.SHAPE,_ngroup,true))//Ss
	{

		_data.thrShape=new ThreadShape(ref _data);
		if(_data.thrShape==null){
				_ErrNet=CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
				m_strError="Error Memoria Nesting";
		}else
			if(!_data.thrShape.InitNesting(bStartFirstThread,_ngroup,_data.m_TimeCompute)){
				_data.thrShape=null;
			}else{
				if(!_data.thrShape.StartThread()){
					_data.thrShape=null;
				}
			}
	}

	// No worker started: the existing rectangle pallets count as success; with none the result is
	// ERR_NONE_SOLUTION.
	if(_data.thrShape==null){
			if(_ErrNet==CadMulti.TYPE_ERROR_NEST.ERR_NONE)
				_ErrNet=(_data.listNestPallet!=null && _data.listNestPallet.Count>0) ? CadMulti.TYPE_ERROR_NEST.ERR_NONE : CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;

			return _ErrNet;
	}

	if(bStartFirstThread){
		 _timeLoc.StartTime(0);
	 // Polls until the worker finishes, with progress calls and cancel or pause passed to the
	 // worker.
	 for(;;){

			if(!_data.thrShape.IsActive)break;

			if(bComputeCancel)continue;
			if(bComputePause)continue;

            if(TimerProgres>0 && _timeLoc.StopTime()>TimerProgres){
                  OnProgres((int)_timeAbs.StopTime(),ref bComputeCancel,ref bComputePause);

                  _timeLoc.StartTime(0);

                    if(bComputeCancel)
                      _data.thrShape.TimeStop=true; 
                    else
                    if(bComputePause)
                      _data.thrShape.TimeOut=true;
            }

     } //for(;;)
     } //Start first thread

		CadMulti.TYPE_ERROR_NEST _dorcL=CadMulti.TYPE_ERROR_NEST.ERR_NONE;

		_ErrNet=_data.thrShape.LastError;

       // A worker that ended without error but never reached its closed state is treated as a
       // memory error.
       if(_ErrNet==CadMulti.TYPE_ERROR_NEST.ERR_NONE && !_data.thrShape.StateClosed)
           _ErrNet=CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;

		// Reset, memory and XML I/O errors become LastError and end the pass. Other errors are
		// kept and reported only when no pallets exist at all.
		if(_ErrNet==CadMulti.TYPE_ERROR_NEST.ERR_RESET || _ErrNet==CadMulti.TYPE_ERROR_NEST.ERR_MEMORY
              || _ErrNet==CadMulti.TYPE_ERROR_NEST.ERR_XMLIN_IOERROR || _ErrNet==CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR)
			{LastError=_ErrNet; m_strError="Shape Error:" + _data.thrShape.m_strError + " Resume Nest Square" ; }
		else
		if(_ErrNet!=CadMulti.TYPE_ERROR_NEST.ERR_NONE && _dorcL==CadMulti.TYPE_ERROR_NEST.ERR_NONE)
				_dorcL=_ErrNet;

		if(LastError!=CadMulti.TYPE_ERROR_NEST.ERR_NONE){
			_data.thrShape=null;
			return LastError;
		}


		// The worker found nothing: cancel gives ERR_RESET, existing rectangle pallets give
		// success, and otherwise the kept error or ERR_NONE_SOLUTION.
		if(_data.thrShape.listPallet==null || _data.thrShape.listPallet.Count==0){
			_data.thrShape=null;

			if(bComputeCancel)
			  return LastError=CadMulti.TYPE_ERROR_NEST.ERR_RESET;

			if(_data.listNestPallet!=null && _data.listNestPallet.Count>0)
				return CadMulti.TYPE_ERROR_NEST.ERR_NONE;
			else
				if(_dorcL!=CadMulti.TYPE_ERROR_NEST.ERR_NONE)
					return _dorcL;
				else
					return CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
		}


		_ErrNet=CadMulti.TYPE_ERROR_NEST.ERR_NONE;

        bool bRect=(_data.listNestPallet!=null && _data.listNestPallet.Count>0);

		// The worker's group decides where merged pallets land.
		short m_ngroup=_data.thrShape.Group; //Patch Group
		int nPallets=_data.thrShape.listPallet.Count;

	 if(_data.thrShape.TimeOut)
         _data.bOutTime=true;

 		SinglePallet[] toMove=new SinglePallet[nPallets];
		_data.thrShape.listPallet.CopyTo(toMove);

        if(_data.listNestPallet==null)
			_data.listNestPallet=new ListaPallet(nPallets);

		 // Without rectangle pallets the shape pallets are taken as they are; otherwise each is
		 // merged sheet by sheet.
		 if(!bRect || _data.listNestPallet.Count==0)
				_data.listNestPallet.AddRange(toMove);
		 else
				SistemaTrueShape(ref toMove,m_ngroup);

		toMove=null;

		 _data.PaletteSort(-1,false);

    return _ErrNet;
}




 #region true shape
      /// <summary>
      /// For each shape pallet, a pallet with the same sheet ID and item number gets the shape
      /// boxes. Otherwise the pallet is inserted after the last pallet of that sheet, or placed by
      /// group and sheet ID.
      /// </summary>
      private bool SistemaTrueShape(ref SinglePallet[] toMove,short _ngroup){

            int foundS=0;
            int foundPlus=0;
            int im=0;
            double _utilized=0;
            NEST_BOX nb=new NEST_BOX();

            if(toMove==null)return false;
            int _num=toMove.GetLength(0);
            if(_num==0)return false;

            short nGroup=_ngroup;
            for(int i=0; i < _num; i++)
            {
                int nIDFoglio=toMove[i].nID_Sheet;
                int nItemID=toMove[i].nItem_Sheet;
                 nGroup=toMove[i].nGroup;

                // Matches on sheet ID and item number together, so only the same physical sheet is
                // filled.
                foundS=_data.listNestPallet.FindIndex(T => T.nID_Sheet==nIDFoglio && T.nItem_Sheet==nItemID);
                if(foundS>=0){ //Player GROUP
                        for(im=0; im < toMove[i].listBox.Count ; im++) 
                        {
                          nb=toMove[i].listBox[im].nItem;
                          _data.listNestPallet[foundS].AddBox(nb,toMove[i].listBox[im].numProg);
                        }
                        // A filled pallet is marked true-shape and is no longer a copy.
                        _data.listNestPallet[foundS].bAreTrueShape=true;
                        _data.listNestPallet[foundS].bCopyPreview=false;
                        if(toMove[i].qXmax>_data.listNestPallet[foundS].qXmax)
                            _data.listNestPallet[foundS].qXmax=toMove[i].qXmax;

                        if(toMove[i].qYmax>_data.listNestPallet[foundS].qYmax)
                           _data.listNestPallet[foundS].qYmax=toMove[i].qYmax;
                           
                          // The percentages are scaled by the same net area and divided back, so
                          // they simply add: 40 and 25 give 65, capped at 100.
                          _utilized=(_data.listNestPallet[foundS].areaPerc*_data.listNestPallet[foundS].areaSheetNet);
                          _utilized+=(toMove[i].areaPerc*_data.listNestPallet[foundS].areaSheetNet);

                          _data.listNestPallet[foundS].areaPerc=_utilized/_data.listNestPallet[foundS].areaSheetNet;
                          if(_data.listNestPallet[foundS].areaPerc>100d) _data.listNestPallet[foundS].areaPerc=100d;

                          _data.listNestPallet[foundS].areaPercMax=_utilized/(_data.listNestPallet[foundS].qXmax*_data.listNestPallet[foundS].qYmax);
                          if(_data.listNestPallet[foundS].areaPercMax>100d) _data.listNestPallet[foundS].areaPercMax=100d;

                }else{ //Look for index

                      // No matching sheet item: insert after the last pallet of the same sheet.
                      foundPlus=_data.listNestPallet.FindLastIndex(T=> T.nID_Sheet==nIDFoglio);
                      if(foundPlus>=0){
                          if(foundPlus==_data.listNestPallet.Count-1)
                            _data.listNestPallet.Add(toMove[i]);
                          else
                            _data.listNestPallet.Insert(foundPlus+1,toMove[i]);
                      }else{

                              // No pallet of that sheet at all: insert after the last pallet of a
                              // lower group, or at the front when the first pallet's group is
                              // higher.
                              foundPlus=_data.listNestPallet.FindLastIndex(T=> T.nGroup < nGroup);
                              if(foundPlus==_data.listNestPallet.Count-1)
                                 _data.listNestPallet.Add(toMove[i]);
                              else{
                                  if(foundPlus<0 && _data.listNestPallet[0].nGroup >nGroup)
                                    _data.listNestPallet.Insert(0,toMove[i]);
                                  else{
                                       if(foundPlus>=0 && _data.listNestPallet[foundPlus+1].nGroup > nGroup)
                                             _data.listNestPallet.Insert(foundPlus+1,toMove[i]);
                                       else{
                                         // Inside the same group, insert after the last pallet
                                         // whose sheet ID is not larger, keeping sheet-ID order.
                                         if(foundPlus<0)foundPlus=0; else foundPlus++;
                                         foundS=-1;

                                          //Search Min Sheet Used in GROUP imposed
                                          for(im=foundPlus; im < _data.listNestPallet.Count; im++){
                                               if(_data.listNestPallet[im].nGroup>nGroup ||
                                                  _data.listNestPallet[im].nID_Sheet>nIDFoglio)
                                                        break;
                                               foundS=im;
                                          }
										 

                                          if(foundS<0)
                                                _data.listNestPallet.Insert(foundPlus,toMove[i]);
                                          else
                                           if(foundS==_data.listNestPallet.Count-1)
                                                _data.listNestPallet.Add(toMove[i]);
                                           else
                                                _data.listNestPallet.Insert(foundS+1,toMove[i]); //Append Last in Group
                                       }//>foundplus
                                  }//<foundplus
                              }//==c count

                      }//foundplus GROUP

                }
            }

						 return true;
      }


      //Squadra Retry Shpe
     private bool PulisciTrueShape(){
               if(_data.listNestPallet==null || _data.listNestPallet.Count==0)
                    return false;

               if(!_data.mProjectSquare){
                   _data.listNestPallet.Clear();
                   return false;
               }

               int nCount=_data.listNestPallet.Count;
               int i=0;
               int j=0;

               bool bSlime=false;

               for(i=0; i<nCount; i++){
                   if(i>=_data.listNestPallet.Count)break;
                    if(_data.listNestPallet[i].bAreTrueShape){
                        bSlime=true;
                        if(!_data.listNestPallet[i].bAreSquare){
                                  _data.listNestPallet.RemoveAt(i--);
                                  continue;
                        }

                        _data.listNestPallet[i].bAreTrueShape=false;
                        _data.listNestPallet[i].qXmax=_data.listNestPallet[i].qXmaxSquare;
                        _data.listNestPallet[i].qYmax=_data.listNestPallet[i].qYmaxSquare;
                        _data.listNestPallet[i].areaPerc=_data.listNestPallet[i].areaPercSquare;

                        for(j=0; j<_data.listNestPallet[i].listBox.Count; j++)
                        {
                            int id=_data.listNestPallet[i].listBox[j].nItem.nID;
                            int x=_data.listRect.FindIndex(T=> T.nItem.nID==id);
							// Shape boxes are cleared to nID 0 and then removed in one pass.
							if(_data.listRect[x].nItem.rowTipo==TYPE_ROW_NEST.SHAPE || 
								_data.listRect[x].nItem.rowTipo==TYPE_ROW_NEST.SHAPE_PRG){
								_data.listNestPallet[i].listBox[j].nItem.Initialize();
							}
                        }

						_data.listNestPallet[i].listBox.RemoveAll(T=> T.nItem.nID==0);

                        // A pallet left without boxes is removed as well.
                        if(_data.listNestPallet[i].listBox.Count==0){
                                  _data.listNestPallet.RemoveAt(i--);
                                  continue;
                        }
                    }

               }
              return bSlime;
    }

#endregion true shape

#endregion TrueShape


#region DATA

/// <summary>
/// One row (part) as exchanged with the caller. The last three internal fields are working state of
/// the nesting and are copied only by a full Initialize.
/// </summary>
public struct NEST_ROW
{
	public short nID;
	public bool bON;
	public TYPE_ROW_NEST rowTipo;
	public string label;
	public double L;
	public double H;
	public double S;
	public int N;
	public int Nmax;
	public short fiber;
	public int colore;
	public short order;
	public short grain;
	public short rotate;
	public bool mirror;
	public string arrVars;
	public bool bCut;
	public bool bUseIsle;
	public bool bAutoPair;
	public bool bAutoGrid;
	public string refRow;
	public string refRowAdd;
	public string edgeTop;
	public string edgeBottom;
	public string edgeLeft;
	public string edgeRight;
	public bool isSmall;
	public short mask_Nogeo;
	public double qbL;
	public double qbR;
	public double qbB;
	public double qbT;
	public CAD_RECT2D rctMaster;
	public double fiTecno;
	public string stCustA;
	public string stCustB;
	public string stCustC;
	public short valCustA;
	public short valCustB;
	public short valCustC;
	internal bool split90;
	internal int restN;
	internal bool bCanPlace;

	/// <summary>
	/// Sum of all four extra bounds; Compute applies them only when this exceeds twice epsQuote.
	/// </summary>
	internal double ExtraBound{
		get{return qbL + qbR + qbB + qbT;}
	}

	/// <summary>
	/// 1 is horizontal (left+right), 2 or more vertical, 0 or less the larger of the two. Example:
	/// L2 R3 B1 T1 gives 5 for 0, 5 for 1, 2 for 2.
	/// </summary>
	internal double ExtraBoundDir(short dir=0){
		if(dir<=0)
			return Math.Max(qbL + qbR, qbB + qbT);
		if(dir==1)
			return qbL + qbR;
		return qbB + qbT;
	}

	/// <summary>
	/// Chooses the bound lying on the corner side. Corners 2 and 3 swap left and right, mirror
	/// swaps them again, and rotation uses top or bottom instead. Example: corner 0, rotated, not
	/// mirrored gives qbT.
	/// </summary>
	internal double ExtraBound_L(short nCorner,bool bRotate){
		if(nCorner==0 || nCorner==1){
			if(!mirror && !bRotate) return qbL;
			if(mirror && !bRotate) return qbR;
			if(!mirror && bRotate) return qbT;
			if(mirror && bRotate) return qbB;
		}
		if(!mirror && !bRotate) return qbR;
		if(mirror && !bRotate) return qbL;
		if(!mirror && bRotate) return qbB;
		return qbT;
	}

	/// <summary>
	/// Opposite side of ExtraBound_L for the same corner, mirror and rotation.
	/// </summary>
	internal double ExtraBound_R(short nCorner,bool bRotate){
		if(nCorner==0 || nCorner==1){
			if(!mirror && !bRotate) return qbR;
			if(mirror && !bRotate) return qbL;
			if(!mirror && bRotate) return qbB;
			return qbT;
		}
		if(!mirror && !bRotate) return qbL;
		if(mirror && !bRotate) return qbR;
		if(!mirror && bRotate) return qbT;
		return qbB;
	}

	/// <summary>
	/// Mirroring is ignored here; corners 1 and 3 take the opposite vertical side, and rotation
	/// uses left or right.
	/// </summary>
	internal double ExtraBound_B(short nCorner,bool bRotate){
		if(nCorner==0 || nCorner==2)
			return bRotate ? qbL : qbB;
		return bRotate ? qbR : qbT;
	}

	internal double ExtraBound_T(short nCorner,bool bRotate){
		if(nCorner==0 || nCorner==2)
			return bRotate ? qbR : qbT;
		return bRotate ? qbL : qbB;
	}

	/// <summary>
	/// Disabled rows never nest. Shapes need _asShape, and RCT_RCT rows with rotate above 1 need
	/// _asRect.
	/// </summary>
	internal bool IsNestable(bool _asRect=true,bool _asShape=false){
		if(!bON)return false;
		if(!_asShape){
			if(rowTipo==TYPE_ROW_NEST.SHAPE || rowTipo==TYPE_ROW_NEST.SHAPE_PRG)
				return false;
		}
		if(!_asRect && rowTipo==TYPE_ROW_NEST.RCT_RCT && rotate>1)
			return false;
		return true;
	}

	/// <summary>
	/// Defaults: enabled program rectangle, cut and island use on, colour -1, all sizes and counts
	/// 0.
	/// </summary>
	public void Initialize(){
		nID=0;
		bON=true;
		rowTipo=TYPE_ROW_NEST.RCT_PRG;
		label=string.Empty;
		L=0d;
		H=0d;
		S=0d;
		qbL=0d;
		qbR=0d;
		qbB=0d;
		qbT=0d;
		N=0;
		Nmax=0;
		fiber=0;
		colore=-1;
		order=0;
		grain=0;
		rotate=0;
		mirror=false;
		arrVars=string.Empty;
		bCut=true;
		bUseIsle=true;
		bAutoPair=false;
		bAutoGrid=false;
		refRow=string.Empty;
		refRowAdd=string.Empty;
		edgeTop=string.Empty;
		edgeBottom=string.Empty;
		edgeLeft=string.Empty;
		edgeRight=string.Empty;
		rctMaster.RectReset();
		fiTecno=0d;
		isSmall=false;
		mask_Nogeo=0;
		stCustA=string.Empty;
		stCustB=string.Empty;
		stCustC=string.Empty;
		valCustA=0;
		valCustB=0;
		valCustC=0;
		split90=false;
		restN=0;
		bCanPlace=false;
	}

	/// <summary>
	/// The generated label uses uSTRx(4) and is set only for a positive ID; otherwise the row keeps
	/// ID 0 and an empty label.
	/// </summary>
	public void Initialize(short ID){
		Initialize();
		if(ID>0){
			nID=ID;
			label=uSTRx(4) + nID.ToString();
		}
	}

	internal void Initialize(NEST_ROW item){
		Initialize(item,false,false);
	}

	/// <summary>
	/// bCust and bShape pick partial copies; both false copies everything, including the internal
	/// working fields.
	/// </summary>
	internal void Initialize(NEST_ROW item,bool bCust,bool bShape){
		bool bAll=!bCust && !bShape;
		if(bAll){
			nID=item.nID;
			bON=item.bON;
			rowTipo=item.rowTipo;
			label=item.label;
			L=item.L;
			H=item.H;
			S=item.S;
			N=item.N;
			Nmax=item.Nmax;
			fiber=item.fiber;
			colore=item.colore;
			order=item.order;
			grain=item.grain;
			rotate=item.rotate;
			mirror=item.mirror;
			arrVars=item.arrVars;
			bCut=item.bCut;
			bUseIsle=item.bUseIsle;
			bAutoPair=item.bAutoPair;
			bAutoGrid=item.bAutoGrid;
			refRow=item.refRow;
			refRowAdd=item.refRowAdd;
			edgeTop=item.edgeTop;
			edgeBottom=item.edgeBottom;
			edgeLeft=item.edgeLeft;
			edgeRight=item.edgeRight;
		}
		if(bAll || bCust){
			isSmall=item.isSmall;
			mask_Nogeo=item.mask_Nogeo;
			qbL=item.qbL;
			qbR=item.qbR;
			qbB=item.qbB;
			qbT=item.qbT;
			stCustA=item.stCustA;
			stCustB=item.stCustB;
			stCustC=item.stCustC;
			valCustA=item.valCustA;
			valCustB=item.valCustB;
			valCustC=item.valCustC;
		}
		if(bAll || bShape){
			rctMaster.RectSet(item.rctMaster.LC,item.rctMaster.UC);
			fiTecno=item.fiTecno;
		}
		if(bAll){
			split90=item.split90;
			restN=item.restN;
			bCanPlace=item.bCanPlace;
		}
	}
}

/// <summary>
/// One sheet as exchanged with the caller; colour -1 and enabled by default.
/// </summary>
public struct NEST_SHEET
{
	public short nID;
	public bool bON;
	public string label;
	public double L;
	public double H;
	public double S;
	public int N;
	public short grain;
	public short fiber;
	public int colore;
	public short order;

	public void Initialize(){
		nID=0;
		bON=true;
		label=string.Empty;
		L=0d;
		H=0d;
		S=0d;
		N=0;
		grain=0;
		fiber=0;
		colore=-1;
		order=0;
	}

	public void Initialize(short ID){
		Initialize();
		if(ID>0){
			nID=ID;
			// Same rule as rows: a label only for a positive ID, built with uSTRx(5).
			label=uSTRx(5) + nID.ToString();
		}
	}

	internal void Initialize(NEST_SHEET item){
		nID=item.nID;
		bON=item.bON;
		label=item.label;
		L=item.L;
		H=item.H;
		S=item.S;
		N=item.N;
		grain=item.grain;
		fiber=item.fiber;
		colore=item.colore;
		order=item.order;
	}
}

/// <summary>
/// A placed part. qX and qY are positions (in sheet coordinates after Compute); qXl..qYu are bounds
/// used for shapes, sorting and island checks.
/// </summary>
public struct NEST_BOX
{
	public int nID;
	public double qX;
	public double qY;
	public bool rotation;
	public double qAngle;
	public bool bOver;
	public bool inIsle;
	public double qXl;
	public double qYl;
	public double qXu;
	public double qYu;

	public void Initialize(){
		nID=0;
		qX=0d;
		qY=0d;
		rotation=false;
		qAngle=0d;
		bOver=false;
		inIsle=false;
		qXl=0d;
		qYl=0d;
		qXu=0d;
		qYu=0d;
	}

	internal void Initialize(NEST_BOX item){
		nID=item.nID;
		qX=item.qX;
		qY=item.qY;
		rotation=item.rotation;
		qAngle=item.qAngle;
		bOver=item.bOver;
		inIsle=item.inIsle;
		qXl=item.qXl;
		qYl=item.qYl;
		qXu=item.qXu;
		qYu=item.qYu;
	}

	internal void WriteXYlu(double _qXl,double _qYl,double _qXu,double _qYu){
		qXl=_qXl;
		qYl=_qYl;
		qXu=_qXu;
		qYu=_qYu;
	}
}

/// <summary>
/// A row plus its sheet group, -1 when Compute found no matching sheet. Residual and ResidualAdd
/// are aliases for restN and Nmax.
/// </summary>
internal class SingleRow
{
	internal short nGroup;
	internal NEST_ROW nItem;

	internal SingleRow(){
		nGroup=0;
		nItem.Initialize();
	}

	internal SingleRow(NEST_ROW item,short nG=0){
		nGroup=nG;
		nItem.Initialize(item);
	}

	/// <summary>
	/// Copies the row but resets the group to 0 rather than taking sr.nGroup.
	/// </summary>
	internal void Initialize(SingleRow sr){
		nGroup=0;
		nItem.Initialize(sr.nItem);
	}

	internal int Residual{
		get{return nItem.restN;}
		set{nItem.restN=value;}
	}

	internal bool CanPlace{
		get{return nItem.bCanPlace;}
		set{nItem.bCanPlace=value;}
	}

	internal int ResidualAdd{
		get{return nItem.Nmax;}
		set{nItem.Nmax=value;}
	}

	public override string ToString(){
		string st=uSTRx(6) + nGroup.ToString() + uSTRx(7);
		st=st + uSTRx(8) + nItem.nID.ToString() + uSTRx(9);
		st=st + uSTRx(10) + nItem.L.ToString(uSTRx(11)) + uSTRx(12) + nItem.H.ToString(uSTRx(11)) + uSTRx(12) + nItem.S.ToString(uSTRx(11));
		return st;
	}

	/// <summary>
	/// Row comparer. Equal IDs compare equal; ORD_ID sorts by ID. With useOrder the higher order
	/// comes first. Then area, side lengths, rotation and perimeter decide, with larger first
	/// except in ORD_AS.
	/// </summary>
	internal class OrdinaRect : IComparer<SingleRow>
	{
		internal enum ORD_RECT : short
		{ORD_ID, ORD_H, ORD_L, ORD_A, ORD_AS};

		private readonly ORD_RECT _flgOrdina;
		private readonly bool _useOrder;
		private readonly double _epsQuote;

		internal OrdinaRect(ORD_RECT FlgOrdina,bool useOrder,double epsQ){
			_flgOrdina=FlgOrdina;
			_useOrder=useOrder;
			_epsQuote=epsQ;
		}

		int IComparer<SingleRow>.Compare(SingleRow x,SingleRow y){
			if(x==null && y==null) return 0;
			if(x==null) return -1;
			if(y==null) return 1;
			if(x.nItem.nID==y.nItem.nID) return 0;

			if(_flgOrdina==ORD_RECT.ORD_ID)
				return x.nItem.nID>=y.nItem.nID ? 1 : -1;

			if(_useOrder && x.nItem.order!=y.nItem.order)
				return x.nItem.order<=y.nItem.order ? 1 : -1;

			// Sizes within 50·epsQuote count as equal.
			double qTol=_epsQuote*50d;
			double q1=0d;
			double q2=0d;
			bool bSquare1=Math.Abs(x.nItem.H-x.nItem.L)<qTol;
			bool bSquare2=Math.Abs(y.nItem.H-y.nItem.L)<qTol;
			double area1=x.nItem.H*x.nItem.L;
			double area2=y.nItem.H*y.nItem.L;
			double ratio=area2>area1 ? area2/area1 : area1/area2;

			// Areas differing by a factor of 2 or more, or two squares: the larger comes first.
			// Example: 100 against 250 puts the 250 row first.
			if(ratio>=2d || bSquare1 && bSquare2){
				if(_flgOrdina==ORD_RECT.ORD_AS)
					return area2<area1 ? 1 : -1;
				return area2>area1 ? 1 : -1;
			}

			// Ratio 1.5 up to 2: a fixed larger row comes before a rotatable smaller one.
			if(ratio>=1.5 && _flgOrdina!=ORD_RECT.ORD_AS){
				if(area1>area2 && x.nItem.rotate==0 && y.nItem.rotate>0) return -1;
				if(area2>area1 && y.nItem.rotate==0 && x.nItem.rotate>0) return 1;
			}

			// Same length: the taller row first; same height: the longer row first.
			if(Math.Abs(x.nItem.L-y.nItem.L)<qTol && Math.Abs(x.nItem.H-y.nItem.H)>qTol){
				if(_flgOrdina==ORD_RECT.ORD_AS)
					return y.nItem.H<x.nItem.H ? 1 : -1;
				return y.nItem.H>x.nItem.H ? 1 : -1;
			}

			if(Math.Abs(x.nItem.H-y.nItem.H)<qTol && Math.Abs(x.nItem.L-y.nItem.L)>qTol){
				if(_flgOrdina==ORD_RECT.ORD_AS)
					return y.nItem.L<x.nItem.L ? 1 : -1;
				return y.nItem.L>x.nItem.L ? 1 : -1;
			}

			int nSide=0;
			double ratio1=0d;
			double ratio2=0d;

			// ORD_H compares heights (lengths for split rows): a ratio below 0.75 decides at once.
			// A smaller difference only sets nSide, and the lengths are checked next.
			if(_flgOrdina==ORD_RECT.ORD_H){
				q1=!x.nItem.split90 ? x.nItem.H : x.nItem.L;
				q2=!y.nItem.split90 ? y.nItem.H : y.nItem.L;
				ratio1=q2>q1 ? q1/q2 : q2/q1;
				if(Math.Abs(q1-q2)>=qTol && ratio1<0.75)
					return q1>q2 ? -1 : 1;
				if(Math.Abs(q1-q2)>=qTol)
					nSide=q1>q2 ? -1 : 1;

				if(x.nItem.rotate==0 && y.nItem.rotate==0){
					q1=x.nItem.L;
					q2=y.nItem.L;
					ratio2=q2>q1 ? q1/q2 : q2/q1;
					if(nSide==0 && Math.Abs(q1-q2)>=qTol)
						return q1>q2 ? -1 : 1;
					if(nSide!=0 && Math.Abs(q1-q2)<qTol)
						return nSide;
				}else{
					if(x.nItem.rotate>0)
						q1=!x.nItem.split90 ? x.nItem.L : x.nItem.H;
					if(y.nItem.rotate>0)
						q2=!y.nItem.split90 ? y.nItem.L : y.nItem.H;
					ratio2=q2>q1 ? q1/q2 : q2/q1;
				}

				if(Math.Abs(q1-q2)>=qTol && ratio2<0.75)
					return q1>q2 ? -1 : 1;
				if(Math.Abs(q1-q2)>=qTol)
					nSide=q1>q2 ? -1 : 1;
			}else
			if(_flgOrdina==ORD_RECT.ORD_L){
				q1=!x.nItem.split90 ? x.nItem.L : x.nItem.H;
				q2=!y.nItem.split90 ? y.nItem.L : y.nItem.H;
				ratio1=q2>q1 ? q1/q2 : q2/q1;
				if(Math.Abs(q1-q2)>=qTol && ratio1<0.75)
					return q1>q2 ? -1 : 1;
				if(Math.Abs(q1-q2)>=qTol)
					nSide=q1>q2 ? -1 : 1;

				if(x.nItem.rotate==0 && y.nItem.rotate==0){
					q1=x.nItem.H;
					q2=y.nItem.H;
					ratio2=q2>q1 ? q1/q2 : q2/q1;
					if(nSide==0 && Math.Abs(q1-q2)>=qTol)
						return q1>q2 ? -1 : 1;
					if(nSide!=0 && Math.Abs(q1-q2)<qTol)
						return nSide;
				}else{
					if(x.nItem.rotate>0)
						q1=!x.nItem.split90 ? x.nItem.H : x.nItem.L;
					if(y.nItem.rotate>0)
						q2=!y.nItem.split90 ? y.nItem.H : y.nItem.L;
					ratio2=q2>q1 ? q1/q2 : q2/q1;
				}

				if(Math.Abs(q1-q2)>=qTol && ratio2<0.75)
					return q1>q2 ? -1 : 1;
				if(Math.Abs(q1-q2)>=qTol)
					nSide=q1>q2 ? -1 : 1;
			}

			// Remaining order: a clear area gap, a row larger on both sides, rotation, then area
			// at ratio 1.25, then squares first, then the larger perimeter. After that come nSide,
			// the larger count N, and the lower ID.
			if(Math.Abs(area1-area2)>=qTol*qTol && ratio>=1.5){
				if(_flgOrdina!=ORD_RECT.ORD_AS)
					return area1>area2 ? -1 : 1;
				return area1>area2 ? 1 : -1;
			}

			if(_flgOrdina!=ORD_RECT.ORD_AS){
				if(x.nItem.L>Math.Max(y.nItem.L,y.nItem.H) && x.nItem.H>Math.Max(y.nItem.L,y.nItem.H))
					return -1;
				if(y.nItem.L>Math.Max(x.nItem.L,x.nItem.H) && y.nItem.H>Math.Max(x.nItem.L,x.nItem.H))
					return 1;
			}

			q1=(x.nItem.H+x.nItem.L)*2d;
			q2=(y.nItem.H+y.nItem.L)*2d;

			int nRes=0;
			if(x.nItem.rotate==0 && y.nItem.rotate>0 && !bSquare2)
				nRes=-1;
			else
			if(x.nItem.rotate>0 && !bSquare1 && y.nItem.rotate==0)
				nRes=1;
			else
			if(Math.Abs(area1-area2)>=qTol*qTol && ratio>=1.25){
				if(_flgOrdina!=ORD_RECT.ORD_AS)
					nRes=area1>area2 ? -1 : 1;
				else
					nRes=area1>area2 ? 1 : -1;
			}else
			if(bSquare1!=bSquare2)
				nRes=bSquare1 ? -1 : 1;
			else
			if(ratio<=1.2 && Math.Abs(q1-q2)>=qTol)
				nRes=q1<q2 ? 1 : -1;

			if(nRes!=0) return nRes;
			if(nSide!=0) return nSide;

			if(x.nItem.N!=y.nItem.N)
				return x.nItem.N>y.nItem.N ? -1 : 1;
			return x.nItem.nID<y.nItem.nID ? -1 : 1;
		}
	}
}

/// <summary>
/// Row list with lookups by nID; each lookup is linear.
/// </summary>
internal class ListaRow : List<SingleRow>
{
	internal ListaRow(){}

	internal ListaRow(int capacity){
		Capacity=capacity;
	}

	internal double DimL(int nID){
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return 0d;
		return this[idx].nItem.L;
	}

	internal double DimH(int nID){
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return 0d;
		return this[idx].nItem.H;
	}

	internal double Area(int nID){
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return 0d;
		return this[idx].nItem.L*this[idx].nItem.H;
	}

	internal bool Split(int nID){
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return false;
		return this[idx].nItem.split90;
	}

	internal SingleRow GetItem(int nID){
		return Find(x => x.nItem.nID==nID);
	}

	/// <summary>
	/// Takes the placed count from Residual first and any excess from ResidualAdd (Nmax), neither
	/// going below 0. Example: Residual 2, Nmax 5, nInc 4 gives 0 and 3. Returns the new Residual.
	/// </summary>
	internal int AddPlaced(int nID,int nInc=1){
		int nDec=nInc<=1 ? 1 : nInc;
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return 0;

		if(this[idx].Residual>0){
			if(this[idx].Residual>=nDec)
				this[idx].Residual-=nDec;
			else{
				nDec-=this[idx].Residual;
				this[idx].Residual=0;
				if(this[idx].ResidualAdd>=nDec)
					this[idx].ResidualAdd-=nDec;
				else
					this[idx].ResidualAdd=0;
			}
		}else
		if(this[idx].ResidualAdd>0){
			if(this[idx].ResidualAdd>=nDec)
				this[idx].ResidualAdd-=nDec;
			else
				this[idx].ResidualAdd=0;
		}
		return this[idx].Residual;
	}

	internal int Residual(int nID){
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return 0;
		return this[idx].Residual;
	}

	internal int ResidualAdd(int nID){
		int idx=FindIndex(x => x.nItem.nID==nID);
		if(idx<0)return 0;
		return this[idx].ResidualAdd;
	}

	/// <summary>
	/// True while some row still has a residual, or an additional one when useAdd is set.
	/// </summary>
	internal bool AreFree(bool useAdd=false){
		foreach(SingleRow row in this){
			if(row.Residual>0)return true;
			if(useAdd && row.ResidualAdd>0)return true;
		}
		return false;
	}

	internal void InitSplit(){
		foreach(SingleRow row in this)
			row.nItem.split90=false;
	}

	/// <summary>
	/// Under ORD_H, rotatable rows longer than tall are split (turned); returns whether any row was
	/// split.
	/// </summary>
	internal bool InitSplit(SingleRow.OrdinaRect.ORD_RECT fgOrdRect){
		foreach(SingleRow row in this){
			row.nItem.split90=false;
			if(row.nItem.rotate!=0 && fgOrdRect==SingleRow.OrdinaRect.ORD_RECT.ORD_H && row.nItem.L>row.nItem.H+0.001)
				row.nItem.split90=true;
		}
		return FindIndex(x => x.nItem.split90)>=0;
	}
}

/// <summary>
/// A sheet plus its group and residual count.
/// </summary>
internal class SingleSheet
{
	internal short nGroup;
	internal int restN;
	internal NEST_SHEET nItem;

	internal SingleSheet(NEST_SHEET item,short nG){
		nGroup=nG;
		nItem.Initialize(item);
	}

	internal int Residual{
		get{return restN;}
		set{restN=value;}
	}

	public override string ToString(){
		string st=uSTRx(13) + nGroup.ToString() + uSTRx(14) + restN.ToString();
		return st;
	}

	/// <summary>
	/// Sheet comparer: ORD_ID by ID only; ORD_GRP by group then ID; ORD_ORD by group, higher order
	/// first, then ID.
	/// </summary>
	internal class OrdinaSheet : IComparer<SingleSheet>
	{
		internal enum ORD_SHEET : short
		{ORD_ID, ORD_ORD, ORD_GRP};

		private readonly ORD_SHEET _flgOrdina;

		internal OrdinaSheet(ORD_SHEET FlgOrdina){
			_flgOrdina=FlgOrdina;
		}

		int IComparer<SingleSheet>.Compare(SingleSheet x,SingleSheet y){
			if(x==null && y==null) return 0;
			if(x==null) return -1;
			if(y==null) return 1;

			if(_flgOrdina!=ORD_SHEET.ORD_ID){
				if(x.nGroup<y.nGroup) return -1;
				if(x.nGroup>y.nGroup) return 1;
				if(_flgOrdina==ORD_SHEET.ORD_ORD){
					if(x.nItem.order>y.nItem.order) return -1;
					if(x.nItem.order<y.nItem.order) return 1;
				}
			}

			if(x.nItem.nID<y.nItem.nID) return -1;
			if(x.nItem.nID>y.nItem.nID) return 1;
			return 0;
		}
	}
}

internal class ListaSheet : List<SingleSheet>
{
	internal ListaSheet(){}

	internal ListaSheet(int capacity){
		Capacity=capacity;
	}

	internal SingleSheet GetItem(int nID){
		return Find(x => x.nItem.nID==nID);
	}

	/// <summary>
	/// Returns 0 for no sheets, the enabled count when it is 0 or 1, and 1 when no criterion
	/// separates the sheets. Otherwise it returns the number of groups, and maskType gets bit 1 for
	/// fiber, 2 for colour and 4 for thickness.
	/// </summary>
	internal short ComputeGroup(bool _MatchType,bool _MatchColor,bool _MatchZeta,double epsQ,ref short maskType){
		maskType=0;
		if(Count==0)return 0;

		int i=0;
		int j=0;
		i=0;
		while(i<Count)
			this[i++].nGroup=0;

		i=Enumerable.Count(this,x => x.nItem.bON);
		if(i<=1)return (short)i;

		if(!_MatchType && !_MatchColor && !_MatchZeta)return 1;

		int nFirst=FindIndex(x => x.nItem.bON);
		short nTypes=1;
		short nColors=1;
		short nZetas=1;
		short _fiber=0;
		int _color=0;
		double qZ=0d;

		// Counts distinct values per criterion among enabled sheets; thickness counts as equal
		// within epsQ.
		if(_MatchType){
			for(i=nFirst+1; i<Count; i++){
				if(this[i].nItem.bON){
					_fiber=this[i].nItem.fiber;
					if(FindIndex(0,i,x => x.nItem.bON && x.nItem.fiber==_fiber)<0)
						nTypes++;
				}
			}
		}

		if(_MatchColor){
			for(i=nFirst+1; i<Count; i++){
				if(this[i].nItem.bON){
					_color=this[i].nItem.colore;
					if(FindIndex(0,i,x => x.nItem.bON && x.nItem.colore==_color)<0)
						nColors++;
				}
			}
		}

		if(_MatchZeta){
			for(i=nFirst+1; i<Count; i++){
				if(this[i].nItem.bON){
					qZ=this[i].nItem.S;
					if(FindIndex(0,i,x => x.nItem.bON && Math.Abs(qZ-x.nItem.S)<epsQ)<0)
						nZetas++;
				}
			}
		}

		if(nTypes==1 && nColors==1 && nZetas==1)return 1;

		maskType=(short)(nTypes>1 ? 1 : 0);
		if(nColors>1)maskType+=2;
		if(nZetas>1)maskType+=4;

		short nGroup=0;
		_fiber=this[nFirst].nItem.fiber;
		_color=this[nFirst].nItem.colore;
		qZ=this[nFirst].nItem.S;

		// The first enabled sheet and its equals stay group 0. Each later sheet that differs opens
		// a new group and takes every later equal sheet along. Example: fibers A,B,A,C give groups
		// 0,1,0,2 and a return of 3.
		for(i=nFirst+1; i<Count; i++){
			if(this[i].nItem.bON && this[i].nGroup==0){
				if(nTypes>1 && this[i].nItem.fiber!=_fiber
					|| nColors>1 && this[i].nItem.colore!=_color
					|| nZetas>1 && Math.Abs(this[i].nItem.S-qZ)>=epsQ){

					this[i].nGroup=++nGroup;
					for(j=i+1; j<Count; j++){
						if(this[j].nItem.bON){
							if(nTypes<=1 || this[j].nItem.fiber==this[i].nItem.fiber){
								if(nColors<=1 || this[j].nItem.colore==this[i].nItem.colore){
									if(nZetas<=1 || Math.Abs(this[j].nItem.S-this[i].nItem.S)<epsQ)
										this[j].nGroup=nGroup;
								}
							}
						}
					}
				}
			}
		}
		return (short)(nGroup+1);
	}

	/// <summary>
	/// Index of the first enabled sheet matching the row on the active criteria; grain only
	/// conflicts when both are set, differ and the row cannot rotate. Returns -1 when none fits.
	/// </summary>
	internal int IsItemMatchRow(bool _MatchType,bool _MatchColor,bool _MatchZeta,double epsQ,NEST_ROW itemRow){
		int idx=0;
		foreach(SingleSheet sht in this){
			if(!sht.nItem.bON
				|| _MatchType && sht.nItem.fiber!=itemRow.fiber
				|| _MatchColor && sht.nItem.colore!=itemRow.colore
				|| _MatchZeta && Math.Abs(sht.nItem.S-itemRow.S)>=epsQ
				|| itemRow.grain>0 && sht.nItem.grain>0 && itemRow.grain!=sht.nItem.grain && itemRow.rotate==0)
				idx++;
			else
				return idx;
		}
		return -1;
	}
}

/// <summary>
/// A placed box with its progressive number and a placement index, -1 when unset.
/// </summary>
internal class SingleBox
{
	internal NEST_BOX nItem;
	internal int numProg;
	internal int idx_Place=-1;

	internal SingleBox(){}

	internal SingleBox(NEST_BOX item,int nProg,int idPlace){
		numProg=nProg;
		idx_Place=idPlace;
		nItem.Initialize(item);
	}

	/// <summary>
	/// Box comparer: ORD_NP by progressive number; XP by left bound ascending and XN by right bound
	/// descending. YP and YN work the same on the Y bounds, and ties within _epsQ are broken on the
	/// other axis according to the corner.
	/// </summary>
	internal class OrdinaXY : IComparer<SingleBox>
	{
		internal enum ORD_XY : short
		{ORD_NP, ORD_YP, ORD_YN, ORD_XP, ORD_XN};

		private readonly ORD_XY _flgOrdina;
		private readonly short _nCorner;
		private readonly double _epsQ;

		internal OrdinaXY(ORD_XY FlgOrdina,short Corner,double epsQ){
			_flgOrdina=FlgOrdina;
			_nCorner=Corner;
			_epsQ=epsQ;
		}

		int IComparer<SingleBox>.Compare(SingleBox x,SingleBox y){
			if(x==null && y==null) return 0;
			if(ReferenceEquals(x,y)) return 0;
			if(x==null) return -1;
			if(y==null) return 1;

			if(_flgOrdina==ORD_XY.ORD_NP){
				if(x.numProg==y.numProg) return 0;
				return x.numProg>=y.numProg ? 1 : -1;
			}

			if(_flgOrdina==ORD_XY.ORD_XP){
				if(Math.Abs(x.nItem.qXl-y.nItem.qXl)<_epsQ){
					if(_nCorner==0 || _nCorner==2)
						return x.nItem.qYl<=y.nItem.qYl ? -1 : 1;
					return x.nItem.qYu>=y.nItem.qYu ? -1 : 1;
				}
				return x.nItem.qXl<y.nItem.qXl ? -1 : 1;
			}

			if(_flgOrdina==ORD_XY.ORD_XN){
				if(Math.Abs(x.nItem.qXu-y.nItem.qXu)<_epsQ){
					if(_nCorner==0 || _nCorner==2)
						return x.nItem.qYl<=y.nItem.qYl ? -1 : 1;
					return x.nItem.qYu>=y.nItem.qYu ? -1 : 1;
				}
				return x.nItem.qXu>y.nItem.qXu ? -1 : 1;
			}

			if(_flgOrdina==ORD_XY.ORD_YP){
				if(Math.Abs(x.nItem.qYl-y.nItem.qYl)<_epsQ){
					if(_nCorner==0 || _nCorner==1)
						return x.nItem.qXl<=y.nItem.qXl ? -1 : 1;
					return x.nItem.qXu>=y.nItem.qXu ? -1 : 1;
				}
				return x.nItem.qYl<y.nItem.qYl ? -1 : 1;
			}

			if(_flgOrdina==ORD_XY.ORD_YN){
				if(Math.Abs(x.nItem.qYu-y.nItem.qYu)<_epsQ){
					if(_nCorner==0 || _nCorner==1)
						return x.nItem.qXl<=y.nItem.qXl ? -1 : 1;
					return x.nItem.qXu>=y.nItem.qXu ? -1 : 1;
				}
				return x.nItem.qYu>y.nItem.qYu ? -1 : 1;
			}

			return 0;
		}
	}
}

internal class ListaBox : List<SingleBox>
{
	internal ListaBox(){}

	internal ListaBox(int capacity){
		Capacity=capacity;
	}

	/// <summary>
	/// Moves island boxes right before the first box whose bounds strictly contain them; islands
	/// inside no box go to the end. Nothing changes when all or none are islands.
	/// </summary>
	internal void OrdinaInIsle(){
		List<SingleBox> listIsle=FindAll(x => x.nItem.inIsle);
		if(listIsle.Count==0 || listIsle.Count==Count)return;

		RemoveAll(x => x.nItem.inIsle);

		int i=0;
		do{
			int j=0;
			for(j=0; j<Count; j++){
				if(listIsle[i].nItem.qXl>this[j].nItem.qXl && listIsle[i].nItem.qXu<this[j].nItem.qXu
					&& listIsle[i].nItem.qYl>this[j].nItem.qYl && listIsle[i].nItem.qYu<this[j].nItem.qYu){
					Insert(j,listIsle[i]);
					listIsle.RemoveAt(i);
					j=-1;
					break;
				}
			}
			if(j>=0)i++;
		}while(i<listIsle.Count);

		if(listIsle.Count>0)
			AddRange(listIsle);
	}

	/// <summary>
	/// Numbers boxes 1, 2, … in current list order.
	/// </summary>
	internal void AssignProg(){
		if(Count==0)return;
		for(int i=0; i<Count; i++)
			this[i].numProg=i+1;
	}
}

/// <summary>
/// One laid-out sheet: repetition 1 and rectangle content by default. The *Square fields keep the
/// rectangle-only result for PulisciTrueShape.
/// </summary>
internal class SinglePallet
{
	internal short nID_Sheet;
	internal int nItem_Sheet;
	internal short nGroup;
	internal int nRepetition=1;
	internal bool bCopyPreview;
	internal bool bAreSquare=true;
	internal bool bAreTrueShape;
	internal int nIdx_ListLine=-1;
	internal int nIdx_ListScraps=-1;
	internal double areaSheet;
	internal double areaSheetNet;
	internal double areaPercSquare;
	internal double qXmaxSquare;
	internal double qYmaxSquare;
	internal double areaPercMaxSquare;
	internal double areaPerc;
	internal double qXmax;
	internal double qYmax;
	internal double areaPercMax;
	internal ListaBox listBox;
	internal string stResult=string.Empty;
	internal int nSheetSolution;
	internal bool bStepSolution;
	internal bool bState_exe=true;
	internal bool bState_used=true;

	internal SinglePallet(int ID_Sheet,int Item_Sheet){
		nID_Sheet=(short)ID_Sheet;
		nItem_Sheet=Item_Sheet;
		listBox=new ListaBox(10);
		bCopyPreview=false;
		nGroup=0;
	}

	/// <summary>
	/// Positive ID arguments override the source's sheet ID and item number; boxes are copied into
	/// new SingleBox objects when bCopyListBox is set.
	/// </summary>
	internal SinglePallet(SinglePallet op,int ID_Sheet=-1,int Item_Sheet=-1,bool bCopyListBox=true){
		nID_Sheet=(short)(ID_Sheet>0 ? ID_Sheet : op.nID_Sheet);
		nItem_Sheet=Item_Sheet>0 ? Item_Sheet : op.nItem_Sheet;
		nGroup=op.nGroup;
		nRepetition=op.nRepetition;
		bCopyPreview=op.bCopyPreview;
		bAreSquare=op.bAreSquare;
		bAreTrueShape=op.bAreTrueShape;
		nIdx_ListLine=op.nIdx_ListLine;
		nIdx_ListScraps=op.nIdx_ListScraps;
		areaSheet=op.areaSheet;
		areaSheetNet=op.areaSheetNet;
		areaPercSquare=op.areaPercSquare;
		qXmaxSquare=op.qXmaxSquare;
		qYmaxSquare=op.qYmaxSquare;
		areaPercMaxSquare=op.areaPercMaxSquare;
		areaPerc=op.areaPerc;
		qXmax=op.qXmax;
		qYmax=op.qYmax;
		areaPercMax=op.areaPercMax;
		nSheetSolution=op.nSheetSolution;
		bStepSolution=op.bStepSolution;
		bState_exe=op.bState_exe;
		bState_used=op.bState_used;
		stResult=op.stResult;
		listBox=new ListaBox(10);
		if(bCopyListBox && op.listBox!=null && op.listBox.Count>0){
			for(int i=0; i<op.listBox.Count; i++)
				listBox.Add(new SingleBox(op.listBox[i].nItem,op.listBox[i].numProg,op.listBox[i].idx_Place));
		}
	}

	internal void AddBox(NEST_BOX nItem,int nProg,int nPlace=-1){
		if(listBox==null)
			listBox=new ListaBox(10);
		listBox.Add(new SingleBox(nItem,nProg,nPlace));
	}

	/// <summary>
	/// A row ID of 0 or less counts all boxes.
	/// </summary>
	internal int GetRowItems(int nID_Row){
		if(listBox==null || listBox.Count==0)return 0;
		if(nID_Row<=0)return listBox.Count;

		int nc=0;
		foreach(SingleBox box in listBox){
			if(box.nItem.nID==nID_Row)
				nc++;
		}
		return nc;
	}
}

internal class ListaPallet : List<SinglePallet>
{
	internal double areaPercent;

	internal ListaPallet(){}

	internal ListaPallet(int capacity){
		Capacity=capacity;
	}

	/// <summary>
	/// Repetition-weighted mean of areaPerc. With more than one pallet, a last pallet at repetition
	/// 1 is left out. Example: 80% ×2, 70% ×1, 30% ×1 last gives (160+70)/3 ≈ 76.67, capped at 100.
	/// </summary>
	internal void ComputeUtilization(){
		areaPercent=0d;
		int nCount=Count;
		if(nCount==0)return;

		areaPercent=this[0].areaPerc;
		if(nCount>1){
			double sumArea=0d;
			int sumRep=0;
			int nItem=1;
			areaPercent=0d;
			foreach(SinglePallet pallet in this){
				int nRep=Math.Max(pallet.nRepetition,1);
				if(nItem<nCount || nRep>1){
					sumRep+=nRep;
					sumArea+=pallet.areaPerc*nRep;
				}
				nItem++;
			}
			areaPercent=sumArea/sumRep;
		}
		areaPercent=Math.Min(areaPercent,100d);
	}

	/// <summary>
	/// A sheet ID of 0 or less counts every pallet; with bMultRepetition the repetitions are
	/// summed.
	/// </summary>
	internal int GetSheetItems(int nID_Sheet=0,bool bMultRepetition=true){
		if(Count==0)return 0;

		int nc=0;
		int nr=0;
		foreach(SinglePallet pallet in this){
			if(nID_Sheet<=0 || pallet.nID_Sheet==nID_Sheet){
				nc++;
				nr+=pallet.nRepetition;
			}
		}
		return bMultRepetition ? nr : nc;
	}

	/// <summary>
	/// Sums GetRowItems over all pallets, multiplied by repetitions above 1 when asked.
	/// </summary>
	internal int GetRowItems(int nID_Row=0,bool bMultRepetition=true){
		if(Count==0)return 0;

		int rc=0;
		int nc=0;
		foreach(SinglePallet pallet in this){
			nc=pallet.GetRowItems(nID_Row);
			if(bMultRepetition && pallet.nRepetition>1)nc*=pallet.nRepetition;
			rc+=nc;
		}
		return rc;
	}
}

#endregion DATA

	}//public sealed class ClassSquare
}
