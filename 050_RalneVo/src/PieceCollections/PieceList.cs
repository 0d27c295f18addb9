using System.Collections.Generic;

using App.Optimization;
using App.Planning;
using Collections;
using CuttingPieces;
using Reporting;
using Tools;

namespace PieceCollections
{
    /// <summary>
    /// Classe che contiene la lista dei tagli
    /// </summary>
    internal class PieceList : System.Collections.Generic.List<CutPiece>
    {
        internal PieceList()
        {
        } // PieceList()

        internal PieceList(int bufferWorkArray)
        {
            // Sets the capacity in advance for the expected number of cuts.
            Capacity = bufferWorkArray;
        } // PieceList(int bufferWorkArray)

        /// <summary>
        /// Aggiunge i tagli non ancora usati
        /// </summary>
        /// <param name="tools">lista utensili</param>
        internal void AddNewPieces(ToolList tools)
        {
            // Each piece is marked used before cloning, so it is added only once across calls. The
            // list holds clones, so later edits do not reach the tool's piece.
            foreach (ToolEntry tool in tools)
            {
                if (tool.GetDrillTool() == null) continue;
                if (tool.GetDrillTool().IsUsed) continue;
                tool.GetDrillTool().IsUsed = true;
                Add(tool.GetDrillTool().Clone());
            }
        } // AddNewPieces

        /// <summary>
        /// Copia della lista
        /// </summary>
        /// <returns>copia della lista</returns>
        internal PieceList Duplicate()
        {
            PieceList k = new PieceList(Count);
            foreach (var itemSet in this)
            {
                // Clones the items, so edits to the copy leave this list unchanged.
                k.Add(itemSet.Clone());
            }
            return k;
        } // Duplicate

        /// <summary>
        /// Rimuove i tagli degli utensili indicati
        /// </summary>
        /// <param name="tools">lista utensili</param>
        internal void RemoveMatching(ToolList tools)
        {
            foreach (ToolEntry tool in tools)
            {
                if (tool.GetDrillTool() != null)
                {
                    // Removes every cut with that PieceId, duplicates included.
                    RemoveAll(itemSetL => itemSetL.PieceId == tool.GetDrillTool().PieceId);
                }
            }
        } // RemoveMatching

        /// <summary>
        /// Returns the first cut whose Validate result is above 0, with errorLevel set to that
        /// result. Otherwise it sorts this list in place and returns null.
        /// </summary>
        internal CutPiece FindFirstFit(ToolpathPlanner planner, OptimizationJob job, StatusReporter reporter, ref int errorLevel)
        {
            foreach (CutPiece piece in this)
            {
                errorLevel = piece.Validate(planner, job, reporter);
                if (errorLevel > 0)
                {
                    return piece;
                }
            }
            Sort(new CutPiece.PieceComparer());
            return null;
        } // FindFirstFit
    } // internal class PieceList : System.Collections.Generic.List<CutPiece>
} // namespace PieceCollections
