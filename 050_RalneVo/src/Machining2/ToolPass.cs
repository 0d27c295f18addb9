/*
 * Holds the settings of one tool pass on a machining channel. The main constructor builds it from
 * a MachineProfile and a TechnologyLoader: spindle and corrector offsets, then many tool
 * parameters read at fixed positions. For FRESA and FORO work it then spreads the per-slot arrays
 * onto the slots flagged in the active-bit mask. Getters use 1-based slot numbers, and
 * AdvanceToSlice first checks the depth and increment tables, then collapses every per-slot array
 * to one chosen slice. Clone serves PassCollection, and three nested comparers order passes by
 * their offsets, using the sort key as identity.
 */
using System;
using System.Collections.Generic;
using RalneVo.Tecno.v2;
using RalneVo.TorriNia;
using RalneVo.OptiK2.v35;
using Machining;
using Reporting;
using Technology;
using ToolData;

namespace Machining2
{
    internal class ToolPass
    {
        private StatusReporter m_Reporter;
        private string m_strWorkName;
        private int m_nCh;
        private int m_iHous;
        /// <summary>
        /// Packs the parameter index, channel and machine id as iPar + iHous*200 + machineId*400.
        /// For example iPar 3, channel index 1 and machine id 2 give 3 + 200 + 800 = 1003, so
        /// GetSortKey returns 1004.
        /// </summary>
        private int m_iPieceTool;
        private int m_iHousTool;
        private int m_iToolNumHous;
        private int m_iExit;
        private int m_iProgNum;
        private int m_iProgNumIni;
        private int m_iActiveBits;
        private int m_iCodSubWork;
        private int m_iCodWork;
        private int m_iSliceFlags;
        private int m_iToolSlotSet;
        private int m_nUnit;
        private int m_nLayer;
        private int m_iAbsMode;
        private int m_iSelected;
        private int m_iCompMode;
        /// <summary>
        /// X, Y and Z build up in the constructor: first the spindle corrector (only when a
        /// relative spindle is set), then the corrector's own offsets, then the tool-parameter
        /// additions; the comparers sort on these sums.
        /// </summary>
        private double m_dX;
        private double m_dY;
        private double m_dZ;
        private double m_dAngleACaptured;
        private double m_dRadFront;
        private double m_dRadBack;
        private double m_dRadSide;
        private double m_dLenDelta;
        private double m_dPeak;
        private double m_dRoot;
        private double m_dResDepth;
        private double m_dFeed;
        private double m_dSpeed;
        private double m_dApproach;
        private double m_dRetract;
        private double m_dPlunge;
        /// <summary>
        /// Written only by SetStockAllowance and read as degrees by GetVersor.
        /// </summary>
        private double m_dTilt;
        /// <summary>
        /// The six-entry per-slot arrays are read 1-based by the getters. The constructor replaces
        /// them with whatever the parameter reader returns, so their lengths follow the tool data.
        /// </summary>
        private double[] m_arrProf;
        private double[] m_arrPos;
        private double[] m_arrInc;
        private double[] m_arrAngleA;
        private double[] m_arrAngleB;
        private double[] m_arrAngleC;
        private double[] m_arrRot;
        private double[] m_arrFeed;
        /// <summary>
        /// The four-entry arrays hold one value per slice; AdvanceToSlice moves the chosen entry
        /// into a scalar field.
        /// </summary>
        private short[] m_arrSliceFlags;
        private short[] m_arrToolSlot;
        private double[] m_arrSpeed;
        /// <summary>
        /// Set by SetRotation; nothing in this class clears it, although Clone carries it over.
        /// </summary>
        private bool m_bCustomRot;
        private double m_rdRiposiDX;
        private double m_rdRiposiDY;
        /// <summary>
        /// Receives only the spindle's CorrectorZ, without the corrector and tool-parameter
        /// additions that m_dZ gets.
        /// </summary>
        private double m_rdRiposiDZ;

        /// <summary>
        /// Creates arrays of the default sizes filled with zeros and leaves every other field at
        /// its default. Clone copies into these pre-sized arrays with Array.Copy, which throws if a
        /// source array is longer than its target.
        /// </summary>
        internal ToolPass()
        {
            m_strWorkName = string.Empty;
            m_arrProf = new double[6];
            m_arrPos = new double[6];
            m_arrInc = new double[6];
            m_arrAngleA = new double[6];
            m_arrAngleB = new double[6];
            m_arrAngleC = new double[6];
            m_arrRot = new double[6];
            m_arrFeed = new double[6];
            m_arrSliceFlags = new short[4];
            m_arrToolSlot = new short[4];
            m_arrSpeed = new double[4];
        }

        internal ToolPass(MachineProfile pMachSt, StatusReporter pReporter, TechnologyLoader pTechSt, int iHous, int iPar)
        {
            m_strWorkName = string.Empty;
            m_arrProf = new double[6];
            m_arrPos = new double[6];
            m_arrInc = new double[6];
            m_arrAngleA = new double[6];
            m_arrAngleB = new double[6];
            m_arrAngleC = new double[6];
            m_arrRot = new double[6];
            m_arrFeed = new double[6];
            m_arrSliceFlags = new short[4];
            m_arrToolSlot = new short[4];
            m_arrSpeed = new double[4];
            m_Reporter = pReporter;
            m_nCh = pMachSt.GetMachineId();
            m_iHous = iHous;
            m_iPieceTool = iPar + (m_iHous * 200) + (m_nCh * 200 * 2);
            // The tool lookup uses the sort key, so m_iPieceTool must be set before this call.
            // When no tool is found, every field after this point keeps its default, and the
            // arrays stay zero.
            Tool tool = pTechSt.GetTool(pMachSt.GetNextMachineId(), m_iHous + 1, GetSortKey());
            if (tool != null)
            {
                ParCorrectorStruct _parCorrStruct = pTechSt.GetCorrector2(pMachSt.GetMachineId(), iHous);
                CorrectorStruct _corrStruct = _parCorrStruct.GetCorrector(iPar);
                m_iHousTool = _corrStruct.RelativeSpindle;
                m_iToolNumHous = _corrStruct.NumChToolPos;
                // RelativeSpindle is 1-based, with 0 meaning no spindle. A value of 2 reads
                // spindle index 1 and seeds X/Y/Z from it; with 0 the offsets start at zero.
                if (m_iHousTool > 0)
                {
                    ElectroSpindleStruct el = _parCorrStruct.GetSpindle(m_iHousTool - 1);
                    m_dX = el.CorrectorX;
                    m_dY = el.CorrectorY;
                    m_dZ = el.CorrectorZ;
                    m_rdRiposiDZ = el.CorrectorZ;
                }
                // For example, a spindle CorrectorX of 10 plus CorrX 2.5 gives 12.5, before the
                // tool's own X addition further down.
                m_dX += _corrStruct.CorrX;
                m_dY += _corrStruct.CorrY;
                m_dZ += _corrStruct.CorrZ;
                ToolParameterReader ToolDT = new ToolParameterReader(tool);
                m_iProgNum = ToolDT.ReadIntAt162();
                // Keeps the program number as read, because AdvanceToSlice later rewrites
                // m_iProgNum.
                m_iProgNumIni = m_iProgNum;
                m_iActiveBits = ToolDT.ReadIntAt338();
                m_strWorkName = ToolDT.ReadStringAt116();
                m_arrProf = ToolDT.ReadDoubleArrayAt142();
                m_dPeak = ToolDT.ReadDoubleAt16();
                m_iAbsMode = ToolDT.ReadIntAt250();
                m_arrPos = ToolDT.ReadDoubleArrayAt282();
                m_arrInc = ToolDT.ReadDoubleArrayAt306();
                m_iCompMode = ToolDT.ReadIntAt356();

                m_iExit = Convert.ToInt32(_corrStruct.DepthLimit);
                m_iToolSlotSet = ToolDT.ReadIntAt516();
                m_nUnit = ToolDT.ReadIntAt568();
                m_nLayer = ToolDT.ReadIntAt584();
                m_iSliceFlags = ToolDT.ReadIntAt450();
                m_iCodSubWork = ToolDT.ReadIntAt600();
                m_arrFeed = ToolDT.ReadDoubleArrayAt636();
                m_dPlunge = ToolDT.ReadDoubleAt670();
                m_iCodWork = ToolDT.ReadIntAt690();
                m_dLenDelta = ToolDT.ReadDoubleAt430();
                m_arrSliceFlags = ToolDT.ReadShortArrayAt478();
                m_arrToolSlot = ToolDT.ReadShortArrayAt540();
                m_dResDepth = ToolDT.ReadDoubleAt624();
                // When the reader returns null, the tool-slot and speed arrays fall back to four
                // zeros, since AdvanceToSlice and Clone index them directly.
                if (m_arrToolSlot == null)
                {
                    m_arrToolSlot = new short[4];
                }
                m_arrSpeed = ToolDT.ReadDoubleArrayAt780();
                if (m_arrSpeed == null)
                {
                    m_arrSpeed = new double[4];
                }
                m_dRadFront = ToolDT.ReadDoubleAt178();
                m_dRadBack = ToolDT.ReadDoubleAt198();
                m_dRadSide = ToolDT.ReadDoubleAt218();
                // For FORO work the front and back radii come from the drilling Height with a
                // floor of 32, and the side radius gets a floor of 20. A height of 25 gives 32,
                // while a height of 40 gives 40.
                if (m_iCodWork == (int)CodWork.FORO)
                {
                    m_dRadFront = Math.Max(pMachSt.GetDrillingSettings().Height(), 32d);
                    m_dRadBack = Math.Max(pMachSt.GetDrillingSettings().Height(), 32d);
                    m_dRadSide = Math.Max(m_dRadSide, 20d);
                }
                m_dFeed = ToolDT.ReadDoubleAt708();
                m_dSpeed = ToolDT.ReadDoubleAt746();
                m_dApproach = ToolDT.ReadDoubleAt818();
                m_dRetract = ToolDT.ReadDoubleAt866();
                m_arrAngleA = ToolDT.ReadDoubleArrayAt44();
                m_arrAngleB = ToolDT.ReadDoubleArrayAt68();
                m_arrAngleC = ToolDT.ReadDoubleArrayAt92();
                m_arrRot = ToolDT.ReadDoubleArrayAt0();
                // Taken from the first increment entry before the spreading below can move that
                // entry.
                if (m_iCodSubWork == (int)CodSubWork.FRESA_TOROIDALE)
                {
                    m_dRoot = m_arrInc[0];
                }

                m_dX += ToolDT.ReadDoubleAt376();
                m_dY += ToolDT.ReadDoubleAt394();
                m_dZ += ToolDT.ReadDoubleAt412();

                // FRESA_MULTI_PROFILO returns with the arrays as read. Other FRESA passes capture
                // a single A angle first, and that must happen before spreading because it counts
                // positions and clears A. Order matters because each spread counts the positive
                // entries of m_arrPos as it stands. With positions [5,0,0,0,0,0] and bits 1–3 set,
                // positions become [5,5,5,0,0,0]. Increments are spread afterwards using a count
                // of 3, so they become [a,b,c] rather than [a,a,a].
                switch (GetWorkCode())
                {
                    case (int)CodWork.FRESA:
                        if (GetSubWorkCode() == (int)CodSubWork.FRESA_MULTI_PROFILO)
                            return;

                        CaptureSingleAngleA();
                        SpreadOnActiveBits(m_arrRot);
                        SpreadOnActiveBits(m_arrProf);
                        SpreadOnActiveBits(m_arrAngleA);
                        SpreadOnActiveBits(m_arrAngleB);
                        SpreadOnActiveBits(m_arrAngleC);
                        SpreadOnActiveBits(m_arrPos);
                        SpreadOnActiveBits(m_arrInc);
                        SpreadOnActiveBits(m_arrFeed);
                        break;
                    // FORO spreads the same arrays except rotation and feed; other work codes
                    // leave every array as read.
                    case (int)CodWork.FORO:
                        SpreadOnActiveBits(m_arrProf);
                        SpreadOnActiveBits(m_arrAngleA);
                        SpreadOnActiveBits(m_arrAngleB);
                        SpreadOnActiveBits(m_arrAngleC);
                        SpreadOnActiveBits(m_arrPos);
                        SpreadOnActiveBits(m_arrInc);
                        break;
                    default:
                        break;
                }

            }

        }

        internal bool HasCustomRotation()
        {
            return m_bCustomRot;
        }

        internal string GetLabel()
        {
            return m_strWorkName;
        }

        internal double GetCapturedAngleA()
        {
            return m_dAngleACaptured;
        }

        internal int GetProgramNumber()
        {
            return m_iProgNum;
        }

        internal int GetInitialProgramNumber()
        {
            return m_iProgNumIni;
        }

        internal double GetRadiusFront()
        {
            return m_dRadFront;
        }

        internal double GetRadiusBack()
        {
            return m_dRadBack;
        }

        internal double GetRadiusSide()
        {
            return m_dRadSide;
        }

        internal bool IsAbsoluteMode()
        {
            return m_iAbsMode == 1;
        }

        internal double GetRootValue()
        {
            return m_dRoot;
        }

        internal int GetActiveBits()
        {
            return m_iActiveBits;
        }

        /// <summary>
        /// Returns the machine id taken in the constructor plus one.
        /// </summary>
        internal int GetSpindleNumber()
        {
            return m_nCh + 1;
        }

        internal int GetSelectedIndex()
        {
            return m_iSelected;
        }

        /// <summary>
        /// Returns the constructor's iHous plus one, the same 1-based number used for the tool
        /// lookup.
        /// </summary>
        internal int GetChannelNumber()
        {
            return m_iHous + 1;
        }

        /// <summary>
        /// All three comparers treat equal sort keys as the same pass and return 0.
        /// </summary>
        internal int GetSortKey()
        {
            return m_iPieceTool + 1;
        }

        internal int GetRelativeSpindle()
        {
            return m_iHousTool;
        }

        internal int GetToolPosCount()
        {
            return m_iToolNumHous;
        }

        internal int GetDepthLimit()
        {
            return m_iExit;
        }

        internal int GetCompensationMode()
        {
            return m_iCompMode;
        }

        internal double GetTiltAngle()
        {
            return m_dTilt;
        }

        internal bool IsSawSubWork()
        {
            // Covers codes 50 through 55.
            return m_iCodSubWork >= (int)CodSubWork.LAMA_XY && m_iCodSubWork <= (int)CodSubWork.MULTI_LAMA_Y;
        }

        internal double GetCorrectorU()
        {
            return m_rdRiposiDX;
        }

        internal double GetCorrectorV()
        {
            return m_rdRiposiDY;
        }

        internal double GetCorrectorZ()
        {
            return m_rdRiposiDZ;
        }

        /// <summary>
        /// These sums are the sort keys for the nested comparers.
        /// </summary>
        internal double OffsetX
        {
            get { return m_dX; }
        }
        internal double OffsetY
        {
            get { return m_dY; }
        }
        internal double OffsetZ
        {
            get { return m_dZ; }
        }

        internal double GetLengthDelta()
        {
            return m_dLenDelta;
        }

        internal int GetSliceFlags()
        {
            return m_iSliceFlags;
        }

        internal int GetToolSlotSet()
        {
            return m_iToolSlotSet;
        }

        internal int GetUnitCount()
        {
            return m_nUnit;
        }

        internal int GetLayerCount()
        {
            return m_nLayer;
        }

        internal int GetSubWorkCode()
        {
            return m_iCodSubWork;
        }

        internal double GetFirstDepth()
        {
            return m_arrProf[0];
        }

        internal double GetResultDepth()
        {
            return m_dResDepth;
        }

        internal int GetWorkCode()
        {
            return m_iCodWork;
        }

        internal double GetFeedRate()
        {
            return m_dFeed;
        }

        public double GetSpeedRate()
        {
            return m_dSpeed;
        }

        internal double GetApproachDistance()
        {
            return m_dApproach;
        }

        internal double GetRetractDistance()
        {
            return m_dRetract;
        }

        internal double GetPlungeDepth()
        {
            return m_dPlunge;
        }

        /// <summary>
        /// The slot number n is 1-based. The stored value is wrapped into [0, 360), so 725 reads as
        /// 5 and -90 reads as 270. A null array gives 0, and an n outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal double GetRotation(int n)
        {
            double dVal = 0d;
            if (m_arrRot != null)
            {
                dVal = m_arrRot[n - 1];
                while (dVal >= 360d)
                    dVal -= 360d;
                while (dVal < 0d)
                    dVal += 360d;
            }
            return dVal;
        }

        internal double GetAngleA(int n)
        {
            double dVal = 0d;
            if (m_arrAngleA != null)
                dVal = m_arrAngleA[n - 1];
            return dVal;
        }

        internal double GetAngleB(int n)
        {
            double dVal = 0d;
            if (m_arrAngleB != null)
                dVal = m_arrAngleB[n - 1];
            return dVal;
        }

        internal double GetAngleC(int n)
        {
            double dVal = 0d;
            if (m_arrAngleC != null)
                dVal = m_arrAngleC[n - 1];
            return dVal;
        }

        /// <summary>
        /// For saw sub-work the value comes from the position array at the same slot, but only when
        /// the depth array is non-null.
        /// </summary>
        internal double GetDepth(int n)
        {
            double dVal = 0d;
            if (m_arrProf != null)
            {
                dVal = m_arrProf[n - 1];
                if (IsSawSubWork())
                    dVal = m_arrPos[n - 1];
            }
            return dVal;
        }

        internal double GetPeakValue()
        {
            return m_dPeak;
        }

        /// <summary>
        /// Adds the slot's position and increment, so 40 + 5 gives 45. The null check covers the
        /// position array only.
        /// </summary>
        internal double GetEndPosition(int n)
        {
            double dVal = 0d;
            if (m_arrPos != null)
                dVal = m_arrPos[n - 1] + m_arrInc[n - 1];
            return dVal;
        }

        internal double GetIncrement(int n)
        {
            double dVal = 0d;
            if (m_arrInc != null)
                dVal = m_arrInc[n - 1];
            return dVal;
        }

        internal double GetFeedValue(int n)
        {
            double dVal = 0d;
            if (m_arrFeed != null)
                dVal = m_arrFeed[n - 1];
            return dVal;
        }

        /// <summary>
        /// Copies every field except the reporter, so the clone's reporter stays null. Arrays go
        /// into the new instance's own arrays, so later changes to the clone, such as SetRotation
        /// or AdvanceToSlice, leave this pass unchanged.
        /// </summary>
        internal ToolPass Clone()
        {
            ToolPass pNew = new ToolPass();
            pNew.m_bCustomRot = m_bCustomRot;
            Array.Copy(m_arrAngleA, pNew.m_arrAngleA, m_arrAngleA.Length);
            Array.Copy(m_arrAngleB, pNew.m_arrAngleB, m_arrAngleB.Length);
            Array.Copy(m_arrAngleC, pNew.m_arrAngleC, m_arrAngleC.Length);
            pNew.m_strWorkName = m_strWorkName;
            Array.Copy(m_arrProf, pNew.m_arrProf, m_arrProf.Length);
            pNew.m_dPeak = m_dPeak;
            pNew.m_iProgNum = m_iProgNum;
            pNew.m_iProgNumIni = m_iProgNumIni;
            pNew.m_iHous = m_iHous;
            pNew.m_nCh = m_nCh;
            pNew.m_iPieceTool = m_iPieceTool;
            pNew.m_dRadFront = m_dRadFront;
            pNew.m_dRadBack = m_dRadBack;
            pNew.m_dRadSide = m_dRadSide;
            pNew.m_iAbsMode = m_iAbsMode;
            Array.Copy(m_arrPos, pNew.m_arrPos, m_arrPos.Length);
            Array.Copy(m_arrInc, pNew.m_arrInc, m_arrInc.Length);
            pNew.m_dRoot = m_dRoot;
            pNew.m_iActiveBits = m_iActiveBits;
            pNew.m_dAngleACaptured = m_dAngleACaptured;
            pNew.m_iToolNumHous = m_iToolNumHous;
            pNew.m_iHousTool = m_iHousTool;
            pNew.m_iSelected = m_iSelected;
            pNew.m_iCompMode = m_iCompMode;
            pNew.m_iExit = m_iExit;
            pNew.m_rdRiposiDX = m_rdRiposiDX;
            pNew.m_dTilt = m_dTilt;
            pNew.m_rdRiposiDY = m_rdRiposiDY;
            pNew.m_rdRiposiDZ = m_rdRiposiDZ;
            Array.Copy(m_arrRot, pNew.m_arrRot, m_arrRot.Length);
            pNew.m_dX = m_dX;
            pNew.m_dY = m_dY;
            pNew.m_dZ = m_dZ;
            pNew.m_dLenDelta = m_dLenDelta;
            pNew.m_iSliceFlags = m_iSliceFlags;
            Array.Copy(m_arrSliceFlags, pNew.m_arrSliceFlags, m_arrSliceFlags.Length);
            pNew.m_iToolSlotSet = m_iToolSlotSet;
            Array.Copy(m_arrToolSlot, pNew.m_arrToolSlot, m_arrToolSlot.Length);
            pNew.m_nUnit = m_nUnit;
            pNew.m_nLayer = m_nLayer;
            pNew.m_dResDepth = m_dResDepth;
            pNew.m_iCodSubWork = m_iCodSubWork;
            Array.Copy(m_arrFeed, pNew.m_arrFeed, m_arrFeed.Length);
            pNew.m_dPlunge = m_dPlunge;
            pNew.m_iCodWork = m_iCodWork;
            pNew.m_dApproach = m_dApproach;
            pNew.m_dSpeed = m_dSpeed;
            Array.Copy(m_arrSpeed, pNew.m_arrSpeed, m_arrSpeed.Length);
            pNew.m_dRetract = m_dRetract;
            pNew.m_dFeed = m_dFeed;
            return pNew;
        }

        /// <summary>
        /// Stores the value as the tilt angle, which GetTiltAngle returns and GetVersor converts
        /// from degrees.
        /// </summary>
        internal void SetStockAllowance(double dVal)
        {
            m_dTilt = dVal;
        }

        /// <summary>
        /// Stores the raw value at 1-based slot n and marks the rotation as custom; wrapping into
        /// [0, 360) happens only when GetRotation reads it.
        /// </summary>
        internal void SetRotation(double dVal, int n)
        {
            m_bCustomRot = true;
            m_arrRot[n - 1] = dVal;
        }

        /// <summary>
        /// Passes n straight to Utilities.TestBit; callers in this class pass 1-based slot numbers.
        /// </summary>
        internal bool IsBitSet(int n)
        {
            return Utilities.TestBit(GetActiveBits(), n);
        }

        internal int GetZeroValue()
        {
            return 0;
        }

        /// <summary>
        /// The tilt and the wrapped rotation of slot n are converted to radians before the versor
        /// is built.
        /// </summary>
        internal Vector3D GetVersor(int n)
        {
            return Angle.GetVersorFromCBAxis(Angle.DegreesToRadian(GetTiltAngle()), Angle.DegreesToRadian(GetRotation(n)));
        }

        /// <summary>
        /// Returns 214 when any depth is larger than the one before it, so depths must not
        /// increase. Returns 215 when a later slot with positive depth has an increment that is not
        /// strictly greater than the previous one, or that exceeds the first position. Both checks
        /// run before any field changes, so an error leaves the pass untouched, and success returns
        /// 0.
        /// </summary>
        internal int AdvanceToSlice(MachineProfile pMachSt, int iSlice)
        {
            for (int i = 1; i < m_arrProf.Length; i++)
            {
                if (m_arrProf[i] > m_arrProf[i - 1])
                    return 214;
            }
            for (int i = 1; i < m_arrProf.Length; i++)
            {
                if (m_arrProf[i] > 0d)
                {
                    if (m_arrInc[i] <= m_arrInc[i - 1])
                        return 215;
                    if (m_arrInc[i] > m_arrPos[0])
                        return 215;
                }
            }
            m_iSelected = iSlice;
            // Appends the slice number as decimal digits, so program 12 with slice 3 becomes 123.
            // Each further call appends again, and int.Parse throws OverflowException once the
            // number no longer fits in an Int32.
            string strProg = m_iProgNum.ToString();
            strProg += iSlice.ToString();
            m_iProgNum = int.Parse(strProg);
            // Takes the peak from every depth before the depth array is cleared below.
            for (int i = 0; i < m_arrProf.Length; i++)
            {
                m_dPeak = Math.Max(m_dPeak, m_arrProf[i]);
            }

            // iSlice is 1-based. The chosen depth moves to slot 1 and every other slot becomes
            // zero.
            double dVal = m_arrProf[iSlice - 1];
            Array.Clear(m_arrProf, 0, m_arrProf.Length);
            m_arrProf[0] = dVal;

            dVal = m_arrInc[iSlice - 1];
            Array.Clear(m_arrInc, 0, m_arrInc.Length);
            // The delta uses the first position before it is overwritten. For example, position
            // 100, increment 30 and a default feed of 5 give 100 - 30 + 5 = 75; then slot 1 of the
            // positions takes the increment 30, and every increment becomes zero.
            m_dLenDelta = m_arrPos[0] - dVal + pMachSt.GetDefaultFeed(89, 1, null);
            m_arrPos[0] = dVal;

            // Slice flags, tool slot and speed move from their arrays into scalar fields and the
            // arrays are zeroed. With four-entry arrays, an iSlice above 4 throws
            // IndexOutOfRangeException here after the earlier fields have already changed.
            short sVal = m_arrSliceFlags[iSlice - 1];
            Array.Clear(m_arrSliceFlags, 0, m_arrSliceFlags.Length);
            m_iSliceFlags = sVal;

            dVal = m_arrFeed[iSlice - 1];
            Array.Clear(m_arrFeed, 0, m_arrFeed.Length);
            m_arrFeed[0] = dVal;

            sVal = m_arrToolSlot[iSlice - 1];
            Array.Clear(m_arrToolSlot, 0, m_arrToolSlot.Length);
            m_iToolSlotSet = sVal;

            dVal = m_arrSpeed[iSlice - 1];
            Array.Clear(m_arrSpeed, 0, m_arrSpeed.Length);
            m_dSpeed = dVal;
            return 0;
        }

        /// <summary>
        /// nUsed counts the positive entries of m_arrPos. The k-th slot whose bit is set gets old
        /// entry k, and once the sources run out the last one repeats. For example, with nUsed 2,
        /// bits 1, 3 and 4 set and arr [7,9,…], the result is [7,0,9,9,0,0]. With no positive
        /// position the array ends up all zeros, because it is cleared before the check.
        /// </summary>
        private void SpreadOnActiveBits(double[] arr)
        {
            double[] arrOld = new double[arr.Length];
            int nUsed = 0;
            for (int i = 0; i < m_arrPos.Length; i++)
            {
                if (m_arrPos[i] > 0d)
                    nUsed++;
            }
            Array.Copy(arr, arrOld, arrOld.Length);
            Array.Clear(arr, 0, arrOld.Length);
            int iSrc = -1;
            if (nUsed > 0)
            {
                for (int i = 0; i < arrOld.Length; i++)
                {
                    if (IsBitSet(i + 1))
                    {
                        iSrc = Math.Min(iSrc + 1, nUsed - 1);
                        arr[i] = arrOld[iSrc];
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when exactly one position is positive but more than one slot has its bit set.
        /// In that case the first A angle is kept in m_dAngleACaptured and the A array is zeroed;
        /// otherwise nothing changes.
        /// </summary>
        private void CaptureSingleAngleA()
        {
            int _nMil = 0;
            int _nFin = 0;
            for (int _i = 0; _i < m_arrPos.Length; _i++)
            {
                if (m_arrPos[_i] > 0)
                {
                    _nMil++;
                }
            }
            if (_nMil == 1)
            {
                for (int i = 0; i < m_arrPos.Length; i++)
                {
                    if (IsBitSet(i + 1))
                        _nFin++;
                }
                if (_nFin > 1)
                {
                    m_dAngleACaptured = m_arrAngleA[0];
                    Array.Clear(m_arrAngleA, 0, m_arrAngleA.Length);
                }
            }
        }

        /// <summary>
        /// Orders by Y, ascending or descending according to the flag, then by X ascending in both
        /// modes, and finally by sort key when X is equal too.
        /// </summary>
        internal class YThenXComparer : IComparer<ToolPass>
        {
            private bool m_bAscending;

            internal YThenXComparer(bool bAscending)
            {
                m_bAscending = bAscending;
            }

            int IComparer<ToolPass>.Compare(ToolPass p1, ToolPass p2)
            {
                int iRes = 0;
                if (p1.GetSortKey() == p2.GetSortKey())
                    return 0;
                if (m_bAscending)
                {
                    if (p1.OffsetY > p2.OffsetY)
                        iRes = 1;
                    else if (p1.OffsetY < p2.OffsetY)
                        iRes = -1;
                    else if (p1.OffsetX > p2.OffsetX || (p1.OffsetX == p2.OffsetX && p1.GetSortKey() > p2.GetSortKey()))
                        iRes = 1;
                    else
                        iRes = -1;
                }
                else
                {
                    if (p1.OffsetY > p2.OffsetY)
                        iRes = -1;
                    else if (p1.OffsetY < p2.OffsetY)
                        iRes = 1;
                    else if (p1.OffsetX > p2.OffsetX || (p1.OffsetX == p2.OffsetX && p1.GetSortKey() > p2.GetSortKey()))
                        iRes = 1;
                    else
                        iRes = -1;
                }
                return iRes;
            }
        }

        /// <summary>
        /// Orders by X, ascending or descending according to the flag, then by Y ascending in both
        /// modes.
        /// </summary>
        internal class XThenYComparer : IComparer<ToolPass>
        {
            private bool m_bAscending;

            internal XThenYComparer(bool bAscending)
            {
                m_bAscending = bAscending;
            }

            int IComparer<ToolPass>.Compare(ToolPass p1, ToolPass p2)
            {
                int iRes = 0;
                if (p1.GetSortKey() == p2.GetSortKey())
                    return 0;
                if (m_bAscending)
                {
                    if (p1.OffsetX > p2.OffsetX)
                        iRes = 1;
                    else if (p1.OffsetX < p2.OffsetX)
                        iRes = -1;
                    else if (p1.OffsetY > p2.OffsetY)
                        iRes = 1;
                    else
                        iRes = -1;
                }
                else
                {
                    if (p1.OffsetX > p2.OffsetX)
                        iRes = -1;
                    else if (p1.OffsetX < p2.OffsetX)
                        iRes = 1;
                    else if (p1.OffsetY > p2.OffsetY)
                        iRes = 1;
                    else
                        iRes = -1;
                }
                return iRes;
            }
        }

        /// <summary>
        /// Orders by X according to the flag; among equal X, a smaller Y sorts after a larger one,
        /// and the sort key breaks a tie in Y.
        /// </summary>
        internal class XThenReversedYComparer : IComparer<ToolPass>
        {
            private bool m_bAscending;

            internal XThenReversedYComparer(bool bAscending)
            {
                m_bAscending = bAscending;
            }

            int IComparer<ToolPass>.Compare(ToolPass p1, ToolPass p2)
            {
                int iRes = 0;
                if (p1.GetSortKey() == p2.GetSortKey())
                    return 0;
                if (m_bAscending)
                {
                    if (p1.OffsetX > p2.OffsetX)
                        iRes = 1;
                    else if (p1.OffsetX < p2.OffsetX)
                        iRes = -1;
                    else if (p1.OffsetY < p2.OffsetY || (p1.OffsetY == p2.OffsetY && p1.GetSortKey() > p2.GetSortKey()))
                        iRes = 1;
                    else
                        iRes = -1;
                }
                else
                {
                    if (p1.OffsetX > p2.OffsetX)
                        iRes = -1;
                    else if (p1.OffsetX < p2.OffsetX)
                        iRes = 1;
                    else if (p1.OffsetY < p2.OffsetY || (p1.OffsetY == p2.OffsetY && p1.GetSortKey() > p2.GetSortKey()))
                        iRes = 1;
                    else
                        iRes = -1;
                }
                return iRes;
            }
        }

        internal enum CodSubWork
        {
            PUNTA_PIATTA = 0,
            PUNTA_LANCIA = 1,
            PUNTA_SVASATA = 2,
            PUNTA_CON_LAMATORE = 3,
            FRESA_TAGLIO = 100,
            FRESA_TOROIDALE = 110,
            FRESA_MULTI_CONICO = 120,
            FRESA_MULTI_PROFILO = 124,
            FRESA_LAMELLO_SUP_ORIZZ = 131,
            FRESA_LAMELLO_SUP_VERT = 132,
            FRESA_LAMELLO_LAT = 133,
            /// <summary>
            /// IsSawSubWork tests the numeric range, so any value added between LAMA_XY and
            /// MULTI_LAMA_Y, such as 53, also counts as saw sub-work.
            /// </summary>
            LAMA_XY = 50,
            LAMA_X = 51,
            LAMA_Y = 52,
            MULTI_LAMA_X = 54,
            MULTI_LAMA_Y = 55,
        }

        /// <summary>
        /// The constructor spreads the per-slot arrays only for FORO and FRESA, and only FORO gets
        /// the radius floors.
        /// </summary>
        internal enum CodWork
        {
            FORO = 1,
            FRESA = 2,
            LAMA = 3,
            INSERIMENTO = 4,
        }
    }
}
