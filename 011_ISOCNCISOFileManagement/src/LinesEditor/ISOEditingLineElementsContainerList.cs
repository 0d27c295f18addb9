/*
 * Keeps one edited ISO line as a doubly linked chain of elements, tracking its first, last and
 * selected element and an element count. Parsing turns the line's text into words and comments and
 * surrounds them with void and space elements. Words and bracket comments are inserted ahead of
 * the trailing void element that Reset leaves, and a semicolon comment is inserted after it. The
 * ISOLineText setter runs Reset, the parse and the selection of the head, in that order. Edits
 * splice whole chains in, adjust the count and raise ContentChanged, while selection changes raise
 * SelectedElementChanged.
 */
#region USINGS
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using RalneVo.Base;
using RalneVo.Base.Exceptions;
using ISOCNC.ISO;
#endregion

namespace ISOCNC.ISOFileManagement.LinesEditor {
    #region EVENTS
    #endregion
    public partial class ISOEditingLineElementsDisplayer : UserControl {
        #region CONTAINER CLASS
        public partial class ISOEditingLineElementsContainerList {
            #region ELEMENTS ACCESS
            /// <summary>
            /// Head of the chain. Reset and SubstituteElementSequence assign this field directly,
            /// so the FirstElement check does not run for them.
            /// </summary>
            private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement m_firstElement;
            /// <summary>
            /// The setter rejects an element that still has a predecessor, because the head must
            /// start the chain. A null value fails with NullReferenceException when PreviousElement
            /// is read.
            /// </summary>
            public ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement FirstElement { 
                get { return m_firstElement; } 
                set {
                    if( value.PreviousElement != null ) throw new InvalidAsFirstElementException();
                    m_firstElement = value;
                    }
                }
            /// <summary>
            /// Tail of the chain. While parsing, this field is the reference element for every
            /// insertion, starting with the void element that Reset appends.
            /// </summary>
            private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement m_lastElement;
            /// <summary>
            /// The setter rejects an element that still has a successor, mirroring the FirstElement
            /// rule.
            /// </summary>
            public ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement LastElement { 
                get { return m_lastElement; } 
                set { 
                    if( value.NextElement != null ) throw new InvalidAsLastElementException();
                    m_lastElement = value; 
                    } 
                }
            /// <summary>
            /// Element currently highlighted. The displayer reads its Position to colour it, and
            /// its IsFirst and IsLast flags for the head and tail events.
            /// </summary>
            private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement m_selectedElement;
            public ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement SelectedElement { 
                get { return m_selectedElement;} 
                set { 
                    // The comparison goes through object, so it is by reference, and assigning the
                    // same element again raises no SelectedElementChanged event.
                    if((object)value == m_selectedElement) return;
                    // The old value is kept so that listeners receive both the element left and
                    // the element now selected.
                    ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement previousElement = m_selectedElement;
                    m_selectedElement = value;
                    NotifySelectedElementChangedIfNeeded( previousElement , m_selectedElement );
                    } 
                }
            #endregion
            /// <summary>
            /// Text of the whole line: empty when there is no head, otherwise the string that the
            /// head element builds.
            /// </summary>
            public string ISOLineText {
                get {
                    if( m_firstElement == null ) return "";
                    return m_firstElement.ISOLineStringFromThis;
                    }
                set {
                    try {
                        // Reset runs first, so if the parse then throws, the chain keeps whatever
                        // had been inserted before the failure. Selecting the head afterwards puts
                        // the selection at the start of the line.
                        Reset();
                        manageISOLineText( value );
                        m_firstElement.Select();
                        AssertValid();
                        }
                    catch ( ISOTextProcessingException e ) { 
                        throw e;
                        }
                    }
                }
            #region ISO LEVEL FUNCTIONS
                #region MANIPULATION OF VIEW ONLY TEXTBOX
                /// <summary>
                /// Walks the Next links from the head and joins each element's DisplayedString. An
                /// empty chain gives an empty string.
                /// </summary>
                public string DisplayedString { get {
                        string accumulator = "";
                        for( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement element = m_firstElement ; element != null ; element = element.NextElement ) {
                            accumulator += element.DisplayedString;
                            }
                        return accumulator;
                        } }
                #endregion
                /// <summary>
                /// Number of elements in the chain, kept up to date by Reset,
                /// manageLastElementAdding and SubstituteElementSequence. DebugTrace walks exactly
                /// this many elements, so a count above the chain length makes it dereference null.
                /// </summary>
                public ushort Count { get { return m_count; } set { m_count = value; } }
                private ushort m_count;
                /// <summary>
                /// Empties the chain, then appends one void element and selects it, so afterwards
                /// the chain holds exactly one element and Count is 1.
                /// </summary>
                public void Reset () { 
                    #region ACCESSES
                    // The fields are cleared directly rather than through the property setters, so
                    // no checks run and no selection event fires here.
                    m_firstElement = null;
                    m_lastElement = null;
                    m_selectedElement = null;
                    m_count = 0;
                    ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.VoidElement voidElement = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.VoidElement( this , null , null );
                    manageLastElementAdding( voidElement );
                    voidElement.Select();
                    #endregion
                    // Listeners such as the displayer refresh the text and the highlight on this
                    // event.
                    NotifyListContentChangedIfNeeded();
                    }
                #region CONSTRUCTOR
                /// <summary>
                /// Reset runs before any listener can subscribe, so its ContentChanged notification
                /// reaches no one. The displayer therefore refreshes itself after constructing this
                /// list.
                /// </summary>
                public ISOEditingLineElementsContainerList () {
                    Reset();
                    }
                #endregion
                #region ISOLINE STRING MANAGEMENT
                /// <summary>
                /// Parses one word from the head of the buffer and consumes what it uses. The first
                /// character must be a word address, otherwise code ILTPEC002 is thrown. The
                /// following characters are offered one at a time until the word refuses one, and
                /// that character stays at the head of the buffer for the caller's next pass. If
                /// AllowUnselecting then returns false for the word, code ILTPEC003 is thrown.
                /// </summary>
                private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord manageISOWord ( StringBuilder stringBuilder) {
                    ISOCNC.ISO.Word.WordAddress wordAddress;
                    try {
                        wordAddress = ISOCNC.ISO.Word.GetWA( stringBuilder[0] );
                        }
                    catch ( ISOCNC.ISO.Word.CharacterNotRecognizedAsWordAddressException ) {
                        throw new ISOTextProcessingException ( ISOTextProcessingExceptionCode.ILTPEC002 );
                        }
                    stringBuilder.Remove( 0 , 1 );
                    ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord isoEditingLineElementsWord = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord( this , wordAddress );
                    // Spaces are stripped before each character is offered. For "X 1 0", the
                    // digits 1 and 0 reach the same word, provided the word accepts each of them.
                    while( stringBuilder.Length > 0 ) {
                        StringUtilities.RemoveHeadSpaces( stringBuilder );
                        // A buffer that ends in spaces stops here instead of reading past its end.
                        if( stringBuilder.Length == 0 ) break;
                        if (!isoEditingLineElementsWord.TryAddingCharToValueStr( stringBuilder[0] )) break;
                        stringBuilder.Remove( 0 , 1 );
                        }
                    if(!isoEditingLineElementsWord.AllowUnselecting()) throw new ISOTextProcessingException ( ISOTextProcessingExceptionCode.ILTPEC003 );
                    return isoEditingLineElementsWord;
                    }
                /// <summary>
                /// Parses a full line and inserts each element into the chain in text order. Tail
                /// spaces are removed first, so after head spaces are stripped a non-empty buffer
                /// still has a character at index 0. A '(' starts a comment that must close with
                /// ')', otherwise code ILTPEC001 is thrown. A ';' takes the rest of the line as a
                /// comment, and anything else is parsed as a word. The loop ends only once the
                /// helpers have consumed the whole buffer.
                /// </summary>
                private void manageISOLineText( string isoLineText ) {
                    StringBuilder stringBuilder = new StringBuilder( isoLineText );
                    StringUtilities.RemoveTailSpaces( stringBuilder );
                    while( stringBuilder.Length > 0 ) {
                        StringUtilities.RemoveHeadSpaces( stringBuilder );
                        if( stringBuilder[0] == '(' ) {
                            // The closing bracket is included in the extracted text, so the last
                            // character shows whether the comment was closed.
                            StringBuilder commentStringBuilder = StringUtilities.ExtractCharactersUpTo( stringBuilder, ')' , true );
                            if( commentStringBuilder[commentStringBuilder.Length - 1] != ')' ) throw new ISOTextProcessingException ( ISOTextProcessingExceptionCode.ILTPEC001 );
                            // The stored text drops the enclosing brackets: for "(ABC)", of length
                            // 5, the arguments are 1 and 3, which give ABC.
                            ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment isoComment = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment ( this , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType.BetweenRoundBrackets, StringUtilities.Extract( commentStringBuilder , 1 , (ushort)(commentStringBuilder.Length - 2) ).ToString() );
                            // Each word and bracket comment goes ahead of the trailing element,
                            // together with a void element and two spaces.
                            InsertBeforePrecededByVoidElement ( isoComment , m_lastElement );
                            }
                        else if( stringBuilder[0] == ';') {
                            // A semicolon comment runs to the end of the line, so it is the last
                            // element parsed. Its stored text drops the leading ';'.
                            StringBuilder commentStringBuilder = StringUtilities.Extract( stringBuilder , 0 , (ushort)(stringBuilder.Length - 1) );
                            ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment isoComment = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment ( this , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType.AfterSemicolon, StringUtilities.Extract( commentStringBuilder , 1 , (ushort)(commentStringBuilder.Length - 1) ).ToString() );
                            // Unlike words, this comment is inserted after the trailing element
                            // with only a space and no void element.
                            InsertAfter ( isoComment , m_lastElement );
                            }
                        else {
                            ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord isoEditingLineElementsWord = manageISOWord( stringBuilder );
                            InsertBeforePrecededByVoidElement ( isoEditingLineElementsWord , m_lastElement );
                            }
                        }
                    }
                #endregion
            #region METHODS
                /// <summary>
                /// Makes each InsertBefore call on lastElement, in call order: an optional void and
                /// space, then the text element, then a space. For example, with addVoidElement
                /// true, inserting word W before the trailing void V gives Void, Space, W, Space,
                /// V. Both arguments are required, and ContentChanged fires once at the end.
                /// </summary>
                private void manageTextElementAddingToBackOfLastElement( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement lastElement , bool addVoidElement ) {
                    if(textElement == null) throw new ArgumentNullException("textElement");
                    if(lastElement == null) throw new ArgumentNullException("lastElement");
                    DebugTrace();
                    if(addVoidElement) {
                        lastElement.InsertBefore( new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.VoidElement ( this ) );
                        lastElement.InsertBefore( new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space ( this ) );
                        }
                    lastElement.InsertBefore( textElement );
                    lastElement.InsertBefore( new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space ( this ) );
                    DebugTrace();
                    NotifyListContentChangedIfNeeded();
                    }
                /// <summary>
                /// Mirror of the method above, using InsertAfter on firstElement. The calls are
                /// made in the reverse of the resulting order: with addVoidElement false, inserting
                /// C after V gives V, Space, C.
                /// </summary>
                private void manageTextElementAddingToHeadOfFirstElement( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement firstElement , bool addVoidElement ) {
                    if(textElement == null) throw new ArgumentNullException("textElement");
                    if(firstElement == null) throw new ArgumentNullException("lastElement");
                    DebugTrace();
                    if(addVoidElement) {
                        firstElement.InsertAfter( new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.VoidElement ( this ) );
                        firstElement.InsertAfter( new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space ( this ) );
                        }
                    firstElement.InsertAfter( textElement );
                    firstElement.InsertAfter( new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space ( this ) );
                    DebugTrace();
                    NotifyListContentChangedIfNeeded();
                    }
                /// <summary>
                /// Walks forward from pathElement and reports whether any element up to and
                /// including lastElement is selected. If lastElement is never met, the walk
                /// continues to the end of the chain.
                /// </summary>
                private bool pathContainsSelectedElementBeforeSpecifiedOne( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement pathElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement lastElement ) {
                    for ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement element = pathElement ; element != null ; element = element.NextElement ) {
                        if(element.Selected) return true;
                        if(element == lastElement) break;
                        }
                    return false;
                    }
                /// <summary>
                /// Returns the first Selectable element from chainStartingElement onward, including
                /// the start itself, or null when there is none.
                /// </summary>
                private ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement getFirstSelectableElementTailingChain( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement chainStartingElement ) {
                    for( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement element = chainStartingElement ; element != null ; element = element.NextElement ) {
                        if( element.Selectable ) return element;
                        }
                    return null;
                    }
                /// <summary>
                /// Passes a keypad press to the selected element, which must be a
                /// KeypadInputManagingElement or the cast throws InvalidCastException. The returned
                /// flag says whether the element used the input. When it is false, the displayer
                /// moves to the next element and retries.
                /// </summary>
                public bool ManageOnCurrentlySelectedElement ( ISOKeypad.ButtonPressedEventArgs data ) {
                    AssertValid();
                    return ((ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.KeypadInputManagingElement)m_selectedElement).ManageKeypadInput( data );
                    }
                /// <summary>
                /// Same as the keypad path, but for backspace. When the result is false, the
                /// displayer retries on the previous element.
                /// </summary>
                public bool ManageBackspaceOnCurrentlySelectedElement () {
                    AssertValid();
                    return ((ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.KeypadInputManagingElement)m_selectedElement).ManageKeypadBackspace();
                    }
                /// <summary>
                /// Hands a comment request to the selected element. Unlike the two keypad methods,
                /// it does not call AssertValid first.
                /// </summary>
                public void ManageCommentRequestOnCurrentlySelectedElement ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType commentType ) {
                    ((ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.KeypadInputManagingElement)m_selectedElement).ManageCommentRequest( commentType );
                    }
                #endregion
                #region EVENTS
                    #region HANDLING
                /// <summary>
                /// Raises SelectedElementChanged with the old and the new selection, only when a
                /// handler is subscribed.
                /// </summary>
                public void NotifySelectedElementChangedIfNeeded ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement previousSelectedElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement newSelectedElement ) {
                    if( m_selectedElementChanged != null ) {
                        SelectedElementChangedEventArgs selectedElementChangedEventArgs = new SelectedElementChangedEventArgs( previousSelectedElement , newSelectedElement );
                        m_selectedElementChanged( this , selectedElementChangedEventArgs ); 
                        }
                    }
                /// <summary>
                /// Raises ContentChanged with empty arguments, only when a handler is subscribed.
                /// </summary>
                public void NotifyListContentChangedIfNeeded () {
                    if( m_contentChanged != null ) m_contentChanged( this , new EventArgs() );
                    }
                    #endregion
                    #region DEFINITION
                    /// <summary>
                    /// The explicit accessors store handlers in the private delegate fields that
                    /// the Notify methods invoke.
                    /// </summary>
                    public event ContentChangedEventHandler ContentChanged { add { m_contentChanged += value; } remove { m_contentChanged -= value; } }
                    public event SelectedElementChangedEventHandler SelectedElementChanged { add { m_selectedElementChanged += value; } remove { m_selectedElementChanged -= value; } }
                    #endregion
                #endregion
                #region HELPER METHODS
                /// <summary>
                /// Parses isoRawLine into a detached chain that is not linked into this list and
                /// leaves Count unchanged. It returns null both when the text is invalid and when
                /// it yields no elements, such as a blank line. A null argument throws.
                /// </summary>
                public ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement GetISOEditingLineElementsChainCorrespondigTo( string isoRawLine , bool addVoidElement ) {
                    if(isoRawLine == null) throw new ArgumentNullException("isoRawLine");
                    List<ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement> textElementsList;
                    try { textElementsList = convertISOStringOntoTextElementsList( isoRawLine ); }
                    catch( ISOTextProcessingException ) { return null; }
                    ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement head;
                    createVoidAndSpaceFormattingForTextElementsListChainBeforeTail ( textElementsList , out head , addVoidElement );
                    return head;
                    }
                #endregion
            #endregion
            #region DIRECT EDITING
            /// <summary>
            /// Inserts a new element preceded by a void element before the selected element
            /// </summary>
            /// <param name="textElement">the element to insert</param>
            /// <param name="lastElement">the reference element</param>
            public void InsertBeforePrecededByVoidElement ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement lastElement ) {
                // Delegates with addVoidElement true, which gives Void, Space, element, Space
                // ahead of lastElement.
                manageTextElementAddingToBackOfLastElement( textElement , lastElement , true );
                }
            /// <summary>
            /// Inserts a new element before the selected element
            /// </summary>
            /// <param name="textElement">the element to insert</param>
            /// <param name="lastElement">the reference element</param>
            public void InsertBefore ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement lastElement ) {
                // Delegates with addVoidElement false, which gives the element and then a Space
                // ahead of lastElement.
                manageTextElementAddingToBackOfLastElement( textElement , lastElement , false );
                }
            /// <summary>
            /// Inserts a new element preceded by a space followed by a void element after the selected element
            /// </summary>
            /// <param name="textElement">the element to insert</param>
            /// <param name="lastElement">the reference element</param>
            public void InsertAfterFollowedByVoidElement ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement lastElement ) {
                // Delegates with addVoidElement true, which gives Space, element, Space, Void
                // after lastElement.
                manageTextElementAddingToHeadOfFirstElement( textElement , lastElement , true );
                }
            /// <summary>
            /// Inserts a new element followed by a space before the selected element
            /// </summary>
            /// <param name="textElement">the element to insert</param>
            /// <param name="lastElement">the reference element</param>
            public void InsertAfter ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement lastElement ) {
                // Delegates with addVoidElement false, which gives a Space and then the element
                // after lastElement.
                manageTextElementAddingToHeadOfFirstElement( textElement , lastElement , false );
                }
            /// <summary>
            /// Remove an element providing that the new element state is correct
            /// </summary>
            /// <param name="newElement">the element which substitutes the old element</param>
            /// <param name="oldElement">the element to be removed</param>
            public void SubstituteSingleElement ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement newElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement oldElement ) {
                // A single replacement must be fully detached, with neither neighbour set, before
                // it goes through SubstituteElementSequence as a one-element old range.
                if( newElement == null ) throw new ArgumentNullException ( "newElement" );
                if( oldElement == null ) throw new ArgumentNullException ( "oldElement" );
                if( newElement.PreviousElement != null ) throw new SubstitutingElementPreviousNonNullException ();
                if( newElement.NextElement != null ) throw new SubstitutingElementNextNonNullException ();
                SubstituteElementSequence ( newElement , oldElement , oldElement );
                }
            /// <summary>
            /// Remove a sequence of elements providing that the new element state is correct
            /// </summary>
            /// <param name="newElement">the element which substitutes the old element</param>
            /// <param name="oldStartElement">the start of the element sequence to be removed</param>
            /// <param name="oldEndElement">the end of the element sequence to be removed</param>
            public void SubstituteElementSequence ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement newElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement oldStartElement , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement oldEndElement ) {
                // Replaces the range oldStartElement..oldEndElement with the chain that starts at
                // newElement and runs to its farthest follower. The new chain must have no
                // predecessor and no loop, and the old end must follow the old start. The
                // neighbours of the old range are relinked to the new chain's ends, or the head
                // and tail fields take those ends when the range touched an end of the list.
                if( newElement == null ) throw new ArgumentNullException ( "newElement" );
                if( oldStartElement == null ) throw new ArgumentNullException ( "oldStartElement" );
                if( oldEndElement == null ) throw new ArgumentNullException ( "oldEndElement" );
                if( newElement.PreviousElement != null ) throw new SubstitutingChainStartingElementPreviousNonNullException ();
                if( newElement.BelongsToLoop ) throw new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement.LoopingChainException ();
                // A range of one element skips the reachability check.
                if((oldStartElement != oldEndElement) && (!oldStartElement.HasInTheFollowing(oldEndElement))) throw new UnchainedElementsException();
                //COUNTING ELEMENT OLD ELEMENTS NUMBER
                ushort oldElementsNumber = (ushort)(oldStartElement.GetDistanceFrom( oldEndElement ) + 1);
                //NEW ELEMENT FOLLOWING ELEMENTS COUNT
                ushort newElementFollowingElementsCount = (ushort)(newElement.FollowingElementsCounter + 1);
                //FINDING END VALUE!!!!
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement fathestFollowingElement = newElement.FathestFollowingElement;
                // A new element with no followers is its own chain end, so it is the element
                // linked to whatever followed the old range.
                if(fathestFollowingElement == null) fathestFollowingElement = newElement;
                //SIGNALING THE SUCCESSIVE ELEMENT OF THE OLD ELEMENT TO THE NEW ELEMENT LAST ELEMENT AND VICEVERSA
                if(!oldStartElement.IsFirst) {
                    oldStartElement.PreviousElement.NextElement = newElement;
                    newElement.PreviousElement = oldStartElement.PreviousElement;
                    }
                else m_firstElement = newElement;
                // Links the back of the new chain to the element after the old range, or makes it
                // the tail.
                if(!oldEndElement.IsLast) {
                    oldEndElement.NextElement.PreviousElement = fathestFollowingElement;
                    fathestFollowingElement.NextElement = oldEndElement.NextElement;
                    }
                else m_lastElement = fathestFollowingElement;
                //UPDATING ELEMENTS COUNTER
                m_count -= oldElementsNumber;
                // Example: replacing three old elements (distance 2, plus 1) with a two-element
                // chain (one follower, plus 1) when Count is 9 leaves Count at 8.
                m_count += newElementFollowingElementsCount;
                // Listeners are notified before the selection is moved away from a removed
                // element.
                NotifyListContentChangedIfNeeded();
                // The detached old elements keep their Next links among themselves, so the range
                // can still be walked here. If it held the selection, the first selectable element
                // of the new chain is selected.
                if(pathContainsSelectedElementBeforeSpecifiedOne( oldStartElement , oldEndElement )) {
                    ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement selectableElement = getFirstSelectableElementTailingChain( newElement );
                    if( selectableElement != null ) { selectableElement.Select(); }
                    else throw new NotImplementedException();
                    }
                }
            #endregion
            #region PRIVATE METHODS
            #region ADDING
            /// <summary>
            /// Appends an element after the current tail, linking both ways, setting the head when
            /// the list is empty, and adding one to Count. Reset uses it for the initial void
            /// element.
            /// </summary>
            private void manageLastElementAdding ( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement isoEditingLineElement ) {
                if(m_firstElement == null ) m_firstElement = isoEditingLineElement;
                if( m_lastElement != null ) {
                    isoEditingLineElement.PreviousElement = m_lastElement;
                    m_lastElement.NextElement = isoEditingLineElement;
                    }
                m_lastElement = isoEditingLineElement;
                this.m_count ++;
                }
            #endregion
            #region STRING CONVERSION
            /// <summary>
            /// Applies the same parsing rules and error codes as manageISOLineText, but collects
            /// the elements in text order into a list instead of inserting them into the chain.
            /// </summary>
            private List<ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement> convertISOStringOntoTextElementsList ( string isoString ) {
                List<ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement> textElements = new List<ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement>();
                StringBuilder stringBuilder = new StringBuilder( isoString );
                StringUtilities.RemoveTailSpaces( stringBuilder );
                while( stringBuilder.Length > 0 ) {
                    StringUtilities.RemoveHeadSpaces( stringBuilder );
                    if( stringBuilder[0] == '(' ) {
                        StringBuilder commentStringBuilder = StringUtilities.ExtractCharactersUpTo( stringBuilder, ')' , true );
                        if( commentStringBuilder[commentStringBuilder.Length - 1] != ')' ) throw new ISOTextProcessingException ( ISOTextProcessingExceptionCode.ILTPEC001 );
                        ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment isoComment = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment ( this , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType.BetweenRoundBrackets, StringUtilities.Extract( commentStringBuilder , 1 , (ushort)(commentStringBuilder.Length - 2) ).ToString() );
                        textElements.Add( isoComment );
                        }
                    else if( stringBuilder[0] == ';') {
                        StringBuilder commentStringBuilder = StringUtilities.Extract( stringBuilder , 0 , (ushort)(stringBuilder.Length - 1) );
                        ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment isoComment = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment ( this , ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType.AfterSemicolon, StringUtilities.Extract( commentStringBuilder , 1 , (ushort)(commentStringBuilder.Length - 1) ).ToString() );
                        textElements.Add( isoComment );
                        }
                    else { 
                        ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOWord isoEditingLineElementsWord = manageISOWord( stringBuilder );
                        textElements.Add( isoEditingLineElementsWord );
                        }
                    }
                return textElements;
                }
            #endregion
            #region STRING CONVERSION
            /// <summary>
            /// Wraps one text element as Space, element, Space, Void, linked both ways. It returns
            /// the leading space and the trailing void as the ends of the group.
            /// </summary>
            private void createVoidAndSpaceFormattingForAnElement (ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement textElement , out ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement headElement , out ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement tailElement) {
                if( textElement == null) throw new ArgumentNullException ( "textElement" );
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space headSpaceElement = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space ( this );
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space tailSpaceElement = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.Space ( this );
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.VoidElement voidElement = new ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.VoidElement( this );
                headSpaceElement.NextElement = textElement;
                textElement.PreviousElement = headSpaceElement;
                textElement.NextElement = tailSpaceElement;
                tailSpaceElement.PreviousElement = textElement;
                tailSpaceElement.NextElement = voidElement;
                voidElement.PreviousElement = tailSpaceElement;
                headElement = headSpaceElement;
                tailElement = voidElement;
                }
            /// <summary>
            /// Joins the formatted groups for all list elements into one chain and returns its
            /// ends; an empty list gives null for both. The first group's leading space is cut off,
            /// so the chain starts at the first text element with no predecessor, as
            /// SubstituteElementSequence requires of a new chain. For [W1, W2] the chain is W1,
            /// Space, Void, Space, W2, Space, Void.
            /// </summary>
            private void createVoidAndSpaceFormattingForTextElementsListChainAndExtractHeadAndTail (List<ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement> textElementsList , out ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement head , out ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement tail) {
                if( textElementsList == null) throw new ArgumentNullException( "textElementsList" );
                if( textElementsList.Count == 0 ) {
                    head = null;
                    tail = null;
                    return;
                    }
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement fixerHead , fixerTail;
                createVoidAndSpaceFormattingForAnElement ( textElementsList[0] , out fixerHead , out fixerTail );
                head = textElementsList[0];
                head.PreviousElement = null;
                tail = fixerTail;
                // Each later group's leading space is linked after the previous group's void.
                for ( ushort i = 1 ; i < textElementsList.Count ; i++) {
                    createVoidAndSpaceFormattingForAnElement ( textElementsList[i] , out fixerHead , out fixerTail );
                    tail.NextElement = fixerHead;
                    fixerHead.PreviousElement = tail;
                    tail = fixerTail;
                    }
                }
            /// <summary>
            /// Builds the chain, then drops its final Space and Void when addVoidElement is false
            /// or when the last text element is a semicolon comment, leaving that element as the
            /// end. For a word followed by a semicolon comment with addVoidElement true, the chain
            /// ends at the comment.
            /// </summary>
            private void createVoidAndSpaceFormattingForTextElementsListChainBeforeTail (List<ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.TextElement> textElementsList , out ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement head , bool addVoidElement) {
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement fixerTail;
                createVoidAndSpaceFormattingForTextElementsListChainAndExtractHeadAndTail( textElementsList , out head , out fixerTail );
                if(fixerTail != null) {
                    if((!addVoidElement) || ((fixerTail.PreviousElement != null) && ((fixerTail.PreviousElement.PreviousElement is ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment) && (((ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOComment)fixerTail.PreviousElement.PreviousElement).Type == ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.CommentType.AfterSemicolon)))) {
                        // The tail void's predecessor is a space, whose predecessor is the last
                        // text element, so two steps back reach that element.
                        fixerTail = fixerTail.PreviousElement.PreviousElement; // REMOVING VOID AND SPACE ELEMENTS
                        fixerTail.NextElement = null;
                        }
                    }
                }
            #endregion
            #region SELECTION CHANGE IMPLEMENTATION
            /// <summary>
            /// Moves the selection two steps back, which skips the space between voids and text
            /// elements in the pattern built above. Nothing happens at the head, and a refused
            /// selection change is ignored, so the selection stays where it was.
            /// </summary>
            public void SelectPrevious () { 
                if(m_selectedElement.PreviousElement == null) return;
                try { m_selectedElement.PreviousElement.PreviousElement.Select(); }
                catch( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement.SelectionChangeNotAllowedException ) {}
                }
            /// <summary>
            /// Moves the selection two steps forward under the same rules. Nothing happens at the
            /// tail.
            /// </summary>
            public void SelectNext () { 
                if(m_selectedElement.NextElement == null) return;
                try { m_selectedElement.NextElement.NextElement.Select(); }
                catch( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement.SelectionChangeNotAllowedException ) {}
                }
            #endregion
            #region EVENTS HANDLERS
            /// <summary>
            /// Backing delegates for the two events. They are null while no handler is subscribed.
            /// </summary>
            private ContentChangedEventHandler m_contentChanged;
            private SelectedElementChangedEventHandler m_selectedElementChanged;
            #endregion
            #endregion
            #region EXCEPTIONS
            #region CODED EXCEPTIONS
            /// <summary>
            /// ILTPEC001 marks an unclosed bracket comment, ILTPEC002 a character that is not a
            /// word address, and ILTPEC003 a word whose AllowUnselecting returned false.
            /// </summary>
            public enum ISOTextProcessingExceptionCode { ILTPEC001 , ILTPEC002 , ILTPEC003, ILTPEC004 }
            public class ISOTextProcessingException : CodedException <ISOTextProcessingExceptionCode> {
                public ISOTextProcessingException ( ISOTextProcessingExceptionCode code ) : base ( code ) {}
                }
            #endregion
            /// <summary>
            /// The exceptions below are thrown by the substitution methods and the head and tail
            /// setters when a chain precondition fails.
            /// </summary>
            public class SubstitutingElementPreviousNonNullException : System.Exception {}
            public class SubstitutingElementNextNonNullException : System.Exception {}
            public class SubstitutingChainStartingElementPreviousNonNullException : System.Exception {}
            public class UnchainedElementsException : System.Exception {}
            public class InvalidAsFirstElementException : System.Exception {}
            public class InvalidAsLastElementException : System.Exception {}
            #endregion
            #region DECORATIONS
            /// <summary>
            /// Pluralises the count: 0 elements, 1 element, 3 elements.
            /// </summary>
            public string ElementsCounterStr { get { return m_count + " element" + (m_count != 1 ? "s" : ""); } }
            public override string ToString () { return "Elements counter: " + ElementsCounterStr; }
            #endregion
            #region DEBUG
            /// <summary>
            /// Walks exactly Count elements from the head and traces each one.
            /// </summary>
            public void DebugTrace () { 
                ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement testingElement = m_firstElement;
                for( ushort i = 0 ; i < m_count ; i++ ) {
                    testingElement.DebugTrace();
                    testingElement = testingElement.NextElement;
                    }
                }
            public void AssertElementCounterIsCorrect () {
                ushort elementsCounter = 0;
                for( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement element = m_firstElement ; element != null ; element = element.NextElement ) {
                    elementsCounter++;
                    }
                }
            public void AssertOnlyOneElementSelected () {
                ushort elementsSelected = 0;
                for( ISOCNC.ISOFileManagement.LinesEditor.ISOEditingLineElements.ISOEditingLineElement element = m_firstElement ; element != null ; element = element.NextElement ) {
                    if( element.Selected ) elementsSelected++;
                    }
                }
            /// <summary>
            /// Called after text parsing and before keypad and backspace handling.
            /// </summary>
            public void AssertValid () {
                AssertElementCounterIsCorrect();
                AssertOnlyOneElementSelected();
                }
            #endregion
            }
        #endregion
        }
    }
