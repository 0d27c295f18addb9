/*
 * Finds free Y strips along one rail for each suction cup and places the cups in them.
 * TestaTraversa scans a bitmap row by row at the rail's X and builds a numbered list of free zones
 * per cup. Each zone is classed as under the piece, parking or offset. It then either keeps the
 * stored layout, when mVerificaZone finds the zones unchanged, or calls DefinisciPosizioneVentose,
 * which places cups bottom-up, retries by forcing cups into offset zones, then moves the middle
 * cup and keeps the layout GetVotoSpartizione scores best. DefnisciGruppiVentose and
 * GestisciGruppoVentose spread cups within shared zones, and SfasaValvoleTL moves cups off valve
 * bands when the plane type enables it.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace Bratelix.AutomaticBench.v2
{
    // **************************
    // * Classe Traversa        *
    // **************************
    //
    // * Contiene le informazioni necessarie per piazzare in X e Y le ventose
    //
    internal class clTraversa
    {
        // Numero Traversa
        public int Numero;
        // Indica se la traversa si trova al momento nell'area di parcheggio
        public int AreaParcheggio;
        // Diametro attacchi aria
        public double DiametriAttacchiVuoto;

        // Dimensione in X della traversa
        public double DimxRail;
        // Dimensione in Y della Traversa
        public double DimYTraversa;

        // Ingombro in X negativo
        public double IngombroXNeg;
        // Ingombro in X positivo
        public double IngombroXPos;

        // Limite in X massimo che può assumere la traversa
        public double LimiteXNegTraversa;
        /// <summary>
        /// TestaTraversa clamps PosX into the range from LimiteXNegTraversa to this value. It tests
        /// the unclamped XOrig against both limits, so a request outside the range yields no free
        /// zones for any cup.
        /// </summary>
        public double LimiteXPosTraversa;
        // Limite in Y massimo che possono assumere le ventose
        public double LimiteYNegVentosa;
        /// <summary>
        /// Upper Y bound for cups: TestaTraversa refuses any scan row whose step would pass it and
        /// trims zone heights so they end here, and GestisciGruppoVentose stacks parked groups
        /// downward from it.
        /// </summary>
        public double LimiteYPosVentosa;

        // Posizione in X da contenere nella collezione
        public double PosX;

        // Collezione di zone libere possibili
        public Microsoft.VisualBasic.Collection cZone;

        // Collezione di zone limite (in trasparenza) riferite alla X originale
        public Microsoft.VisualBasic.Collection cZoneLimits;
        // Collezione di zone limite (in trasparenza) riferite alla X del secondo filo zero
        public Microsoft.VisualBasic.Collection cZoneLimitsSF;
        //Collezione delle ventose di proprietà di questa traversa
        public Microsoft.VisualBasic.Collection cVentose;

        // Indica se la traversa è stata piazzata in Y le ventose
        public bool bPiazzata;
        // Indica se la traversa esplode sulla Y per colpire il secondo filo zero
        public bool bBloccataInX;
        // Offset Y del secondo filo zero
        public double dOffsetY2;
        // Diametro del secondo filo zero
        public double dDiametroY2;
        // Indica se stiamo utilizzando il filo zero
        public bool bConSecondoFiloZero;
        // Indica se il secondo filo zero è in tiro
        public bool bSecondoFiloZeroInTiro;

        /// <summary>
        /// Viene impostato quando il numero corrente di zone che si sta inserendo non eccede il numero massimo di zone x ogni ventosa
        /// </summary>
        int iVentoseSuZonaOffset;

        /// <summary>
        /// Table of Y values filled by AddYZonaUtileVentosa: the row index is the cup id, column 0
        /// holds how many values that cup has, and columns 1 onward hold the values in the order
        /// they were added.
        /// </summary>
        double[,] ElencoZone;
        /// <summary>
        /// Per-cup count of values stored in ElencoZone, indexed by cup id; it is raised before the
        /// value is written, so a cup's first value lands in column 1.
        /// </summary>
        int[] MaxZoneVentosa;
        /// <summary>
        /// Largest per-cup count seen so far, which is also the highest column index ElencoZone has
        /// been grown to.
        /// </summary>
        int MaxCount;

        // Classe inizializzata quando si instanzia una traversa
        public clTraversa()
        {
            // All four collections start empty, so mVerificaZone answers true straight away until
            // cups and reference limit zones have been added.
            cZone = new Microsoft.VisualBasic.Collection();
            cZoneLimits = new Microsoft.VisualBasic.Collection();
            cZoneLimitsSF = new Microsoft.VisualBasic.Collection();
            cVentose = new Microsoft.VisualBasic.Collection();
        }

        /// <summary>
        /// Aggiunge un limite di zona utile per la ventosa
        /// </summary>
        /// <param name="IdVentosa"></param>
        /// <param name="YPos"></param>
        public void AddYZonaUtileVentosa(int IdVentosa, double YPos)
        {
            // The count is raised first and then used as the column index. Example: a cup's third
            // value makes its count 3; if MaxCount was 2 the table grows to cVentose.Count + 1
            // rows by 4 columns, YPos goes to column 3 and column 0 becomes 3.
            MaxZoneVentosa[IdVentosa]++;
            if (MaxCount < MaxZoneVentosa[IdVentosa])
            {
                MaxCount = MaxZoneVentosa[IdVentosa];
                // Utils.CopyArray carries the existing values into the larger array; the row count
                // is recomputed from cVentose on each growth, and the + 1 keeps an id equal to the
                // cup count a valid row index.
                ElencoZone = (double[,])Utils.CopyArray(ElencoZone, new double[(cVentose.Count + 1), MaxCount + 1]);
            }

            ElencoZone[IdVentosa, MaxZoneVentosa[IdVentosa]] = YPos;
            // Column 0 repeats MaxZoneVentosa for this row, so a reader of ElencoZone alone can
            // tell how many Y values follow in the row.
            ElencoZone[IdVentosa, 0] = MaxZoneVentosa[IdVentosa];
        }

        /// <summary>
        /// Verifica se le zone sono le stesse rispetto a quelle di riferimento
        /// </summary>
        /// <returns></returns>
        public bool mVerificaZone()
        {
            // Reports whether each cup's freshly scanned zones still match the stored reference
            // limit zones, in which case TestaTraversa reuses the previous positions instead of
            // placing the cups again. With no cups or no reference zones the answer is true;
            // otherwise a rail whose PosX mGlobals.mXSottoPezzo reports as under the piece fails
            // at once.
            int iZones;
            bool bZoneOk;

            bZoneOk = true;

            if (cVentose.Count != 0)
            {
                if (cZoneLimits.Count != 0)
                {

                    if (mGlobals.mXSottoPezzo(PosX))
                    {
                        bZoneOk = false;
                    }
                    else
                    {
                        // The first difference found returns false immediately, so the remaining
                        // cups are not examined; true is returned only after every cup's zones
                        // have matched.
                        foreach (clVentosa cVentosa in cVentose)
                        {
                            // Zones are compared position by position from 1 to Count, so the same
                            // zones listed in a different order count as a mismatch.
                            if (bConSecondoFiloZero)
                            {
                                // Versione con secondo filo zero, alcune ventose non saranno appannate
                                // secondo le zone limite corrette, ma solo di quella SX o DX
                                if (cZoneLimitsSF == null)
                                {
                                    bZoneOk = false;
                                    return bZoneOk;
                                }
                                // A different zone count means the free space along the rail has
                                // changed shape, so the stored placement cannot be reused.
                                if (cVentosa.cZoneUtili.Count != cZoneLimitsSF.Count)
                                {
                                    bZoneOk = false;
                                    return bZoneOk;
                                }

                                var loopTo = cVentosa.cZoneUtili.Count;
                                for (iZones = 1; iZones <= loopTo; iZones++)
                                {
                                    // Collection items are typed as object, so the properties are
                                    // read by late binding. Any zone that is not a parking zone,
                                    // meaning one that TestaTraversa found under the piece, forces
                                    // a new placement even when its geometry matches.
                                    if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "bZonaParcheggio", new object[0], null, null, null))))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                    // Numero, PosY and DimensioneY must be exactly equal, with no
                                    // tolerance, so even a small shift of a zone edge between
                                    // scans counts as a change.
                                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "Numero", new object[0], null, null, null), NewLateBinding.LateGet(cZoneLimitsSF[iZones], null, "Numero", new object[0], null, null, null), false))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "PosY", new object[0], null, null, null), NewLateBinding.LateGet(cZoneLimitsSF[iZones], null, "PosY", new object[0], null, null, null), false))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "DimensioneY", new object[0], null, null, null), NewLateBinding.LateGet(cZoneLimitsSF[iZones], null, "DimensioneY", new object[0], null, null, null), false))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                }
                            }
                            else
                            {
                                if (cZoneLimitsSF == null)
                                {
                                    bZoneOk = false;
                                    return bZoneOk;
                                }
                                // Without the second zero line the scanned zones are checked
                                // against cZoneLimits, with the same count, parking, number,
                                // position and size tests as the branch above.
                                if (cVentosa.cZoneUtili.Count != cZoneLimits.Count)
                                {
                                    bZoneOk = false;
                                    return bZoneOk;
                                }

                                var loopTo1 = cVentosa.cZoneUtili.Count;
                                for (iZones = 1; iZones <= loopTo1; iZones++)
                                {
                                    if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "bZonaParcheggio", new object[0], null, null, null))))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "Numero", new object[0], null, null, null), NewLateBinding.LateGet(cZoneLimits[iZones], null, "Numero", new object[0], null, null, null), false))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "PosY", new object[0], null, null, null), NewLateBinding.LateGet(cZoneLimits[iZones], null, "PosY", new object[0], null, null, null), false))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(cVentosa.cZoneUtili[iZones], null, "DimensioneY", new object[0], null, null, null), NewLateBinding.LateGet(cZoneLimits[iZones], null, "DimensioneY", new object[0], null, null, null), false))
                                    {
                                        bZoneOk = false;
                                        return bZoneOk;
                                    }
                                }
                            }
                        }
                    }

                }
            }

            return bZoneOk;
        }

        public void AddVentosa(clVentosa Ventosa)
        {
            // The key is "n" followed by the number, with the leading sign space that Str adds
            // removed by Trim: Numero 3 gives "n3". Adding two cups with the same Numero makes
            // Collection.Add throw. Other methods index cVentose by position using Numero, so cups
            // are expected to be added in Numero order starting from 1.
            cVentose.Add(Ventosa, "n" + Strings.Trim(Conversion.Str(Ventosa.Numero)));
        }

        // **********************************************
        // * Posiziona le ventose all'interno delle zone*
        // * assegnando "cZonaRef" e "YPod"             *
        // **********************************************
        public bool DefinisciPosizioneVentose()
        {
            // Places every cup in its own zone list in two stages. A greedy bottom-up pass runs
            // first and is retried with more cups forced out of the piece zones until all fit or
            // none is left to force. A refinement then repacks the upper cups and tries moving the
            // middle cup, keeping whichever layout GetVotoSpartizione rates best.
            bool DefinisciPosizioneVentose = default;

            bool bRiprova;
            // dOffsetY carries the Y of the previously placed cup into the next cup's zone search,
            // so each search starts from where the cup before it ended up.
            double dOffsetY = 0d;
            clVentosa cVentosa;
            clVentosa MyCvendosa;

            clZonaLibera cZonaLibera;

            bRiprova = false;
            // Each pass of this loop tries a full placement. bRiprova becomes true either when all
            // cups are placed or when every cup is already forced into offset zones, so there are
            // at most cVentose.Count + 1 passes.
            while (!bRiprova)
            {
                // Setta lo zero sulla Y a partire dalla prima ventosa fino in fondo
                dOffsetY = 0d;
                foreach (clVentosa currentCVentosa in cVentose)
                {
                    cVentosa = currentCVentosa;

                    // First choice: a zone that is not a parking zone, so one lying under the
                    // piece. Cups flagged bForzaZonaOffset skip this step, which is how a retry
                    // pushes a cup off the piece. The first zone in scan order that
                    // mVerificaDimensioneLiberaZona accepts wins, and dOffsetY, passed by ref,
                    // holds the value that becomes QuotaYVentosa.
                    if (!cVentosa.bForzaZonaOffset)
                    {
                        foreach (clZonaLibera currentCZonaLibera in cVentosa.cZoneUtili)
                        {
                            cZonaLibera = currentCZonaLibera;

                            if (!cZonaLibera.bZonaParcheggio)
                            {
                                if (cVentosa.mVerificaDimensioneLiberaZona(cZonaLibera, ref dOffsetY, false, cVentose))
                                {
                                    cVentosa.QuotaYVentosa = dOffsetY;
                                    cVentosa.bPiazzata = true;
                                    cVentosa.bInParcheggio = false;
                                    cVentosa.cZonaRef = cZonaLibera;

                                    break;
                                }
                            }
                        }
                    }

                    // Second choice: an offset zone; the cup is then marked bInParcheggio, which
                    // keeps it out of the on-piece range used by the refinement and by the count
                    // TestaTraversa returns.
                    if (!cVentosa.bPiazzata)
                    {
                        foreach (clZonaLibera currentCZonaLibera1 in cVentosa.cZoneUtili)
                        {
                            cZonaLibera = currentCZonaLibera1;

                            if (cZonaLibera.bZonaOffset)
                            {
                                if (cVentosa.mVerificaDimensioneLiberaZona(cZonaLibera, ref dOffsetY, false, cVentose))
                                {
                                    cVentosa.QuotaYVentosa = dOffsetY;
                                    cVentosa.bPiazzata = true;
                                    cVentosa.bInParcheggio = true;
                                    cVentosa.cZonaRef = cZonaLibera;

                                    break;
                                }
                            }
                        }
                    }

                    // Last choice: a parking zone that is not an offset zone; the cup is also
                    // marked bInParcheggio.
                    if (!cVentosa.bPiazzata)
                    {
                        foreach (clZonaLibera currentCZonaLibera2 in cVentosa.cZoneUtili)
                        {
                            cZonaLibera = currentCZonaLibera2;

                            if (!cZonaLibera.bZonaOffset & cZonaLibera.bZonaParcheggio)
                            {
                                if (cVentosa.mVerificaDimensioneLiberaZona(cZonaLibera, ref dOffsetY, false, cVentose))
                                {
                                    cVentosa.QuotaYVentosa = dOffsetY;
                                    cVentosa.bPiazzata = true;
                                    cVentosa.bInParcheggio = true;
                                    cVentosa.cZonaRef = cZonaLibera;

                                    break;
                                }
                            }
                        }
                    }

                    // SfasaValvoleTL may move the cup and may unplace it if it then overruns its
                    // zone, so dOffsetY only advances for cups still placed after the shift.
                    if (cVentosa.bPiazzata)
                    {
                        SfasaValvoleTL(cVentosa, true);
                        if (cVentosa.bPiazzata)
                        {
                            dOffsetY = cVentosa.QuotaYVentosa;
                        }
                    }
                    else
                    {
                        // The first cup that finds no zone ends the pass; later cups keep whatever
                        // state they had, and VentosePiazzate reports the failure just below.
                        break;
                    }
                }

                if (!VentosePiazzate())
                {
                    // Se le ventose non sono tutte piazzate si forza in zona offset la prima ventosa non ancora forzata e si riprova,
                    // se sono già tutte forzate si esce
                    bool bCheck2 = true;
                    // Every cup is reset to unplaced with no zone, but only the first cup in
                    // collection order that is not yet forced gains bForzaZonaOffset. With cups 1
                    // and 2 already forced, cup 3 is forced next. If none was left to force,
                    // bCheck2 stays true and the loop ends with the cups unplaced.
                    foreach (clVentosa currentCVentosa1 in cVentose)
                    {
                        cVentosa = currentCVentosa1;

                        if (!cVentosa.bForzaZonaOffset & bCheck2)
                        {
                            cVentosa.bForzaZonaOffset = true;
                            bCheck2 = false;
                        }

                        cVentosa.bPiazzata = false;
                        cVentosa.cZonaRef = null;
                    }
                    bRiprova = bCheck2;
                    dOffsetY = 0d;
                }
                else
                {
                    bRiprova = true;
                }
            }

            // The refinement and group redistribution below run only when the greedy stage placed
            // every cup; otherwise the method returns leaving the cups unplaced.
            if (VentosePiazzate())
            {
                {
                    clVentosa PrimaVentosaPezzo = null;
                    clVentosa UltimaVentosaPezzo = null;

                    foreach (clVentosa currentCVentosa2 in cVentose)
                    {
                        cVentosa = currentCVentosa2;

                        // Sposto le ventose in modo che stiano in adiacenza fra loro
                        // Leggo la prma posizione ed ultima posizione della ventsa del pezzo
                        if (!cVentosa.bInParcheggio)
                        {
                            // PrimaVentosaPezzo ends as the lowest-numbered and UltimaVentosaPezzo
                            // as the highest-numbered cup not in parking; cups in parking that sit
                            // between them still count in the span.
                            if (PrimaVentosaPezzo is null)
                            {
                                PrimaVentosaPezzo = cVentosa;
                            }

                            UltimaVentosaPezzo = cVentosa;
                        }
                    }

                    // Refinement needs at least two different cups on the piece; with one or none
                    // only the group redistribution at the end runs.
                    if (PrimaVentosaPezzo != null && UltimaVentosaPezzo.Numero != PrimaVentosaPezzo.Numero)
                    {
                        int iVentoseCount, iMiddle;
                        {
                            // Example: cups 2 to 6 on the piece give iVentoseCount 5 and iMiddle
                            // 2, so the loop re-places cups 6 and 5. The last VentosaPrev read is
                            // Ultima − iMiddle, which is never below Prima, so the 1-based lookup
                            // stays valid.
                            iVentoseCount = UltimaVentosaPezzo.Numero - PrimaVentosaPezzo.Numero + 1;
                            iMiddle = (int)Math.Round(Conversion.Int(iVentoseCount / 2d));

                            var cVentosaNext = UltimaVentosaPezzo;
                            while (iMiddle != 0)
                            {
                                var VentosaPrev = (clVentosa)cVentose[cVentosaNext.Numero - 1];

                                if (!cVentosaNext.bInParcheggio)
                                {
                                    // The zone loop does not break on success, so each later zone
                                    // that also passes overwrites the placement, and the cup ends
                                    // in the last accepted non-parking zone unless SfasaValvoleTL
                                    // then unplaces it.
                                    foreach (clZonaLibera currentCZonaLibera3 in cVentosaNext.cZoneUtili)
                                    {
                                        cZonaLibera = currentCZonaLibera3;

                                        if (!cZonaLibera.bZonaParcheggio) // Per adesso non lo sposto nella zona di parcheggio
                                        {
                                            if (cVentosaNext.mVerificaDimensioneLiberaZona(cZonaLibera, ref dOffsetY, false, cVentose))
                                            {
                                                cVentosaNext.QuotaYVentosa = dOffsetY;
                                                cVentosaNext.bPiazzata = true;
                                                cVentosaNext.bInParcheggio = false;
                                                cVentosaNext.cZonaRef = cZonaLibera;

                                                // Cerca di sfasare le valvole in modo da soddisfare il TL
                                                SfasaValvoleTL(cVentosaNext, true);

                                                // After an accepted zone, dOffsetY is reset to the Y
                                                // of the cup below, which is also where the search
                                                // for the next cup down begins.
                                                dOffsetY = VentosaPrev.QuotaYVentosa;
                                            }
                                        }
                                    }
                                }

                                iMiddle--;
                                cVentosaNext = VentosaPrev;
                            }
                        }

                        // Obbiettivo creare una serie di soluzioni e scegliere quella che mi fornisce la miglior distribuzione
                        var VentoseWithPos = new clSchemaVentose();
                        // The repacked layout is the first candidate: its score and per-cup
                        // positions are saved in VentoseWithPos so that worse attempts can be
                        // rolled back from cPosizioni. Scoring runs DefnisciGruppiVentose first,
                        // so the positions saved are the ones after group redistribution.
                        VentoseWithPos.VotoSchema = GetVotoSpartizione(PrimaVentosaPezzo, UltimaVentosaPezzo);
                        VentoseWithPos.SetPosizioni(cVentose);
                        {
                            // Imposta il flag bDaLasciare su tutte le ventose
                            foreach (clVentosa currentCVentosa3 in cVentose)
                            {
                                // Marking every cup bDaLasciare makes GestisciGruppoVentose skip
                                // every group during the trial scorings below, except a group
                                // whose lowest cup is the middle cup being moved, which clears its
                                // own flag.
                                cVentosa = currentCVentosa3;
                                cVentosa.bDaLasciare = true;
                            }
                        }

                        // Determino la centralità  di buon spartimento
                        {
                            // The first trial moves the middle cup upward by one zone. Example:
                            // cups 2 to 6 give 5 / 2 floored = 2, plus 2 − 1, so cup 3. The
                            // iMiddle > 1 test keeps the Numero − 1 lookup of the cup below at
                            // index 1 or above.
                            iMiddle = (int)Math.Round(Conversion.Int(iVentoseCount / 2d) + PrimaVentosaPezzo.Numero - 1d);
                            if (iMiddle > 1)
                            {
                                {
                                    var VentosaMedia = (clVentosa)cVentose[iMiddle];

                                    // Setto il flag per la ventosa su cui basare lo spostamento
                                    VentosaMedia.bDaLasciare = false;
                                    var VentosaPrev3 = (clVentosa)cVentose[VentosaMedia.Numero - 1];

                                    // dOffsetY is seeded with the QuotaYVentosa of the cup below,
                                    // the same kind of seed the greedy pass used.
                                    dOffsetY = VentosaPrev3.QuotaYVentosa;

                                    if (!VentosaMedia.bInParcheggio)
                                    {
                                        foreach (clZonaLibera currentCZonaLibera4 in VentosaMedia.cZoneUtili)
                                        {
                                            cZonaLibera = currentCZonaLibera4;

                                            // Mi sposto dal basso in alto per la ventosa partendo da quella iniziale
                                            if (VentosaMedia.cZonaRef == null)
                                                break;
                                            // Only zones numbered above the cup's current zone are
                                            // tried; parking zones are passed over, and the loop
                                            // ends at the first refusal or after the first move
                                            // that leaves the cup placed, so at most one upward
                                            // move is scored.
                                            if (cZonaLibera.Numero <= VentosaMedia.cZonaRef.Numero)
                                                continue;
                                            if (!cZonaLibera.bZonaParcheggio) // Per adesso non lo sposto nella zona di parcheggio
                                            {
                                                if (!VentosaMedia.mVerificaDimensioneLiberaZona(cZonaLibera, ref dOffsetY, false, cVentose))
                                                    break;

                                                VentosaMedia.QuotaYVentosa = dOffsetY;
                                                VentosaMedia.bPiazzata = true;
                                                VentosaMedia.bInParcheggio = false;
                                                VentosaMedia.cZonaRef = cZonaLibera;

                                                // Cerca di sfasare le valvole in modo da soddisfare il TL
                                                SfasaValvoleTL(VentosaMedia, true);

                                                // Verifica se il piano soddisfa il requisito di molteplicità delle soluzioni
                                                // :NOTA: Il posizionamento verso l'alto non mi sembra dia risultati soddisfacenti
                                                if (VentosaMedia.bPiazzata)
                                                {
                                                    dOffsetY = VentosaMedia.QuotaYVentosa;

                                                    // A strictly higher score replaces the saved layout,
                                                    // so equal scores keep the earlier one. Otherwise
                                                    // every cup's YPod is restored from cPosizioni and
                                                    // its cZonaRef cleared, to be rebuilt by the
                                                    // containment loop that follows.
                                                    double iVoto = GetVotoSpartizione(PrimaVentosaPezzo, UltimaVentosaPezzo);
                                                    if (iVoto > VentoseWithPos.VotoSchema)
                                                    {
                                                        VentoseWithPos.SetPosizioni(cVentose);
                                                        VentoseWithPos.VotoSchema = iVoto;
                                                    }
                                                    else
                                                    {
                                                        foreach (clVentosa currentCVentosa4 in cVentose)
                                                        {
                                                            cVentosa = currentCVentosa4;
                                                            // cPosizioni is read by cup Numero and converted
                                                            // from object, so every cup present when
                                                            // SetPosizioni last ran has an entry to restore.
                                                            cVentosa.YPod = Conversions.ToDouble(VentoseWithPos.cPosizioni[cVentosa.Numero]);
                                                            cVentosa.cZonaRef = null;
                                                        }
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // Re-derives each cup's zone from its current QuotaYVentosa: a
                                    // zone matches when it spans the whole cup, from QuotaYVentosa
                                    // to QuotaYVentosa + DimensioneY. The loop does not stop at a
                                    // match, so the last matching zone wins, and a cup matching
                                    // none keeps its previous cZonaRef, which may be null after a
                                    // rollback.
                                    foreach (clVentosa currentCVentosa5 in cVentose)
                                    {
                                        cVentosa = currentCVentosa5;

                                        {
                                            var colZoneUtili25 = cVentosa.cZoneUtili;
                                            int loopTo85 = colZoneUtili25.Count;

                                            for (int i1 = 1; i1 <= loopTo85; i1++)
                                            {
                                                {
                                                    var ZonaUtile = (clZonaLibera)colZoneUtili25[i1];
                                                    if (ZonaUtile.PosY <= cVentosa.QuotaYVentosa && ZonaUtile.PosY + ZonaUtile.DimensioneY >= cVentosa.QuotaYVentosa + cVentosa.DimensioneY)
                                                    {
                                                        cVentosa.cZonaRef = ZonaUtile;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Determino la centralità  di buon spartimento
                        {
                            // The second trial takes the cup one above the first trial's cup, so
                            // cups 2 to 6 give index 4, and moves it downward. Zones are read from
                            // the highest number down, only those below the current zone are
                            // tried, and the first parking zone met ends the search.
                            iMiddle = (int)Math.Round(Conversion.Int(iVentoseCount / 2d) + PrimaVentosaPezzo.Numero);
                            if (iMiddle > 1)
                            {
                                {
                                    var VentosaMedia = (clVentosa)cVentose[iMiddle];

                                    // Setto il flag per la ventosa su cui basare lo spostamento
                                    VentosaMedia.bDaLasciare = false;
                                    var VentosaPrev4 = (clVentosa)cVentose[VentosaMedia.Numero - 1];
                                    // Unlike the first trial, the seed comes from the YPod of the
                                    // cup below rather than its QuotaYVentosa.
                                    dOffsetY = VentosaPrev4.YPod;

                                    if (!VentosaMedia.bInParcheggio)
                                    {
                                        // Mi sposto dall'alto in basso per la ventosa partendo da quella iniziale
                                        {
                                            var colZoneUtili24 = VentosaMedia.cZoneUtili;
                                            for (int i4 = colZoneUtili24.Count; i4 >= 1; i4 += -1)
                                            {
                                                {
                                                    var ZonaUtile = (clZonaLibera)colZoneUtili24[i4];
                                                    if (VentosaMedia.cZonaRef != null && ZonaUtile.Numero < VentosaMedia.cZonaRef.Numero)
                                                    {
                                                        if (ZonaUtile.bZonaParcheggio)
                                                            break;

                                                        // If the cup stays placed, the first lower zone the
                                                        // check accepts is the only one scored. If
                                                        // SfasaValvoleTL unplaces it, its cZonaRef is
                                                        // cleared and every remaining zone fails the
                                                        // cZonaRef test.
                                                        if (VentosaMedia.mVerificaDimensioneLiberaZona(ZonaUtile, ref dOffsetY, false, cVentose))
                                                        {
                                                            VentosaMedia.QuotaYVentosa = dOffsetY;
                                                            VentosaMedia.bPiazzata = true;
                                                            VentosaMedia.bInParcheggio = false;
                                                            VentosaMedia.cZonaRef = ZonaUtile;

                                                            // Cerca di sfasare le valvole in modo da soddisfare il TL
                                                            SfasaValvoleTL(VentosaMedia, true);

                                                            // Verifica se il piano soddisfa il requisito di molteplicità delle soluzioni
                                                            if (VentosaMedia.bPiazzata)
                                                            {
                                                                dOffsetY = VentosaMedia.QuotaYVentosa;

                                                                double iVoto = GetVotoSpartizione(PrimaVentosaPezzo, UltimaVentosaPezzo);
                                                                if (iVoto > VentoseWithPos.VotoSchema)
                                                                {
                                                                    VentoseWithPos.SetPosizioni(cVentose);
                                                                    VentoseWithPos.VotoSchema = iVoto;
                                                                }
                                                                else
                                                                {
                                                                    foreach (clVentosa currentCVentosa6 in cVentose)
                                                                    {
                                                                        cVentosa = currentCVentosa6;
                                                                        cVentosa.YPod = Conversions.ToDouble(VentoseWithPos.cPosizioni[cVentosa.Numero]);
                                                                        cVentosa.cZonaRef = null;
                                                                    }
                                                                }

                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    foreach (clVentosa currentCVentosa7 in cVentose)
                                    {
                                        cVentosa = currentCVentosa7;

                                        {
                                            var colZoneUtili24 = cVentosa.cZoneUtili;
                                            int loopTo841 = colZoneUtili24.Count;

                                            for (int i1 = 1; i1 <= loopTo841; i1++)
                                            {
                                                {
                                                    var ZonaUtile = (clZonaLibera)colZoneUtili24[i1];
                                                    if (ZonaUtile.PosY <= cVentosa.QuotaYVentosa && ZonaUtile.PosY + ZonaUtile.DimensioneY >= cVentosa.QuotaYVentosa + cVentosa.DimensioneY)
                                                    {
                                                        cVentosa.cZonaRef = ZonaUtile;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Determino la centralità  di buon spartimento
                        {
                            // The third trial reuses the first trial's middle cup and moves it
                            // upward again through higher zones, seeded from the YPod of the cup
                            // below and stopping at the first parking zone.
                            iMiddle = (int)Math.Round(Conversion.Int(iVentoseCount / 2d) + PrimaVentosaPezzo.Numero - 1d);
                            if (iMiddle > 1)
                            {
                                {
                                    var VentosaMedia = (clVentosa)cVentose[iMiddle];

                                    // Setto il flag per la ventosa su cui basare lo spostamento
                                    VentosaMedia.bDaLasciare = false;
                                    var VentosaPrev5 = (clVentosa)cVentose[VentosaMedia.Numero - 1];
                                    dOffsetY = VentosaPrev5.YPod;

                                    if (!VentosaMedia.bInParcheggio)
                                    {
                                        // Mi sposto sulle zone successive per la ventosa partendo da quella iniziale
                                        {
                                            var colZoneUtili24 = VentosaMedia.cZoneUtili;
                                            foreach (clZonaLibera currentCZonaLibera5 in colZoneUtili24)
                                            {
                                                cZonaLibera = currentCZonaLibera5;

                                                if (VentosaMedia.cZonaRef != null && cZonaLibera.Numero > VentosaMedia.cZonaRef.Numero)
                                                {
                                                    if (cZonaLibera.bZonaParcheggio)
                                                        break;

                                                    if (VentosaMedia.mVerificaDimensioneLiberaZona(cZonaLibera, ref dOffsetY, false, cVentose))
                                                    {
                                                        VentosaMedia.QuotaYVentosa = dOffsetY;
                                                        VentosaMedia.bPiazzata = true;
                                                        VentosaMedia.bInParcheggio = false;
                                                        VentosaMedia.cZonaRef = cZonaLibera;

                                                        // Cerca di sfasare le valvole in modo da soddisfare il TL
                                                        SfasaValvoleTL(VentosaMedia, true);

                                                        // Verifica se il piano soddisfa il requisito di molteplicità delle soluzioni
                                                        if (VentosaMedia.bPiazzata)
                                                        {
                                                            dOffsetY = VentosaMedia.QuotaYVentosa;

                                                            double iVoto = GetVotoSpartizione(PrimaVentosaPezzo, UltimaVentosaPezzo);
                                                            // Here the loop breaks only when a move fails to
                                                            // beat the saved score, so the cup keeps climbing
                                                            // zone by zone while each move improves the score; a
                                                            // refused zone simply passes to the next.
                                                            if (iVoto > VentoseWithPos.VotoSchema)
                                                            {
                                                                VentoseWithPos.SetPosizioni(cVentose);
                                                                VentoseWithPos.VotoSchema = iVoto;
                                                            }
                                                            else
                                                            {
                                                                foreach (clVentosa currentCVentosa8 in cVentose)
                                                                {
                                                                    cVentosa = currentCVentosa8;
                                                                    cVentosa.YPod = Conversions.ToDouble(VentoseWithPos.cPosizioni[cVentosa.Numero]);
                                                                    cVentosa.cZonaRef = null;
                                                                }

                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    foreach (clVentosa currentCVentosa9 in cVentose)
                                    {
                                        cVentosa = currentCVentosa9;

                                        {
                                            var colZoneUtili24 = cVentosa.cZoneUtili;
                                            int loopTo851 = colZoneUtili24.Count;

                                            for (int i1 = 1; i1 <= loopTo851; i1++)
                                            {
                                                {
                                                    var ZonaUtile = (clZonaLibera)colZoneUtili24[i1];
                                                    if (ZonaUtile.PosY <= cVentosa.QuotaYVentosa && ZonaUtile.PosY + ZonaUtile.DimensioneY >= cVentosa.QuotaYVentosa + cVentosa.DimensioneY)
                                                    {
                                                        cVentosa.cZonaRef = ZonaUtile;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        VentoseWithPos = null;
                    }
                }

                // Final redistribution: only groups whose lowest cup has bDaLasciare cleared are
                // spread by GestisciGruppoVentose. The flags are then cleared on all cups, so the
                // next call to GetVotoSpartizione or to this method redistributes every group.
                DefnisciGruppiVentose();

                // Reset il flag di spostamento
                foreach (clVentosa currentCVentosa10 in cVentose)
                {
                    MyCvendosa = currentCVentosa10;
                    MyCvendosa.bDaLasciare = false;
                }
            }

            return DefinisciPosizioneVentose;
        }

        public double GetVotoSpartizione(clVentosa PrimaVentosaPezzo, clVentosa UltimaVentosaPezzo)
        {
            // Scores the layout of the cups from PrimaVentosaPezzo to UltimaVentosaPezzo: 0 is a
            // perfectly even spread and more negative is worse. Scoring has a side effect:
            // DefnisciGruppiVentose runs before anything is measured, so group redistribution may
            // move cups.
            double GetVotoSpartizione = default;

            double dOffsetY, dEqualizedOffsetY, dSumOfHeights;
            int countOfVets;
            clVentosa venEl;
            clVentosa MyCventosaBefore;

            MyCventosaBefore = null;

            foreach (clVentosa currentVenEl in cVentose)
            {
                venEl = currentVenEl;

                if (MyCventosaBefore != null)
                {
                    // A layout where any cup lies below its predecessor in Y scores negative
                    // infinity, so overlapping or swapped orders never beat a valid layout.
                    if (MyCventosaBefore.QuotaYVentosa > venEl.QuotaYVentosa)
                    {
                        GetVotoSpartizione = double.NegativeInfinity;
                        return GetVotoSpartizione;
                    }
                }

                MyCventosaBefore = venEl;
            }

            DefnisciGruppiVentose();
            // Calcolo la quota disponibile per l'ultima ventosa
            {
                // Free space is the span from the start of the first cup's zone to the end of the
                // last cup's zone, minus the heights of every cup in cVentose, including any
                // outside that range. If the last cup has no zone the span counts as 0.
                dSumOfHeights = 0d;
                if (UltimaVentosaPezzo.cZonaRef != null)
                {
                    dSumOfHeights = UltimaVentosaPezzo.cZonaRef.PosY + UltimaVentosaPezzo.cZonaRef.DimensioneY - PrimaVentosaPezzo.cZonaRef.PosY;
                }
                foreach (clVentosa currentVenEl1 in cVentose)
                {
                    venEl = currentVenEl1;

                    dSumOfHeights -= venEl.DimensioneY;
                }
            }

            countOfVets = UltimaVentosaPezzo.Numero - PrimaVentosaPezzo.Numero + 1;
            // The ideal gap between neighbours is the free space over the number of gaps,
            // countOfVets − 1, which is at least 1 for the calls in this class. Example: zones
            // from 0 to 300 and three cups of height 50, the only cups, give 150 free and an ideal
            // gap of 75.
            dEqualizedOffsetY = dSumOfHeights / (countOfVets - 1);

            foreach (clVentosa currentVenEl2 in cVentose)
            {
                venEl = currentVenEl2;

                if (venEl.Numero >= PrimaVentosaPezzo.Numero & venEl.Numero < UltimaVentosaPezzo.Numero)
                {
                    // Each gap runs from a cup's end to the next cup's start, found by collection
                    // position Numero + 1, and its absolute deviation from the ideal is summed.
                    // Continuing the example with cups at 0, 120 and 250: gaps 70 and 80 deviate
                    // by 5 each, so the score is −10.
                    dOffsetY = Conversions.ToDouble(Operators.SubtractObject(Operators.SubtractObject(NewLateBinding.LateGet(cVentose[venEl.Numero + 1], null, "QuotaYVentosa", new object[0], null, null, null), venEl.QuotaYVentosa), venEl.DimensioneY));
                    dOffsetY -= dEqualizedOffsetY;
                    if (dOffsetY < 0)
                    {
                        dOffsetY = -dOffsetY;
                    }

                    GetVotoSpartizione += dOffsetY;
                }
            }

            // The sum of deviations is negated so that larger means better, which lets callers
            // keep a layout only when its score is strictly greater.
            GetVotoSpartizione = -GetVotoSpartizione;

            return GetVotoSpartizione;
        }

        /// <summary>
        /// Definisce il gruppo di Ventose che possono essere spostate
        /// </summary>
        /// <returns></returns>
        public Microsoft.VisualBasic.Collection DefnisciGruppiVentose()
        {
            // Splits the cups into groups that can move together and hands each to
            // GestisciGruppoVentose. Cups are walked from the last to the first; a cup joins the
            // current group when its zone spans the Y of the cup visited just before it, the next
            // one up. Otherwise the current group is handled and a new one starts with this cup.
            Microsoft.VisualBasic.Collection DefnisciGruppiVentose = default;

            Microsoft.VisualBasic.Collection MyGeneralCollection = new Microsoft.VisualBasic.Collection();
            clVentosa MyCventosaBefore;
            Microsoft.VisualBasic.Collection MyCollVen = null;

            MyCventosaBefore = null;

            clVentosa MyCventosa;
            {
                var cVentose25 = cVentose;
                for (int i = cVentose25.Count; i >= 1; i += -1)
                {
                    MyCventosa = (clVentosa)cVentose25[i];
                    // The last cup always opens the first group. A cup without a zone is neither
                    // added nor used to close a group, yet it still becomes the reference for the
                    // cup below it.
                    if (MyCventosaBefore is null)
                    {
                        MyGeneralCollection.Add(MyCventosa);
                    }
                    else
                    {
                        if (MyCventosa.cZonaRef != null)
                        {
                            // Containment is inclusive at both ends: a zone from 200 to 500 keeps
                            // in the same group an upper cup at QuotaYVentosa 500, while one at
                            // 501 closes the group.
                            if (MyCventosa.cZonaRef.PosY <= MyCventosaBefore.QuotaYVentosa & MyCventosa.cZonaRef.PosY + MyCventosa.cZonaRef.DimensioneY >= MyCventosaBefore.QuotaYVentosa)
                            {
                                MyGeneralCollection.Add(MyCventosa);
                            }
                            else
                            {
                                // Groups are built from the top down, so each is reversed into
                                // ascending order before it is handled; GestisciGruppoVentose
                                // relies on index 1 being the lowest cup.
                                MyGeneralCollection = mInvertiCollection(MyGeneralCollection);
                                GestisciGruppoVentose(MyGeneralCollection);
                                MyGeneralCollection = new Microsoft.VisualBasic.Collection();
                                MyGeneralCollection.Add(MyCventosa);
                            }
                        }
                    }

                    MyCventosaBefore = MyCventosa;
                }
            }

            // The group still open at the end of the walk is handled here, so groups are processed
            // from the top of the rail downward. With no cups it is empty, which
            // GestisciGruppoVentose ignores.
            MyGeneralCollection = mInvertiCollection(MyGeneralCollection);
            GestisciGruppoVentose(MyGeneralCollection);
            return DefnisciGruppiVentose;
        }

        private Microsoft.VisualBasic.Collection mInvertiCollection(Microsoft.VisualBasic.Collection mColl)
        {
            Microsoft.VisualBasic.Collection mInvertiCollection = default;

            // Builds a new collection with the items in reverse order. Keys are not copied, so the
            // result can only be read by position, and an empty input gives an empty collection.
            Microsoft.VisualBasic.Collection MynewColl = new Microsoft.VisualBasic.Collection();
            {
                var loopTo = mColl.Count;
                for (int i = loopTo; i >= 1; i += -1)
                {
                    MynewColl.Add(mColl[i]);
                }
            }

            mInvertiCollection = MynewColl;
            return mInvertiCollection;
        }

        public double mGetOffsetxRailVentosa()
        {
            double mGetOffsetxRailVentosa = default;

            // Returns how far the widest cup base overhangs each side of the rail in X: half the
            // excess, floored, plus 1. Example: a base 130 wide on a 100 rail gives 15 + 1 = 16,
            // and a base 101 wide gives 0 + 1 = 1. The result is 0 when no base is wider than the
            // rail.
            double dOffsetX = 0d;
            clVentosa cVentosa;
            double dOffsetTemp;

            foreach (clVentosa currentCVentosa in cVentose)
            {
                cVentosa = currentCVentosa;

                if (cVentosa.DimensioneBaseX - DimxRail > 0)
                {
                    dOffsetTemp = Conversion.Int((cVentosa.DimensioneBaseX - DimxRail) / 2d) + 1;
                    if (dOffsetTemp > dOffsetX)
                    {
                        dOffsetX = dOffsetTemp;
                    }
                }
            }

            mGetOffsetxRailVentosa = dOffsetX;
            return mGetOffsetxRailVentosa;
        }

        private void SfasaValvoleTL(clVentosa Ventosa, bool bNegativo)
        {
            // Non sposto se non è attivo il tipo di piano cross
            if (mGlobals.PianoMacchina.TipoPiano == 1 & mGlobals.dInterasseValvole != 0)
            {
                // Shifts a cup so neither end of its base sits inside a valve keep-out band.
                // Valves lie at dPosPrimaValvola plus whole multiples of dInterasseValvole, up to
                // 100 pitches, and each band reaches h = (dDiametroValvole + 2 × dValvleDistance)
                // / 2 on either side of a valve. Nothing happens unless TipoPiano is 1 and the
                // pitch is not zero.
                double i;

                if (bNegativo)
                {
                    // With bNegativo true, YPod rises by i + h − QuotaYFineBase, the distance from
                    // the base end to the band's upper edge. Example: valve at 200, diameter 20
                    // and distance 5 give h 15 and a band from 185 to 215; a base end at 190 moves
                    // up by 25. With a positive pitch valves come in ascending order, so the loop
                    // stops at the first band starting past the base end.
                    for (i = mGlobals.dPosPrimaValvola; i <= mGlobals.dPosPrimaValvola + mGlobals.dInterasseValvole * 100; i += mGlobals.dInterasseValvole)
                    {
                        if (i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYFineBase)
                            break;
                        if (i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d < Ventosa.QuotaYFineBase & i + (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYFineBase)
                        {
                            Ventosa.YPod += i - (Ventosa.QuotaYFineBase - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d);
                        }
                    }

                    // The same test is made for the start of the base, QuotaYBase, raising the cup
                    // by the distance from that start to the upper edge of the band that contains
                    // it.
                    for (i = mGlobals.dPosPrimaValvola; i <= mGlobals.dPosPrimaValvola + mGlobals.dInterasseValvole * 100; i += mGlobals.dInterasseValvole)
                    {
                        if (i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYBase)
                            break;
                        if (i + (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYBase & i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d < Ventosa.QuotaYBase)
                        {
                            Ventosa.YPod += i - (Ventosa.QuotaYBase - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d);
                        }
                    }

                    // After shifting, a cup whose end now passes the end of its zone, or that has
                    // no zone at all, is marked unplaced with no zone; callers read bPiazzata
                    // afterwards to decide whether to keep the move.
                    if (Ventosa.cZonaRef != null)
                    {
                        if (Ventosa.QuotaYFineVentosa > Ventosa.cZonaRef.PosY + Ventosa.cZonaRef.DimensioneY)
                        {
                            Ventosa.bPiazzata = false;
                            Ventosa.cZonaRef = null;
                        }
                    }
                    else
                    {
                        Ventosa.bPiazzata = false;
                        Ventosa.cZonaRef = null;
                    }
                }
                else
                {
                    // With bNegativo false YPod changes by i − QuotaYFineBase − h, which is
                    // negative inside a band, bringing the base end down to the band's lower edge.
                    // With the band from 185 to 215 and the base end at 190, YPod drops by 5.
                    for (i = mGlobals.dPosPrimaValvola; i <= mGlobals.dPosPrimaValvola + mGlobals.dInterasseValvole * 100; i += mGlobals.dInterasseValvole)
                    {
                        if (i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYFineBase)
                            break;
                        if (i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d < Ventosa.QuotaYFineBase & i + (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYFineBase)
                        {
                            Ventosa.YPod += i - Ventosa.QuotaYFineBase - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d;
                        }
                    }

                    for (i = mGlobals.dPosPrimaValvola; i <= mGlobals.dPosPrimaValvola + mGlobals.dInterasseValvole * 100; i += mGlobals.dInterasseValvole)
                    {
                        if (i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYBase)
                            break;
                        if (i + (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d > Ventosa.QuotaYBase & i - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d < Ventosa.QuotaYBase)
                        {
                            Ventosa.YPod += i - Ventosa.QuotaYBase - (mGlobals.dDiametroValvole + mGlobals.myPars.dValvleDistance * 2) / 2d;
                        }
                    }

                    // The overrun test matches the other direction and only looks at the upper end
                    // of the zone.
                    if (Ventosa.cZonaRef != null)
                    {
                        if (Ventosa.QuotaYFineVentosa > Ventosa.cZonaRef.PosY + Ventosa.cZonaRef.DimensioneY)
                        {
                            Ventosa.bPiazzata = false;
                            Ventosa.cZonaRef = null;
                        }
                    }
                    else
                    {
                        Ventosa.bPiazzata = false;
                        Ventosa.cZonaRef = null;
                    }
                }
            }
        }

        // ******************************************
        // * Ridistribuisce uniformemente le ventose*
        // * all'interno di un gruppo di tiro       *
        // ******************************************
        private void GestisciGruppoVentose(Microsoft.VisualBasic.Collection MyColl)
        {
            // Takes one group in ascending order and spreads it within its zone. The group is only
            // changed when its lowest cup has bDaLasciare cleared and a zone. Three cases follow:
            // parked stacking against a Y limit, even spacing for two or more cups, and a
            // half-step move for a single cup.
            if (MyColl.Count > 0)
            {
                double dOffsetY, dOffsetYTemp;
                int i;

                clVentosa MyOriVen;
                clVentosa MyCventosa;
                clVentosa MyCventosaBefore;

                // The lowest cup decides for the whole group. In the parking test below & binds
                // tighter than |, so it reads ParkVen and (offset zone, or both limit and parking
                // zone).
                MyOriVen = (clVentosa)MyColl[1];
                if (!MyOriVen.bDaLasciare && MyOriVen.cZonaRef != null)
                {

                    // In piano allineato metto tutte le ventose nell zone di offset
                    if (mGlobals.myPars.ParkVen & (MyOriVen.cZonaRef.bZonaOffset | MyOriVen.cZonaRef.bZonaLimite & MyOriVen.cZonaRef.bZonaParcheggio))
                    {
                        // La prima ventosa la metto allineata con la zona limite iniziale
                        if (MyOriVen.cZonaRef.bZonaLimite)
                        {
                            // L'ultima ventosa la metto allineata con la zona limite finale
                            MyOriVen = (clVentosa)MyColl[MyColl.Count];
                            // For a limit zone the group is stacked down from the top. Example:
                            // LimiteYPosVentosa 1000 and a last cup 80 high put it at YPod 920,
                            // and each cup below goes to the YPod of the cup above minus that
                            // upper cup's dInterasseMinimoVentosaPrecedente, such as 770 for a
                            // spacing of 150.
                            MyOriVen.YPod = LimiteYPosVentosa - MyOriVen.DimensioneY;

                            for (i = MyColl.Count - 1; i >= 1; i += -1)
                            {
                                MyOriVen = (clVentosa)MyColl[i];
                                MyCventosa = (clVentosa)MyColl[i + 1];
                                MyOriVen.YPod = MyCventosa.YPod - MyCventosa.dInterasseMinimoVentosaPrecedente;
                            }
                        }
                        else
                        {
                            MyOriVen = (clVentosa)MyColl[1];
                            // Otherwise the group is stacked up from LimiteYNegVentosa, each cup
                            // at the YPod below plus its own dInterasseMinimoVentosaPrecedente; a
                            // limit of 50 and spacings of 150 give 50, 200 and 350.
                            MyOriVen.YPod = LimiteYNegVentosa;

                            for (i = 2; i <= MyColl.Count; i++)
                            {
                                MyOriVen = (clVentosa)MyColl[i];
                                MyCventosa = (clVentosa)MyColl[i - 1];
                                MyOriVen.YPod = MyCventosa.YPod + MyOriVen.dInterasseMinimoVentosaPrecedente;
                            }
                        }
                        // Parked stacking makes no zone or valve checks and skips the even
                        // spreading below.
                        return;
                    }

                    if (MyColl.Count > 1)
                    {
                        // With two or more cups, the top cup is first tried one minimum spacing
                        // below its YPod within its own zone. If the check accepts, the value left
                        // in dOffsetYTemp becomes its QuotaYVentosa and the cup is shifted off
                        // valve bands in the downward direction.
                        MyOriVen = (clVentosa)MyColl[MyColl.Count];
                        dOffsetYTemp = MyOriVen.YPod - MyOriVen.dInterasseMinimoVentosaPrecedente;
                        if (MyOriVen.mVerificaDimensioneLiberaZona(MyOriVen.cZonaRef, ref dOffsetYTemp, true, cVentose))
                        {
                            MyOriVen.QuotaYVentosa = dOffsetYTemp;
                            MyOriVen.bPiazzata = true;
                            MyOriVen.bInParcheggio = false;
                            MyOriVen.cZonaRef = MyOriVen.cZonaRef;

                            // Cerca di sfasare le valvole in modo da soddisfare il TL
                            SfasaValvoleTL(MyOriVen, false);
                        }

                        if (MyColl.Count > 2)
                        {
                            // Leggo la prima ventosa
                            MyCventosa = (clVentosa)MyColl[1];

                            // The space from the end of the lowest cup up to dOffsetYTemp, minus
                            // the heights of the middle cups, is shared among Count − 1 gaps.
                            // Example: the lowest cup ends at 100, dOffsetYTemp is 400 and two
                            // middle cups are 50 high (Count 4): (300 − 100) / 3 ≈ 66.7 per gap.
                            dOffsetY = dOffsetYTemp - MyCventosa.QuotaYFineVentosa;

                            // Sottraggo le dimensioni delle ventose intermedie
                            for (i = 2; i <= MyColl.Count - 1; i++)
                            {
                                MyOriVen = (clVentosa)MyColl[i];
                                dOffsetY -= MyOriVen.DimensioneY;
                            }

                            // Calcolo l'offset per la ventosa o le ventose da "distribuire"
                            dOffsetY = dOffsetY / (MyColl.Count - 1);

                            // Distribuisco le altre ventose
                            for (i = 2; i <= MyColl.Count - 1; i++)
                            {
                                // Cups are visited upward, so each middle cup is set against the
                                // cup below as already moved in this loop.
                                MyOriVen = (clVentosa)MyColl[i];
                                MyCventosa = (clVentosa)MyColl[i - 1];

                                // Applica l'offset alla ventosa
                                if (MyCventosa.QuotaYFineVentosa + dOffsetY >= MyCventosa.YPod + MyOriVen.dInterasseMinimoVentosaPrecedente)
                                {
                                    // The cup goes one even gap above the end of the cup below
                                    // when that keeps at least its minimum spacing from the lower
                                    // cup's YPod.
                                    MyOriVen.QuotaYVentosa = MyCventosa.QuotaYFineVentosa + dOffsetY;
                                }
                                else
                                {
                                    // Otherwise it sits exactly its minimum spacing above the
                                    // lower cup's QuotaYVentosa, which can push the upper cups
                                    // past the even layout.
                                    MyOriVen.QuotaYVentosa = MyCventosa.QuotaYVentosa + MyOriVen.dInterasseMinimoVentosaPrecedente;
                                }

                                // Cerca di risfasare le valvole con la ventosa spostata per verificare il T.L.
                                SfasaValvoleTL(MyOriVen, true);
                            }

                            // After the loop MyOriVen is the last middle cup. If it ends up closer
                            // than the minimum spacing to the top cup, it is pulled down to
                            // exactly that spacing below the top cup's QuotaYVentosa.
                            MyCventosaBefore = MyOriVen;
                            MyOriVen = (clVentosa)MyColl[MyColl.Count];

                            // Forzo il contatto della prima con l'ultima ventosa
                            if (MyOriVen.YPod - MyCventosaBefore.YPod < MyOriVen.dInterasseMinimoVentosaPrecedente)
                            {
                                MyCventosaBefore.QuotaYVentosa = MyOriVen.QuotaYVentosa - MyOriVen.dInterasseMinimoVentosaPrecedente;
                                SfasaValvoleTL(MyOriVen, false);
                            }

                        }
                    }
                    else
                    {
                        // A single cup: the check starts one minimum spacing below the cup, and
                        // only when it returns a Y above the current one does the cup move, and
                        // then only halfway. Example: QuotaYVentosa 300 and a returned 360 give
                        // 330.
                        MyOriVen = (clVentosa)MyColl[MyColl.Count];
                        dOffsetYTemp = MyOriVen.QuotaYVentosa - MyOriVen.dInterasseMinimoVentosaPrecedente;
                        if (MyOriVen.mVerificaDimensioneLiberaZona(MyOriVen.cZonaRef, ref dOffsetYTemp, true, cVentose))
                        {
                            if (dOffsetYTemp > MyOriVen.QuotaYVentosa)
                            {
                                MyOriVen.QuotaYVentosa = MyOriVen.QuotaYVentosa + (dOffsetYTemp - MyOriVen.QuotaYVentosa) / 2d;
                                MyOriVen.bPiazzata = true;
                                MyOriVen.bInParcheggio = false;
                                MyOriVen.cZonaRef = MyOriVen.cZonaRef;

                                // Cerca di sfasare le valvole in modo da soddisfare il TL
                                SfasaValvoleTL(MyOriVen, false);
                            }
                        }
                    }
                }
            }
        }

        public bool VentosePiazzate()
        {
            // True only when every cup is placed and the cups listed in the zones of cZone, read
            // zone by zone, are numbered 1, 2, 3 and so on without gaps; zones holding 1, 2 and
            // then 4 fail at the third cup. When cZone is empty, as TestaTraversa leaves it, only
            // the first test counts.
            bool VentosePiazzate = default;

            clVentosa cVentosa;
            int iVentosaTemp;

            VentosePiazzate = true;

            // Verifica se tutte le ventose sono piazzate
            foreach (clVentosa currentCVentosa in cVentose)
            {
                cVentosa = currentCVentosa;
                if (!cVentosa.bPiazzata)
                {
                    VentosePiazzate = false;
                    return VentosePiazzate;
                }
            }

            // Verifica se le ventose sono consecutive
            iVentosaTemp = 0;

            foreach (clZonaLibera currentCZone in cZone)
            {
                var cZonaLibera = currentCZone;

                foreach (clVentosa currentCVentosa1 in cZonaLibera.cVentose)
                {
                    cVentosa = currentCVentosa1;

                    iVentosaTemp++;
                    if (iVentosaTemp != cVentosa.Numero)
                    {
                        VentosePiazzate = false;
                        return VentosePiazzate;
                    }
                }
            }

            return VentosePiazzate;
        }

        // Effettua la verifica della traversa
        public long TestaTraversa(double XOrig, bool bForzaPosVen = false)
        {
            // Rebuilds the free zones of every cup for the rail at X position XOrig and places the
            // cups. It returns how many cups not in parking end with their QuotaYVentosa under the
            // piece, or 0 when the stored layout is kept because the zones still match the
            // reference. bForzaPosVen keeps the cups' current QuotaYVentosa and only checks
            // whether each still fits a zone.
            bool FilterBench, bLimite;
            double YTemp = 0d, XTemp = 0d;
            double YOri;
            bool bZonaOffset;
            bool bSottoPezzoOffset = false;

            clVentosa cVentosa;
            clZonaLibera cZonaLibera = null;

            clVentosa MyCventosa;
            long TestaTraversa_t;

            // XOrig is rounded to two decimals and used unclamped in the row filters below, while
            // PosX is the same value clamped to the rail's X limits.
            XOrig = Math.Round(XOrig, 2);

            bLimite = false;
            cZone = new Microsoft.VisualBasic.Collection();

            // Only cups that were placed get bForzaZonaOffset cleared here; all placement flags
            // are cleared again before any new placement further down.
            foreach (clVentosa currentCVentosa in cVentose)
            {
                cVentosa = currentCVentosa;

                // Resetto il flag di Piazzamento ad ogni giro
                if (cVentosa.bPiazzata)
                {
                    cVentosa.bPiazzata = false;
                    cVentosa.bForzaZonaOffset = false;
                }
            }

            bConSecondoFiloZero = false;
            PosX = Math.Round(XOrig, 2);
            if (PosX > LimiteXPosTraversa)
            {
                PosX = LimiteXPosTraversa;
            }
            if (PosX < LimiteXNegTraversa)
            {
                PosX = LimiteXNegTraversa;
            }

            // Se il secondo filo zero è configurato e la traversa in questione è quella che si appoggia sul secondo filo zero lo segnalo
            if (Numero <= mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA & (mGlobals.bPezzoInS_1 | mGlobals.bPezzoInA_1))
            {
                // Truciolo
                if (mGlobals.mDataParMachinePar.Fields[1].YField == 0)
                {
                    // bSecondoFiloZeroInTiro follows whether Fields[1].YField is non-zero.
                    // bConSecondoFiloZero is set for rails numbered up to RailsNumber_SA when
                    // bPezzoInS_1 or bPezzoInA_1 holds, and for higher-numbered rails when
                    // bPezzoInR_1 or bPezzoInT_1 holds.
                    bSecondoFiloZeroInTiro = false;
                }
                else
                {
                    bSecondoFiloZeroInTiro = true;
                }

                bConSecondoFiloZero = true;
            }

            // Ritaglio
            if (Numero > mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA & (mGlobals.bPezzoInR_1 | mGlobals.bPezzoInT_1))
            {
                // Truciolo
                if (mGlobals.mDataParMachinePar.Fields[1].YField == 0)
                {
                    bSecondoFiloZeroInTiro = false;
                }
                else
                {
                    bSecondoFiloZeroInTiro = true;
                }

                bConSecondoFiloZero = true;
            }

            foreach (clVentosa currentCVentosa1 in cVentose)
            {
                cVentosa = currentCVentosa1;

                bZonaOffset = true;
                // Scans each cup's column from Y 0 to the image height in steps of dYStepSearch,
                // which must be positive for the loop to end. FilterBench says whether the row may
                // hold this cup at all, and bZonaOffset true means no zone is open. A free row
                // opens or extends a zone, and a blocked or refused row closes it.
                for (YOri = 0d; YOri <= mMain.Image.Height; YOri += mGlobals.myPars.dYStepSearch)
                {
                    FilterBench = true;
                    if (YOri < LimiteYNegVentosa)
                    {
                        FilterBench = false;
                    }
                    // A negative yOffset refuses rows below LimiteYNegVentosa − yOffset. With the
                    // second zero line active, rows whose cup would reach the band near
                    // −dOffsetY2, dDiametroY2 wide, are refused too, with the band placed
                    // according to whether Fields[1].YField is zero.
                    if (cVentosa.yOffset < 0)
                    {
                        if (YOri < LimiteYNegVentosa - cVentosa.yOffset)
                        {
                            FilterBench = false;
                        }
                        if (bConSecondoFiloZero)
                        {
                            if (mGlobals.mDataParMachinePar.Fields[1].YField == 0)
                            {
                                if (YOri - cVentosa.yOffset < -dOffsetY2)
                                {
                                    if (YOri >= -dOffsetY2 - dDiametroY2)
                                    {
                                        FilterBench = false;
                                    }
                                }
                            }
                            else if (YOri + cVentosa.yOffset < -dOffsetY2 + dDiametroY2)
                            {
                                if (YOri >= -dOffsetY2)
                                {
                                    FilterBench = false;
                                }
                            }
                        }
                    }

                    // A negative yOffsetPos refuses rows at or below the second zero line's band
                    // edge that lie within one step plus −yOffsetPos of it.
                    if (cVentosa.yOffsetPos < 0 && bConSecondoFiloZero)
                    {
                        if (mGlobals.mDataParMachinePar.Fields[1].YField == 0)
                        {
                            if (YOri + mGlobals.myPars.dYStepSearch - cVentosa.yOffsetPos > -dOffsetY2 - dDiametroY2 & YOri <= -dOffsetY2 - dDiametroY2)
                            {
                                FilterBench = false;
                            }
                        }
                        else if (YOri + mGlobals.myPars.dYStepSearch - cVentosa.yOffsetPos > -dOffsetY2 & YOri <= -dOffsetY2)
                        {
                            FilterBench = false;
                        }
                    }

                    // Traversa Inglobata nel secondo filo zero
                    if (mGlobals.bPezzoInS_1 & bSecondoFiloZeroInTiro & Numero <= mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA)
                    {
                        // With the second zero line in tiro and the piece flag on this rail's
                        // side, every row whose step reaches past −dOffsetY2 is refused.
                        if (YOri + mGlobals.myPars.dYStepSearch > -dOffsetY2)
                            FilterBench = false;
                    }
                    if (mGlobals.bPezzoInR_1 & bSecondoFiloZeroInTiro & Numero > mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA)
                    {
                        if (YOri + mGlobals.myPars.dYStepSearch > -dOffsetY2)
                            FilterBench = false;
                    }

                    // The top of the scan stops one step short of LimiteYPosVentosa, so a zone can
                    // never be opened on a row that would carry the cup past the limit.
                    if (YOri + mGlobals.myPars.dYStepSearch > LimiteYPosVentosa)
                    {
                        FilterBench = false;
                    }
                    // bLimite flags a row within two steps of the top limit; a later free row that
                    // extends an open zone then marks that zone bZonaLimite and clears the flag.
                    if (FilterBench & YOri + mGlobals.myPars.dYStepSearch * 2 > LimiteYPosVentosa)
                    {
                        bLimite = true; // Zona di lebbra
                    }

                    // Indietro non ci deve essere nessun ostacolo da superare
                    if (XOrig < LimiteXNegTraversa)
                    {
                        // An XOrig outside the rail's X limits refuses every row, so no zone is
                        // built for any cup.
                        FilterBench = false;
                    }

                    // Verifico se la prima traversa coincide con la traversa della battuta
                    // Se esco verso sinistra rispetto alla battuta allora devo alzarmi perchè sono in collisione 
                    if (Numero == 1 && XOrig - IngombroXNeg < mGlobals.WoodTech.ParMachine[0].Fields[0].NField.OffSetX)
                    {
                        FilterBench = false;
                    }

                    // The last rail, numbered RailsNumber_SA + RailsNumber_TR, is refused when its
                    // far side plus IngombroXPos passes the MField OffSetX, mirroring the check on
                    // the first rail against NField.
                    if (Numero == (short)(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR) && XOrig + DimxRail + IngombroXPos > mGlobals.WoodTech.ParMachine[0].Fields[0].MField.OffSetX)
                    {
                        FilterBench = false;
                    }

                    // Avanti non ci deve essere nessun ostacolo da superare
                    if (XOrig > LimiteXPosTraversa)
                    {
                        FilterBench = false;
                    }

                    // Trovo la prima zona libera
                    if (FilterBench)
                    {
                        YTemp = YOri;
                        // XTemp is the X tested in the bitmap: the rail start plus half its width
                        // plus the cup's xOffset. A negative XTemp counts as blocked without
                        // reading the bitmap; otherwise CheckBitmap tests a strip DimensioneX wide
                        // and one step high at the rounded coordinates.
                        XTemp = XOrig + DimxRail / 2d + cVentosa.xOffset;

                        bool bCheck = false;
                        if (XTemp < 0d)
                        {
                            bCheck = true;
                        }
                        else if (!mGlobals.myBitmap.CheckBitmap((int)Math.Round(XTemp), (int)Math.Round(YTemp), (int)Math.Round(cVentosa.DimensioneX), mGlobals.myPars.dYStepSearch))
                        {
                            bCheck = true;
                        }

                        if (bCheck)
                        {
                            if (!bZonaOffset)
                            {
                                // Chiudo la Zona
                                cZonaLibera.DimensioneY = YOri - cZonaLibera.PosY;
                                if (cZonaLibera.PosY + cZonaLibera.DimensioneY > LimiteYPosVentosa)
                                {
                                    cZonaLibera.DimensioneY = LimiteYPosVentosa - cZonaLibera.PosY;
                                }

                                // Zones are numbered 1, 2 and so on in the order they close,
                                // separately for each cup. Example with a step of 10: free rows
                                // from 100 to 190 and a blocked row at 200 give zone PosY 100 with
                                // DimensioneY 100.
                                cZonaLibera.Numero = cZone.Count + 1;

                                cZonaLibera.bZonaOffset = false;
                                // mYSottoPezzo decides the type from the zone's start only: a
                                // start under the piece gives a normal zone, any other gives a
                                // parking zone, which is also an offset zone when the call sets
                                // bSottoPezzoOffset.
                                if (mGlobals.mYSottoPezzo(cZonaLibera.PosY, XTemp, ref bSottoPezzoOffset))
                                {
                                    cZonaLibera.bZonaParcheggio = false;
                                }
                                else
                                {
                                    if (bSottoPezzoOffset)
                                    {
                                        cZonaLibera.bZonaOffset = true;
                                    }
                                    cZonaLibera.bZonaParcheggio = true;
                                }

                                cZone.Add(cZonaLibera);
                                cZonaLibera = null;
                                bZonaOffset = true;
                            }
                        }
                        else
                        {
                            if (bZonaOffset == true)
                            {
                                bZonaOffset = false;
                                // A new zone starts at the current row with the rail's width; its
                                // height is only known when it closes.
                                cZonaLibera = new clZonaLibera();
                                cZonaLibera.PosX = XTemp;
                                cZonaLibera.PosY = YOri;
                                cZonaLibera.DimensioneX = DimxRail;
                            }
                            else
                            {
                                if (bLimite)
                                {
                                    cZonaLibera.bZonaLimite = true;
                                    bLimite = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!bZonaOffset)
                        {
                            // A refused row closes the zone one step earlier than a blocked row,
                            // at the last accepted row: free rows from 100 to 190 followed by a
                            // refused row at 200 give a height of 90.
                            cZonaLibera.DimensioneY = YOri - mGlobals.myPars.dYStepSearch - cZonaLibera.PosY;
                            if (cZonaLibera.PosY + cZonaLibera.DimensioneY > LimiteYPosVentosa)
                            {
                                cZonaLibera.DimensioneY = LimiteYPosVentosa - cZonaLibera.PosY;
                            }

                            cZonaLibera.Numero = cZone.Count + 1;

                            cZonaLibera.bZonaOffset = false;
                            if (mGlobals.mYSottoPezzo(cZonaLibera.PosY, XTemp, ref bSottoPezzoOffset))
                            {
                                cZonaLibera.bZonaParcheggio = false;
                            }
                            else
                            {
                                if (bSottoPezzoOffset)
                                {
                                    cZonaLibera.bZonaOffset = true;
                                }
                                cZonaLibera.bZonaParcheggio = true;
                            }

                            cZone.Add(cZonaLibera);
                            cZonaLibera = null;
                            bZonaOffset = true;
                        }
                    }
                }

                if (!bZonaOffset)
                {
                    // A zone still open after the scan closes at YTemp, the last row that passed
                    // the filter, and is kept only with a positive height; it is classified with
                    // the clamped PosX rather than XTemp.
                    cZonaLibera.DimensioneY = YTemp - cZonaLibera.PosY;
                    // Se ho verificato un errore con zone di dimensioni negative
                    if (cZonaLibera.DimensioneY > 0)
                    {
                        cZonaLibera.Numero = cZone.Count + 1;

                        cZonaLibera.bZonaOffset = false;
                        if (mGlobals.mYSottoPezzo(cZonaLibera.PosY, PosX, ref bSottoPezzoOffset))
                        {
                            cZonaLibera.bZonaParcheggio = false;
                        }
                        else
                        {
                            if (bSottoPezzoOffset)
                            {
                                cZonaLibera.bZonaOffset = true;
                            }
                            cZonaLibera.bZonaParcheggio = true;
                        }

                        cZone.Add(cZonaLibera);
                    }
                    cZonaLibera = null;
                    bZonaOffset = true;
                }

                // Each cup keeps the collection just built and cZone is replaced, so zone numbers
                // restart at 1 for every cup and cZone ends up empty.
                cVentosa.cZoneUtili = cZone;
                cZone = new Microsoft.VisualBasic.Collection();
            }

            TestaTraversa_t = 0;
            // Either a change in the zones or bForzaPosVen leads to placement; otherwise the
            // stored layout is restored from YPodOri.
            if (!mVerificaZone() | bForzaPosVen)
            {
                // Azzera i flag di piazzamento delle ventose e rifa le zone di riferimento

                foreach (clVentosa currentCVentosa2 in cVentose)
                {
                    MyCventosa = currentCVentosa2;

                    MyCventosa.bForzaZonaOffset = false;
                    MyCventosa.bInParcheggio = false;
                    MyCventosa.bPiazzata = false;
                }

                if (!bForzaPosVen)
                {
                    DefinisciPosizioneVentose();
                }
                else
                {
                    // With bForzaPosVen each cup keeps its QuotaYVentosa and is marked placed only
                    // if some zone holds it entirely, start and end inclusive. bInParcheggio stays
                    // cleared, so every cup counts as on the piece in the tally below.
                    foreach (clVentosa currentCVentosa3 in cVentose)
                    {
                        MyCventosa = currentCVentosa3;

                        MyCventosa.bPiazzata = false;
                        {
                            var colZoneUtili = MyCventosa.cZoneUtili;
                            foreach (clZonaLibera currentCZonaLibera in colZoneUtili)
                            {
                                cZonaLibera = currentCZonaLibera;

                                if (MyCventosa.QuotaYVentosa >= cZonaLibera.PosY & MyCventosa.QuotaYVentosa + MyCventosa.DimensioneY <= cZonaLibera.PosY + cZonaLibera.DimensioneY)
                                {
                                    MyCventosa.bPiazzata = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The return value counts cups not in parking whose QuotaYVentosa is under the
                // piece at PosX; when placement fails the rail's bPiazzata is not set here and 0
                // is returned.
                if (VentosePiazzate())
                {
                    bPiazzata = true;

                    foreach (clVentosa currentCVentosa4 in cVentose)
                    {
                        MyCventosa = currentCVentosa4;
                        if (!MyCventosa.bInParcheggio)
                        {
                            bool bOffsetTemp = false;
                            if (mGlobals.mYSottoPezzo(MyCventosa.QuotaYVentosa, PosX, ref bOffsetTemp))
                            {
                                TestaTraversa_t++;
                            }
                        }
                    }
                }
            }
            else
            {
                // The zones match the reference, so the stored layout is reused: every cup returns
                // to YPodOri, is marked placed, and 0 is returned.
                bPiazzata = true;
                foreach (clVentosa currentCVentosa5 in cVentose)
                {
                    MyCventosa = currentCVentosa5;
                    MyCventosa.YPod = MyCventosa.YPodOri;
                    MyCventosa.bPiazzata = true;
                }
            }

            // When the plane's YField is 1 the cups are reversed, renumbered 1 to n and mirrored
            // across the rail: YPod becomes DimYTraversa − (YPod + DimensioneY), so a rail 1000
            // long, YPod 100 and height 80 give 820. The new collection has no keys, and since
            // cVentose itself is replaced, the reversed order and numbers carry into the next
            // call.
            if (mGlobals.PianoMacchina.YField == 1)
            {
                {
                    // Ordine Rovescio per piano montacarichi
                    var NewCollVen = new Microsoft.VisualBasic.Collection();
                    var loopTo1 = cVentose.Count;
                    for (var iVentoseLoop = loopTo1; iVentoseLoop >= 1; iVentoseLoop += -1)
                    {
                        NewCollVen.Add(cVentose[iVentoseLoop]);
                    }
                    cVentose = NewCollVen;
                    NewCollVen = null;

                    // Riordino Le ventose con una semplice logica e recupero gli offset
                    var loopTo2 = cVentose.Count;
                    for (int iVentoseLoop = 1; iVentoseLoop <= loopTo2; iVentoseLoop++)
                    {
                        // Items are typed as object here, so Numero and YPod are written through
                        // late binding; the old YPod is read before the new one is set.
                        NewLateBinding.LateSetComplex(cVentose[iVentoseLoop], null, "Numero", new object[] { iVentoseLoop }, null, null, false, true);
                        NewLateBinding.LateSetComplex(cVentose[iVentoseLoop], null, "YPod", new object[] { Operators.SubtractObject(DimYTraversa, Operators.AddObject(NewLateBinding.LateGet(cVentose[iVentoseLoop], null, "YPod", new object[0], null, null, null), NewLateBinding.LateGet(cVentose[iVentoseLoop], null, "DimensioneY", new object[0], null, null, null))) }, null, null, false, true);
                    }
                }
            }

            return TestaTraversa_t;
        }
    }
}
