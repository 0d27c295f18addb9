using System;
using System.Runtime.CompilerServices;

using ISOCNC.TRC;
using RalneVo.Base.Supply;
using RalneVo.Base.ScintillaNET;

namespace ISOCNC.ISO
{
	/// <summary>
	///Pipe that receives ISO raw lines and distributes them as RawLine objects
	/// </summary>
	public sealed partial class RawLinesPipe : ProcessingPipe<SimpleLine,RawLine>
	{
		#region Fields
		
		private static UInt16 TracingLevelDSP=5;
		private static UInt16 TracingLevelFSP=10;
		private SimpleLinesCollection isoLines_;
		private uint isoLinesIndex_=0;
		#endregion

		/// <summary>
		/// The ISOLines which this pipeline is currently processing.
		/// </summary>
		public SimpleLinesCollection IsoLines { [MethodImpl(MethodImplOptions.NoInlining)] get { return isoLines_; } }

		#region Methods
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override RawLine[] Process(SimpleLine inputElement)
		{
			// Only one trailing '\n' is stripped, which is exactly what the RawLine constructor
			// requires; a "\r" before it stays in the text.
			string newLineText = inputElement.Text;
			if(newLineText.Length>0)
				if(newLineText[newLineText.Length-1]=='\n')
					newLineText=newLineText.Substring(0,newLineText.Length-1);
			// Each SimpleLine yields exactly one RawLine, and its index is the SimpleLine's Number
			// rather than this pipe's read position.
			return new RawLine[1]{ new RawLine(inputElement.Number,newLineText)};
		}

		/// <summary>
		/// Overrides base type in order to enable the element supply to be stopped at the end of an ISO line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override SimpleLine GetParentSupplierHeadElement()
		{
			// Running past the end of the collection sets eopr and returns null, which is how the
			// end of the program is signalled to the base pipe.
			if(isoLinesIndex_ >= isoLines_.Count) //if no more ISO lines are available...
			{
				eopr=true;
				return null;
			}
			else
			{
				// In stepper mode every line fetched is flagged as an end-of-line step, so supply
				// pauses after each ISO line.
				if(stepperMode)
					eoilStep = true;
				else
					eoilStep = false;
				// The post-increment advances the read position only after a line has actually
				// been handed out.
				return isoLines_[isoLinesIndex_++]; //get the next available ISO line
			}
		}
		
		/// <summary>
		/// Overrides base type in order to enable more advanced reset when required.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			// The supply flags and the read position are cleared before supplyAgainAvailable is
			// raised, so listeners reading the pipe see a rewound state.
			base.Reset();
			RemoveAllElements();
			isoLinesIndex_=0;
			parentSupplyExhausted=false;
			eopr=false;
			supplyAgainAvailable(this,new SupplyAgainAvailableEventArgs());
		}

		/// <summary>
		/// An advanced version of Reset(), that takes an additional argument, being the index to reset the pipe's index.
		/// </summary>
		/// <remarks> NOTE: The user must see that the ISOCNCEngint object's RawPipeLine must maunually be recreated first, as
		///           the reading is now started from a non-zero line index! </remarks>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PartialReset(uint isoLinesIndex)
		{
			// Same as Reset, except that reading restarts from the given index instead of zero.
			base.Reset();
			RemoveAllElements();
			isoLinesIndex_=isoLinesIndex;
			parentSupplyExhausted=false;
			eopr=false;
			supplyAgainAvailable(this,new SupplyAgainAvailableEventArgs());
		}

		/// <summary>
		/// An advanced version of partial reset which keeps the other properties the same. Useful for when re-compiling is done after editing
		/// the isolines collection in a non-virtual edit mode.
		/// </summary>
		/// <param name="isoLinesIndex"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RestoreCompilation(uint isoLinesIndex)
		{
			// Unlike the resets, base.Reset() is not called here; only stopCompiling and the
			// supply state are cleared, so other base state is kept.
			stopCompiling=false;
			RemoveAllElements();
			isoLinesIndex_=isoLinesIndex;
			parentSupplyExhausted=false;
			eopr=false;
			supplyAgainAvailable(this,new SupplyAgainAvailableEventArgs());
		}


		/// <summary>
		/// Resets the pipe and replaces the ISO lines collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNewIsoLinesCollection(SimpleLinesCollection newisolines,uint isoLinesIndex)
		{
			// The collection is replaced after the pipe is cleared and before supplyAgainAvailable
			// is raised, so listeners only ever see the new lines.
			base.Reset();
			RemoveAllElements();
			isoLinesIndex_=isoLinesIndex;
			parentSupplyExhausted=false;
			eopr=false;
			isoLines_=newisolines;
			supplyAgainAvailable(this,new SupplyAgainAvailableEventArgs());
		}

		/// <summary>
		/// Overrides Object.ToString
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			string s="";
			// With a single pending element only the WipElement part is written; otherwise the
			// WipElements range is written.
			if(wipLL.Count==1)
				s+= ", WipElement: " + wipLL.First.Value.Index.ToString();
			else if(wipLL.Count>0)
				s+= ", WipElements: "+wipLL.First.Value.Index+"->"+wipLL.Last.Value.Index+"]";
			return base.ToString() + s;
		}
		#endregion
	}
}
