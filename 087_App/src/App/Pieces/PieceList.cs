/*
 * A list of WorkPiece items that can be copied deeply and searched for the first piece that vs
 * accepts.
 */
using System.Collections.Generic;

using App.Layout;
using Cutting;
using Machining;

namespace App.Pieces
{
    class PieceList : List<WorkPiece>
    {
        #region Attributi
        #endregion

        #region Costruttore e distruttore
        internal PieceList()
        {
        }

        internal PieceList(int length)
        {
            Capacity = length;
        }
        #endregion

        #region Metodi
        // Clone
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal PieceList CloneAll()
        {
            // Presizes to the current count; each item is copied through Duplicate, so the copies
            // share no segments with the source.
            PieceList vn = new PieceList(Count);

            foreach (WorkPiece oj in this)
            {
                vn.Add(oj.Duplicate());
            }

            return vn;
        }

        // Controllo non Nullo
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal WorkPiece FindFirstHit(JobRunner tm, CuttingJob tc, ref int nsheet)
        {
            // nsheet is written for every piece tried, so on a null return it holds the last
            // piece's result, or stays unchanged when the list is empty.
            foreach (WorkPiece testoPezzo in this)
            {
                nsheet = testoPezzo.vs(tm, tc);
                if (nsheet > 0)
                {
                    return testoPezzo;
                }
            }

            return null;
        }
        #endregion
    }
}
