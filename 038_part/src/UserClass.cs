/*
 * Checks whether a bench layout fits the machine and the limits of each rail: rails are placed
 * along X and carry pods (cups) placed along Y. InitializeBench stores the machine, bench and
 * support references. ResolvePolicy then makes the incoming bench position the calculated one,
 * hands it to the support object and runs BenchPositionOk. That check chains the rail checks
 * (first and last rail inside the machine field, clearance between neighbours, per-rail limits)
 * with pod collision and pod range checks. Rail X values come from the calculated position, and
 * pod Y values come from the support object's GetCupLimits. Helpers also read "#n=value" variables
 * from a program-list row and turn numeric strings into doubles through Conversion.Val.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RalneVo.Elaborator.v2;
using RalneVo.ProgList.v2;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;
using Microsoft.VisualBasic;

public class UserClass : Bratelix.AutomaticBench.v2.BenchManager.iUserClass
{
    #region VARIABILI STANDARD
    /// <summary>
    /// Support object supplied by InitializeBench; ResolvePolicy and get_YBasePosition use it, so
    /// InitializeBench must run first.
    /// </summary>
    private Bratelix.AutomaticBench.v2.BenchManager.iBenchManagerSupport BMS;
    private BenchData RailsPars;
    private Optimize WoodOptimize;
    private OutfitCollection WoodOutfit;
    private DBTools WoodTool;
    private Hashtable WoodDbToolHash;
    private TecParameter WoodTech;
    #endregion
    #region VARIABILI PROGRAMMATORE
    //Assegno caricamento da import
    private ProgList _progList;
    /// <summary>
    /// Position passed into ResolvePolicy; CupCollisionOk reads pod base heights from it, while X
    /// and Y positions are read from the calculated position.
    /// </summary>
    private BenchPosition _benchPosition;
    private BenchPosition _benchPositionCalculated;

    private ArrayList _PiecesList;
    private string _PolicyName;

    /// <summary>
    /// These backing fields are static, so a value set through one instance is seen by every
    /// UserClass instance.
    /// </summary>
    private static double _TL;
    private static double _TH;
    private static double _TS;
    private static string[] _Lengths;
    private static string[] _Heights;
    private static string[] _Thickness;
    private static string[] _XOffsets;
    private static string[] _YOffsets;
    private static string[] _ZOffsets;

    /// <summary>
    /// Per-accessor nesting counters for L, H, S, OX, OY and OZ; each is raised on entry and
    /// lowered on a normal return.
    /// </summary>
    private int LCallCounter;
    private int HCallCounter;
    private int SCallCounter;
    private int OXCallCounter;
    private int OYCallCounter;
    private int OZCallCounter;
    #endregion

    #region COSTRUTTORI
    public UserClass()
    {
        LCallCounter = 0;
        HCallCounter = 0;
        SCallCounter = 0;
        OXCallCounter = 0;
        OYCallCounter = 0;
        OZCallCounter = 0;
    }
    #endregion

    #region VARIABILI O ASSEGNAZIONE GENERICA
    public double TL
    {
        #region GET
        get
        {
            return _TL;
        }
        #endregion
        #region SET
        set
        {
            _TL = value;
        }
        #endregion
    }
    public double TH
    {
        get
        {
            return _TH;
        }
        set
        {
            _TH = value;
        }
    }
    public double TS
    {
        get
        {
            return _TS;
        }
        set
        {
            _TS = value;
        }
    }
    /// <summary>
    /// The setter casts to string[], so an Array with any other element type throws
    /// InvalidCastException.
    /// </summary>
    public Array Lengths
    {
        get
        {
            return (Array)_Lengths;
        }
        set
        {
            _Lengths = (string[])value;
        }
    }
    public Array Heights
    {
        get
        {
            return (Array)_Heights;
        }
        set
        {
            _Heights = (string[])value;
        }
    }
    public Array Thickness
    {
        get
        {
            return (Array)_Thickness;
        }
        set
        {
            _Thickness = (string[])value;
        }
    }
    public Array XOffsets
    {
        get
        {
            return (Array)_XOffsets;
        }
        set
        {
            _XOffsets = (string[])value;
        }
    }
    public Array YOffsets
    {
        get
        {
            return (Array)_YOffsets;
        }
        set
        {
            _YOffsets = (string[])value;
        }
    }
    public Array ZOffsets
    {
        get
        {
            return (Array)_ZOffsets;
        }
        set
        {
            _ZOffsets = (string[])value;
        }
    }

    #endregion
    #region PROPRIETA
    /// <summary>
    /// Indices are 1-based: L(1) parses _Lengths[0]. Once more than 10 calls are active the method
    /// returns 0 without parsing; a string that Calculate rejects also gives 0. H, S, OX, OY and OZ
    /// below follow the same scheme over their own arrays and counters.
    /// </summary>
    private double L(int i)
    {
        LCallCounter += 1;
        if (LCallCounter > 10)
        {
            return 0;
        }
        double x = 0;
        if (Calculate(_Lengths[i - 1], ref x))
        {
            LCallCounter -= 1;
            return x;
        }
        else
        {
            LCallCounter -= 1;
            return 0;
        }
    }
    private double H(int i)
    {
        HCallCounter += 1;
        if (HCallCounter > 10)
        {
            return 0;
        }
        double x = 0;
        if (Calculate(_Heights[i - 1], ref x))
        {
            HCallCounter -= 1;
            return x;
        }
        else
        {
            HCallCounter -= 1;
            return 0;
        }
    }
    private double S(int i)
    {
        SCallCounter += 1;
        if (SCallCounter > 10)
        {
            return 0;
        }
        double x = 0;
        if (Calculate(_Thickness[i - 1], ref x))
        {
            SCallCounter -= 1;
            return x;
        }
        else
        {
            SCallCounter -= 1;
            return 0;
        }
    }
    private double OX(int i)
    {
        OXCallCounter += 1;
        if (OXCallCounter > 10)
        {
            return 0;
        }
        double x = 0;
        if (Calculate(_XOffsets[i - 1], ref x))
        {
            OXCallCounter -= 1;
            return x;
        }
        else
        {
            OXCallCounter -= 1;
            return 0;
        }
    }
    private double OY(int i)
    {
        OYCallCounter += 1;
        if (OYCallCounter > 10)
        {
            return 0;
        }
        double x = 0;
        if (Calculate(_YOffsets[i - 1], ref x))
        {
            OYCallCounter -= 1;
            return x;
        }
        else
        {
            OYCallCounter -= 1;
            return 0;
        }
    }
    private double OZ(int i)
    {
        OZCallCounter += 1;
        if (OZCallCounter > 10)
        {
            return 0;
        }
        double x = 0;
        if (Calculate(_ZOffsets[i - 1], ref x))
        {
            OZCallCounter -= 1;
            return x;
        }
        else
        {
            OZCallCounter -= 1;
            return 0;
        }
    }
    #endregion
    
    #region INIZIALIZZAZIONE BANCO
    /// <summary>
    /// Only keeps references for later checks; no validation takes place here. The Policies string
    /// is not stored.
    /// </summary>
    public void InitializeBench(
         BenchData benchParameters,
         Optimize optimize,
         OutfitCollection outfit,
         DBTools tools,
         Hashtable dbtoolHash,
         TecParameter parTech,
         string Policies,
         Bratelix.AutomaticBench.v2.BenchManager.iBenchManagerSupport BenchManagerSupport)
    {
        BMS = BenchManagerSupport;
        RailsPars = benchParameters;
        WoodOptimize = optimize;
        WoodOutfit = outfit;
        WoodTool = tools;
        WoodDbToolHash = dbtoolHash;
        WoodTech = parTech;

    }
    #endregion
    #region FUNZIONI INTERNE
    //Funzioni Interne------------------------------------------------------------------------
    // From/To Program List
    public bool GetVarValue(int RowNumber, int VarNumber, ref string VarValue)
    {
        bool IsInitiator = false;
        string strData;
        long PieceId;
        string strProg;
        string[] strParOpt;
        double offset_X, offset_Y, offset_Z;
        double overlayLength, remainingLength, auxValue;
        RowData currRow;
        int i;
        PieceId = 0;
        IsInitiator = false;
        offset_X = 0;
        offset_Y = 0;
        offset_Z = 0;
        int natTime = 0;
        overlayLength = 0;
        remainingLength = 0;
        auxValue = 0;
        strData = "";
        i = 0;
        strProg = "";
        foreach (RowData currRow_loopVariable in _progList.Rows)
        {
            currRow = currRow_loopVariable;
            i = i + 1;
            if (i == RowNumber)
            {
                if (currRow.islist == false && currRow.isChild == false && !string.IsNullOrEmpty(currRow.fullFileName) && System.Convert.ToBoolean(currRow.cells[1].value))
                {
                    // The optimizer data puts the program's parameters into strProg as
                    // '|'-separated tokens.
                    _progList.EstraiDatiPerOttimizzatore(currRow, ref strData, ref strProg, ref PieceId, ref IsInitiator, ref offset_X, ref offset_Y, ref offset_Z, ref overlayLength, ref remainingLength, ref auxValue, ref natTime);
                    strParOpt = strProg.Split('|');
                    foreach (string strPar in strParOpt)
                    {
                        // Only tokens starting with '#' are variables. For example, with strProg
                        // "#3=250|#4=12" and VarNumber 3, the token "#3=250" gives the name "3"
                        // and VarValue "250", and the method returns true.
                        if (strPar.IndexOf("#")==0)
                        {
                            string[] str;
                            string x = strPar.Substring(1);
                            str = x.Split('=');
                            // Conversion.Val reads the leading number of the name, so "3" and "3 "
                            // both match VarNumber 3; the first matching token wins.
                            if (VarNumber == System.Convert.ToDouble(Conversion.Val(str[0])))
                            {
                                VarValue = str[1];
                                return true;
                            }
                        }
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }
    public double GetLimitXMinus()
    {
        // Both limits are read from the first field of the first machine parameter set; they are
        // the bounds used by FirstRailIsIn and LastRailIsIn.
        return WoodTech.ParMachine[0].Fields[0].NField.OffSetX;
    }
    public double GetLimitXPlus()
    {
        return WoodTech.ParMachine[0].Fields[0].MField.OffSetX;
    }
    #endregion

    #region FUNZIONI PER PILACCETTE
    // Pialaccette Custom ------------------------------------------
    #region ASSOLUTE DAL PROGRAMMA
    #region GET RELATIVE
    [System.Runtime.CompilerServices.IndexerName("YCupPosition")]
    public double this[int RailNumber, int CupNumber]
    {
        get
        {
            return _benchPositionCalculated.Rails[RailNumber - 1].Pods[CupNumber - 1].YPod;
        }
        set
        {
            _benchPositionCalculated.Rails[RailNumber - 1].Pods[CupNumber - 1].YPod = value;
        }
    }

    public double get_YBasePosition(int RailNumber, int CupNumber)
    {
        double max = 0, ymin = 0;
        double y = 0, Xmax = 0;
        // Only the second out value is returned; the other three are discarded.
        BMS.GetCupLimits(RailNumber, CupNumber, ref max, ref y, ref ymin, ref Xmax);
        return y;
    }
    public double get_XRailPosition(int RailNumber)
    {
        return _benchPositionCalculated.Rails[RailNumber - 1].XRail;
    }
    public void set_XRailPosition(int RailNumber, double value)
    {
        _benchPositionCalculated.Rails[RailNumber - 1].XRail = value;
    }
    #endregion
    #region VERIFICHE
    #region MACCHINA
    public bool FirstRailIsIn()
    {
        // The rail's left edge is its X minus its negative overall dimension. With X 100,
        // OverallDimensionXneg 30 and limit 50, the edge is 70, so the rail is in. Exactly equal
        // to the limit also passes.
        if (get_XRailPosition(1) - RailsPars.RailsParameters[0].OverallDimensionXneg < GetLimitXMinus())
        {
            return false;
        }
        return true;
    }
    public bool LastRailIsIn()
    {
        // The last rail number is the sum of both rail counts, so rails are numbered across both
        // groups, from 1 to that sum.
        int numSlide = RailsPars.GlobalBenchParameters.RailsNumber_SA + RailsPars.GlobalBenchParameters.RailsNumber_TR;
        // Right edge = X + Length + OverallDimensionXpos. For example, 2000 + 1200 + 40 = 3240
        // must not exceed the XPlus limit.
        if (get_XRailPosition(numSlide) + RailsPars.RailsParameters[numSlide-1].Length + RailsPars.RailsParameters[numSlide-1].OverallDimensionXpos > GetLimitXPlus())
        {
            return false;
        }
        return true;
    }
    #endregion
    #region SLITTE
    public bool CupIsIn(int RailNum, int CupNum)
    {
        double limitmax = RailsPars.RailsParameters[RailNum - 1].PodLimitYNeg;
        double limitmin = RailsPars.RailsParameters[RailNum - 1].PodLimitYPos;
        // Passes when Y lies within the inclusive range from PodLimitYNeg to PodLimitYPos; each
        // comparison queries the support object again.
        if (get_YBasePosition(RailNum, CupNum) >= limitmax && get_YBasePosition(RailNum, CupNum) <= limitmin)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool CupCollisionOk(int RailNum, int CupNum)
    {
        //Controlla che i piedi tra di loro non vadano in collisione
        if (get_YBasePosition(RailNum, CupNum) + _benchPosition.Rails[RailNum - 1].Pods[CupNum - 1].BaseHeight <= get_YBasePosition(RailNum, CupNum + 1))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public bool CupsIsIn(int RailNum)
    {
        int CupCount;
        // A rail with zero pods passes.
        for (CupCount = 1; CupCount <= _benchPosition.Rails[RailNum - 1].PodCount; CupCount++)
        {
            if (!CupIsIn(RailNum, CupCount))
            {
                return false;
            }
        }
        return true;
    }
    public bool CupsCollisionOk(int RailNum)
    {
        int CupCount;
        // Checks each adjacent pair (1,2), (2,3) … so a rail with fewer than two pods passes.
        for (CupCount = 1; CupCount <= _benchPosition.Rails[RailNum - 1].PodCount - 1; CupCount++)
        {
            if (!CupCollisionOk(RailNum, CupCount))
            {
                return false;
            }
        }
        return true;
    }

    #endregion
    #region RAILS
    public bool RailCollisionOk(int Railnum)
    {
        // RailsParameters[Railnum] is the next rail's parameters because the array is 0-based.
        // Rail n's right edge must not pass rail n+1's left edge. For example, 500 + 1000 + 20 =
        // 1520 against 1600 − 50 = 1550 passes.
        if (get_XRailPosition(Railnum) + RailsPars.RailsParameters[Railnum - 1].Length + RailsPars.RailsParameters[Railnum - 1].OverallDimensionXpos > get_XRailPosition(Railnum + 1) - RailsPars.RailsParameters[Railnum].OverallDimensionXneg)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public bool RailLimitsOk(int Railnum)
    {
        // Inclusive range: X equal to either limit passes.
        if (get_XRailPosition(Railnum) < RailsPars.RailsParameters[Railnum - 1].RailLimitXNeg)
        {
            return false;
        }
        else if (get_XRailPosition(Railnum) > RailsPars.RailsParameters[Railnum - 1].RailLimitXPos)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    #endregion
    #region COMPLETA
    public bool RailPositionsOk()
    {
        int RailCount;
        // Order of checks: machine edges first, then clearance for pairs 1..N−1, then each rail's
        // own limits; the first failure returns false.
        if (FirstRailIsIn())
        {
            if (LastRailIsIn())
            {
                for (RailCount = 1; RailCount <= (RailsPars.GlobalBenchParameters.RailsNumber_SA + RailsPars.GlobalBenchParameters.RailsNumber_TR - 1); RailCount++)
                {
                    if (!RailCollisionOk(RailCount))
                    {
                        return false;
                    }
                }
                for (RailCount = 1; RailCount <= (RailsPars.GlobalBenchParameters.RailsNumber_SA + RailsPars.GlobalBenchParameters.RailsNumber_TR); RailCount++)
                {
                    if (!RailLimitsOk(RailCount))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    public bool BenchPositionOk()
    {
        int RailNumber;
        // Pod checks run only after every rail check passes, with collisions before ranges, so any
        // failure short-circuits to false.
        if (RailPositionsOk())
        {
            for (RailNumber = 1; RailNumber <= ((short)(RailsPars.GlobalBenchParameters.RailsNumber_SA + RailsPars.GlobalBenchParameters.RailsNumber_TR)); RailNumber++)
            {
                if (!CupsCollisionOk(RailNumber))
                {
                    return false;
                }
            }
            for (RailNumber = 1; RailNumber <= ((short)(RailsPars.GlobalBenchParameters.RailsNumber_SA + RailsPars.GlobalBenchParameters.RailsNumber_TR)); RailNumber++)
            {
                if (!CupsIsIn(RailNumber))
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region PROCEDURE
    /// <summary>
    /// Rails StartRail..EndRail get FirstPosition + k·StepValue, with k counted from 0. Start 2,
    /// End 4, First 100, Step 250 gives 100, 350 and 600; StartRail greater than EndRail changes
    /// nothing.
    /// </summary>
    public void SetFixedStepXRails(int StartRail, int EndRail, double FirstPosition, double StepValue)
    {
        int RailNumber;
        int StepCount = 0;
        for (RailNumber = StartRail; RailNumber <= EndRail; RailNumber++)
        {
            set_XRailPosition(RailNumber, FirstPosition + (StepValue * StepCount));
            StepCount = StepCount + 1;
        }
    }
    public void SetFixedStepLeftXRails(double FirstPosition, double StepValue)
    {
        int RailNumber;
        int StepCount = 0;
        // Covers only rails 1..RailsNumber_SA.
        for (RailNumber = 1; RailNumber <= RailsPars.GlobalBenchParameters.RailsNumber_SA; RailNumber++)
        {
            set_XRailPosition(RailNumber, FirstPosition + (StepValue * StepCount));
            StepCount = StepCount + 1;
        }
    }
    public void SetFixedStepRightXRails(double FirstPosition, double StepValue)
    {
        int RailNumber;
        int StepCount = 0;
        // Covers rails RailsNumber_SA+1 through the last one; the step count restarts at 0, so the
        // first rail of this group gets exactly FirstPosition.
        for (RailNumber = RailsPars.GlobalBenchParameters.RailsNumber_SA + 1; RailNumber <= (short)(RailsPars.GlobalBenchParameters.RailsNumber_SA + RailsPars.GlobalBenchParameters.RailsNumber_TR); RailNumber++)
        {
            set_XRailPosition(RailNumber, FirstPosition + (StepValue * StepCount));
            StepCount = StepCount + 1;
        }
    }
    #endregion
    #endregion
    #endregion
    #endregion

    #region FUNZIONI BENCHMANAGER
    // Policy
    public bool ResolvePolicy(ProgList progList, BenchPosition benchPosition, ref BenchPosition benchPositionCalculated, ArrayList PiecesList, string PolicyName)
    {
        _progList = progList;
        _benchPosition = benchPosition;
        _benchPositionCalculated = benchPositionCalculated;
        _PiecesList = PiecesList;
        _PolicyName = PolicyName;

        //Assegna le posizioni di inizio banco
        _benchPositionCalculated = _benchPosition;
        BMS.Position = _benchPositionCalculated;

        // Any exception from the checks, such as an out-of-range rail or pod number in the
        // parameters, is traced and reported as false instead of propagating.
        try
        {
            //Controlla Posizione Finale del Banco
            return BenchPositionOk();
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceError(ex.ToString());
            return false;
        }
    }
    public bool ExecuteCustomImport(string Folder, string StartProgram)
    {
        // The return value is false whatever the import does.
        CustomImport(Folder, StartProgram);
        return false;
    }
    public bool Calculate(string sToCalculate, ref double Result)
    {
        try
        {
            // Val reads the leading numeric part, so "12.5mm" gives 12.5 and text without a number
            // gives 0; false is returned only if Val throws.
            Result = Conversion.Val(sToCalculate);
            return true;
        }
        catch (Exception ex)
        {
            return false;
        }

    }

    public void CustomImport(object a, object b)
    {

    }
    #endregion
}
