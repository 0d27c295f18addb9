using System;
using System.Windows.Forms;
using RalneVo.Base;

namespace ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements
{
    #region InvalidElementsSequenceException
    /// <summary>
    /// Exception that is thrown when the sequence of ISOEditingLineElements generates illegal ISOLines.
    /// </summary>
    public class InvalidElementsSequenceException : RalneVo.Base.Exceptions.CodedException<InvalidElementsSequenceCode>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="errorCode">Code that specifies the exception type.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvalidElementsSequenceException(InvalidElementsSequenceCode errorCode) : base(errorCode)
        {
        }
    }
    #endregion
    
    #region ISOEditingLineElement
    /// <summary>
    /// Definition of the attributes of the elements that composes an ISO line, during the editing phase.
    /// It is just the abstract class whose subclasses are the real elements that are composed in an
    /// ISOLine.
    /// </summary>
    /// <remarks>
    /// About readonly elements: we could have make a sealed subclass, but the number of readonly
    /// elements models is low (SpaceElement and VoidElement) so we have preffered to just implement
    /// methods that change elements attributes with an if(! this.readOnly) condition in the set clause.
    /// When we found out that are necessary more than two readonly elements models we will refactor this choice.
    /// </remarks>
    public abstract class ISOEditingLineElement
    {
        #region Constants
        /// <summary>
        /// Decimal separator character: cannot change, is defined in the ISO-13849 standard.
        /// </summary>
        public const char DecimalSeparator = '.';
        #endregion

        #region Variables
        /// <summary>
        /// This is the owning list. Selecting an element records it there, and the insert methods
        /// update its first element, last element and count.
        /// </summary>
        protected ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ownerISOELElCList;
        /// <summary>
        /// Flag to know if this element can be selected (it is selected when under the graphical
        /// cursor, all selectable elements are one at a time selected).
        /// </summary>
        private Boolean selectable;
        /// <summary>
        /// Flag to know if this element is selected (all selectable elements are one at a time
        /// selected).
        /// </summary>
        private Boolean selected;
        /// <summary>
        /// Reference to the element in a previous position in the ISOLine.
        /// </summary>
        protected ISOEditingLineElement previousElement;
        /// <summary>
        /// Reference to the element in a next position in the ISOLine.
        /// </summary>
        protected ISOEditingLineElement nextElement;
        #endregion

        #region Methods

        #region Assistance methods

        /// <summary>
        /// Subclasses should return true if they allow the unselection, otherwise they should throw an exception
        /// in the implemented AllowUnselecting method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract Boolean AllowUnselecting();

        /// <summary>
        /// Private method for searching previous or next selected element (SearchDirection: search in previous or next). 
        /// </summary>
        /// <param name="sd">Search direction: forwards or backwards.</param>
        /// <returns>Next or previous selected element, null if the selected element has not been found.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ISOEditingLineElement FindSelectedSiblingWithUnselection(SearchDirection sd)
        {
            // The search walks in one direction only and clears the first selected element it
            // finds. Since at most one element is selected at a time, stopping at the first match
            // is enough.
            ISOEditingLineElement temp;
            if (sd == SearchDirection.Forward)
            {
                temp = this.nextElement;
                while (temp != null)
                {
                    if (temp.Selected)
                    {
                        // Clearing goes through the Selected setter, so an element that refuses
                        // unselection throws UnselectionNotAllowedException out of this method
                        // before it returns.
                        temp.Selected = false;

                        return temp;
                    }
                    temp = temp.NextElement;
                }
            }
            else
            {
                temp = this.previousElement;
                while (temp != null)
                {
                    if (temp.Selected)
                    {
                        temp.Selected = false;

                        return temp;
                    }
                    temp = temp.PreviousElement;
                }
            }
            return null; // Selected element not found.
        }

        /// <summary>
        /// Method of info about displayedString and position of the element in the line.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private UInt16 PrecedingElementsDisplayedStringLenghtSum()
        {
            // The sum is the start offset of this element in the concatenated displayed strings.
            // For example, preceding strings "G1", " " and "X10" give 2 + 1 + 3 = 6.
            int sum = 0;
            ISOEditingLineElement temp = this.previousElement;
            while (temp != null)
            {
                sum += temp.DisplayedString.Length;
                temp = temp.previousElement;
            }

            // The cast is unchecked by default, so a total above 65535 wraps around instead of
            // throwing.
            return (UInt16) sum;
        }

        #endregion

        #region Getters and Setters methods

        #region Abstract getters
        /// <summary>
        /// Returns the displayedString associated to this ISOEditingLineElement.
        /// </summary>
        public abstract String DisplayedString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// ISO Line string of this element.
        /// </summary>
        public abstract String ISOLineString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }
        #endregion

        #region Real getters:
        /// <summary>
        /// ISO Line String of comments and element starting from this element.
        /// </summary>
        public String ISOLineStringFromThis
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                //This is the string to return:
                String returnValue = "";
                // The temporary element to walk along the elements.
                ISOEditingLineElement temp = this;

                //Just in case we have been called from a void comment:
                if (temp is VoidElement)
                {
                    temp = temp.NextElement;
                }

                // Remove the first space since it will be added by the displayer (width element).
                if ((temp != null) && ((temp is Space)))
                {
                    temp = temp.NextElement;
                }

                while (temp != null)
                {
                    returnValue += temp.ISOLineString;
                    temp = temp.NextElement;

                    // Text elements are separated by Space, VoidElement, Space (the container
                    // builds them so), so the walk skips that whole separator and emits a single
                    // " " only if something still follows it.
                    if (temp is Space)
                    {
                        temp = temp.NextElement.NextElement;
                        if (temp != null)
                        {
                            returnValue += " ";
                            temp = temp.NextElement;
                        }
                    }
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Indicates if this element can be selected.
        /// </summary>
        public Boolean Selectable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.selectable; }
        }

        /// <summary>
        /// Property that says if this element is selected or not. Raises an exception if someone tries to 
        /// unselect an element that does not allow unselecting, or to select an unselectable element.
        /// </summary>
        public Boolean Selected
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.selected; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Nothing to do if the state does not change.
                if (value == this.selected)
                {
                    return;
                }

                //Invariant: there can be only one element at a time selected, so if there is a selected element
                //it must be unselected. This invariant is checked every time an element is selected.

                //if we are unselecting an element.
                if (value == false)
                {
                    // First of all we control if this element allows unselecting.
                    // In fact a readonly element or the last char element for example do not allow unselecting.
                    if (!AllowUnselecting())
                    {
                        throw new UnselectionNotAllowedException();
                    }
                    //if we are selecting an element:
                }
                else
                {
                    // If the element is not selectable a exception is thrown.
                    if (!this.selectable)
                    {
                        // An element built as not selectable can never become selected through
                        // this setter.
                        throw new SelectingUnselectableElementException();
                    }
                    // We look for an other selected element etiher in preceeding elements and in following
                    // elements and unselect it. If the unselection is not allowed an exception is thrown.
                    try
                    {
                        // The backward search runs first, and the forward search runs only if
                        // nothing was found behind. This relies on at most one element being
                        // selected in the whole chain.
                        if (FindSelectedSiblingWithUnselection(SearchDirection.Backward) == null)
                        {
                            FindSelectedSiblingWithUnselection(SearchDirection.Forward);
                        }
                    }
                    catch (UnselectionNotAllowedException)
                    {
                        // If the previously selected element refuses to let go, the change is
                        // reported as SelectionChangeNotAllowedException, and this element stays
                        // unselected.
                        throw new SelectionChangeNotAllowedException();
                    }
                    // The owner list is updated only after the old selection has been cleared, so
                    // it never points at two elements at once.
                    ownerISOELElCList.SelectedElement = this;
                }
                this.selected = value;
            }
        }

        /// <summary>
        /// Position information of the element within the ISOLine.
        /// </summary>
        public PositionInfo Position
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (new PositionInfo(this.PrecedingElementsDisplayedStringLenghtSum(), (UInt16) this.DisplayedString.Length)); }
        }

        /// <summary>
        /// Previous element in the line (may be null).
        /// </summary>
        public ISOEditingLineElement PreviousElement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.previousElement; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.previousElement = value; }
        }

        /// <summary>
        /// Next element in the line (may be null).
        /// </summary>
        public ISOEditingLineElement NextElement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.nextElement; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.nextElement = value; }
        }

        /// <summary>
        /// Indicates if this element has some other preceding ones.
        /// </summary>
        public Boolean HasPrevious
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (!(this.previousElement == null)); }
        }

        /// <summary>
        /// Indicates if this element has some other following ones.
        /// </summary>
        public Boolean HasNext
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (!(this.nextElement == null)); }
        }

        /// <summary>
        /// Indicates if this element is the first of the line (no preceding ones).
        /// </summary>
        public Boolean IsFirst
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return !this.HasPrevious; }
        }

        /// <summary>
        /// Indicates if this element is the last of the line (no following ones).
        /// </summary>
        public Boolean IsLast
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return !(this.HasNext); }
        }

        /// <summary>
        /// Indicates if this element belongs to a loop (until now this is only a check, no correction 
        /// is executed).
        /// </summary>
        public Boolean BelongsToLoop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return HasInTheFollowing(this); }
        }

        /// <summary>
        /// Just the very first element in the preceeding list, attribute that do not exists.
        /// Retrieves the far from this previous element (null if there was not such an element).
        /// </summary>
        public ISOEditingLineElement FathestPrecedingElement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A first element returns null rather than itself.
                if (this.previousElement == null) return null;

                ISOEditingLineElement temp = this.previousElement;
                while ((temp.PreviousElement != null))
                {
                    temp = temp.PreviousElement;
                }
                return temp;
            }
        }

        /// <summary>
        /// Just the very last element in the following list, attribute that do not exists.
        /// Retrieves the far from this next element (null if there was not such an element).
        /// </summary>
        public ISOEditingLineElement FathestFollowingElement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                // A last element returns null rather than itself.
                if (this.nextElement == null) return null;

                ISOEditingLineElement temp = this.nextElement;
                while (temp.NextElement != null)
                {
                    temp = temp.NextElement;
                }
                return temp;
            }
        }

        /// <summary>
        /// Computes the number of elements that precedes this element in the line.
        /// </summary>
        public UInt16 PrecedingElementsCounter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The loop check comes first because counting around a cycle would never end.
                if (this.BelongsToLoop) throw new LoopingChainException();

                UInt16 counter = 0;
                ISOEditingLineElement temp = this.previousElement;
                while (temp != null)
                {
                    counter++;
                    temp = temp.PreviousElement;
                }
                return counter;
            }
        }

        /// <summary>
        /// Computes the number of elements that follows this element in the line.
        /// </summary>
        public UInt16 FollowingElementsCounter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (this.BelongsToLoop) throw new LoopingChainException();

                UInt16 counter = 0;
                ISOEditingLineElement temp = this.nextElement;
                while (temp != null)
                {
                    counter++;
                    temp = temp.NextElement;
                }
                return counter;
            }
        }
        #endregion
        #endregion
        
        #region Constructors

        /// <summary>
        /// Constructor (full).
        /// </summary>
        /// <param name="selectable">Is it selectable?</param>
        /// <param name="previous">Previous element (may be null).</param>
        /// <param name="next">Next element (may be null).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ISOEditingLineElement(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ISOELElCList, Boolean selectable,
                                     ISOEditingLineElement previous, ISOEditingLineElement next)
        {
            this.ownerISOELElCList = ISOELElCList;
            this.previousElement = previous;
            this.nextElement = next;
            this.selectable = selectable;
            this.selected = false;
        }
        #endregion
        #region Others

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertBefore(ISOEditingLineElement isoEd)
        {
            if (isoEd == null) throw new ArgumentNullException("isoEd");
            
            // When this element is the head of the list, the new element becomes the owner list's
            // first element.
            if (this.previousElement == null)
                this.ownerISOELElCList.FirstElement = isoEd;
            if (this.previousElement != null)
            {
                // The old neighbour is linked to the new element before this element's previous
                // link is overwritten, otherwise the old neighbour would be lost.
                this.previousElement.NextElement = isoEd;
                isoEd.PreviousElement = this.previousElement;
            }
            isoEd.NextElement = this;
            this.previousElement = isoEd;

            // The count is increased by exactly one, so the element passed in must not already be
            // in the chain.
            this.ownerISOELElCList.Count++;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertAfter(ISOEditingLineElement isoEd)
        {
            if (isoEd == null) throw new ArgumentNullException("isoEd");
            
            // When this element is the tail of the list, the new element becomes the owner list's
            // last element.
            if (this.nextElement == null)
                this.ownerISOELElCList.LastElement = isoEd;
            if (this.nextElement != null)
            {
                // The old next element is relinked before this element's next link is replaced.
                this.nextElement.PreviousElement = isoEd;
                isoEd.NextElement = this.nextElement;
            }
            isoEd.PreviousElement = this;
            this.NextElement = isoEd;
            
            this.ownerISOELElCList.Count++;
        }

        /// <summary>
        /// Method for selecting this element.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Select()
        {
            this.Selected = true;
        }

        /// <summary>
        /// Indicates if some preceding element is the argument one.
        /// </summary>
        /// <param name="element">ISOEditingLineElement in a line.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Boolean HasInThePreceding(ISOEditingLineElement element)
        {
            ISOEditingLineElement temp = this.previousElement;
            while (temp != null)
            {
                if (temp == element) return true;
                temp = temp.PreviousElement;
            }
            return false;
        }

        /// <summary>
        /// Indicates if some following element is the argument one.
        /// </summary>
        /// <param name="element">ISOEditingLineElement in a line.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Boolean HasInTheFollowing(ISOEditingLineElement element)
        {
            ISOEditingLineElement temp = this.nextElement;
            while (temp != null)
            {
                if (temp == element) return true;
                temp = temp.NextElement;
            }
            return false;
        }

        /// <summary>
        /// Returns the distance between this element and another one, both should be in the same ISOLine.
        /// Negative values means that this element is in a following position.
        /// </summary>
        /// <param name="isoEl">ISOEditingLineElement in a line.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetDistanceFrom(ISOEditingLineElement isoEl)
        {
            // The loop check guards the walks below. Both HasInTheFollowing and HasInThePreceding
            // would otherwise run forever.
            if (this.BelongsToLoop) throw new LoopingChainException();
            if (this == isoEl) return 0;
            int dist = 0;
            // For example, in the chain A, B, C, calling GetDistanceFrom on A with C returns 2,
            // and calling it on C with A returns -2.
            if (this.HasInTheFollowing(isoEl)) // Go forward
            {
                ISOEditingLineElement temp = this.NextElement;
                while (temp != null)
                {
                    dist++;
                    if (temp == isoEl) break;
                    temp = temp.NextElement;
                }
            }
            else if (this.HasInThePreceding(isoEl)) // Go backwards
            {
                ISOEditingLineElement temp = this.PreviousElement;
                while (temp != null)
                {
                    dist--;
                    if (temp == isoEl) break;
                    temp = temp.PreviousElement;
                }
            }
            else
            {
                // Elements that are not in the same chain have no distance, so an exception is
                // thrown instead of returning a value.
                throw new UnchainedElementsException();
            }
            return dist;
        }

        /// <summary>
        /// General toString.
        /// </summary>
        /// <returns>String that rapresents this element state.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            String chained;
            if (this.HasPrevious || this.HasNext)
            {
                chained = "{";
                if (this.HasPrevious)
                {
                    chained = chained + "HasPrevious";
                    if (this.HasNext)
                    {
                        chained = chained + ",";
                    }
                }
                if (this.HasNext)
                {
                    chained = chained + "HasNext";
                }
            }
            else
            {
                chained = "The element is NOT chained.";
            }

            String isSelectable = ", Selectable = " + this.selectable.ToString();
            if (this.selectable)
            {
                String isSelected = ", Selected = " + this.selected.ToString();
                return isSelectable + ", " + isSelected + ", " + chained;
            }
            else
            {
                return isSelectable + ", " + chained;
            }
        }
        #endregion
        #region Overridable actions in subclasses

        /// <summary>
        /// In some subclasses all is ok (Space and Char elements for examples), in other subclasses there
        /// could be some assertion to be tested (e.g. selectable with selected, def with string = ? string,
        /// capital letter and standard numerative commands).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void AssertValid()
        {
            // Selecting an unselectable element is already refused by the Selected setter, so this
            // check catches a state that was reached some other way.
            if (this.selected && !this.selectable)
            {
                throw new UnselectableElementSelectedException(this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void DebugTrace();
        #endregion

        #endregion
        #region Internal utilities classes

        #region Exceptions
        /// <summary>
        /// To be thrown when the unselecting of an element is not allowed (unselectable elements for example).
        /// </summary>
        public sealed class UnselectionNotAllowedException : Exception
        {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UnselectionNotAllowedException() { }
        }

        /// <summary>
        /// To be thrown when someone try to select an unselectable element.
        /// </summary>
        public sealed class SelectingUnselectableElementException : Exception
        {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SelectingUnselectableElementException() { }
        }

        /// <summary>
        /// To be thrown when someone try to change which elot of the ISOLine is selected.
        /// For example if the previous selected element or the following selected element does not
        /// permit to be unselected.
        /// </summary>
        public sealed class SelectionChangeNotAllowedException : Exception
        {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public SelectionChangeNotAllowedException() { }
        }

        /// <summary>
        /// To be thrown when we try to navigate within elements that have a looping relation.
        /// </summary>
        public sealed class LoopingChainException : Exception
        {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public LoopingChainException() { }
        }

        /// <summary>
        /// To be thrown when we try to navigate within elements that have NOT any relation.
        /// </summary>
        public sealed class UnchainedElementsException : Exception
        {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UnchainedElementsException() { }
        }

        /// <summary>
        /// Base class for all the exceptions relative to invalid elements state.
        /// </summary>
        public abstract class InvalidStateElementException : Exception
        {
            private ISOEditingLineElement invalidElement;

            public ISOEditingLineElement InvalidElement
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.invalidElement; }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public InvalidStateElementException(ISOEditingLineElement isoEl)
            {
                this.invalidElement = isoEl;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString()
            {
                // This relies on the stored element being non-null.
                return " Invalid Element = " + this.invalidElement.ToString() + "}";
            }
        }
        
        /// <summary>
        /// Throw this exception when an unselectable element resulted selected.
        /// </summary>
        public sealed class UnselectableElementSelectedException : InvalidStateElementException
        {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UnselectableElementSelectedException(ISOEditingLineElement isoEl) : base(isoEl) { }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString()
            {
                return base.ToString() + " Selected = True";
            }
        }
        #endregion

        #region PositionInfo
        /// <summary>
        /// Class containing the position of an ISOEditingLineElement within an ISOLine, that is the
        /// position of the element within the concatenation of all the displayed strings of the 
        /// elements in the line.
        /// </summary>
        public sealed class PositionInfo
        {
            /// <summary>
            /// Position of the first char of this element within such string.
            /// </summary>
            private UInt16 startCharPosition;
            /// <summary>
            /// Lenght of the displayed string of this element. The position of the char
            /// following the last one of the element in such string is startCharPosition + lenght.
            /// </summary>
            private UInt16 lenght;

            /// <summary>
            /// First char position of this element in the ISOLine.
            /// </summary>
            public UInt16 StartCharPosition
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.startCharPosition; }
            }
            
            /// <summary>
            /// Position of the first char after the displayed string of this element in the ISOLine.
            /// </summary>
            public UInt16 EndCharPosition
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return (UInt16) (this.startCharPosition + this.lenght); }
            }

            /// <summary>
            /// Displayed string lenght of this element.
            /// </summary>
            public UInt16 Lenght
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return this.lenght; }
            }

            /// <summary>
            /// Contructor.
            /// </summary>
            /// <param name="startCharPos">Position of the first char within the displayedStrig of the ISOLine.</param>
            /// <param name="lenght">Displayed string lenght of this element</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PositionInfo(UInt16 startCharPos, UInt16 lenght)
            {
                this.startCharPosition = startCharPos;
                this.lenght = lenght;
            }

            /// <summary>
            /// Standard toString method.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString()
            {
                String startCharPos = "StartCharPosition = " + this.startCharPosition;
                String endCharPos = "EndCharPosition = " + this.EndCharPosition;
                String positions = "{" + startCharPos + ", " + endCharPos;
                String lght = "DisplayedStringLenght = " + this.lenght;
                return positions + ", " + lght;
            }
        }
        #endregion

        #region SearchDirection
        /// <summary>
        /// Subset of ISOLineEditors action types that specifies a search direction (forward or
        /// backward).
        /// </summary>
        private enum SearchDirection {Forward, Backward}
        #endregion
        #endregion
    }
    #endregion

    #region ISOEditingLineElement subclasses

    #region Space
    /// <summary>
    /// Space char element.
    /// </summary>
    public sealed class Space : ISOEditingLineElement
    {
        /// <summary>
        /// DisplayedString of this element.
        /// </summary>
        public override String DisplayedString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return " "; }
        }

        /// <summary>
        /// DisplayedString returned in this case.
        /// </summary>
        public override String ISOLineString
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.DisplayedString; } 
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="previous">Previous element (may be "null", i.e. new element).</param>
        /// <param name="next">Next element (may be "null", i.e. new element).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Space(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ISOELElCList, ISOEditingLineElement previous, ISOEditingLineElement next) : base(ISOELElCList, false, previous, next)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Space(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ISOELElCList) : this(ISOELElCList, null, null) { }

        /// <summary>
        /// Denies the unselecting.
        /// </summary>
        /// <returns>Never reached, just the exception.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Boolean AllowUnselecting()
        {
            // A Space is never selectable, so it can never be selected and asked to unselect.
            // Reaching this method signals a broken state.
            throw new NotImplementedException("SpaceElement.AllowUnselection - this method should never be invoked.");
        }

        /// <summary>
        /// Standard toString method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return "{Space" + base.ToString() + "}";
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DebugTrace()
        {
        }
    }
    #endregion

    #region KeypadInputManagingElement
    /// <summary>
    /// Abstract class that represent a generic element that is able to manage the keypad input.
    /// </summary>
    public abstract class KeypadInputManagingElement : ISOEditingLineElement
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="previous">Previous element (may be "null", i.e. new element).</param>
        /// <param name="next">Next element (may be "null", i.e. new element).</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public KeypadInputManagingElement(ISOEditingLineElementsDisplayer.ISOEditingLineElementsContainerList ISOELElCList, ISOEditingLineElement previous, ISOEditingLineElement next) : base(ISOELElCList, true, previous, next) { }

        /// <summary>
        /// Manages the Keypad input depending on the type of the input. No qestion is asked to the user in this method.
        /// </summary>
        /// <param name="e"></param>
        /// <returns> True if the edit has been successful, i.e. if we need to build a new line and of course after build it we need a new editor;
        /// False if we need to modify the line in the editor.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract bool ManageKeypadInput(ISOKeypad.ButtonPressedEventArgs e);

        /// <summary>
        /// Manages the Keypad backspace input.
        /// </summary>
        /// <returns> True if the edit has been successful, i.e. if we need to build a new line and of course after build it we need a new editor;
        /// False if we need to modify the line in the editor.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract bool ManageKeypadBackspace();

        /// <summary>
        /// Manages the Keypad input that asks for a comment, if it is not a comment subclass an exception must be thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public abstract void ManageCommentRequest(CommentType ct);

        /// <summary>
        /// Ask the text of a comment to the user with the Somputer keyboard.
        /// </summary>
        /// <param name="textInserted">Text inserted.</param>
        /// <param name="actualText">Actual text to show on the displayed Keyboard, null if the Keyboard remains empty.</param>
        /// <param name="messageToShow">Title of the Keyboard.</param>
        /// <returns>False if the inserted text is equal to the eventual actual text.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool GetCommentText(out String textInserted, String actualText, String messageToShow)
        {
            RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboardForm keyboard;
                // A null or empty current text opens an empty keyboard.
                if (!String.IsNullOrEmpty(actualText))
                {
                    keyboard = new RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboardForm(actualText);
                }
                else
                {
                    keyboard = new RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboardForm();
                }
                keyboard.FormCaption = messageToShow;
            if (keyboard.ShowDialog() == DialogResult.OK)
            {
                textInserted = keyboard.TextInserted;
                keyboard.Dispose();

                // The method returns true when there was no previous text, or when the text
                // entered differs from it. Entering identical text returns false. A cancelled
                // keyboard gives a null text and also returns false.
                return (actualText == null || textInserted != actualText);
            }
            else
            {
                textInserted = null;
                keyboard.Dispose();

                return false;
            }
        }
    }
    #endregion
    #endregion
}
