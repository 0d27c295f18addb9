/*
 * Provides the empty placeholder element of an edited ISO line, shown as '∅', which adds nothing
 * to the saved line. A key typed on it creates a new ISOWord, inserted before it and preceded by
 * another void element. A comment request either opens a new comment through GetCommentText or
 * turns this element and the rest of the line into a semicolon comment. Backspace is never handled
 * here.
 */
namespace ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements
{
    // Stops an ISOEditingLineElements chain. Text can only be added from this element.
    public sealed class VoidElement : KeypadInputManagingElement
    {
        public override string DisplayedString => "∅";
        public override string ISOLineString => "";

        #region Constructors

        public VoidElement(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList,
        ISOEditingLineElement previousElement, ISOEditingLineElement nextElement)
        : base(ownerList, previousElement, nextElement)
        {
        }

        public VoidElement(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList)
        : this(ownerList, null, null)
        {
        }

        #endregion

        private bool AskForCommentText(out string commentText, string startingText)
        {
            // Starts the comment prompt with no existing text (null), unlike ISOComment, which
            // passes its current text.
            return GetCommentText(out commentText, null, startingText);
        }

        #region Comment managing private methods

        private void CreateISOComment(CommentType commentType)
        {
            string         commentText;
            const   string startingText = "!--u02t9ufga32a89ugah";

            if (AskForCommentText(out commentText, startingText))
            {
                var comment = new ISOComment(ownerISOELElCList, commentType, commentText);

                // An empty text inserts nothing, so no empty comment enters the chain, where it
                // could not be unselected.
                if (comment.Text != "")
                {
                    if (commentType == CommentType.BetweenRoundBrackets)
                    {
                        // A bracket comment goes before the selected element with a void element
                        // ahead of it; a semicolon comment goes after the selected element.
                        ownerISOELElCList.InsertBeforePrecededByVoidElement(comment, ownerISOELElCList.SelectedElement);
                    }
                    else
                    {
                        ownerISOELElCList.InsertAfter(comment, ownerISOELElCList.SelectedElement);
                    }
                    comment.Select();
                }
            }
        }

        #endregion

        #region ISOEditingLineElement method implementation

        public override bool ManageKeypadInput(ISOKeypad.ButtonPressedEventArgs buttonPressedEventArgs)
        {
            ISOCNC.ISO.Word.WordAddress wordAddress;

            try
            {
                // After a T or M word two places back, only a key whose TRChar maps to the q
                // address is accepted, and it creates a q word; in every other position the word
                // address comes from the key's BLChar instead.
                if (previousElement != null
                    && previousElement.PreviousElement is ISOWord
                    && (((ISOWord)previousElement.PreviousElement).WA == ISOCNC.ISO.Word.WordAddress.T
                        || ((ISOWord)previousElement.PreviousElement).WA == ISOCNC.ISO.Word.WordAddress.M))
                {
                    if (ISOCNC.ISO.Word.GetWA(buttonPressedEventArgs.TRChar) != ISOCNC.ISO.Word.WordAddress.q)
                    {
                        return false;
                    }

                    wordAddress = ISOCNC.ISO.Word.WordAddress.q;
                }
                else
                {
                    wordAddress = ISOCNC.ISO.Word.GetWA(buttonPressedEventArgs.BLChar);
                }
            }
            catch (ISOCNC.ISO.Word.CharacterNotRecognizedAsWordAddressException)
            {
                // A character that maps to no word address leaves the line unchanged and reports
                // the key as unhandled.
                return false;
            }

            var newElement = new ISOWord(ownerISOELElCList, wordAddress);

            // The new word goes before this void element with a void element ahead of it, and it
            // takes the selection so the following keys fill in its value.
            ownerISOELElCList.InsertBeforePrecededByVoidElement(newElement, this);
            newElement.Select();
            return true;
        }

        public override bool ManageKeypadBackspace()
        {
            // Backspace on a void element is never handled here, so the caller receives false.
            return false;
        }

        public override void ManageCommentRequest(CommentType commentType)
        {
            if (commentType == CommentType.BetweenRoundBrackets)
            {
                CreateISOComment(commentType);
            }
            else
            {
                // At the line end a fresh comment is requested; elsewhere, everything from here to
                // the last element is folded into a semicolon comment.
                if (IsLast)
                {
                    CreateISOComment(commentType);
                }
                else
                {
                    // Builds a void element, a space and a comment whose text is this element's
                    // line string onward; the three then replace this element through the last
                    // one.
                    var newVE    = new VoidElement(ownerISOELElCList);
                    var newSpace = new Space(ownerISOELElCList);
                    var newC     = new ISOComment(ownerISOELElCList, CommentType.AfterSemicolon, ISOLineStringFromThis);

                    newVE.NextElement    = newSpace;
                    newSpace.PreviousElement = newVE;

                    newSpace.NextElement = newC;
                    newC.PreviousElement    = newSpace;

                    ownerISOELElCList.SubstituteElementSequence(newVE, this, ownerISOELElCList.LastElement);

                    newC.Select();
                }
            }
        }

        public override bool AllowUnselecting()
        {
            // A void element never blocks the selection from moving away.
            return true;
        }

        #endregion

        public override string ToString()
        {
            return "VoidElement(" + base.ToString() + ")";
        }

        public override void DebugTrace()
        {
        }
    }
}
