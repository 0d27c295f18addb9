/*
 * A list of placed elements that can deep-copy itself and can search for the first element whose
 * vs check reports a positive code.
 */
using System.Collections.Generic;


using App.Layout2;
using Cutting;
using Machining;

namespace App.Collections
{
    internal class ElementList : List<PlacedElement>
    {
        internal ElementList()
        {
        }

        internal ElementList(int capacity)
        {
            this.Capacity = capacity;
        }

        internal ElementList CloneAll()
        {
            ElementList tlist = new ElementList(Count);
            foreach (PlacedElement mort in this)
            {
                tlist.Add(mort.Clone());
            }
            return tlist;
        }


        /// <summary>
        /// Stops at the first element whose vs result is positive. Otherwise it returns null, with
        /// error holding the last element's result, or left untouched when the list is empty.
        /// </summary>
        internal PlacedElement FindFirstHit(JobRunner runner, CuttingJob job, ref int error)
        {
           
            foreach (PlacedElement element in this)
            {
                error = element.vs(runner, job);
                if (error > 0)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
