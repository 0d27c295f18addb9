using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

using System.Collections.Concurrent;
using RalneVo.ClsShape.CadShapeDef;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// <summary>
    /// Working state for one nesting group: settings, the GA population, the NFP cache, failed
    /// pairings and the best layout found.
    /// </summary>
    partial class SingleGroup
    {
        // struct e class a disposizione di tutti i processi, per tutti gli scope

        internal int _group;
        internal GROUP_CONFIG config;

        internal int numProcessor;

        // esegue operazioni giusto per alleviare la memoria che potrebbe creare instablitiazioni del processo
        internal bool m_StepByStep;

        // opzione avanzata
        internal bool plusNesting;

        // Bin grain
        internal bool b_binAllRct;
        internal bool b_binAllRctSimple;        // settaggio fisso
        internal Int16 m_binGrain0;             // granularizzazione in base al numero di punti del profilo di 1° livello
        internal Int16 m_binGrainX;             // divisioni in X dell'intero profilo
        internal Int16 m_binGrainY;             // divisioni in Y dell'intero profilo

        // Part grain
        internal Int16 m_partGrain0;            // granularizzazione in base al numero di punti del profilo di 1° livello
        internal Int16 m_partGrainX;            // divisioni in X dell'intero profilo
        internal Int16 m_partGrainY;            // divisioni in Y dell'intero profilo

        internal bool _singleSheet;

        internal bool _singlePart;              // i pezzi sono dello stesso tipo... ogni evenutale settaggio specifico per DrillNest
        internal bool _allPartKnow;             // tutti i pezzi O qualsiasio nuovo pezzo di cui farei l'NFP è già stato dato in input TuttoO qualsisi pezzo passato deve avere l'area presente in una RATIO tra i 2 valori di OFFSET[]. Tutti sono dati all'inizio (Gruppo 0)... generalmente se il pezzo è SINGLE
        internal double areaMinPart;            // area del pezzo più piccolo di cui verrà aggiunto l'NFP
        internal double m_areaMiddle;           // Dimensione significativa e di paragone per alcuni processi di analisi delle posizioni

        internal bool _partsGrid;               // Automatico: se i gruppi sono senza intersezione: i rettangoli avvolgenti	LINEAR o ALL_MOVE_SORT
        internal bool _partsLinear;             // Automatico: sono tutti in linea orizzontale o verticale	LINEAR
        internal bool _partsCluster;            // Automatico: gruppi di parti											NO_LINEAR o ALL_MOVE_SORT
        internal bool _partsRotateAny;          // Automatico: è consentita qualsiasi rotazione
        internal bool _partsRotate90;           // Automatico: limitato a 90
        internal bool _islePart;                // almeno un pezzo avente delle isole        
        internal int _partsPoints;

        internal bool _stopRetry;		        // Se TRUE il processo può essere lanciato un unica volta

        // Migliori ADAM
        internal int[] adamGA;					// contiene la lista dei primi ADAMnn, nel rispetto che il primo è il migliore.
                                                // adamGA è una sorta di indice di quanto contenuto in best[]
        
        // memorizzazione generazioni
        internal LookData gaLook;					// raccolta dei pezzi processati:
                                                // (6°=Null) == il pezzo processato da un placement randomico
                                                // (7°=Null) == il pezzo processato da un placement piazzato dal processo
        internal ListaPopulation GA;       // raccolta della popolazione : genera i pezzi
        internal List<ONE_KEY>[] GA_nfpPairs;   // se != null sono già stati calcolati gli NFP
        internal Boolean[] GA_thNFP;			// true = siamo in elaborazione di questo thread
        internal LookData[] GA_nfpLook;			// raccolta delle wait: elemento == elaborato dal thread

        // lo cache NFP ---- dopo analisi Rects e creazione di GA[0].nfpPairs[] su INNERFIT analuzza lo NFPCACHE [nfpCache]
        internal LookData cacheLook;        // raccolta dei pezzi in elaborazione; [nfpcache] può essere usato in scrittura
        internal List<ONE_NFPCACHE> nfpCache;    // elemento lista delle coppie (A-B, Angle) di cui ho già calcolato l'NFP
        internal bool bCacheStore;              // PROCESSO IN SCRITTURA

        // lo cache NFP FALLITI 
        internal LookData gaFailedLook;     // raccolta degli NFP falliti
        internal List<ONE_KEY> GA_nfpFailed;     // se != null sono già stati calcolati gli NFP

        // MIGLIORE
        internal List<ListaPlacement> best;
        /// <summary>
        /// A fitness of 0 means no best is stored; StoreBestSolution relies on this.
        /// </summary>
        internal ONE_FITTNES best_fittnes;	    // valore del best_fittnes.fittnes(int * 1000)
        internal double best_time;
        internal Int16 best_selection;
        internal Int16 best_confirme;

        // SALVATAGGIO MIGLIORE
        internal List<ListaPlacement> best_save;
        internal ONE_FITTNES best_fittnes_save;	    // valore del best_fittnes.fittnes(int * 1000)
        internal double best_time_save;

        #region SingleGroup
        /// <summary>
        /// Starts with one processor, step-by-step mode and whole-rectangle bin grain; the three
        /// lock objects each get 100 slots.
        /// </summary>
        internal SingleGroup(int _nGroup)
        {
            numProcessor = 1;
            m_StepByStep = true;

            b_binAllRct = true;
            b_binAllRctSimple = true;

            gaLook = new LookData(100);
            cacheLook = new LookData(100);
            gaFailedLook = new LookData(100);

            _group = _nGroup;

            config.Initialize();

            best_fittnes = default(ONE_FITTNES);
            best_fittnes_save = default(ONE_FITTNES);
        }
        /// <summary>
        /// Distruttore
        /// Libera la memoria dell'oggetto NFPCache
        /// </summary>
        ~SingleGroup()
        {
            adamGA = null;

            GA = null;                       
            GA_thNFP = null;
            gaLook = new LookData(100);

            ClearNfpCache();
        }
        // memorizzazione generazioni
        internal void UnLockAll()
        {
            if (gaLook != null)
                gaLook.UnLock(Lock_state.LOCK_RW);
            if (cacheLook != null)
                cacheLook.UnLock(Lock_state.LOCK_RW);
            if (gaFailedLook != null)
                gaFailedLook.UnLock(Lock_state.LOCK_RW);

            // GA_nfpLook must be allocated before this is called, since its length is read without
            // a null check.
            for (int i = 0; i < GA_nfpLook.GetLength(0); i++)
                GA_nfpLook[i].UnLock(Lock_state.LOCK_RW);
        }
        /// <summary>
        /// A key counts as failed only when an equal key is already in GA_nfpFailed; a null or
        /// empty list means none failed.
        /// </summary>
        internal Boolean IsKeyFailed(ONE_KEY key)
        {
            if (GA_nfpFailed == null || GA_nfpFailed.Count == 0)
                return false;

            if (GA_nfpFailed.FindIndex((x => x == key)) < 0)
                return false;

            return true;
        }
        /// <summary>
        /// True when any key in the list has failed; an empty or null list gives false.
        /// </summary>
        internal Boolean IsKeyFailed(ref List<ONE_KEY> lkwey)
        {
            if (GA_nfpFailed == null || GA_nfpFailed.Count == 0)
                return false;
            if (lkwey == null || lkwey.Count == 0)
                return false;

            foreach (ONE_KEY key in lkwey)
                if (GA_nfpFailed.FindIndex((x => x == key)) >= 0)
                    return true;

            return false;
        }
        /// <summary>
        /// Pulisce la cache degli NFP di questo GRUPPO. 
        /// Si usa per eliminare la memoria quando occorre fare NFP di pezzi diversi (3 GRUPPI: OUTER, IREGULAR, INNERFIT)
        /// Pulisce in memoria e elimina i file temporanei degli NFP
        /// Il GRUPPO rimane configurato come prima
        /// </summary>
        internal void ClearNfpCache()
        {
            if (nfpCache != null && nfpCache.Count > 0)
            {
                nfpCache.RemoveAll(x => x == null);
                for (int i = 0; i < nfpCache.Count; i++)
                {
                    // libero la memoria dall'eventuale allocazione su FILE
                    nfpCache[i].RemoveNfpFile();
                    nfpCache[i].RemoveNfpPoints();
                }
                nfpCache.Clear();
            }
            nfpCache = null;
            // Fresh lock objects replace the old ones, so locks held on the old cache do not carry
            // over.
            cacheLook = new LookData(100);
            bCacheStore = false;

            // Failed pairings are cleared along with the cache, because they belong to the same
            // set of pieces.
            if (GA_nfpFailed != null && GA_nfpFailed.Count > 0)
            {
                GA_nfpFailed.Clear();
            }
            GA_nfpFailed = null;
            gaFailedLook = new LookData(100);
        }
        #endregion SingleGroup

        #region METHODS

        internal bool IsSolution
        {
            get { return (best != null && best.Count > 0); }
        }
        /// <summary>
        /// bSave copies the current best into the save slots and bRecover restores it; bSave wins
        /// when both are set. Returns whether a best solution now exists.
        /// </summary>
        internal bool WriteSolution(bool bSave, bool bRecover)
        {
            int i = 0;
            if (bSave)
            {
                best_fittnes_save.Initialize(best_fittnes);
                best_time_save = best_time;

                best_save = new List<ListaPlacement>();
                if (best != null && best.Count > 0)
                {
                    for (i = 0; i < best.Count; i++)
                        best_save.Add(new ListaPlacement(best[i], 0));
                }
            }
            else if (bRecover)
            {
                // Recovering always clears the current best first, so an empty save leaves no
                // solution.
                ClearSolution();
                if (best_save != null && best_save.Count > 0)
                {
                    best_fittnes.Initialize(best_fittnes_save);
                    best_time = best_time_save;
                    best = new List<ListaPlacement>();
                    for (i = 0; i < best_save.Count; i++)
                        best.Add(new ListaPlacement(best_save[i], 0));
                }
            }

            return (best != null && best.Count > 0);
        }
        /// <summary>
        /// Save slots are kept unless bClear_save is set, so a saved solution outlives a normal
        /// clear.
        /// </summary>
        internal void ClearSolution(bool bClear_save = false)
        {
            if (best != null)
            {
                best.Clear();
                best = null;
            }
            best_fittnes.Initialize();
            best_time = 0;
            best_selection = 0; best_confirme = 0;

            if (!bClear_save)
                return;

            if (best_save != null)
            {
                best_save.Clear();
                best_save = null;
            }
            best_fittnes_save.Initialize();
            best_time_save = 0;
        }
        /// <summary>
        /// Picks the best individual of GA, or only GA[nIdx] when nIdx &gt;= 0, and replaces best
        /// when it beats the stored best. With bTest it only reports whether it would win and
        /// changes nothing.
        /// </summary>
        internal bool StoreBestSolution(ref ProjectData _mainData, int nIdx = -1, bool bTest = false)
        {
            if (nIdx >= 0)
            {
                // A requested index that is out of range or has zero fitness cannot become best.
                if (nIdx >= GA.Count || GA[nIdx].popFittnes.fittnes == 0)
                    return false;
            }

            int idx_best = -1, i = 0, nCompare = 0;
            Int16 isConfirme = 0;
            bool bEquals = false;
            if (nIdx < 0)
            {
                for (i = 0; i < GA.Count; i++)
                {
                    // direction and corner are copied into popFittnes before any comparison,
                    // because CompareFittnes reads them from the fitness record.
                    GA[i].popFittnes.direction = GA[i].direction;
                    GA[i].popFittnes.corner = GA[i].corner;
                    if (_mainData.IsTrace)
                        Trace.WriteLine("....GA[" + i.ToString() + "].popFittnes=" + GA[i].popFittnes.ToString());

                    // Only positive fitness counts, so individuals whose fitness was negated after
                    // an earlier promotion are skipped.
                    if (GA[i].popFittnes.fittnes > 0)
                    {
                        if (idx_best < 0)
                            idx_best = i;
                        else
                        {
                            GA[idx_best].popFittnes.direction = GA[idx_best].direction;
                            GA[idx_best].popFittnes.corner = GA[idx_best].corner;
                            nCompare = CompareFittnes(ref _mainData, GA[idx_best].popFittnes, GA[i].popFittnes, ref bEquals);
                            if (nCompare == 1)
                                idx_best = i;

                            // isConfirme counts ties inside this generation and is reset when a
                            // strictly better individual shows up.
                            if (bEquals)
                                isConfirme++;
                            else if (nCompare == 1)
                                isConfirme = (Int16)0;
                        }
                    }
                }
            }
            else
            {
                // uico elemento: nIdx
                idx_best = nIdx;
                GA[idx_best].popFittnes.direction = GA[idx_best].direction;
                GA[idx_best].popFittnes.corner = GA[idx_best].corner;
            }

            if (idx_best < 0)
                return false;

            Int16 isConf = best_confirme;
            // A stored best exists only with both a non-empty placement list and positive fitness;
            // otherwise the candidate wins by default.
            if (best != null && best.Count > 0 && best_fittnes.fittnes > 0)
            {
                nCompare = CompareFittnes(ref _mainData, best_fittnes, GA[idx_best].popFittnes, ref bEquals);
                // The candidate must strictly beat the stored best (result 1); ties and losses
                // drop it.
                if (nCompare != 1)
                    idx_best = -1;

                if (bEquals)
                    isConf += isConfirme;
                else if (nCompare == 1)
                    isConf = (Int16)0;

                // Resetting best_fittnes to zero marks that a replacement follows; the check below
                // relies on fittnes == 0.
                if (idx_best >= 0 && !bTest)
                    best_fittnes.Initialize();
            }
            else if (!bTest)
            {
                best_fittnes.Initialize();
                isConf += isConfirme;
            }

            if (bTest)
                return (idx_best >= 0);

            best_confirme = isConf;
            if (best_fittnes.fittnes == 0 && idx_best >= 0)
            {
                // il più avanzato è le individuo idx_best
                best_selection++;
                best_fittnes.Initialize(GA[idx_best].popFittnes);
                // Fitness is negated once promoted so the same individual is not chosen again
                // while it stays in GA.
                GA[idx_best].popFittnes.fittnes *= -1;
                best = new List<ListaPlacement>();
                // Placements are copied, so best does not depend on later changes to the
                // population.
                for (i = 0; i < GA[idx_best].allplacements.Count; i++)
                    best.Add(new ListaPlacement(GA[idx_best].allplacements[i], 0));

                if (_mainData.IsTrace)
                    Trace.WriteLine("CHANGE BEST : GA.IDX=" + idx_best.ToString() + ": best_confirme=" + best_confirme.ToString() + " BEST.popFittnes:" + GA[idx_best].popFittnes.ToString());

                return true;
            }

            return false;
        }
        //  OUT : -1 .....EGUALI ( Origine == Direzione ) && ( Scrupi diff <= máxScrap ) && !dimensioneBIN.equals
        //  OUT :  0 .....pre PEGGIORE
        //  OUT :  1 .....pre MIGLIORE
        internal int CompareFittnes(ref ProjectData _mainData, ONE_FITTNES of_pre, ONE_FITTNES of_act, ref bool of_egual)
        {
            of_egual = false;

            double maxScrap = _mainData.m_maxScrapPerc;
            double quote = _mainData.config.eps_quote * 100;
            // The equality tolerance is 98% of the mean minimal area of the two layouts, but never
            // below the square of eps_quote*100; e.g. areas 1000 and 1200 give 1078, while
            // eps_quote 0.01 gives a floor of 1.
            double _equals = (of_pre.areaMinimal + of_act.areaMinimal) / 2; _equals = Math.Max(_equals * 0.98, quote * quote);

            // Returns 1 when of_act beats of_pre, 0 when it does not, and -1 when the two count as
            // equal; of_egual can be set even when the result is not -1.
            int n = 0; double f = 0;
            // >= +1  ---------------  < 0   -1
            if (of_act.empty_bin != of_pre.empty_bin)
            {
                if (of_act.empty_bin < of_pre.empty_bin)
                    n = 1;
            }
            else if (of_act.items_bin == 0 && of_pre.items_bin == 0)
                return 0;
            else if (of_act.items_bin != of_pre.items_bin)
            {
                if (of_act.items_bin < of_pre.items_bin)
                    n = 1;
            }
            else
            {
                // With identical parts, more placed items decides first; on a single sheet a
                // differing direction is settled in favour of the project direction.
                if (_singlePart)
                {
                    if (of_act.items_placed != of_pre.items_placed)
                    {
                        if (of_act.items_placed > of_pre.items_placed)
                            n = 1;
                        goto END;
                    }
                    if (of_act.items_bin == 1 && of_act.direction != of_pre.direction)
                    {
                        n = (of_act.direction == _mainData.config.direction ? 1 : 0);
                        goto END;
                    }
                }

                // The names are crossed: itotPre holds the current layout's area and itotAct the
                // previous one's, so a larger itotPre means of_act placed more.
                double itotPre = of_act.areaNetPlacement;
                double itotAct = of_pre.areaNetPlacement;
                // When the last sheet is kept separate its area is added, so both totals cover the
                // same set of sheets.
                if (of_act.last_isSeparate)
                    itotPre += of_act.areaNetPlacement_last;
                if (of_pre.last_isSeparate)
                    itotAct += of_pre.areaNetPlacement_last;

                // se la differenza dei due PESI sotto x quote % trascurali..... confrontali con altri parametri
                if (Math.Abs(itotPre - itotAct) > _equals)
                {
                    n = (itotPre > itotAct ? 1 : 0);
                }
                // pezzi NON intersecano il BIN
                else if (of_act.endOfRequired != of_pre.endOfRequired)
                    n = (of_act.endOfRequired ? 1 : 0);
                else
                {                    
                    // A last-sheet rectangle counts only when both sides exceed quote; tiny or
                    // empty extents fall through to the scrap and area tests.
                    bool lastXY_module1 = ((of_act.rctPlaced_last.X > quote) && (of_act.rctPlaced_last.Y > quote));
                    bool lastXY_module2 = ((of_pre.rctPlaced_last.X > quote) && (of_pre.rctPlaced_last.Y > quote));
                    itotPre = of_act.areaNetPlacement_last;
                    itotAct = of_pre.areaNetPlacement_last;
                    double itotAct1 = (of_pre.rctPlaced_last.X * of_pre.rctPlaced_last.Y);
                    double itotPre1 = (of_act.rctPlaced_last.X * of_act.rctPlaced_last.Y);
                    // If one last-sheet rectangle fits inside the other on both axes, the smaller
                    // one wins outright.
                    if (lastXY_module1 && lastXY_module2)
                    {
                        if (of_pre.rctPlaced_last.X <= of_act.rctPlaced_last.X && of_pre.rctPlaced_last.Y <= of_act.rctPlaced_last.Y)
                        {
                            n = 0;
                            goto END;
                        }
                        else if (of_act.rctPlaced_last.X <= of_pre.rctPlaced_last.X && of_act.rctPlaced_last.Y <= of_pre.rctPlaced_last.Y)
                        {
                            n = 1;
                            goto END;
                        }
                    }
                    // For identical parts that finish the required run over several sheets, the
                    // layout with less area on the last sheet wins.
                    if (_singlePart && of_act.endOfRequired && of_act.items_bin > 1 && (Math.Abs(of_act.areaNetPlacement_last - (of_pre.areaNetPlacement_last)) > _equals))
                        n = (of_act.areaNetPlacement_last > (of_pre.areaNetPlacement_last) ? 0 : 1);
                    else
                    {                        
                        // Scrap decides only when the gap exceeds m_maxScrapPerc; f keeps that gap
                        // for the later half-tolerance equality test.
                        if ((f = Math.Abs(of_act.scrupInPerc - of_pre.scrupInPerc)) > maxScrap)
                        {
                            n = (of_pre.scrupInPerc > of_act.scrupInPerc ? 1 : 0);
                        }
                        else
                        {
                            if (of_act.direction == of_pre.direction)
                            {
                                if (lastXY_module1 && lastXY_module2)
                                {
                                    // Last-sheet rectangles count as equal only when both areas
                                    // are at least _equals and differ by no more than _equals;
                                    // equality is returned only if scrap also differs by at most
                                    // half of maxScrap.
                                    if (!(itotAct1 < _equals || itotPre1 < _equals || Math.Abs(itotAct1 - itotPre1) > _equals))
                                    {
                                        of_egual = true;
                                        if (f <= (maxScrap / 2))
                                        {
                                            n = -1;
                                            goto END;
                                        }
                                    }
                                    // Direction 0 compares the last sheet along X and any other
                                    // direction along Y; the shorter extent wins.
                                    if (of_act.direction == (byte)0)
                                        n = (of_pre.rctPlaced_last.X <= of_act.rctPlaced_last.X ? 0 : 1);
                                    else
                                        n = (of_pre.rctPlaced_last.Y <= of_act.rctPlaced_last.Y ? 0 : 1);
                                }
                                // Devo fare la graduazione dei SCORRIMENTI
                                else if (itotPre > _equals && itotAct > _equals && Math.Abs(itotAct - itotPre) > _equals)
                                    n = (itotAct > itotPre ? 1 : 0);
                                else
                                {
                                    of_egual = true;
                                    if (of_act.direction == of_pre.direction)
                                    {
                                        if (f <= (maxScrap / 2))
                                            n = -1;
                                        else
                                            n = (of_act.scrupInPerc < of_pre.scrupInPerc ? 1 : 0);
                                    }
                                    else
                                        n = (of_act.direction == _mainData.config.direction) ? 1 : 0;
                                }
                            }
                            else
                                n = (_mainData.config.direction == 0) ? (of_pre.rctPlaced_last.X <= of_act.rctPlaced_last.X ? 0 : 1) : (of_pre.rctPlaced_last.Y <= of_act.rctPlaced_last.Y ? 0 : 1);
                        }
                    }
                }
            }
            END:

            return n;
        }
        #endregion METHODS

        /// <summary>
        /// Short label for tracing: group number, active flags and middle area with five decimals.
        /// </summary>
        public override string ToString()
        {
            String szGroup = "GP " + _group.ToString() + ": ";
            if (_singleSheet)
                szGroup += "SINGLE SHEET ";
            if (_singlePart)
                szGroup += "SINGLE PART ";
            if (_stopRetry)
                szGroup += "STOP RETRY ";

            szGroup += "AREA M : " + m_areaMiddle.ToString("0.00000") + " ";

            return szGroup;
        }
    }
    /// <summary>
    /// Project-wide nesting settings, the input bins and parts, the per-group state and the overall
    /// best.
    /// </summary>
    partial class ProjectData
    {
        internal string m_stDirTemp;            // DIRECTORY DOVE SONO I FILE function.txt E herustic.txt
        internal bool _enTrace;
        internal int mask_ThreadAffinity;           // Mask Int32 della affinity

        internal int m_TimeCompute;                 // Tempo di calcolo totale (in sec.)
        internal double qAnyAngle;                  // gradi dell'angolo se 0 : (0,90,180,270)
        internal Int16 numStepAng;                  // Numero passi x 180° (<= 12 giradi == 15)
        internal Boolean m_canRetry;                // Cottrollo se poter lanciare più nesting
        internal Boolean m_retryBest;               // l'utente desidera testare ruotazioni personalizzate
        internal bool m_StepByStep;                 // esegue operazioni giusto per alleviare la memoria che potrebbe creare instablitiazioni del processo
        internal bool m_NestingPlus;
        internal bool m_shapeHole;                  // PARTE BETA : se true cerca di fittare parti dentro buchi di altri pezzi
        internal bool m_shapeHoleMulti;             // PARTE BETA : se TRUE lo shapeHole avviene anche per + di un livello di scambio
        internal bool m_shapeHoleBefore;            // PARTE BETA : se TRUE lo shape hole analizza d'uficio i pezzi precedentemente piazzati
        internal bool m_overrunSheet;               // se true ogni primo pezzo piazzato esce fuori dal bodo del foglio
        internal bool m_overrunPolygon;             // l'ouput del POLYGON è: True = punto di riferimento ORIGIN, False = punto di riferimento MIN
        internal double m_overrunBorder;         // profondità della border. Se == 0 non c'è margine di ricerca
        internal bool m_automaticPairs;             // Analisi per PAIRS(VERTICAL,HORIZONTAL)
        internal double m_clusterAbsolute;          // Valore assoluto da CLUSTER
        internal double m_clusterUsedPerc;          // Valore % da CLUSTER
        internal bool m_automaticGrid;              // Configurazione automatica dei parametri di DIRECTION, XSTEP e YSTEP
        internal bool m_placeSmallInner;            // abilita : se scarto i piccoli pezzi li inserisco nei buchi dei pezzi + grandi
        internal bool m_extraFiller;        // riempie gli spazi nei buchi (Se scartOria != NULL) con poligoni generati casualmente mono o bi rotazione per fare il paragone
        internal double m_maxScrapPerc;             // PERCENTUALE SCARTI QUALITATIVO PER PARAGONARE SOLUZIONI SIMILI
        internal double m_minSheetUsedPerc;         // se % utilizzo del foglio è maggiore... (ev non vengono runnati i processi correl e e pre, pezz 1mo gruppo)
        internal bool m_exploreConcave;      // se true analizza i concavi dei pezzi per piazzare altri pezzi all'interno
        internal double m_concaveDimension;  // lato minimo del concavo (sotto questo non sono entrabili)

        internal ST_CONFIG config;              // definisce le caratteristiche fisse del progetto: quali step si attivano durante la fase di nesting

        internal ListaParts m_bin;              // lista dei BIN : ogni BIN possiede isole
        internal ListaParts m_parts;            // lista dei Parts (incremental:  parts.Length = 1 bin-polygono + n di parts-isole... ogni isola deve referenziare il POLYGON a cui appartiene)
        internal List<Polygon> m_binPolygon;    // BYTE-ARRAY dei POLYGON con le chiavi dichiarate
        internal List<Polygon> m_partsPolygon;  // BYTE-ARRAY dei POLYGON dei pezzi con le chiavi dichiarate
        internal List<SingleGroup> m_allGroup;   // informazioni specifiche per ognuno dei gruppi

        internal double TimePreCompute;
        // MIGLIORE
        internal List<ListaPlacement> best;
        internal ONE_FITTNES best_fittnes;	                // valore del best_fittnes.fittnes(int * 1000)
        internal double best_time;

        internal bool IsTrace { get { return _enTrace; } set { _enTrace = value; } }

        /// <summary>
        /// Some defaults set here are then overwritten by Initialize; for example
        /// m_minSheetUsedPerc ends at 75, m_clusterUsedPerc at 75 and m_overrunSheet at false.
        /// </summary>
        internal ProjectData()
        {
            m_stDirTemp = string.Empty;         // DIRECTORY DOVE SONO I FILE function.txt E herustic.txt

            m_TimeCompute = 30;                 // Tempo di calcolo totale (in sec.)
            qAnyAngle = 10d;
            numStepAng = 4;
            m_StepByStep = true;
            m_shapeHole = true;                 // funzione BETA
            m_shapeHoleMulti = true;            // funzione BETA
            m_shapeHoleBefore = true;           // BETA RETRY AFTER FAILED
            m_overrunSheet = true;              // se true ogni primo pezzo piazzato esce fuori dal bodo del foglio
            m_overrunBorder = 0.1d;          // profondità della border. Se == 0 non c'è margine di ricerca
            m_clusterAbsolute = 95d;          // Valore assoluto da CLUSTER
            m_clusterUsedPerc = 50d;            // Valore % da CLUSTER
            m_maxScrapPerc = 2.5d;              // qualificatore per differenziare le reali dimensioni del pezzo da quella minima

            m_minSheetUsedPerc = 85d;
            m_exploreConcave = true;            // se true analizza i concavi dei pezzi per piazzare altri pezzi all'interno
            m_concaveDimension = 1d;            // lato minimo del concavo (sotto questo non sono entrabili)

            // costruttori di default
            this.Initialize();
        }
        // default destructor : set for first and main single instance
        ~ProjectData()
        {
            this.ClearProject();

            m_parts = null;
            m_bin = null;
            m_partsPolygon = null;
            m_binPolygon = null;
        }
        #region INITIALIZE
        /// <summary>
        /// Resets settings to their defaults and allocates empty part, bin and group lists; polygon
        /// lists stay null.
        /// </summary>
        internal void Initialize()
        {
            config = new ST_CONFIG();
            config.Initialize(true);

            _enTrace = false;
            m_canRetry = false;
            m_retryBest = false;
            m_NestingPlus = false;

            m_shapeHole = true;                 // funzione BETA
            m_shapeHoleMulti = true;            // funzione BETA
            m_shapeHoleBefore = true;           // BETA RETRY AFTER FAILED
            m_overrunPolygon = false;           // l'output del POLYGON è: True = punto di riferimento ORIGIN, False = punto di riferimento MIN
            m_overrunSheet = false;             // se true ogni primo pezzo piazzato esce fuori dal bodo del foglio
            m_overrunBorder = 0.1d;             // profondità della border. Se == 0 non c'è margine di ricerca

            m_automaticPairs = false;           // Analisi per PAIRS(VERTICAL,HORIZONTAL)
            m_clusterUsedPerc = 75d;            // Valore % da CLUSTER
            m_placeSmallInner = false;          // abilita : se scarto i piccoli pezzi li inserisco nei buchi dei pezzi + grandi
            m_extraFiller = false;              // riempie gli spazi nei buchi (Se scartOria != NULL) con poligoni generati casualmente mono o bi rotazione per fare il paragone
            m_automaticGrid = false;
            m_maxScrapPerc = 2.5d;              // qualificatore per differenziare le reali dimensioni del pezzo da quella minima
            m_minSheetUsedPerc = 75d;
            m_exploreConcave = true;            // se true analizza i concavi dei pezzi per piazzare altri pezzi all'interno
            m_concaveDimension = 1d;            // lato minimo del concavo (sotto questo non sono entrabili)
            m_StepByStep = true;
            m_stDirTemp = string.Empty;         // DIRECTORY DOVE SONO I FILE function.txt E herustic.txt

            m_parts = new ListaParts(1);
            m_bin = new ListaParts(1);
            m_binPolygon = null;
            m_partsPolygon = null;
            m_allGroup = new List<SingleGroup>();

            best_fittnes = default(ONE_FITTNES);
        }
        #endregion INITIALIZE

        #region CLEAR PROJECT
        /// <summary>
        /// Each group's NFP cache is released before the group list is emptied, so temporary files
        /// are removed. Settings are reset only when bInitSettings is true.
        /// </summary>
        internal void ClearProject(bool bInitSettings = true)
        {
            if (m_parts != null)
                m_parts.Clear();
            if (m_bin != null)
                m_bin.Clear();
            if (m_partsPolygon != null)
                m_partsPolygon.Clear();
            if (m_binPolygon != null)
                m_binPolygon.Clear();
            if (m_allGroup != null)
            {
                for (int i = 0; i < m_allGroup.Count; i++)
                    m_allGroup[i].ClearNfpCache();
                m_allGroup.Clear();
            }

            if (bInitSettings)
                config.Initialize(true);
        }
        #endregion CLEAR PROJECT
    }
}
