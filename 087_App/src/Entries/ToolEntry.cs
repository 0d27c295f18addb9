/*
 * Pairs a ToolCorrection with a source object of one of three kinds, each set by its own
 * constructor while the other two source fields stay null. The Source accessors and Parameters
 * return the stored references, and Copy builds a separate entry that ToolList.Copy relies on.
 */
namespace Entries
{
    using App.Layout;
    using Spindle.Correction;

    internal class ToolEntry
    {
        private Elements.PlacedElement element;
        private WorkPiece workPiece;
        private App.Layout2.PlacedElement layoutElement;
        private ToolCorrection correction;

        /// <summary>
        /// Leaves every field null; Copy uses it and then fills the fields itself.
        /// </summary>
        internal ToolEntry()
        {
        }

        internal ToolEntry(Elements.PlacedElement r_RRectCutObject, ToolCorrection r_PartsObject)
        {
            this.element = r_RRectCutObject;
            this.correction = r_PartsObject;
        }

        internal ToolEntry(WorkPiece r_RRoundCutObject, ToolCorrection r_PartsObject)
        {
            this.workPiece = r_RRoundCutObject;
            this.correction = r_PartsObject;
        }

        internal ToolEntry(App.Layout2.PlacedElement r_MitsukakuCutObject, ToolCorrection r_PartsObject)
        {
            this.layoutElement = r_MitsukakuCutObject;
            this.correction = r_PartsObject;
        }

        /// <summary>
        /// Returns null for entries built from a WorkPiece or a Layout2 element.
        /// </summary>
        public Elements.PlacedElement SourceA()
        {
            return this.element;
        }

        public WorkPiece SourceB()
        {
            return this.workPiece;
        }

        public App.Layout2.PlacedElement SourceC()
        {
            return this.layoutElement;
        }

        public ToolCorrection Parameters()
        {
            return this.correction;
        }

        internal ToolEntry Copy()
        {
            ToolEntry copy = new ToolEntry();
            // Parameters() is used without a null check, so the correction must be set before Copy
            // is called, or Clone throws.
            copy.correction = this.Parameters().Clone();
            // Only the source that is set gets cloned, so the copy keeps the same one-of-three
            // shape as the original.
            if (this.element != null)
            {
                copy.element = this.element.Clone();
            }
            if (this.workPiece != null)
            {
                copy.workPiece = this.workPiece.Duplicate();
            }
            if (this.layoutElement != null)
            {
                copy.layoutElement = this.layoutElement.Clone();
            }
            return copy;
        }
    }
}
