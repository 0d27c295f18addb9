/*
 * Keeps sets of 2D line segments free of duplicates by folding each new segment into a stored one
 * when it is covered by it, covers it, repeats it or touches it. AddLinea calls IsLinea, which
 * first tests containment, matching endpoints and shared-endpoint or partial overlaps within qEps,
 * and widens a stored segment in place when the two continue each other. With a larger qEpsTecno
 * it also bridges small endpoint gaps between horizontal or vertical segments on the same axis
 * line. ReduceLine applies the same test to entries already stored and removes those another entry
 * absorbs. ListaLinee groups several such sets.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RalneVo.ClsSquare.CadSquareDef;

namespace RalneVo.ClsSquare.CadSquareDef
{
    /// <summary>
    /// A list of segments where each add either leaves the stored entries as they are, widens one
    /// of them, or appends the new segment; IsLinea decides which.
    /// </summary>
    internal class SingleLine : List<RalneVo.CadGeos.v2.CAD_LINE2D>
    {
        internal SingleLine()
        {
        }

        /// <summary>
        /// Presizes the backing array; Count stays zero.
        /// </summary>
        internal SingleLine(int capacity)
        {
            this.Capacity = capacity;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the list, and empties it then.
        /// </summary>
        ~SingleLine()
        {
            this.Clear();
        }

        //
        //     CONTROLLA SE LA LINEA E' COINCIDENTE CON UNA DELLE PRECEDENTI
        //
        internal bool IsLinea(int nIdItem, double qEps, double qEpsTecno = 0.0)
        {
            // An index outside 0..Count-1 reports false rather than throwing.
            if (nIdItem < 0 || nIdItem >= Count) return false;
            // Tests a copy of the entry against all other entries; passing nIdItem keeps the entry
            // from matching itself.
            RalneVo.CadGeos.v2.CAD_LINE2D ln = new RalneVo.CadGeos.v2.CAD_LINE2D(this[nIdItem].p1, this[nIdItem].p2);
            return IsLinea(ln, nIdItem, qEps, qEpsTecno);

        }

        internal bool IsLinea(RalneVo.CadGeos.v2.CAD_LINE2D linea, double qEps, double qEpsTecno = 0.0)
        {
            // An index of -1 matches no position, so every stored entry takes part in the
            // comparison.
            return IsLinea(linea, -1, qEps, qEpsTecno);
        }

        /// <summary>
        /// Returns true when linea is already represented, possibly after one stored entry was
        /// replaced or widened, and false with the list unchanged otherwise; the first entry that
        /// matches decides, and later entries are not examined.
        /// </summary>
        internal bool IsLinea(RalneVo.CadGeos.v2.CAD_LINE2D linea, int nIdItem, double qEps, double qEpsTecno = 0.0)
        {
            bool bTecno = false;
            int i, j;
            // Endpoint rewrites below change only this working line, never linea's fields, and the
            // working line is what gets stored when an entry is replaced.
            RalneVo.CadGeos.v2.CAD_LINE2D ln = new RalneVo.CadGeos.v2.CAD_LINE2D(linea.p1, linea.p2);
            for (i = 0; i < this.Count; i++)
            {
                //
                //  non considero l'elemento gia' incluso
                //
                if (i == nIdItem) continue;
                //
                //  la linea attuale e' contenuta in una di quelle precedenti
                //
                if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p1, qEps) &&
                    RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p2, qEps))
                {
                    // The new segment lies wholly on entry i, so nothing needs to change.
                    return true;
                }
                //
                //  la linea precedente e' contenuta nella linea attuale
                //
                else if (RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p1, qEps) &&
                        RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p2, qEps))
                {
                    // Entry i lies wholly on the new segment, so the longer new segment takes its
                    // place.
                    this[i] = ln;
                    return true;
                }
                //
                //  clone
                //
                else if (this[i].p1.PntEQPnt(ln.p1, qEps) &&
                    this[i].p2.PntEQPnt(ln.p2, qEps))
                {
                    // Same endpoints in the same order within qEps count as a duplicate.
                    return true;
                }
                else if (this[i].p1.PntEQPnt(ln.p2, qEps) &&
                    this[i].p2.PntEQPnt(ln.p1, qEps))
                {
                    // Same endpoints in reversed order are also a duplicate.
                    return true;
                }
                //
                //  SOVRAPPOSIZIONE
                //
                else
                {
                    //      p2 == p1
                    if (this[i].p2.PntEQPnt(ln.p1, qEps))
                    {
                        //  nuova linea contenuta
                        if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p2, qEps))
                        {
                            return true;
                        }
                        //  vecchia linea contenuta
                        else if (RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p1, qEps))
                        {
                            this[i] = ln;
                            return true;
                        }
                        //
                        //  unisci le due linee
                        //
                        else
                        {
                            //  verifica se la linea si puo' unire    v
                            if (Math.Abs(ln.p2.x - this[i].p1.x) < qEps ||
                                Math.Abs(ln.p2.y - this[i].p1.y) < qEps)
                            {
                                //      v
                                ln.p1 = this[i].p1;
                                // Entry i ends where the new segment starts; the join is made only
                                // when the two far ends share x or y within qEps. Example: entry
                                // (0,0)-(5,0) and new (5,0)-(9,0) give (0,0)-(9,0).
                                this[i] = ln;
                                return true;
                            }
                        }
                    }
                    //      p2 == p2
                    else if (this[i].p2.PntEQPnt(ln.p2, qEps))
                    {
                        //  nuova linea contenuta
                        if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p1, qEps))
                        {
                            return true;
                        }
                        //  vecchia linea contenuta
                        else if (RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p1, qEps))
                        {
                            this[i] = ln;
                            return true;
                        }
                        //
                        //  unisci le due linee
                        //
                        else
                        {
                            //  verifica se la linea si puo' unire    ^
                            if (Math.Abs(ln.p1.x - this[i].p1.x) < qEps ||
                                Math.Abs(ln.p1.y - this[i].p1.y) < qEps)
                            {
                                //      ^
                                ln.p2 = ln.p1;
                                // Both segments end at the same point, so the union runs from
                                // entry i's start to the new start. Example: entry (0,0)-(5,0) and
                                // new (9,0)-(5,0) give (0,0)-(9,0).
                                ln.p1 = this[i].p1;
                                this[i] = ln;
                                return true;
                            }
                        }
                    }
                    //      p1 == p2
                    else if (this[i].p1.PntEQPnt(ln.p2, qEps))
                    {
                        //  nuova linea contenuta
                        if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p1, qEps))
                        {
                            return true;
                        }
                        //
                        //  unisci le due linee
                        //
                        else
                        {
                            //  verifica se la linea si puo' unire        >
                            if (Math.Abs(ln.p1.x - this[i].p2.x) < qEps ||
                                Math.Abs(ln.p1.y - this[i].p2.y) < qEps)
                            {
                                //          >
                                ln.p2 = this[i].p2;
                                // The union keeps the new start and entry i's end. Example: entry
                                // (5,0)-(9,0) and new (0,0)-(5,0) give (0,0)-(9,0).
                                this[i] = ln;
                                return true;
                            }
                        }
                    }
                    //      p1 == p1
                    else if (this[i].p1.PntEQPnt(ln.p1, qEps))
                    {
                        //  nuova linea contenuta
                        if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p2, qEps))
                        {
                            return true;
                        }
                        //  vecchia linea contenuta
                        else if (RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p2, qEps))
                        {
                            this[i] = ln;
                            return true;
                        }
                        //
                        //  unisci le due linee
                        //
                        else
                        {
                            //  verifica se la linea si puo' unire        <
                            if (Math.Abs(ln.p2.x - this[i].p2.x) < qEps ||
                                Math.Abs(ln.p2.y - this[i].p2.y) < qEps)
                            {
                                //          <
                                ln.p1 = ln.p2;
                                // Both start at the same point, so the union runs from the new end
                                // to entry i's end. Example: entry (5,0)-(9,0) and new (5,0)-(0,0)
                                // give (0,0)-(9,0).
                                ln.p2 = this[i].p2;
                                this[i] = ln;
                                return true;
                            }
                        }
                    }
                    else
                    {
                        //  linea contenuta
                        if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p1, qEps))
                        {
                            // No shared endpoint, but the new start lies on entry i: a partial
                            // overlap, merged only when the new end and entry i's end share x or
                            // y.
                            if (Math.Abs(ln.p2.x - this[i].p2.x) < qEps ||
                                Math.Abs(ln.p2.y - this[i].p2.y) < qEps)
                            {
                                if (RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p2, qEps))
                                {
                                    // Entry i's end lies inside the new segment, so only the start
                                    // moves back. Example: entry (0,0)-(6,0) and new (4,0)-(10,0)
                                    // give (0,0)-(10,0).
                                    ln.p1 = this[i].p1;
                                }
                                else
                                {
                                    // The new segment points back over entry i, so the union runs
                                    // from the new end to entry i's end. Example: entry
                                    // (0,0)-(6,0) and new (4,0)-(-3,0) give (-3,0)-(6,0).
                                    ln.p1 = ln.p2;
                                    ln.p2 = this[i].p2;
                                }
                                this[i] = ln;
                                return true;
                            }
                        }
                        //  linea contenuta
                        else if (RalneVo.CadGeos.v2.CadPnt.PntInLin(this[i], ln.p2, qEps))
                        {
                            // Mirror case: the new end lies on entry i, and the merge needs the
                            // new start and entry i's end to share x or y.
                            if (Math.Abs(ln.p1.x - this[i].p2.x) < qEps ||
                                Math.Abs(ln.p1.y - this[i].p2.y) < qEps)
                            {
                                if (RalneVo.CadGeos.v2.CadPnt.PntInLin(ln, this[i].p1, qEps))
                                {
                                    // Example: entry (0,0)-(6,0) and new (-3,0)-(2,0); entry i's
                                    // start lies on the new segment, so the end moves out, giving
                                    // (-3,0)-(6,0).
                                    ln.p2 = this[i].p2;
                                }
                                else
                                {
                                    // Example: entry (0,0)-(6,0) and new (10,0)-(4,0) give
                                    // (0,0)-(10,0).
                                    ln.p2 = ln.p1;
                                    ln.p1 = this[i].p1;
                                }
                                this[i] = ln;
                                return true;
                            }
                        }
                    }
                }
            }
            //
            //  prova compensazione eps tecnologico
            //
            if (qEpsTecno > qEps)
            {
                //
                //  potrebbe anche essere fuori tolleranza prendo quella piu' vicina
                //
                //  verifica verticale o orizontale
                if (Math.Abs(ln.p1.x - ln.p2.x) >= qEps &&
                    Math.Abs(ln.p1.y - ln.p2.y) >= qEps) return false;
                // Reached only when qEpsTecno exceeds qEps and no entry matched in the first loop;
                // slanted segments were just rejected, so the line is vertical when its x values
                // agree and horizontal otherwise.
                if (Math.Abs(ln.p1.x - ln.p2.x) < qEps) bTecno = true;
                for (i = 0; i < Count; i++)
                {
                    if (i == nIdItem) continue;
                    // Only entries on the same axis line qualify: vertical entries at the same x
                    // for a vertical line, horizontal entries at the same y for a horizontal one.
                    if (bTecno)
                    {
                        if (Math.Abs(this[i].p1.x - this[i].p2.x) >= qEps ||
                            Math.Abs(ln.p1.x - this[i].p1.x) >= qEps) continue;
                    }
                    else
                    {
                        if (Math.Abs(this[i].p1.y - this[i].p2.y) >= qEps ||
                            Math.Abs(ln.p1.y - this[i].p1.y) >= qEps) continue;
                    }
                    //  nuova linea contenuta
                    if (this[i].p2.PntEQPnt(ln.p1, qEpsTecno))
                    {
                        // These four tests mirror the shared-endpoint merges above, but compare
                        // endpoints with the wider qEpsTecno and skip the containment checks, so a
                        // small gap is bridged. Example with qEps 0.01 and qEpsTecno 0.5: entry
                        // (0,0)-(5,0) and new (5.3,0)-(9,0) become (0,0)-(9,0) if PntEQPnt accepts
                        // the 0.3 gap.
                        ln.p1 = this[i].p1;
                        this[i] = ln;
                        return true;
                    }
                    //  linea contenuta
                    else if (this[i].p2.PntEQPnt(ln.p2, qEpsTecno))
                    {
                        // The union runs from entry i's start to the new start.
                        ln.p2 = ln.p1;
                        ln.p1 = this[i].p1;
                        this[i] = ln;
                        return true;
                    }
                    //  linea contenuta
                    else if (this[i].p1.PntEQPnt(ln.p2, qEpsTecno))
                    {
                        // The union runs from the new start to entry i's end.
                        ln.p2 = this[i].p2;
                        this[i] = ln;
                        return true;
                    }
                    //  linea contenuta
                    else if (this[i].p1.PntEQPnt(ln.p1, qEpsTecno))
                    {
                        // The union runs from the new end to entry i's end.
                        ln.p1 = ln.p2;
                        ln.p2 = this[i].p2;
                        this[i] = ln;
                        return true;
                    }
                }
            }
            // No entry absorbs the line, and the list is untouched.
            return false;
        }

        //
        //      Aggiungi STYLE che sia SINGOLA linea senza i doppioni
        //
        internal bool AddLinea(RalneVo.CadGeos.v2.CAD_LINE2D line, double qEps, double qEpsTecno = 0.0)
        {
            // On true, IsLinea may already have widened or replaced a stored entry, so nothing is
            // appended.
            if (this.IsLinea(line, qEps, qEpsTecno)) return false;
            // The return value therefore says whether Count grew.
            this.Add(line);
            return true;
        }

        //
        //  metodo che esegue il Merge delle linee trovate non sovrapposte a riguardo
        //    di doppie linee situate nella stessa barra posizionate in maniera differente
        //
        internal bool ReduceLine(double qEps)
        {
            // With fewer than two entries, nothing can absorb anything.
            if (Count < 2) return false;
            //
            //  scansiona i dati
            //
            RalneVo.CadGeos.v2.CAD_LINE2D ln;
            // One working line is reused for every entry; LineSet loads each entry's endpoints
            // into it before the test.
            ln = new RalneVo.CadGeos.v2.CAD_LINE2D();
            bool bRet = false;
            // Passes repeat until a full pass removes nothing, because a widened entry may now
            // absorb entries checked earlier. Each pass that continues removes at least one entry,
            // so the loop ends.
            while (true)
            {
                bool bChanged = false;
                // Walking from the end keeps RemoveAt from shifting the indexes still to visit.
                for (int i = Count - 1; i >= 0; i--)
                {
                    ln.LineSet(this[i].p1, this[i].p2);
                    // Only qEps is passed, so the qEpsTecno gap bridging is not used here;
                    // excluding i stops an entry from matching itself.
                    if (IsLinea(ln, i, qEps))
                    {
                        // Entry i is covered by, or was folded into, another entry. Example: with
                        // [(0,0)-(5,0), (5,0)-(9,0)], at i = 1 entry 0 becomes (0,0)-(9,0) and
                        // entry 1 is removed; the next pass changes nothing.
                        RemoveAt(i);
                        bChanged = true;
                    }
                }
                if (!bChanged) break;
                bRet = true;
            }
            // True when at least one entry was removed.
            return bRet;
        }
	}

    /// <summary>
    /// A list of segment sets that adds no merging of its own.
    /// </summary>
    internal class ListaLinee : List<SingleLine>
    {
        internal ListaLinee()
        {
        }

        internal ListaLinee(int capacity)
        {
            this.Capacity = capacity;
        }

        ~ListaLinee()
        {
            // Same pattern as SingleLine: clears the outer list when the garbage collector
            // finalizes it.
            this.Clear();
        }

    }
}
