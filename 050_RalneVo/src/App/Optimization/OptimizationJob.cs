/*
 * Runs one optimization job. Configure (or Initialize) resolves the input path, reads settings
 * from TpaIni and clears old report files. ProcessResults checks the key, runs CadOpti and loads
 * its result matrix into ConfigRecord entities, picking out board data, piece frames and sort
 * options along the way. ClassifyCuts splits those entities into beam, profile-cut and piece lists
 * by face. ValidateCuts checks each item and every machine profile and reports the first failure
 * through the StatusReporter. IsOutputStale compares a stamp in an earlier output file with the
 * current job to decide whether work must be redone.
 */
namespace App.Optimization
{
    using ad;
    using App.Planning;
    using Beams;
    // using c; (no file holds it; nothing of it is used)
    using CadMemberModel;
    using Cutting.Lists;
    using Cutting.Profiles;
    using CuttingPieces;
    using Machining;
    using Modeling;
    using PieceCollections;
    using Pieces;
    using Reporting;
    using Spacers;
    using Technology;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using RalneVo.ClassLibraries;
    using RalneVo.CadOpti.v2;
    using RalneVo.OptiK2.v35;

    /// <summary>
    /// Holds both the configuration and the working lists, so the call order matters: Configure,
    /// then ProcessResults, then ClassifyCuts, then ValidateCuts. Each step reads fields the
    /// previous one filled, and IsOutputStale also reads the board values that ProcessResults sets.
    /// </summary>
    internal class OptimizationJob
    {
        /// <summary>
        /// Receives every error code this class raises. Only the constructor that takes a reporter
        /// sets it; the parameterless one leaves it null.
        /// </summary>
        private StatusReporter reporter;
        private CadOpti cadOpti;
        /// <summary>
        /// Holds the rows of the last successful optimizer result, in matrix order. ClassifyCuts
        /// passes each record's position in this list to the element it builds, so removing or
        /// reordering records shifts those positions.
        /// </summary>
        private List<ConfigRecord> entities;
        /// <summary>
        /// Defaults to EDITOR. Set it with SetCallType before Configure, because Configure uses it
        /// to decide which parameters to keep.
        /// </summary>
        private TipoChiamata callType;
        private Optimize.TipoOrdinamento sortMode;
        private Optimize.TipoOrdinProfiliFresa profileSortMode;
        private List<int> profileCodes;
        /// <summary>
        /// Holds the piece frames built from kind 2502 rows, keyed by each frame's kind. Configure
        /// clears it and ProcessResults fills it.
        /// </summary>
        private SortedList<System.Int32, PieceFrame> resultsByKey;
        /// <summary>
        /// This list and the three below are cleared and refilled by ClassifyCuts, then checked and
        /// sorted by ValidateCuts.
        /// </summary>
        private ElementList cutList;
        private CutList lineCuts;
        private PieceList pieceCuts;
        private ElementList pendingCuts;
        private bool hasFrontFace;
        private bool hasBackFace;
        /// <summary>
        /// True when the key-mode setting in TpaIni equals a fixed marker string. Configure sets it
        /// and Clone copies it.
        /// </summary>
        private bool keyModeDefault;
        private System.Boolean hasBlockingItems;
        private System.Boolean simpleInit;
        private double boardWidth;
        private double boardHeight;
        private System.Double boardDepth;
        private System.Double offsetX;
        private System.Double offsetY;
        private System.Double offsetZ;
        private System.String inputPath;
        private System.String reportDirectory;
        private System.String resultFilePath;
        private System.String logFilePath;
        /// <summary>
        /// Holds the sequence digit taken from argument1 in EDITOR calls, and 1 otherwise. It is
        /// forced to 1 when forceSingleMode is on.
        /// </summary>
        private System.Int16 sequence;
        private System.Int16 cfgFlag;
        private System.Int16 forceSingleMode;
        /// <summary>
        /// Bit position that CheckKey tests in the allowed-bits setting. A value of -1 lets
        /// CheckKey pass without reading the setting.
        /// </summary>
        private System.Int16 keyBitIndex;
        private System.Int16 singleLot;
        private System.Int16 lotRepeated;
        private System.Int16 resultFlag;
        private System.Int16 warningLevel;
        /// <summary>
        /// Set by the caller in non-EDITOR calls. CheckProfileSpec consumes it to mirror line cuts
        /// and then clears it.
        /// </summary>
        private System.Int16 pendingFlags;
        private System.Int16 addedItems;
        private System.Int16 andMask;
        private System.Int16 onItems;
        private System.String argument1;
        private System.String argument2;
        private System.String argument3;
        private System.String argument4;
        private System.String argument5;
        private System.String argument6;
        private System.String argument7;
        private System.String argument8;
        private System.String argument9;
        private System.String argument10;
        private System.String argument11;
        private System.String errorMessage;
        private System.String initMode1;
        private System.String initMode2;
        private System.String initMode3;
        /// <summary>
        /// Two-dimensional object matrix that the optimizer fills by ref; ProcessResults turns its
        /// rows into ConfigRecord entities.
        /// </summary>
        private System.Object resultData;
        private ProfileCut.TipoProfiloSpec profileSpec;
        /// <summary>
        /// Bit field filled by CheckProfileSpec: 1 when a first-segment cut exists, plus 2 when a
        /// second-segment cut exists, so both together give 3.
        /// </summary>
        private System.Int32 point23Flags;
        private System.Int32 profileFlags;
        /// <summary>
        /// Always two elements. Clone copies it into the copy's own array.
        /// </summary>
        private System.Int32[] checksums;

        
        /// <summary>
        /// Leaves reporter, cadOpti and the argument strings unset. Clone uses this constructor and
        /// then copies state over.
        /// </summary>
        internal OptimizationJob()
        {
            this.entities = new List<ConfigRecord>(1000);
            this.callType = TipoChiamata.EDITOR;
            this.profileCodes = new List<int>();
            this.resultsByKey = new SortedList<int, PieceFrame>(10);
            this.cutList = new ElementList(100);
            this.lineCuts = new CutList(10);
            this.pieceCuts = new PieceList(10);
            this.pendingCuts = new ElementList(10);
            this.inputPath = string.Empty;
            this.reportDirectory = string.Empty;
            this.resultFilePath = string.Empty;
            this.logFilePath = string.Empty;
            this.checksums = new System.Int32[2];
        } // OptimizationJob()

        
        /// <summary>
        /// Sets the same defaults as the parameterless constructor. It then creates the CadOpti
        /// instance and runs InitMode on it, with updates enabled, before any optimization call.
        /// </summary>
        internal OptimizationJob(StatusReporter reporter)
        {
            this.entities = new List<ConfigRecord>(1000);
            this.callType = TipoChiamata.EDITOR;
            this.profileCodes = new List<int>();
            this.resultsByKey = new SortedList<int, PieceFrame>(10);
            this.cutList = new ElementList(100);
            this.lineCuts = new CutList(10);
            this.pieceCuts = new PieceList(10);
            this.pendingCuts = new ElementList(10);
            this.inputPath = string.Empty;
            this.reportDirectory = string.Empty;
            this.resultFilePath = string.Empty;
            this.logFilePath = string.Empty;
            this.checksums = new System.Int32[2];
            this.reporter = reporter;
            this.cadOpti = new CadOpti();
            this.initMode1 = string.Empty;
            this.initMode2 = string.Empty;
            // The third init mode comes from the message table; the first two stay empty.
            this.initMode3 = Messages.bii(2022);
            this.cadOpti.InitMode(this.initMode1, this.initMode2, this.initMode3);
            this.cadOpti.EnableUpdate = true;

        } // OptimizationJob()


        /// <summary>
        /// The getters below return the live fields and lists, not copies, so a caller that changes
        /// a returned list changes the job's own state.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal System.Collections.Generic.SortedList<System.Int32, PieceFrame> GetResultsByKey()
        {
            return this.resultsByKey;
        } // GetResultsByKey()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Collections.Generic.List<ConfigRecord> GetEntities()
        {
            return this.entities;
        } // GetEntities()


        [System.Runtime.CompilerServices.SpecialName]
        internal ElementList GetPendingCuts()
        {
            return this.pendingCuts;
        } // GetPendingCuts()


        [System.Runtime.CompilerServices.SpecialName]
        internal ElementList GetCutList()
        {
            return this.cutList;
        } // GetCutList()


        [System.Runtime.CompilerServices.SpecialName]
        internal CutList GetLineCuts()
        {
            return this.lineCuts;
        } // GetLineCuts()


        [System.Runtime.CompilerServices.SpecialName]
        internal PieceList GetPieceCuts()
        {
            return this.pieceCuts;
        } // GetPieceCuts()


        /// <summary>
        /// Int16 switches count as on only at exactly 1, so a stored 2 or -1 reads as false. The
        /// other Is and Has getters on Int16 fields follow the same rule.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean HasSingleLot()
        {
            return this.singleLot == 1;
        } // HasSingleLot()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Double GetBoardWidth()
        {
            return this.boardWidth;
        } // GetBoardWidth()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Double GetBoardHeight()
        {
            return this.boardHeight;
        } // GetBoardHeight()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Double GetBoardDepth()
        {
            return this.boardDepth;
        } // GetBoardDepth()


        [System.Runtime.CompilerServices.SpecialName]
        internal OptimizationJob.TipoChiamata GetCallType()
        {
            return this.callType;
        } // GetCallType()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean HasAddedItems()
        {
            return this.addedItems == 1;
        } // HasAddedItems()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean IsLotRepeated()
        {
            return this.lotRepeated == 1;
        } // IsLotRepeated()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean IsCfgFlagSet()
        {
            return this.cfgFlag == 1;
        } // IsCfgFlagSet()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean HasOnItems()
        {
            return this.onItems == 1;
        } // HasOnItems()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean IsSequenceOne()
        {
            return this.sequence == 1;
        } // IsSequenceOne()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean HasPendingFlags()
        {
            return this.pendingFlags == 1;
        } // HasPendingFlags()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean IsForceSingleMode()
        {
            return this.forceSingleMode == 1;
        } // IsForceSingleMode()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Int16 GetWarningLevel()
        {
            return this.warningLevel;
        } // GetWarningLevel()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean GetHasFrontFace()
        {
            return this.hasFrontFace;
        } // GetHasFrontFace()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean GetHasBackFace()
        {
            return this.hasBackFace;
        } // GetHasBackFace()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Int32 GetProfileFlags()
        {
            return this.profileFlags;
        } // GetProfileFlags()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Int16 GetAndMask()
        {
            return this.andMask;
        } // GetAndMask()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean GetHasBlockingItems()
        {
            return this.hasBlockingItems;
        } // GetHasBlockingItems()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.String GetInputPath()
        {
            return this.inputPath;
        } // GetInputPath()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.String GetReportDirectory()
        {
            return this.reportDirectory;
        } // GetReportDirectory()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.String GetResultFilePath()
        {
            return this.resultFilePath;
        } // GetResultFilePath()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.String GetLogFilePath()
        {
            return this.logFilePath;
        } // GetLogFilePath()


        [System.Runtime.CompilerServices.SpecialName]
        internal Optimize.TipoOrdinamento GetSortMode()
        {
            return this.sortMode;
        } // GetSortMode()


        [System.Runtime.CompilerServices.SpecialName]
        internal Optimize.TipoOrdinProfiliFresa GetProfileSortMode()
        {
            return this.profileSortMode;
        } // GetProfileSortMode()


        [System.Runtime.CompilerServices.SpecialName]
        internal ProfileCut.TipoProfiloSpec GetProfileSpec()
        {
            return this.profileSpec;
        } // GetProfileSpec()


        /// <summary>
        /// Both flag getters read point23Flags, which CheckProfileSpec rebuilds for each machine
        /// profile it checks, so they reflect the last profile checked.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean IsFlagBit2Set()
        {
            return Utilities.TestBit(this.point23Flags, 2);
        } // IsFlagBit2Set()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Boolean IsFlagBit1Set()
        {
            return Utilities.TestBit(this.point23Flags, 1);
        } // IsFlagBit1Set()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Int16 GetResultFlag()
        {
            return this.resultFlag;
        } // GetResultFlag()


        /// <summary>
        /// The three offsets are the sums that ApplyBoardRecord builds from the board record.
        /// </summary>
        internal System.Double OffsetX
        {
            get
            {
                return this.offsetX;
            }
        }


        internal System.Double OffsetY
        {
            get
            {
                return this.offsetY;
            }
        }


        internal System.Double OffsetZ
        {
            get
            {
                return this.offsetZ;
            }
        }


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Int32[] GetChecksums()
        {
            return this.checksums;
        } // GetChecksums()


        [System.Runtime.CompilerServices.SpecialName]
        internal System.Collections.Generic.List<System.Int32> GetProfileCodes()
        {
            return this.profileCodes;
        } // GetProfileCodes()


        /// <summary>
        /// Configures with only an input file: every argument is empty and every switch is zero,
        /// including keyBitIndex 0. simpleInit is set after Configure because Configure resets it
        /// to false. It stays true even if Configure stopped early with error 187.
        /// </summary>
        internal void Initialize(System.String inputFile)
        {
            this.Configure(inputFile, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, 0, 0, 0, 0, 0, 0);
            this.simpleInit = true;
        } // Initialize()

        
        /// <summary>
        /// Resolves the input path and checks a numeric limit setting. It then stores the
        /// arguments, resets the sort and flag state, and prepares the report directory, deleting
        /// old result and log files. For EDITOR calls only argument1 shapes the state; for other
        /// calls the switch parameters are stored.
        /// </summary>
        internal void Configure(
                    System.String inputFile,
                    System.String argument1,
                    System.String argument2,
                    System.String argument3,
                    System.String argument4,
                    System.String argument5,
                    System.String argument6,
                    System.String argument7,
                    System.String argument8,
                    System.String argument9,
                    System.String argument10,
                    System.String argument11,
                    System.Int16 onItems,
                    System.Int16 pendingFlags,
                    System.Int16 addedItems,
                    System.Int16 andMask,
                    System.Int32 profileFlags,
                    System.Int16 singleLot,
                    System.Int16 lotRepeated,
                    System.Int16 keyBitIndex)
        {
            // The path is uppercased before any check, and it is uppercased again whenever it is
            // rebuilt below.
            this.inputPath = inputFile.ToUpperInvariant();

            string tmp_iniFile = inputFile;
            char tmp_ch = Path.VolumeSeparatorChar;
            // A path that holds the volume separator is kept as given. Otherwise, unless it holds
            // either of two marker strings, the TpaIni directory is switched and the path is
            // rebuilt under the product directory.
            if (!tmp_iniFile.Contains(tmp_ch.ToString()))
            {
                if ((!inputFile.Contains(Messages.bii(2052))) && (!inputFile.Contains(Messages.bii(2060))))
                {
                    TpaIni.ChangeTpaIniDirectory(Messages.bii(2072));
                    // An empty input leaves inputPath empty instead of pointing it at the product
                    // directory itself.
                    if (!string.IsNullOrEmpty(this.inputPath))
                    {
                        this.inputPath = Path.Combine(TpaIni.GetDirProduct(), inputFile).ToUpperInvariant();
                    }
                }

            }

            // Int32.Parse throws if the setting is not a whole number. A value above 500 sets
            // error 187 and returns before any argument or flag is reset, so the job keeps its
            // earlier settings apart from inputPath.
            if (Int32.Parse(TpaIni.GetIniStringInSection(Messages.bii(2106), Messages.bii(2128), Messages.bii(2156))) > 500)
            {
                this.reporter.SetErrorCode(187);
                return;
            }

            if (TpaIni.GetIniStringInSection(Messages.bii(2162), Messages.bii(2178), Messages.bii(2156)).Equals(Messages.bii(2202)))
            {
                keyModeDefault = true;
            }
            else
            {
                keyModeDefault = false;
            }

            this.argument1 = argument1;
            this.argument2 = argument2;
            this.argument3 = argument3;
            this.argument4 = argument4;
            this.argument5 = argument5;
            this.argument6 = argument6;
            this.argument7 = argument7;
            this.argument8 = argument8;
            this.argument9 = argument9;
            this.argument10 = argument10;
            this.argument11 = argument11;
            // Frames from a previous run are dropped here, since ProcessResults adds frames with
            // SortedList.Add, which throws on a key already present.
            this.resultsByKey.Clear();
            this.sortMode = Optimize.TipoOrdinamento.AUTOMATICO;
            this.profileSortMode = Optimize.TipoOrdinProfiliFresa.X_CRESC;
            this.warningLevel = 0;
            this.point23Flags = 0;
            this.keyBitIndex = keyBitIndex;
            this.simpleInit = false;
            this.addedItems = 0;
            this.onItems = 0;
            this.pendingFlags = 0;
            this.forceSingleMode = 0;
            this.andMask = 0;
            this.profileFlags = 0;
            this.singleLot = 0;
            this.lotRepeated = 0;
            // For EDITOR calls the switch parameters are ignored and stay at the zeros set above.
            if (this.GetCallType() == TipoChiamata.EDITOR)
            {
                if (argument1.Length > 0)
                {
                    // The sequence digit is the single character one place past the end of the
                    // marker. With the marker at index 4 and 3 characters long, it is read at
                    // index 8. Int16.Parse throws if that character is not a digit, and Substring
                    // throws if argument1 ends too soon.
                    System.String tmp_marker = Messages.bii(2208);
                    System.Int32 tmp_position = argument1.IndexOf(tmp_marker);
                    this.sequence = Int16.Parse(argument1.Substring(tmp_position + tmp_marker.Length + 1, 1));
                }
                else
                {
                    this.sequence = 1;
                }
            }
            else
            {
                this.sequence = 1;
                this.addedItems = addedItems;
                this.onItems = onItems;
                this.pendingFlags = pendingFlags;
                this.andMask = andMask;
                this.profileFlags = profileFlags;
                this.singleLot = singleLot;
                this.lotRepeated = lotRepeated;
            }

            // Both settings are read on every call, and Int16.Parse throws on a non-numeric value.
            // A forceSingleMode of 1 overrides the sequence and cfgFlag chosen above.
            this.cfgFlag = Int16.Parse(TpaIni.GetIniStringInSection(Messages.bii(2216), Messages.bii(2242), Messages.bii(2156)));
            this.forceSingleMode = Int16.Parse(TpaIni.GetIniStringInSection(Messages.bii(2216), Messages.bii(2260), Messages.bii(2156)));
            if (this.forceSingleMode == 1)
            {
                this.sequence = 1;
                this.cfgFlag = 1;
            }

            // Falls back to a fixed directory name when TpaIni gives none, and creates the
            // directory if it does not exist.
            this.reportDirectory = RalneVo.ClassLibraries.TpaIni.GetDirReport();
            if (string.IsNullOrEmpty(this.reportDirectory))
            {
                this.reportDirectory = Messages.bii(2282);
            }

            if (!System.IO.Directory.Exists(this.reportDirectory))
            {
                System.IO.Directory.CreateDirectory(this.reportDirectory);
            }

            // The file name is appended by plain string concatenation, not Path.Combine, so any
            // separator between directory and name must come from one of the two strings.
            this.resultFilePath = (this.reportDirectory + Messages.bii(2322)).ToUpperInvariant();
            if (System.IO.File.Exists(this.resultFilePath))
            {
                // Old result and log files are deleted so nothing from an earlier run remains
                // under these names.
                System.IO.File.Delete(this.resultFilePath);
            }

            this.logFilePath = (this.reportDirectory + Messages.bii(2360)).ToUpperInvariant();
            if (System.IO.File.Exists(this.logFilePath))
            {
                System.IO.File.Delete(this.logFilePath);
            }
            
        } // Configure()


        /// <summary>
        /// Call this before Configure and ProcessResults: Configure picks its branch from the call
        /// type, and CheckKey checks the key only for PLANCIA.
        /// </summary>
        internal void SetCallType(OptimizationJob.TipoChiamata callType)
        {
            this.callType = callType;
        } // SetCallType()


        /// <summary>
        /// Runs the key check and then the optimizer; the &amp;&amp; skips the optimizer when the
        /// key check fails. Only a zero return from the optimizer clears and reloads entities, so
        /// on any failure the previous entities stay.
        /// </summary>
        internal void ProcessResults()
        {
            System.Int32 tmp_sortRowCount = 0;
            System.Int32 tmp_overlayLongCount = 0;
            System.Int32 tmp_antiChipCount = 0;
            ConfigRecord tmp_record = null;
            if (this.CheckKey() && this.RunOptimizer() == 0)
            {
                this.entities.Clear();
                // The cast throws if resultData is null or is not a two-dimensional object array.
                System.Object[,] tmp_dataMatrix = (System.Object[,])this.resultData;
                // Normalizing before loading means every ConfigRecord sees the reduced column-1
                // values.
                this.NormalizeRows(tmp_dataMatrix);
                System.Int32 tmp_upper = tmp_dataMatrix.GetUpperBound(0);
                for (System.Int32 tmp_row = 0; tmp_row <= tmp_upper; tmp_row = (tmp_row + 1))
                {
                    tmp_record = new ConfigRecord();
                    // A row that fails to load sets error 133 and stops the loop. Rows loaded
                    // before it stay in entities, and any board data or frames from them have
                    // already been applied.
                    if (tmp_record.Load(tmp_dataMatrix, tmp_row))
                    {
                        this.entities.Add(tmp_record);
                        switch (tmp_record.Kind)
                        {
                            // Only the second kind-2508 row is read for sort options, so the
                            // running count is passed to ReadSortOptions, which ignores the other
                            // rows. The 2507 and 2509 counts stay local to this method.
                            case 2508:
                                tmp_sortRowCount = (tmp_sortRowCount + 1);
                                this.ReadSortOptions(tmp_dataMatrix, tmp_row, tmp_sortRowCount);
                                break;
                            case 2507:
                                tmp_overlayLongCount = (tmp_overlayLongCount + 1);
                                break;
                            case 2509:
                                tmp_antiChipCount = (tmp_antiChipCount + 1);
                                break;
                            // A later 2501 row overwrites the board values of an earlier one.
                            case 2501:
                                this.ApplyBoardRecord(tmp_record);
                                break;
                            case 2502:
                                this.AddPieceFrame(tmp_record);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        this.reporter.SetErrorCode(133);
                        return;
                    }
                }
            }
        } // ProcessResults()


        
        /// <summary>
        /// Rebuilds the cut lists from entities. Mode 0 keeps items whose face or orientation is
        /// not 2, and sets hasBlockingItems when any item is on 2. Mode 1 keeps only items on 2,
        /// and any other mode fills no list. pendingCuts is cleared here but not refilled.
        /// </summary>
        internal void ClassifyCuts(System.Int16 mode)
        {
            // foreach gives no index, so this counter tracks each record's position in entities.
            // It is passed to the element constructors and advances on every record, skipped kinds
            // included.
            System.Int32 tmp_index = 0;

            this.pendingCuts.Clear();
            this.cutList.Clear();
            this.lineCuts.Clear();
            this.pieceCuts.Clear();
            this.hasBlockingItems = false;
            foreach (ConfigRecord tmp_record in this.entities)
            {

                switch (tmp_record.Kind)
                {
                    // Kind 50 is listed but takes no action, the same as unknown kinds.
                    case 50:
                        break;
                    case 0x51:
                        // A beam is built from the single record at this index, while profile cuts
                        // and pieces receive the whole list together with the index.
                        BeamElement tmp_beam = new BeamElement(this, this.entities[tmp_index], tmp_index);
                        if (((mode == 0) && (tmp_beam.Orientation != 2)) || ((mode == 1) && (tmp_beam.Orientation == 2)))
                        {
                            this.cutList.Add(tmp_beam);
                        }

                        if ((mode == 0) && (tmp_beam.Orientation == 2))
                        {
                            this.hasBlockingItems = true;
                        }
                        break;
                    // Kinds 89 and 91 both become profile cuts.
                    case 0x59:
                    case 0x5b:
                        ProfileCut tmp_profileCut = new ProfileCut(this, this.entities, tmp_index);
                        if (((mode == 0) && (tmp_profileCut.Face != 2)) || ((mode == 1) && (tmp_profileCut.Face == 2)))
                        {
                            this.lineCuts.Add(tmp_profileCut);
                        }

                        if ((mode == 0) && (tmp_profileCut.Face == 2))
                        {
                            this.hasBlockingItems = true;
                        }
                        break;
                    case 0x5f:
                        CutPiece tmp_piece = new CutPiece(this, this.entities, tmp_index);
                        if (((mode == 0) && (tmp_piece.Face != 2)) || ((mode == 1) && (tmp_piece.Face == 2)))
                        {
                            this.pieceCuts.Add(tmp_piece);
                        }

                        if ((mode == 0) && (tmp_piece.Face == 2))
                        {
                            this.hasBlockingItems = true;
                        }
                        break;
                    default:
                        break;
                }

                tmp_index = tmp_index + 1;
            }

        } // ClassifyCuts()

        
        /// <summary>
        /// Copies configuration, board data, flags, paths, checksums and profile codes into a new
        /// job built with the parameterless constructor. The copy has no reporter or CadOpti, and
        /// its entities, cut lists, piece frames and argument strings start empty. simpleInit and
        /// keyBitIndex keep their defaults.
        /// </summary>
        internal OptimizationJob Clone()
        {
            OptimizationJob tmp_copy = new OptimizationJob();
            tmp_copy.addedItems = this.addedItems;
            tmp_copy.lotRepeated = this.lotRepeated;
            tmp_copy.onItems = this.onItems;
            tmp_copy.pendingFlags = this.pendingFlags;
            tmp_copy.forceSingleMode = this.forceSingleMode;
            tmp_copy.singleLot = this.singleLot;
            tmp_copy.warningLevel = this.warningLevel;
            tmp_copy.boardHeight = this.boardHeight;
            tmp_copy.cfgFlag = this.cfgFlag;
            tmp_copy.keyModeDefault = this.keyModeDefault;
            tmp_copy.sequence = this.sequence;
            tmp_copy.boardWidth = this.boardWidth;
            tmp_copy.hasFrontFace = this.hasFrontFace;
            tmp_copy.hasBackFace = this.hasBackFace;
            tmp_copy.resultFlag = this.resultFlag;
            tmp_copy.profileFlags = this.profileFlags;
            tmp_copy.andMask = this.andMask;
            tmp_copy.offsetX = this.offsetX;
            tmp_copy.offsetY = this.offsetY;
            tmp_copy.offsetZ = this.offsetZ;
            tmp_copy.hasBlockingItems = this.hasBlockingItems;
            // Array.Copy writes into the copy's own two-slot array, so later changes to either
            // job's checksums leave the other unchanged.
            System.Array.Copy(this.checksums, tmp_copy.checksums, this.checksums.Length);
            tmp_copy.resultFilePath = this.resultFilePath;
            tmp_copy.logFilePath = this.logFilePath;
            tmp_copy.inputPath = this.inputPath;
            tmp_copy.reportDirectory = this.reportDirectory;
            // Codes are added one by one to the copy's own list, so the two lists stay
            // independent.
            foreach (System.Int32 tmp_code in this.profileCodes)
            {
                tmp_copy.profileCodes.Add(tmp_code);
            }

            tmp_copy.boardDepth = this.boardDepth;
            tmp_copy.callType = this.callType;
            tmp_copy.sortMode = this.sortMode;
            tmp_copy.profileSortMode = this.profileSortMode;

            tmp_copy.point23Flags = this.point23Flags;
            tmp_copy.profileSpec = this.profileSpec;
            return tmp_copy;
        } // Clone()


        
        /// <summary>
        /// Chains planner operation modes with XOR. Slot 0 is 1 in mode 1, or the first operation's
        /// mode otherwise; each later slot is that operation's mode XOR the previous slot. With two
        /// operations of modes 3 and 5 in mode 0, slot 0 is 3 and slot 1 is 3 ^ 5 = 6; in mode 1,
        /// slot 1 is 5 ^ 1 = 4.
        /// </summary>
        internal void ComputeChecksums(ToolpathPlanner planner, System.Int16 mode)
        {
            // Clearing first leaves slot 1 at 0 when the planner has only one operation.
            System.Array.Clear(this.checksums, 0, this.checksums.Length);
            if (mode == 1)
            {
                this.checksums[0] = 1;
            }
            else
            {
                // Mode 0 reads Operations()[0], so it needs at least one operation.
                this.checksums[0] = planner.Operations()[0].GetMode();
            }

            for (System.Int16 tmp_index = 1; tmp_index < planner.Operations().Count; tmp_index = (System.Int16)((tmp_index + 1)))
            {
                this.checksums[tmp_index] = (planner.Operations()[tmp_index].GetMode() ^ this.checksums[(tmp_index - 1)]);
            }

        } // ComputeChecksums()


        
        /// <summary>
        /// Looks up a piece frame, using alternateKey when it is above 6 and key otherwise. Key 3
        /// with alternateKey 7 reads frame 7; key 3 with alternateKey 6 reads frame 3. The
        /// SortedList indexer throws KeyNotFoundException when no frame has the chosen key.
        /// </summary>
        internal PieceFrame GetResultAt(System.Int32 key, System.Int32 alternateKey)
        {
            System.Int32 tmp_key = 0;
            if (alternateKey > 6)
            {
                tmp_key = alternateKey;
            }
            else
            {
                tmp_key = key;
            }
            return this.resultsByKey[tmp_key];
        } // GetResultAt()


        
        /// <summary>
        /// Returns true when the output must be rebuilt. It always returns true except for PLANCIA
        /// calls with forceSingleMode on. In that case it reads the existing output file and
        /// compares the stamp after the last operation's marker with the current input write time,
        /// board size, offsets and limits.
        /// </summary>
        internal System.Boolean IsOutputStale(ToolpathPlanner planner)
        {
            if ((this.GetCallType() == TipoChiamata.EDITOR) || (!this.IsForceSingleMode()))
            {
                return true;
            }

            System.Int32 tmp_sectionCount = 0;
            System.String tmp_dataRead = string.Empty;
            System.String tmp_writeTime = string.Empty;
            System.IO.FileStream tmp_stream = null;
            System.IO.StreamReader tmp_reader = null;
            System.String tmp_outputFile = null;
            // The output extension depends on whether the board has a front or back face, so a
            // change of faces makes it look for a different file.
            if (this.GetHasFrontFace() || this.GetHasBackFace())
            {
                tmp_outputFile = System.IO.Path.ChangeExtension(this.GetInputPath(), Messages.bii(916)).ToUpperInvariant();
            }
            else
            {
                tmp_outputFile = System.IO.Path.ChangeExtension(this.GetInputPath(), Messages.bii(926)).ToUpperInvariant();
            }

            if (!System.IO.File.Exists(tmp_outputFile))
            {
                return true;
            }

            try
            {
                tmp_stream = System.IO.File.Open(tmp_outputFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                tmp_reader = new System.IO.StreamReader(tmp_stream);
                tmp_dataRead = tmp_reader.ReadLine();
                // A first line other than the expected header sets error 132 and counts as stale.
                if (!tmp_dataRead.Equals(Messages.bii(1222)))
                {
                    this.reporter.SetErrorCode(132);
                    return true;
                }

                // The second line is read and discarded before the scan starts.
                tmp_dataRead = tmp_reader.ReadLine();
                while (!tmp_reader.EndOfStream)
                {
                    tmp_dataRead = tmp_reader.ReadLine();
                    // A line counts as a section marker when its first ';' field parses as 32000.
                    // Double.Parse throws on a non-numeric first field, which sends control to the
                    // catch.
                    if (((tmp_dataRead.Trim().Length > 0)
                                && (System.Double.Parse(tmp_dataRead.Split(';')[0]) == 32000)))
                    {
                        tmp_sectionCount = (tmp_sectionCount + 1);
                        // Only the marker whose count equals the number of operations carries the
                        // stamp; with two operations, that is the second 32000 line.
                        if (tmp_sectionCount == planner.Operations().Count)
                        {
                            // The stamp has eight lines: input write time, width, height, depth,
                            // offsetX, offsetY, then the first operation's base and configured
                            // limits. Each is compared as text produced by ToString in the current
                            // culture, so a differently formatted value counts as a change.
                            System.String tmp_storedTime = tmp_reader.ReadLine();
                            tmp_writeTime = System.IO.File.GetLastWriteTimeUtc(this.GetInputPath()).ToString();
                            if (!tmp_storedTime.Equals(tmp_writeTime))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(this.GetBoardWidth().ToString()))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(this.GetBoardHeight().ToString()))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(this.GetBoardDepth().ToString()))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(this.OffsetX.ToString()))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(this.OffsetY.ToString()))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(planner.Operations()[0].GetBaseLimit().ToString()))
                            {
                                return true;
                            }

                            if (!tmp_reader.ReadLine().Equals(planner.Operations()[0].GetConfiguredLimit().ToString()))
                            {
                                return true;
                            }

                        }

                    }

                }

                // A file that ends before the marker of the last operation holds no stamp to
                // compare, so it counts as stale.
                if (tmp_sectionCount < planner.Operations().Count)
                {
                    return true;
                }

            }
            catch 
            {
                // Any exception while reading or parsing sets error 131, including a null line
                // from a file that ends inside the stamp.
                this.reporter.SetErrorCode(131);
            }
            finally
            {
                // Runs on every exit, including the returns inside try, so the reader and stream
                // are closed each time.
                if (tmp_reader != null)
                {
                    tmp_reader.Close();
                }

                if (tmp_stream != null)
                {
                    tmp_stream.Close();
                }

            }


            // Reached when no check above found a difference.
            return false;
        } // IsOutputStale()


        
        /// <summary>
        /// Checks every classified item against the planner and technology, then each machine
        /// profile, then looks for duplicate beams. The first failure is reported with its location
        /// data and ends the method, so later items go unchecked. A flip or mirror state of 1 on
        /// any checked item raises warningLevel to 1, and onItems then resets it to 0.
        /// </summary>
        internal void ValidateCuts(ToolpathPlanner planner, TechnologyLoader technology, System.Int16 mode)
        {
            SectionElement tmp_duplicate = null;
            System.Int32 tmp_result = 0;
            // A back face, or added items on a single lot, stops validation before any item is
            // checked.
            if (this.GetHasBackFace())
            {
                this.reporter.SetErrorCode(153);
                return;
            }

            if (this.HasAddedItems() && this.HasSingleLot())
            {
                this.reporter.SetErrorCode(221);
                return;
            }

            // A foreach with an explicit element type casts each entry. pendingCuts must hold only
            // SpacerElement and cutList only BeamElement, or the loop throws InvalidCastException.
            foreach (SpacerElement tmp_spacer in this.pendingCuts)
            {
                tmp_result = tmp_spacer.Check(this, planner, technology, this.reporter);
                if (tmp_result > 0)
                {
                    this.reporter.SetFullError(tmp_result, tmp_spacer.TargetSpanIndex, tmp_spacer.TargetPanelIndex, tmp_spacer.TargetType, tmp_spacer.Family, tmp_spacer.SectionCode);
                    return;
                }

                if (tmp_spacer.FlipState == 1)
                {
                    this.warningLevel = 1;
                }

            }

            foreach (BeamElement tmp_beam in this.cutList)
            {
                tmp_result = tmp_beam.Validate(this, planner, technology, this.reporter);
                if (tmp_result > 0)
                {
                    this.reporter.SetFullError(tmp_result, tmp_beam.TargetSpanIndex, tmp_beam.TargetPanelIndex, tmp_beam.TargetType, tmp_beam.Family, tmp_beam.SectionCode);
                    return;
                }

                if (tmp_beam.FlipState == 1)
                {
                    this.warningLevel = 1;
                }

            }

            foreach (ProfileCut tmp_profileCut in this.lineCuts)
            {
                tmp_result = tmp_profileCut.ValidateCut(this, planner, technology);
                if (tmp_result > 0)
                {
                    this.reporter.SetFullError(tmp_result, tmp_profileCut.SpindleNumber, tmp_profileCut.ChannelNumber, tmp_profileCut.ToolCode, tmp_profileCut.ParentId, tmp_profileCut.SideIndex);
                    return;
                }

                if (tmp_profileCut.MirrorFlag == 1)
                {
                    this.warningLevel = 1;
                }

            }

            foreach (CutPiece tmp_piece in this.pieceCuts)
            {
                tmp_result = tmp_piece.ValidateAndApply(this, planner, technology);
                if (tmp_result > 0)
                {
                    this.reporter.SetFullError(tmp_result, tmp_piece.SpindleNumber, tmp_piece.ChannelNumber, tmp_piece.ToolCode, tmp_piece.ParentId, tmp_piece.SideIndex);
                    return;
                }

                if (tmp_piece.MirrorFlag == 1)
                {
                    this.warningLevel = 1;
                }

            }

            if (this.HasOnItems())
            {
                this.warningLevel = 0;
            }

            // Clearing addedItems in mode 1 before CheckProfileSpec means error 191 is never
            // raised in that mode.
            if (mode == 1)
            {
                this.addedItems = 0;
            }

            // Each profile resets profileSpec and point23Flags, so after the loop they hold the
            // last profile's values. The loop stops at the first profile that leaves an error code
            // set.
            foreach (MachineProfile tmp_profile in planner.Operations())
            {
                this.CheckProfileSpec(tmp_profile, mode);
                if (this.reporter.ErrorCode() != 0)
                {
                    return;
                }
            }

            // Both lists are sorted with the same comparer, and the duplicate search then runs on
            // the sorted cutList. A duplicate reports error 163 with type 0.
            this.pendingCuts.Sort(new SectionElement.ElementComparer(false));
            this.cutList.Sort(new SectionElement.ElementComparer(false));
            tmp_duplicate = this.cutList.FindAdjacentDuplicate();
            if (tmp_duplicate != null)
            {
                this.reporter.SetFullError(163, tmp_duplicate.TargetSpanIndex, tmp_duplicate.TargetPanelIndex, 0, tmp_duplicate.Family, tmp_duplicate.SectionCode);
                return;
            }

        } // ValidateCuts()


        /// <summary>
        /// Calls CadOpti.Optimize on the input file and returns its code, or returns -1 with error
        /// 135 when the input file is missing. Arguments 2 to 11 are passed; argument1 is not. A
        /// nonzero code forwards the optimizer's message text to the reporter.
        /// </summary>
        private System.Int32 RunOptimizer()
        {
            // resultData is cleared first so no matrix from an earlier call survives this one.
            this.resultData = null;
            System.Int32 tmp_result = 0;
            System.String tmp_configName = Messages.bii(2398);
            // The output path uses the directory TpaIni reports at this moment, joined by
            // concatenation and uppercased.
            System.String tmp_outputPath = (RalneVo.ClassLibraries.TpaIni.GetDirReport() + Messages.bii(2476)).ToUpperInvariant();
            if (!System.IO.File.Exists(this.GetInputPath()))
            {
                this.reporter.SetErrorCode(135);
                tmp_result = -1;
            }
            else
            {
                tmp_result = this.cadOpti.Optimize(
                                        this.GetInputPath(),
                                        tmp_configName,
                                        tmp_outputPath,
                                        this.argument2,
                                        this.argument3,
                                        this.argument4,
                                        this.argument5,
                                        this.argument6,
                                        this.argument7,
                                        this.argument8,
                                        this.argument9,
                                        this.argument10,
                                        this.argument11,
                                        ref this.errorMessage,
                                        ref this.resultData);

                if (0 != tmp_result)
                {
                    this.reporter.SetRawError(this.errorMessage);
                }

            }

            return tmp_result;
        } // RunOptimizer()


        /// <summary>
        /// Finds the first row whose column 0 is below 2500. From that row to the end, it subtracts
        /// 1000 from any column-1 value above 1000: 1203 becomes 203, while 1000 and 950 stay. Rows
        /// after the first match are changed whatever their column 0 holds, and if no row is below
        /// 2500 the matrix is left as it is.
        /// </summary>
        private void NormalizeRows(System.Object[,] data)
        {
            System.Int32 tmp_firstRow = -1;
            System.Int32 tmp_value = 0;
            for (System.Int32 tmp_row = 0; tmp_row <= data.GetUpperBound(0); tmp_row = tmp_row + 1)
            {
                if (System.Convert.ToInt32(data[tmp_row, 0]) < 2500)
                {
                    tmp_firstRow = tmp_row;
                    break;
                }

            }

            if (tmp_firstRow == -1)
            {
                return;
            }

            for (System.Int32 tmp_row = tmp_firstRow; tmp_row <= data.GetUpperBound(0); tmp_row = tmp_row + 1)
            {
                tmp_value = System.Convert.ToInt32(data[tmp_row, 1]);
                if (tmp_value > 1000)
                {
                    data[tmp_row, 1] = tmp_value - 1000;
                }

            }

            return;
        } // NormalizeRows()


        /// <summary>
        /// Takes the board size from Value8 to Value10 and reads IntValue2 as face flags: 1 is
        /// front only, 2 back only, 3 both, and anything else neither. Each offset is a base value
        /// plus a correction; Value1 of 10 and Value11 of 2.5 give offsetX 12.5.
        /// </summary>
        private void ApplyBoardRecord(ConfigRecord record)
        {
            this.boardWidth = record.Value8;
            this.boardHeight = record.Value9;
            this.boardDepth = record.Value10;
            this.hasFrontFace = (record.IntValue2 == 1) || (record.IntValue2 == 3);
            this.hasBackFace = (record.IntValue2 == 2) || (record.IntValue2 == 3);
            this.offsetX = (record.Value1 + record.Value11);
            this.offsetY = (record.Value2 + record.Value12);
            this.offsetZ = (record.Value3 + record.Value13);


        } // ApplyBoardRecord()

        
        /// <summary>
        /// Splits the trimmed text on '%' and maps codes 0 to 3 to the kinds 81, 89, 95 and 50,
        /// which ClassifyCuts also switches on. Empty tokens and unknown codes are skipped, order
        /// and repeats are kept, and Int32.Parse throws on a non-numeric token. '1%%3' gives [89,
        /// 50]; '7' or empty text maps nothing, so all four kinds are added.
        /// </summary>
        private void ParseProfileCodes(System.String codes)
        {
            System.Int32 tmp_code = 0;
            this.profileCodes.Clear();
            codes = codes.Trim();
            if (codes.Length > 0)
            {
                System.String[] tmp_tokens = codes.Split('%');
                for (System.Int32 tmp_index = 0; tmp_index < tmp_tokens.Length; tmp_index = (tmp_index + 1))
                {
                    if (tmp_tokens[tmp_index].Length > 0)
                    {
                        tmp_code = Int32.Parse(tmp_tokens[tmp_index]);
                        switch (tmp_code)
                        {
                            case 0:
                                this.profileCodes.Add(81);
                                break;
                            case 1:
                                this.profileCodes.Add(89);
                                break;
                            case 2:
                                this.profileCodes.Add(95);
                                break;
                            case 3:
                                this.profileCodes.Add(50);
                                break;
                            default:
                                break;
                        }

                    }

                }

            }

            if (this.profileCodes.Count == 0)
            {
                this.profileCodes.Add(81);
                this.profileCodes.Add(89);
                this.profileCodes.Add(95);
                this.profileCodes.Add(50);
            }

        } // ParseProfileCodes()


        /// <summary>
        /// SortedList.Add throws ArgumentException when a frame of the same kind is already
        /// present, so Configure clears the list before each run.
        /// </summary>
        private void AddPieceFrame(ConfigRecord record)
        {
            PieceFrame tmp_frame = new PieceFrame(record);
            this.resultsByKey.Add(tmp_frame.GetKind(), tmp_frame);
        } // AddPieceFrame()


        /// <summary>
        /// Acts only on the second sort row. Column 6 gives the sort mode, with values above 2
        /// replaced by SEQUENZA. Column 7 gives the profile codes, and column 8 the milling profile
        /// order, taken as it is. TryParse leaves 0 on failure, so an unparsable cell casts to enum
        /// value 0.
        /// </summary>
        private void ReadSortOptions(System.Object[,] data, System.Int32 row, System.Int32 count)
        {
            System.Int16 tmp_value = 0;
            if (count == 2)
            {
                Int16.TryParse(data[row, 6].ToString(), out tmp_value);
                this.sortMode = (Optimize.TipoOrdinamento)tmp_value;
                if ((short)this.sortMode > 2)
                {
                    this.sortMode = Optimize.TipoOrdinamento.SEQUENZA;
                }

                this.ParseProfileCodes(data[row, 7].ToString());
                Int16.TryParse(data[row, 8].ToString(), out tmp_value);
                this.profileSortMode = (Optimize.TipoOrdinProfiliFresa)tmp_value;
            }

        } // ReadSortOptions()


        /// <summary>
        /// Ignores its parameters and only sets resultFlag to 0.
        /// </summary>
        private void ResetResultFlag(System.Object[,] data, System.Int32 row, System.Int32 count)
        {
            this.resultFlag = 0;
        } // ResetResultFlag()


        /// <summary>
        /// Only PLANCIA calls check the key; EDITOR calls always pass, and a failed key read sets
        /// error 140. When status and level are both 0, the key passes if keyBitIndex is -1, or if
        /// the setting equals the marker and keyBitIndex is 0, or if bit keyBitIndex of the parsed
        /// setting is set. Otherwise it sets error 141. Any other status or level passes.
        /// </summary>
        private System.Boolean CheckKey()
        {
            System.Int16 tmp_keyStatus = 0;
            System.Int16 tmp_keyLevel = 0;
            System.Int16 tmp_keyOption = 0;
            System.Int32 tmp_keyCode = 0;
            System.String tmp_iniValue = string.Empty;
            System.Int32 tmp_allowedBits = 0;
            if (this.GetCallType() == TipoChiamata.PLANCIA)
            {
                if (!this.cadOpti.ReadKey(ref tmp_keyStatus, ref tmp_keyLevel, ref tmp_keyOption, ref tmp_keyCode))
                {
                    this.reporter.SetErrorCode(140);
                    return false;
                }

                if ((tmp_keyStatus == 0) && (tmp_keyLevel == 0))
                {
                    if (this.keyBitIndex == -1)
                    {
                        return true;
                    }

                    tmp_iniValue = TpaIni.GetIniStringInSection(Messages.bii(2162), Messages.bii(2178), Messages.bii(2156));
                    if (tmp_iniValue.Equals(Messages.bii(2202)))
                    {
                        if (this.keyBitIndex == 0)
                        {
                            return true;
                        }

                    }
                    else
                    {
                        // A setting that is neither the marker nor a number leaves the mask at 0
                        // for the bit test.
                        Int32.TryParse(tmp_iniValue, out tmp_allowedBits);
                        if (BitUtils.IsBitSetInt32(tmp_allowedBits, this.keyBitIndex))
                        {
                            return true;
                        }

                    }

                    this.reporter.SetErrorCode(141);
                    return false;
                }

            }

            return true;
        } // CheckKey()


        /// <summary>
        /// Only small machine types are checked, and the line cuts decide the path. With no long or
        /// transverse cut, the POINT23 segment cuts are recorded in point23Flags. Otherwise
        /// profileSpec becomes long, or transverse when no long cut exists, and the job may contain
        /// only compatible line cuts.
        /// </summary>
        private void CheckProfileSpec(MachineProfile profile, System.Int16 mode)
        {
            System.Boolean tmp_hasLong = false;
            System.Boolean tmp_hasTransverse = false;
            System.Boolean tmp_hasFirstSegment = false;
            // Reset on every call, so a profile that is not a small machine type clears values
            // left by an earlier profile.
            this.profileSpec = 0;
            this.point23Flags = 0;
            ProfileCut tmp_found = null;
            List<ProfileCut> tmp_matches = null;
            if (!profile.IsSmallMachineType())
            {
                return;
            }

            tmp_hasLong = this.lineCuts.Exists(delegate(ProfileCut cut)
            {
                return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_LONG;
            });
            tmp_hasTransverse = this.lineCuts.Exists(delegate(ProfileCut cut)
            {
                return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_TRASV;
            });
            if (!tmp_hasLong && !tmp_hasTransverse)
            {
                tmp_hasFirstSegment = this.lineCuts.Exists(delegate(ProfileCut cut)
                {
                    return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1;
                });
                Boolean tmp_hasSecondSegment = this.lineCuts.Exists(delegate(ProfileCut cut)
                {
                    return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2;
                });
                if (tmp_hasFirstSegment)
                {
                    this.point23Flags = 1;
                }

                if (tmp_hasSecondSegment)
                {
                    this.point23Flags |= 2;
                }

                // tmp_found is the first cut of either segment and supplies the location for error
                // 191.
                if (this.point23Flags > 0)
                {
                    tmp_found = this.lineCuts.Find(delegate(ProfileCut cut)
                    {
                        return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1
                            || cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2;
                    });

                    if (this.HasAddedItems())
                    {
                        this.reporter.SetFullError(191, tmp_found.SpindleNumber, tmp_found.ChannelNumber, tmp_found.ToolCode, tmp_found.ParentId, tmp_found.SideIndex);
                    }

                    if (mode == 1)
                    {
                        this.reporter.SetErrorCode(189);
                        return;
                    }

                    if (this.GetAndMask() > 0)
                    {
                        this.reporter.SetRawError(Messages.bii(2508));
                    }

                    tmp_matches = this.lineCuts.FindAll(delegate(ProfileCut cut)
                    {
                        return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1;
                    });

                    // Each segment may appear once; a repeat reports error 216 at the second cut
                    // of that segment.
                    if (tmp_matches.Count > 1)
                    {
                        this.reporter.SetFullError(216, tmp_matches[1].SpindleNumber, tmp_matches[1].ChannelNumber, tmp_matches[1].ToolCode, tmp_matches[1].ParentId, tmp_matches[1].SideIndex);
                        return;
                    }

                    tmp_matches = this.lineCuts.FindAll(delegate(ProfileCut cut)
                    {
                        return cut.ProfileSpec == ProfileCut.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO2;
                    });

                    if (tmp_matches.Count > 1)
                    {
                        this.reporter.SetFullError(216, tmp_matches[1].SpindleNumber, tmp_matches[1].ChannelNumber, tmp_matches[1].ToolCode, tmp_matches[1].ParentId, tmp_matches[1].SideIndex);
                        return;
                    }
                }

                // This path returns here even when no segment cut was found, leaving profileSpec
                // at 0.
                return;
            }

            // When both long and transverse cuts exist, long takes priority.
            if (tmp_hasLong)
            {
                this.profileSpec = ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_LONG;
            }
            else
            {
                this.profileSpec = ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_TRASV;
            }

            tmp_found = this.lineCuts.Find(delegate(ProfileCut cut)
            {
                return cut.ProfileSpec == this.profileSpec;
            });

            // From here the checks run in a fixed order, and the first one that fails sets its
            // code and returns. For example, mode 1 reports 189 even when faces are also present.
            if (mode == 1)
            {
                this.reporter.SetErrorCode(189);
                return;
            }

            if (this.GetHasFrontFace() || this.GetHasBackFace())
            {
                this.reporter.SetErrorCode(153);
                return;
            }

            if (this.HasAddedItems())
            {
                this.reporter.SetFullError(191, tmp_found.SpindleNumber, tmp_found.ChannelNumber, tmp_found.ToolCode, tmp_found.ParentId, tmp_found.SideIndex);
                return;
            }

            if (this.HasSingleLot())
            {
                this.reporter.SetFullError(221, tmp_found.SpindleNumber, tmp_found.ChannelNumber, tmp_found.ToolCode, tmp_found.ParentId, tmp_found.SideIndex);
                return;
            }

            if (this.GetAndMask() > 0)
            {
                this.reporter.SetRawError(Messages.bii(2694));
                return;
            }

            // Any piece, beam or pending item alongside a long or transverse cut fails with 171
            // for long or 172 for transverse.
            System.Int32 tmp_otherCount = this.pieceCuts.Count + this.cutList.Count + this.pendingCuts.Count;
            if (tmp_otherCount > 0)
            {
                if (tmp_hasLong)
                {
                    this.reporter.SetErrorCode(171);
                }
                else
                {
                    this.reporter.SetErrorCode(172);
                }

                return;
            }

            // Line cuts of any other spec are also refused, except TAGLIO_ANTISCH and
            // TAGLIO_INTEST cuts. This branch does not return, so the mirroring below still runs
            // after 171 or 172 is set.
            if (this.lineCuts.Exists(
                    delegate(ProfileCut cut)
                    {
                        return cut.ProfileSpec != this.profileSpec
                                && cut.ProfileSpec != ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_ANTISCH
                                && cut.ProfileSpec != ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_INTEST;
                    }))
            {
                if (tmp_hasLong)
                {
                    this.reporter.SetErrorCode(171);
                }
                else
                {
                    this.reporter.SetErrorCode(172);
                }

            }

            // The flag is tested before it is cleared: a piece placed on the left gets its cuts
            // mirrored to the front face.
            if (this.HasPendingFlags())
            {
                this.hasFrontFace = true;
                foreach (ProfileCut tmp_cut in this.lineCuts)
                {
                    tmp_cut.MirrorFaces(this);
                }

            }

            this.pendingFlags = 0;

        } // CheckProfileSpec()


        /// <summary>
        /// Stored as Int16, with PLANCIA as 0 and EDITOR as 1. Only PLANCIA triggers the key check.
        /// </summary>
        internal enum TipoChiamata : System.Int16
        {
            PLANCIA,
            EDITOR,
        }

        internal enum CodiciM : System.Int32
        {
            PROFILO_SENZA_INTERRUZ = 101,
        }

    }
}
