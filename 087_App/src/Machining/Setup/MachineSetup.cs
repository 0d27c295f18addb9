/*
 * Holds one machine module's ranges, heights, speeds, spindle limits and default spacings, read
 * from the module's binary parameter table and from the technology loader, together with the head
 * section and the two axis zones built from them. The caller must call LoadTable, then
 * LoadParameters, then BuildChildren; the accessors, lookups and ArrangeAxes read what those steps
 * stored. The table file is a fixed header followed by row-major doubles, and LoadParameters takes
 * values from fixed cells. Query methods map numeric operation-type and face codes to speeds,
 * limits and spacings, and ValidatePosition compares the job's piece size with the loaded ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;

using RalneVo.ClassLibraries;

using Cutting;
using Layout2;
using Records;
using Slots;
using Spindle.Correction;
using Technology;
using Zones;

namespace Machining.Setup
{
    internal class MachineSetup
    {
        /// <summary>
        /// ReadHeader fills these fields in file order; only RowCount and ColumnCount are used, to
        /// size and fill the table.
        /// </summary>
        internal struct ParameterHeader
        {
            internal int HeaderId;
            internal int TypeCode;
            internal int Count1;
            internal int Count2;
            internal int Value1;
            internal int Value2;
            internal int Value3;
            internal int Value4;
            internal int Value5;
            internal int Value6;
            internal int Value7;
            internal int RowCount;
            internal int ColumnCount;
        }

        private ParameterHeader progInfo;
        private CuttingJob cfgSect;
        private TechnologyLoader iniPar;
        private RalneVo.DBConf.v2.Machine line;
        private List<HeadPairLayout> lstSections;
        private List<ZoneLimits> lstAxes;
        /// <summary>
        /// Raw table of RowCount rows and at least 22 columns; columns past the file's ColumnCount
        /// stay 0.
        /// </summary>
        private double[,] progTblPars;
        /// <summary>
        /// Zero-based module index on the line; ModuleNumber adds 1 for error reports.
        /// </summary>
        private int optiMNbr;
        /// <summary>
        /// Set from the job's record 2500: its Ratio for module 0, its Scale for module 1,
        /// otherwise left 0.
        /// </summary>
        private int configuredValue;
        private int lstProg;
        private int maxDrillMotor;
        private int maxRouterMotor;
        private int maxBladeMotor;
        private short flagged;
        private short stage;
        private short alternate;
        private double minX;
        private double maxX;
        private double pieceYMin;
        private double pieceYMax;
        private double minZ;
        private double maxZ;
        private double extent;
        private double requiredExtent;
        private double approachDistance;
        private double returnHeight;
        private double safeHeight;
        private double entryDepth;
        private double exitDepth;
        private double kerfWidth;
        private double topLimit;
        private double offsetTop;
        private double baseHeight;
        private double reserveA;
        private double reserveB;
        private double rallInPercent;
        private double rallOutPercent;
        private double velInsertedArc;
        private double velInBlade;
        private double velInHorDrill;
        private double velInVerDrill;
        private double velInRouter;
        private double velInterpRouter;
        private double velInterpBlade;
        private double defaultAirBlade;
        private double defaultAirHor;
        private double defaultAirLateral;
        private double defaultAirVer;
        private double defaultAirRouter;
        private double defaultAirInsert;
        private double headLength;
        private double tailLength;
        private short modeOne;
        private short altMode;
        /// <summary>
        /// Six entries each, filled from table row 3 by LoadParameters and read through the
        /// one-based GetValueA to GetValueE.
        /// </summary>
        private double[] valuesA;
        private double[] valuesB;
        private double[] valuesC;
        private double[] valuesD;
        private double[] valuesE;
        
        /// <summary>
        /// Form used by Clone; job, loader, line entry and table stay null until values are copied
        /// in, and modeOne starts at 1.
        /// </summary>
        internal MachineSetup()
        {
            lstSections = new List<HeadPairLayout>();
            lstAxes = new List<ZoneLimits>();
            modeOne = 1;
            
            valuesA = new double[6];
            valuesB = new double[6];
            valuesC = new double[6];
            valuesD = new double[6];
            valuesE = new double[6];
        }
        
        internal MachineSetup(CuttingJob c, TechnologyLoader i, RalneVo.DBConf.v2.Line l, int mNbr)
        {
            lstSections = new List<HeadPairLayout>();
            lstAxes = new List<ZoneLimits>();
            modeOne = 1;

            valuesA = new double[6];
            valuesB = new double[6];
            valuesC = new double[6];
            valuesD = new double[6];
            valuesE = new double[6];
            
            cfgSect = c;
            iniPar = i;
            line = l.Machines.GetByIndex(mNbr);
            optiMNbr = mNbr;

            // List.Find returns null when no record has code 2500; the record is dereferenced only
            // for modules 0 and 1.
            ProfileRecord record = cfgSect.GetItems().Find(delegate(ProfileRecord delRow) { return delRow.RecordCode == 2500; });
            
            if (mNbr == 0)
            {
                configuredValue = Convert.ToInt32(record.Ratio);
            }

            if (mNbr == 1)
            {
                configuredValue = Convert.ToInt32(record.Scale);
            }

            // int.Parse throws if the INI value is not a whole number, so construction fails for
            // that module.
            lstProg = int.Parse(TpaIni.GetIniStringInSection(u.LookupTable.bcq(2424), u.LookupTable.bcq(2446), u.LookupTable.bcq(2162)));
        }

        internal bool HasModeOne()
        {
            return modeOne == 1;
        }

        internal double MinY()
        {
            return pieceYMin;
        }

        internal double MaxY()
        {
            return pieceYMax;
        }

        internal short GetStage()
        {
            return stage;
        }

        internal void SetStage(short value)
        {
            stage = value;
        }

        internal double TopLimit()
        {
            return topLimit;
        }

        internal double BaseHeight()
        {
            return baseHeight;
        }

        /// <summary>
        /// Reads the first axis zone, so BuildChildren must have run; adds the offset taken from
        /// table row 9.
        /// </summary>
        internal double FirstAxisTop()
        {
            return Axes()[0].Pitch() + offsetTop;
        }

        internal bool IsAltMode()
        {
            return altMode == 1;
        }

        internal int ModuleIndex()
        {
            return optiMNbr;
        }

        internal double OffsetTop()
        {
            return offsetTop;
        }

        internal double ApproachDistance()
        {
            return approachDistance;
        }

        internal List<HeadPairLayout> Sections()
        {
            return lstSections;
        }

        internal List<ZoneLimits> Axes()
        {
            return lstAxes;
        }

        internal double Extent()
        {
            return extent;
        }

        internal double MinX()
        {
            return minX;
        }

        internal double MaxX()
        {
            return maxX;
        }

        /// <summary>
        /// Width of the first zone's bounds, including any narrowing already done by ArrangeAxes.
        /// </summary>
        internal double FirstAxisSpan()
        {
            return lstAxes[0].Bounds.Max - lstAxes[0].Bounds.Min;
        }

        internal double HeadLength()
        {
            return headLength;
        }

        internal double KerfWidth()
        {
            return kerfWidth;
        }

        internal double[,] Table()
        {
            return progTblPars;
        }

        /// <summary>
        /// One-based number for error reports: index 0 gives 1.
        /// </summary>
        internal int ModuleNumber()
        {
            return optiMNbr + 1;
        }

        internal double SafeHeight()
        {
            return safeHeight;
        }

        internal double ReturnHeight()
        {
            return returnHeight;
        }

        internal double EntryDepth()
        {
            return entryDepth;
        }

        internal double ExitDepth()
        {
            return exitDepth;
        }

        internal double TailLength()
        {
            return tailLength;
        }

        internal double RallInPercent()
        {
            return rallInPercent;
        }

        internal double RallOutPercent()
        {
            return rallOutPercent;
        }

        internal double ReserveA()
        {
            return reserveA;
        }

        internal double ReserveB()
        {
            return reserveB;
        }

        internal bool IsFlagged()
        {
            return flagged == 1;
        }

        internal bool IsAlternate()
        {
            return alternate == 1;
        }

        internal double MinZ()
        {
            return minZ;
        }

        internal double MaxZ()
        {
            return maxZ;
        }

        internal int ConfiguredValue()
        {
            return configuredValue;
        }

        internal int IniSetting()
        {
            return lstProg;
        }

        internal double InsertVelocity()
        {
            return velInsertedArc;
        }

        /// <summary>
        /// Reads the module's table file from its module directory. Returns -1 without touching the
        /// table when the file is absent, 0 on success, and 177 for any exception while opening or
        /// reading, including a file shorter than its header declares; in that case the table may
        /// already be allocated and partly filled.
        /// </summary>
        internal int LoadTable()
        {
            int error = 0;
            FileStream fs = null;
            BinaryReader br = null;

            string programFile = (TpaIni.GetDirModule(optiMNbr) + u.LookupTable.bcq(2476)).ToUpperInvariant();
            if (!System.IO.File.Exists(programFile)) return -1;
        
            try
            {
                fs = System.IO.File.Open(programFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                br = new System.IO.BinaryReader(fs);
                
                // The header takes 48 bytes: an Int32, two Int16 counts, then ten Int32 values.
                // Doubles follow row by row, ColumnCount per row. Example: RowCount 10 and
                // ColumnCount 18 allocate a 10 by 22 table and read 180 doubles, leaving columns
                // 18 to 21 at 0.
                if (ReadHeader(br))
                {
                    // At least 22 columns are allocated so the fixed column reads in
                    // LoadParameters, up to index 21, stay in range for narrower files.
                    progTblPars = new double [progInfo.RowCount, System.Math.Max(22, progInfo.ColumnCount)];
                    
                    for (int i = 0; i < progInfo.RowCount; ++i)
                    {
                        for (int j = 0; j < progInfo.ColumnCount; ++j)
                        {
                            progTblPars[i, j] = br.ReadDouble();
                        }
                    }
                }
            }
            catch
            {
                error = 177;
            }
            finally
            {
                // Closing in finally releases the file on both the success and the failure path.
                if (br != null) br.Close();
                if (fs != null) fs.Close();
            }

            return error;
        }

        /// <summary>
        /// The value accessors take n from 1 to 6 and return 0 outside that range instead of
        /// throwing; GetValueB(1) returns valuesB[0].
        /// </summary>
        internal double GetValueB (int n)
        {
            if (n < 1 || n > valuesB.Length) return 0;
            return valuesB[n - 1];
        }

        internal double GetValueA (int n)
        {
            if (n < 1 || n > valuesA.Length) return 0;
            return valuesA[n - 1];
        }

        internal double GetValueC (int n)
        {
            if (n < 1 || n > valuesC.Length) return 0;
            return valuesC[n - 1];
        }

        internal double GetValueD (int n)
        {
            if (n < 1 || n > valuesD.Length) return 0;
            return valuesD[n - 1];
        }

        internal double GetValueE (int n)
        {
            if (n < 1 || n > valuesD.Length) return 0;
            return valuesE[n - 1];
        }

        /// <summary>
        /// Must follow a successful LoadTable: it reads rows 0, 1, 3, 7, 8 and 9, so a null table
        /// or one with fewer than 10 rows throws. Speeds, spindle limits and default air values
        /// come from the loader's entry for this module; ranges, heights and modes come from fixed
        /// table cells, except maxZ, which is the loader's maximum piece height.
        /// </summary>
        internal void LoadParameters()
        {
            int k = 0;

            RalneVo.Tecno.v2.ParMachineStruct pm = iniPar.GetMachine(optiMNbr);
            
            defaultAirBlade         = pm.DefaultAir.DefaultAirBlade;
            defaultAirHor           = pm.DefaultAir.DefaultAirHor;
            defaultAirLateral       = pm.DefaultAir.DefaultAirLateral;
            defaultAirRouter        = pm.DefaultAir.DefaultAirRouter;
            defaultAirVer           = pm.DefaultAir.DefaultAirVer;
            defaultAirInsert        = pm.DefaultAir.DefaultAirInsert;

            rallInPercent           = pm.Speed.PercRallIn;
            rallOutPercent          = pm.Speed.PercRallOut;
            velInBlade              = pm.Speed.VelInBlade;
            velInHorDrill           = pm.Speed.VelInHorDrill;
            velInRouter             = pm.Speed.VelInRouter;
            velInsertedArc          = pm.Speed.VelInsertedArc;
            velInterpBlade          = pm.Speed.VelInterpBlade;
            velInterpRouter         = pm.Speed.VelInterpRouter;
            velInVerDrill           = pm.Speed.VelInVerDrill;

            maxDrillMotor           = pm.Speed.MaxRPMDrill;
            maxRouterMotor          = pm.Speed.MaxRPMRouter;
            maxBladeMotor           = pm.Speed.MaxRPMBlade;

            minX                    = progTblPars[0, 2];
            maxX                    = progTblPars[0, 3];
            pieceYMin               = progTblPars[0, 4];
            pieceYMax               = progTblPars[0, 5];
            minZ                    = progTblPars[0, 6];
            maxZ                    = pm.DefaultAir.MaxPieceHeight;
            extent                  = progTblPars[0, 8];
            // Convert.ToInt16 rounds the stored double to the nearest whole number (ties to even);
            // a result of 1 makes HasModeOne or IsAltMode true.
            modeOne                 = Convert.ToInt16(progTblPars[0, 17]);
            altMode                 = Convert.ToInt16(progTblPars[0, 18]);
            approachDistance        = progTblPars[0, 10];
            safeHeight              = progTblPars[0, 14];
            returnHeight            = progTblPars[0, 13];
            entryDepth              = progTblPars[0, 15];
            exitDepth               = progTblPars[0, 16];
            kerfWidth               = progTblPars[0, 12];

            // Rows 7, 8 and 9 are read at column 8.
            topLimit                = progTblPars[7, 8];
            offsetTop               = progTblPars[9, 8];
            baseHeight              = progTblPars[8, 8];

            // Row 1 supplies the head and tail lengths, the alternate flag and two reserve values.
            headLength              = progTblPars[1, 0];
            tailLength              = progTblPars[1, 1];
            alternate               = Convert.ToInt16(progTblPars[1, 2]);
            reserveA                = progTblPars[1, 3];
            reserveB                = progTblPars[1, 4];

            // k stays 0 for i = 0 and i = 1 and is i - 1 afterwards, so the first two entries of
            // each array come from the same group of four columns. Example: i = 0 and i = 1 read
            // columns 2 to 5, i = 2 reads 6 to 9, and i = 5 reads 18 to 21, the last column the
            // 22-column minimum guarantees.
            for (int i = 0; i < valuesA.Length; ++i)
            {
                if (i > 0)
                {
                    k = i - 1;
                }

                valuesA[i]          = progTblPars[3, 2 + k * 4];
                valuesB[i]          = progTblPars[3, 3 + k * 4];
                valuesC[i]          = progTblPars[3, 4 + k * 4];
                valuesD[i]          = progTblPars[3, 5 + k * 4];
            }

            // The first two entries of valuesE both take column 1 of row 3.
            valuesE[0]              = progTblPars[3, 1];
            valuesE[1]              = progTblPars[3, 1];

            // GetUpperBound(1) is the last column index, so entries 2 to 5 are filled only when
            // the table has at least 26 columns; otherwise they keep 0 from the constructor.
            if (progTblPars.GetUpperBound(1) >= 25)
            {
                valuesE[2]          = progTblPars[3, 22];
                valuesE[3]          = progTblPars[3, 23];
                valuesE[4]          = progTblPars[3, 24];
                valuesE[5]          = progTblPars[3, 25];
            }
        }

        /// <summary>
        /// Creates the section first and the two axis zones second, passing this instance to each.
        /// </summary>
        internal void BuildChildren()
        {
            CreateSections();
            CreateAxes();
        }

        /// <summary>
        /// Returns the first section holding a slot whose SubNumber equals code, or null;
        /// FindItemByCode runs the same search but returns the slot.
        /// </summary>
        internal HeadPairLayout FindSectionByCode(int code)
        {
            foreach (HeadPairLayout layout in Sections())
            {
                foreach (HeadSlot slot in layout.Slots())
                {
                    if (slot.SubNumber() == code) return layout;
                }
            }

            return null;
        }

        internal HeadSlot FindItemByCode(int code)
        {
            foreach (HeadPairLayout layout in Sections())
            {
                foreach (HeadSlot slot in layout.Slots())
                {
                    if (slot.SubNumber() == code) return slot;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans sections in order and returns the first marker a section finds by index, or null
        /// when no section has one.
        /// </summary>
        internal ToolCorrection FindCutOperation(int index)
        {
            ToolCorrection correction = null;

            foreach (HeadPairLayout layout in Sections())
            {
                correction = layout.FindFirstMarkerByIndex(index);

                if (correction != null) break;
            }

            return correction;
        }

        internal ToolCorrection FindAltOperation(int kind)
        {
            ToolCorrection correction = null;

            foreach (HeadPairLayout layout in Sections())
            {
                correction = layout.FindFirstMarkerByKind(kind);

                if (correction != null) break;
            }

            return correction;
        }

        /// <summary>
        /// Type codes 81 and 85 give the drill limit, 89 and 206 the router limit, 95 the blade
        /// limit; any other code gives 0.
        /// </summary>
        internal int GetMaxRpm(int type)
        {
            int ret = 0;

            switch (type)
            {
                case 81:
                case 85:
                    ret = maxDrillMotor;
                    break;
                case 89:
                case 206:
                    ret = maxRouterMotor;
                    break;
                case 95:
                    ret = maxBladeMotor;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Uses the same grouping as GetMaxRpm, plus 2412 and 2413 for router interpolation and
        /// 2450 for blade interpolation. For drill codes, faces up to 2 take the vertical speed and
        /// higher faces the horizontal one, so type 81 on face 4 returns velInHorDrill. Unknown
        /// types return 0.
        /// </summary>
        internal double GetVelocity(int type, int face)
        {
            double ret = 0;

            switch (type)
            {
                case 81:
                case 85:
                    if (face <= 2)
                    {
                        ret = velInVerDrill;
                    }
                    else
                    {
                        ret = velInHorDrill;
                    }
                    break;
                case 89:
                case 206:
                    ret = velInRouter;
                    break;
                case 95:
                    ret = velInBlade;
                    break;
                case 2412:
                case 2413:
                    ret = velInterpRouter;
                    break;
                case 2450:
                    ret = velInterpBlade;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Drill codes 81, 85 and 102 choose the vertical, horizontal or lateral default by face
        /// (up to 2, 3 or 5, 4 or 6); any other face, or a default of 0 or less, falls back to 10,
        /// so face 7 gives 10. Router and blade codes prefer the correction's maximum depth, then
        /// the machine default, then 10. Code 50 returns the insert default with no fallback, and
        /// unknown codes return 0.
        /// </summary>
        internal double GetDefaultSpacing(int type, int face, ToolCorrection correction)
        {
            double ret = 0;

            switch (type)
            {
                case 81:
                case 85:
                case 102:
                    if (face <= 2)
                    {
                        ret = defaultAirVer;
                    }
                    else if (face == 3 || face == 5)
                    {
                        ret = defaultAirHor;
                    }
                    else if (face == 4 || face == 6)
                    {
                        ret = defaultAirLateral;
                    }

                    if (ret <= 0) ret = 10;
                    break;
                case 50:
                    ret = defaultAirInsert;
                    break;
                case 89:
                case 206:
                    if (correction != null) ret = correction.GetMaxDepth();
                    if (ret <= 0) ret = defaultAirRouter;
                    if (ret <= 0) ret = 10;
                    break;
                case 95:
                    if (correction != null) ret = correction.GetMaxDepth();
                    if (ret <= 0) ret = defaultAirBlade;
                    if (ret <= 0) ret = 10;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Needs the two zones from BuildChildren. With the second zone enabled, each zone gets a
        /// 0.1 margin at its outer end and the first must end at least the second's width plus
        /// height before the second ends. Example: first [0, 480], second [100, 500], width 20,
        /// height 30: second max 499.9, first max min(480, 449.9) = 449.9, first min 0.1, second
        /// min max(100, 50.1) = 100.
        /// </summary>
        internal void ArrangeAxes()
        {
            ZoneLimits first = Axes()[0];
            ZoneLimits second = Axes()[1];

            if (second.IsEnabled())
            {
                second.Bounds.Max -= 0.1;
                first.Bounds.Max = System.Math.Min(first.Bounds.Max, second.Bounds.Max - second.Width() - second.Height());
                first.Bounds.Min += 0.1;
                second.Bounds.Min = System.Math.Max(second.Bounds.Min, first.Bounds.Min + second.Width() + second.Height());
            }
            else
            {
                first.Bounds.Min += 0.1;
                first.Bounds.Max -= 0.1;
            }

            // When the job's cut flag is 1, both zones lose half the kerf width at each end; a
            // kerf of 4 moves every bound inward by 2.
            if (cfgSect.GetCutFlag() == 1)
            {
                first.Bounds.Min += kerfWidth / 2;
                first.Bounds.Max -= kerfWidth / 2;
                second.Bounds.Min += kerfWidth / 2;
                second.Bounds.Max -= kerfWidth / 2;
            }

            // Extent can only grow here: it takes the required extent when that exceeds the value
            // loaded from the table.
            requiredExtent = first.RightPadding() + second.RightPadding() + second.Height();
            extent = System.Math.Max(extent, requiredExtent);
        }

        /// <summary>
        /// Compares the job's piece width, height and depth with the X, Y and Z ranges, limits
        /// counting as valid, and returns the first failing code: 145 or 146 below or above X, 147
        /// or 148 for Y, 149 or 150 for Z. Next, any zone whose left padding exceeds the piece
        /// width gives 166; 0 means every check passed. Example: width 150 against X range [200,
        /// 2500] returns 145.
        /// </summary>
        internal int ValidatePosition()
        {
            if (cfgSect.GetPieceWidth() < MinX())
            {
                return 145;
            }
            if (cfgSect.GetPieceWidth() > MaxX())
            {
                return 146;
            }

            if (cfgSect.GetPieceHeight() < MinY())
            {
                return 147;
            }
            if (cfgSect.GetPieceHeight() > MaxY())
            {
                return 148;
            }

            if (cfgSect.GetPieceDepth() < MinZ())
            {
                return 149;
            }
            if (cfgSect.GetPieceDepth() > MaxZ())
            {
                return 150;
            }

            foreach (ZoneLimits zone in Axes())
            {
                if (zone.LeftPadding() > cfgSect.GetPieceWidth())
                {
                    return 166;
                }
            }

            return 0;
        }

        /// <summary>
        /// Copies the scalar settings and the five value arrays into a new instance and clones each
        /// section and zone through their own clone methods. The job, loader, line entry, header
        /// and raw table are not copied, so the clone's references to them stay null.
        /// </summary>
        internal MachineSetup Clone()
        {
            MachineSetup ret = new MachineSetup();

            ret.modeOne = modeOne;
            ret.pieceYMax = pieceYMax;
            ret.pieceYMin = pieceYMin;
            ret.stage = stage;
            ret.topLimit = topLimit;
            ret.defaultAirBlade = defaultAirBlade;
            ret.defaultAirHor = defaultAirHor;
            ret.defaultAirLateral = defaultAirLateral;
            ret.defaultAirRouter = defaultAirRouter;
            ret.defaultAirVer = defaultAirVer;
            ret.defaultAirInsert = defaultAirInsert;
            ret.baseHeight = baseHeight;
            ret.altMode = altMode;

            foreach (HeadPairLayout item in Sections())
            {
                ret.Sections().Add(item.CloneLayout());
            }

            foreach (ZoneLimits item in Axes())
            {
                ret.Axes().Add(item.Clone());
            }

            ret.offsetTop = offsetTop;
            ret.maxX = maxX;
            ret.minX = minX;
            ret.requiredExtent = requiredExtent;
            ret.extent = extent;
            ret.maxDrillMotor = maxDrillMotor;
            ret.maxRouterMotor = maxRouterMotor;
            ret.maxBladeMotor = maxBladeMotor;
            ret.approachDistance = approachDistance;
            ret.optiMNbr = optiMNbr;
            ret.safeHeight = safeHeight;
            ret.returnHeight = returnHeight;
            ret.entryDepth = entryDepth;
            ret.exitDepth = exitDepth;
            ret.tailLength = tailLength;
            ret.headLength = headLength;
            ret.kerfWidth = kerfWidth;
            ret.rallInPercent = rallInPercent;
            ret.rallOutPercent = rallOutPercent;
            ret.reserveA = reserveA;
            ret.reserveB = reserveB;
            ret.flagged = flagged;
            ret.alternate = alternate;
            ret.maxZ = maxZ;
            ret.minZ = minZ;
            ret.velInBlade = velInBlade;
            ret.velInHorDrill = velInHorDrill;
            ret.velInRouter = velInRouter;
            ret.velInsertedArc = velInsertedArc;
            ret.velInterpRouter = velInterpRouter;
            ret.velInterpBlade = velInterpBlade;
            ret.velInVerDrill = velInVerDrill;
            ret.configuredValue = configuredValue;
            ret.lstProg = lstProg;

            // Array.Copy fills the clone's own arrays, so later changes to either instance's
            // values leave the other unchanged.
            System.Array.Copy(valuesA, ret.valuesA, valuesA.Length);
            System.Array.Copy(valuesB, ret.valuesB, valuesB.Length);
            System.Array.Copy(valuesC, ret.valuesC, valuesC.Length);
            System.Array.Copy(valuesD, ret.valuesD, valuesD.Length);
            System.Array.Copy(valuesE, ret.valuesE, valuesE.Length);
            
            return ret;
        }

        /// <summary>
        /// Reads the fields in file order, widening the two 16-bit counts to int. It always returns
        /// true, so only an exception from a short stream stops the table read.
        /// </summary>
        private bool ReadHeader(BinaryReader br)
        {
            progInfo.HeaderId    = br.ReadInt32();
            progInfo.RowCount    = br.ReadInt16();
            progInfo.ColumnCount = br.ReadInt16();
            progInfo.TypeCode    = br.ReadInt32();
            progInfo.Count1      = br.ReadInt32();
            progInfo.Count2      = br.ReadInt32();
            progInfo.Value1      = br.ReadInt32();
            progInfo.Value2      = br.ReadInt32();
            progInfo.Value3      = br.ReadInt32();
            progInfo.Value4      = br.ReadInt32();
            progInfo.Value5      = br.ReadInt32();
            progInfo.Value6      = br.ReadInt32();
            progInfo.Value7      = br.ReadInt32();

            return true;
        }

        /// <summary>
        /// Builds exactly one section, index 0, which Sections and the lookups iterate.
        /// </summary>
        private void CreateSections()
        {
            HeadPairLayout layout = null;

            for (short s = 0; s < 1; ++s)
            {
                layout = new HeadPairLayout(this, iniPar, line, cfgSect, s);
                lstSections.Add(layout);
            }
        }

        /// <summary>
        /// Builds exactly two zones, indices 0 and 1; ArrangeAxes and FirstAxisSpan index into
        /// these directly.
        /// </summary>
        private void CreateAxes()
        {
            ZoneLimits zone = null;

            for (short s = 0; s < 2; ++s)
            {
                zone = new ZoneLimits(this, line, s);
                lstAxes.Add(zone);
            }
        }
    }
}
