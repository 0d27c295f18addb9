/*
 * Pulls CodeOnlyString items from a CodeOnlyStringsPipe and wraps each one into a single
 * WordsBlock. GetParentSupplierHeadElement sets the end-of-processing flag when the parent runs
 * dry and, in stepper mode, marks the end of a step when the parent's last element is taken. The
 * supply-again handler clears those flags and forwards the event. Reset clears this pipe and its
 * parent, while PartialReset and RestoreCompilation clear only this pipe's queued blocks.
 */
using RalneVo.Base;

using ISOCNC.ISO.Errors;
using System.Runtime.CompilerServices;


namespace ISOCNC.ISO
{
  // Mette gruppi di Word all'interno di WordsBlock  a seconda delle righe contenute in file ISO
  public sealed partial class WordsBlocksPipe : ProcessingPipe<CodeOnlyString,WordsBlock>
  {
    //  COSTANTI DI CLASSE
    private static ushort lowerAccumulationThreshold = 5;
    private static ushort upperAccumulationThreshold = 10;

    [MethodImpl ( MethodImplOptions.NoInlining )] protected override WordsBlock[] Process(CodeOnlyString cos) 
    { 
      // Each input line yields exactly one block, returned in the one-element array the base class
      // expects.
      WordsBlock wordsBlock = new WordsBlock ( cos ); 
      return new WordsBlock[] { wordsBlock };
    }

    [MethodImpl ( MethodImplOptions.NoInlining )] protected override CodeOnlyString GetParentSupplierHeadElement()
    {
      CodeOnlyString cos = codeOnlyStringsPS.RemoveHeadElement();
      // A null head means the parent has nothing left: eopr is set and the null is passed on.
      if (cos == null) { eopr = true; return cos; }
      // When stepper mode is on and the element just taken was the parent's last, eoilStep marks
      // the end of the step; for any other element it is cleared.
      if ((codeOnlyStringsPS.ElementsCount == 0) && stepperMode) { eoilStep = true; return cos; }
      eoilStep=false;
      return cos;
    }

    public CodeOnlyStringsPipe CodeOnlyStringsPS
    {
        [MethodImpl ( MethodImplOptions.NoInlining )] get { return codeOnlyStringsPS; }
    }
    private CodeOnlyStringsPipe codeOnlyStringsPS;


    [MethodImpl ( MethodImplOptions.NoInlining )]  public override void Reset ()
    {
      base.Reset ();
        RemoveAllElements ();  // toglie wordsblocks in testa al pipe

        // Reset cascades to the parent pipe, unlike PartialReset below, which keeps the parent's
        // state.
        codeOnlyStringsPS.Reset();

    }
    [MethodImpl ( MethodImplOptions.NoInlining )] public void PartialReset()
    {
      base.Reset();
        RemoveAllElements();  //  toglie wordsblocks in testa al pipe

    }
    [MethodImpl ( MethodImplOptions.NoInlining )] public void RestoreCompilation ()
    {
      // Clears stopCompiling and drops queued blocks, but leaves the base state and the parent
      // pipe untouched.
      stopCompiling = false;
      RemoveAllElements ();
    }
    [MethodImpl ( MethodImplOptions.NoInlining )] private void handle_SupplyAgainAvailable ( object sender, RalneVo.Base.Supply.SupplyAgainAvailableEventArgs e )
    {
      // Both exhaustion flags are cleared before the event is forwarded, so this pipe can pull
      // from its parent again.
      parentSupplyExhausted = false;
      eopr = false;
      supplyAgainAvailable.Invoke ( this, e );
    }
    [MethodImpl ( MethodImplOptions.NoInlining )] public override string ToString()
    {
      string dataString = "";
      // Appends the single line index held in wipLL, or the first-to-last range when several items
      // are pending.
      if (wipLL.Count == 1) { dataString = " righe su ISOLine:  " + wipLL.First.Value.OwnerISOLineIndex.ToString(); }
      if (wipLL.Count > 1) { dataString = " righe su ISOLines:  " + wipLL.First.Value.OwnerISOLineIndex.ToString() + "-" + wipLL.Last.Value.OwnerISOLineIndex.ToString() + " "; }
      return base.ToString() + dataString;
    }
  }
}
