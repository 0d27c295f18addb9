/*
 * Keeps one PointCollection of tool passes, handed out directly so callers can fill it. X and Y
 * span queries go to that collection by index, and copies are built by cloning each pass.
 */
using Charting.Points;
using Machining2;

namespace Machining.Collections
{
    internal class PassCollection
    {
        private PointCollection m_pcWorkList;

        internal PassCollection()
        {
            m_pcWorkList = new PointCollection();
        }

        internal PointCollection GetPasses()
        {
            return m_pcWorkList;
        }
        internal double GetCorrectedX(int iWork)
        {
            return m_pcWorkList.MaxOffsetXSpan(iWork);
        }
        internal double GetCorrectedY(int iWork)
        {
            return m_pcWorkList.MaxOffsetYSpan(iWork);
        }

        internal PassCollection CloneCollection()
        {
            PassCollection pNewParPiece = new PassCollection();
            // foreach casts each stored item to ToolPass, so a non-ToolPass entry throws
            // InvalidCastException; each clone gets its own arrays.
            foreach (ToolPass pParInc in GetPasses())
            {
                pNewParPiece.GetPasses().Add(pParInc.Clone());
            }
            return pNewParPiece;
        }
    }
}
