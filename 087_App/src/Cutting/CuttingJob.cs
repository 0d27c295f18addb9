/*
 * Runs the optimizer on an input file and turns the returned grid into typed lists of machining
 * elements, which are then checked against the machines. SetCallType goes first, then Configure
 * reads the ini settings, paths and passed parameters. ProcessGrid checks the key, runs
 * CadOpti.Optimize and reads every grid row into a ProfileRecord; header rows set the sort order,
 * rule codes, final step, piece dimensions and offsets. RebuildLists sorts the records into five
 * lists by record code. CheckCuts validates each element and the cut-direction rules, reports the
 * first failure through the ErrorReport and stops there.
 */
using an;
using App.Diagnostics;
using App.Layout;
using App.Pieces;
using ElementCollections;
using Elements;
using Entities;
using EntityLists;
using Geometry;
using Machining;
using Openings;
using Records;
using Technology;
using u;
using System;
using System.Collections.Generic;
using System.IO;
using tli2 = RalneVo.CadOpti.v2;
using tlo = RalneVo.OptiCXP;
using ti = RalneVo.ClassLibraries.TpaIni;
using LayoutElement = App.Layout2.PlacedElement;
using LayoutElementList = App.Collections.ElementList;

namespace Cutting
{
    /// <summary>
    /// One instance holds the state of one job: settings from Configure, records from ProcessGrid
    /// and element lists from RebuildLists. Each later step reads what the earlier ones stored, so
    /// the calls must run in that order.
    /// </summary>
    class CuttingJob
    {
        
        #region membri privati

        /// <summary>
        /// Modalita di chiamata
        /// </summary>
        internal enum TipoChiamata : short { PLANCIA = 0, EDITOR = 1 }

        /// <summary>
        /// Ottimizzatore corrente
        /// </summary>
        private tlo.Optimize ott;

        /// <summary>
        /// Gestore degli errori
        /// </summary>
        private ErrorReport alm;

        /// <summary>
        /// Ottimizzatore corrente
        /// </summary>
        private tli2.CadOpti cdo;

        /// <summary>
        /// Lista dei record letti dall'ottimizzatore
        /// </summary>
        private List<ProfileRecord> _listaPezzi = new List<ProfileRecord>(1000);

        /// <summary>
        /// Modalita di chiamata
        /// </summary>
        private TipoChiamata callMode = TipoChiamata.EDITOR;

        /// <summary>
        /// Ordinamento dei profili scelto
        /// </summary>
        private tlo.Optimize.TipoOrdinamento tipoOrdinamento;

        /// <summary>
        /// Codici macro 2
        /// </summary>
        internal enum CodiciM2 { ESCLUDI_TEST_LAMA_X =53, PROFILO_SCAMBIO_STATICO = 199}

        /// <summary>
        /// Codici macro 3
        /// </summary>
        internal enum CodiciM3{
            /// <summary>
            /// These values are compared with WorkPiece.ut in chk_val_exsist; 200 and 201 set the
            /// cut direction that every piece must then share.
            /// </summary>
            TAGLIO_CRESC = 200, TAGLIO_DECRESC = 201, TAGLIO_SQUADR_LATO3 = 203,
            TAGLIO_SQUADR_LATO4 = 204, TAGLIO_SQUADR_LATO5 = 205, TAGLIO_SQUADR_LATO6 = 206,
            PROFILO_SENZA_INTERRUZ = 207
        }

        /// <summary>
        /// Lista dei codici profili da cui rigenerare le Caratterizzazioni Mancanti
        /// </summary>
        private List<int> canMissProfList = new List<int>();


        #endregion 

        
        #region membri pubblici

        /// <summary>
        /// Lista dei profili presenti nel file
        /// </summary>
        private SortedList<int, FaceGeometry> fList = new SortedList<int, FaceGeometry>(10);

        /// <summary>
        /// Panel cuts built from records 81 and 85, returned by GetPanelCuts and sorted by position
        /// at the end of CheckCuts.
        /// </summary>
        private ElementList lstCtrQuota = new ElementList(100);

        /// <summary>
        /// Pieces built from records 89 and 206, returned by GetPieces; chk_val_exsist reads their
        /// ut codes.
        /// </summary>
        private PieceList lstvSemplici = new PieceList(10);

        /// <summary>
        /// Frames built from records 95, returned by GetFrames.
        /// </summary>
        private LayoutElementList lstvScoperto = new LayoutElementList(10);

        /// <summary>
        /// Edge cuts built from records 50, returned by GetEdgeCuts and sorted by position in
        /// CheckCuts.
        /// </summary>
        private ElementList lstvCtrQuoteSemp = new ElementList(10);

        /// <summary>
        /// Holes built from records 102, returned by GetHoles; CheckCuts validates them but
        /// chk_val_exsist does not look at them.
        /// </summary>
        private EntityList lstvScopertoStd = new EntityList(10);

        /// <summary>
        /// Set by ins_xlist when the 2501 record's TypeCode is 1 or 3; chk_val_exsist rejects
        /// increasing or decreasing cuts when it is true.
        /// </summary>
        private bool IsEsisAltroPezCollX;

        /// <summary>
        /// Set by ins_xlist when the 2501 record's TypeCode is 2 or 3.
        /// </summary>
        private bool IsEsisAltroPezCollY;

        private bool _usaTracciaDaOttimizzazione;

        /// <summary>
        /// Cleared in editor mode and set from ijMac in board mode by Configure; CheckCuts then
        /// ANDs it with the first machine's flag.
        /// </summary>
        private bool getOptEsec;

        /// <summary>
        /// Read from column 8 of the second 2508 record; it stays 0 if that cell is not a short.
        /// </summary>
        private short lunghMinShortestCut;

        /// <summary>
        /// The three extra lengths and three offsets below are filled only by ins_xlist from the
        /// 2501 record.
        /// </summary>
        private double extraMinLung;

        private double extraMaxLung;

        private double extraMinSecondaLung;

        /// <summary>
        /// CheckCuts rejects an absolute X or Y offset above 5.
        /// </summary>
        private double offsetX;

        private double offsetY;

        private double offsetZ;

        /// <summary>
        /// Upper-cased full path of the optimizer input; legensh checks that it exists before
        /// optimizing.
        /// </summary>
        private string cxpFilePath = string.Empty;

        private string cxpReportDir = string.Empty;

        /// <summary>
        /// Nome del file con il report
        /// </summary>
        private string cxpReportFilePath = string.Empty;

        /// <summary>
        /// In editor mode this is the single digit read from the executive file name; otherwise it
        /// is 1.
        /// </summary>
        private short pieceNumber;

        /// <summary>
        /// Taken from the SkartaverdeVirtuale ini key; IsIniModeOn is true only when it equals 1.
        /// </summary>
        private short backStopNumber;

        /// <summary>
        /// Stored from the altCPM argument and returned unchanged by GetFilterMask.
        /// </summary>
        private short altroCS;

        /// <summary>
        /// Selects which trace bit verificaChiave tests; -1 skips the test.
        /// </summary>
        private short addComment;

        /// <summary>
        /// Read from column 5 of the first 2507 record only.
        /// </summary>
        private short finalStep;

        /// <summary>
        /// Reset to 0 by Configure and set to 1 by CheckCuts if any element reports a mirrored
        /// flag; nothing here sets it back to 0.
        /// </summary>
        private short simmetry;

        /// <summary>
        /// Configure sets it to -1 and nothing else in this class changes it.
        /// </summary>
        private short lineNumber;

        /// <summary>
        /// The strings below are handed to cdo.Optimize by legensh in this exact order.
        /// </summary>
        private string settOptimFileEsecutivo;

        private string settMachine;

        private string settML1;

        private string settML2;

        private string settMTF;

        private string settMO;

        private string settMP;

        private string settMR;

        private string settMQ;

        private string settMW;

        private string settMS;

        /// <summary>
        /// Filled by cdo.Optimize and passed to SetCustomError when the optimizer returns non-zero.
        /// </summary>
        private string errMessage;

        private string StrMac;

        private string Str_Mac_Tag;

        private string set_TVer;

        /// <summary>
        /// Raw optimizer result; ProcessGrid casts it to a two-dimensional object array.
        /// </summary>
        private object cxpOptRes;

        /// <summary>
        /// Zero, or the shared cut-direction code 200 or 201 found by chk_val_exsist.
        /// </summary>
        private int StrTagl;

        /// <summary>
        /// Holds the chained machine values computed by ComputeChecksums.
        /// </summary>
        private int[] profiliRichiesti = new int[2];

        #endregion

        #region costruttori

        /// <summary>
        /// Used by Clone; an instance built this way has no optimizer, error report or CadOpti.
        /// </summary>
        internal CuttingJob()
        {
        }

        /// <param name="par"></param>
        /// <param name="t1"></param>
        internal CuttingJob(tlo.Optimize par, ErrorReport t1)
        {
			// Both references are kept for later calls; nothing here creates or disposes them.
			ott = par;
			alm = t1;
			
            // The CadOpti instance is created and initialized here, once per job, so ReadKey and
            // Optimize run on an already initialized object.
            cdo = new tli2.CadOpti();
            StrMac = string.Empty;
            Str_Mac_Tag = string.Empty;
            // The mode text is built by joining three table entries, and InitMode receives it
            // along with two empty strings.
            set_TVer = LookupTable.bcq(1976) + LookupTable.bcq(2000) + LookupTable.bcq(2030);
            cdo.InitMode(StrMac, Str_Mac_Tag, set_TVer);
        }
        #endregion

        #region interfaccia di classe

        /// <summary>
        /// These getters return the live fields, not copies, so a caller that edits a returned list
        /// or array changes this job's state.
        /// </summary>
        internal SortedList<int, FaceGeometry> GetReports()
        {
            return fList;
        }

        internal List<ProfileRecord> GetItems()
        {
            return _listaPezzi;
        }

        internal ElementList GetEdgeCuts()
        {
            return lstvCtrQuoteSemp;
        }

        internal ElementList GetPanelCuts()
        {
            return lstCtrQuota;
        }

        internal PieceList GetPieces()
        {
            return lstvSemplici;
        }

        internal LayoutElementList GetFrames()
        {
            return lstvScoperto;
        }

        internal EntityList GetHoles()
        {
            return lstvScopertoStd;
        }

        internal double GetPieceWidth()
        {
            // Width, height and depth come from the Amount, Rate and Gain of the 2501 record.
            return extraMinLung;
        }

        internal double GetPieceHeight()
        {
            return extraMaxLung;
        }

        internal double GetPieceDepth()
        {
            return extraMinSecondaLung;
        }

        internal TipoChiamata GetCallType()
        {
			return callMode;
        }

        internal bool GetIsAutomatic()
        {
            return getOptEsec;
        }

        internal short GetFilterMask()
        {
            return altroCS;
        }

        internal bool HasFront()
        {
            return IsEsisAltroPezCollX;
        }

        internal bool HasBack()
        {
            return IsEsisAltroPezCollY;
        }

        internal string GetInputPath()
        {
            return cxpFilePath;
        }

        internal string GetReportDirectory()
        {
            return cxpReportDir;
        }

        internal string GetReportFile()
        {
            return cxpReportFilePath;
        }

        internal short GetModeIndex()
        {
            return pieceNumber;
        }

        internal bool IsIniModeOn()
        {
            // Only the value 1 turns the mode on; any other number, including 0, leaves it off.
            return backStopNumber == 1;
        }

        internal short GetCutFlag()
        {
            return simmetry;
        }

        internal int GetLastIndex()
        {
            return lineNumber;
        }

        internal short GetSequenceLimit()
        {
            return lunghMinShortestCut;
        }

        internal tlo.Optimize.TipoOrdinamento GetSortOrder()
        {
            return tipoOrdinamento;
        }

        internal short GetFinalStep()
        {
            return finalStep;
        }

        internal double OffsetX
        {
            get { return offsetX; }
        }

        internal double OffsetY
        {
            get { return offsetY; }
        }

        internal double OffsetZ
        {
            get { return offsetZ; }
        }

        internal int[] GetChecksums()
        {
           // The array has its own fixed length and is refilled in place by ComputeChecksums.
           return profiliRichiesti;
        }

        internal List<int> GetRuleCodes()
        {
            return canMissProfList;
        }

        /// <summary>
        /// Imposta i parametri di ottimizzazione e legge le impostazioni da ini
        /// </summary>
        /// <param name="optimFilePath"></param>
        /// <param name="optimFilePathEsecutivo"></param>
        /// <param name="macLinea"></param>
        /// <param name="macLarPro"></param>
        /// <param name="macLarPar"></param>
        /// <param name="macLarFer"></param>
        /// <param name="fabricator"></param>
        /// <param name="installer"></param>
        /// <param name="customer"></param>
        /// <param name="workingNote"></param>
        /// <param name="cliente1"></param>
        /// <param name="cliente2"></param>
        /// <param name="ijMac"></param>
        /// <param name="altCPM"></param>
        /// <param name="addCommentValue"></param>
        internal void Configure(string optimFilePath, string optimFilePathEsecutivo, 
                                          string macLinea, string macLarPro, string macLarPar, string macLarFer, string fabricator, string installer, string customer, string workingNote,
                                          string cliente1, string cliente2,
                                          short ijMac, short altCPM, short addCommentValue)
        {
            string usaTracciaDaOttimizzazione;

            // Relative paths are upper-cased again after they are combined below, so both branches
            // store the path in upper case.
            cxpFilePath = optimFilePath.ToUpperInvariant();
            //** Determino se richiesto il percorso esteso **
            if (!(optimFilePath.Contains(Path.VolumeSeparatorChar.ToString()) || optimFilePath.Contains("\\\\") || optimFilePath.Contains("//")))
            {
                ti.ChangeTpaIniDirectory(LookupTable.bcq(2078));
                cxpFilePath = Path.Combine(ti.GetDirProduct(), optimFilePath).ToUpperInvariant();
            }
            // Int32.Parse throws if the setting is not numeric. Above 500, error 126 is raised and
            // the method returns at once, so every setting below keeps its earlier value.
            if(Int32.Parse(ti.GetIniStringInSection("Uscite", "NumEmailsTotAlleg","TpaCxp.ini"))>500)
            {
                alm.SetError(126);
                return;
            }

            usaTracciaDaOttimizzazione = ti.GetIniStringInSection("Ottimizzazione", "TracciaDaOttimizzazione", "TpaCxp.ini");
            // The trace flag is on for "7" or for the table text; any other value turns it off.
            if (usaTracciaDaOttimizzazione.Equals("7") || usaTracciaDaOttimizzazione.Equals(LookupTable.bcq(1178)))
            {
                this._usaTracciaDaOttimizzazione = true;
            }
            else
            {
                this._usaTracciaDaOttimizzazione = false;
            }

            //** Parametri passati **
            settOptimFileEsecutivo = optimFilePathEsecutivo;
            settMachine = macLinea;
            settML1 = macLarPro;
            settML2 = macLarPar;
            settMTF = macLarFer;
            settMO = fabricator;
            settMP = installer;
            settMR = customer;
            settMQ = workingNote;
            settMW = cliente1;
            settMS = cliente2;
            // The profile reports are cleared only here, so ProcessGrid should not run twice
            // without a new Configure, or ins_dprof would add a key twice.
            fList.Clear();
            // Sort order and cut flag are reset to defaults so that ProcessGrid and CheckCuts can
            // override them for this run.
            tipoOrdinamento = tlo.Optimize.TipoOrdinamento.AUTOMATICO;
            simmetry = 0;
            lineNumber = -1;
            altroCS = altCPM;
            addComment = addCommentValue;
            //** Parametri di scelta pezzo **
            if (GetCallType() == TipoChiamata.EDITOR)
            {
                string marker = "_PzL";
                int markerPos = optimFilePathEsecutivo.IndexOf(marker);
                // The digit is taken one character after the marker. For "JOB_PzL_3.cxp" the
                // marker starts at 3, so 3+4+1 gives index 8, which is '3'.
                pieceNumber = short.Parse(optimFilePathEsecutivo.Substring(markerPos + marker.Length + 1, 1));
                getOptEsec = false;
            }
            else
            {
                pieceNumber = 1;
                getOptEsec = ijMac == 1;
            }
            // short.Parse throws if this ini value is missing or not numeric.
            backStopNumber = short.Parse(ti.GetIniStringInSection("Ottimizzazione", "SkartaverdeVirtuale", "TpaCxp.ini"));

            cxpReportDir = ti.GetDirReport();
            // An empty report directory falls back to c:/Temp, which is created if it does not
            // exist.
            if (string.IsNullOrEmpty(cxpReportDir))
                cxpReportDir = "c:/Temp";
            if(!Directory.Exists(cxpReportDir))
                Directory.CreateDirectory(cxpReportDir);
            //** Refresh del path del report **
            cxpReportFilePath = cxpReportDir + @"\OptimizerReportMess.txt";
            // The old report file is deleted so that messages from an earlier run do not mix with
            // this one.
            if (File.Exists(cxpReportFilePath))
                File.Delete(cxpReportFilePath);
        }

        /// <param name="mode"></param>
        internal void SetCallType(TipoChiamata mode)
        {
            callMode = mode;
        }

        /// <summary>
        /// Riempie la lista dei record letti dal risultato dell'ottimizzazione
        /// </summary>
        internal void ProcessGrid()
        {
            int contaOrdinamento = 0;
            int contaPassi = 0;
            ProfileRecord q = null;
            // The grid is read only if the key check passes and the optimizer returns 0. Otherwise
            // the old records stay, and the error has already been raised.
            if (verificaChiave() && legensh() == 0)
            {
                _listaPezzi.Clear();
                // The codes are corrected in place before any row is read, so ProfileRecord sees
                // the reduced values.
                object[,] dat = (object[,])cxpOptRes;
                correggiCodici(dat);
                for (int i = 0; i <= dat.GetUpperBound(0); i++)
                {
                    q = new ProfileRecord();
                    // A row that cannot be read raises error 133 and stops. The rows already added
                    // stay in _listaPezzi.
                    if (!q.TryReadRecord(dat, i))
                    {
                        alm.SetError(133);
                        return;
                    }
                    // Header rows are stored in the list as well; RebuildLists ignores them
                    // because their codes match none of its cases.
                    _listaPezzi.Add(q);
                    switch (q.RecordCode)
	                {
                        // 2508 rows are counted because ins_list uses only the second one.
                        case 2508:
                            contaOrdinamento++;
                            ins_list(dat, i, contaOrdinamento);
                            break;
                        // 2507 rows are counted because ins_passoFinale uses only the first one.
                        case 2507:
                            contaPassi++;
                            ins_passoFinale(dat, i, contaPassi);
                            break;
                        case 2501:
                            ins_xlist(q);
                            break;
                        case 2502:
                            ins_dprof(q);
                            break;
	                }
                }
            }
        }

        /// <summary>
        /// Ricostruisce le liste delle lavorazioni dai record letti
        /// </summary>
        internal void RebuildLists()
        {
            // All five lists are emptied first, so calling this again rebuilds them from
            // _listaPezzi and adds nothing twice.
            lstvCtrQuoteSemp.Clear();
            lstCtrQuota.Clear();
            lstvSemplici.Clear();
            lstvScoperto.Clear();
            lstvScopertoStd.Clear();
            // The disable and sequence lists are cleared unless the order is SEQUENZA in board
            // mode. In that case only the disabled codes are removed from the sequence list,
            // through IsDisabled.
            if (GetSortOrder() != tlo.Optimize.TipoOrdinamento.SEQUENZA || GetCallType() == TipoChiamata.EDITOR)
            {
                ott.GetDisableList().Clear();
                ott.GetSequenceList().Clear();
            }
            else
            {
                ott.GetSequenceList().RemoveAll(IsDisabled);
            }
            for (int index = 0; index < _listaPezzi.Count; index++)
            {
                ProfileRecord item = _listaPezzi[index];
                switch (item.RecordCode)
                {
                    case 81:
                    case 85:
                        // Records whose Depth, cast to int, is in the disable list are skipped.
                        // The same check guards each case below.
                        if (ott.GetDisableList().Contains((int)item.Depth))
                            continue;
                        // A later record matching this one by IsSameAs raises error 163 with its
                        // position data and ends the rebuild, leaving the lists partly filled.
                        if (_listaPezzi.FindIndex(index + 1, n => item.IsSameAs(n)) > -1)
                        {
                            alm.SetFullError(163, item.Layer, item.Tier, 0, item.SectionId, item.GroupId);
                            return;
                        }
                        lstCtrQuota.Add(new Opening(this, _listaPezzi[index], index));
                        break;
                    case 89:
                    case 206:
                        if (ott.GetDisableList().Contains((int)item.Depth))
                            continue;
                        // WorkPiece and LayoutElement receive the whole record list and the index,
                        // so they can read the records that follow their own.
                        lstvSemplici.Add(new WorkPiece(this, _listaPezzi, index));
                        break;
                    case 95:
                        if (ott.GetDisableList().Contains((int)item.Depth))
                            continue;
                        lstvScoperto.Add(new LayoutElement(this, _listaPezzi, index));
                        break;
                    case 50:
                        if (ott.GetDisableList().Contains((int)item.Depth))
                            continue;
                        lstvCtrQuoteSemp.Add(new Beam(this, _listaPezzi[index], index));
                        break;
                    case 102:
                        if (ott.GetDisableList().Contains((int)item.Depth))
                            continue;
                        lstvScopertoStd.Add(new DrawingEntity(this, _listaPezzi[index], index));
                        break;
                }
            }
        }

        internal FaceGeometry GetReportById(int id)
        {
            // The SortedList indexer throws KeyNotFoundException when no report with this group
            // exists.
            return fList[id];
        }

        /// <summary>
        /// Verifica le lavorazioni sulla macchina e ordina le liste
        /// </summary>
        /// <param name="runner"></param>
        /// <param name="tech"></param>
        internal void CheckCuts(JobRunner runner, TechnologyLoader tech)
        {
            int err = 0;
            // GetMachines must hold at least one machine. Automatic execution stays on only if it
            // was on and the first machine is flagged.
            getOptEsec &= runner.GetMachines()[0].IsFlagged();
            // A shift larger than 5 in X or Y raises error 157 or 158 before any element is
            // checked.
            if (Math.Abs(OffsetX) > 5d)
            {
                alm.SetError(157);
                return;
            }
            if (Math.Abs(OffsetY) > 5d)
            {
                alm.SetError(158);
                return;
            }
            // Lists are validated in this order: edge cuts, panel cuts, pieces, frames, holes. The
            // first positive code is reported with that element's position fields, and nothing
            // after it is checked.
            foreach (Beam beam in lstvCtrQuoteSemp)
            {
                err = beam.ts(this, runner, tech);
                if (err > 0)
                {
                    alm.SetFullError(err, beam.SectionIndex, beam.PartIndex, beam.RegionIndex, beam.Group, beam.Orientation);
                    return;
                }
                if (beam.Mirrored == 1)
                    simmetry = 1;
            }
            foreach (Opening opening in lstCtrQuota)
            {
                err = opening.Validate(this, runner, tech);
                if (err > 0)
                {
                    alm.SetFullError(err, opening.SectionIndex, opening.PartIndex, opening.RegionIndex, opening.Group, opening.Orientation);
                    return;
                }
                if (opening.Mirrored == 1)
                    simmetry = 1;
            }
            foreach (WorkPiece piece in lstvSemplici)
            {
                err = piece.CheckPlacement(this, runner, tech);
                if (err > 0)
                {
                    alm.SetFullError(err, piece.uh, piece.ui, piece.uj, piece.ug, piece.Face);
                    return;
                }
                if (piece.up == 1)
                    simmetry = 1;
            }
            foreach (LayoutElement element in lstvScoperto)
            {
                err = element.ValidateAndPlace(this, runner, tech);
                if (err > 0)
                {
                    alm.SetFullError(err, element.uh, element.ui, element.uj, element.ug, element.Face);
                    return;
                }
                if (element.up == 1)
                    simmetry = 1;
            }
            foreach (DrawingEntity entity in lstvScopertoStd)
            {
                err = entity.Validate(this, runner, tech);
                if (err > 0)
                {
                    alm.SetFullError(err, entity.storyIndex, entity.itemIndex, entity.groupRef, entity.revisionNo, entity.sectionIndex);
                    return;
                }
                if (entity.isMirrored == 1)
                    simmetry = 1;
            }
            // Sorting happens only after the cut-direction rules pass; on failure both lists keep
            // the record order.
            if (!chk_val_exsist())
                return;
            // Panel cuts and edge cuts are sorted by position with the same comparer and argument
            // false. The other three lists keep their record order.
            lstCtrQuota.Sort(new PlacedElement.PositionComparer(false));
            lstvCtrQuoteSemp.Sort(new PlacedElement.PositionComparer(false));
        }

        /// <summary>
        /// Calcola i codici di controllo delle macchine
        /// </summary>
        /// <param name="runner"></param>
        internal void ComputeChecksums(JobRunner runner)
        {
            // Clearing first makes any entry beyond the machine count read 0. For example, one
            // machine with value 6 gives [6, 0].
            Array.Clear(profiliRichiesti, 0, profiliRichiesti.Length);
            profiliRichiesti[0] = runner.GetMachines()[0].ConfiguredValue();
            for (short i = 1; i < runner.GetMachines().Count; i++)
            {
                // Each entry is the machine's value XORed with the previous entry, which chains
                // the values. Values 6 and 3 give [6, 6^3 = 5].
                profiliRichiesti[i] = runner.GetMachines()[i].ConfiguredValue() ^ profiliRichiesti[i - 1];
            }
        }

        internal CuttingJob Clone()
        {
            // Only scalar settings, paths, checksum values and rule codes are copied. The copy has
            // empty record, report and element lists, and none of the optimizer parameter strings.
            CuttingJob copia = new CuttingJob();
            copia.lunghMinShortestCut = lunghMinShortestCut;
            copia.getOptEsec = getOptEsec;
            copia.simmetry = simmetry;
            copia.extraMaxLung = extraMaxLung;
            copia.altroCS = altroCS;
            copia.lineNumber = lineNumber;
            copia.backStopNumber = backStopNumber;
            copia.pieceNumber = pieceNumber;
            copia.extraMinLung = extraMinLung;
            copia.IsEsisAltroPezCollX = IsEsisAltroPezCollX;
            copia.IsEsisAltroPezCollY = IsEsisAltroPezCollY;
            copia.finalStep = finalStep;
            copia.offsetX = offsetX;
            copia.offsetY = offsetY;
            copia.offsetZ = offsetZ;
            // Values are copied into the copy's own array, so later changes to either array do not
            // affect the other.
            Array.Copy(profiliRichiesti, copia.profiliRichiesti, profiliRichiesti.Length);
            copia.cxpReportFilePath = cxpReportFilePath;
            copia.cxpFilePath = cxpFilePath;
            copia.cxpReportDir = cxpReportDir;
            // A new list is filled, so the two jobs do not share rule codes.
            foreach (int codice in canMissProfList)
            {
                copia.canMissProfList.Add(codice);
            }
            copia.extraMinSecondaLung = extraMinSecondaLung;
            copia.callMode = callMode;
            copia.tipoOrdinamento = tipoOrdinamento;
            copia.StrTagl = StrTagl;
            return copia;
        }

        #region private

        /// <summary>
        /// Predicate for List.RemoveAll in RebuildLists; a code is disabled when it appears in the
        /// optimizer's disable list.
        /// </summary>
        private bool IsDisabled(int codice)
        {
            return ott.GetDisableList().Contains(codice);
        }

        private bool verificaChiave()
        {
            short button = 0;
            short defeatButton = 0;
            short defaultButton = 0;
            int answer = 0;
            string usaTraccia = string.Empty;
            int bitAbilitati = 0;
            // The key is checked only in board mode; editor mode always passes.
            if (GetCallType() == TipoChiamata.PLANCIA)
            {
                // A failed read raises error 140. The trace rule below applies only when both
                // button and defeatButton come back as 0.
                if (!cdo.ReadKey(ref button, ref defeatButton, ref defaultButton, ref answer))
                {
                    alm.SetError(140);
                    return false;
                }
                if (button == 0 && defeatButton == 0)
                {
                    // With addComment set to -1 the trace rule is skipped.
                    if (addComment == -1)
                        return true;
                    usaTraccia = ti.GetIniStringInSection("Ottimizzazione", "TracciaDaOttimizzazione", "TpaCxp.ini");
                    // With the setting "7", only addComment 0 passes.
                    if (usaTraccia.Equals("7"))
                    {
                        if (addComment == 0)
                            return true;
                    }
                    else
                    {
                        // Any other setting is parsed as an integer, which becomes 0 if it is not
                        // numeric, and tested with BitUtils.IsBitSetInt32 at position addComment.
                        // A failed test raises error 141.
                        int.TryParse(usaTraccia, out bitAbilitati);
                        if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(bitAbilitati, addComment))
                            return true;
                    }
                    alm.SetError(141);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Esegue l'ottimizzazione e ne memorizza il risultato
        /// </summary>
        /// <returns></returns>
        private int legensh()
        {
            // The previous result is dropped first, so a failed run leaves no old grid for
            // ProcessGrid.
            cxpOptRes = null;
            string sRotXY = LookupTable.bcq(2328);
            int fValore = 0;
            string leffim = (ti.GetDirTmp() + @"\TpaCxpOptimizeH.cxp").ToUpperInvariant();
            // A missing input file raises error 175 and returns -1 without calling the optimizer.
            if (!File.Exists(GetInputPath()))
            {
                alm.SetError(175);
                fValore = -1;
            }
            else
            {
                // The rotation text from the table, a working path in the temp directory and the
                // ten parameter strings from Configure are passed along. errMessage and cxpOptRes
                // are filled by reference.
                fValore = cdo.Optimize(GetInputPath(), sRotXY, leffim, settMachine, settML1, settML2, settMTF, settMO, settMP, settMR, settMQ, settMW, settMS, ref errMessage, ref cxpOptRes);
                if (fValore != 0)
                    alm.SetCustomError(errMessage);
            }
            return fValore;
        }

        /// <summary>
        /// Riporta sotto 1000 i codici delle righe dopo la prima riga di dati
        /// </summary>
        /// <param name="dat"></param>
        private void correggiCodici(object[,] dat)
        {
            int inizio = -1;
            int codice = 0;
            // The bound includes GetUpperBound(0), so the last row of the grid is both searched
            // and corrected.
            for (int i = 0; i <= dat.GetUpperBound(0); i++)
            {
                // The search stops at the first row whose column 0 is below 2500, which marks
                // where the data rows start. With no such row nothing is changed.
                if (Convert.ToInt32(dat[i, 0]) < 2500)
                {
                    inizio = i;
                    break;
                }
            }
            if (inizio == -1)
                return;
            for (int i = inizio; i <= dat.GetUpperBound(0); i++)
            {
                codice = Convert.ToInt32(dat[i, 1]);
                // Every row from there on has 1000 taken off its column 1 when the value is above
                // 1000. For example, 1081 becomes 81, while 1000 stays as it is.
                if (codice > 1000)
                    dat[i, 1] = codice - 1000;
            }
        }

        /// <param name="myArray"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        private void ins_list(object[,] myArray, int index, int count)
        {
            short tmpInt = 0;
            // Only the second 2508 row counts. Its column 6 gives the sort order (0 if the cell is
            // not a short), column 7 gives the rule-code text and column 8 gives the shortest cut
            // length.
            if (count == 2)
            {
                short.TryParse(myArray[index, 6].ToString(), out tmpInt);
                tipoOrdinamento = (tlo.Optimize.TipoOrdinamento)tmpInt;
                scaricoTeoricoDaParml2(myArray[index, 7].ToString());
                short.TryParse(myArray[index, 8].ToString(), out tmpInt);
                lunghMinShortestCut = tmpInt;
            }
        }

        /// <param name="myArray"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        private void ins_passoFinale(object[,] myArray, int index, int count)
        {
            // Only the first 2507 row counts. short.TryParse leaves finalStep at 0 when column 5
            // is not a short.
            if (count == 1)
                short.TryParse(myArray[index, 5].ToString(), out finalStep);
        }

        /// <param name="rec"></param>
        private void ins_xlist(ProfileRecord rec)
        {   
            extraMinLung = rec.Amount;
            extraMaxLung = rec.Rate;
            extraMinSecondaLung = rec.Gain;
            // TypeCode 1 marks front only, 2 back only and 3 both; any other value clears both
            // flags.
            IsEsisAltroPezCollX = rec.TypeCode == 1 || rec.TypeCode == 3;
            IsEsisAltroPezCollY = rec.TypeCode == 2 || rec.TypeCode == 3;
            // Each offset is the sum of two record fields.
            offsetX = rec.Weight + rec.Bias;
            offsetY = rec.Ratio + rec.Drift;
            offsetZ = rec.Offset + rec.Decay;         
        }

        /// <param name="allRequests"></param>
        private void scaricoTeoricoDaParml2(string allRequests)
        {
            int a = 0;
            canMissProfList.Clear();
            allRequests = allRequests.Trim();
            if (allRequests.Length>0)
            {
                // The text is split on '%'. Empty pieces are skipped, and int.Parse throws on a
                // piece that is not numeric.
                string[] ixer = allRequests.Split('%');
                for (int iski = 0; iski < ixer.Length; iski++)
                {
                if (ixer[iski].Length>0)
                {
		            a = int.Parse(ixer[iski]);
		            // Index 0 maps to 81, 1 to 89, 2 to 95 and 3 to 50; other numbers are ignored.
		            // For example, "1%3" gives [89, 50], and "0%0" adds 81 twice.
		            switch(a)
		            {
			            case 0:
                            canMissProfList.Add(81);
                            break;
			            case 1:
                            canMissProfList.Add(89);
				            break;
			            case 2:
                            canMissProfList.Add(95);
				            break;
			            case 3:
                            canMissProfList.Add(50);
				            break;
		            }
                }
                }
            }
            // If nothing was recognized, such as empty text or only "7", all four codes are used.
            if (canMissProfList.Count == 0)
            {
                canMissProfList.Add(81);
                canMissProfList.Add(89);
                canMissProfList.Add(95);
                canMissProfList.Add(50);
            }

        }

        /// <param name="rec"></param>
        private void ins_dprof(ProfileRecord rec)
        {
            FaceGeometry dprof = new FaceGeometry(rec);
            // Reports are keyed by their Group value. SortedList.Add throws ArgumentException if
            // the key is already present.
            fList.Add(dprof.Group(), dprof);
        }

        private bool chk_val_exsist()
        {
            StrTagl = 0;
            WorkPiece ci = null;
            // More than one side-6 or more than one side-4 square cut raises error 173. Having one
            // of each also requires at least one side-3 cut.
            List<WorkPiece> li6 = lstvSemplici.FindAll(n => n.ut == (int)CodiciM3.TAGLIO_SQUADR_LATO6);
            if (li6.Count>1)
            {
                alm.SetError(173);
                return false;
            }
            List<WorkPiece> li4 = lstvSemplici.FindAll(n => n.ut == (int)CodiciM3.TAGLIO_SQUADR_LATO4);
            if (li4.Count>1)
            {
                alm.SetError(173);
                return false;
            }
            if (li6.Count == 1 && li4.Count == 1)
            {
                if (lstvSemplici.FindAll(n => n.ut == (int)CodiciM3.TAGLIO_SQUADR_LATO3).Count == 0)
                {
                    alm.SetError(173);
                    return false;
                }
            }
            // The first piece with code 200 or 201 sets the shared cut direction. With none, the
            // check passes at once.
            foreach(WorkPiece qs in lstvSemplici)
            {
                if (qs.ut == (int)CodiciM3.TAGLIO_CRESC || qs.ut == (int)CodiciM3.TAGLIO_DECRESC)
                {
                    ci = qs;
                    StrTagl = qs.ut;
                    break;
                }
            }
            if (StrTagl == 0)
            {
                return true;
            }
            //se c'è tagli cresc/decresc;
            if (HasFront())
            {
                alm.SetFullError(153, ci.uh, ci.ui, ci.uj, ci.ug, ci.Face);
                return false;
            }
            if (lstvCtrQuoteSemp.Count > 0)
            {
                alm.SetFullError(171, 0, 0, 0, lstvCtrQuoteSemp[0].Group, lstvCtrQuoteSemp[0].Orientation);
                return false;
            }
            if (lstCtrQuota.Count > 0)
            {
                alm.SetFullError(171, 0, 0, 0, lstCtrQuota[0].Group, lstCtrQuota[0].Orientation);
                return false;
            }
            if (lstvScoperto.Count > 0)
            {
                alm.SetFullError(171, 0, 0, 0, lstvScoperto[0].ug, lstvScoperto[0].Face);
                return false;
            }
            // Every piece must carry the same code as the first direction piece. For example,
            // codes 200 and 200 pass, while 200 and 201, or 200 with a square cut, raise error
            // 172.
            foreach(WorkPiece chk in lstvSemplici)
            {
                if(chk.ut != StrTagl)
                {
                    alm.SetFullError(172, 0, 0, 0, chk.ug, chk.Face);
                    return false;
                }
            }
            return true;
        }

        #endregion
        #endregion
    }


}
