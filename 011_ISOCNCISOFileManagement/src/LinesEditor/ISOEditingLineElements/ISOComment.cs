/*
 * Represents a comment inside an edited ISO line, either text after a semicolon that runs to the
 * line end or text between round brackets, and gives both kinds the same literal prefixes for
 * display and for the saved line. Backspace trims the text one character at a time. Once the text
 * is empty, Backspace unlinks the comment and its neighbouring elements from the owner list and
 * lowers the list count by hand. A comment request may reparse the text into ordinary line
 * elements, switch the comment kind, merge the rest of the line into a semicolon comment, or
 * reopen the text for editing through GetCommentText.
 */
using System;

namespace ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements
{
    public sealed class ISOComment : TextElement
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor; switching kind builds a new ISOComment instead of changing
        /// this field.
        /// </summary>
        private CommentType mCommentType;
        private string mText;

        #endregion

        #region Properties

        public override string DisplayedString
        {
            get
            {
                // Semicolon comments get no closing mark because they run to the line end; bracket
                // comments are closed with ')'.
                if (mCommentType == CommentType.AfterSemicolon)
                    return ";-/* " + mText;
                else
                    return "(*/ " + mText + ")";
            }
        }

        public override string ISOLineString
        {
            // The saved line form is identical to what is displayed, prefixes included.
            get { return DisplayedString; }
        }

        public CommentType Type { get { return mCommentType; } }
        public string Text { get { return mText; } }

        #endregion

        #region Constructors

        public ISOComment(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList,
                          CommentType createType, string text,
                          ISOEditingLineElement previousElement, ISOEditingLineElement nextElement)
            : base(ownerList, previousElement, nextElement)
        {
            mCommentType = createType;
            mText = text;
        }

        /// <summary>
        /// Creates an unlinked comment; callers such as SubstituteElementSequence or
        /// SubstituteSingleElement place it in the chain.
        /// </summary>
        public ISOComment(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList,
                          CommentType createType, string text)
            : this(ownerList, createType, text, null, null)
        {
        }

        #endregion

        /// <summary>
        /// Reopens the current text for editing and swaps this element for a new comment of the
        /// same kind; when GetCommentText returns false nothing changes.
        /// </summary>
        private void CreateISOCommentOfSameType()
        {
            string         commentText;
            const   string startingText = "!--u02t9ufga32a89ugah";

            if (GetCommentText(out commentText, mText, startingText))
            {
                var comment = new ISOComment(ownerISOELElCList, mCommentType, commentText);

                ownerISOELElCList.SubstituteSingleElement(comment, this);
            }
        }

        #region ISOEditingLineElement method implementation

        public override bool ManageKeypadInput(ISOKeypad.ButtonPressedEventArgs buttonPressedEventArgs)
        {
            // Every keypad key is reported as handled, but the text is left unchanged; comment
            // text changes only through GetCommentText or Backspace.
            return true;
        }

        public override bool ManageKeypadBackspace()
        {
            ISOEditingLineElement LastCreatedElement = null;

            // No characters left
            if (mText.Length == 0)
            {
                // remove the whole comment
                if (mCommentType == CommentType.AfterSemicolon)
                {
                    // The element two places back becomes the new chain end, so this comment and
                    // the element just before it are dropped, which is why the count falls by 2;
                    // e.g. in the void element, space, comment chain built by
                    // VoidElement.ManageCommentRequest, the void element ends the line again.
                    LastCreatedElement = previousElement.PreviousElement;

                    LastCreatedElement.NextElement = null;

                    ownerISOELElCList.Count -= 2;
                }

                else if (mCommentType == CommentType.BetweenRoundBrackets)
                {
                    // Four elements go: the one before this comment, the comment itself, and the
                    // two after it. The element two before is then linked to the third after, so
                    // P2 P1 C N1 N2 N3 becomes P2 N3.
                    LastCreatedElement = previousElement.PreviousElement;

                    ISOEditingLineElement newNextElement =
                        nextElement.NextElement.NextElement;

                    LastCreatedElement.NextElement = newNextElement;

                    if (newNextElement != null)
                        newNextElement.PreviousElement = LastCreatedElement;

                    ownerISOELElCList.Count -= 4;
                }
            }

            // There are characters
            else
            {
                // remove the last one
                mText = mText.Remove(mText.Length - 1);
            }

            // The list is notified in both branches, whether one character was trimmed or the
            // whole comment was unlinked.
            ownerISOELElCList.NotifyListContentChangedIfNeeded();

            // Selection moves only when the comment was removed; trimming a character keeps this
            // comment selected.
            if (LastCreatedElement != null)
                LastCreatedElement.Select();

            return true;
        }

        public override void ManageCommentRequest(CommentType commentType)
        {
            ISOEditingLineElement tmp;

            if (commentType == CommentType.BetweenRoundBrackets)
            {
                if (mCommentType == CommentType.BetweenRoundBrackets)
                {
                    // Tries to rebuild editable line elements from the bracket text, passing
                    // whether this comment is last in the line; a null result means the text could
                    // not be converted, and the comment is reopened for editing instead.
                    tmp =
                        ownerISOELElCList.GetISOEditingLineElementsChainCorrespondigTo(mText, IsLast);

                    if (tmp != null)
                        ownerISOELElCList.SubstituteElementSequence(tmp, this, this);

                    else
                    {
                        CreateISOCommentOfSameType();
                    }
                }
                else
                {
                    // A semicolon comment becomes a bracket comment followed by a new space and
                    // void element, so the line can continue after it; only this element is
                    // replaced.
                    var comment = new ISOComment(ownerISOELElCList,
                                                 CommentType.BetweenRoundBrackets, mText);

                    var tmpSpce = new Space(ownerISOELElCList);
                    var tmpVE   = new VoidElement(ownerISOELElCList);

                    comment.NextElement = tmpSpce;
                    tmpSpce.PreviousElement = comment;

                    tmpSpce.NextElement = tmpVE;
                    tmpVE.PreviousElement = tmpSpce;

                    ownerISOELElCList.SubstituteElementSequence(comment, this, this);
                }
            }

            else // Comment can also be text up to the end of the line
            {
                if (mCommentType == CommentType.AfterSemicolon)
                {
                    string commentText = mText;

                    // When something follows, the rest of the line from the element two places on
                    // is appended behind a fresh prefix, so the merged comment covers everything
                    // to the line end; the next element itself is skipped.
                    if (!IsLast && !NextElement.NextElement.IsLast)
                    {
                        commentText += ";-/* ";
                        commentText += NextElement.NextElement.ISOLineStringFromThis;
                    }

                    ISOComment newComment =
                        new ISOComment(ownerISOELElCList, CommentType.AfterSemicolon, commentText);

                    // The single merged comment replaces this element and everything after it up
                    // to the list's last element.
                    ownerISOELElCList.SubstituteElementSequence(newComment, this, ownerISOELElCList.LastElement);
                }
                else
                {
                    // A bracket comment asked to become a line-end comment is first reparsed as
                    // elements with the last-element flag forced to true; a null result falls back
                    // to editing the text.
                    tmp =
                        ownerISOELElCList.GetISOEditingLineElementsChainCorrespondigTo(mText, true);

                    if (tmp != null)
                        ownerISOELElCList.SubstituteElementSequence(tmp, this, this);

                    else
                    {
                        CreateISOCommentOfSameType();
                    }
                }
            }
        }

        public override bool AllowUnselecting()
        {
            // An empty comment holds the selection, so it must be filled in or removed by
            // Backspace before the selection can move.
            return mText.Length > 0;
        }

        #endregion

        #region ToString + Debug stuff

        private string ID
        {
            get { return ("[Type: " + mCommentType); }
        }

        private string Text_
        {
            get { return ("[Value: " + mText + "]"); }
        }

        public override string ToString()
        {
            return "ISOComment(" + this.ID + " " + this.Text_ + " " + base.ToString() + ")";
        }

        public override void DebugTrace()
        {
        }

        #endregion
    }
}
