/*
 * Holds one address-letter word of an ISO line together with the value typed after its letter, and
 * checks each keypad character against the rules for that address before appending it.
 * TryAddingCharToValueStr sends each character to one of the TryAppend helpers according to the
 * address. AllowUnselecting applies a matching completeness check, so the selection cannot leave a
 * word whose value is missing or incomplete. Backspace removes the last value character or, when
 * the value is empty, unlinks the word together with three neighbouring elements and repairs the
 * owner list's count and last element. Comment requests replace the word, or the word and the rest
 * of the line, with an ISOComment.
 */
using System;

namespace ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements
{
    public sealed class ISOWord : TextElement
    {
        #region Fields

        private ISOCNC.ISO.Word.WordAddress mWA;
        /// <summary>
        /// Raw value text after the address letter; it starts empty and grows only through
        /// TryAddingCharToValueStr, so it holds only characters that passed the per-address checks.
        /// </summary>
        private string mValueStr;

        #endregion

        #region Properties

        public override string DisplayedString
        {
            get
            {
                // The q address is displayed with the letter 'O'; every other address is shown by
                // its enum name followed by the value.
                if (mWA == ISOCNC.ISO.Word.WordAddress.q)
                    return "O" + mValueStr;
                else
                    return mWA + mValueStr;
            }
        }

        public ISOCNC.ISO.Word.WordAddress WA
        {
            get { return mWA; }
        }

        public override string ISOLineString
        {
            get { return DisplayedString; }
        }

        #endregion

        #region Constructors

        public ISOWord(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList,
                       ISOEditingLineElement previousElement, ISOEditingLineElement nextElement,
                        ISOCNC.ISO.Word.WordAddress wA)
        : base(ownerList, previousElement, nextElement)
        {
            mWA = wA;
            mValueStr = "";
        }

        public ISOWord(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerList,
                        ISOCNC.ISO.Word.WordAddress wA)
        : this(ownerList, null, null, wA)
        {
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Addresses whose value must pass ArgIsValidISO before the word can be unselected.
        /// </summary>
        private bool TextElement_IsIntWordAddress()
        {
            return mWA == ISOCNC.ISO.Word.WordAddress.A
                || mWA == ISOCNC.ISO.Word.WordAddress.B
                || mWA == ISOCNC.ISO.Word.WordAddress.C
                || mWA == ISOCNC.ISO.Word.WordAddress.I
                || mWA == ISOCNC.ISO.Word.WordAddress.J
                || mWA == ISOCNC.ISO.Word.WordAddress.K

                || mWA == ISOCNC.ISO.Word.WordAddress.M
                || mWA == ISOCNC.ISO.Word.WordAddress.P
                || mWA == ISOCNC.ISO.Word.WordAddress.L
                || mWA == ISOCNC.ISO.Word.WordAddress.Y
                || mWA == ISOCNC.ISO.Word.WordAddress.Z
                || mWA == ISOCNC.ISO.Word.WordAddress.r

                || mWA == ISOCNC.ISO.Word.WordAddress.q;
        }

        private bool TextElement_IsIntChar(char c)
        {
            return c == '0' || c == '1' || c == '2' || c == '3' || c == '4'
                || c == '5' || c == '6' || c == '7' || c == '8' || c == '9';
        }

        private bool TextElement_IsEitherPlusOrMinus(char c)
        {
            return c == '+' || c == '-';
        }

        /// <summary>
        /// True when the value already contains any '.', which limits every value to at most one
        /// decimal point.
        /// </summary>
        private bool mValueStr_hasDot3rd()
        {
            for (int i = 0; i < mValueStr.Length; i++)
            {
                if (mValueStr[i] == '.')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Used for N and H: digits only, at most 3; e.g. typing '1', '2', '3' gives "123", and a
        /// fourth digit is rejected.
        /// </summary>
        private bool TryAppendValueStrWordN(char c)
        {
            if (mValueStr.Length == 3)
                return false;
            else if (!TextElement_IsIntChar(c))
                return false;

            mValueStr += new string(c, 1);
            return true;
        }

        /// <summary>
        /// Used for G: any number of digits, with no sign or dot.
        /// </summary>
        private bool TryAppendValueStrWordG(char c)
        {
            if (!TextElement_IsIntChar(c))
                return false;

            mValueStr += new string(c, 1);
            return true;
        }

        /// <summary>
        /// Used for F and X: digits, a single '.', and '+' only as the first character; '-' is
        /// always rejected, so these values never carry a minus sign.
        /// </summary>
        private bool TryAppendValueStrIfWordX(char c)
        {
            if (!TextElement_IsIntChar(c)
                && c != '+'
                && c != '.'
                )
                return false;

            if (c == '+' && mValueStr.Length != 0)
                return false;

            if (c == '.' && mValueStr_hasDot3rd())
                return false;

            mValueStr += new string(c, 1);
            return true;
        }

        /// <summary>
        /// Used for S: digits only, at most 6; AllowUnselecting then demands exactly 6.
        /// </summary>
        private bool TryAppendValueStrIfWordY(char c)
        {

            if (mValueStr.Length == 6)
                return false;
            else if (!TextElement_IsIntChar(c))
            {
                return false;
            }
            mValueStr += new string(c, 1);
            return true;
        }

        /// <summary>
        /// Used for T: keeps the value at one or two digits no greater than 30. A first digit from
        /// 4 to 9 gets a leading '0', so '5' gives "05". After "3" only '0' is accepted, after "0"
        /// a second '0' is refused, and a third digit is always refused.
        /// </summary>
        private bool TryAppendValueStrIfWordy(char c)
        {
            if (!TextElement_IsIntChar(c))
                return false;

            if (mValueStr.Length == 0 && c != '0' && c != '1' && c != '2' && c != '3')
                mValueStr += new string('0', 1);

            if (mValueStr.Length == 1 && mValueStr == "3" && c != '0')
                return false;
            else if (mValueStr.Length == 1 && mValueStr == "0" && c == '0')
                return false;
            else if (mValueStr.Length == 2)
                return false;

            mValueStr += new string(c, 1);
            return true;
        }

        /// <summary>
        /// All other addresses: digits, one '.', and a single '+' or '-' only as the first
        /// character; e.g. "-1.5" is accepted, while "1-" and "1.5." are not.
        /// </summary>
        private bool TryAppendValueStrToAllOtherWordsX(char c)
        {
            if (!TextElement_IsIntChar(c)
                && !TextElement_IsEitherPlusOrMinus(c)
                && c != '.'
                )
                return false;

            if (TextElement_IsEitherPlusOrMinus(c) && mValueStr.Length != 0)
                return false;

            if (c == '.' && mValueStr_hasDot3rd())
                return false;

            mValueStr += new string(c, 1);
            return true;
        }

        /// <summary>
        /// Each address reaches exactly one helper; any address not named here, including most of
        /// those in TextElement_IsIntWordAddress, falls to the general rule in the last branch.
        /// </summary>
        public bool TryAddingCharToValueStr(char c)
        {
            if (mWA == ISOCNC.ISO.Word.WordAddress.N
               || mWA == ISOCNC.ISO.Word.WordAddress.H)
                return TryAppendValueStrWordN(c);

            else if (mWA == ISOCNC.ISO.Word.WordAddress.G)
                return TryAppendValueStrWordG(c);

            else if (mWA == ISOCNC.ISO.Word.WordAddress.F
                  || mWA == ISOCNC.ISO.Word.WordAddress.X)
                return TryAppendValueStrIfWordX(c);

            else if (mWA == ISOCNC.ISO.Word.WordAddress.S)
                return TryAppendValueStrIfWordY(c);

            else if (mWA == ISOCNC.ISO.Word.WordAddress.T)
                return TryAppendValueStrIfWordy(c);

            else // everything else
                return TryAppendValueStrToAllOtherWordsX(c);
        }

        #endregion

        #region ISOEditingLineElement method implementation

        public override bool ManageKeypadInput(ISOKeypad.ButtonPressedEventArgs buttonPressedEventArgs)
        {
            // The value is changed and the list notified only when TRChar is accepted; false
            // reports the key as unhandled.
            if (TryAddingCharToValueStr(buttonPressedEventArgs.TRChar))
            {
                ownerISOELElCList.NotifyListContentChangedIfNeeded();
                return true;
            }
            return false;
        }

        public override bool ManageKeypadBackspace()
        {
            ISOEditingLineElement LastCreatedElement = null;

            // No digits in the word
            if (mValueStr.Length == 0)
            {
                // remove the word itself
                LastCreatedElement = previousElement.PreviousElement;

                // An empty word is removed together with the element before it and the two after
                // it, and the element two before is joined to the third after; e.g. P2 P1 W N1 N2
                // N3 becomes P2 N3, so the count drops by 4.
                ISOEditingLineElement newCurrent =
                    nextElement.NextElement.NextElement;

                LastCreatedElement.NextElement = newCurrent;

                if (newCurrent != null)
                    newCurrent.PreviousElement = LastCreatedElement;
                ownerISOELElCList.Count -= 4;

                // Reuses this word's own previousElement field to hold the element before
                // LastCreatedElement, which the last-element repair below needs.
                previousElement = LastCreatedElement.PreviousElement;

                // When nothing follows the removal point, the list's last element is reset to the
                // element after previousElement, which is LastCreatedElement, or to the first
                // element when nothing precedes it.
                if (newCurrent == null)
                {
                    if (previousElement != null)
                        ownerISOELElCList.LastElement = previousElement.NextElement;

                    else
                        ownerISOELElCList.LastElement = ownerISOELElCList.FirstElement;
                }

            }

            // There are digits
            else
            {
                // remove the rightmost digit
                mValueStr = mValueStr.Remove(mValueStr.Length - 1);
            }

            ownerISOELElCList.NotifyListContentChangedIfNeeded();

            // Selection moves back only when the word itself was removed; removing a digit keeps
            // this word selected.
            if (LastCreatedElement != null)
                LastCreatedElement.Select();

            return true;
        }

        public override void ManageCommentRequest(CommentType commentType)
        {
            ISOComment commentReplacing;
            ISOComment commentRoundBrackets;

            if (commentType == CommentType.BetweenRoundBrackets)
            {
                // A bracket comment keeps the full displayed word, letter included, and replaces
                // only this word.
                commentRoundBrackets =
                    new ISOComment(ownerISOELElCList,
                                   CommentType.BetweenRoundBrackets, DisplayedString);

                ownerISOELElCList.SubstituteSingleElement(commentRoundBrackets, this);
            }
            else
            {
                // A semicolon comment swallows this word and everything after it to the line end,
                // with its text taken from ISOLineStringFromThis.
                commentReplacing =
                    new ISOComment(ownerISOELElCList, CommentType.AfterSemicolon, ISOLineStringFromThis);

                try
                {
                    // An UnchainedElementsException from the substitution is caught and dropped,
                    // so the request ends without passing the exception on.
                    ownerISOELElCList.SubstituteElementSequence(commentReplacing,
                                                                this, ownerISOELElCList.LastElement);
                }
                catch (ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList.UnchainedElementsException)
                {
                }
            }
        }

        /// <summary>
        /// Rejects values with no digit in the checked patterns: empty, a lone sign, a sign
        /// followed only by '.', or a lone '.'; e.g. "+." fails, while "+.5" and "5." pass.
        /// </summary>
        private bool ArgIsValidISO()
        {
            if (mValueStr.Length == 0)
                return false;

            if (TextElement_IsEitherPlusOrMinus(mValueStr[0]))
            {
                if (mValueStr.Length == 1)
                    return false;

                if (mValueStr.Length == 2 && mValueStr[1] == '.')
                    return false;
            }
            else if (mValueStr[0] == '.' && mValueStr.Length == 1)
                return false;

            return true;
        }

        public override bool AllowUnselecting()
        {
            // N, H, G and T may be left once they have any digit, and S only with its full 6
            // digits. Other addresses need to be in the listed set and hold a value that passes
            // ArgIsValidISO; an address outside all these sets can never be unselected.
            if (mWA == ISOCNC.ISO.Word.WordAddress.N
                || mWA == ISOCNC.ISO.Word.WordAddress.H
                || mWA == ISOCNC.ISO.Word.WordAddress.G
                || mWA == ISOCNC.ISO.Word.WordAddress.T)
                return mValueStr.Length > 0;

            else if (mWA == ISOCNC.ISO.Word.WordAddress.S)
                return mValueStr.Length == 6;

            else return (TextElement_IsIntWordAddress()
                          || mWA == ISOCNC.ISO.Word.WordAddress.X
                          || mWA == ISOCNC.ISO.Word.WordAddress.F
                          || mWA == ISOCNC.ISO.Word.WordAddress.q) && ArgIsValidISO();
        }

        #endregion

        #region ToString + Debug stuff

        private string ID
        {
            get { return ("[Type: " + mWA.ToString()); }
        }

        private string Value
        {
            get { return ("[Value: " + mValueStr + "]"); }
        }

        public override string ToString()
        {
            return "ISOWord(" + this.ID + " " + this.Value + " " + base.ToString() + ")";
        }

        public override void DebugTrace()
        {
        }

        #endregion

        #region InvalidValueStrException class

        public sealed class InvalidValueStrException : Exception
        {
        }

        #endregion
    }
}
