/*
 * Turns the optimizer's results into machine program rows. For each machine in
 * gInput.Operations(), BuildMachineRows gathers profile, milling and face operations into separate
 * lists, then merges and orders them and puts a base row (Codop 1) at index 0. On small machine
 * types it next links rows, flags them and, for alternate-cut machines, places clamps; it then
 * inlines child rows, adds return rows (Codop 250) and a closing row (Codop 32000), and turns row
 * positions into 1-based line references. BuildRows appends each machine's block to outputRows,
 * which WriteCacheFile saves, LoadRowsFromFile reads back and WriteRowsFile merges into an export
 * file. The per-machine fields (gMacchina, gNestCommesseList, baseRow, usableLength and the
 * category lists) are shared by the helpers and only meaningful during one BuildMachineRows pass,
 * and BuildBaseRow must run before PlaceClamps. Failures are raised as an error code on gCfgOut,
 * which each caller checks before going on.
 */
namespace Machining.Rows
{
   // using au; (no file holds it; nothing of it is used)
   // using ax; (no file holds it; nothing of it is used)
   // using az; (no file holds it; nothing of it is used)
   // using ar; (no file holds it; nothing of it is used)
   // using c; (no file holds it; nothing of it is used)
   // using p; (no file holds it)
   // using t; (no file holds it; nothing of it is used)
   // using bd; (no file holds it; nothing of it is used)
   // using b; (no file holds it; nothing of it is used)
   // using d; (no file holds it; nothing of it is used)
   // using g; (no file holds it; nothing of it is used)
   // using be; (no file holds it; nothing of it is used)
   // using ba; (no file holds it; nothing of it is used)
   // using h; (no file holds it; nothing of it is used)
   // using w; (no file holds it; nothing of it is used)
   // using v; (no file holds it; nothing of it is used)
   // using am; (no file holds it; nothing of it is used)
   // using aq; (no file holds it; nothing of it is used)
   // using ak; (no file holds it; nothing of it is used)
   using OperationModel;
   using System;
   using System.Collections.Generic;
   using System.IO;
   using RalneVo.OptiK2.v35;
   using RalneVo.ClassLibraries;
   using Cutting.Profiles;
   using CuttingPieces;
   using ErrorReporter = Reporting.StatusReporter;
   using OptimizationContext = App.Optimization.OptimizationJob;
   using MachineSet = App.Planning.ToolpathPlanner;
   using LayoutSource = Optimization2.SearchEngine;
   using Machine = Machining.MachineProfile;
   using MillingOperation = Cutting.Profiles.ProfileCut;
   using FaceOperation = CuttingPieces.CutPiece;
   using SideCut = CadBeamGeometry.PathSegment;
   using ProfileEdge = Segments.PathSegment;
   using StockEntry = ConfigRecord;
   using ToolInfo = Machining2.ToolPass;
   using ProfileBinding = Tools.ToolEntry;
   using ToolSlot = Charting.BandState;
   using Segment = CadMemberModel.SectionElement;
   using AxisInfo = Tracks.TrackSlot;
   using ProfileJoint = Points.PathPoint;
   using SectionProfile = Beams.BeamElement;
   using RowLinker = PieceLayout.PieceLayoutPlanner;
   using PieceGroup = Paths.PathGroup;

   internal class RowSequencer
   {
      #region Fields

      /// <summary>
      /// Status sink for every step: failures set an error code here instead of throwing, and
      /// callers poll ErrorCode() after each step to stop early.
      /// </summary>
      private ErrorReporter gCfgOut;
      /// <summary>
      /// Job settings read throughout: board width, height and depth, offsets, input path, sort
      /// modes, and the line and piece cut lists the rows are built from.
      /// </summary>
      private OptimizationContext gCfgOpt;
      /// <summary>
      /// Operations() lists the machines; its Count is the number of blocks BuildRows builds and
      /// the number of end rows LoadRowsFromFile waits for.
      /// </summary>
      private MachineSet gInput;
      /// <summary>
      /// GetCandidateLists() is indexed by machine, in step with gInput.Operations(), and GetIds()
      /// gives the ids that CollectRows walks in order.
      /// </summary>
      private LayoutSource gOutput;
      /// <summary>
      /// Machine currently being processed; set at the start of BuildMachineRows and read by nearly
      /// every helper, so the helpers only make sense inside that pass.
      /// </summary>
      private Machine gMacchina;
      /// <summary>
      /// Piece groups for the current machine, taken from gOutput at the same index as gMacchina.
      /// </summary>
      private List<PieceGroup> gNestCommesseList;
      /// <summary>
      /// Row 0 of the current machine's block, created by BuildBaseRow; PlaceClamps and the clamp
      /// checks read its GenericDouble2 (lock width), GenericDouble3 (clamp step) and I/J vector
      /// ranges.
      /// </summary>
      private RowMxPezzoOut baseRow;
      /// <summary>
      /// Rows of all machines built so far. While a machine is being built, it holds only earlier
      /// machines' rows, which is why the line references computed in ResolveRowLinks and
      /// ResolveGroupLines add outputRows.Count.
      /// </summary>
      private List<RowMxPezzoOut> outputRows;
      /// <summary>
      /// Rows of the machine being built; after BuildBaseRow index 0 is the base row, which is why
      /// several loops start at 1.
      /// </summary>
      private List<RowMxPezzoOut> machineRows;
      private List<RowMxPezzoOut> reservedRows;
      /// <summary>
      /// Codop 82 rows made by ExportProfileRows, one per piece group whose longest tool has a
      /// SectionProfile section.
      /// </summary>
      private List<RowMxPezzoOut> profileRows;
      private List<RowMxPezzoOut> tempRows;
      /// <summary>
      /// Rows made by ExportMillingRows from the line cuts assigned to the current machine.
      /// </summary>
      private List<RowMxPezzoOut> millingRows;
      /// <summary>
      /// Rows made by ExportFaceRows; BuildBaseRow also inspects this list on POINT3 machines.
      /// </summary>
      private List<RowMxPezzoOut> faceRows;
      /// <summary>
      /// Lower and upper bounds for the clamp step that BuildBaseRow searches for; set only on
      /// alternate-cut machines.
      /// </summary>
      private double minStep;
      private double maxStep;
      /// <summary>
      /// Length left for clamp travel, computed in BuildBaseRow; when it is at most 10, PlaceClamps
      /// switches to the smaller PercentAmount offset and skips the stepped search.
      /// </summary>
      private double usableLength;

      #endregion

      #region Constructors

      /// <summary>
      /// Only stores the collaborators and creates empty lists; gMacchina and baseRow stay null
      /// until BuildRows has processed a machine.
      /// </summary>
      internal RowSequencer(ErrorReporter gCfgOut, OptimizationContext gCfgOpt, MachineSet gInput, LayoutSource gOutput)
      {
         this.gCfgOut = gCfgOut;
         this.gCfgOpt = gCfgOpt;
         this.gInput = gInput;
         this.gOutput = gOutput;
         this.outputRows = new List<RowMxPezzoOut>();
         this.machineRows = new List<RowMxPezzoOut>();
         this.reservedRows = new List<RowMxPezzoOut>();
         this.profileRows = new List<RowMxPezzoOut>();
         this.tempRows = new List<RowMxPezzoOut>();
         this.millingRows = new List<RowMxPezzoOut>();
         this.faceRows = new List<RowMxPezzoOut>();
      }

      #endregion

      #region Methods

      /// <summary>
      /// Returns the live list itself, so changes made by the caller affect later writes.
      /// </summary>
      internal List<RowMxPezzoOut> OutputRows()
      {

         return this.outputRows;
      }

      /// <summary>
      /// Reads back the rows that WriteCacheFile writes, from the input path with its extension
      /// changed and upper-cased. The two header lines are skipped, blank lines are ignored, and
      /// every other line is parsed into a row. Reading stops once as many Codop 32000 end rows
      /// have been seen as there are machines, so the timestamp and dimension lines that
      /// WriteCacheFile appends after the rows are never parsed. On any exception it sets error 131
      /// and returns, leaving whatever rows were already parsed in outputRows.
      /// </summary>
      internal void LoadRowsFromFile()
      {

            int iCntLine = 0;
            bool bEscape = false;
            string strRigaLetta = string.Empty;
            RowMxPezzoOut RowRead = null;
            FileStream Stream = null;
            StreamReader StrInput = null;
            string strFileIn = null;
            if (this.gCfgOpt.GetHasFrontFace() || this.gCfgOpt.GetHasBackFace()) {
               strFileIn = Path.ChangeExtension(this.gCfgOpt.GetInputPath(), "dxf").ToUpperInvariant();
            } else {
               strFileIn = Path.ChangeExtension(this.gCfgOpt.GetInputPath(), "DXF").ToUpperInvariant();
            }

            // Cleared before the file is opened, so a failed read leaves outputRows empty or
            // partly filled, never holding the previous content.
            this.outputRows.Clear();

            try
            {
                Stream = File.Open(strFileIn, FileMode.Open, FileAccess.Read, FileShare.Read);

                StrInput = new StreamReader(Stream);

                // These two lines match the "Program Type" and "MacroElements Selected" header
                // lines that WriteCacheFile writes first.
                strRigaLetta = StrInput.ReadLine(); //Trash first line
                strRigaLetta = StrInput.ReadLine(); //Trash second line

                while (!StrInput.EndOfStream && !bEscape)
                {
                    strRigaLetta = StrInput.ReadLine();

                    if (strRigaLetta.Trim().Length > 0)
                    {
                        RowRead = new RowMxPezzoOut();
                        RowRead.ParseFields(strRigaLetta);
                        this.outputRows.Add(RowRead);
                        // AddEndRow closes every machine block with a 32000 row, so counting them
                        // tells when the last machine's block has been read; with three machines,
                        // reading stops right after the third end row.
                        if (RowRead.Codop == 32000)
                        {
                           iCntLine++;

                           if (iCntLine == this.gInput.Operations().Count)
                            {
                                bEscape = true;

                            }

                        }
                    }
                }
            }
            catch
            {
                // Any failure, whether a missing file, a read error or a parse exception, is
                // reduced to code 131 and the exception itself is discarded.
                this.gCfgOut.SetErrorCode(131);
                return;
            }
            finally
            {
                if (StrInput != null)
                {
                    StrInput.Close();
                }
                if (Stream != null)
                {
                    Stream.Close();
                }
            }

         return;
      }

      /// <summary>
      /// Builds an export file from the temp-directory file ErrLog.cel plus the current rows. It
      /// keeps that file's header and info lines and its data lines up to the first special-kind
      /// entry, then appends the export lines of every row in outputRows. It rewrites the count in
      /// the info line and writes everything to strFileOut. Checksums are recomputed at level 0
      /// before reading.
      /// </summary>
      internal void WriteRowsFile(string strFileOut)
      {

        StockEntry RowRead;
        List<string> LstRow;

        string strRigaLetta = string.Empty;
        string strDirTmp = PrinefenIni.GetDirTmp() + @"\";

        bool bEscape = false;
        FileStream Stream = null;
        StreamReader StrInput = null;
        StreamWriter StrOut = null;

        RowRead = null;
        LstRow = new List<string>();


        if (!File.Exists(strDirTmp + "ErrLog.cel"))
        {
            this.gCfgOut.SetRawError("File non trovato: " + PrinefenIni.GetDirTmp() + @"\ValDist.cel");
            return;
        }

        // Done before reading so the checksums reflect gInput before the rows are exported.
        this.gCfgOpt.ComputeChecksums(this.gInput, 0);

        try
        {
            Stream = File.Open(strDirTmp + "ErrLog.cel", FileMode.Open, FileAccess.Read, FileShare.Read);

            StrInput = new StreamReader(Stream);

            // The first two lines are kept as they are; the second is later rewritten with the new
            // line count.
            string strHeader = StrInput.ReadLine();
            string strInfoFile = StrInput.ReadLine();
            while (!StrInput.EndOfStream && !bEscape)
            {
                strRigaLetta = StrInput.ReadLine();

                if (strRigaLetta.Trim().Length > 0)
                {
                    string[] strLetti = strRigaLetta.Split(';');

                    RowRead = new StockEntry();

                    // Only the first semicolon-separated field is parsed; a non-numeric field
                    // leaves Kind at its initial value.
                    int.TryParse(strLetti[0], out RowRead.Kind);

                    // The first special-kind line ends the scan, and that line and everything
                    // after it are left out of the export.
                    if (!RowRead.IsSpecialKind())
                    {
                        LstRow.Add(strRigaLetta);
                    }
                    else
                    {
                        bEscape = true;
                    }
                }
            }

            // Each row may produce several export lines, and the export format depends on gInput.
            foreach (RowMxPezzoOut MxPezzoRow in this.outputRows)
            {
                foreach (string strTemp in MxPezzoRow.ToExportLines(this.gInput))
                {
                    LstRow.Add(strTemp);
                }
            }

            //recalc number of rows in statistics row
            string[] strSplit = strInfoFile.Split('|')[1].Split(' ');
            // Replaces the first space-separated token after the first '|' with "  NP:" and the
            // number of data lines, which excludes the header and info lines. For example,
            // "X|NP:10 Y" with 25 data lines becomes "X|  NP:25 Y". String.Replace changes every
            // occurrence of that token in the line, not just the first.
            strInfoFile = strInfoFile.Replace(strSplit[0], "  NP:" + LstRow.Count.ToString());


            // FileMode.Create truncates an existing output file.
            Stream = File.Open(strFileOut, FileMode.Create, FileAccess.Write, FileShare.None);
            StrOut = new StreamWriter(Stream);

            StrOut.WriteLine(strHeader);
            StrOut.WriteLine(strInfoFile);

            foreach (string strTemp in LstRow)
            {
                StrOut.WriteLine(strTemp);
            }
        }
        catch
        {
            // The error carries the id of whichever machine was left in gMacchina by the last
            // build.
            this.gCfgOut.SetErrorWithCount(219, this.gMacchina.GetNextMachineId());
            return;
        }
        finally
        {
            if (StrOut != null)
            {
                StrInput.Close();
                StrOut.Close();
            }
            if (Stream != null)
            {
                Stream.Close();
            }
        }

      }

      /// <summary>
      /// iLcLv selects the mode. At level 0 outputRows is cleared and every machine block is
      /// appended, with its start line recorded in row 0. At level 1 a block is appended only if it
      /// holds more than the base and end rows. At any other level nothing is appended. For nonzero
      /// levels, the existing outputRows is then wrapped, totalled in row 0 and saved, so it must
      /// hold at least one row.
      /// </summary>
      internal void BuildRows(short iLcLv)
      {

         int iNumRowToInsert = 0;

         if (iLcLv == 0)
         {
            this.outputRows.Clear();
         }

         this.gCfgOpt.ComputeChecksums(this.gInput, iLcLv);

         for (int iIdx = 0; iIdx < this.gInput.Operations().Count; iIdx++)
         {
            this.BuildMachineRows(iIdx);

            // An error stops the whole build, but blocks of machines already processed stay in
            // outputRows.
            if (this.gCfgOut.ErrorCode() != 0)
            {
               return;
            }

            // The row count before appending is also the offset that ResolveRowLinks and
            // ResolveGroupLines already added to this block's references.
            iNumRowToInsert = this.outputRows.Count;

            this.AppendMachineRows(iLcLv);

            if (iLcLv == 0)
            {
               // Records the 1-based line where machine iIdx's block starts. For example, if
               // machine 0's block has 40 rows, ColTn[0] is 1 and ColTn[1] is 41. Row 0 is machine
               // 0's base row, which exists by now because the append has just happened.
               this.outputRows[0].ColTn[iIdx] = 1 + iNumRowToInsert;
            }

         }

         if (iLcLv != 0)
         {
            // Done after every machine so that all line references, including those in loaded
            // rows, are brought into range together.
            this.WrapRowReferences();
            // Row 0's Linea holds the total number of rows.
            this.outputRows[0].Linea = outputRows.Count;
            this.WriteCacheFile();
         }

         return;
      }

      #region BuildRows

      /// <summary>
      /// Brings line references above 11200 back into 1..11200 by repeatedly subtracting 11200:
      /// 11201 becomes 1, 25000 becomes 2600, and values up to 11200 are unchanged. Base rows
      /// (Codop 1) have their per-machine start lines and ColTn[6] and ColTn[17] wrapped;
      /// known-code rows have their Linea wrapped; code-40 rows have ColTn[17] wrapped.
      /// </summary>
      private void WrapRowReferences()
      {
         foreach (RowMxPezzoOut MxPezzoRow in this.outputRows)
         {
            if (MxPezzoRow.Codop == 1)
            {
               // One start-line slot per machine, as written by BuildRows at level 0.
               for (int iIdx = 0; iIdx < gInput.Operations().Count; iIdx++)
               {
                  while (MxPezzoRow.ColTn[iIdx] > 11200)
                     MxPezzoRow.ColTn[iIdx] -= 11200;
               }

               while (MxPezzoRow.ColTn[6] > 11200)
                  MxPezzoRow.ColTn[6] -= 11200;

               while (MxPezzoRow.ColTn[17] > 11200)
                  MxPezzoRow.ColTn[17] -= 11200;

               // The continue keeps a base row from also being handled by the known-code branch
               // below.
               continue;
            }

            if (MxPezzoRow.IsKnownCode())
            {

               while (MxPezzoRow.Linea > 11200)
                  MxPezzoRow.Linea -= 11200;

               continue;

            }

            if (MxPezzoRow.IsCode40())
            {
               while (MxPezzoRow.ColTn[17] > 11200)
                  MxPezzoRow.ColTn[17] -= 11200;
            }

         }

      }

      /// <summary>
      /// At level 0 the block is always appended. At level 1 it is appended only when the machine
      /// has more than two rows: every built block has at least the base row and the end row, so
      /// more than two means the machine has real work.
      /// </summary>
      private void AppendMachineRows(short iLcLv)
      {

         bool bOk = false;

         if (iLcLv == 0)
            bOk = true;

         if (iLcLv == 1 && this.machineRows.Count > 2)
         {
            if (outputRows.Count > 2)
            {
               // When earlier rows exist, the last of them is the previous block's end row;
               // recoding it as 31999 lets the run continue into this block.
               this.outputRows[outputRows.Count - 1].Codop = 31999; //ChgBlock2
               this.outputRows[0].ColTn[13] = 1;
            }
            else
            {
               // With no earlier block, the first two rows are dropped. ResolveRowLinks computed
               // this block's ColTn[6] and ColTn[17] with those two rows counted in
               // outputRows.Count, so both are shifted back by 2. ColTn[6] is only adjusted when
               // positive because it is set only when the block has an 89/91 row.
               this.outputRows.RemoveRange(0, 2);
               if (this.machineRows[0].ColTn[6] > 0)
               {
                  this.machineRows[0].ColTn[6] -= 2;
               }

               this.machineRows[0].ColTn[17] -= 2;
            }

            this.machineRows[0].ColTn[12] = 1;

            bOk = true;
         }

         if (bOk)
         {
            foreach (RowMxPezzoOut MxPezzoRow in this.machineRows)
            {
               this.outputRows.Add(MxPezzoRow);
            }
         }

      }

      /// <summary>
      /// The order of steps matters. The Export steps fill the category lists and SortMachineRows
      /// merges them into machineRows. BuildBaseRow inserts row 0 after sorting so that no sort can
      /// move it. PlaceClamps needs the base row's fields and usableLength. ExpandSubRows must come
      /// before AddReturnRows, which steps over the inlined children. ResolveRowLinks and
      /// ResolveGroupLines come last because they store positions in the final list.
      /// </summary>
      private void BuildMachineRows(int iMacchina)
      {

         this.machineRows.Clear();
         this.reservedRows.Clear();
         this.profileRows.Clear();
         this.tempRows.Clear();
         this.millingRows.Clear();
         this.faceRows.Clear();

         // Machines and candidate lists are looked up with the same index, so the two collections
         // must be parallel.
         this.gMacchina = this.gInput.Operations()[iMacchina];

         this.gNestCommesseList = this.gOutput.GetCandidateLists()[iMacchina];

         // Each early return leaves machineRows partly built; BuildRows then returns without
         // appending it.
         this.ExportProfileRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
         this.ExportMillingRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
         this.ExportFaceRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
         this.SortMachineRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
         this.BuildBaseRow(); if (this.gCfgOut.ErrorCode() != 0) { return; }

         if (this.gMacchina.IsSmallMachineType())
         {
            this.LinkRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
            this.CheckCuttableRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
            this.MarkMillingRows(); if (this.gCfgOut.ErrorCode() != 0) { return; }
            this.PlaceClamps(); if (this.gCfgOut.ErrorCode() != 0) { return; }
         }

         this.ExpandSubRows();
         this.AddReturnRows();
         this.MarkFinalMoves();
         this.AddEndRow();
         this.ResolveRowLinks();
         this.ResolveGroupLines();

         return;
      }
      #endregion

      #region ExportProfOut

      /// <summary>
      /// Makes one Codop 82 row per piece group, from the first point of the group's first segment
      /// and that point's longest tool. Groups whose longest tool is missing or is not on a
      /// SectionProfile are skipped without error. Every group must have at least one segment with
      /// at least one point.
      /// </summary>
      private void ExportProfileRows()
      {

         RowMxPezzoOut RowData = null;
         ProfileEdge Commessa = null;
         ProfileJoint RifProfiloOut = null;
         ProfileBinding RifFiguraBase = null;
         SectionProfile RifFaccia = null;
         ToolInfo GruppoProf = null;
         uint[] ColArray = new uint[5];

         foreach (PieceGroup NestCommessa in this.gNestCommesseList)
         {

            Commessa = NestCommessa.GetSegments()[0];
            RifProfiloOut = Commessa.GetPoints()[0];
            RifFiguraBase = RifProfiloOut.FindLongestTool();
            if (RifFiguraBase != null && RifFiguraBase.GetSection() is SectionProfile)
            {

               RifFaccia = (SectionProfile)RifFiguraBase.GetSection();
               GruppoProf = RifFiguraBase.GetPass();

               RowData = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina)
               {
                  Codop = 82,
                  Faccia = RifFaccia.Orientation,
                  NumMacc = this.gMacchina.GetNextMachineId(),
                  NumGruppo = GruppoProf.GetChannelNumber(),
                  Orig = Commessa.GetDuration(),
                  GenericInt1 = RifFaccia.SectionCode
               };


               // WriteRow runs before the assignments below, so for any field both set, the values
               // assigned below are the ones kept.
               RifFaccia.WriteRow(this.gMacchina, GruppoProf, RowData);

               RowData.VRelief = RifProfiloOut.GetMinimumWyDistance(this.gMacchina);
               RowData.VWorkLength = RifProfiloOut.GetMinimumWxDistance(this.gMacchina);
               RowData.VRunLength = RifProfiloOut.GetMinimumWzDistance(this.gMacchina);
               RowData.IVectorX = RifProfiloOut.GetMaximumWwValue(this.gMacchina);

               // The returned mask replaces the 5-slot array, and as many slots are copied as the
               // mask has; Convert.ToInt32 throws OverflowException for any value above
               // int.MaxValue.
               ColArray = RifProfiloOut.GetToolBitmask();

               for (int iIdx = 0; iIdx < ColArray.Length; iIdx++)
               {
                  RowData.ColTn[iIdx] = System.Convert.ToInt32(ColArray[iIdx]);
               }

               // ColTn[13] plays the same role here that mirroring plays for milling and face
               // rows.
               if (RifFaccia.IsNearGround())
               {
                  RowData.ColTn[13] = 1;
               }

               // On small machine types, bits 0 and 1 of the face's Mode are carried into bits 4
               // and 5 of ColTn[14] through BitUtils, the same bits the milling and face exporters
               // take from Description.
               if (this.gMacchina.IsSmallMachineType())
               {
                  if (BitUtils.IsBitSetInt32(RifFaccia.Mode, 0))
                  {
                     RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 4);
                  }
                  if (BitUtils.IsBitSetInt32(RifFaccia.Mode, 1))
                  {
                     RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 5);
                  }
               }

               if (GruppoProf.IsAbsoluteMode())
               {
                  RowData.ColTn[16] = 1;
               }

               // ColTn[17] holds the tool's sort key here; ResolveRowLinks only overwrites
               // ColTn[17] on Codop 1 and 40 rows, so this value survives.
               RowData.ColTn[17] = GruppoProf.GetSortKey();

               RowData.GenericDouble3 = GruppoProf.GetSubWorkCode();
               RowData.Diametro = RifProfiloOut.GetMaxReach();
               RowData.GenericInt3 = System.Convert.ToInt32(RifFiguraBase.GetSection().BaseHeight);
               RowData.GenericInt4 = RifProfiloOut.GetMaxTimeMs();


               // SeqLevels must be at least as long as Codes, or Array.Copy throws.
               Array.Copy(RifFaccia.Codes, RowData.SeqLevels, RifFaccia.Codes.Length);
               RowData.LineaDiProgr = RifFaccia.Family;
               // CollectRows picks rows per id by comparing SourceIndex with each id from
               // gOutput.GetIds(), so this index decides which id the row is grouped under.
               RowData.SourceIndex = NestCommessa.GetIndex();
               // The stored tool entries are read back later; MarkCrossingRows takes
               // GetEntries()[0].GetSection() from Codop 82 rows.
               RowData.AddEntries(RifProfiloOut.GetTools());


               profileRows.Add(RowData);

            }
         }

      }
      #endregion

      #region ExportMacroOut

      /// <summary>
      /// Builds a parent row for each line cut whose spindle number matches the current machine,
      /// plus one child row per segment of the cut. The work length is chained from edge to edge
      /// within a cut and restarts at 0 for each new cut. Child rows stay attached to the parent
      /// until ExpandSubRows inlines them.
      /// </summary>
      private void ExportMillingRows()
      {

         double dAccLav = 0.0;
         RowMxPezzoOut RowData = null;
         RowMxPezzoOut NestedRow = null;
         ToolInfo GruppoProf = null;

         List<MillingOperation> MacroRows = this.gCfgOpt.GetLineCuts().FindAll(this.IsMillingOnMachine);

         foreach (var MacroRow in MacroRows)
         {

            dAccLav = 0.0;
            GruppoProf = this.gMacchina.FindSegmentToolByKind(MacroRow.ToolCode);

            MacroRow.RotateNinety(this.gCfgOpt, this.gMacchina.GetMachineId());
            MacroRow.Validate(this.gMacchina, GruppoProf, null, true);

            RowData = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina)
            {
               Codop = MacroRow.FeedIndex,
               Faccia = MacroRow.Face,
               NumMacc = this.gMacchina.GetNextMachineId(),
               NumGruppo = GruppoProf.GetChannelNumber(),
               Orig = MacroRow.MirrorFlag,
               GenericInt1 = MacroRow.SideIndex
            };

            // FillSubRow copies ColTn[0..2] to every child and AddReturnRows copies them to the
            // return row. ColTn[2] holds the profile spec as an int, and the reordering steps find
            // rows by particular values of it, such as 5001 or 5018.
            RowData.ColTn[0] = GruppoProf.GetInitialProgramNumber();
            RowData.ColTn[1] = GruppoProf.GetRelativeSpindle();
            RowData.ColTn[2] = System.Convert.ToInt32(MacroRow.ProfileSpec);

            if (MacroRow.IsMirrored())
            {
               RowData.ColTn[13] = 1;
            }

            // ColTn[14] is built up as a flag word on small machine types only. The first bit is
            // assigned and the rest are OR-ed in, and FillSubRow does not copy these flags to
            // children.
            if (this.gMacchina.IsSmallMachineType())
            {
               if (MacroRow.Priority == 1)
               {
                  RowData.ColTn[14] = BitUtils.SetBitInt32(RowData.ColTn[14], 0);
               }

               if (MacroRow.Group == 1)
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 1);
               }

               // Setting Code to 0 on faces above 2 both suppresses bit 2 below and skips
               // MarkTrailingSubRows; it changes the cut object itself, not only the row.
               if (MacroRow.Face > 2)
               {
                  MacroRow.Code = 0;
               }

               if (MacroRow.Code == 1)
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 2);
               }

               if (MacroRow.ProfileSpec == MillingOperation.TipoProfiloSpec.PROF_SPEC_POINT23_SQUADR_TRATTO1)
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 3);
               }


               if (BitUtils.IsBitSetInt32(MacroRow.Description, 0))
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 4);
               }

               if (BitUtils.IsBitSetInt32(MacroRow.Description, 1))
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 5);
               }

            }

            // ColTn[17] holds the tool's selected index for milling rows.
            RowData.ColTn[17] = GruppoProf.GetSelectedIndex();

            RowData.GenericDouble3 = System.Convert.ToInt32(GruppoProf.GetSubWorkCode());

            RowData.Diametro = GruppoProf.GetDepth(MacroRow.Face);

            RowData.GenericInt3 = System.Convert.ToInt32(MacroRow.Layer);

            MacroRow.WriteOutputRow(this.gMacchina, RowData);
            MacroRow.WriteOutputDepth(this.gMacchina, RowData);

            // Runs before the segment loop, so the child rows are built from the cut's state after
            // this call.
            MacroRow.RebuildPoints(this.gMacchina, GruppoProf, RowData);

            foreach (SideCut Edges in MacroRow.Segments)
            {
               NestedRow = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina);

               this.FillSubRow(MacroRow, RowData, Edges, NestedRow);

               // The accumulator is reset at the top of each cut, so the chain never carries over
               // from one cut to the next.
               NestedRow.VWorkLength = Edges.ResolveThickness(gMacchina, GruppoProf, dAccLav, NestedRow.Faccia);
               // The next edge's to() receives this value. A IsSymmetric edge takes zy() instead, but the
               // chain continues from the to() result.
               dAccLav = NestedRow.VWorkLength;

               if (Edges.IsSymmetric == true)
               {
                  NestedRow.VWorkLength = MacroRow.ResolveDimension(this.gMacchina, GruppoProf, dAccLav);
               }

               RowData.AddChild(NestedRow);
            }

            // MarkTrailingSubRows reads the last child, so it needs at least one segment.
            if (MacroRow.Code == 1 && MacroRow.Segments.Count > 0)
            {
               this.MarkTrailingSubRows(RowData);
            }

            Array.Copy(MacroRow.ExtraData, RowData.SeqLevels, MacroRow.ExtraData.Length);

            RowData.LineaDiProgr = MacroRow.ParentId;
            // GetMillingRows filters on SourceIndex, so the cut's RotationFlag is what groups this
            // row under an id.
            RowData.SourceIndex = MacroRow.RotationFlag;
            // MarkMillingRows later reads the cut and tool back from the first entry of 89/91
            // rows.
            RowData.AddEntry(new ProfileBinding(MacroRow, GruppoProf));

            millingRows.Add(RowData);

         }

         return;
      }

      /// <summary>
      /// Builds parent and child rows for face operations. On GROOVING machines the operations come
      /// from the cut pieces attached to the first tool of every point in every segment of every
      /// group; on other machines they are the piece cuts whose spindle number matches the current
      /// machine. The first failing clearance check raises a full error and stops, and rows already
      /// added stay in faceRows.
      /// </summary>
      private void ExportFaceRows()
      {
         int iErrCod = 0;
         RowMxPezzoOut RowData = null;
         RowMxPezzoOut NestedRow = null;
         ToolInfo RifGruppoFresa = null;
         List<FaceOperation> MacroRows = new List<FaceOperation>();

         if (this.gMacchina.GetMachineType() == Machine.MachineType.GROOVING)
         {
            foreach (PieceGroup NestCommessa in this.gNestCommesseList)
            {
               foreach (ProfileEdge Commessa in NestCommessa.GetSegments())
               {
                  foreach (ProfileJoint ProfiloOut in Commessa.GetPoints())
                  {
                     if (ProfiloOut.GetTools().Count > 0 && ProfiloOut.GetTools()[0].GetCutPiece() != null)
                     {
                        MacroRows.Add(ProfiloOut.GetTools()[0].GetCutPiece());
                     }

                  }
               }
            }
         }
         else
         {
            MacroRows = this.gCfgOpt.GetPieceCuts().FindAll(this.IsFaceOperationOnMachine);
         }


         foreach (var MacroRow in MacroRows)
         {
            RifGruppoFresa = this.gMacchina.FindSegmentToolByKind(MacroRow.ToolCode);

            MacroRow.RotateNinety(this.gCfgOpt, this.gMacchina.GetMachineId());

            iErrCod = MacroRow.Validate(this.gMacchina, RifGruppoFresa, null, true);

            iErrCod = MacroRow.CheckClearance(this.gMacchina, RifGruppoFresa);

            if (iErrCod != 0)
            {
               // The error gives spindle, channel, the tool's sort key, parent id and side index
               // so the failing operation can be traced.
               this.gCfgOut.SetFullError(iErrCod, MacroRow.SpindleNumber, MacroRow.ChannelNumber, RifGruppoFresa.GetSortKey(), MacroRow.ParentId, MacroRow.SideIndex);
               return;
            }

            RowData = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina)
            {
               Codop = MacroRow.FeedIndex,
               Faccia = MacroRow.Face,
               NumMacc = this.gMacchina.GetNextMachineId(),
               NumGruppo = RifGruppoFresa.GetChannelNumber(),
               Orig = MacroRow.MirrorFlag,
               GenericInt1 = MacroRow.SideIndex
            };

            RowData.ColTn[0] = RifGruppoFresa.GetInitialProgramNumber();
            RowData.ColTn[1] = RifGruppoFresa.GetRelativeSpindle();

            if (MacroRow.IsMirrored())
            {
               RowData.ColTn[13] = 1;
            }

            if (this.gMacchina.IsSmallMachineType())
            {
               if (BitUtils.IsBitSetInt32(MacroRow.Description, 0))
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 4);
               }

               if (BitUtils.IsBitSetInt32(MacroRow.Description, 1))
               {
                  RowData.ColTn[14] |= BitUtils.SetBitInt32(RowData.ColTn[14], 5);
               }

            }

            RowData.GenericDouble3 = System.Convert.ToInt32(RifGruppoFresa.GetSubWorkCode());

            RowData.Diametro = RifGruppoFresa.GetDepth(MacroRow.Face);

            RowData.GenericInt3 = System.Convert.ToInt32(MacroRow.Layer);

            // DepthMode and ShiftMode sit in ColTn[16] and ColTn[17]. AddReturnRows tests
            // ColTn[16] == 1 on code-95 rows, and OrderByDepth shifts X by GenericDouble2 when
            // ColTn[17] is nonzero.
            RowData.ColTn[16] = MacroRow.DepthMode;
            RowData.ColTn[17] = MacroRow.ShiftMode;

            // This half chord is the amount OrderByDepth shifts by.
            RowData.GenericDouble2 = MacroRow.ChordHalfLength;

            MacroRow.WriteOutputRow(this.gMacchina, RowData);
            MacroRow.WriteOutputDepth(this.gMacchina, RowData);

            foreach (SideCut RowEdges in MacroRow.Segments)
            {
               NestedRow = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina);

               this.FillSubRow(MacroRow, RowData, RowEdges, NestedRow);

               // Unlike milling rows, every face edge starts from 0.0 rather than from the
               // previous edge's result.
               NestedRow.VWorkLength = RowEdges.ResolveThickness(gMacchina, RifGruppoFresa, 0.0, NestedRow.Faccia);

               // In depth mode 1 each child's VRelief is the measured length when positive;
               // otherwise it is the child's own work length.
               if (MacroRow.DepthMode == 1)
               {
                  if (MacroRow.MeasuredLength > 0.0)
                  {
                     NestedRow.VRelief = MacroRow.MeasuredLength;
                  }
                  else
                  {
                     NestedRow.VRelief = NestedRow.VWorkLength;
                  }
               }

               RowData.AddChild(NestedRow);
            }

            Array.Copy(MacroRow.ExtraData, RowData.SeqLevels, MacroRow.ExtraData.Length);

            RowData.LineaDiProgr = MacroRow.ParentId;
            RowData.SourceIndex = MacroRow.RotationFlag;
            RowData.AddEntry(new ProfileBinding(MacroRow, RifGruppoFresa));
            faceRows.Add(RowData);

         }


         return;
      }

      /// <summary>
      /// Gives a child row its parent's identity fields and the edge end point relative to the
      /// cut's start. X and Y are offsets from the start point, and Z is measured from the default
      /// feed height. For example, end (120, 40, -5), start (100, 10, z) and dQz 2 give QPoint (20,
      /// 30, -7).
      /// </summary>
      private void FillSubRow(OperationBase Macro, RowMxPezzoOut Macrorow, SideCut MacroEdge, RowMxPezzoOut row)
      {

         ToolInfo Gruppo = this.gMacchina.FindSegmentToolByKind(Macro.ToolCode);
         // The feed height depends on the parent's face, so the face must already be set on
         // Macrorow.
         double dQz = this.gMacchina.GetDefaultFeed(Macro.FeedIndex, Macrorow.Faccia, Gruppo);

         row.Codop = MacroEdge.ElementKind;
         row.Faccia = Macrorow.Faccia;
         row.NumMacc = Macrorow.NumMacc;
         row.NumGruppo = Macrorow.NumGruppo;
         row.GenericInt1 = Macrorow.GenericInt1;
         row.ColTn[0] = Macrorow.ColTn[0];
         row.ColTn[1] = Macrorow.ColTn[1];
         row.ColTn[2] = Macrorow.ColTn[2];


         row.QPointX = MacroEdge.EndPoint.x - Macro.StartPoint.x;
         row.QPointY = MacroEdge.EndPoint.y - Macro.StartPoint.y;
         row.QPointZ = MacroEdge.EndPoint.z - dQz;

         row.GenericInt3 = Macrorow.GenericInt3;

         // Arcs store plane, radius and angle, and ColTn[17] holds the inverted orientation (0
         // becomes 1, 1 becomes 0). The early return means arcs never get the fixed-depth K
         // component below.
         if (MacroEdge.IsArc() == true)
         {
            row.Piano = MacroEdge.PlaneAxis;
            row.QAngleA = MacroEdge.Radius;
            row.QAngleB = MacroEdge.Angle;
            row.ColTn[17] = 1 - MacroEdge.Orientation;
            return;
         }

         FaceOperation Tasca = Macro as FaceOperation;

         if (Tasca != null)
         {
            // For face operations in depth mode 1, K is the fixed depth measured from the cut's
            // start Z.
            if (Tasca.DepthMode == 1)
            {
               row.QDirectionK = -Macro.StartPoint.z + Tasca.FixedDepth;
            }
         }

         return;
      }

      /// <summary>
      /// Hands the current machine's rows, with the base row at index 0, to the layout planner for
      /// the current machine.
      /// </summary>
      private void LinkRows()
      {
         RowLinker objSharpering = new RowLinker(this.gCfgOut, this.gCfgOpt, this.gMacchina, this.machineRows);
         objSharpering.Execute();

         return;
      }

      /// <summary>
      /// Walks the children backwards from the last one and sets ColTn[14] = 1 while a child's X is
      /// within Hold() of the last child's X; Sqrt(Pow(d, 2)) is |d|. With last X = 500 and Hold()
      /// = 30, children at 500 and 470 are flagged and the walk stops at 460. It stops at the first
      /// child out of range, so earlier children back in range are not flagged.
      /// </summary>
      private void MarkTrailingSubRows(RowMxPezzoOut macroRow)
         {
            int I1 = macroRow.GetChildren().Count - 1;
            double X1 = macroRow.GetChildren()[I1].QPointX;
            for (int I = macroRow.GetChildren().Count - 1; I >= 0; I--)
            {
               double X2 = macroRow.GetChildren()[I].QPointX;
               if (Math.Sqrt(Math.Pow(X2 - X1, 2)) > gMacchina.GetToolDimensions().Hold())
               {
                  break;
               }
               macroRow.GetChildren()[I].ColTn[14] = 1;
            }
         }

      #endregion

      /// <summary>
      /// Only on small machine types: every return row (Codop 250, from AddReturnRows) with
      /// ColTn[2] 5020 gets ColTn[3] = 1, but among those with 5001 only the last one does. It must
      /// run after AddReturnRows, which creates these rows.
      /// </summary>
      private void MarkFinalMoves()
      {

         if (this.gMacchina.IsSmallMachineType())
         {

            foreach (RowMxPezzoOut MxPezzoRow in this.machineRows.FindAll(rowDel => rowDel.Codop == 250 && rowDel.ColTn[2] == 5020))
            {

               MxPezzoRow.ColTn[3] = 1;

            }

            RowMxPezzoOut MxPezzoFind = this.machineRows.FindLast(rowDel => rowDel.Codop == 250 && rowDel.ColTn[2] == 5001);

            if (MxPezzoFind != null)
            {

               MxPezzoFind.ColTn[3] = 1;

            }
         }

         return;
      }

      /// <summary>
      /// For each known-code row after the base row, Linea becomes the 1-based global line of the
      /// next known-code row with the same NumGruppo. With 40 earlier rows and the match at local
      /// index 7, Linea is 48. If there is no later match, FindIndex gives -1 and Linea becomes
      /// outputRows.Count.
      /// </summary>
      private void ResolveGroupLines()
      {

         RowMxPezzoOut MxPezzoAct = null;
         int iIndex = 0;

         for (int iNumReg = 1; iNumReg < this.machineRows.Count; iNumReg++) //salto la riga di inizializzazione
         {

            MxPezzoAct = this.machineRows[iNumReg];

            if (MxPezzoAct.IsKnownCode())
            {
               // FindIndex accepts a start equal to Count and then returns -1, so the last row
               // needs no special case.
               iIndex = this.machineRows.FindIndex(iNumReg + 1, delegate(RowMxPezzoOut rowDel) { return rowDel.IsKnownCode() && rowDel.NumGruppo == MxPezzoAct.NumGruppo; });

               iIndex += 1;
               MxPezzoAct.Linea = iIndex + this.outputRows.Count;
            }
         }

         return;
      }

      /// <summary>
      /// On alternate-cut machines, gives each 89/91 or 95 row a clamp side in ColTn[11] (1 entry,
      /// 2 exit) with positions in GenericDouble4 and GenericDouble5. Rows whose ColTn[5]/ColTn[6]
      /// spread fits the current span first try a stepped search inside the base row's ranges.
      /// Other rows, or rows not placed that way, choose a side from their X position and step the
      /// clamp by 2 * GenericDouble3 until clearances hold, shrinking the offset dAssE by 1 as
      /// needed. Failure raises error 167 or 168 and stops.
      /// </summary>
      private void PlaceClamps()
      {

         if (!this.gMacchina.IsAlternateCut()) { return; }
         if (this.gCfgOpt.GetProfileSpec() == MillingOperation.TipoProfiloSpec.PROF_SPEC_TAGLIO_TRASV) { return; }

         // The first cut pass supplies BasePrice and PercentAmount, the two offsets the side tests
         // switch between.
         ToolSlot RifTool = this.gMacchina.GetCutPasses()[0];

         double dxStart = 0.0;
         double dxEnd = 0.0;
         double dAssE = 0.0;

         double dAssy = baseRow.GenericDouble2;
         double dAssz = baseRow.GenericDouble3;

         // Captured once, before the loop; machineRows[0] is the base row.
         double dRifXBase = machineRows[0].IVectorX;

         double dyOut = 0.0;
         double dyIn = 0.0;

         double dxInf = 0.0;
         double dInputMag = 0.0;
         double dClampMag = 0.0;
         int iCicli = 0;
         double dPass = 0.0;

         foreach (RowMxPezzoOut rowMag in machineRows.FindAll(rowDel => rowDel.IsCode89Or91() || rowDel.IsCode95()))
         {
            bool bPlaced = false;

            // ColTn[5] and ColTn[6] are in thousandths, so 12000 and 62000 give 50.0. The test
            // passes when that spread minus the current span is below 0.001, which includes every
            // spread smaller than the span.
            if (Math.Abs(rowMag.ColTn[6] - rowMag.ColTn[5]) / 1000.0 - this.gMacchina.GetCurrentSpan() < 0.001)
            {

               dInputMag = rowMag.ColTn[5] / 1000.0;
               dClampMag = rowMag.ColTn[6] / 1000.0;

               dyOut = rowMag.QPointX - this.gCfgOpt.GetBoardWidth() + RifTool.PercentAmount();
               if (dyOut < this.machineRows[0].IVectorX)
               {
                  dyOut = this.machineRows[0].IVectorX;
               }

               dyIn = this.machineRows[0].IVectorY;

               dxInf = dyOut;
               // The range is cut into whole steps of at least 2: dyOut 100 and dyIn 110 give 5
               // steps of 2, so the candidates are 100, 102, ..., 110. A range under 2 gives no
               // steps and skips the scan.
               iCicli = (int)((dyIn - dyOut) / 2.0);

               if (iCicli > 0)
               {
                  dPass = (dyIn - dyOut) / iCicli;

                  while (dxInf <= dyIn)
                  {
                     // A candidate fits when both clamp offsets, added to it, land inside the base
                     // row's IVectorX..IVectorY range.
                     if (dxInf + dInputMag >= this.machineRows[0].IVectorX && dxInf + dClampMag <= this.machineRows[0].IVectorY)
                     {

                        rowMag.ColTn[11] = 1;
                        rowMag.GenericDouble5 = this.machineRows[0].JVectorX;
                        rowMag.GenericDouble4 = dxInf;
                        bPlaced = true;
                        break;
                     }
                     else
                     {
                        dxInf += dPass;
                     }
                  }
               }

               if (!bPlaced)
               {
                  // The exit-side scan mirrors the entry scan, starting from the upper end capped
                  // at JVectorY and stepping down toward JVectorX.
                  dyIn = rowMag.QPointX + RifTool.BasePrice() - RifTool.PercentAmount();
                  if (dyIn > this.machineRows[0].JVectorY)
                  {
                     dyIn = this.machineRows[0].JVectorY;
                  }

                  dyOut = this.machineRows[0].JVectorX;

                  dxInf = dyIn;
                  iCicli = (int)((dyIn - dyOut) / 2.0);

                  if (iCicli > 0)
                  {
                     dPass = (dyOut - dyIn) / iCicli;

                     while (dxInf >= dyOut)
                     {
                        if (dxInf + dInputMag >= this.machineRows[0].JVectorX && dxInf + dClampMag <= this.machineRows[0].JVectorY)
                        {
                           rowMag.ColTn[11] = 2;
                           rowMag.GenericDouble4 = this.machineRows[0].IVectorY;
                           rowMag.GenericDouble5 = dxInf;
                           bPlaced = true;
                           break;
                        }
                        else
                        {
                           dxInf += dPass;
                        }
                     }
                  }
               }
            }

            if (bPlaced)
            {
               continue;
            }

            // A row left of the base X cannot be clamped at all and ends the whole method with
            // error 168.
            if (rowMag.QPointX < dRifXBase)
            {

               this.gCfgOut.SetFullError(168, rowMag.NumMacc, rowMag.NumGruppo, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);
               return;
            }

            dAssE = RifTool.BasePrice();

            // A usable length of 10 or less switches to the smaller offset and marks the base row
            // with GenericInt4 = 1 so the output records that mode.
            if (usableLength <= 10.0)
            {
               dAssE = RifTool.PercentAmount();
               this.baseRow.GenericInt4 = 1;
            }

            dxStart = this.baseRow.JVectorX + dAssy;

            // dxStart and dxEnd split rows into three bands: X between 0 and dxStart is clamped
            // from the entry side, X beyond dxEnd from the exit side, and anything between tries
            // entry first, then exit.
            dxEnd = this.baseRow.IVectorY - dAssy - dAssE + this.gCfgOpt.GetBoardWidth();

            if (rowMag.QPointX > 0.0 && rowMag.QPointX < dxStart)
            {
               rowMag.ColTn[11] = 1;
               rowMag.GenericDouble5 = this.machineRows[0].JVectorX;

               if (usableLength <= 10.0)
               {
                  rowMag.GenericDouble4 = rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE;
                  continue;
               }

               // The entry clamp starts 50 steps above its minimum and moves down one double step
               // at a time. For example, X 1000, width 800, dAssE 20 and dAssz 5 start it at 470
               // and step by 10. When it drops below a limit, dAssE is cut by 1 and the search
               // restarts; once dAssE reaches PercentAmount, error 167 ends the method.
               rowMag.GenericDouble4 = rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE + 50.0 * dAssz;
               while ((rowMag.QPointX - rowMag.GenericDouble4 < (dAssy + gMacchina.GetToolDimensions().Threshold() + dAssE - 0.001)) ||
                  (rowMag.GenericDouble4 > this.baseRow.IVectorY - dAssy))
               {
                  rowMag.GenericDouble4 -= 2.0 * dAssz;

                  if (rowMag.GenericDouble4 < this.baseRow.IVectorX || rowMag.GenericDouble4 < rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE - 0.001)
                  {
                     if (dAssE > RifTool.PercentAmount())
                     {
                        dAssE -= 1.0;
                        rowMag.GenericDouble4 = rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE + 50.0 * dAssz;
                     }
                     else
                     {

                        this.gCfgOut.SetFullError(167, this.gMacchina.GetNextMachineId(), 0, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);

                        return;
                     }
                  }
               }

               // The final position must also keep every child's projected point within the entry
               // range.
               if (!CheckEntryClamps(rowMag, dAssE))
               {
                  this.gCfgOut.SetFullError(167, this.gMacchina.GetNextMachineId(), 0, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);

                  return;
               }

               continue;

            }

            if (rowMag.QPointX > dxEnd)
            {
               rowMag.ColTn[11] = 2;
               rowMag.GenericDouble4 = this.machineRows[0].IVectorY;

               if (usableLength <= 10.0)
               {
                  rowMag.GenericDouble5 = rowMag.QPointX + RifTool.BasePrice() - dAssE;
                  continue;
               }

               // The exit clamp mirrors the entry search: it starts 50 steps below its maximum,
               // moves up by 2 * dAssz, and has the same dAssE fallback.
               rowMag.GenericDouble5 = rowMag.QPointX + RifTool.BasePrice() - dAssE - 50.0 * dAssz;

               while ((rowMag.GenericDouble5 - (rowMag.QPointX - gCfgOpt.GetBoardWidth()) < (dAssy + gMacchina.GetToolDimensions().Threshold() + 2.0 * dAssE - 0.001)) ||
                  (rowMag.GenericDouble5 < this.baseRow.JVectorX + dAssy))
               {
                  rowMag.GenericDouble5 += 2.0 * dAssz;

                  if (rowMag.GenericDouble5 > this.baseRow.JVectorY || rowMag.GenericDouble5 > rowMag.QPointX + RifTool.BasePrice() - dAssE + 0.001)
                  {
                     if (dAssE > RifTool.PercentAmount())
                     {
                        dAssE -= 1.0;
                        rowMag.GenericDouble5 = rowMag.QPointX + RifTool.BasePrice() - dAssE - 50.0 * dAssz;
                     }
                     else
                     {

                        this.gCfgOut.SetFullError(167, this.gMacchina.GetNextMachineId(), 0, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);

                        return;
                     }
                  }
               }

               if (!CheckExitClamps(rowMag, dAssE))
               {
                  this.gCfgOut.SetFullError(167, this.gMacchina.GetNextMachineId(), 0, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);

                  return;
               }

               continue;
            }

            // Middle band: the entry side is tried first, and only if its search or
            // CheckEntryClamps fails is the row switched to the exit side.
            rowMag.ColTn[11] = 1;
            rowMag.GenericDouble5 = this.machineRows[0].JVectorX;

            if (usableLength <= 10.0)
            {
               rowMag.GenericDouble4 = rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE;
            }
            else
            {
               bool bEntryOk = true;

               rowMag.GenericDouble4 = rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE + 50.0 * dAssz;
               while ((rowMag.QPointX - rowMag.GenericDouble4 < (dAssy + gMacchina.GetToolDimensions().Threshold() + dAssE - 0.001)) ||
                  (rowMag.GenericDouble4 > this.baseRow.IVectorY - dAssy))
               {
                  rowMag.GenericDouble4 -= 2.0 * dAssz;

                  if (rowMag.GenericDouble4 < this.baseRow.IVectorX || rowMag.GenericDouble4 < rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE - 0.001)
                  {
                     if (dAssE > RifTool.PercentAmount())
                     {
                        dAssE -= 1.0;
                        rowMag.GenericDouble4 = rowMag.QPointX - gCfgOpt.GetBoardWidth() + dAssE + 50.0 * dAssz;
                     }
                     else
                     {
                        bEntryOk = false;
                        break;
                     }
                  }
               }

               if (bEntryOk && CheckEntryClamps(rowMag, dAssE))
               {
                  continue;
               }

               rowMag.ColTn[11] = 2;
               rowMag.GenericDouble4 = this.machineRows[0].IVectorY;
               // The exit attempt starts with whatever dAssE the failed entry attempt left behind.
               rowMag.GenericDouble5 = rowMag.QPointX + RifTool.BasePrice() - dAssE - 50.0 * dAssz;

               while ((rowMag.GenericDouble5 - (rowMag.QPointX - gCfgOpt.GetBoardWidth()) < (dAssy + gMacchina.GetToolDimensions().Threshold() + 2.0 * dAssE - 0.001)) ||
                     (rowMag.GenericDouble5 < this.baseRow.JVectorX + dAssy))
               {
                  rowMag.GenericDouble5 += 2.0 * dAssz;

                  if (rowMag.GenericDouble5 > this.baseRow.JVectorY || rowMag.GenericDouble5 > rowMag.QPointX + RifTool.BasePrice() - dAssE + 0.001)
                  {
                     if (dAssE > RifTool.PercentAmount())
                     {
                        dAssE -= 1.0;
                        rowMag.GenericDouble5 = rowMag.QPointX + RifTool.BasePrice() - dAssE - 50.0 * dAssz;
                     }
                     else
                     {

                        this.gCfgOut.SetFullError(167, this.gMacchina.GetNextMachineId(), 0, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);

                        return;
                     }
                  }
               }

               if (!CheckExitClamps(rowMag, dAssE))
               {

                  this.gCfgOut.SetFullError(167, this.gMacchina.GetNextMachineId(), 0, 0, (int)rowMag.LineaDiProgr, rowMag.GenericInt1);

                  return;
               }
            }

         }


         return;
      }

      /// <summary>
      /// Checks the clamp position in GenericDouble4 against each child. dDist is the dot product
      /// of the child's QPoint with the row's (IVectorX, JVectorX, KVectorX) vector. It returns
      /// true at once if the clamp is above IVectorY - dAssz or the child lands at or beyond
      /// IVectorY - dAssy. A child below IVectorX moves the clamp up by 2 * dAssz and is checked
      /// again: for example, IVectorX 0, dAssz 5, clamp 10 and dDist -15 give -5, so the clamp
      /// moves to 20 and the child lands at 5. It returns false if the clamp passes IVectorY or the
      /// child is still below.
      /// </summary>
      private bool CheckEntryClamps(RowMxPezzoOut okRow, double dAssE)
      {
         RowMxPezzoOut RowData = null;
         double dAssy = baseRow.GenericDouble2;
         double dAssz = baseRow.GenericDouble3;
         double dYOut = 0.0;
         double dYOutBase = baseRow.IVectorY - dAssz;
         double dYIn = baseRow.IVectorY - dAssy;
         double dDist = 0.0;
         for (int iInd = 0; iInd < okRow.GetChildren().Count; iInd++)
         {
            RowData = okRow.GetChildren()[iInd];
            dDist = RowData.QPointX * okRow.IVectorX + RowData.QPointY * okRow.JVectorX +
                     RowData.QPointZ * okRow.KVectorX;

            dYOut = okRow.GenericDouble4 + dDist;

            if (okRow.GenericDouble4 > dYOutBase)
            {
               return true;
            }

            if (dYOut >= dYIn)
            {
               return true;
            }

            if (dYOut < this.baseRow.IVectorX)
            {
               okRow.GenericDouble4 += 2.0 * dAssz;

               dYOut = okRow.GenericDouble4 + dDist;

               if (okRow.GenericDouble4 > this.baseRow.IVectorY || dYOut < this.baseRow.IVectorX)
               {
                  return false;
               }
               iInd--; //Ridoppio i valori

            }


         }

         return true;
      }

      /// <summary>
      /// Mirror of CheckEntryClamps for the exit clamp in GenericDouble5. It returns true once the
      /// clamp is below JVectorX + dAssz or a child lands at or below JVectorX + dAssy. A child
      /// beyond JVectorY moves the clamp down by 2 * dAssz and is checked again, and it returns
      /// false if the clamp falls under JVectorX or the child stays beyond JVectorY.
      /// </summary>
      private bool CheckExitClamps(RowMxPezzoOut okRow, double dAssE)
      {
         RowMxPezzoOut RowData = null;
         double dAssy = baseRow.GenericDouble2;
         double dAssz = baseRow.GenericDouble3;
         double dYIn = 0.0;
         double dYInBase = baseRow.JVectorX + dAssy;
         double dYOut = baseRow.JVectorX + dAssz;
         double dDist = 0.0;

         for (int iInd = 0; iInd < okRow.GetChildren().Count; iInd++)
         {
            RowData = okRow.GetChildren()[iInd];
            dDist = RowData.QPointX * okRow.IVectorX + RowData.QPointY * okRow.JVectorX +
                     RowData.QPointZ * okRow.KVectorX;

            dYIn = okRow.GenericDouble5 + dDist;

            if (okRow.GenericDouble5 < dYOut)
            {
               return true;
            }

            if (dYIn <= dYInBase)
            {
               return true;
            }

            if (dYIn > this.baseRow.JVectorY)
            {
               okRow.GenericDouble5 -= 2.0 * dAssz;

               dYIn = okRow.GenericDouble5 + dDist;

               if (okRow.GenericDouble5 < this.baseRow.JVectorX || dYIn > this.baseRow.JVectorY)
               {
                  return false;
               }
               iInd--; //Ridoppio i valori
            }

         }

         return true;
      }

      /// <summary>
      /// On machines that do not alternate cuts, sets ColTn[15] = 1 on 89/91 rows. A row is flagged
      /// when its own cut is within limit. Otherwise it is flagged when the previous row is not a
      /// same-face 89/91 row, or when it is one and the previous cut passes the from-last check.
      /// Row 0 is the base row and is skipped.
      /// </summary>
      private void MarkMillingRows()
      {
         RowMxPezzoOut LastRowData = null;
         RowMxPezzoOut RowData = null;
         ToolInfo RifGruppoFresa = null;
         ToolInfo RifGruppoFresaOld = null;

         if (this.gMacchina.IsAlternateCut()) { return; }

         for (int iNumReg = 1; iNumReg < this.machineRows.Count; iNumReg++) //salto la riga di inizializzazione
         {

            LastRowData = this.machineRows[iNumReg];
            this.gMacchina.FindSegmentNode(LastRowData.NumGruppo);

            if (!LastRowData.IsCode89Or91()) { continue; }

            MillingOperation RifTechnologyPiece = LastRowData.GetEntries()[0].GetProfileCut();
            RifGruppoFresa = LastRowData.GetEntries()[0].GetPass();

            if (RifTechnologyPiece.IsWithinLimit(this.gMacchina, RifGruppoFresa) == true)
            {
               LastRowData.ColTn[15] = 1;
               continue;
            }
            else
            {
               RowData = this.machineRows[iNumReg - 1];

               if (RowData.IsCode89Or91() && RowData.Faccia == LastRowData.Faccia)
               {
                  MillingOperation RifTechnologyPieceOld = RowData.GetEntries()[0].GetProfileCut();

                  RifGruppoFresaOld = RowData.GetEntries()[0].GetPass();

                  if (RifTechnologyPieceOld.IsWithinLimitFromLast(this.gMacchina, RifGruppoFresaOld) == true)
                  {
                     LastRowData.ColTn[15] = 1;
                  }
               }
               else
               {
                  LastRowData.ColTn[15] = 1;
               }
            }
         }

         return;
      }

      /// <summary>
      /// The crossing pass only runs if the cuttable pass raised no error.
      /// </summary>
      private void CheckCuttableRows()
      {

         MarkCuttableRows();
         if (gCfgOut.ErrorCode() != 0) return;
         MarkCrossingRows();

         return;
      }

      /// <summary>
      /// For Codop 82 rows, sets ColTn[15] = 1 in these cases: the row collides, the previous row
      /// is not a same-face 82 row, the previous row collides, or the row is not clear of the
      /// previous one. A row is left unflagged only when it follows a same-face 82 row with no
      /// collision and is clear of it. A flagged placeholder row raises error 175 and stops.
      /// </summary>
      private void MarkCuttableRows()
      {

         RowMxPezzoOut MxPezzoAct = null;
         RowMxPezzoOut MxPezzoOld = null;

         if (this.gMacchina.IsAlternateCut()) { return; }

         for (int iNumReg = 1; iNumReg < this.machineRows.Count; iNumReg++) //salto la riga di inizializzazione
         {

            MxPezzoAct = this.machineRows[iNumReg];

            this.gMacchina.FindSegmentNode(MxPezzoAct.NumGruppo);

            if (!MxPezzoAct.IsCode82()) { continue; }

            if (MxPezzoAct.HasFaceCollision())
            {
               MxPezzoAct.ColTn[15] = 1;

               if (MxPezzoAct.IsPlaceholder())
               {

                  this.gCfgOut.SetFullError(175, MxPezzoAct.NumMacc, MxPezzoAct.NumGruppo, 0, (int)MxPezzoAct.LineaDiProgr, MxPezzoAct.GenericInt1);

                  return;
               }

               continue;
            }

            MxPezzoOld = this.machineRows[iNumReg - 1];

            if (!MxPezzoOld.IsCode82() || MxPezzoOld.Faccia != MxPezzoAct.Faccia)
            {
               MxPezzoAct.ColTn[15] = 1;
               continue;
            }

            if (MxPezzoOld.HasFaceCollision())
            {
               MxPezzoAct.ColTn[15] = 1;

               if (MxPezzoOld.IsPlaceholder())
               {

                  this.gCfgOut.SetFullError(175, MxPezzoOld.NumMacc, MxPezzoOld.NumGruppo, 0, (int)MxPezzoOld.LineaDiProgr, MxPezzoOld.GenericInt1);

                  return;
               }

               continue;
            }

            if (!MxPezzoAct.IsClearOf(MxPezzoOld))
            {
               MxPezzoAct.ColTn[15] = 1;

               if (MxPezzoAct.IsPlaceholder())
               {
                  this.gCfgOut.SetFullError(175, MxPezzoAct.NumMacc, MxPezzoAct.NumGruppo, 0, (int)MxPezzoAct.LineaDiProgr, MxPezzoAct.GenericInt1);
                  return;
               }
            }

         }

         return;
      }

      /// <summary>
      /// For each adjacent pair of Codop 82 rows on face 3, compares the world X of both insert
      /// points with the clamp line of the first row. That line is QPointX minus GenericDouble4 on
      /// the entry side (bit 0 of ColTn[11]) or minus GenericDouble5 on the exit side (bit 1). If
      /// the line lies strictly between the two X values, the second row is flagged: 100 and 300
      /// around 200 flag it, while a value equal to either end does not.
      /// </summary>
      private void MarkCrossingRows()
      {
         double dVal1 = 0.0;
         double dVal2 = 0.0;
         double dVal3 = 0.0;
         Segment RifTechnologyPiece1 = null;
         Segment RifTechnologyPiece2 = null;
         RowMxPezzoOut MxPezzoAct = null;
         RowMxPezzoOut MxPezzoOld = null;

         if (this.gMacchina.IsAlternateCut()) { return; }

         for (int iNumReg = 1; iNumReg < this.machineRows.Count - 1; iNumReg++) //salto la prima e l'ultima riga
         {

            MxPezzoAct = this.machineRows[iNumReg];
            MxPezzoOld = this.machineRows[iNumReg + 1];

            if (!MxPezzoAct.IsCode82() || !MxPezzoOld.IsCode82()) { continue; }
            if (MxPezzoAct.Faccia != 3 || MxPezzoOld.Faccia != 3) { continue; }

            RifTechnologyPiece1 = MxPezzoAct.GetEntries()[0].GetSection();
            RifTechnologyPiece2 = MxPezzoOld.GetEntries()[0].GetSection();

            dVal1 = RifTechnologyPiece1.LocalToWorld(RifTechnologyPiece1.InsertPoint.x, RifTechnologyPiece1.InsertPoint.y, 0.0).x;
            dVal2 = RifTechnologyPiece2.LocalToWorld(RifTechnologyPiece2.InsertPoint.x, RifTechnologyPiece2.InsertPoint.y, 0.0).x;

            if (BitUtils.IsBitSetInt32(MxPezzoAct.ColTn[11], 0)) //entrata
            {
               dVal3 = MxPezzoAct.QPointX - MxPezzoAct.GenericDouble4;
               if ((dVal1 > dVal3 && dVal2 < dVal3) || (dVal1 < dVal3 && dVal2 > dVal3))
               {
                  MxPezzoOld.ColTn[15] = 1;
               }
            }

            if (BitUtils.IsBitSetInt32(MxPezzoAct.ColTn[11], 1)) //uscita
            {
               dVal3 = MxPezzoAct.QPointX - MxPezzoAct.GenericDouble5;
               if ((dVal1 > dVal3 && dVal2 < dVal3) || (dVal1 < dVal3 && dVal2 > dVal3))
               {
                  MxPezzoOld.ColTn[15] = 1;
               }
            }
         }

         return;
      }

      /// <summary>
      /// Base rows and code-40 rows get ColTn[17] set to the 1-based global line of the next
      /// known-code row; when there is none, FindIndex's -1 turns it into outputRows.Count. The
      /// base row then gets the first 89/91 row's program number in ColTn[8] and that row's global
      /// line in ColTn[6]. The test iIndex &gt; 0 excludes both "not found" and the base row
      /// itself.
      /// </summary>
      private void ResolveRowLinks()
      {
         RowMxPezzoOut MxPezzoRow = null;
         int iIndex = 0;
         for (int iNumReg = 0; iNumReg < this.machineRows.Count; iNumReg++)
         {
            MxPezzoRow = this.machineRows[iNumReg];
            if (MxPezzoRow.Codop == 1 || MxPezzoRow.Codop == 40)
            {

               iIndex = machineRows.FindIndex(iNumReg + 1, delegate(RowMxPezzoOut rowDel) { return rowDel.IsKnownCode(); });
               iIndex += 1;
               MxPezzoRow.ColTn[17] = iIndex + this.outputRows.Count;
            }

         }

         iIndex = this.machineRows.FindIndex(0, delegate(RowMxPezzoOut rowDel) { return rowDel.IsCode89Or91(); });

         if (iIndex > 0)
         {

            machineRows[0].ColTn[8] = machineRows[iIndex].ColTn[0];

            iIndex = iIndex + 1;
            machineRows[0].ColTn[6] = iIndex + outputRows.Count;
         }

         return;
      }

      /// <summary>
      /// Creates the base row and inserts it at index 0. It holds board size, offsets, machine
      /// limits, values from the Kind 2501 entity (which must exist) and the cut pass ranges in the
      /// I/J vectors. On alternate-cut machines it also sets the lock width (65), the speed factor
      /// in JVectorZ, the starting clamp position and, unless the spec is transverse cutting, the
      /// clamp step in GenericDouble3 and the number of steps in GenericInt3.
      /// </summary>
      private void BuildBaseRow()
      {

         // Only repeated lots get the machine's final level as centre; otherwise positions are
         // measured from 0.
         double dxCenter = this.gCfgOpt.IsLotRepeated() ? gMacchina.GetToolDimensions().FinalLevel() : 0.0;
         double dRange2Part = 0.0;
         double dLockXDim = 65.0;
         double dAssz = 0.0;

         AxisInfo Layout = this.gMacchina.FindSegmentNode(1);

         StockEntry LevRow = this.gCfgOpt.GetEntities().Find(delegate(StockEntry rowDel) { return rowDel.Kind == 2501; });

         this.baseRow = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina);

         // Inserted after sorting so that no sort can move it; every later step treats index 0 as
         // the base row.
         this.machineRows.Insert(0, this.baseRow);

         this.baseRow.Codop = 1;
         this.baseRow.Piano = System.Convert.ToInt32(this.gCfgOpt.HasPendingFlags());
         this.baseRow.NumMacc = this.gMacchina.GetNextMachineId();
         this.baseRow.NumGruppo = this.gCfgOpt.GetResultFlag();
         this.baseRow.GenericInt1 = this.gMacchina.GetBaseLimit();
         this.baseRow.GenericInt2 = this.gMacchina.GetConfiguredLimit();
         this.baseRow.QPointX = this.gCfgOpt.GetBoardWidth();
         this.baseRow.QPointY = this.gCfgOpt.GetBoardHeight();
         this.baseRow.QPointZ = this.gCfgOpt.GetBoardDepth();
         this.baseRow.QAngleA = this.gCfgOpt.OffsetX;
         this.baseRow.QAngleB = this.gCfgOpt.OffsetY;
         this.baseRow.QDirectionI = this.gCfgOpt.OffsetZ;

         this.baseRow.QDirectionJ = LevRow.Value19;
         this.baseRow.QDirectionK = LevRow.Value20;
         this.baseRow.QRelief = LevRow.Value21;
         this.baseRow.QWorkLength = LevRow.Value22;
         this.baseRow.QRunLength = LevRow.Value23;

         this.baseRow.VRelief = LevRow.Value24;
         this.baseRow.VWorkLength = LevRow.Value25;
         this.baseRow.VRunLength = LevRow.Value27;

         this.baseRow.GenericDouble1 = this.gMacchina.GetCutPasses()[0].PercentAmount();
         this.baseRow.Diametro = this.gInput.Operations().Count;

         this.baseRow.IVectorX = gMacchina.GetCutPasses()[0].Range.MinValue;
         this.baseRow.IVectorY = gMacchina.GetCutPasses()[0].Range.MaxValue;
         this.baseRow.JVectorX = gMacchina.GetCutPasses()[1].Range.MinValue;
         this.baseRow.JVectorY = gMacchina.GetCutPasses()[1].Range.MaxValue;

         this.baseRow.KVectorX = Layout.OffsetY + Layout.Timeout() + gMacchina.GetCutPasses()[0].StepValue() + 10.0;

         // On POINT3 machines, face rows with sub-work code 52 exclude milling rows: both together
         // raise error 212; face rows alone set ColTn[7].
         if (this.gMacchina.GetMachineType() == Machine.MachineType.POINT3)
         {
            if (this.faceRows.Exists(RowMagDel => RowMagDel.GenericDouble3 == 52.0))
            {
               if (this.millingRows.Count > 0)
               {

                  this.gCfgOut.SetErrorWithCount(212, this.gMacchina.GetNextMachineId());

                  return;
               }

               this.baseRow.ColTn[7] = 1;
            }
         }

         if (this.RequiresFlip() == true)
         {
            this.baseRow.ColTn[15] = 1;
         }

         if (this.gMacchina.IsAlternateCut() == true)
         {
            this.baseRow.ColTn[16] = 1;

            this.baseRow.GenericDouble2 = dLockXDim;
            this.baseRow.JVectorZ = 6.0;

            // 6 * 1000 / 60 is 100, so dTemp = 15 + (Start + Stop) * 100. At 0.4 it is 55, below
            // 65, so JVectorZ stays 6. At 0.8 it is 95, so JVectorZ = 6 - 6 * 30 / 65, about 3.23.
            // At 130 or more JVectorZ drops to zero or below and error 167 is set, but the method
            // carries on.
            double dTemp = 15+(this.gMacchina.GetToolDimensions().Start() + this.gMacchina.GetToolDimensions().Stop()) * 6.0 * 1000.0 / 60.0;

            if (this.baseRow.GenericDouble2 < dLockXDim)
            {
               this.baseRow.GenericDouble2 = dLockXDim;
            }

            dAssz = dTemp - dLockXDim;

            if (dAssz > 0.0)
            {
               this.baseRow.JVectorZ = 6.0 - 6.0 * dAssz / dLockXDim;
            }

            if(this.baseRow.JVectorZ<=0){
               this.gCfgOut.SetErrorWithCount(167, this.gMacchina.GetNextMachineId());
            }

            // Boards under 800 wide always end with JVectorZ 3.0, whatever was computed above.
            if (this.gCfgOpt.GetBoardWidth() < 800.0)
            {
               this.baseRow.JVectorZ = 3.0;
            }

            // The starting clamp sits one lock width plus pass offset plus threshold before the
            // centre, raised to at least IVectorX + 2 and to at least the board's far edge plus
            // the pass offset.
            this.baseRow.GenericDouble4 = dxCenter - (this.baseRow.GenericDouble2 + this.gMacchina.GetCutPasses()[0].BasePrice() + this.gMacchina.GetToolDimensions().Threshold());

            this.baseRow.GenericDouble4 = Math.Max(this.baseRow.GenericDouble4, this.baseRow.IVectorX + 2.0);

            this.baseRow.GenericDouble4 = Math.Max(this.baseRow.GenericDouble4, dxCenter - this.gCfgOpt.GetBoardWidth() + this.gMacchina.GetCutPasses()[0].BasePrice());

            this.baseRow.GenericDouble5 = this.baseRow.JVectorX;

            this.baseRow.ColTn[11] = 1;

            // Transverse cutting stops here, leaving usableLength and the step unset; PlaceClamps
            // also returns at once for that spec.
            if (this.gCfgOpt.GetProfileSpec() == MillingOperation.TipoProfiloSpec.PROF_SPEC_TAGLIO_TRASV)
               return;

            double dRange = this.baseRow.IVectorY - this.baseRow.IVectorX;

            double dRange2 = this.baseRow.JVectorY - this.baseRow.JVectorX;

            // Board width minus the pass offset, twice, minus lock width and threshold: width
            // 1000, offset 50 and threshold 10 give 1000 - 50 - 125 = 825.
            this.usableLength = this.gCfgOpt.GetBoardWidth() - this.gMacchina.GetCutPasses()[0].BasePrice() - (this.baseRow.GenericDouble2 + this.gMacchina.GetCutPasses()[0].BasePrice() + this.gMacchina.GetToolDimensions().Threshold());

            dRange2Part = this.usableLength;

            // When the normal offsets leave 10 or less, the smaller PercentAmount offset is used
            // for the step range.
            if (dRange2Part <= 10.0)
            {
               dRange2Part = this.gCfgOpt.GetBoardWidth() - this.gMacchina.GetCutPasses()[0].PercentAmount() - (this.baseRow.GenericDouble2 + this.gMacchina.GetCutPasses()[0].PercentAmount() + this.gMacchina.GetToolDimensions().Threshold());
            }

            // The minimum step is 1.75 lock widths (113.75), but no more than half the usable
            // range. The maximum is half the shorter axis range, and never less than twice the
            // minimum.
            this.minStep = this.baseRow.GenericDouble2 * 7.0 / 4.0;
            this.maxStep = Math.Min(dRange, dRange2) / 2.0;

            this.minStep = Math.Min(minStep, dRange2Part / 2.0);

            maxStep = Math.Max(maxStep, minStep * 2.0);

            double dTempo = 0.0;

            // Tries an even number of equal steps, from 200 down to 2, and keeps the first step
            // length inside the bounds, which is the smallest step at least minStep. With 825,
            // minStep 113.75 and maxStep 400, I = 4 gives 103.1 (too small) and I = 3 gives 137.5,
            // so GenericDouble3 is 137.5 and GenericInt3 is 6.
            for (int I = 100; I >= 1; I--)
            {
               dTempo = dRange2Part / (I * 2.0);
               if(dTempo>=minStep && dTempo <= maxStep)
               {
                  this.baseRow.GenericDouble3 = dTempo;
                  this.baseRow.GenericInt3 = I * 2;
                  break;
               }
            }

            if(this.baseRow.GenericInt3==0)
            {
               this.gCfgOut.SetErrorWithCount(167, this.gMacchina.GetNextMachineId());
            }
         }

         return;
      }

      /// <summary>
      /// Appends the Codop 32000 row that closes the block; LoadRowsFromFile counts these rows. Its
      /// QPointX and QPointY are the end position. Small machines also get the two pass end points
      /// in the I/J vectors, capped by the enabled pass range.
      /// </summary>
      private void AddEndRow()
      {

         RowMxPezzoOut MxPezzoRow = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina);

         MxPezzoRow.Codop = 32000;

         this.machineRows.Add(MxPezzoRow);

         // Linea = 1 is set only when the machine's next id equals the number of machines.
         if (this.gMacchina.GetNextMachineId() == this.gInput.Operations().Count)
         {
            MxPezzoRow.Linea = 1;
         }

         MxPezzoRow.QPointX = gMacchina.GetToolDimensions().Release();
         // Small machines use Delay() instead of Release() when the board is lower than Sustain().
         if (this.gMacchina.IsSmallMachineType() && this.gCfgOpt.GetBoardHeight() < gMacchina.GetToolDimensions().Sustain())
         {
            MxPezzoRow.QPointX = gMacchina.GetToolDimensions().Delay();
         }
         
         double dYVal = this.gMacchina.GetToolDimensions().Attack();
         if (!this.gMacchina.GetToolDimensions().IsActive())
         {
            dYVal += this.gCfgOpt.GetBoardWidth();
         }

         if (this.gMacchina.IsSmallMachineType() == false)
         {
            MxPezzoRow.QPointY = dYVal;

            return;
         }

         double dRifY = this.gMacchina.GetCutPasses()[0].Range.MaxValue;

         if (this.gMacchina.GetCutPasses()[1].IsEnabled())
         {
            dRifY = this.gMacchina.GetCutPasses()[1].Range.MaxValue;
         }

         dRifY += this.gCfgOpt.GetBoardWidth() - this.gMacchina.GetCutPasses()[0].BasePrice();

         // The end Y is the smaller of the attack value and the pass limit plus board width minus
         // offset: 3000 against 2500 + 800 - 50 = 3250 gives 3000.
         MxPezzoRow.QPointY = Math.Min(dYVal, dRifY);

         if (this.gMacchina.GetCutPasses()[1].IsEnabled())
         {

            MxPezzoRow.IVectorX = this.gMacchina.GetCutPasses()[0].Maximum();
            // The split point is midway between pass 0's maximum and pass 1's minimum, or pass 0's
            // maximum when pass 0 is disabled; pass 1 then starts at the split plus its offsets.
            MxPezzoRow.IVectorY = (gMacchina.GetCutPasses()[0].Maximum() + gMacchina.GetCutPasses()[1].Minimum()) / 2.0;

            if (!gMacchina.GetCutPasses()[0].IsEnabled())
            {
               MxPezzoRow.IVectorY = MxPezzoRow.IVectorX;
            }

            MxPezzoRow.JVectorX = MxPezzoRow.IVectorY + gMacchina.GetCutPasses()[1].BasePrice() + gMacchina.GetCutPasses()[1].SecondOffset();
            MxPezzoRow.JVectorY = gMacchina.GetCutPasses()[1].Minimum();

            return;
         }

         MxPezzoRow.IVectorX = this.gMacchina.GetCutPasses()[0].Maximum();
         MxPezzoRow.IVectorY = this.gMacchina.GetCutPasses()[0].Minimum();

         // With mask 1.0 both J values sit at pass 1's minimum, and IVectorY is placed one pass-1
         // offset before it.
         if (this.gCfgOpt.GetAndMask() == 1.0)
         {
            MxPezzoRow.JVectorX = this.gMacchina.GetCutPasses()[1].Minimum();
            MxPezzoRow.JVectorY = MxPezzoRow.JVectorX;
            MxPezzoRow.IVectorX = this.gMacchina.GetCutPasses()[0].Maximum();
            MxPezzoRow.IVectorY = MxPezzoRow.JVectorY - gMacchina.GetCutPasses()[1].BasePrice() - gMacchina.GetCutPasses()[1].SecondOffset();

         }

         return;
      }

      /// <summary>
      /// Inserts each parent's children right after it, so a parent at 5 with three children gets
      /// them at 6, 7 and 8. The next search starts inside the inserted block; this works because
      /// child rows built by FillSubRow have no children of their own. Parents keep their child
      /// lists, which AddReturnRows and the clamp checks still read.
      /// </summary>
      private void ExpandSubRows()
      {

         int iRigaStart = 0;
         RowMxPezzoOut RowAct = null;

         for (int iIdx = 0; iIdx < machineRows.Count; iIdx++)
         {

            iRigaStart = machineRows.FindIndex(iIdx, delegate(RowMxPezzoOut rowDel) { return rowDel.GetChildren().Count > 0; });

            if (iRigaStart == -1) { break; }

            RowAct = machineRows[iRigaStart];

            iIdx = iRigaStart + 1;

            machineRows.InsertRange(iIdx, RowAct.GetChildren());

         }

      }

      /// <summary>
      /// After each 89/91 or 95 row and its inlined children, inserts a Codop 250 return row. It
      /// copies the parent's identity and flags and takes its start X in QAngleA. Its end X and Y
      /// come from the last child, except for code-95 rows with ColTn[16] == 1. A parent at 4 with
      /// three children gets its return row at 8, and the next search starts at 9.
      /// </summary>
      private void AddReturnRows()
      {

         int iRigaStart = 0;
         RowMxPezzoOut RowAct = null;
         RowMxPezzoOut Row49 = null;

         // Without milling or face rows, no return rows are added.
         if ((millingRows.Count + faceRows.Count) == 0) { return; }

         for (int iIdx = 0; iIdx < machineRows.Count; iIdx++)
         {

            iRigaStart = machineRows.FindIndex(iIdx, delegate(RowMxPezzoOut rowDel) { return rowDel.IsCode89Or91() || rowDel.IsCode95(); });

            if (iRigaStart == -1) { break; }

            RowAct = machineRows[iRigaStart];

            Row49 = new RowMxPezzoOut(this.gCfgOpt, this.gMacchina);

            Row49.Codop = 250;
            Row49.Faccia = RowAct.Faccia;
            Row49.NumMacc = RowAct.NumMacc;
            Row49.NumGruppo = RowAct.NumGruppo;
            Row49.GenericInt1 = RowAct.GenericInt1;

            Row49.ColTn[0] = RowAct.ColTn[0];
            Row49.ColTn[1] = RowAct.ColTn[1];
            Row49.ColTn[2] = RowAct.ColTn[2];
            Row49.ColTn[5] = RowAct.ColTn[5];
            Row49.ColTn[6] = RowAct.ColTn[6];

            Row49.ColTn[14] = RowAct.ColTn[14];
            Row49.GenericDouble3 = RowAct.GenericDouble3;
            Row49.GenericInt3 = RowAct.GenericInt3;

            Row49.QAngleA = RowAct.QPointX;

            if (RowAct.GetChildren().Count > 0)
            {
               if (!(RowAct.IsCode95() && RowAct.ColTn[16] == 1))
               {
                  Row49.QPointX = RowAct.GetChildren()[RowAct.GetChildren().Count - 1].QPointX;
                  Row49.QPointY = RowAct.GetChildren()[RowAct.GetChildren().Count - 1].QPointY;
               }
            }

            Row49.VWorkLength = RowAct.VWorkLength;
            Row49.GenericDouble1 = RowAct.QPointZ;

            iIdx = iRigaStart + RowAct.GetChildren().Count + 1;
            machineRows.Insert(iIdx, Row49);

         }

         return;
      }

      /// <summary>
      /// A flip is needed only on small machines with armed drilling and both passes enabled, when
      /// the board is at least as wide as both pass offsets plus the second offset plus 40 (50 + 50
      /// + 20 + 40 = 160), and there is a Codop 82 profile row on face 4 or 6.
      /// </summary>
      private bool RequiresFlip()
      {

         if (!this.gMacchina.IsSmallMachineType()) return false;
         if (!this.gMacchina.GetDrillingSettings().IsArmed()) return false;
         if (!this.gMacchina.GetCutPasses()[0].IsEnabled() || !this.gMacchina.GetCutPasses()[1].IsEnabled()) return false;

         double dMinWork = this.gMacchina.GetCutPasses()[0].BasePrice() + this.gMacchina.GetCutPasses()[1].BasePrice() + this.gMacchina.GetCutPasses()[0].SecondOffset() + 40.0;
         if (this.gCfgOpt.GetBoardWidth() < dMinWork)
         {
            return false;
         }

         return this.profileRows.Exists(rowDel => rowDel.IsCode82() && (rowDel.Faccia == 4 || rowDel.Faccia == 6));
      }

      /// <summary>
      /// Merges the category lists into machineRows in id order. With added items, it then reorders
      /// for the symmetric layout; otherwise it moves 5015 rows to the front and, for sequence
      /// mode, sorts by sequence. List.Sort is unstable, so rows that compare equal can change
      /// their relative order. The start rows are arranged last.
      /// </summary>
      private void SortMachineRows()
      {

         CollectRows();

         if (this.gCfgOpt.HasAddedItems() == true)
         {
            ReorderSymmetric();
            if (this.gCfgOut.ErrorCode() != 0)
            {
               return;
            }
         }
         else
         {

            MoveCode5015First();

            // A profile spec above 0 returns here, skipping both the sequence sort and
            // ReorderStartRows.
            if ((int)this.gCfgOpt.GetProfileSpec() > 0)
            {
               return;
            }

            if (this.gCfgOpt.GetSortMode() == RalneVo.OptiK2.v35.Optimize.TipoOrdinamento.SEQUENZA)
            {
               this.machineRows.Sort(new RowMxPezzoOut.SequenceLevelComparer());
            }
         }

         ReorderStartRows();

         return;
      }

      /// <summary>
      /// For each id, filters and orders the four category lists. It then appends them in the order
      /// given by gCfgOpt.GetProfileCodes(): 81 appends profile rows, 89 milling rows, 95 face rows
      /// and 50 temp rows. A code listed twice appends its rows twice.
      /// </summary>
      private void CollectRows()
      {

         List<RowMxPezzoOut> MxPezzoTemp = null;
         List<RowMxPezzoOut> MxPezzoLine = null;
         List<RowMxPezzoOut> MxPezzoAcc = null;
         List<RowMxPezzoOut> MxPezzoOnCom = null;
         List<RowMxPezzoOut> MxPezzoInCom = new List<RowMxPezzoOut>();

         foreach (int VarAccatast in this.gOutput.GetIds())
         {
            MxPezzoLine = this.GetProfileRows(VarAccatast);

            MxPezzoTemp = this.GetTempRows(VarAccatast);

            MxPezzoAcc = this.GetMillingRows(VarAccatast);

            MxPezzoOnCom = this.GetFaceRows(VarAccatast);

            foreach (int iIndex in this.gCfgOpt.GetProfileCodes())
            {

               if (iIndex == 81)
               {
                  MxPezzoInCom = MxPezzoLine;
               }
               else if (iIndex == 89)
               {
                  MxPezzoInCom = MxPezzoAcc;
               }
               else if (iIndex == 95)
               {
                  MxPezzoInCom = MxPezzoOnCom;
               }
               else if (iIndex == 50)
               {
                  MxPezzoInCom = MxPezzoTemp;
               }
               else
               {
                  MxPezzoInCom.Clear();
               }

               foreach (RowMxPezzoOut MxPezzoRow in MxPezzoInCom)
               {
                  this.machineRows.Add(MxPezzoRow);
               }
            }

         }

         return;
      }

      private void ReorderSymmetric()
      {
         // Pending flags select the left-side variant.
         if (this.gCfgOpt.HasPendingFlags())
         {
            ReorderForLeft();
            return;
         }

         ReorderForRight();

         return;
      }

      /// <summary>
      /// Needs exactly two 89/91 rows with spec 5018, else raises an error. The resulting order is:
      /// code-95 rows, the 50181 row, the first 5018 row by the comparer (its spec and its
      /// children's cleared to 0), the rest, 50182, 50183, the second 5018 row, then face-6 rows.
      /// Face-6 rows are removed before the 95 rows are gathered, so a face-6 row of code 95 ends
      /// up with the face-6 rows.
      /// </summary>
      private void ReorderForRight()
      {
         RowMxPezzoOut MxPezzoFind = null;

         List<RowMxPezzoOut> MxPezzoZero = this.machineRows.FindAll(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5018);

         if (MxPezzoZero.Count != 2)
         {

            this.gCfgOut.SetRawError("Non è presente la doppia riga dei profili in alto");

            return;
         }

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoZero)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         List<RowMxPezzoOut> MxPezzoTemp = this.machineRows.FindAll(rowDel => rowDel.IsCode89Or91() && (rowDel.ColTn[2] == 50181 || rowDel.ColTn[2] == 50182 || rowDel.ColTn[2] == 50183));

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoTemp)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         List<RowMxPezzoOut> MxPezzoExh = this.machineRows.FindAll(rowDel => rowDel.Faccia == 6);

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoExh)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         List<RowMxPezzoOut> MxPezzoFlipRoto = this.machineRows.FindAll(rowDel => rowDel.IsCode95());

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoFlipRoto)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         // Reversing before inserting each at 0 restores the original order: A, B, C become C, B,
         // A, and the inserts give A, B, C at the front.
         MxPezzoFlipRoto.Reverse();

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoFlipRoto)
         {
            this.machineRows.Insert(0, MxPezzoRow);
         }

         MxPezzoZero.Sort(new RowMxPezzoOut.QxLavComparer(false));

         // Clearing ColTn[2] on the first 5018 row and its children stops later lookups by spec
         // from finding it.
         MxPezzoZero[0].ColTn[2] = 0;

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoZero[0].GetChildren())
         {
            MxPezzoRow.ColTn[2] = 0;
         }

         // Inserted right after the moved 95 rows; the 50181 row inserted at the same index then
         // lands just before it.
         machineRows.Insert(MxPezzoFlipRoto.Count, MxPezzoZero[0]);

         MxPezzoFind = MxPezzoTemp.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 50181);

         if (MxPezzoFind != null)
         {
            machineRows.Insert(MxPezzoFlipRoto.Count, MxPezzoFind);
         }

         MxPezzoFind = MxPezzoTemp.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 50182);

         if (MxPezzoFind != null)
         {
            machineRows.Add(MxPezzoFind);
         }

         MxPezzoFind = MxPezzoTemp.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 50183);

         if (MxPezzoFind != null)
         {
            machineRows.Add(MxPezzoFind);
         }

         machineRows.Add(MxPezzoZero[1]);

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoExh)
         {
            machineRows.Add(MxPezzoRow);
         }

         return;
      }

      /// <summary>
      /// Same as ReorderForRight, but with face 4 in place of face 6 and the comparer direction
      /// reversed. The first 5018 row and the 50181 row are only put back when GetProfileFlags() is
      /// above 1; otherwise both are left out of machineRows.
      /// </summary>
      private void ReorderForLeft()
      {
         RowMxPezzoOut MxPezzoFind = null;
         List<RowMxPezzoOut> MxPezzoZero = this.machineRows.FindAll(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5018);

         if (MxPezzoZero.Count != 2)
         {
            this.gCfgOut.SetRawError("Non è presente la doppia riga dei profili in alto");
            return;
         }

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoZero)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         List<RowMxPezzoOut> MxPezzoTemp = this.machineRows.FindAll(rowDel => rowDel.IsCode89Or91() && (rowDel.ColTn[2] == 50181 || rowDel.ColTn[2] == 50182 || rowDel.ColTn[2] == 50183));

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoTemp)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         List<RowMxPezzoOut> MxPezzoExh = this.machineRows.FindAll(rowDel => rowDel.Faccia == 4);

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoExh)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         List<RowMxPezzoOut> MxPezzoFlipRoto = this.machineRows.FindAll(rowDel => rowDel.IsCode95());

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoFlipRoto)
         {
            this.machineRows.Remove(MxPezzoRow);
         }

         MxPezzoFlipRoto.Reverse();

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoFlipRoto)
         {
            this.machineRows.Insert(0, MxPezzoRow);
         }

         if (this.gCfgOpt.GetProfileFlags() > 1)
         {
            MxPezzoZero.Sort(new RowMxPezzoOut.QxLavComparer(true));
            MxPezzoZero[0].ColTn[2] = 0;
            foreach (RowMxPezzoOut MxPezzoRow in MxPezzoZero[0].GetChildren())
            {
               MxPezzoRow.ColTn[2] = 0;
            }
            machineRows.Insert(MxPezzoFlipRoto.Count, MxPezzoZero[0]);
         }

         if (this.gCfgOpt.GetProfileFlags() > 1)
         {
            MxPezzoFind = MxPezzoTemp.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 50181);
            if (MxPezzoFind != null)
            {
               machineRows.Insert(MxPezzoFlipRoto.Count, MxPezzoFind);
            }
         }

         MxPezzoFind = MxPezzoTemp.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 50182);

         if (MxPezzoFind != null)
         {
            machineRows.Add(MxPezzoFind);
         }

         MxPezzoFind = MxPezzoTemp.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 50183);

         if (MxPezzoFind != null)
         {
            machineRows.Add(MxPezzoFind);
         }

         machineRows.Add(MxPezzoZero[1]);

         foreach (RowMxPezzoOut MxPezzoRow in MxPezzoExh)
         {
            machineRows.Add(MxPezzoRow);
         }

         return;
      }

      /// <summary>
      /// Profile rows of one id, sorted by the work comparer in the direction set by pending flags
      /// when there are added items, or by origin position otherwise, then zigzagged by column.
      /// </summary>
      private List<RowMxPezzoOut> GetProfileRows(int iAccatastRef)
      {
         List<RowMxPezzoOut> MxPezzoAcc = this.profileRows.FindAll(r => r.SourceIndex == iAccatastRef);

         if (this.gCfgOpt.HasAddedItems())
         {
            if (this.gCfgOpt.HasPendingFlags())
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
            }
            else
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
            }
         }
         else
         {
            MxPezzoAcc.Sort(new RowMxPezzoOut.OriginPositionComparer());
         }

         this.OrderByZigzag(MxPezzoAcc);

         return MxPezzoAcc;

      }

      /// <summary>
      /// Same ordering as GetProfileRows, applied to tempRows.
      /// </summary>
      private List<RowMxPezzoOut> GetTempRows(int iAccatastRef)
      {
         List<RowMxPezzoOut> MxPezzoAcc = this.tempRows.FindAll(r => r.SourceIndex == iAccatastRef);

         if (this.gCfgOpt.HasAddedItems())
         {
            if (this.gCfgOpt.HasPendingFlags())
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
            }
            else
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
            }
         }
         else
         {
            MxPezzoAcc.Sort(new RowMxPezzoOut.OriginPositionComparer());
         }

         this.OrderByZigzag(MxPezzoAcc); //razionalizzazione

         return MxPezzoAcc;
      }

      /// <summary>
      /// Milling rows of one id stay unsorted on non-small machines, in NESSUNO sort mode and when
      /// the profile spec is above 0. With added items, the direction follows pending flags.
      /// Otherwise the profile sort mode decides: NONE uses true, X_DECRESC uses false, and SCARICO
      /// uses false when there are blocking items, else the pending-flags direction.
      /// </summary>
      private List<RowMxPezzoOut> GetMillingRows(int iAccatastRef)
      {
         List<RowMxPezzoOut> MxPezzoAcc = this.millingRows.FindAll(r => r.SourceIndex == iAccatastRef);

         if (this.gMacchina.IsSmallMachineType() == false || this.gCfgOpt.GetSortMode() == RalneVo.OptiK2.v35.Optimize.TipoOrdinamento.NESSUNO)
         {
            return MxPezzoAcc;
         }

         if ((int)this.gCfgOpt.GetProfileSpec() > 0)
         {
            return MxPezzoAcc;
         }

         if (this.gCfgOpt.HasAddedItems())
         {
            if (this.gCfgOpt.HasPendingFlags())
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
            }
            else
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
            }

            return MxPezzoAcc;
         }

         if (this.gCfgOpt.GetProfileSortMode() == RalneVo.OptiK2.v35.Optimize.TipoOrdinProfiliFresa.NONE)
         {
            MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
         }
         else if (this.gCfgOpt.GetProfileSortMode() == RalneVo.OptiK2.v35.Optimize.TipoOrdinProfiliFresa.X_DECRESC)
         {
            MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
         }
         else if (this.gCfgOpt.GetProfileSortMode() == RalneVo.OptiK2.v35.Optimize.TipoOrdinProfiliFresa.SCARICO)
         {

            if (this.gCfgOpt.GetHasBlockingItems()) //se pz ad U
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
            }
            else if (this.gCfgOpt.HasPendingFlags()) //se posizionato a sinistra
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
            }
            else //se posizionato a destra
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
            }
         }

         return MxPezzoAcc;
      }

      /// <summary>
      /// Face rows of one id are sorted by pending-flags direction with added items. GROOVING
      /// machines then sort again with true, overriding that order. Rows are zigzagged by column,
      /// and in NESSUNO sort mode also ordered by depth.
      /// </summary>
      private List<RowMxPezzoOut> GetFaceRows(int iAccatastRef)
      {
         List<RowMxPezzoOut> MxPezzoAcc = this.faceRows.FindAll(r => r.SourceIndex == iAccatastRef);

         if (this.gCfgOpt.HasAddedItems())
         {
            if (this.gCfgOpt.HasPendingFlags()) //se posizionato a sinistra
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
            }
            else //se posizionato a destra
            {
               MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(false));
            }
         }

         if (this.gMacchina.GetMachineType() == Machine.MachineType.GROOVING)
         {
            MxPezzoAcc.Sort(new RowMxPezzoOut.QxLavComparer(true));
         }

         this.OrderByZigzag(MxPezzoAcc);

         if (this.gCfgOpt.GetSortMode() == RalneVo.OptiK2.v35.Optimize.TipoOrdinamento.NESSUNO)
         {
            this.OrderByDepth(MxPezzoAcc);
         }

         return MxPezzoAcc;
      }

      //Razionalizzazione dei percorsi
      private void OrderByDepth(List<RowMxPezzoOut> MxPezzoAcc)
      {
         RowMxPezzoOut MxPezzoRow = null;
         RowMxPezzoOut MxPezzoOld = null;

         double dTemp = 0.0;
         double dTemp2 = 0.0;

         for (int iPos = 0; iPos < MxPezzoAcc.Count - 1; iPos++)
         {
            MxPezzoRow = MxPezzoAcc[iPos];
            dTemp = MxPezzoRow.QPointX;

            // With ColTn[17] set, the effective X is shifted by GenericDouble2: added when
            // ColTn[5] is negative, subtracted otherwise. Any negative int passes the < -0.1 test.
            if (Convert.ToBoolean(MxPezzoRow.ColTn[17]))
            {
               if (Convert.ToInt64(MxPezzoRow.ColTn[5]) < -0.1)
               {
                  dTemp = MxPezzoRow.QPointX + MxPezzoRow.GenericDouble2;
               }
               else
               {
                  dTemp = MxPezzoRow.QPointX - MxPezzoRow.GenericDouble2;
               }
            }


            for (int iIndex = iPos + 1; iIndex < MxPezzoAcc.Count; iIndex++)
            {
               MxPezzoOld = MxPezzoAcc[iIndex];
               dTemp2 = MxPezzoOld.QPointX;

               if (Convert.ToBoolean(MxPezzoOld.ColTn[17]))
               {
                  if (Convert.ToInt64(MxPezzoOld.ColTn[5]) < -0.1)
                  {
                     dTemp2 = MxPezzoOld.QPointX + MxPezzoOld.GenericDouble2;
                  }
                  else
                  {
                     dTemp2 = MxPezzoOld.QPointX - MxPezzoOld.GenericDouble2;
                  }
               }

               if (Math.Abs(dTemp - dTemp2) <= 0.001 && Math.Abs(MxPezzoRow.QPointY - MxPezzoOld.QPointY) <= 0.001 && MxPezzoRow.QWorkLength < MxPezzoOld.QWorkLength)
               {
                  RowMxPezzoOut MxPezzoInv = MxPezzoRow.Duplicate();
                  MxPezzoAcc[iPos] = MxPezzoOld.Duplicate();
                  MxPezzoAcc[iIndex] = MxPezzoInv;
                  iPos--;
                  break;
               }
            }
         }

         return;
      }

      /// <summary>
      /// Alternates the Y direction between X columns. Whenever a same-X pair is found in a column
      /// other than the last one seen, the direction flips: odd columns end up ascending and even
      /// ones descending. Rows (10,5), (10,1), (20,2), (20,8) become (10,1), (10,5), (20,8),
      /// (20,2). Single-row columns never flip the direction. Because dMax starts at 0, a first
      /// column at X = 0 is not counted as new and keeps descending order.
      /// </summary>
      private void OrderByZigzag(List<RowMxPezzoOut> MxPezzoAcc)
      {

         double dMax = 0.0;
         bool bPari = false;

         for (int iPos = 0; iPos < MxPezzoAcc.Count - 1; iPos++)
         {

            RowMxPezzoOut MxPezzoRow1 = MxPezzoAcc[iPos];

            for (int iIndex = iPos + 1; iIndex < MxPezzoAcc.Count; iIndex++)
            {

               RowMxPezzoOut MxPezzoRow2 = MxPezzoAcc[iIndex];

               if (Math.Abs(MxPezzoRow1.QPointX - MxPezzoRow2.QPointX) > 0.001) { continue; }


               if (Math.Abs(dMax - MxPezzoRow1.QPointX) > 0.001)
               {
                  dMax = MxPezzoRow1.QPointX;
                  bPari = !bPari;
               }

               if (bPari)
               {
                  if (MxPezzoRow1.QPointY > MxPezzoRow2.QPointY)
                  {
                     RowMxPezzoOut MxPezzoInv = MxPezzoRow1.Duplicate();
                     MxPezzoAcc[iPos] = MxPezzoRow2.Duplicate();
                     MxPezzoAcc[iIndex] = MxPezzoInv;
                     // Stepping back makes the loop check the same position again with the
                     // swapped-in row.
                     iPos--;
                     break;
                  }
               }
               else
               {
                  if (MxPezzoRow1.QPointY < MxPezzoRow2.QPointY)
                  {
                     RowMxPezzoOut MxPezzoInv = MxPezzoRow1.Duplicate();
                     MxPezzoAcc[iPos] = MxPezzoRow2.Duplicate();
                     MxPezzoAcc[iIndex] = MxPezzoInv;
                     iPos--;
                     break;
                  }
               }
            }

         }

         return;
      }

      /// <summary>
      /// Each match is moved to index 0 in list order, so the matches end up at the front in
      /// reverse: A, B become B, A.
      /// </summary>
      private void MoveCode5015First()
      {
         foreach (RowMxPezzoOut MxPezzoRow in this.machineRows.FindAll(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5015))
         {
            machineRows.Remove(MxPezzoRow);
            this.machineRows.Insert(0, MxPezzoRow);
         }

         return;
      }

      /// <summary>
      /// Runs while the base row is not yet inserted, so index 0 here ends up just after it.
      /// </summary>
      private void ReorderStartRows()
      {

         if (this.gMacchina.IsSmallMachineType())
         {
            ReorderForFlip();
            return;
         }

         ReorderEndpoints();

         return;
      }

      /// <summary>
      /// Moves the 5002 row to the front and then the 5001 row, so the list starts 5001, 5002; a
      /// missing row is simply skipped.
      /// </summary>
      private void ReorderForFlip()
      {

         RowMxPezzoOut MxPezzoPunte = null;

         MxPezzoPunte = machineRows.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5001);

         RowMxPezzoOut MxPezzoTasche = machineRows.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5002);

         if (MxPezzoTasche != null)
         {
            machineRows.Remove(MxPezzoTasche);
            this.machineRows.Insert(0, MxPezzoTasche);
         }

         if (MxPezzoPunte != null)
         {
            machineRows.Remove(MxPezzoPunte);
            this.machineRows.Insert(0, MxPezzoPunte);
         }

         return;
      }

      /// <summary>
      /// Only acts when 5001, 5002 and 5003 rows all exist. It marks the first child of the 5001
      /// and 5002 rows and moves the three rows to the front in that order. If another known-code
      /// row exists while the blade offset is negative, error 210 is raised, but the reordering
      /// still happens.
      /// </summary>
      private void ReorderEndpoints()
      {

         RowMxPezzoOut MxPezzoPunte3 = null;
         RowMxPezzoOut MxPezzoBegin = null;
         RowMxPezzoOut MxPezzoEnd = null;

         MxPezzoPunte3 = machineRows.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5001);
         MxPezzoBegin = machineRows.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5002);
         MxPezzoEnd = machineRows.Find(rowDel => rowDel.IsCode89Or91() && rowDel.ColTn[2] == 5003);
         if (MxPezzoPunte3 == null || MxPezzoBegin == null || MxPezzoEnd == null) { return; }

         RowMxPezzoOut MxPezzoFind = machineRows.Find(
            rowDel => rowDel.IsKnownCode() && rowDel != MxPezzoPunte3 && rowDel != MxPezzoBegin && rowDel != MxPezzoEnd);

         if (MxPezzoFind != null)
         {
            if (this.gMacchina.GetBladeOffset() < 0.0)
            {
               this.gCfgOut.SetFullError(210, MxPezzoFind.NumMacc, 0, 0, (int)MxPezzoFind.LineaDiProgr, MxPezzoFind.GenericInt1);
            }
         }

         // Both rows must have at least one child, or this indexing throws.
         MxPezzoPunte3.GetChildren()[0].ColTn[4] = 1;
         MxPezzoBegin.GetChildren()[0].ColTn[4] = 1;

         this.machineRows.Remove(MxPezzoPunte3);
         this.machineRows.Remove(MxPezzoBegin);
         this.machineRows.Remove(MxPezzoEnd);

         this.machineRows.Insert(0, MxPezzoEnd);
         this.machineRows.Insert(0, MxPezzoBegin);
         this.machineRows.Insert(0, MxPezzoPunte3);

         return;
      }

      /// <summary>
      /// Saves outputRows to the path LoadRowsFromFile reads, only when the config flag is set and
      /// an input path exists. After the two header lines and one line per row come the input
      /// file's UTC write time (in the current culture's format), board width, height and depth, X
      /// and Y offsets and the machine limits. LoadRowsFromFile stops before these trailing lines.
      /// Failure raises error 139.
      /// </summary>
      private void WriteCacheFile()
      {

         if (!this.gCfgOpt.IsCfgFlagSet()) return;
         if (String.IsNullOrEmpty(this.gCfgOpt.GetInputPath())) return;

         FileStream StreamFile = null;
         StreamWriter StrOut = null;
         string strFileOut = null;

         if (this.gCfgOpt.GetHasFrontFace() || this.gCfgOpt.GetHasBackFace()) {
            strFileOut = Path.ChangeExtension(this.gCfgOpt.GetInputPath(), "dxf").ToUpperInvariant();
         } else {
            strFileOut = Path.ChangeExtension(this.gCfgOpt.GetInputPath(), "DXF").ToUpperInvariant();
         }

         try
         {
            StreamFile = File.Open(strFileOut, FileMode.Create, FileAccess.Write, FileShare.None);

            StrOut = new StreamWriter(StreamFile);

            StrOut.WriteLine("Program Type:2 - Tech:1");
            StrOut.WriteLine("MacroElements Selected");

            foreach (var T in outputRows)
            {
               StrOut.WriteLine(T.ToString());
            }

            StrOut.WriteLine(File.GetLastWriteTimeUtc(this.gCfgOpt.GetInputPath()).ToString());

            StrOut.WriteLine(this.gCfgOpt.GetBoardWidth().ToString());
            StrOut.WriteLine(this.gCfgOpt.GetBoardHeight().ToString());
            StrOut.WriteLine(this.gCfgOpt.GetBoardDepth().ToString());

            StrOut.WriteLine(this.gCfgOpt.OffsetX.ToString());
            StrOut.WriteLine(this.gCfgOpt.OffsetY.ToString());

            StrOut.WriteLine(this.gMacchina.GetBaseLimit().ToString());
            StrOut.WriteLine(this.gMacchina.GetConfiguredLimit().ToString());

         }
         catch
         {
            this.gCfgOut.SetErrorWithCount(139, this.gMacchina.GetNextMachineId());
            return;
         }
         finally
         {

            if (StrOut != null) StrOut.Close();
            if (StreamFile != null) StreamFile.Close();
         }
      }

      /// <summary>
      /// Selects line cuts for the current machine by matching their spindle number with the same
      /// id written as NumMacc on its rows.
      /// </summary>
      private bool IsMillingOnMachine(MillingOperation Macro)
      {
         return Macro.SpindleNumber == this.gMacchina.GetNextMachineId();
      }

      /// <summary>
      /// Same match as IsMillingOnMachine, applied to piece cuts.
      /// </summary>
      private bool IsFaceOperationOnMachine(FaceOperation Tasca)
      {

         return Tasca.SpindleNumber == this.gMacchina.GetNextMachineId();
      }

      #endregion
   }
}
