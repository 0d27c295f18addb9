/*
 * Checks one machining operation on a piece face against the tool table and the machine limits,
 * and gives the absolute points its tool path needs. CheckPlacement is the main entry: it finds
 * the tool by uj, fills uh and ui, lowers the depth for sub work code 42, mirrors through
 * ApplyMirror, checks the tool lengths and angles and sets the spindle sense, returning 0 or the
 * first error code hit. Flip, TrimOverlaps and ApplyMirror rewrite Face, the coordinates and the
 * segment list vh in place. The point getters then read whatever state those calls left. Duplicate
 * and PositionComparer let lists of pieces be copied and sorted.
 */
using System;
using System.Collections.Generic;

using ao;
using Technology;
using Machining;
using Machining.Setup;
using Layout2;
using Slots;
using Spindle.Correction;
using RalneVo.CadGeos.v2;
using RalneVo.TorriNia;
using Segments;
using Cutting;
using RalneVo.Tecno.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
using RalneVo.OptiCXP;
using Geometry;

namespace App.Layout
{
    /// <summary>
    /// Keeps the shared fields in ElementBase and adds the spindle sense restriction, the drilling
    /// step and the checks and point conversions for this kind of operation.
    /// </summary>
    class WorkPiece : ElementBase
    {
        #region Enumeratori
        /// <summary>
        /// ApplyRotationSense tests exactly these three values; any other value leaves the tool's
        /// rotation sense untouched and passes.
        /// </summary>
        internal enum TipoSensoRotaz
        {
            DEFAULT = 0, // Default
            Dx03 = 1, // Mozzo 03: Destra
            Sx04 = 2, // Mozzo 04: Sinistra
        }

        /// <summary>
        /// Sorts pieces by Face, then by tx.x, then by tx.y. Coordinates closer than 0.001 count as
        /// equal, so two pieces on the same face at x 10.0004 and 10.0009 are ordered by y.
        /// </summary>
        internal class PositionComparer : IComparer<WorkPiece>
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            int IComparer<WorkPiece>.Compare(WorkPiece o1, WorkPiece o2)
            {
                int va = 0;


                // The face number decides first; coordinates are compared only between pieces on
                // the same face.
                if (o1.Face == o2.Face)
                {
                    if (Math.Abs(o1.tx.x - o2.tx.x) < 0.001)
                    {
                        if (Math.Abs(o1.tx.y - o2.tx.y) < 0.001)
                            va = 0;
                        else if (o1.tx.y > o2.tx.y)
                            va = 1;
                        else
                            va = -1;
                    }
                    else if (o1.tx.x > o2.tx.x)
                        va = 1;
                    else
                        va = -1;
                }
                else if (o1.Face > o2.Face)
                    va = 1;
                else
                    va = -1;

                return va;
            }
        }
        #endregion

        #region Attributi
        /// <summary>
        /// Restricts the drill spindle direction; DEFAULT lets the tool choose, Dx03 and Sx04 force
        /// one direction in ApplyRotationSense.
        /// </summary>
        internal WorkPiece.TipoSensoRotaz sensorRotation;  // Si riferisce ai mozzi di trapani con asse perpendicolare alla rotaia
        /// <summary>
        /// Read first by ResolveDimension; a value of zero or below makes it fall back to the tool
        /// and then the setup. Duplicate copies it.
        /// </summary>
        internal double fixedSize;             // Step di foratura per le righe di fori
        #endregion

        #region Costruttore e distruttore
        /// <summary>
        /// Leaves every field at its default; Duplicate relies on it and then copies each value by
        /// hand.
        /// </summary>
        internal WorkPiece()
        {
        }

        /// <summary>
        /// Passes the job, the record list and the index straight to ElementBase, which reads the
        /// values from them.
        /// </summary>
        internal WorkPiece(CuttingJob job, List<Records.ProfileRecord> records, int index) : base(job, records, index)
        {
        }
        #endregion

        #region Metodi
        // Impostali i parametri aggiuntivi
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void TrimOverlaps(MachineSetup listino, ToolCorrection tl, RowMxPezzoOut info)
        {
            // Faces 4 and 6 keep their segments unsplit.
            if (Face == 4 || Face == 6)
            {
                // Il resto in su non è valido
                return;
            }

            double diam = 0.0;
            // Distance between the two VR values of the output row, without sign: VRu 10 and VRe 4
            // give 6.
            double fR = Math.Abs(info.VRu - info.VRe);
            // Only face 1 gets a real radius: half of the largest of uv, the base height and the
            // tool's second length. Face 5 gets 9999, and the other faces keep 0.
            if (Face == 1)
            {
                diam = Math.Max(uv, listino.BaseHeight());
                diam = Math.Max(diam, tl.GetSecondLength()) / 2;
            }
            else if (Face == 5)
                diam = 9999;

            List<PathSegment> daAggiungere = new List<PathSegment>();

            // The first test is a signed difference, not an absolute one, so it holds for any fR
            // up to the span plus 0.001. With diam 9999, face 5 skips splitting only if tx.y
            // exceeds the first axis pitch by more than 9999.
            if ((fR - listino.FirstAxisSpan() < 0.001) && ((tx.y - diam) > listino.Axes()[0].Pitch()))
            {
                return;
            }

            // Copies Origin, so moving the split point later never changes Origin itself.
            Point3D p = new Point3D(Origin.x, Origin.y, Origin.z);
            foreach (PathSegment fb in vh)
            {
                // Each segment is split at the start of the segment before it; the first one is
                // split at Origin.
                foreach (PathSegment tes in fb.SplitPath(p))
                {
                    daAggiungere.Add(tes);
                }

                // The split point moves only after the current segment has been split.
                p.X = fb.start.x;
                p.Y = fb.start.y;
                p.Z = fb.start.z;
            }

            // vh is rebuilt only after the loop, because changing it while it is being enumerated
            // would throw.
            vh.Clear();
            foreach (PathSegment ds in daAggiungere)
            {
                vh.Add(ds);
            }
        }

        // Clono
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal WorkPiece Duplicate()
        {
            // Field by field copy: value fields are assigned, the segments get new copies through
            // CopySegment, and the points are written into the new object's own point instances
            // through PntSet or X/Y/Z.
            WorkPiece o1 = new WorkPiece();

            // Metodo genitore
            o1.uz = uz;
            o1.uy = uy;
            o1.Code = Code;
            o1.um = um;
            o1.uw = uw;
            o1.uv = uv;
            o1.Face = Face;
            o1.vb = vb;
            o1.uj = uj;
            o1.uq = uq;
            o1.ug = ug;
            o1.uf = uf;
            o1.va = va;
            o1.ur = ur;
            o1.us = us;
            o1.ut = ut;

            // Deep copy: later edits to the clone's segments, such as Mirror in Flip, leave the
            // source untouched.
            foreach (PathSegment o2 in vh)
            {
                o1.vh.Add(o2.CopySegment());
            }

            o1.ui = ui;
            o1.uh = uh;
            o1.vd = vd;
            o1.ve = ve;
            o1.vf = vf;
            o1.up = up;
            o1.uo = uo;

            // Questo metodo
            o1.sensorRotation = sensorRotation;
            o1.Kind = Kind;
            o1.vc = vc;
            // Array.Copy needs o1.vg to be non-null already and at least vg.Length long; the empty
            // constructor must supply it.
            Array.Copy(vg, o1.vg, vg.Length);
            o1.ul = ul;
            o1.ux = ux;
            o1.uu = uu;
            o1.fixedSize = fixedSize;

            o1.tt.PntSet(tt.x, tt.y, tt.z);
            o1.Origin.PntSet(Origin.x, Origin.y, Origin.z);
            o1.End.PntSet(End.x, End.y, End.z);
            o1.tw.PntSet(tw.x, tw.y, tw.z);
            o1.ub.X = ub.X;
            o1.ub.Y = ub.Y;
            o1.ub.Z = ub.Z;
            o1.uc.X = uc.X;
            o1.uc.Y = uc.Y;
            o1.uc.Z = uc.Z;
            o1.ud.X = ud.X;
            o1.ud.Y = ud.Y;
            o1.ud.Z = ud.Z;

            return o1;
        }

        // Recupero la velocità di spostamento
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal double ResolveDimension(MachineSetup listino, ToolCorrection tl, double l1)
        {
            // Uses the first positive value in a fallback chain and never returns zero or below.
            // Example: fixedSize 0 and fourth length 0, with l1 200 and insert velocity 50, give
            // 200 * 50 / 100 = 100. If all are zero, the result is 1.
            double o1 = fixedSize;

            if (o1 <= 0)
                o1 = tl.GetFourthLength();

            if (o1 <= 0)
                o1 = l1 * listino.InsertVelocity() / 100;

            if (o1 <= 0)
                o1 = 1;

            return o1;
        }

        // Controllo la compatibilità con la dimensione massima del vetro
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsInsideBounds(CuttingJob tc, MachineSetup listino, ToolCorrection tl)
        {
            // The clearance starts as the larger of the tool's primary angle value for this face
            // and the base height, then is halved after being maxed with the second length.
            double rP = Math.Max(tl.GetPrimaryAngle(Face), listino.BaseHeight());
            // Only the operation origin, moved into world coordinates, is tested, not the segment
            // ends.
            CAD_PNT3D tp = ToWorld(Origin.x, Origin.y, Origin.z);
            // Face 5 always passes, and face 3 compares the bare origin y with the first axis
            // pitch, without any tool clearance.
            if (Face == 5)
            {
                return true;
            }
            else if (Face == 3)
            {
                return tp.y <= listino.Axes()[0].Pitch();
            }
            else if (Face == 4 || Face == 6)
            {
                if (null != tl)
                    rP = Math.Max(tl.GetPrimaryAngle(Face), tl.GetLimitB());
            }
            // Example: rP 40 and second length 60 give 30; with tp.y 500 and pitch 480, 500 - 30 =
            // 470 ≤ 480, so the piece fits.
            rP = Math.Max(rP, tl.GetSecondLength()) / 2;

            return (tp.y - rP) <= listino.Axes()[0].Pitch();
        }

        // Controllo a 0
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsAboveGround(CuttingJob tc, MachineSetup listino, ToolCorrection tl)
        {
            // Same steps as IsInsideBounds, but the limit is y = 0 instead of the first axis
            // pitch.
            double rP = Math.Max(tl.GetPrimaryAngle(Face), listino.BaseHeight());
            CAD_PNT3D tp = ToWorld(Origin.x, Origin.y, Origin.z);
            if (Face == 5)
            {
                return true;
            }
            else if (Face == 3)
            {
                return tp.y <= 0;
            }
            else if (Face == 4 || Face == 6)
            {
                if (null != tl)
                    rP = Math.Max(tl.GetPrimaryAngle(Face), tl.GetLimitB());
            }
            rP = Math.Max(rP, tl.GetSecondLength()) / 2;

            // Example: tp.y 20 and rP 25 give -5 ≤ 0, so the check passes.
            return (tp.y - rP) <= 0;
        }

        // Ribaltamento del pezzo
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool ApplyMirror(CuttingJob tc, ToolCorrection tl)
        {
            // l1 holds the face before any swap. If either mirror changes Face, l1 gets the old
            // face, and the final test puts it back and reports failure.
            int l1 = Face;

            // A front mirror reflects tt.x over va, negates the X of the three direction vectors,
            // sets uy to 180 - uy and up to 1 - up, and swaps faces 4 and 6.
            if (tc.HasFront())
            {
                tt.x = va - tt.x;
               ub.X *= -1;
                uc.X *= -1;
                ud.X *= -1;

                uy = 180.0 - uy;
                vj();

                up = 1 - up;

                if (Face == 4)
                {
                    l1 = Face;
                    Face = 6;
                }
                else if (Face == 6)
                {
                    l1 = Face;
                    Face = 4;
                }
            }

            // A back mirror reflects tt.y over vb, negates the Y components and the angle uy, and
            // swaps faces 3 and 5.
            if (tc.HasBack())
            {
               tt.y = vb - tt.y;
                ub.Y *=-1;
                uc.Y *= -1;
                ud.Y *= -1;

                uy *= -1;
                vj();

                if (Face == 3)
                {
                    l1 = Face;
                    Face = 5;
                }
                else if (Face == 5)
                {
                    l1 = Face;
                    Face = 3;
                }
            }

            // The face is restored, but the coordinate, angle and up changes made above stay in
            // place. Faces 1, 2 and any face left unchanged return true.
            if (l1 != Face)
            {
                Face = l1;
                return false; // Non è possibile
            }
            return true;
        }

        // Controllo la compatibilità della singola lavorazione
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int CheckPlacement(CuttingJob tc, JobRunner tb, TechnologyLoader tecno)
        {
            // Checks run in a fixed order and the first failure returns its code. The checks
            // before it may already have changed uh, ui, Kind, Origin.z, vh, Face, up and the
            // tool's rotation sense, and those changes are not rolled back.
            int va=0;
            HeadPairLayout tk = null;
            ToolCorrection tl = null;

            // Controllo angolo di foratura minore di 90° (42)
            if ((Code == 206) && (uz < -90 || uz > 0))            
                return 124;
            
            // Collego la tabella delle impronte
            vk(tc);

            // Returns 105 when the tool table has no entry for uj.
            tl = tb.FindOperationByIndex(uj);
            if (tl == null)
            {
                return 105; // Impronta non trovata
            }

            // Tools with sub work code 49 skip the uj range test but need a positive corrected
            // secondary angle on this face. All other tools need uj between 1000 and 9999.
            if ((int)tl.GetSubWorkCode() != 49)
            {
                if (uj < 1000 || uj > 9999)
                    return 182; // Impronta non trovata    
            }
            else
            {
                // Verifico che l'utensile sia possibile
                if (tl.GetCorrectedSecondaryAngle(Face) <= 0)
                    return 105; // Impronta non trovata
            }

            // uh and ui are 1-based indexes: uh picks the machine and ui the slot inside the
            // section found by code ui.
            uh = tl.GetPassNumber();
            ui = tl.GetWorkNumber();

            // Identificazione colonna di lavoro
            if (uh > tb.GetMachines().Count)
                return 180; //Colonna non presente nel banco

            tk = tb.GetMachines()[uh - 1].FindSectionByCode(ui);
            if (tk == null)
                return 181; //Lavorazione non presente nella colonna

            if (ui > tk.Slots().Count)
                return 181; //Lavorazione non presente nella colonna

            // Only slots reporting IsFixed go on; any other slot returns 118.
            if (tk.Slots()[ui - 1].IsFixed() == false)
                return 118; //Lavorazione bloccata per i controlli speciali

            // Aggiorno i valori di default senza i limiti utensile
            va = CheckWorkType(tl);
            if (va > 0)
                return va;

            // Kind is set only after CheckWorkType has accepted the sub work code.
            Kind = (int)tl.GetSubWorkCode();

            // Pezzo rovescio
            if (tl.GetSubWorkCode() == 42)
            {
                // Sub work code 42 lowers the origin and the start, centre and end of every
                // segment by the tool's saved height, before the mirror and depth checks read
                // them.
                Origin.z -= tl.GetSavedHeight();
                foreach (PathSegment ln in vh)
                {
                    ln.start.z -= tl.GetSavedHeight();
                    ln.center.z -= tl.GetSavedHeight();
                    ln.end.z -= tl.GetSavedHeight();
                }
            }

            // Se necessario cambio i punti di attacco
            // Restituisco false se il pezzo non può passare
            if (ApplyMirror(tc, tl) == false)
                return 153; // Operazione di troncatura non ammessa dal pezzo

            // Faces above 6 are rejected after mirroring, so the face tested is the one
            // ApplyMirror left.
            if (Face > 6)
            {
                return 185; // Tipo di lavorazione non supportato
            }
           
            if (Face == 6)
                up = 0;

            // Se non è un taglio diritto non ho il senso di rotazione
            if (!tc.GetIsAutomatic())
                up = 0;

            // Verifico se la parte sfrido supera quella massima e' rimasta meno dello sfrido minimo
            double v1 = tl.GetEffectiveHeight();
            if ((tl.GetSubWorkCode()) != 42)
            {
                if (v1 == 0)
                    v1 = tl.GetCorrectedSecondaryAngle(Face);
                if (v1 > tl.GetCorrectedSecondaryAngle(Face))
                    return 152;
                if (-End.z > v1)
                    return 119;
            }

            if (tl.GetPrimaryAngle(Face) <= 0)
                return 104; // Utensile non trovato

            // A non-zero uz needs limit C, and also limit B unless the tool is code 49 on face 3
            // or 5. Code 49 on face 3 or 5 needs limit A instead.
            if (uz != 0) // Angolare
            {
                if (Face == 3 || Face == 5)
                {
                    if (tl.GetSubWorkCode() == 49 && tl.GetLimitA() <= 0)
                        return 195; // Lunghezza mancante per la taglierina e angolare           
                }
                if (tl.GetSubWorkCode() != 49 || (Face == 4 || Face == 6))
                {
                    if (tl.GetLimitB() <= 0)
                        return 196; // Diametro mancante per la trapanatura
                }
                if (tl.GetLimitC() <= 0)
                    return 197; // Lunghezza finale mancante per la trapanatura
            }

            if (Code == 206 && Face == 1)
            {
                return 185; // Tipo di lavorazione non supportato    
            }

            if (Face != 1)
            {
                // Exact double comparison: 90.0001 is rejected on every face except 1.
                if ((uy != 0) && (uy != 90) && (uy != 180) && (uy != 270))
                {
                    return 127; // Angolo del mozzo non compatibile con le macchine speciali
                }
            }

            // Determino il senso di rotazione trapano
            va = ApplyRotationSense(tl);
            if (va > 0)
                return va;

            return 0;
        }

        // Recupero il punto massimo di intrusione sul braccio
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override double GetHeight(MachineSetup listino, HeadSlot tb, ToolCorrection tl)
        {
            // Returns the highest Z the tool reaches: offset z + vc + default spacing + the tool
            // reach along the tilted axis.
            CAD_PNT3D tn;
            double l1 = 0, z = 0;
            double rP, rN;

            listino.GetDefaultSpacing(Code, 1, tl);
            tn = GetOffsetPoint(tb, tl);

            z = vc;
            z += listino.GetDefaultSpacing(Code, 1, tl);

            rP = Math.Max(tl.GetPrimaryAngle(Face), tl.GetSecondLength()) / 2;
            // uz is taken as degrees and made positive, so -30 and 30 give the same height.
            rN = Math.Abs(Angle.DegreesToRadian(uz));

            // The tilted reach is the corrected length times cos plus the half width times sin,
            // but never below limit C. Example: uz 30, length 50 and rP 10 give 43.3 + 5 = 48.3;
            // with limit C 40 the result is 48.3.
            l1 = Math.Max(tl.GetLimitC(), tl.GetCorrectedSecondaryAngle(Face) * Math.Cos(rN) + rP * Math.Sin(rN));
            z += l1;

            return tn.z + z;
        }

        // Converto un punto di inizio codice in assoluto
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D GetTopPoint(MachineSetup listino, HeadSlot tb, ToolCorrection tl)
        {
            CAD_PNT3D tp;
            double l1 = 0;

            // The start height leaves out Origin.z and adds the default spacing, unlike
            // GetSurfacePoint.
            l1 = tl.GetSavedFirstValue() + tl.GetCorrectedSecondaryAngle(Face);
            l1 += listino.GetDefaultSpacing(Code, Face, tl);

            tp = ToWorld(Origin.x, Origin.y, l1);
            tp.PntAdd(GetOffsetPoint(tb, tl));

            return tp;
        }

        // Converto un punto di inizio codice in assoluto
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D GetSurfacePoint(HeadSlot tb, ToolCorrection tl)
        {
            CAD_PNT3D tp;
            double l1 = 0;

            // Surface height is Origin.z plus the saved first value and the corrected secondary
            // angle, with no spacing.
            l1 = Origin.z + tl.GetSavedFirstValue() + tl.GetCorrectedSecondaryAngle(Face);
            tp = ToWorld(Origin.x, Origin.y, l1);
            tp.PntAdd(GetOffsetPoint(tb, tl));

            return tp;
        }

        // Converto un punto di passaggio o di fine codice in assoluto
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D GetNextPoint(MachineSetup listino, HeadSlot tb, ToolCorrection tl)
        {
            CAD_PNT3D tp;
            double x, y, z = 0, l1 = 0;

            z = listino.GetDefaultSpacing(Code, Face, tl);

            x = Origin.x;
            y = Origin.y;

            l1 = tl.GetSavedFirstValue() + tl.GetCorrectedSecondaryAngle(Face) + z;

            // With segments present, X and Y come from the start of the last segment in vh; with
            // an empty vh the origin is used.
            if (vh.Count > 0)
            {
                x = vh[vh.Count - 1].start.x;
                y = vh[vh.Count - 1].start.y;
            }

            tp = ToWorld(x, y, l1);
            tp.PntAdd(GetOffsetPoint(tb, tl));
            return tp;
        }

        // Offset della lavorazione
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override CAD_PNT3D GetOffsetPoint(HeadSlot tb, ToolCorrection tl)
        {
            // Adds the head slot offset, the tool offset and the tool's per-face weights, axis by
            // axis; the three getters above add this to their world points.
            CAD_PNT3D tn = new CAD_PNT3D();

            tn.x = tb.OffsetX + tl.OffsetX + tl.GetWeightFirst(Face);
            tn.y = tb.OffsetY + tl.OffsetY + tl.GetWeightSecond(Face);
            tn.z = tb.OffsetZ + tl.OffsetZ + tl.GetWeightThird(Face);

            return tn;
        }

        // Specchio dell'oggetto
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void Flip(CuttingJob tc, int i)
        {
            bool ua = false, fe = false;
            double fi = 0, ll = 0;

            // Acts only when the job's checksum at index i differs from uq. uq is then set to 1 -
            // uq, so a second call with the same checksum does nothing.
            if (tc.GetChecksums()[i] != uq)
            {
                uq = 1 - uq;
                // Faces 1 and 2 swap and mirror X, 4 and 6 swap and mirror Y, and 3 and 5 keep
                // their face but mirror both. Any other face mirrors nothing, but uq still toggles
                // and vk still runs.
                switch (Face)
                {
                    case 1:
                        Face = 2;
                        ua = true;
                        break;
                    case 2:
                        Face = 1;
                        ua = true;
                        break;
                    case 3:
                    case 5:
                        ua = true;
                        fe = true;
                        break;
                    case 4:
                        Face = 6;
                        fe = true;
                        break;
                    case 6:
                        Face = 4;
                        fe = true;
                        break;
                }

                if (ua == true)
                {
                    // End and tw swap while being mirrored, so End stays the lower X. Example:
                    // width 1000, End.x 100 and tw.x 300 become End.x 700 and tw.x 900.
                    Origin.x = tc.GetPieceWidth() - Origin.x;
                    fi = tc.GetPieceWidth() - End.x;
                    End.x = tc.GetPieceWidth() - tw.x;
                    tw.x = fi;
                }
                if (fe == true)
                {
                    Origin.y = tc.GetPieceDepth() - Origin.y;
                    ll = tc.GetPieceDepth() - End.y;
                    End.y = tc.GetPieceDepth() - tw.y;
                    tw.y = ll;
                }

                foreach (PathSegment o1 in vh)
                {
                    o1.Mirror(tc, ua, fe);
                }

                // Ricollego la tabella della lavorazione
                vk(tc);
            }
        }

        // Inclinazione del punto tavola X
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override bool IsAvailable(ToolCorrection tl)
        {
            return true;
        }

        // Controllo i limiti dell'utensile per inizio e fine codice
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override int CheckBounds(MachineSetup listino, ToolCorrection pezzoLav, CuttingJob tc)
        {
            // l1 and l2 are the X range and ff and fa the Y range. They are first remapped to
            // match the mirroring ApplyMirror applied, then tested against the setup limits A to
            // E.
            FaceGeometry tspes = tc.GetReportById(Face);
            double rP = Math.Max(pezzoLav.GetPrimaryAngle(Face), pezzoLav.GetSecondLength()) / 2;
            double l1 = End.x, l2 = tw.x, ff = End.y, fa = tw.y;

            // A front mirror reflects the X range over the piece width, swapping its ends, except
            // on faces 4 and 6.
            if (tc.HasFront() && Face != 4 && Face != 6)
            {
                l1 = tc.GetPieceWidth() - tw.x;
                l2 = tc.GetPieceWidth() - End.x;
            }

            // A back mirror reflects the X range over the piece height on faces 4 and 6, leaves
            // faces 3 and 5 unchanged, and reflects the Y range over the height on all other
            // faces.
            if (tc.HasBack())
            {
                if (Face == 4 || Face == 6)
                {
                    l1 = tc.GetPieceHeight() - tw.x;
                    l2 = tc.GetPieceHeight() - End.x;
                }
                else if (Face == 3 || Face == 5)
                {
                    // Nulla di fatto
                }
                else
                {
                    ff = tc.GetPieceHeight() - tw.y;
                    fa = tc.GetPieceHeight() - End.y;
                }
            }

            // Each limit is tested only when it is non-zero. Example: limit A 5, l1 2 and rP 10
            // give 2 - 10 = -8 < -5, so the code returns 191.
            double fs = listino.GetValueA(Face);
            if (fs != 0)
            {
                if (l1 - rP < -fs)
                    return 191;
            }
            fs = listino.GetValueB(Face);
            if (fs != 0)
            {
                if (l2 + rP > (tspes.SideAb() + fs))
                    return 192;
            }
            fs = listino.GetValueC(Face);
            if (fs != 0)
            {
              if (ff - rP < -fs)
                    return 193;
            }
            fs = listino.GetValueD(Face);
            if (fs != 0)
            {
                if (fa + rP > (tspes.SideAc() + fs))
                    return 194;
            }

            // Limit E compares vc + End.z on faces 1 and 2 and tw.z on the other faces.
            fs = listino.GetValueE(Face);
            if (fs != 0)
            {
                if (Face <= 2)
                {
                    if ((vc + End.z) < fs)
                        return 190;
                }
                else
                {
                    if (tw.z > fs)
                        return 190;
                }
            }

            return 0;
        }

        // Controllo il tipo di mozzo valido
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckWorkType(ToolCorrection tl)
        {
            // Only work type 2 with sub work codes 41, 42, 43, 45, 59 or 49 returns 0; every other
            // pair returns 103.
            if (tl.GetWorkType() == 2)
            {
                if (tl.GetSubWorkCode() == 41)
                    return 0;
                if (tl.GetSubWorkCode() == 42)
                    return 0;
                if (tl.GetSubWorkCode() == 43)
                    return 0;
                if (tl.GetSubWorkCode() == 45)
                    return 0;
                if (tl.GetSubWorkCode() == 59)
                    return 0;
                if (tl.GetSubWorkCode() == 49)
                    return 0;
            }

            return 103; // Tipo di impronta non valido nelle macchine a controllo numerico
        }

        // Valorizzo il tipo di senso di rotazione del trapano
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int ApplyRotationSense(ToolCorrection tl)
        {
            // DEFAULT changes only DX_SX to M03_DX. Dx03 and Sx04 reject a tool fixed to the
            // opposite sense with 189, and otherwise force their own sense on the shared tool.
            if (sensorRotation == WorkPiece.TipoSensoRotaz.DEFAULT)
            {
                // Scelgo quello che preferisce l'impronta
                if (tl.GetRotationSense() == ToolCorrection.SensoRotazInv.DX_SX)
                    tl.SetRotationSense(ToolCorrection.SensoRotazInv.M03_DX);
            }
            else if (sensorRotation == WorkPiece.TipoSensoRotaz.Dx03)
            {
                if (tl.GetRotationSense() == ToolCorrection.SensoRotazInv.M04_SX)
                    return 189;

                tl.SetRotationSense(ToolCorrection.SensoRotazInv.M03_DX);
            }
            else if (sensorRotation == WorkPiece.TipoSensoRotaz.Sx04)
            {
                if (tl.GetRotationSense() == ToolCorrection.SensoRotazInv.M03_DX)
                    return 189;

                tl.SetRotationSense(ToolCorrection.SensoRotazInv.M04_SX);
            }

            return 0;
        }
        #endregion
    }
}
