/*
 * Plans where the two PlacementSearch chambers sit as the machining rows are processed, then
 * rewrites the caller's row list with the planned chamber data. Execute walks rows from index 1
 * and collects collision limits for each cut, panel or profile row. It asks TryPlaceChambers
 * whether the current placement can also cover every row since start. When it cannot, CopyRows
 * commits the pending rows to outputRows, and Cut, SplitPanel or SplitProfileCut move the chambers
 * or split the row before the same row is read again. Both chambers, the two limit lists and
 * forcedMode are shared state changed by most helpers, and SetSuction always writes into the last
 * element of outputRows. Marker rows inserted before planning (Orig -1 and -2) are replaced by
 * code-30 strips afterwards in RemoveEndNotches and InsertStartStrips.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;
using App.Optimization;
using Cutting.Profiles;
using Intervals;
using Layout;
using Machining;
using Machining2;
using Reporting;
using Tracks;

using RalneVo.OptiK2.v35;

namespace PieceLayout
{
    /// <summary>
    /// One planning run per instance: the constructor only stores inputs, and initialized is set
    /// once and never cleared, so the first-copy setup in CopyRows happens only during the first
    /// Execute.
    /// </summary>
    class PieceLayoutPlanner
    {
        #region Private_Properties

        /// <summary>
        /// Receives the numbered errors (161, 213, 218) and the raw message with which Execute and
        /// RemoveEndNotches stop early.
        /// </summary>
        private StatusReporter reporter;
        private OptimizationJob job;
        private MachineProfile machine;
        /// <summary>
        /// The caller's list itself: Execute inserts marker rows into it and reads it by index
        /// while planning. At the end it clears it and refills it with copies of outputRows, so the
        /// caller sees the result through the same reference.
        /// </summary>
        private List<RowMxPezzoOut> rows;
        /// <summary>
        /// Chamber with index 0. Its Placed, Position, Limit, MinBound and MaxBound are read and
        /// written directly here. Position is absolute, and a point X is inside the chamber when X
        /// - Position lies between MinBound and MaxBound.
        /// </summary>
        private PlacementSearch firstChamber;
        /// <summary>
        /// Chamber with index 1. GetChamberFlags encodes the Placed flags of both chambers as bit 0
        /// (this one's partner) and bit 1 (this one).
        /// </summary>
        private PlacementSearch secondChamber;
        /// <summary>
        /// Planned result: starts with a copy of rows[0], then receives committed rows from
        /// CopyRows and codop 40 rows from AddSuction. IsLastSuction, GetLastPosition and
        /// SetSuction all look only at its last element.
        /// </summary>
        private List<RowMxPezzoOut> outputRows;
        /// <summary>
        /// Collision intervals collected from code 82/50 rows through CollectOwnLimit. They are
        /// passed to every slide call and emptied by ClearLimits whenever rows are committed, so
        /// each group of rows starts with fresh limits.
        /// </summary>
        private List<Interval> profileLimits;
        /// <summary>
        /// Same role for panel (95) and profile (89/91) rows, filled by CollectAngledLimits and
        /// CollectLimits.
        /// </summary>
        private List<Interval> panelLimits;
        // Private booleans
        private bool initialized;
        /// <summary>
        /// When true, TryPlaceChambers accepts a placement that works for one chamber alone.
        /// ResetMode recomputes it from the board size, and ForceMode sets it as a fallback after a
        /// failed cut.
        /// </summary>
        private bool forcedMode;

        #endregion Private_Properties

        #region ClassConstructor

        /// <summary>
        /// INITIALIZE
        /// </summary>
        internal PieceLayoutPlanner(StatusReporter reporter, OptimizationJob job, MachineProfile machine, List<RowMxPezzoOut> rows)
        {
            // Stores references only and validates nothing. rows must already hold the header row
            // at index 0, because Execute duplicates rows[0] and InsertGlassNotch inserts at index
            // 2 or 3.
            this.reporter = reporter;
            this.job = job;
            this.machine = machine;
            this.rows = rows;
            // DEFAULT
            profileLimits = new List<Interval>();
            panelLimits = new List<Interval>();
            // Both searches get the same machine, job and rows list and differ only in the index 0
            // or 1 passed first.
            firstChamber = new PlacementSearch(0, machine, job, this.rows);
            secondChamber = new PlacementSearch(1, machine, job, this.rows);
        }

        #endregion ClassConstructor

        #region Public_Methods

        /// <summary>
        /// 
        /// </summary>
        internal void Execute()
        {
            // Set when the panel or profile branch has already handled the row (cut at its own
            // position, split, or forced retry), so the default Cut at the end of the branch must
            // be skipped.
            bool gbTaglioRitagliato = false;
            // Cut direction: 1 or -1 from FindCutDirection or from the sign of the panel extent,
            // or 0 to place the chambers at the row itself.
            short direction = 0;
            // Index of the first row not yet copied to outputRows. Rows from start to the current
            // one form the group the current placement must cover together.
            int start = 1;
            // Socket returned by TryPlaceChambers, written into the last codop 40 row by
            // SetSuction.
            int suction = 0;
            // Extent of the current panel or profile row, compared below with the span of the
            // first chamber's current segment.
            double thickness = 0.0;
            double width;
            // SE LA FACCIA ESCLUDE IL CALCOLO
            if (machine.IsAlternateCut() == false)
            {
                // INIZIALIZZA VALORI
                ResetMode();
                // CREA UNA COPIA DEI ROWS
                outputRows = new List<RowMxPezzoOut>();
                // Index 0 is copied unchanged and planning starts at 1. InsertGlassNotch and
                // InsertStartNotch then insert marker rows into rows, so the indices and
                // rows.Count seen by the loop include those markers.
                outputRows.Add(rows[0].Duplicate());
                // INSERISCE LA TACCA DEL VETRO
                InsertGlassNotch();
                // INSERISCE LA TACCA INIZIALE SU TUTTI I PEZZI
                InsertStartNotch();
                // INIZIALIZZA LE 2 CAMERE
                InitChambers();
                // FOR EACH ROW
                for (int i = start; i < rows.Count; i++)
                {
                    // After every cut or split, i is moved back by one so the same row is read
                    // again with the new chamber state and a codop 40 row last in outputRows. Rows
                    // with other codes match none of the three branches and are only copied later
                    // as part of a range.
                    RowMxPezzoOut row = rows[i];
                    // Limits collected here accumulate across the whole group since start until
                    // CopyRows clears them.
                    if (row.IsCode82() || row.IsCode50())
                    {
                        // CALCOLA YE,YS (PER IL CONTROLLO DELLE COLLISIONI)
                        row.CollectOwnLimit(i, profileLimits);
                        // SE L'ASSEGNAMENTO AUTOMATICO DELLE VENTOSE E' VALIDO
                        if (IsLastSuction() == true && TryPlaceChambers(start, i, GetLastPosition(), ref suction))
                        {
                            // COPIA I VALORI NELLA TABELLA PRECEDENTE
                            SetSuction(suction);
                            // INIZIALIZZA LE VARIABILI
                            ResetMode();
                        }
                        // ALTRIMENTI CERCA DI INSERIRE I VALORI SULLA TABELLA DEI PANNELLI, E QUALORA
                        // NECESSARIO VERRA' DIVISA.
                        else
                        {
                            // INSERISCE PEZZI SULLO STESSO PANNELLO
                            CopyRows(start, i - 1);
                            // ASSEGNA LA LINEA COME INIZIO
                            start = i;
                            // CERCA LA DIREZIONE DEL TAGLIO
                            direction = FindCutDirection(i, i, false);
                            // SE NON VIENE TROVATA
                            if (direction == 0)
                            {
                                // RICALCOLA YE,YS (PER INSERIRE TUTTE LE LINEE AFFIANCATE)
                                row.CollectOwnLimit(i, profileLimits);
                            }
                            // INIZIALIZZA LE VARIABILI
                            ResetMode();
                            // SE NON E' POSSIBILE PROCEDERE AL TAGLIO
                            if (Cut(i, direction) == false)
                            {
                                //  TENTA CON LA MODALITA' FORZATA
                                ForceMode();
                                // SE CON QUESTA MODALITA' NON E' POSSIBILE PROCEDERE SEGNALA L'ERRORE
                                if (Cut(i, direction) == false)
                                {
                                    // Both the normal and the forced Cut failed. Execute stops
                                    // here, leaving rows with the inserted marker rows but without
                                    // the planned output.
                                    reporter.SetFullError(161, machine.GetNextMachineId(), 0, 0, (int)row.LineaDiProgr, row.GenericInt1);
                                    return;
                                }
                            }
                            // MANDA INDIETRO DI UN BIT, PER RITORNARE SUL RECORD CHE E' STATO TAGLIATO
                            i--;
                        }
                    }
                    // SE IL ROW E' DI TIPO PANNELLO
                    else if (row.IsCode95())
                    {
                        // CALCOLA YE,YS (PER IL CONTROLLO DELLE COLLISIONI)
                        row.CollectAngledLimits(i, panelLimits);
                        // SE L'ASSEGNAMENTO AUTOMATICO DELLE VENTOSE E' VALIDO
                        if (IsLastSuction() == true && TryPlaceChambers(start, i, GetLastPosition(), ref suction))
                        {
                            // COPIA I VALORI NELLA TABELLA PRECEDENTE
                            SetSuction(suction);
                            // INIZIALIZZA LE VARIABILI
                            ResetMode();
                        }
                        // ALTRIMENTI CERCA DI INSERIRE I VALORI SULLA TABELLA DEI PANNELLI, E QUALORA
                        // NECESSARIO VERRA' DIVISA.
                        else
                        {
                            // Reset per attempt, because the row may be visited several times.
                            gbTaglioRitagliato = false;
                            // INSERISCE PEZZI SULLO STESSO PANNELLO
                            CopyRows(start, i - 1);
                            // ASSEGNA LA LINEA COME INIZIO
                            start = i;
                            // CERCA LA DIREZIONE DEL TAGLIO
                            direction = FindCutDirection(i, i, false);
                            // SE NON VIENE TROVATA
                            if (direction == 0)
                            {
                                // VERIFICA LO SPESSORE MINIMO DEI PEZZI
                                thickness = System.Math.Abs(row.GetChildren()[0].QPointX);
                                // Fit test: a panel whose extent is at most 0.001 more than the
                                // segment span is tried with a direction-0 Cut. For example, span
                                // 500 and extent 480 give -20, which is below 0.001.
                                width = firstChamber.GetCurrentSegment().Range.MaxValue - firstChamber.GetCurrentSegment().Range.MinValue;
                                if (thickness - width < 0.001)
                                {
                                    // RICALCOLA YE,YS (PER INSERIRE TUTTE LE LINEE AFFIANCATE)
                                    row.CollectAngledLimits(i, panelLimits);
                                    // IN QUESTO CASO LA TACCA E' GIA' COMPRESA
                                    if (Cut(i, direction))
                                    {
                                        // Success placed the chambers at this row, so it is
                                        // revisited. On failure the split path below is tried.
                                        gbTaglioRitagliato = true;
                                        i--;
                                    }
                                    // Runs in both outcomes, so the next pass collects the limits
                                    // afresh.
                                    ClearLimits();
                                }
                                // SI PROCEDE SOLO SE NON SONO STATI TROVATI ERRORI
                                if (gbTaglioRitagliato == false)
                                {
                                    // A panel with real extent is split at the chambers' reach. If
                                    // SplitPanel finds no room, the sign of the first child's X
                                    // picks the direction instead: positive gives 1, otherwise -1.
                                    if (thickness > 0.001)
                                    {
                                        // CERCA DI DIVIDERE IL PANNELLO
                                        if (SplitPanel(i))
                                        {
                                            // The split shortens rows[i] and inserts the remainder
                                            // at i+1. Revisiting i places the chambers for the
                                            // shortened part.
                                            gbTaglioRitagliato = true;
                                            i--;
                                        }
                                        else if (row.GetChildren()[0].QPointX > 0.0)
                                            direction = 1;
                                        else
                                            direction = -1;
                                    }
                                    // ALTRIMENTI FORZA LA MODALITA'
                                    else if (forcedMode == false)
                                    {
                                        // A near-zero extent that could not be cut is retried with
                                        // forcedMode set. If it fails again on the next pass,
                                        // forcedMode is still set and the error below is raised.
                                        ForceMode();
                                        gbTaglioRitagliato = true;
                                        i--;
                                    }
                                    // ALTRIMENTI SEGNALA L'ERRORE
                                    else
                                    {
                                        // Extent too small to split and forced mode already tried:
                                        // error 161 ends Execute.
                                        reporter.SetFullError(161, machine.GetNextMachineId(), 0, 0, (int)row.LineaDiProgr, row.GenericInt1);
                                        return;
                                    }
                                }
                            }
                            // ALTRIMENTI PROCEDE CON IL TAGLIO NORMALE
                            if (gbTaglioRitagliato == false)
                            {
                                // Here direction is 1 or -1, and Cut returns true on every path
                                // for those values, so its result is not checked.
                                Cut(i, direction);
                                // MANDA INDIETRO DI UN BIT, PER RITORNARE SUL RECORD CHE E' STATO TAGLIATO
                                i--;
                            }
                        }
                    }
                    // SE IL ROW E' DI TIPO PROFILO
                    else if (row.IsCode89Or91())
                    {
                        // CALCOLA YE,YS (PER IL CONTROLLO DELLE COLLISIONI)
                        row.CollectLimits(i, panelLimits);
                        // SE L'ASSEGNAMENTO AUTOMATICO DELLE VENTOSE E' VALIDO
                        if (IsLastSuction() == true && TryPlaceChambers(start, i, GetLastPosition(), ref suction))
                        {
                            // COPIA I VALORI NELLA TABELLA PRECEDENTE
                            SetSuction(suction);
                            // INIZIALIZZA LE VARIABILI
                            ResetMode();
                        }
                        // ALTRIMENTI CERCA DI INSERIRE I VALORI SULLA TABELLA DEI PANNELLI, E QUALORA
                        // NECESSARIO VERRA' DIVISA.
                        else
                        {
                            // Reset per attempt, as in the panel branch.
                            gbTaglioRitagliato = false;
                            // INSERISCE PEZZI SULLO STESSO PANNELLO
                            CopyRows(start, i - 1);
                            // ASSEGNA LA LINEA COME INIZIO
                            start = i;
                            // CERCA LA DIREZIONE DEL TAGLIO
                            direction = FindCutDirection(i, i, false);
                            // SE NON VIENE TROVATA
                            if (direction == 0)
                            {
                                // VERIFICA LO SPESSORE MINIMO DEI PEZZI
                                thickness = System.Math.Abs(row.ColTn[6] - row.ColTn[5]) / 1000.0;
                                // For profiles the extent is ColTn[6] - ColTn[5], stored in
                                // thousandths (SplitProfileCut writes value * 1000). For example,
                                // -20000 and 480000 give 500.0, which is then compared with the
                                // segment span.
                                width = firstChamber.GetCurrentSegment().Range.MaxValue - firstChamber.GetCurrentSegment().Range.MinValue;
                                if (thickness - width < 0.001)
                                {
                                    // RICALCOLA YE,YS (PER INSERIRE TUTTE LE LINEE AFFIANCATE)
                                    row.CollectLimits(i, panelLimits);
                                    // IN QUESTO CASO LA TACCA E' GIA' COMPRESA
                                    if (Cut(i, direction))
                                    {
                                        // Placed at this row in one step; revisit it.
                                        gbTaglioRitagliato = true;
                                        i--;
                                    }
                                    ClearLimits();
                                }
                                // SI PROCEDE SOLO SE NON SONO STATI TROVATI ERRORI
                                if (gbTaglioRitagliato == false)
                                {
                                    // A profile with GenericInt3 equal to 101 is not split and
                                    // ends planning with error 218. SplitProfileCut sets
                                    // GenericInt3 to 0 on the part it keeps.
                                    if (row.GenericInt3 == 101)
                                    {
                                        // ERRORE DI ASSENZA PROFILI
                                        reporter.SetFullError(218, machine.GetNextMachineId(), 0, 0, (int)row.LineaDiProgr, row.GenericInt1);
                                        return;
                                    }
                                    // CERCA UNA DISPOSIZIONE ALTERNATIVA DELLE CAMERE
                                    if (TryAlternativePlacement(i))
                                    {
                                        // TryAlternativePlacement has already appended codop 40
                                        // rows and moved both chambers, so the profile must now
                                        // split at the new reach. A failed split ends with error
                                        // 213.
                                        if (!SplitProfileCut(i))
                                        {
                                            reporter.SetFullError(213, machine.GetNextMachineId(), 0, 0, (int)row.LineaDiProgr, row.GenericInt1);
                                            return;
                                        }
                                    }
                                    // ALTRIMENTI FORZA LA MODALITA'
                                    else if (forcedMode == false)
                                    {
                                        // Unlike the panel branch, forcing here falls through to
                                        // the shared revisit just below.
                                        ForceMode();
                                    }
                                    // ALTRIMENTI SEGNALA L'ERRORE
                                    else
                                    {
                                        reporter.SetFullError(161, machine.GetNextMachineId(), 0, 0, (int)row.LineaDiProgr, row.GenericInt1);
                                        return;
                                    }
                                    // Reached after a split or after forcing; both paths revisit
                                    // the same row.
                                    gbTaglioRitagliato = true;
                                    i--;
                                }
                            }
                            // ALTRIMENTI PROCEDE CON IL TAGLIO NORMALE
                            if (gbTaglioRitagliato == false)
                            {
                                // direction is nonzero here, so this Cut cannot fail.
                                Cut(i, direction);
                                // MANDA INDIETRO DI UN BIT, PER RITORNARE SUL RECORD CHE E' STATO TAGLIATO
                                i--;
                            }
                        }
                    }
                }
                // COPIA LE ULTIME RIGHE
                CopyRows(start, rows.Count - 1);
                // OTTIMIZZA L'ULTIMO TAGLIO
                OptimizeLastCut();
                // ELIMINA I DATI PRECEDENTI
                rows.Clear();
                // COPIA I DATI NUOVI
                foreach (RowMxPezzoOut outRow in outputRows)
                    rows.Add(outRow.Duplicate());
            }
            // INSERISCE LE STECCHE DI PARTENZA
            InsertStartStrips();
            // CANCELLA LE TACCHE ALLA FINE DEI PROFILI (SE CI SONO)
            RemoveEndNotches();
        }

        #endregion Public_Methods

        #region Private_Methods

        /// <summary>
        /// Copia le righe nell'output assegnando i valori delle camere
        /// </summary>
        /// <param name="first"></param>
        /// <param name="last"></param>
        private void CopyRows(int first, int last)
        {
            // Commits rows[first..last] to outputRows, stamped with the current chamber state. An
            // empty range (first > last, as after a revisit) copies nothing but still does the
            // one-time setup and clears the limits.
            RowMxPezzoOut row = null;

            // FIRST INIT
            if (initialized == false)
            {
                // First call only: the header copy in outputRows gets socket 0 and the current
                // chamber data. Both MinBound values are then overwritten from the machine cut
                // passes, replacing those InitChambers took from GetCurrentSegment.
                SetSuction(0);
                initialized = true;
                firstChamber.MinBound = machine.GetCutPasses()[0].Range.MinValue;
                secondChamber.MinBound = machine.GetCutPasses()[1].Range.MinValue;
            }
            // FOR EVERY ROW
            for (int j = first; j <= last; j++)
            {
                // ASSEGNA IL ROW
                row = rows[j].Duplicate();
                // AGGIUNGI I VALORI
                row.ColTn[11] = GetChamberFlags();
                // GenericDouble4 and GenericDouble5 hold the row's X relative to each chamber;
                // QPointX 700 with Position 300 gives 400. An unplaced chamber stores MinBound
                // (first) or MaxBound (second) instead.
                if (firstChamber.Placed)
                    row.GenericDouble4 = row.QPointX - firstChamber.Position;
                else
                    row.GenericDouble4 = firstChamber.MinBound;
                if (secondChamber.Placed)
                    row.GenericDouble5 = row.QPointX - secondChamber.Position;
                else
                    row.GenericDouble5 = secondChamber.MaxBound;
                // ColTn[11] carries the GetChamberFlags bits, which RemoveEndNotches and
                // OptimizeLastCut test later.
                outputRows.Add(row);
            }
            // AZZERA YE,YS
            ClearLimits();
        }

        /// <summary>
        /// Inserisce la posizione delle camere di aspirazione nell'ultimo row dell'output
        /// </summary>
        /// <param name="socket"></param>
        private void SetSuction(int socket)
        {
            // INIZIALIZZO PUNTATORI
            RowMxPezzoOut rFS = outputRows[outputRows.Count - 1];
            // Works on the last output row whatever its codop. Socket and both chamber Limit
            // values (GenericDouble1 and GenericDouble2) are written only when that row is codop
            // 40.
            double position = GetLastPosition();
            // ECCEZIONE: ASPIRAZIONE
            if (rFS.Codop == 40)
            {
                rFS.ColTn[9] = socket;
                rFS.GenericDouble1 = firstChamber.Limit;
                rFS.GenericDouble2 = secondChamber.Limit;
            }
            rFS.ColTn[11] = GetChamberFlags();
            // Unlike CopyRows, an unplaced chamber here stores its Limit, the relative coordinate
            // it last reached, not its bound.
            if (firstChamber.Placed)
                rFS.GenericDouble4 = position - firstChamber.Position;
            else
                rFS.GenericDouble4 = firstChamber.Limit;
            if (secondChamber.Placed)
                rFS.GenericDouble5 = position - secondChamber.Position;
            else
                rFS.GenericDouble5 = secondChamber.Limit;
        }

        /// <summary>
        /// cancella le tacche alla fine dei profili (se ci sono)
        /// </summary>
        private void RemoveEndNotches()
        {
            // Removes the Orig -1 marker from InsertStartNotch and inserts a code-30 strip at the
            // end-of-board cut. The strip goes at the latest row, up to the first placeable one,
            // whose recorded chamber positions reach that cut. Skipped when the warning level is
            // 0, matching InsertStartNotch.
            if (job.GetWarningLevel() == 0)
                return;
            // In the non-alternate path, rows now holds the output copies, so ColTn[11],
            // GenericDouble4 and GenericDouble5 carry the values written by CopyRows and
            // SetSuction.
            RowMxPezzoOut row = rows.Find(IsStartMarker);
            // LA TACCA E' PRESENTE, ELIMINA
            if (row != null)
                rows.Remove(row);
            // The gbRemove flags are reset for every row. The gdFirstCut values hold the chamber
            // Position recovered from that row.
            bool gbRemoveAFC = false;
            bool gbRemoveATC = false;
            double gdFirstCutAFC = 0.0;
            double gdFirstCutATC = 0.0;
            double gdNewCut = 0.0;
            double gdNewCut2 = 0.0;
            // Window of width kerf + 2 centred on BoardWidth + SecondaryOffset. Width 1000, offset
            // 0 and kerf 4 give 997 and 1003.
            double gdPadre = job.GetBoardWidth() + machine.GetSecondaryOffset() - (machine.GetKerfWidth() / 2.0 + 1.0);
            double gdPadre2 = job.GetBoardWidth() + machine.GetSecondaryOffset() + (machine.GetKerfWidth() / 2.0 + 1.0);
            // First real row after index 0, searched after the marker was removed. -1 means there
            // is none and nothing is inserted.
            int index = rows.FindIndex(1, IsRemovableRow);
            if (index < 0)
                return;
            // With alternate cut the strip goes straight in at that row, moved one place later by
            // InsertStrip if the row is codop 40 or 1.
            if (machine.IsAlternateCut() == true)
            {
                InsertStrip(index, false);
                return;
            }
            // CERCA ALL'INDIETRO LA PRIMA POSIZIONE CON SPAZIO SUFFICIENTE
            for (int i = index; i >= 1; i--)
            {
                row = rows[i];
                gbRemoveAFC = false;
                gbRemoveATC = false;
                // A codop 1 row stands at position 0 here.
                if (row.Codop == 1)
                    gdNewCut = 0;
                else
                    gdNewCut = row.QPointX;
                if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(row.ColTn[11], 0))
                {
                    gbRemoveAFC = true;
                    // QPointX minus the stored relative coordinate recovers the first chamber's
                    // absolute Position at that row: 600 - 200 = 400.
                    gdFirstCutAFC = gdNewCut - row.GenericDouble4;
                }
                if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(row.ColTn[11], 1))
                {
                    gbRemoveATC = true;
                    gdFirstCutATC = gdNewCut - row.GenericDouble5;
                }
                // Both window ends must lie inside the chamber's bounds relative to that Position.
                // With Position 400 the window 997..1003 becomes 597..603.
                if (gbRemoveAFC == true)
                {
                    // CALCOLA SPAZIO NECESSARIO
                    gdNewCut = gdPadre - gdFirstCutAFC;
                    gdNewCut2 = gdPadre2 - gdFirstCutAFC;
                    if (gdNewCut >= firstChamber.MinBound && gdNewCut2 <= firstChamber.MaxBound)
                    {
                        // When both chambers were placed at that row, both must cover the window.
                        if (gbRemoveATC == true)
                        {
                            // CALCOLA SPAZIO NECESSARIO
                            gdNewCut = gdPadre - gdFirstCutATC;
                            gdNewCut2 = gdPadre2 - gdFirstCutATC;
                            if (gdNewCut >= secondChamber.MinBound && gdNewCut2 <= secondChamber.MaxBound)
                            {
                                // Strip goes in at row i, or after it when that row is codop 40 or
                                // 1, and the search ends.
                                InsertStrip(i, false);
                                return;
                            }
                        }
                        else
                        {
                            InsertStrip(i, false);
                            return;
                        }
                    }
                }
                else
                {
                    // CALCOLA SPAZIO NECESSARIO
                    gdNewCut = gdPadre - gdFirstCutATC;
                    // With bit 0 clear, only the second chamber's window is checked.
                    gdNewCut2 = gdPadre2 - gdFirstCutATC;
                    if (gdNewCut >= secondChamber.MinBound && gdNewCut2 <= secondChamber.MaxBound)
                    {
                        InsertStrip(i, false);
                        return;
                    }
                }
            }
            // NON ESISTE SPAZIO SUFFICIENTE
            reporter.SetRawError(ad.Messages.bii(1456));
        }

        /// <summary>
        /// cerca le stecche di partenza
        /// </summary>
        private void InsertStartStrips()
        {
            // Runs only when job flag bit 2 is set, the same flag that makes InsertGlassNotch add
            // its Orig -2 row.
            int index = 0;
            if (job.IsFlagBit2Set() == false)
                return;
            if (machine.IsAlternateCut() == true)
            {
                // FindIndex gives -1 when no row has ColTn[2] equal to 5002, so the strip then
                // targets index 0, or index 1 when row 0 is codop 40 or 1.
                index = rows.FindIndex(IsSpecialRow);
                InsertStrip(index + 1, true);
                return;
            }
            // In the non-alternate path the Orig -2 notch at blade offset - kerf/2 is replaced by
            // a strip at the same X with Piano 1. Index 0 is excluded from the search.
            index = rows.FindIndex(1, IsHeaderMarker);
            if (index > 0)
            {
                rows.RemoveAt(index);
                InsertStrip(index, true);
            }
        }

        /// <summary>
        /// Esegue il taglio nella direzione indicata spostando le camere
        /// </summary>
        private bool Cut(int index, int direction)
        {
            // Moves the chambers toward rows[index] and records the move as codop 40 rows. It
            // returns false only when direction is 0 and TryPlaceChambers finds no placement;
            // outputRows is then left as it was.
            int flagsBefore = 0;
            int flagsAfter = 0;
            int socket = 0;
            // X the chambers currently cover: the last output row's X, or the header's start
            // value.
            double lastPos = GetLastPosition();
            double cutPos = 0.0;
            double relative = 0.0;
            double available = 0.0;
            double shift = 0.0;
            // Centre targets for hand-over moves. With the second chamber's segment disabled,
            // firstCenter sits 1000 below first.MinBound. The direction-1 hand-over to the second
            // chamber then happens only when relative is below that value.
            double firstCenter = firstChamber.MinBound - 1000.0;
            double secondCenter = (secondChamber.MaxBound + secondChamber.MinBound) / 2.0;
            if (secondChamber.GetCurrentSegment().IsEnabled())
                firstCenter = (firstChamber.MaxBound + firstChamber.MinBound) / 2.0;
            if (direction == 1)
            {
                if (firstChamber.Placed)
                {
                    // Direction 1 with the first chamber placed: available is how far it can still
                    // travel. MaxBound 500 and relative 300 give 200, so a target 150 ahead fits,
                    // and the second chamber slides to the target directly.
                    relative = lastPos - firstChamber.Position;
                    available = firstChamber.MaxBound - relative;
                    shift = rows[index].QPointX - lastPos;
                    if (shift <= available)
                    {
                        socket = secondChamber.AdvanceSide();
                        cutPos = rows[index].QPointX;
                        secondChamber.TrySlideEnd(firstChamber, index, index, cutPos, profileLimits, panelLimits, forcedMode);
                        if (secondChamber.Placed)
                            secondChamber.Limit = cutPos - secondChamber.Position;
                        else
                            secondChamber.Limit = secondChamber.MaxBound;
                        // This path returns after its own AddSuction and skips the one at the end
                        // of the method.
                        AddSuction(cutPos, socket);
                        return true;
                    }
                }
                if (secondChamber.Placed)
                {
                    // Otherwise the second chamber moves as far as it allows (the smaller of
                    // needed shift and remaining room). It hands over to the first chamber, placed
                    // so that cutPos sits at relative max(first.MinBound, cutPos - BoardWidth +
                    // BasePrice).
                    socket = 1;
                    relative = lastPos - secondChamber.Position;
                    available = secondChamber.MaxBound - relative;
                    shift = rows[index].QPointX - lastPos;
                    shift = System.Math.Min(shift, available);
                    // cutPos may fall short of the row. Execute revisits the row, so the remaining
                    // distance is covered by further steps.
                    cutPos = lastPos + shift;
                    firstChamber.Limit = System.Math.Max(firstChamber.MinBound, cutPos - job.GetBoardWidth() + firstChamber.GetCurrentSegment().BasePrice());
                    firstChamber.Position = cutPos - firstChamber.Limit;
                    firstChamber.Placed = true;
                    secondChamber.Placed = false;
                    // An unplaced chamber keeps the relative coordinate it reached in Limit, which
                    // SetSuction stores in the codop 40 row.
                    secondChamber.Limit = relative + shift;
                }
                else
                {
                    relative = lastPos - firstChamber.Position;
                    socket = 2;
                    // Only the first chamber placed: below firstCenter the move stops at the
                    // centres and hands over to the second chamber. Otherwise the first chamber
                    // advances to its MaxBound and stays the only one placed.
                    if (relative < firstCenter)
                    {
                        shift = firstCenter - relative;
                        cutPos = lastPos + shift;
                        secondChamber.Limit = secondCenter;
                        secondChamber.Position = cutPos - secondChamber.Limit;
                        secondChamber.Placed = true;
                        firstChamber.Placed = false;
                        firstChamber.Limit = relative + shift;
                    }
                    else
                    {
                        secondChamber.Limit = secondChamber.MaxBound;
                        shift = firstChamber.MaxBound - relative;
                        cutPos = lastPos + shift;
                        firstChamber.Position = cutPos - System.Math.Max(firstChamber.MinBound, cutPos - job.GetBoardWidth() + firstChamber.GetCurrentSegment().BasePrice());
                        firstChamber.Placed = true;
                        secondChamber.Placed = false;
                    }
                }
            }
            else if (direction == -1)
            {
                // Mirror case for direction -1: available is relative - MinBound, the room left
                // below, and the first chamber is slid from the start.
                if (secondChamber.Placed)
                {
                    relative = lastPos - secondChamber.Position;
                    available = relative - secondChamber.MinBound;
                    shift = lastPos - rows[index].QPointX;
                    if (shift <= available)
                    {
                        cutPos = rows[index].QPointX;
                        socket = firstChamber.AdvanceSide();
                        firstChamber.TrySlideStart(secondChamber, index, index, cutPos, profileLimits, panelLimits, forcedMode);
                        if (firstChamber.Placed)
                            firstChamber.Limit = cutPos - firstChamber.Position;
                        else
                            firstChamber.Limit = firstChamber.MinBound;
                        AddSuction(cutPos, socket);
                        return true;
                    }
                }
                if (firstChamber.Placed)
                {
                    socket = 2;
                    relative = lastPos - firstChamber.Position;
                    available = relative - firstChamber.MinBound;
                    shift = lastPos - rows[index].QPointX;
                    shift = System.Math.Min(shift, available);
                    cutPos = lastPos - shift;
                    // With the second segment enabled, the second chamber takes over at relative
                    // min(MaxBound, cutPos). Otherwise the first chamber is repositioned the same
                    // way and remains the only one placed.
                    if (secondChamber.GetCurrentSegment().IsEnabled())
                    {
                        secondChamber.Limit = System.Math.Min(secondChamber.MaxBound, cutPos);
                        secondChamber.Position = cutPos - secondChamber.Limit;
                        secondChamber.Placed = true;
                        firstChamber.Placed = false;
                        firstChamber.Limit = relative - shift;
                    }
                    else
                    {
                        firstChamber.Limit = System.Math.Min(firstChamber.MaxBound, cutPos);
                        firstChamber.Position = cutPos - firstChamber.Limit;
                        firstChamber.Placed = true;
                        secondChamber.Placed = false;
                    }
                }
                else
                {
                    relative = lastPos - secondChamber.Position;
                    socket = 1;
                    // Only the second chamber placed: above secondCenter the move stops at the
                    // centres and hands over to the first chamber. Otherwise the second chamber
                    // moves to its MinBound and stays placed.
                    if (relative > secondCenter)
                    {
                        shift = relative - secondCenter;
                        cutPos = lastPos - shift;
                        firstChamber.Limit = firstCenter;
                        firstChamber.Position = cutPos - firstChamber.Limit;
                        firstChamber.Placed = true;
                        secondChamber.Placed = false;
                        secondChamber.Limit = relative - shift;
                    }
                    else
                    {
                        firstChamber.Limit = firstChamber.MinBound;
                        shift = relative - secondChamber.MinBound;
                        cutPos = lastPos - shift;
                        secondChamber.Position = cutPos - System.Math.Min(secondChamber.MaxBound, cutPos);
                        secondChamber.Placed = true;
                        firstChamber.Placed = false;
                    }
                }
            }
            else if (direction == 0)
            {
                // Direction 0 places the chambers at the row itself. A socket-0 codop 40 row is
                // appended first and keeps the state before the placement.
                cutPos = rows[index].QPointX;
                flagsBefore = GetChamberFlags();
                AddSuction(cutPos, 0);
                // TryPlaceChambers reads its starting socket from that new row's ColTn[9], which
                // SetSuction set to 0.
                if (!TryPlaceChambers(index, index, cutPos, ref socket))
                {
                    // Removes the row just added, so a failed Cut leaves outputRows unchanged.
                    outputRows.RemoveAt(outputRows.Count - 1);
                    return false;
                }
                flagsAfter = GetChamberFlags();
                // The before-row stays only when the flag sum is 3. Examples are first only (1)
                // becoming second only (2), or none (0) becoming both (3). Otherwise only the
                // final codop 40 row remains.
                if (flagsBefore + flagsAfter != 3)
                    outputRows.RemoveAt(outputRows.Count - 1);
            }
            // Successful moves end with a codop 40 row at cutPos carrying the chosen socket.
            AddSuction(cutPos, socket);
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        private int GetChamberFlags()
        {
            // Bit 0 means first placed and bit 1 means second placed: 0 is none, 1 first, 2
            // second, 3 both. The same value is stored in ColTn[11] and tested with IsBitSetInt32.
            int firstFlag = firstChamber.Placed ? 1 : 0;
            int secondFlag = secondChamber.Placed ? 2 : 0;
            return (firstFlag + secondFlag);
        }

        /// <summary>
        /// Calcola lo spazio del pezzo precedente nell'output
        /// </summary>
        private double GetPreviousSpace(RowMxPezzoOut rowF, bool sw1)
        {
            // Returns the previous output row's X relative to one chamber: GenericDouble5 (second)
            // when sw1 is true, GenericDouble4 (first) otherwise. Profiles, and panels with
            // ColTn[16] 0, add their last child's projected offset.
            double spazio = 0.0;
            RowMxPezzoOut rowT = null;
            // Primo caso, se è la stecca iniziale
            if (rowF.Codop == 1)
            {
                // A codop 1 row has no predecessor, so the unplaced defaults used by CopyRows are
                // returned.
                if (sw1 == false)
                    return firstChamber.MinBound;
                else
                    return secondChamber.MaxBound;
            }
            // Found by IndexOf, so rowF must be an element of outputRows past index 0 unless it is
            // codop 1.
            int index = outputRows.IndexOf(rowF) - 1;
            RowMxPezzoOut rowP = outputRows[index];
            // Index of the last child, or -1 when there are none.
            int iCl = rowP.GetChildren().Count > 0 ? rowP.GetChildren().Count - 1 : -1;
            double gdSpace = sw1 ? rowP.GenericDouble5 : rowP.GenericDouble4;
            if (iCl > -1)
                if (rowP.IsCode89Or91() || (rowP.IsCode95() && rowP.ColTn[16] == 0))
                {
                    rowT = rowP.GetChildren()[iCl];
                    // Projects the child offset on the row's X direction: child (50, 0, 0) with
                    // IVectorX 1 adds 50.
                    spazio = (rowT.QPointX * rowP.IVectorX) + (rowT.QPointY * rowP.JVectorX) + (rowT.QPointZ * rowP.KVectorX);
                    gdSpace += spazio;
                }
            return gdSpace;
        }

        /// <summary>
        /// Restituisce la posizione dell'ultimo row dell'output
        /// </summary>
        /// <returns></returns>
        private double GetLastPosition()
        {
            // X the chambers must reach at the end of outputRows. A codop 1 header counts as
            // FinalLevel when the lot repeats, else 0. Profiles and panels with ColTn[16] 0 add
            // their last child's projected offset, so QPointX 200 with a child X of 50 gives 250.
            double space = 0.0;
            RowMxPezzoOut rowT = null;
            int i = outputRows.Count - 1;
            RowMxPezzoOut rowP = outputRows[i];
            int iCl = rowP.GetChildren().Count > 0 ? rowP.GetChildren().Count - 1 : -1;
            double position = rowP.QPointX;
            if (rowP.Codop == 1)
            {
                position = job.IsLotRepeated() ? machine.GetToolDimensions().FinalLevel() : 0.0;
            }
            // IN CASO CI SIANO CERTE LAVORAZIONI, VA AGGIUNTO LO SPESSORE SUCCESSIVO
            else if (iCl > -1)
                if (rowP.IsCode89Or91() || (rowP.IsCode95() && rowP.ColTn[16] == 0))
                {
                    rowT = rowP.GetChildren()[iCl];
                    space = (rowT.QPointX * rowP.IVectorX) + (rowT.QPointY * rowP.JVectorX) + (rowT.QPointZ * rowP.KVectorX);
                    position += space;
                }
            return position;
        }

        /// <summary>
        /// Controlla se l'ultimo posizionamento è della aspirazione
        /// </summary>
        /// <returns></returns>
        private bool IsLastSuction()
        {
            // True when the last output row is codop 40 (from AddSuction) or 1. Only then does
            // Execute try to extend the current placement to more rows instead of committing and
            // moving.
            RowMxPezzoOut row = outputRows[outputRows.Count - 1];
            return (row.Codop == 40 || row.Codop == 1);
        }

        /// <summary>
        /// AGGIUNGE UN ROW DI TIPO ASPIRAZIONE
        /// </summary>
        /// <param name="position"></param>
        /// <param name="socket"></param>
        private void AddSuction(double position, int socket)
        {
            // Appends a codop 40 row at position. SetSuction then fills its socket, chamber
            // limits, flags and relative coordinates, and GetLastPosition inside it reads this new
            // row.
            RowMxPezzoOut rowFS = new RowMxPezzoOut(job, machine);
            rowFS.Codop = 40;
            rowFS.QPointX = position;
            outputRows.Add(rowFS);
            // INSERISCE L'ASPIRAZIONE
            SetSuction(socket);
        }

        /// <summary>
        /// INSERISCE LA TACCA INIZIALE SU TUTTI I PEZZI
        /// </summary>
        private void InsertStartNotch()
        {
            // Skipped when the warning level is 0, the same test RemoveEndNotches uses before
            // removing this marker.
            if (job.GetWarningLevel() == 0)
                return;

            // Searched from index 1; -1 means no placeable row, and nothing is inserted.
            int index = rows.FindIndex(1, IsPlaceableRow);
            if (index < 0)
                return;

            // CALCOLA LA POSIZIONE DELLA TACCA DI PARTENZA
            double gdStart = job.GetBoardWidth() + machine.GetSecondaryOffset() + machine.GetKerfWidth() / 2.0 + 1.0;
            RowMxPezzoOut rowCut;
            for (int i = 1; i <= index; i++)
            {
                // No marker is needed if any row from 1 up to the first placeable one already
                // reaches gdStart.
                if (rows[i].QPointX >= gdStart)
                    return;
            }
            // NUOVO ROW
            rowCut = new RowMxPezzoOut(job, machine);
            // Code 82 makes Execute treat the marker as a cut row, so the chambers are planned to
            // cover it. Orig -1 lets RemoveEndNotches find and remove it afterwards.
            rowCut.Codop = 82;
            rowCut.Faccia = 1;
            rowCut.Orig = -1;
            rowCut.ColTn[0] = 1;
            rowCut.QPointX = gdStart;
            rowCut.QPointY = 2000.0;
            rows.Insert(index, rowCut);
        }

        /// <summary>
        /// Inserisce la tacca per la presenza del vetro
        /// </summary>
        private void InsertGlassNotch()
        {
            // Adds a code-82 row at blade offset - kerf/2 at index 3 when flag bit 1 is set, else
            // index 2. rows.Insert throws if the list is shorter than that index.
            if (job.IsFlagBit2Set() == false)
                return;
            int ind = 2;
            if (job.IsFlagBit1Set())
                ind = 3;
            // CALCOLA POSIZIONE
            double pos = machine.GetBladeOffset() - machine.GetKerfWidth() / 2.0;
            // NUOVO ROW
            RowMxPezzoOut rowInsert = new RowMxPezzoOut(job, machine);
            rowInsert.Codop = 82;
            rowInsert.Faccia = 1;
            // Orig -2 is what InsertStartStrips searches for to swap this row for a strip at the
            // same X.
            rowInsert.Orig = -2;
            rowInsert.ColTn[0] = 1;
            rowInsert.QPointX = pos;
            rowInsert.QPointY = 2000.0;
            rows.Insert(ind, rowInsert);
        }

        /// <summary>
        /// INIZIALIZZA LE 2 CAMERE
        /// </summary>
        private void InitChambers()
        {
            // Same start value that GetLastPosition gives for a codop 1 header.
            double gdEnd = job.IsLotRepeated() ? machine.GetToolDimensions().FinalLevel() : 0.0;
            double gdStart = 0.0;
            // Y A partire da 2 millimetri +
            firstChamber.MinBound = firstChamber.GetCurrentSegment().Range.MinValue + 2;
            firstChamber.MaxBound = firstChamber.GetCurrentSegment().Range.MaxValue;
            firstChamber.Placed = true;
            // Places the first chamber so that the start value sits at relative max(MinBound,
            // gdEnd - BoardWidth + BasePrice). With gdEnd 0, MinBound 12, width 1000 and BasePrice
            // 300 this is max(12, -700) = 12, so Position is -12.
            firstChamber.Position = gdEnd - System.Math.Max(firstChamber.MinBound, gdEnd - job.GetBoardWidth() + firstChamber.GetCurrentSegment().BasePrice());
            secondChamber.MinBound = secondChamber.GetCurrentSegment().Range.MinValue + 2;
            secondChamber.MaxBound = secondChamber.GetCurrentSegment().Range.MaxValue;
            // The value AdvanceSide returns is discarded here.
            secondChamber.AdvanceSide();
            if (secondChamber.GetCurrentSegment().IsEnabled() == true)
            {
                // The second chamber is placed only under three conditions: its segment is
                // enabled, the first Position minus SecondOffset reaches PercentAmount, and the
                // start value lies at least MinBound past the new Position. That Position is
                // capped at 0.
                if ((firstChamber.Position - secondChamber.GetCurrentSegment().SecondOffset()) >= secondChamber.GetCurrentSegment().PercentAmount())
                {
                    gdStart = firstChamber.Position - secondChamber.GetCurrentSegment().SecondOffset() - secondChamber.GetCurrentSegment().BasePrice();
                    gdStart = System.Math.Min(gdStart, 0.0);
                    if ((gdEnd - gdStart) >= secondChamber.MinBound)
                    {
                        secondChamber.Placed = true;
                        secondChamber.Position = gdStart;
                    }
                }
            }
        }

        /// <summary>
        /// Inserisce una stecca nella posizione indicata
        /// </summary>
        private void InsertStrip(int index, bool atStart)
        {
            // An index at or past rows.Count inserts nothing. At a codop 40 or 1 row the strip
            // goes one place later, after that row.
            if (index < rows.Count)
            {
                RowMxPezzoOut row = rows[index];
                RowMxPezzoOut strip = new RowMxPezzoOut(job, machine);
                strip.Codop = 30;
                if (atStart)
                {
                    strip.Piano = 1;
                    // Start strips sit at blade offset - kerf/2 with Piano 1. End strips sit at
                    // BoardWidth + SecondaryOffset + kerf/2, one unit below the marker
                    // InsertStartNotch adds.
                    strip.QPointX = machine.GetBladeOffset() - machine.GetKerfWidth() / 2.0;
                }
                else
                {
                    strip.QPointX = job.GetBoardWidth() + machine.GetSecondaryOffset() + machine.GetKerfWidth() / 2.0;
                }
                if (row.Codop == 40 || row.Codop == 1)
                    index++;
                rows.Insert(index, strip);
            }
        }

        /// <summary>
        /// Cerca di ottimizzare l'ultimo taglio, una volta creato l'elenco
        /// </summary>
        private void OptimizeLastCut()
        {
            // Post-pass on outputRows in two steps. First, if outputRows[1] is codop 40 and its
            // chambers also cover the header's start value, that placement is moved onto the
            // header and the row removed. Then, with the second segment enabled, later codop 40
            // rows get GenericDouble1 or GenericDouble2 adjusted against the other chamber.
            RowMxPezzoOut rowFF = null;
            RowMxPezzoOut rowFS = null;
            double ge1, gs = 0.0, gs2 = 0.0, gs3 = 0.0;
            double gdChild1;
            int flags = 0;
            // SE NON C'E' L'ULTIMO TAGLIO, LA FUNZIONE NON E' PERTINENTE
            if (outputRows.Count < 2)
                return;
            // SE IL ROW SUCCESSIVO E' UN'ASPIRAZIONE
            if (outputRows[1].Codop == 40)
            {
                rowFS = outputRows[0];
                rowFF = outputRows[1];
                // Header start value, as in GetLastPosition.
                gdChild1 = job.IsLotRepeated() ? machine.GetToolDimensions().FinalLevel() : 0;
                if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(rowFF.ColTn[11], 0))
                {
                    // QPointX - GenericDouble4 recovers the first chamber's Position. gs is the
                    // header start relative to it: start 0 and Position -12 give 12. Any chamber
                    // out of range returns before anything is changed, which also skips the second
                    // step.
                    gs2 = (rowFF.QPointX - rowFF.GenericDouble4);
                    gs = gdChild1 - gs2;
                    if (gs < firstChamber.MinBound || gs > firstChamber.MaxBound)
                        return;
                    flags = 1;
                }
                if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(rowFF.ColTn[11], 1))
                {
                    gs2 = (rowFF.QPointX - rowFF.GenericDouble5);
                    gs3 = gdChild1 - gs2;
                    if (gs3 < secondChamber.MinBound || gs3 > secondChamber.MaxBound)
                        return;
                    flags += 2;
                }
                // The header takes the codop 40 row's flags. Unplaced chambers get the same
                // MinBound and MaxBound defaults as in CopyRows.
                rowFS.ColTn[11] = flags;
                if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(rowFS.ColTn[11], 0))
                    rowFS.GenericDouble4 = gs;
                else
                    rowFS.GenericDouble4 = firstChamber.MinBound;
                if (RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(rowFS.ColTn[11], 1))
                    rowFS.GenericDouble5 = gs3;
                else
                    rowFS.GenericDouble5 = secondChamber.MaxBound;
                // RIMUOVE L'ASPIRAZIONE
                outputRows.RemoveAt(1);
            }
            if (secondChamber.GetCurrentSegment().IsEnabled() == false)
                return;
            for (int i = 1; i < outputRows.Count; i++)
            {
                // PEZZO
                rowFF = outputRows[i];
                // PEZZO PRECEDENTE
                rowFS = outputRows[i - 1];
                // Skips the codop 40 row right after a codop 1 header.
                if (rowFF.IsCode40() && rowFS.Codop != 1)
                {
                    // AFC
                    if (rowFF.ColTn[9] == 1 && RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(rowFF.ColTn[11], 0))
                    {
                        // Socket 1 with the first chamber placed: gs is the second chamber's
                        // Position at the previous row. GenericDouble1 is lowered to at most the
                        // smaller of previous space and distance to gs, minus BasePrice and
                        // SecondOffset.
                        gs = (rowFS.QPointX - rowFS.GenericDouble5);
                        ge1 = System.Math.Min(GetPreviousSpace(rowFF, true), rowFF.QPointX - gs);
                        rowFF.GenericDouble1 = System.Math.Min(rowFF.GenericDouble4, ge1 - secondChamber.GetCurrentSegment().BasePrice() - secondChamber.GetCurrentSegment().SecondOffset());
                    }
                    // ATC
                    if (rowFF.ColTn[9] == 2 && RalneVo.ClassLibraries.BitUtils.IsBitSetInt32(rowFF.ColTn[11], 1))
                    {
                        // Socket 2 mirrors this from the first chamber's Position. GenericDouble2
                        // is raised to at least the larger value plus BasePrice and SecondOffset.
                        gs = (rowFS.QPointX - rowFS.GenericDouble4);
                        gs2 = System.Math.Max(GetPreviousSpace(rowFF, false), rowFF.QPointX - gs);
                        rowFF.GenericDouble2 = System.Math.Max(rowFF.GenericDouble5, gs2 + secondChamber.GetCurrentSegment().BasePrice() + secondChamber.GetCurrentSegment().SecondOffset());
                    }
                }
            }
        }

        /// <summary>
        /// AZZERA YS E YE
        /// </summary>
        private void ClearLimits()
        {
            // Called after every commit and after the in-place cut attempts, so each group of rows
            // starts with fresh limits.
            profileLimits.Clear();
            panelLimits.Clear();
        }

        /// <summary>
        /// Cerca una posizione valida delle camere per le righe indicate
        /// </summary>
        private bool TryPlaceChambers(int startIndex, int endIndex, double position, ref int socket)
        {
            // Tests on clones whether the chambers can cover rows startIndex..endIndex at
            // position. The real chambers are changed only on paths that return true, so false
            // leaves both as they were.
            int lastIndex = outputRows.Count - 1;
            // The default socket is the last output row's. It is kept when both chambers fit
            // without forcing.
            socket = outputRows[lastIndex].ColTn[9];
            // Scratch copies: first and second are reset from the real chambers before each try,
            // and best keeps a forced first-chamber result.
            PlacementSearch first = firstChamber.Clone();
            PlacementSearch second = secondChamber.Clone();
            PlacementSearch best = firstChamber.Clone();
            int found = 0;
            // Pass 0 keeps the second chamber's side. Pass 1 advances it, and runs only when the
            // second chamber is placed.
            for (int attempt = 0; attempt <= 1; attempt++)
            {
                first.CopyStateFrom(firstChamber);
                second.CopyStateFrom(secondChamber);
                if (attempt == 1)
                {
                    if (!second.Placed)
                        break;
                    second.AdvanceSide();
                }
                // The first chamber slides from the start. Without forcing, the second chamber
                // must then also fit from the end, and both are committed together.
                if (first.TrySlideStart(second, startIndex, endIndex, position, profileLimits, panelLimits, forcedMode))
                {
                    // In forced mode the short-circuit skips the second chamber's slide entirely.
                    if (!forcedMode && second.TrySlideEnd(first, startIndex, endIndex, position, profileLimits, panelLimits, forcedMode))
                    {
                        firstChamber.CopyStateFrom(first);
                        secondChamber.CopyStateFrom(second);
                        return true;
                    }
                    if (forcedMode)
                    {
                        // Forced with the second cut pass disabled: the first chamber alone is
                        // accepted at once, and the real second chamber's advanced side becomes
                        // the socket.
                        if (!machine.GetCutPasses()[1].IsEnabled())
                        {
                            firstChamber.CopyStateFrom(first);
                            socket = secondChamber.AdvanceSide();
                            return true;
                        }
                        // Otherwise the forced first-chamber result is kept in best, and the
                        // reverse order below is tried as well.
                        best.CopyStateFrom(first);
                        found = 2;
                    }
                }
            }
            // Without a second cut pass, no other order is tried.
            if (!machine.GetCutPasses()[1].IsEnabled())
                return false;
            first.CopyStateFrom(firstChamber);
            second.CopyStateFrom(secondChamber);
            // Reverse order: the first chamber's side is advanced and the second chamber slides
            // from the end first.
            first.AdvanceSide();
            if (second.TrySlideEnd(first, startIndex, endIndex, position, profileLimits, panelLimits, forcedMode))
            {
                if (!forcedMode && first.TrySlideStart(second, startIndex, endIndex, position, profileLimits, panelLimits, forcedMode))
                {
                    firstChamber.CopyStateFrom(first);
                    secondChamber.CopyStateFrom(second);
                    return true;
                }
                if (forcedMode)
                {
                    if (found == 0)
                    {
                        // Only the second-chamber forced result exists. It is committed, and the
                        // first chamber's advanced side becomes the socket.
                        secondChamber.CopyStateFrom(second);
                        socket = firstChamber.AdvanceSide();
                    }
                    else if (best.Position >= job.GetBoardWidth() / 2.0 - 20.0)
                    {
                        // Both forced results exist: the first-chamber one wins when its Position
                        // is at least half the board width minus 20, which is 480 for width 1000.
                        firstChamber.CopyStateFrom(best);
                        socket = secondChamber.AdvanceSide();
                    }
                    else
                    {
                        secondChamber.CopyStateFrom(second);
                        socket = firstChamber.AdvanceSide();
                    }
                    return true;
                }
            }
            if (found == 2)
            {
                // Only the forced first-chamber result from the first loop exists.
                firstChamber.CopyStateFrom(best);
                socket = secondChamber.AdvanceSide();
                return true;
            }
            return false;
        }

        /// <summary>
        /// REIMPOSTA LA MODALITA' IN BASE ALLE DIMENSIONI DEL PEZZO
        /// </summary>
        private void ResetMode()
        {
            // Non-forced mode needs three conditions: board height at least Sustain, the second
            // cut pass enabled, and board width above MaxSpan. Every other case is forced.
            forcedMode = false;
            if (job.GetBoardHeight() < machine.GetToolDimensions().Sustain())
            {
                // A board lower than Sustain is forced regardless of the other checks.
                forcedMode = true;
                return;
            }
            // SE LE DUE CAMERE SONO DISPOSTE
            if (machine.GetCutPasses()[1].IsEnabled() == true)
            {
                if (job.GetBoardWidth() <= machine.GetMaxSpan())
                {
                    forcedMode = true;
                    return;
                }
            }
            // SE C'E' SOLO LA PRIMA CAMERA
            else
            {
                forcedMode = true;
            }
        }

        /// <summary>
        /// ATTIVA LA MODALITA' FORZATA
        /// </summary>
        private void ForceMode()
        {
            // Stays set until the next ResetMode. Execute calls ResetMode after each accepted
            // placement and before the first Cut of a cut row.
            forcedMode = true;
        }

        /// <summary>
        /// Divide il profilo nei punti in cui le lavorazioni non danno problemi di collisioni
        /// nell'assegnamento automatico delle ventose
        /// </summary>
        private bool SplitProfileCut(int index)
        {
            // Cuts a profile row after the last child the current chambers can reach without
            // collision. rowSave keeps the leading children; rowIns, inserted at index+1, takes
            // the rest with coordinates rebased on the new start. Returns false when not even the
            // first child qualifies.
            RowMxPezzoOut rowF = null;
            // rowSave is rows[index] itself and is changed in place; rowIns starts as its
            // duplicate.
            RowMxPezzoOut rowSave = rows[index];
            RowMxPezzoOut rowIns = rowSave.Duplicate();
            RowMxPezzoOut rowIns2 = null;
            RowMxPezzoOut rowIns3 = null;
            RowMxPezzoOut rowIns4 = null;
            // Tool and slot come from the row's first entry, so the row must have at least one
            // entry with a pass and a profile cut.
            ToolPass tool = rowSave.GetEntries()[0].GetPass();
            TrackSlot slot = machine.FindSegmentNode(tool.GetChannelNumber());
            List<Interval> yClamp = new List<Interval>();
            double gdFCm = 0.0;
            double gdFCM = 0.0;
            double gs = 0.0;
            double offset = 0.0;
            // Number of leading children kept in rowSave.
            int totalCut = 0;
            double gdSpace = 0.0;
            double gdSpace3 = 0.0;
            double gdSpace4 = 0.0;
            double gdSpace5 = 0.0;

            // The profile cuts of the two rows; their Segments are trimmed in step with the
            // children, index for index.
            ProfileCut piece = rowSave.GetEntries()[0].GetProfileCut();
            ProfileCut pieceIns = rowIns.GetEntries()[0].GetProfileCut();

            // CONTROLLA TUTTE LE LAVORAZIONI
            rowSave.CollectFirstLimits(index, yClamp);
            // A collision with the first limits alone means nothing can be kept.
            if (CollidesWithLimits(yClamp))
                return false;
            CAD_PNT3D pieceRef;
            for (int i = 0; i < rowSave.GetChildren().Count; i++)
            {
                rowF = rowSave.GetChildren()[i];
                // POSIZIONE ASSOLUTA
                offset = rowF.QPointX * rowSave.IVectorX + rowF.QPointY * rowSave.JVectorX + rowF.QPointZ * rowSave.KVectorX;
                if (firstChamber.Placed)
                {
                    gs = rowSave.QPointX + offset - firstChamber.Position;
                    // The child must lie inside each placed chamber's bounds. The first child that
                    // does not ends the scan.
                    if (gs < firstChamber.MinBound || gs > firstChamber.MaxBound)
                        break;
                }
                if (secondChamber.Placed)
                {
                    gs = rowSave.QPointX + offset - secondChamber.Position;
                    if (gs < secondChamber.MinBound || gs > secondChamber.MaxBound)
                        break;
                }
                // RICALCOLA YCLAMP
                rowSave.CollectChildLimits(index, rowF, yClamp);
                // An accepted child must also pass the collision check with its own limits added,
                // and CheckSpecialProfile.
                if (CollidesWithLimits(yClamp) || CheckSpecialProfile(rowSave, rowF, ref gdSpace, ref gdSpace3) == false)
                    break;
                // Offsets from the last accepted child are the ones used for the code-2412 rows.
                gdSpace4 = gdSpace;
                gdSpace5 = gdSpace3;
                rowIns2 = rowF.Duplicate();
                totalCut++;
                // Min and max start at 0, so the kept extent always includes the row's origin;
                // offsets 100 and 250 give 0..250.
                gdFCm = System.Math.Min(gdFCm, offset);
                gdFCM = System.Math.Max(gdFCM, offset);
            }
            if (totalCut == 0)
                return false;
            // A non-zero sum of the special offsets adds two code-2412 rows with VWorkLength 2.
            // One, shifted by those offsets, closes the kept part; the other, at the last kept
            // child, opens the remainder.
            if (System.Math.Abs(gdSpace4 + gdSpace5) > 0.0)
            {
                // CREA RIGA DEL TAGLIO DI SCARTO
                rowIns3 = new RowMxPezzoOut(job, machine);
                rowIns3.Codop = 2412;
                rowIns3.Faccia = rowSave.Faccia;
                rowIns3.NumMacc = rowSave.NumMacc;
                rowIns3.NumGruppo = rowSave.NumGruppo;
                rowIns3.ColTn[0] = rowSave.ColTn[0];
                rowIns3.ColTn[1] = rowSave.ColTn[1];
                // Last accepted child shifted by gdSpace4 along IVectorX and gdSpace5 along
                // JVectorY.
                rowIns3.QPointX = rowIns2.QPointX + gdSpace4 * rowSave.IVectorX;
                rowIns3.QPointY = rowIns2.QPointY + gdSpace5 * rowSave.JVectorY;
                rowIns3.QPointZ = rowIns2.QPointZ;
                rowIns3.VWorkLength = 2.0;
                // Widens the kept extent by the X offset, in whichever direction it points.
                gdFCm = System.Math.Min(gdFCm, gdFCm + gdSpace4);
                gdFCM = System.Math.Max(gdFCM, gdFCM + gdSpace4);

                rowIns4 = new RowMxPezzoOut(job, machine);
                rowIns4.Codop = 2412;
                rowIns4.Faccia = rowSave.Faccia;
                rowIns4.NumMacc = rowSave.NumMacc;
                rowIns4.NumGruppo = rowSave.NumGruppo;
                rowIns4.ColTn[0] = rowSave.ColTn[0];
                rowIns4.ColTn[1] = rowSave.ColTn[1];
                rowIns4.QPointX = rowIns2.QPointX;
                rowIns4.QPointY = rowIns2.QPointY;
                rowIns4.QPointZ = rowIns2.QPointZ;
                rowIns4.VWorkLength = 2.0;
            }

            // MODIFICA LE DIMENSIONI DEL PEZZO
            rowSave.GenericInt3 = 0;
            // Extents are stored in thousandths, rounded by Convert.ToInt32 to the nearest integer
            // with ties to even.
            rowSave.ColTn[5] = Convert.ToInt32(gdFCm * 1000.0);
            rowSave.ColTn[6] = Convert.ToInt32(gdFCM * 1000.0);
            // Children and segments past totalCut are dropped from the kept part, keeping both
            // lists aligned.
            piece.Segments.RemoveRange(totalCut, rowSave.GetChildren().Count - totalCut);
            rowSave.GetChildren().RemoveRange(totalCut, rowSave.GetChildren().Count - totalCut);
            if (System.Math.Abs(gdSpace4 + gdSpace5) > 0.0)
                rowSave.GetChildren().Add(rowIns3);

            // The remainder starts where the kept part's last child ends, and its anchor from
            // ComputeAnchorPoint becomes rowIns's position.
            pieceIns.StartPoint.x = piece.StartPoint.x + rowSave.GetChildren()[rowSave.GetChildren().Count - 1].QPointX;
            pieceIns.StartPoint.y = piece.StartPoint.y + rowSave.GetChildren()[rowSave.GetChildren().Count - 1].QPointY;
            pieceIns.StartPoint.z = rowSave.GetChildren()[rowSave.GetChildren().Count - 1].QPointZ;
            pieceRef = pieceIns.ComputeAnchorPoint(machine, slot, tool);

            rowIns.QPointX = pieceRef.x;
            rowIns.QPointY = pieceRef.y;
            rowIns.QPointZ = pieceRef.z;
            // Remainder work length: Z of the kept part's last child minus rowSave.GenericDouble1.
            rowIns.QWorkLength = rowSave.GetChildren()[rowSave.GetChildren().Count - 1].QPointZ - rowSave.GenericDouble1;
            gdFCm = gdFCM = 0.0;
            // The remainder drops exactly the totalCut children and segments that rowSave kept.
            rowIns.GetChildren().RemoveRange(0, totalCut);
            pieceIns.Segments.RemoveRange(0, totalCut);
            if (System.Math.Abs(gdSpace4 + gdSpace5) > 0.0)
                rowIns.GetChildren().Insert(0, rowIns4);
            // If every child was kept and no code-2412 rows were added, nothing remains and no row
            // is inserted, although rowSave's extents were still rewritten.
            if (rowIns.GetChildren().Count == 0)
                return true;
            // RICONFIGURA LE LAVORAZIONI IN BASE ALLO SPOSTAMENTO
            foreach (RowMxPezzoOut rowF2 in rowIns.GetChildren())
            {
                // Rebases each remaining child on the kept part's last child and rebuilds the
                // remainder's extent from 0.
                rowF2.QPointX -= rowSave.GetChildren()[rowSave.GetChildren().Count - 1].QPointX;
                rowF2.QPointY -= rowSave.GetChildren()[rowSave.GetChildren().Count - 1].QPointY;
                gdFCm = System.Math.Min(gdFCm, rowF2.QPointX * rowIns.IVectorX + rowF2.QPointY * rowIns.JVectorX + rowF2.QPointZ * rowIns.KVectorX);
                gdFCM = System.Math.Max(gdFCM, rowF2.QPointX * rowIns.IVectorX + rowF2.QPointY * rowIns.JVectorX + rowF2.QPointZ * rowIns.KVectorX);
            }
            rowIns.ColTn[5] = Convert.ToInt32(gdFCm * 1000.0);
            rowIns.ColTn[6] = Convert.ToInt32(gdFCM * 1000.0);
            // INSERISCE IL ROW
            rows.Insert(index + 1, rowIns);
            // The remainder's profile cut is checked against machine and tool only after the row
            // is in the list.
            pieceIns.Validate(machine, tool, null, true);
            return true;
        }

        /// <summary>
        /// Divide il pannello in due pezzi
        /// </summary>
        private bool SplitPanel(int index)
        {
            // Splits a panel at the chambers' reach, in the direction given by the sign of its
            // first child's X. rowSave keeps space2, and rowIns, inserted at index+1, starts
            // space2 further on with the rest.
            double spazio = 0.0;
            double gdSpace2 = 0.0;
            double space2 = 0.0;
            double gs = 0.0;
            // rowSave is rows[index] itself and is changed in place; rowIns is its duplicate.
            RowMxPezzoOut rowSave = rows[index];
            RowMxPezzoOut rowIns = rowSave.Duplicate();
            // Signed extent of the panel: 800 extends forward, -800 backward.
            double riferimento = rowSave.GetChildren()[0].QPointX;
            if (riferimento >= 0.0)
            {
                if (secondChamber.Placed)
                {
                    gs = rowSave.QPointX - secondChamber.Position;
                    // Forward: room left before the second chamber's MaxBound, or the first's when
                    // the second is not placed. QPointX 300, Position 200 and MaxBound 500 give
                    // 400.
                    space2 = secondChamber.MaxBound - gs;
                }
                else
                {
                    gs = rowSave.QPointX - firstChamber.Position;
                    space2 = firstChamber.MaxBound - gs;
                }
                // With no room left, the full span of the first chamber is used.
                if (space2 <= 0.001)
                    space2 = firstChamber.MaxBound - firstChamber.MinBound;
            }
            else
            {
                if (firstChamber.Placed)
                {
                    gs = rowSave.QPointX - firstChamber.Position;
                    // Backward mirror: a negative room below MinBound, falling back to minus the
                    // first chamber's span.
                    space2 = firstChamber.MinBound - gs;
                }
                else
                {
                    gs = rowSave.QPointX - secondChamber.Position;
                    space2 = secondChamber.MinBound - gs;
                }
                if (space2 >= -0.001)
                    space2 = firstChamber.MinBound - firstChamber.MaxBound;
            }
            // A zero result, for example from a span of 0, means no split.
            if (System.Math.Abs(space2) <= 0.001)
                return false;
            rowSave.GenericInt3 = 0;
            // The kept part ends at space2. With extent 800 and space2 400 both rows hold 400, and
            // the kept part's ColTn 5 and 6 become 0 and 400000.
            rowSave.GetChildren()[0].QPointX = space2;
            // The first segment of the cut piece is shortened to match the child.
            rowSave.GetEntries()[0].GetCutPiece().Segments[0].EndPoint.x = rowSave.GetEntries()[0].GetCutPiece().StartPoint.x + space2;
            // CALCOLO DIMENSIONI PEZZO PADRE
            gdSpace2 = System.Math.Min(0.0, rowSave.GetChildren()[0].QPointX);
            spazio = System.Math.Max(0.0, rowSave.GetChildren()[0].QPointX);
            rowSave.ColTn[5] = Convert.ToInt32(gdSpace2 * 1000.0);
            rowSave.ColTn[6] = Convert.ToInt32(spazio * 1000.0);
            //
            rowIns.QPointX += space2;
            // The child keeps the remainder, and its cut piece starts where the kept piece's first
            // segment now ends.
            rowIns.GetChildren()[0].QPointX = riferimento - space2;
            rowIns.GetEntries()[0].GetCutPiece().StartPoint.x = rowSave.GetEntries()[0].GetCutPiece().Segments[0].EndPoint.x;
            // CALCOLO DIMENSIONI PEZZO FIGLIO
            gdSpace2 = System.Math.Min(0.0, rowIns.GetChildren()[0].QPointX);
            spazio = System.Math.Max(0.0, rowIns.GetChildren()[0].QPointX);
            rowIns.ColTn[5] = Convert.ToInt32(gdSpace2 * 1000.0);
            rowIns.ColTn[6] = Convert.ToInt32(spazio * 1000.0);
            // INSERISCE IL ROW
            rows.Insert(index + 1, rowIns);
            return true;
        }

        /// <summary>
        /// CERCA UNA DISPOSIZIONE ALTERNATIVA DELLE CAMERE, VERIFICANDO SE C'E' LO
        /// SPAZIO NECESSARIO 
        /// </summary>
        private bool TryAlternativePlacement(int index)
        {
            // Tries both orders (first chamber leading, then second chamber leading) with two
            // variants for each chamber. It keeps the pair with the highest score from
            // CountBestShiftFromStart and CountBestShiftFromEnd, commits it, and records it as
            // codop 40 rows at the row's X. Returns whether any pair was found.
            bool lg = false;
            int countFirst = 0;
            int countSecond = 0;
            int gsInsert = 0;
            int sw3 = 0;
            int gdSpeck = 0;
            int gdSocu1 = 0;
            int flagsAfter = 0;
            // Working copies are reset from the real chambers for each candidate; rowH and rowKeep
            // hold the best pair so far.
            PlacementSearch rowFC = firstChamber.Clone();
            PlacementSearch rowFS = secondChamber.Clone();
            PlacementSearch rowH = null;
            PlacementSearch rowKeep = null;
            for (short i = 0; i <= 1; i++)
            {
                rowFC.CopyStateFrom(firstChamber);
                rowFS.CopyStateFrom(secondChamber);
                rowFS.AdvanceSide();
                // i selects the variant. Only a positive count lets the pair be considered.
                countFirst = rowFC.CountBestShiftFromStart(rowFS, index, i, forcedMode);
                if (countFirst > 0)
                {
                    for (short j = 0; j <= 1; j++)
                    {
                        // Score of this candidate; 0 means rejected.
                        gsInsert = 0;
                        rowFS.CopyStateFrom(secondChamber);
                        // In forced mode the second chamber is not counted; only its advanced side
                        // is kept as the socket.
                        if (forcedMode)
                        {
                            gsInsert = countFirst;
                            gdSpeck = rowFS.AdvanceSide();
                        }
                        else
                        {
                            rowFS.AdvanceSide();
                            countSecond = rowFS.CountBestShiftFromEnd(rowFC, index, j, forcedMode);
                            if (countSecond > 0)
                            {
                                // Non-forced score is the smaller of the two counts, so both
                                // chambers must reach it.
                                gsInsert = System.Math.Min(countFirst, countSecond);
                                gdSpeck = 0;
                            }
                        }
                        // SALVA GLI ASSEGNAMENTI
                        if (gsInsert > sw3)
                        {
                            sw3 = gsInsert;
                            rowH = rowFC.Clone();
                            rowKeep = rowFS.Clone();
                            gdSocu1 = gdSpeck;
                            lg = true;
                        }
                    }
                }
            }
            // Returns false when nothing was found and no second cut pass exists. In every other
            // case the reverse order is tried too.
            if (lg == false && machine.GetCutPasses()[1].IsEnabled() == false)
                return false;
            for (short i = 0; i <= 1; i++)
            {
                rowFC.CopyStateFrom(firstChamber);
                rowFS.CopyStateFrom(secondChamber);
                // Reverse order: the first chamber's side is advanced and the second chamber is
                // counted from the end first.
                rowFC.AdvanceSide();
                countSecond = rowFS.CountBestShiftFromEnd(rowFC, index, i, forcedMode);
                if (countSecond > 0)
                {
                    for (short j = 0; j <= 1; j++)
                    {
                        gsInsert = 0;
                        rowFC.CopyStateFrom(firstChamber);
                        if (forcedMode)
                        {
                            gsInsert = countSecond;
                            gdSpeck = rowFC.AdvanceSide();
                        }
                        else
                        {
                            rowFC.AdvanceSide();
                            countFirst = rowFC.CountBestShiftFromStart(rowFS, index, j, forcedMode);
                            if (countFirst > 0)
                            {
                                gsInsert = System.Math.Min(countFirst, countSecond);
                                gdSpeck = 0;
                            }
                        }
                        // SALVA GLI ASSEGNAMENTI
                        if (gsInsert > sw3)
                        {
                            sw3 = gsInsert;
                            rowH = rowFC.Clone();
                            rowKeep = rowFS.Clone();
                            gdSocu1 = gdSpeck;
                            lg = true;
                        }
                    }
                }
            }

            // APPLICA CIO' CHE E' STATO TROVATO
            if (lg == true)
            {
                // Same before/after codop 40 pair as Cut with direction 0: the socket-0 row stays
                // only when the flag sum is 3.
                int flagsBefore = GetChamberFlags();
                // AGGIUNGE UN ROW
                AddSuction(rows[index].QPointX, 0);
                firstChamber.CopyStateFrom(rowH);
                secondChamber.CopyStateFrom(rowKeep);
                flagsAfter = GetChamberFlags();
                if (flagsBefore + flagsAfter != 3)
                    outputRows.RemoveAt(outputRows.Count - 1);
                // The socket is 0 in non-forced mode and the advanced side in forced mode.
                AddSuction(rows[index].QPointX, gdSocu1);
            }
            return lg;
        }

        /// <summary>
        /// Cerca la direzione del taglio tra le righe
        /// </summary>
        private short FindCutDirection(int first, int last, bool check)
        {
            // The first chamber is asked before the second, and the first placed chamber whose
            // CheckRange gives a nonzero direction decides. 0 means neither gave one or neither is
            // placed.
            short direction = 0;
            if (firstChamber.Placed == true)
            {
                direction = firstChamber.CheckRange(first, last, check);
                if (direction != 0)
                    return direction;
            }
            if (secondChamber.Placed == true)
            {
                direction = secondChamber.CheckRange(first, last, check);
                if (direction != 0)
                    return direction;
            }
            return 0;
        }

        /// <summary>
        /// RESTITUISCE SE UNA CAMERA COLLIDE CON I LIMITI
        /// </summary>
        /// <param name="yClamp"></param>
        /// <returns></returns>
        private bool CollidesWithLimits(List<Interval> yClamp)
        {
            // Unplaced chambers are ignored; true as soon as one placed chamber hits an interval.
            if (firstChamber.Placed == true && firstChamber.CollidesWithObstacles(yClamp) == true)
                return true;
            if (secondChamber.Placed == true && secondChamber.CollidesWithObstacles(yClamp) == true)
                return true;
            return false;
        }

        /// <summary>
        /// Controlla se il profilo speciale non da problemi di collisioni nell'assegnamento
        /// automatico delle ventose
        /// </summary>
        private bool CheckSpecialProfile(RowMxPezzoOut rowIni, RowMxPezzoOut rowF, ref double minx, ref double miny)
        {
            // Returns true at once for tools whose sub work code is not 110. For 110 it derives an
            // extra clearance when the child lies near a board edge and returns it through minx
            // and miny. It then checks the shifted point against each placed chamber and the
            // slot's start range.
            ProfileCut pezzo = rowIni.GetEntries()[0].GetProfileCut();
            ToolPass tool = rowIni.GetEntries()[0].GetPass();
            TrackSlot slot = machine.FindSegmentNode(tool.GetChannelNumber());
            int side = 0;
            double gdFCm = 0.0;
            double gdFCM = 0.0;
            double gdLength = 0.0;
            double gdHeight = 0.0;
            double gs = 0.0;
            double gdSpace2 = 0.0;
            double gdSpace = 0.0;
            // INIT
            minx = 0.0;
            // Both outputs are zeroed first, so callers get zero offsets for other tools and for
            // interior points.
            miny = 0.0;
            // CERCA SE E' UN PROFILO SPECIALE
            if (tool.GetSubWorkCode() == 110)
            {
                // Half the larger of depth and peak, plus 1: depth 6 and peak 4 give 4.
                double margin = System.Math.Max(tool.GetDepth(pezzo.Face), tool.GetPeakValue()) / 2.0 + 1.0;
                // The child's offset projected on the row's X and Y directions; added to the piece
                // start they give its board coordinates.
                gdFCm = rowF.QPointX * rowIni.IVectorX + rowF.QPointY * rowIni.JVectorX + rowF.QPointZ * rowIni.KVectorX;
                gdFCM = rowF.QPointX * rowIni.IVectorY + rowF.QPointY * rowIni.JVectorY + rowF.QPointZ * rowIni.KVectorY;
                gdLength = pezzo.StartPoint.x + gdFCm;
                gdHeight = pezzo.StartPoint.y + gdFCM;
                // Edge code: 4 near X 0 and 2 near board width (within 10). 1 and 3 apply to Y at
                // or beyond 0 or board height in those bands, and within 40 of them elsewhere. An
                // interior point keeps 0.
                if (gdLength <= 10.0)
                {
                    if (gdHeight <= 0.0)
                        side = 1;
                    else if (gdHeight >= job.GetBoardHeight())
                        side = 3;
                    else
                        side = 4;
                }
                else if (gdLength >= (job.GetBoardWidth() - 10.0))
                {
                    if (gdHeight <= 0.0)
                        side = 1;
                    else if (gdHeight >= job.GetBoardHeight())
                        side = 3;
                    else
                        side = 2;
                }
                else if (gdHeight <= 40.0)
                    side = 1;
                else if (gdHeight >= (job.GetBoardHeight() - 40.0))
                    side = 3;
                // ASSEGNA VALORI SE SONO PASSATE LE PRECEDENTI VALUTAZIONI
                if (side == 1)
                    miny = -(gdHeight + margin);
                else if (side == 3)
                    miny = job.GetBoardHeight() - gdHeight + margin;
                else if (side == 2)
                    minx = job.GetBoardWidth() - gdLength + margin;
                else if (side == 4)
                    minx = -(gdLength + margin);
                // CONTROLLA LE CAMERE
                if (firstChamber.Placed)
                {
                    // Offsets reach past the edge by the margin: height 20 with margin 4 on edge 1
                    // gives miny -24. The X target including minx is checked against each placed
                    // chamber's bounds.
                    gs = rowIni.QPointX + gdFCm + minx - firstChamber.Position;
                    if (gs < firstChamber.MinBound || gs > firstChamber.MaxBound)
                        return false;
                }
                if (secondChamber.Placed)
                {
                    gs = rowIni.QPointX + gdFCm + minx - secondChamber.Position;
                    if (gs < secondChamber.MinBound || gs > secondChamber.MaxBound)
                        return false;
                }
                // ALTEZZA MASSIMA
                gdSpace = System.Math.Min(slot.StartBounds.MaxValue, machine.GetRouterSettings().CeilingLevel());
                gdSpace2 = rowIni.QPointY + gdFCM + miny;
                if (gdSpace2 < slot.StartBounds.MinValue || gdSpace2 > gdSpace)
                    return false;
            }
            return true;
        }

        #endregion Private_Methods

        /// <summary>
        /// Finds the marker row added by InsertStartNotch.
        /// </summary>
        private static bool IsStartMarker(RowMxPezzoOut row)
        {
            return (row.Orig == -1);
        }

        /// <summary>
        /// Same test as IsPlaceableRow; used by RemoveEndNotches to find the first real row.
        /// </summary>
        private static bool IsRemovableRow(RowMxPezzoOut row)
        {
            return (row.IsKnownCode() && row.Orig > 0);
        }

        /// <summary>
        /// Matches a row whose ColTn[2] is 5002; used to place the start strip in the alternate-cut
        /// path.
        /// </summary>
        private static bool IsSpecialRow(RowMxPezzoOut row)
        {
            return (row.ColTn[2] == 5002L);
        }

        /// <summary>
        /// Finds the row added by InsertGlassNotch.
        /// </summary>
        private static bool IsHeaderMarker(RowMxPezzoOut row)
        {
            return (row.Orig == -2);
        }

        /// <summary>
        /// A row with a known code and Orig above 0, so the Orig -1 and -2 marker rows never match.
        /// </summary>
        private static bool IsPlaceableRow(RowMxPezzoOut row)
        {
            return (row.IsKnownCode() && row.Orig > 0);
        }
    }
}
