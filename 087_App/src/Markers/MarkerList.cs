/*
 * Holds a list of tool corrections and derives filtered or copied sublists from it. Each filter
 * builds a new MarkerList with the source's capacity and adds the matching entries themselves, so
 * source and result share entries; only DeepCopy adds clones. The spread methods first narrow the
 * list to one code with SelectByPart, then take the widest pairwise offset gap.
 */
using System;
using System.Collections.Generic;

using Spindle.Correction;

namespace Markers
{
    internal class MarkerList : List<ToolCorrection>
    {
        internal MarkerList()
        {
        }

        /// <summary>
        /// Presets capacity only; the list stays empty.
        /// </summary>
        internal MarkerList(int capa)
        {
            Capacity = capa;
        }

        /// <summary>
        /// Keeps entries whose work type is 1, in their original order; returns an empty list when
        /// none match.
        /// </summary>
        internal MarkerList WhereKindOne()
        {
            MarkerList delGruppi = new MarkerList(Capacity);
            foreach (ToolCorrection d_p in FindAll(del => del.GetWorkType() == 1))
            {
                delGruppi.Add(d_p);
            }
            return delGruppi;
        }

        /// <summary>
        /// Same filter as WhereKindOne for work type 4.
        /// </summary>
        internal MarkerList WhereKindFour()
        {
            MarkerList delBallon = new MarkerList(Capacity);
            foreach (ToolCorrection d_p in FindAll(del => del.GetWorkType() == 4))
            {
                delBallon.Add(d_p);
            }
            return delBallon;
        }

        /// <summary>
        /// Largest absolute OffsetX difference over every pair selected for wallCode, which equals
        /// max minus min; offsets 5, -3 and 2 give 8. With fewer than two entries the loops never
        /// run and the result is 0.
        /// </summary>
        internal double MaxOffsetXSpread(int wallCode)
        {
            double distanzaNow = 0;
            double distanzaMax = 0;
            MarkerList listaCentine = SelectByPart(wallCode);
            for (int i = 0; i < (listaCentine.Count - 1); i += 1)
            {
                for (int j = (i + 1); j < listaCentine.Count; j += 1)
                {
                    distanzaNow = Math.Abs(listaCentine[i].OffsetX - listaCentine[j].OffsetX);
                    distanzaMax = Math.Max(distanzaMax, distanzaNow);
                }
            }
            return distanzaMax;
        }

        /// <summary>
        /// Same pairwise scan on OffsetY.
        /// </summary>
        internal double MaxOffsetYSpread(int wallCode)
        {
            double distanzaNow = 0;
            double distanzaMax = 0;
            MarkerList listaCentine = SelectByPart(wallCode);
            for (int i = 0; i < (listaCentine.Count - 1); i += 1)
            {
                for (int j = (i + 1); j < listaCentine.Count; j += 1)
                {
                    distanzaNow = Math.Abs(listaCentine[i].OffsetY - listaCentine[j].OffsetY);
                    distanzaMax = Math.Max(distanzaMax, distanzaNow);
                }
            }
            return distanzaMax;
        }

        /// <summary>
        /// Keeps entries for which HasBit(wallCode) is true; the result holds the same entries as
        /// this list.
        /// </summary>
        internal MarkerList SelectByPart(int wallCode)
        {
            MarkerList listaCentine = new MarkerList(Capacity);
            foreach (var d_p in FindAll(delMandr => delMandr.HasBit(wallCode)))
            {
                listaCentine.Add(d_p);
            }
            return listaCentine;
        }

        /// <summary>
        /// Adds item.Clone() for each entry rather than the entry itself, unlike the filters above.
        /// </summary>
        internal MarkerList DeepCopy()
        {
            MarkerList newList = new MarkerList(Capacity);
            foreach (ToolCorrection item in this)
            {
                newList.Add(item.Clone());
            }
            return newList;
        }
    }
}
