/*
 * A generic buffered pipeline stage pulls items from an upstream supplier and turns each one into
 * zero or more items of its own type through the subclass's Process. It queues the results in a
 * linked list for downstream consumers. Consumers either dequeue with RemoveHeadElement, which
 * refills in blocks once the buffer drops below a lower limit, or walk the buffer without removing
 * anything via GetNextElement, which keeps its place in a shared node cursor. Refills stop early
 * when the end-of-program, end-of-line-step or stop-compilation flag is raised, and an empty
 * refill after end of program raises SupplyExhausted. A second abstract class, an actions
 * consumer, loads a schema-validated XML instructions dictionary in its constructor and builds a
 * GPLMacrosPipe with it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;

using RalneVo.Base.Compiler;

using RalneVo.Base.Supply;
using RalneVo.Base.Exceptions;
using RalneVo.Base.XML;
using RalneVo.Base;


namespace ISOCNC.ISO
{
  // Processing pipe.
  #region ProcessingPipeSection
  public abstract class ProcessingPipe<PreviousWIPType, WIPType>
  {
  #region ProcessingPipeDebug
    protected static class DebugInfo
    {
      internal static bool PPDebugInfo                  = false;
      internal static bool NonUsedPPDebugInfo           = false;
      internal static bool PPDebugInfoInDeatail         = false;

      static DebugInfo()
      {
        DebugTools.KeepNeeded();
      }
    }

    /// <summary>
    /// Per-pipe debug printer, created once in the constructor and reached through dbg; it keeps a
    /// reference to its owning pipe.
    /// </summary>
    protected class PPDebug
    {
      ProcessingPipe<PreviousWIPType, WIPType> pipeObj;

      internal PPDebug(ProcessingPipe<PreviousWIPType, WIPType> pipeObj)
      {
        DebugTools.KeepNeeded();

        this.pipeObj = pipeObj;
      }

      void Dump()
      {
      }

      // the name the pipes print their debugging lines by
      internal void px(string msgStr) { ldPr(msgStr); }

      internal void ldPr(string msgStr)
      {
        Dump();
      }

      internal void ldDPr(string msgStr)
      {
        Dump();
      }
    }

  #endregion

    #region ProcessAndAddToTailResult
    /// <summary>
    /// The base ProcessAndAddToTail returns only Success, NullInputItem, NullProcessedItem,
    /// EndOfIsoLineStepMode and StopCompilation; the other codes reach
    /// TryAddingElementsToSupplyTail only through an override of that virtual method.
    /// </summary>
    protected enum ProcessAndAddToTailResult
    {
      Success = 0,
      EndOfProgramReached = 1,
      NullInputItem = 2,
      NullProcessedItem = 3,
      EndOfIsoLineStepMode = 4,
      EndOfIsoLineWithoutActionsStepMode = 5,
      EndOfIsoLineWithoutMacrosStepMode = 6,
      StopCompilation = 7,
    };
    #endregion

    #region ObjectVariables
    /// <summary>
    /// Buffer of processed items: the head is the next one handed out, and the tail receives new
    /// output in the order Process returned it.
    /// </summary>
    protected LinkedList<WIPType> wipLL;
    protected int pipeLevel;
    protected string elementsName;
    protected bool parentSupplyExhausted;         // This variable is used internally, 
                                                  //   to signal that the parent has already been exhausted !
    protected ushort supplyLowerLimit;
    /// <summary>
    /// supplyBlockSize is how many supplier calls one refill asks for; supplyLowerLimit is the
    /// count below which RemoveHeadElement refills, and it is added to the request when the buffer
    /// is empty.
    /// </summary>
    protected ushort supplyBlockSize;
    /// <summary>
    /// End-of-program flag; while it is set no refill starts, and a refill that adds nothing while
    /// it is set marks the parent exhausted. Only Reset clears it here.
    /// </summary>
    protected bool eopr;
    protected bool stepperMode;
    /// <summary>
    /// Raised when an end-of-line step result arrives; it cuts the current refill short and makes
    /// later ProcessAndAddToTail calls report EndOfIsoLineStepMode. Reset leaves it set.
    /// </summary>
    protected bool eoilStep;
    protected bool stopCompiling;
    #endregion

    protected PPDebug dbg;

    /// <summary>
    /// Shared by every caller of GetNextElement: it holds the node the next call returns, and null
    /// means start again from the head.
    /// </summary>
    LinkedListNode<WIPType> pm;                   // Pipe Metronome. It is usually null, 
                                                  //   but is used to clock the action of other pipe consumers !

    #region ProcessingPipeSectionAbstractMethods****
    protected abstract WIPType[] Process(PreviousWIPType wipObj);
    /// <summary>
    /// Process maps one upstream item to the items appended here, and a null return counts as
    /// consumed without output. The supplier must return null when it has nothing, which ends
    /// TryAddingElementsToSupplyTail.
    /// </summary>
    protected abstract PreviousWIPType GetParentSupplierHeadElement();
    #endregion

    #region ProcessingPipeSectionProperties
    internal int PipeLevel
    {
      get
      {
        return pipeLevel;
      }
    }

    internal string PipeName
    {
      get
      {
        return GetType().Name;
      }
    }

    public uint ElementsCount
    {
      get
      {
        return (uint)wipLL.Count;
      }
    }

    public WIPType HeadElement
    {
      get
      {
        // LinkedList.First is null on an empty buffer, so this throws NullReferenceException
        // unless ElementsCount is above zero; TailElement has the same precondition.
        return wipLL.First.Value;
      }
    }

    public WIPType TailElement
    {
      get
      {
        return wipLL.Last.Value;
      }
    }

    public bool EOPR
    {
      get
      {
        return eopr;
      }
    }

    public bool StepperOperatingMode
    {
      get
      {
        return stepperMode;
      }

      set
      {
        stepperMode = value;
      }
    }
    #endregion

    #region ProcessingPipeSectionConstructor*         Constructor is not public
    /// <summary>
    /// Starts with an empty buffer, no metronome position and every control flag cleared; pipeLevel
    /// is not set here.
    /// </summary>
    protected ProcessingPipe(ushort supplyLowerLimit, ushort supplyBlockSize, string elementsName)
    {
      DebugTools.KeepNeeded();

      wipLL = new LinkedList<WIPType>();
      this.supplyLowerLimit = supplyLowerLimit;
      this.supplyBlockSize = supplyBlockSize;
      this.elementsName = elementsName;

      dbg = new PPDebug(this);

      pm = null;

      this.eopr = false;
      this.stepperMode = false;
      this.eoilStep = false;
      this.stopCompiling = false;
    }
    #endregion

    #region ProcessingPipeSectionMethods

    /// <summary>
    /// Runs one upstream item through Process and appends all of its output. A null input and a
    /// null result give separate codes, because TryAddingElementsToSupplyTail treats the first as
    /// an empty parent and the second as input consumed with nothing added.
    /// </summary>
    protected virtual ProcessAndAddToTailResult ProcessAndAddToTail(PreviousWIPType wipObj)
    {
      if (wipObj == null)
        {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("after -> wipObj == null");
        #endregion

        return ProcessAndAddToTailResult.NullInputItem;
      }

      #region LoggingFor_ldSlowdown
        dbg.ldDPr("before -> wipObj: " + wipObj.ToString());
      #endregion

      WIPType[] processedWIPs = Process(wipObj);

      if (processedWIPs == null)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("after -> processedWIPs == null");
        #endregion

        return ProcessAndAddToTailResult.NullProcessedItem;
      }

      // An empty array appends nothing yet still falls through to the flag checks, so it can
      // report Success.
      foreach (WIPType wipElem in processedWIPs)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("before -> wipElem: " + wipElem.ToString());
        #endregion

        wipLL.AddLast(wipElem);
      }

      // The flags are checked after appending, so the output of the item that ended the line is
      // still queued. The fields are read rather than anything from this call, so a flag raised
      // earlier stays in effect.
      if (eoilStep)
      {
        return ProcessAndAddToTailResult.EndOfIsoLineStepMode;
      }
      else if (stopCompiling)
      {
        return ProcessAndAddToTailResult.StopCompilation;
      }
      else
      {
        return ProcessAndAddToTailResult.Success;
      }
    }

    /// <summary>
    /// The count is of supplier calls that grew the buffer, not of items, since one call may queue
    /// several items.
    /// </summary>
    ushort RefillBufferQueue()                                // RefillBufferQueue() returns the number of elements it has 
    {                                                         //   added to the tail.
      ushort totalSupplyBlockSize = supplyBlockSize;
      // An empty buffer asks for the lower limit on top of a block: limit 4 and block 10 give 14
      // calls.
      if (wipLL.Count == 0)
      {
        totalSupplyBlockSize += supplyLowerLimit;
      }

      ushort addedElementsCount = 0;
      while (totalSupplyBlockSize > 0)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr(" [> Invoking TryAddingElementsToSupplyTail( " +
                                   totalSupplyBlockSize + " ) < ] !!!");
        #endregion

        ushort tmpAddedElementsCount;
        ushort newAddedElementsCount = TryAddingElementsToSupplyTail(totalSupplyBlockSize, out tmpAddedElementsCount);
        addedElementsCount += newAddedElementsCount;

        #region LoggingFor_ldSlowdown
          dbg.ldDPr("  AddedElemsInRefillBufferStartAfter_TryAddingElementsToSupplyTail = " +
                                   newAddedElementsCount);
          dbg.ldDPr("  ActionsConsumedInRefillBufferStartAfter_TryAddingElementsToSupplyTail = " +
                                   tmpAddedElementsCount);
        #endregion

        if (eopr)
        {
          #region LoggingFor_ldSlowdown
            dbg.ldDPr("        ForcedExitFromWhile. eopr is true !");
          #endregion

          break;
        }
        else if (eoilStep)
        {
          #region LoggingFor_ldSlowdown
            dbg.ldDPr("        ForcedExitFromWhile. eoilStep is true !");
          #endregion

          break;
        }
        else if (stopCompiling)
        {
          #region LoggingFor_ldSlowdown
          dbg.ldDPr("        ForcedExitFromWhile. stopCompiling is true !");
          #endregion

          break;
        }
        else if (newAddedElementsCount + tmpAddedElementsCount < totalSupplyBlockSize)
        {
          #region LoggingFor_ldSlowdown
            dbg.ldDPr("        ForcedExitFromWhile. newAddedElementsCount + ecRes < totalSupplyBlockSize !");
          #endregion

          break;
        }
        else if (newAddedElementsCount == totalSupplyBlockSize)
          {
          #region LoggingFor_ldSlowdown
            dbg.ldDPr("        ForcedExitFromWhile. newAddedElementsCount == totalSupplyBlockSize !");
          #endregion

          break;
          }
        else
          {
          #region LoggingFor_ldSlowdown
            dbg.ldDPr("        Not ForcedExitFromWhile.");
          #endregion

          // Only calls that consumed input without output are left to make up. For example, a
          // request of 10 that adds 7 with 3 empty results neither falls short nor fills up, so
          // the next pass asks for 3 more.
          totalSupplyBlockSize -= newAddedElementsCount;
        }
      }

      return addedElementsCount;
    }

    /// <summary>
    /// Makes up to the given number of supplier calls. It returns the calls that grew the buffer
    /// and reports in ecRes the calls that consumed input but added nothing, and each step or stop
    /// code ends the loop after raising its flag.
    /// </summary>
    protected ushort TryAddingElementsToSupplyTail(ushort addAtLeastThisPipeElementssNo, out ushort ecRes)
    {
      ushort addedElementsCount = 0;
      ecRes = 0;
      for (ushort addedElemsMinCountItr = 0; addedElemsMinCountItr < addAtLeastThisPipeElementssNo; addedElemsMinCountItr++)
      {
        int countBeforeCall = wipLL.Count;
        // The count taken before the call shows whether this call actually queued anything, which
        // decides between the added count and ecRes.
        ProcessAndAddToTailResult ecrCur = ProcessAndAddToTail(GetParentSupplierHeadElement());

        switch (ecrCur)
        {
          // The parent had no item, so the call is counted nowhere and the caller sees a
          // shortfall.
          case ProcessAndAddToTailResult.NullInputItem:
          {
            return addedElementsCount;
          }

          case ProcessAndAddToTailResult.NullProcessedItem:
          {
            ecRes++;

            break;
          }

          // This call is counted as added whether or not Process produced items, unlike the two
          // other end-of-line codes.
          case ProcessAndAddToTailResult.EndOfIsoLineStepMode:
          {
            #region ActionAndMacrosRegardingIsoLineStepperMode
            eoilStep = true;
            #endregion

            addedElementsCount++;

            return addedElementsCount;
          }

          case ProcessAndAddToTailResult.EndOfIsoLineWithoutActionsStepMode:
          {
            #region ActionAndMacrosRegardingIsoLineStepperMode
            eoilStep = true;
            #endregion

            return addedElementsCount;
          }

          case ProcessAndAddToTailResult.EndOfIsoLineWithoutMacrosStepMode:
          {
            #region ActionAndMacrosRegardingIsoLineStepperMode
            eoilStep = true;
            #endregion

            ecRes++;

            return addedElementsCount;
          }

          // Like the end-of-line case, this counts the call as added and leaves the flag set for
          // RefillBufferQueue to stop on.
          case ProcessAndAddToTailResult.StopCompilation:
          {
            stopCompiling = true;

            addedElementsCount++;

            return addedElementsCount;
          }

          default:
          {
            // Success and any code not listed come here; a result that grew the buffer counts as
            // added, otherwise as consumed.
            if (wipLL.Count > countBeforeCall)
              addedElementsCount++;
            else
              ecRes++;

            // End of program counts its own call as added when it queued output and then ends the loop; it does not set
            // eopr here.
            if (ecrCur == ProcessAndAddToTailResult.EndOfProgramReached)
            {
              return addedElementsCount;
            }

            break;
          }
        }
      }

      return addedElementsCount;
    }

    internal WIPType PeekHeadElement()
    {
      // Same precondition as HeadElement: an empty buffer makes First null and this throws.
      return wipLL.First.Value;
    }

    /// <summary>
    /// RefillBufferQueue always runs first. Only when it adds nothing and eopr is set is the parent
    /// marked exhausted, which blocks all later refills from RemoveHeadElement and GetNextElement.
    /// </summary>
    protected void RefillSupply()
    {
      if (RefillBufferQueue() == 0 && eopr)
      {
        parentSupplyExhausted = true;

        #region LoggingFor_ldSlowdown
          dbg.ldDPr("Entering onSupplyExhausted");
        #endregion

        if (supplyExhausted != null)
        {
          #region LoggingFor_ldSlowdown
            dbg.ldDPr("  Before onSupplyExhausted invocation.");
          #endregion

          // The pipe itself is the sender, and every handler in the delegate chain is invoked
          // synchronously.
          supplyExhausted(this, new SupplyExhaustedEventArgs());
        }
      }

      #region LoggingFor_ldSlowdown
        dbg.ldDPr("  Exiting RefillSupply(). Checking buffer.LL.Count == " + wipLL.Count);
      #endregion
    }

    /// <summary>
    /// Dequeues the head after topping up the buffer when it is running low. It returns
    /// default(WIPType) when nothing can be had, which is null for reference types.
    /// </summary>
    public virtual WIPType RemoveHeadElement()
    {
      #region LoggingFor_ldSlowdown
        dbg.ldDPr("  Entered RemoveHeadElement(). Checking buffer.LL.Count == " + wipLL.Count);
      #endregion

      // With lower limit 4 and 3 items left this refills before removing, so the buffer rarely
      // runs dry.
      if (wipLL.Count < supplyLowerLimit && !eopr && !parentSupplyExhausted)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("  Before RefillSupply() invocation."); 
        #endregion

        RefillSupply();
      }

      // The second check covers a lower limit of 0, where the first can never fire, and a refill
      // that left the buffer empty.
      if (wipLL.First == null && !eopr && !parentSupplyExhausted)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("  Before RefillSupply() invocation (wipLL.First == null && ! eopr)."); 
        #endregion

        RefillSupply();
      }

      if (wipLL.First == null)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("    Returning default( WIPType ) !!!");
        #endregion

        return default(WIPType);
      }
      else
      {
        WIPType headElement = wipLL.First.Value;
        wipLL.RemoveFirst();

        #region LoggingFor_ldSlowdown
          dbg.ldDPr("    After wipLL.RemoveFirst.");
        #endregion

        #region LoggingFor_ldSlowdown
          dbg.ldDPr("  Exiting RemoveHeadElement(). Checking buffer.LL.Count == " + wipLL.Count);
          dbg.ldDPr("    Returning: " + headElement.ToString());
        #endregion

        return headElement;
      }
    }

    /// <summary>
    /// The node should belong to this pipe's buffer, because GetNextElement follows its Next links;
    /// passing null restarts the walk at the head.
    /// </summary>
    public void UpdateNextReturningElementNode(LinkedListNode<WIPType> lln)
    {
      pm = lln;
    }

    /// <summary>
    /// Returns the element under the metronome and moves it one node on, without removing anything.
    /// EOL tells the caller the walk has reached the tail while no step or stop flag is set.
    /// </summary>
    public WIPType GetNextElement(int skipRetrievalForThisManyTimes, bool tryRefilling, out bool EOL)
    {
      if (pm == null && skipRetrievalForThisManyTimes >= 0)            // Assign the metronome to first !
      {
        // Only on a fresh walk: the loop steps skip+1 times from the head, so skip 0 lands on the
        // first node and skip 2 on the third. Running past the tail gives null, and the next step
        // starts again at the head.
        for (int skipCount = 0; skipCount <= skipRetrievalForThisManyTimes; skipCount++)
        {
          if (pm == null)
          {
            pm = wipLL.First;
          }
          else
          {
            pm = pm.Next;
          }
        }
      }

      // A negative skip, or a skip that ran off the tail, starts the walk at the head.
      if (pm == null)
      {
        pm = wipLL.First;
      }

      if (pm == null && !eopr && !parentSupplyExhausted)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("  Before RefillSupply() invocation (on_pm == null).");
        #endregion

        RefillSupply();

        pm = wipLL.First;
      }

      if (pm == null)
      {
        #region LoggingFor_ldSlowdown
          dbg.ldDPr("    Before EOL !");
        #endregion

        // An empty source gives default with EOL false, which callers can tell apart from reaching
        // the end of a non-empty buffer.
        EOL = false;
        return default(WIPType);                          // Empty at source
      }
      else
      {
        WIPType retrievedElement = pm.Value;

        // At the last node, a top-up by one block may attach a next node in time, so the walk
        // continues instead of reporting EOL. This path calls TryAddingElementsToSupplyTail
        // directly and never marks the parent exhausted.
        if (pm.Next == null && ! eopr && ! eoilStep && !stopCompiling)
        {
          if (tryRefilling)
          {
            ushort ecRes;
            TryAddingElementsToSupplyTail(supplyBlockSize, out ecRes);
          }
        }

        pm = pm.Next;
        // Step or stop mode suppresses EOL, so a walk that stops on such a flag is not reported as
        // the natural end of the buffer.
        EOL = (pm == null) && !eoilStep && !stopCompiling;

        #region LoggingFor_ldSlowdown
          dbg.ldDPr("    Returning: " + retrievedElement.ToString());
        #endregion

        return retrievedElement;
      }
    }

    /// <summary>
    /// Only the buffer is emptied; the metronome pm and all flags keep their values.
    /// </summary>
    public void RemoveAllElements()
    {
      wipLL.Clear();

      #region LoggingFor_ldSlowdown
        dbg.ldDPr("after");
      #endregion
    }

    /// <summary>
    /// Clears the metronome, eopr and stopCompiling; eoilStep and parentSupplyExhausted keep their
    /// values.
    /// </summary>
    public virtual void Reset()
    {
      pm = null;
      eopr = false;
      stopCompiling = false;
    }
    #endregion

    #region ProcessingPipeSectionEvents
    /// <summary>
    /// The protected backing delegates let subclasses raise these events directly, while outside
    /// code can only subscribe and unsubscribe.
    /// </summary>
    protected SupplyExhaustedHandler supplyExhausted;
    public event SupplyExhaustedHandler SupplyExhausted
    {
      add
      {
        supplyExhausted += value;
      }

      remove
      {
        supplyExhausted -= value;
      }
    }

    protected SupplyAgainAvailableHandler supplyAgainAvailable;
    public event SupplyAgainAvailableHandler SupplyAgainAvailable
    {
      add
      {
        supplyAgainAvailable += value;
      }

      remove
      {
        supplyAgainAvailable -= value;
      }
    }
    #endregion

    #region ProcessingPipeSectionOther
    /// <summary>
    /// For example, level 2 with one element named "item" gives "pipeLevel=2. wipLL.Count=1 item",
    /// and any count other than 1 adds a plural s.
    /// </summary>
    public override string ToString()
    {
      string pipeLevelStr = "pipeLevel=" + pipeLevel;

      string elementsCountStr = "wipLL.Count=" + wipLL.Count.ToString() + " " + elementsName;
      if (wipLL.Count != 1)
        elementsCountStr += "s";

      return pipeLevelStr + ". " + elementsCountStr;
    }
    #endregion
  }
  #endregion



  // GPLMacrosProducingActionsConsumer.
  #region GPLMacrosProducingActionsConsumerSection
  public abstract class GPLMacrosProducingActionsConsumer : ActionsConsumer
  {
    #region GpmcObjectVariables
    protected GPLMacrosPipe gplMacrosPipe;
    #endregion

    #region GpmcInstructionFileProperties
    /// <summary>
    /// File names set once by the static constructor and combined with the directory passed to the
    /// instance constructor.
    /// </summary>
    static string gplInstructionsFileBaseName;
    static string gplInstructionsSchemaFileBaseName;
    static string gplDictionaryEntryMinimalSchemaName;

    GPLMacrosDictionary gplDictionary;
    // the name the processors read the dictionary by
    internal GPLMacrosDictionary DefMacGPLDictionary { get { return gplDictionary; } }

    internal GPLMacrosDictionary GPLDictionary
    {
      get
      {
        return gplDictionary;
      }
    }
    #endregion

    #region GpmcInstructionFilePrivateMethods
    /// <summary>
    /// Sorts the validation failure by its code into the matching inner exception type; nothing is
    /// rethrown, so the caller only sees LoadGPLDictionary's false result.
    /// </summary>
    void HandleValidatedXMLDocumentExceptions(ValidatedXMLDocument.ValidatedXMLDocumentException ve)
    {
      switch (ve.Code)
      {
        case ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.VXMLEC001:
        {
          XmlException xme = (XmlException)ve.InnerException;

          break;
        }

        case ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.VXMLEC002:
        {
          XmlSchemaValidationException xsvexc = (XmlSchemaValidationException)ve.InnerException;

          break;
        }

        case ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.VXMLEC003:
        {
          FileNotFoundException fnfe = (FileNotFoundException)ve.InnerException;

          break;
        }

        // This code fires to handle exceptions other than the listed ones.
        default:
        {
          Exception exc = ve.InnerException;

          break;
        }
      }
    }

    /// <summary>
    /// Builds the dictionary from the instructions file and its schema in one directory. For a
    /// directory "cfg", the paths become "cfg" joined with InstructionsFile.xml and
    /// InstructionsSchema.xsd by Path.Combine.
    /// </summary>
    bool LoadGPLDictionary(string gplInstructionsDirPathName)
    {
      string dictionaryFilePathName = Path.Combine(gplInstructionsDirPathName, gplInstructionsFileBaseName);
      string schemaPathFileNameName = Path.Combine(gplInstructionsDirPathName, gplInstructionsSchemaFileBaseName);
      ValidatedXMLDocument xml;

      #region ValidatedXMLDocumentLoading
      try
      {
        xml = new ValidatedXMLDocument(schemaPathFileNameName, dictionaryFilePathName, gplDictionaryEntryMinimalSchemaName);
      }
      catch (ValidatedXMLDocument.ValidatedXMLDocumentException ve)
      {
        // Only ValidatedXMLDocumentException is caught here; any other exception leaves the
        // constructor unhandled.
        HandleValidatedXMLDocumentExceptions(ve);

        return false;
      }
      #endregion

      #region GPLDictionaryCreation
      // The dictionary is assigned only after a successful load, so gplDictionary stays null
      // whenever this returns false.
      GPLMacrosList dictionaryEntriesList = new GPLMacrosList(xml);
      gplDictionary = new GPLMacrosDictionary(dictionaryEntriesList);
      #endregion

      return true;
    }
    #endregion

    #region GpmcConstructors
    /// <summary>
    /// Loading must succeed before the macros pipe is built, because the pipe receives the
    /// dictionary; a failed load throws GPLInstructionsDictionaryLoadigFailureException and no
    /// object is created.
    /// </summary>
    protected GPLMacrosProducingActionsConsumer(ActionsPipe ap, string gplInstructionsDirPathName,
                                                                bool disableSynchroMachineSupport,
                                                                StreamWriterExtended outFile)
      : base(ap)
    {
      DebugTools.KeepNeeded();

      if (!LoadGPLDictionary(gplInstructionsDirPathName))
        throw new GPLInstructionsDictionaryLoadigFailureException();

      gplMacrosPipe = new GPLMacrosPipe(ap, gplDictionary, disableSynchroMachineSupport, outFile);
    }
    #endregion

    #region Sec_GPLMacrosProduce):ActionSpecializingConsumer"ProcessingPipeSectionMethodsInvocationOverrides
    /// <summary>
    /// Start, Stop, End and Unspecified add nothing here, so their behaviour is ActionsConsumer's.
    /// </summary>
    public override void Start()
    {
      base.Start();
    }

    public override void Stop()
    {
      base.Stop();
    }

    public override void End()
    {
      base.End();
    }

    public override void Unspecified()
    {
      base.Unspecified();
    }
    #endregion

    #region GpmcClassInitializationSection
    /// <summary>
    /// Runs before the first instance or static use of the class, so LoadGPLDictionary always finds
    /// the file names set.
    /// </summary>
    static GPLMacrosProducingActionsConsumer()
    {
      DebugTools.KeepNeeded();

      gplInstructionsFileBaseName       = @"InstructionsFile.xml";
      gplInstructionsSchemaFileBaseName = @"InstructionsSchema.xsd";
      gplDictionaryEntryMinimalSchemaName  = @"MinimalDictionaryEntrySchema.xsd";
    }
    #endregion

    #region GpmcDebugInfoSection
    /// <summary>
    /// Both flags are turned on when this nested class is first used.
    /// </summary>
    static class GpmcDebugInfo
    {
      internal static bool GpmcDebug;
      internal static bool GpmcDebugInDetail;

      static GpmcDebugInfo()
      {
        DebugTools.KeepNeeded();

        GpmcDebug = true;
        GpmcDebugInDetail = true;
      }
    }
    #endregion

    #region GpmcLoadingExceptionClassSection
    /// <summary>
    /// Carries no message or inner exception; it only signals that the constructor could not load
    /// the instructions dictionary.
    /// </summary>
    public sealed class GPLInstructionsDictionaryLoadigFailureException : Exception
    {
      public GPLInstructionsDictionaryLoadigFailureException()
      {
        DebugTools.KeepNeeded();
      }
    }
    #endregion
  }
  #endregion
}
