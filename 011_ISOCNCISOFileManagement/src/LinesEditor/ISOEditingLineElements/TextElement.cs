/*
 * Abstract base shared by ISOWord and ISOComment that adds nothing of its own and only passes the
 * owner list and neighbour links on to KeypadInputManagingElement.
 */
namespace ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements
{
    public abstract class TextElement : KeypadInputManagingElement
    {
        #region Constructors

        public TextElement(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList,
                           ISOEditingLineElement previousElement, ISOEditingLineElement nextElement)
            : base(ownerList, previousElement, nextElement)
        {
        }

        #endregion
    }
}
