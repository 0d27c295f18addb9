/*
 * Holds the operations of a piece. It extracts those that are holes and merges holes that point at
 * the same match list into one operation, which carries the collected tool numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.CadOpti.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.CnCadOpti
{
    class ListaLavorazioni : List<Lavorazione>
    {
        internal ListaLavorazioni() : base() { }
        internal ListaLavorazioni(int Dimensione) : base() { this.Capacity = Dimensione; }

        /// <summary>
        /// A hole with Tool 0 is always taken. A hole with a tool is taken only when bMatchTool is
        /// set and the tool lookup returns a drill. The casts assume that every IsHole item is a
        /// Foro.
        /// </summary>
        internal ListaFori GetListaFori(CommonSet InfoProgr, bool bMatchTool)
        {
            ListaFori forKo = new ListaFori( this.Count);
            foreach (Lavorazione itemLav in this)
            {
                if (itemLav.IsHole )
                {
                    if (itemLav.RigaMx.Tool == 0)
                        forKo.Add((Foro )itemLav);
                    else if (bMatchTool)
                    {
                        TecnoMandrino tMand = InfoProgr.tecMacc.GetTool(1,1,itemLav.RigaMx.Tool);
                        if (tMand != null && tMand.IsPunta)
                            forKo.Add((Foro)itemLav);
                    }
                }
            }
            return forKo;
        }
        /// <summary>
        /// The first match with a nonzero Foratura picks the surviving operation, and the loop
        /// stops if that operation is not found. Later matches remove their operations and append
        /// ';' plus the tool to _stTools. For example, matches (12, tool 3) and (15, tool 7) keep
        /// row 12 with "3;7", remove row 15 and return 1. A list with a single entry sets
        /// RigaMx.Tool instead.
        /// </summary>
        internal int MatchaForiAssociati(ListaMatch LstMatch )
        {
            bool bFirst = true;
            int nDeleted = 0;
            Lavorazione itemF = null;
            foreach (Match itemM in LstMatch)
            {       
                if (itemM.Foratura != 0)
                {
                    if (bFirst)
                    {
                        itemF = this.Find(lav => lav.LineaMxPezzoIn == itemM.Foratura);
                        if (itemF == null) break;
                        if (LstMatch.Count > 1)
                            ((Foro)itemF)._stTools = itemM.Mandrino.ToString();
                        else
                            itemF.RigaMx.Tool = itemM.Mandrino;
                        bFirst = false;
                    }
                    else
                    {
                        nDeleted += this.RemoveAll(lav => lav.LineaMxPezzoIn == itemM.Foratura);
                        ((Foro)itemF)._stTools +=  ";" + itemM.Mandrino.ToString();
                    }
                }
            }
            return nDeleted;
        }
    }
}
