using RalneVo.Base;
using RalneVo.Base.Collections;
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.Supply;
using RalneVo.Base.Compiler;
using RalneVo.Base.PlaneGeometry;
using RalneVo.CadGeos.v2;


using static ISOCNC.ISO.Kinematics;
using ISOCNC.ISO.Actions;
using ISOCNC.ISO.Errors;
using ISOCNC.ISO.Instructions.Gs;
using ISOCNC.ISO.Instructions.Gs.CoordinateSystem;
using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.Instructions.Gs.Motion;
using ISOCNC.ISO.Instructions.Gs.Settings;
using ISOCNC.ISO.Instructions.Ms;
using ISOCNC.Param;
using ISOCNC.TRC;
using static ISOCNC.TRC.ToolRadiusCorrector;

using System;
using System.Collections.Generic;
using Action = ISOCNC.ISO.Actions.Action;

namespace ISOCNC.ISO
{
	public sealed partial class ActionsPipe: ProcessingPipe<InstructionsBlock, Actions.Action>
	{
		/// <summary>
		/// Instruction Blocks Pipe reference
		/// </summary>
		InstructionsBlocksPipe ibpipe;
		/// <summary>
		/// ISO Var and Fuctions G code
		/// </summary>
		GPLISOVariablesAndFuctions ivar;
		/// <summary>
		/// IsoPar: Macchina parameters
		/// </summary>
		ISOOutfitPar isopar;
		/// <summary>
		/// StartPositioning reference
		/// </summary>
		Displacement sptpa;
		/// <summary>
		/// previousDisplacement saved on Dismantling action
		/// </summary>
		static ushort DISMANTLING_REVERT = 5;
		/// <summary>
		/// previousDisplacement saved on Tool Refresh actions
		/// </summary>
		static ushort TOOL_REFRESH_REVERT = 10;
		
		/// <summary>
		/// Last Displacement action added on pipe
		/// </summary>
		Displacement previousDisplacement;
		/// <summary>
		/// Last Displacement action added on pipe saved unless User interactions (like Tool Refresh)
		/// </summary>
		Displacement latestExecuteddisplacement;
		/// <summary>
		/// Last processed Displacement used as starting reference for the tool radius correction
		/// </summary>
		Displacement trcReferenceDisplacement;
		/// <summary>
		/// Indicates if an OutfitAction was processed before current displacement
		/// </summary>
		bool outfitChanged = false;
		/// <summary>
		/// Kind of the interpolation used at the end of the precedent InstructionsBlock
		/// </summary>
		Actions.InterpolationKindChange ikchange = null;
		/// <summary>
		/// Binding Face coordinate systems over an InstructionsBlock
		/// </summary>
		FaceCoordinateSystemData facecsdata = null;
		/// <summary>
		/// TRCSettings for the ToolRadiusCorrector
		/// </summary>
		ISOCNC.TRC.ToolRadiusCorrector.TRCSettings trvars = null;
		/// <summary>
		/// ToolRadiusCorrectedPipe
		/// </summary>
		ISOCNC.TRC.ToolRadiusCorrectedPipe TRCPipe = null;

		/// <summary>
		/// The pipe of the blocks read
		/// </summary>
		#region InstructionsBlocksPS
		public InstructionsBlocksPipe InstructionsBlocksPS
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  get { return this.ibpipe; } }
		#endregion

		/// <summary>
		/// Puntatore alle variabili e funzioni ISO e CNC
		/// </summary>
		#region ISOVarsAndFuns
		public GPLISOVariablesAndFuctions ISOVarsAndFuns
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  get { return this.ivar; } }
		#endregion

		/// <summary>
		/// Puntatore a IsoPar: Macchina parameters
		/// </summary>
		#region ISOPar
		public ISOOutfitPar ISOPar
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  get { return this.isopar; } }
		#endregion


		/// <summary>
		/// Last action with spatial displacement added on this
		/// <see cref="ActionsPipe"/>
		/// </summary>
		#region latestExecuteddisplacement
		
		public Displacement LatestExecutedDisplacement
		{ [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]  get { return this.latestExecuteddisplacement; } }

		/// <summary>
		/// Add an Action in order to initialize the program. If the outfit is
		/// configured, a <see cref="Actions.ProgramInitialization"/> will be
		/// added on this <see cref="Pipe"/>.
		/// </summary>
		/// <returns>True if action added, False if outfit is unconfigured</returns>
		 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool AddProgramInitializationIfAvailable()
		{
			if( ivar.OutfitMachine != null )
			{
				wipLL.AddLast( new Actions.ProgramInitialization(ivar.OutfitMachine) );
				return true;
			}
			return false;
		}
		#endregion



		/// <summary>
		/// Reset the parser and pipe on Execute button instrution be pressed.
		/// </summary>
		/// <param name="b">
		/// Set the outfitChanged latest value
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ResetOnStop(bool b)
		{
			//Reset current parsing objects
			base.Reset();
			this.RemoveAllElements();
			// After a stop, building goes on from the last move the machine really did, not from
			// the last move built.
			this.previousDisplacement = this.latestExecuteddisplacement;
			// The reference is moved only while compensation is active; a null reference stays
			// null so no correction starts.
			if( this.trcReferenceDisplacement != null )
				this.trcReferenceDisplacement = this.latestExecuteddisplacement;
			
			//Update old face coordinate if there's possible pre existent face cs selected with execution stop
			if( this.latestExecuteddisplacement is InterpolationDisplacement )
				this.facecsdata = ((InterpolationDisplacement)(this.latestExecuteddisplacement)).NontrivialFaceCSData;
			else if( this.latestExecuteddisplacement is Positioning )
				this.facecsdata = ((Positioning)(this.latestExecuteddisplacement)).NontrivialFaceCSData;
			
			//Update of the Outfit Changed
			this.outfitChanged = b;
		}
		
		/// <summary>
		/// Reset the parser and pipe on Execute button instrution be pressed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ResetOnStop()
		{
			ResetOnStop(this.outfitChanged);
		}
		
		/// <summary>
		/// Restore compilation after unexecuted actions removal.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RestoreCompilation()
		{
			this.stopCompiling = false;
			this.RemoveAllElements();
		}
		
		/// <summary>
		/// Remove actions from the head of this pipe to allow
		/// ExecScreen to work properly over MDI mode.
		/// </summary>
		/// <param name="b">
		/// An <see cref="Action"/>. Expected Last Executed Action will be
		/// at the head of this <see cref="ActionsPipe"/> after removal. 
		/// </param>
		/// <returns>
		/// <see langword="true"/> if removal successful
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RemoveActionsFromPipeHead( Action b )
		{
			int i=0;
			if( wipLL.Count <= 0 )
				return false;
			// Runs until b is at the head. If b is not in the list, RemoveFirst empties it and
			// First becomes null, which throws.
			while( wipLL.First.Value != b )
			{
				if( wipLL.First.Value is Displacement )
					this.latestExecuteddisplacement = (Displacement)(wipLL.First.Value);
				wipLL.RemoveFirst();
				i++;
			}
			return true;
		}
		
		/// <summary>
		/// Remove actions from the head of this pipe to allow
		/// ExecScreen to work properly over MDI mode.
		/// </summary>
		/// <param name="a">
		/// An <see cref="ushort"/>. Number of actions to be deleted
		/// from head. 
		/// </param>
		/// <returns>
		/// <see langword="true"/> if removal successful
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RemoveActionsFromPipeHead( ushort a )
		{
			// Fails with nothing removed when fewer than a actions are present. Each removed
			// displacement becomes the latest executed, so the last one removed wins.
			if( wipLL.Count < a )
				return false;
			for( int i=0;i<a;i++ )
			{
				if( wipLL.First.Value is Displacement )
					this.latestExecuteddisplacement = (Displacement)(wipLL.First.Value);
				wipLL.RemoveFirst();
			}
			return true;
		}
		
		/// <summary>
		/// Remove actions from the tail of this pipe to allow
		/// ExecScreen to work properly over MDI mode.
		/// </summary>
		/// <param name="b">
		/// An <see cref="Action"/>. Expected first removed action at
		/// the tail of this <see cref="ActionsPipe"/>. 
		/// </param>
		/// <returns>
		/// <see langword="true"/> if removal successful
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RemoveActionsFromTailTo( Action b )
		{
			int lastCount = wipLL.Count;
			int deletion=0;
			if( wipLL.Count < 1 )
				return false;
			// Removes from the tail up to and including b; if b is missing, every action is
			// removed.
			for( int i=0;i<lastCount;i++ )
			{
				if( wipLL.Last.Value == b )
				{
					wipLL.RemoveLast();
					deletion++;
					break;
				}
				else
				{
					wipLL.RemoveLast();
					deletion++;
				}
			}
			// Then the nearest displacement still in the list becomes both latest executed and
			// previous, so building resumes from there.
			UpdateNextReturningElementNode( wipLL.Last );
			LinkedListNode<Action> ll = wipLL.Last;
			for( int i=0;i<wipLL.Count;i++ )
			{
				if( ll.Value is Displacement )
				{
					this.latestExecuteddisplacement = (Displacement)(ll.Value);
					this.previousDisplacement = this.latestExecuteddisplacement ;
					break;
				}
				else
					ll = ll.Previous;
			}
			return true;
		}

		/// <summary>
		/// LatestExecutedDisplancement update on stepper mode
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool UpdateLatestExecutedDisplacementOnStepperMode()
		{
			if( wipLL.Count > 0 )
			{
				//Prendo il primo elemento della lista (cioè l'ultima azione prodotta.
				LinkedListNode<Action> ll = wipLL.First;
				// Returns the first displacement from the head; false when there is none.
				for( int i=0;i<wipLL.Count;i++ )
				{
					if( ll.Value is Displacement )
					{
						this.latestExecuteddisplacement = (Displacement)(ll.Value);
						return true;
					}
					if( ll.Next == null )
						break;
					ll = ll.Next;
				}
			}
			return false;
		}
		
		/// <summary>
		/// LatestExecutedDisplancement update on stepper mode with custom analyzed-last execution action
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool UpdateLatestExecutedDisplacementOnStepperMode( Displacement indic )
		{
			if( indic != null )
			{
				//Prendo il primo elemento della lista (cioè l'ultima azione prodotta.
				LinkedListNode<Action> ll = wipLL.First;
				// If indic is not in the list it is still taken as latest executed; the loop is
				// bounded by Count, so no null node is reached.
				for( int i=0;i<wipLL.Count;i++ )
				{
					if( ll.Value == indic )
					{
						this.latestExecuteddisplacement = (Displacement)(ll.Value);
						return true;
					}
					ll = ll.Next;
				}
				this.latestExecuteddisplacement = indic;
				return true;
			}
			return false;
		}

		/// <summary>
		/// LatestExecutedDisplancement update on MDI Mode
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool UpdateLatestExecutedDisplacementOnMDIMode()
		{
			// Expects a non-empty pipe: Last is null when the list is empty.
			if( wipLL.Last.Value is Displacement )
			{
				this.latestExecuteddisplacement = (Displacement)(wipLL.Last.Value);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Find an ISO action beginning with an ISO instruction corresponding
		/// to the given ISO Program Block number
		/// </summary>
		/// <returns>
		/// The Action found (null if nothing found)
		/// </returns>
		/// <param name="b">
		/// THE ISO Program Block number looked for
		/// </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Action GetActionCorrespondingTo( uint b )
		{
			// Searches from the tail, so the newest action matching block b is found; actions
			// whose instruction can't be compared are skipped.
			for( LinkedListNode<Action> ll = this.wipLL.Last ; ll != null ; ll = ll.Previous )
			{
				Action a = ll.Value;
				try
				{
					if( a.Instr.CompareToMacroIndex( b ) == 0 )
					{
						ll = null;
						return a;
					}
				}
				catch( Exception  )
				{
				}
			}
			return null;
		}

		/// <summary>
		/// Remove previously used Actions so various elements
		/// of the GUI do not have to visualize all Actions
		/// since the beginning of the script.
		/// </summary>
		/// <param name="b">
		/// Last referred ISO script's line number. Indicates
		/// from wich displacement stop to remove actions. 
		/// </param>
		/// <returns>
		/// <see langword="true"/> if actions removed successfully
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool RemovePreviousDisplacementsUpTo( uint b )
		{
			try
			{
				// Nothing is cleared for block numbers up to 100; above that, moves older than b -
				// 50 are cleared (for b = 180, up to 130), so 50 blocks of history are kept.
				if( b > 100 )
				{
					this.previousDisplacement = previousDisplacement.ClearPreviousDisplacements( previousDisplacement, b - 50 );
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Update starting positioning point to a custom point
		/// </summary>
		/// <param name="m">
		/// New starting outfit Configuration by orientation and point
		/// </param>
		/// <returns>
		/// <see langword="true"/> if update successful
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool UpdateStartingPositioning( MachineStatus m )
		{
			try
			{
				this.sptpa = this.createStartingPositioning( m );
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Processes the input instructions blocks
		/// into result actions
		/// </summary>
		/// <returns>
		/// actions
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Action[]  Process( InstructionsBlock blockIns )
		{
			List<Action> curRess= new List<Action>();
			RalneVo.Base.Collections.ListEx<PlaneElement> ple = new ListEx<PlaneElement>(); 
			// Default feed rate for a junction arc when no instruction in the look-ahead carries
			// one.
			double? fr = 0.01;
			for( ushort bi = 0; bi < blockIns.Instructions.Count; bi++ )
			{
				Instructions.Instruction curBlockInst= blockIns.Instructions[ bi ];
				Actions.Action curRes;
				try
				{
					curRes = curBlockInst.GetCorrespondingAction( this.ivar, this.previousDisplacement, this.isopar );
				}
				catch( UnconfiguredHeadException )
				{
					throw new ISOException( ISOExceptionCode.ISO067, curBlockInst.IL.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( curBlockInst.IL.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO067 ) );
				}
				catch( UnconfiguredToolHolderException )
				{
					throw new ISOException( ISOExceptionCode.ISO067, curBlockInst.IL.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( curBlockInst.IL.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO067 ) );
				}
				catch( UnconfiguredToolException )
				{
					throw new ISOException( ISOExceptionCode.ISO067, curBlockInst.IL.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( curBlockInst.IL.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO067 ) );
				}
				catch( UnconfiguredOutfitItemException )
				{
					throw new ISOException( ISOExceptionCode.ISO067, curBlockInst.IL.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( curBlockInst.IL.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO067 ) );
				}
				catch( UnOutfittedException )
				{
					throw new ISOException( ISOExceptionCode.ISO067, curBlockInst.IL.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( curBlockInst.IL.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO067 ) );
				}
				if( curRes == null )
				{
					//Final Block End of Program is null but loop must be stopped
					try
					{
						// A radius compensation instruction makes no action, but it drops the
						// reference displacement; on G40 the corrector's paths are also cleared so
						// no old contour joins the next compensated path.
						if( curBlockInst is ToolRadiusCompensationGInstruction )
						{
							this.trcReferenceDisplacement = null;
							if( curBlockInst.AfterExecutionMS.Gs.ToolRadiusCompensationG == GCodes.ToolRadiusCompensationGs.G40 && this.TRCPipe != null )
							{
								this.TRCPipe.ResetTRCPath();
								this.TRCPipe.ResetOriginalPath();
							}
						}
					}
					catch( Exception )
					{
						throw new ISOException( ISOExceptionCode.ISO088, curBlockInst.IL.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( curBlockInst.IL.BlockIndex + 1 ).ToString() + " : " );
					}
				}
				else
				{
					if( curRes is FaceCoordinateSystemAction )
					{
						if( curRes is FaceCoordinateSystemSetting )
						{
							//binding coordinate system over programs (new action)
							Actions.FaceCoordinateSystemSetting fcss = (Actions.FaceCoordinateSystemSetting)(curRes);
							this.facecsdata = fcss.FaceCSData;
						}
						else
						{
							//binding coordinate system over programs (reset action)
							Actions.FaceCoordinateSystemReset fcsr = curRes as Actions.FaceCoordinateSystemReset;
							// A face reset with no bound face system adds no action, because
							// continue skips the add below.
							if( this.facecsdata == null )
								continue;
							// The reset takes the bound face data so the face system it ends stays
							// known.
							fcsr.NontrivialFaceCSData = this.facecsdata;
							this.facecsdata = null;
						}
					}
					else if( curRes is InterpolationKindChange )
					{
						//storing of interpolation kind change in order to use in Displacement
						if( this.ikchange != null )
						{
							// Two changes in a row with the same switch are rejected; a second,
							// different change cancels the first pending one, so no change is
							// bound.
							if( ((Actions.InterpolationKindChange)(curRes)).IKSwitch == this.ikchange.IKSwitch )
								throw new Exception( "Tornato al valore di partenza: chiaramente un errore" );
							this.ikchange = null;
						}
						else
						{
							this.ikchange = (Actions.InterpolationKindChange)(curRes);
						}
					}
					else if( curRes is Displacement )
					{
						//pairing displacement end point with start point and face coordinate system
						//final displacement returns to latest step to do not produce double outfit movement
						
						Displacement cRes = (Displacement)(curRes);
						
						//assigning the interpolation kind
						if( ikchange != null )
						{
							// A pending interpolation change is bound to the next displacement
							// only and then cleared.
							cRes.UnprocessedInterpolationKindChangeAtion = this.ikchange;
							ikchange = null;
						}
						//store bool really changed outfit
						cRes.OutfitChanged = this.outfitChanged;
						//update of the previous displacement processed
						this.outfitChanged = false;
						this.previousDisplacement = cRes;
						if( curBlockInst.AfterExecutionMS.Gs.ToolRadiusCompensationG == GCodes.ToolRadiusCompensationGs.G41 ||
						    curBlockInst.AfterExecutionMS.Gs.ToolRadiusCompensationG == GCodes.ToolRadiusCompensationGs.G42 )
						{
							if( curBlockInst.AfterExecutionMS.Gs.ProfileReductionG != GCodes.ProfileReductionGs.G39 )
							{
								PlanePoint startingPoint = null;
								bool isIT = false;
								bool streamEnded=false;
								bool firstBlockFound=false;
								uint count=0;
								while( !streamEnded )
								{
									// Look-ahead for tool radius compensation: blocks are pulled
									// from the instruction pipe until one yields a usable motion
									// (or an end or face change), so the current move's end point
									// can be offset against the next move. Each pass of the outer
									// loop consumes one more block, counted in count.
									InstructionsBlock blockFromReading = this.ibpipe.GetNextElement( -1, true, out isIT );
									if( blockFromReading == null )
										break;
									if( isIT )
										streamEnded = true;
									count++;
									for( ushort bu = 0; bu < blockFromReading.Instructions.Count; bu++ )
									{
										Instructions.Instruction inbf = blockFromReading.Instructions[ bu ];
										
										// Feed rate for the junction arc: the look-ahead
										// instruction's rate wins, then the current instruction's,
										// then the last value found (starting at 0.01 when neither
										// ever had one).
										fr = ( inbf.AfterExecutionMS.FeedRate.HasValue ? inbf.AfterExecutionMS.FeedRate : ( curBlockInst.AfterExecutionMS.FeedRate.HasValue ? curBlockInst.AfterExecutionMS.FeedRate : fr ) );
										
										// The look-ahead action is built from cRes as its previous
										// displacement, so the next move is measured from the
										// current move's uncorrected end point.
										Actions.Action acbf = inbf.GetCorrespondingAction( this.ivar, cRes, this.isopar );
										if( acbf is Displacement )
										{
											// Only these four displacement kinds enter the
											// correction path; any other displacement is skipped
											// and the look-ahead goes on to the next instruction.
											if( acbf is StartingPositioning || acbf is Positioning || acbf is HelicArc || acbf is LinearSegment  )
											{
												Displacement d = (Displacement)(acbf);
												PlaneElement p, q;
												if( cRes is HelicArc )
												{
													if( this.trcReferenceDisplacement == null )
														throw new Exception( "ToolRadiusCompensation struct for pipe is null -> error in TRC algorithm this.trvars == null" );
													
													// A compensated arc must continue an already
													// compensated path, so the start is the end point of
													// the last processed reference displacement; with no
													// reference the code throws instead.
													PlanePoint TRCStartPoint = this.createPlanePoint( this.trcReferenceDisplacement.EndPointFPR.X, this.trcReferenceDisplacement.EndPointFPR.Y );
													startingPoint = TRCStartPoint;
													if( curBlockInst.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G17 )
													{
														//#Instruction x,y,z are the same as previousDisplacement
														//#Instruction i,j,k center point arc (for both helic on all the planes and arc
														//RotationDirection is taken from displacement
														//#G17: x,y,i,j
														PlanePoint TRCCenterPoint;
														// The out parameter carries the current element's
														// end point into the next element, so the two plane
														// elements share the junction point.
														p = this.createPlaneElement( cRes, curBlockInst, TRCStartPoint, out TRCCenterPoint );
														q = this.createPlaneElement( d, inbf, TRCCenterPoint );
														// Only the look-ahead element is added here; the
														// current element is expected to be already in the
														// correction pipe from the previous block.
														this.TRCPipe.Add( q );
														streamEnded = true;
													}
													else if( curBlockInst.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G18 )
													{
														//#G18: z,y,k,i||x
														throw new ISOException( ISOExceptionCode.ISO069, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO069 ) );
													}
													else if( curBlockInst.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G19 )
													{
														//# G19: x,z,j,k||y
														throw new ISOException( ISOExceptionCode.ISO069, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO069 ) );
													}
													else
													{
														throw new ISOException( ISOExceptionCode.ISO070, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO070 ) );
													}
													
												}
												else if( cRes is LinearSegment )
												{
													if( this.trcReferenceDisplacement == null )
														throw new Exception( "ToolRadiusCompensation struct for pipe is null -> error in TRC algorithm this.trvars == null" );
													//#Line x,y,z -getting previous location of this segment destination line.
													//#G17X_Y_Hd2
													//#X_Y_Hd2-> absolute current point
													//#then line from x,y,z -> to X_Y_Hd2
													
													PlanePoint TRCStartPoint = this.createPlanePoint( this.trcReferenceDisplacement.EndPointFPR.X, this.trcReferenceDisplacement.EndPointFPR.Y );
													startingPoint = TRCStartPoint;
													
													//#Instruction x,y,z are the same as previousDisplacement
													//#G17: x,y
													PlanePoint EndPointPlanePoint;
													p = this.createPlaneElement( cRes, curBlockInst, TRCStartPoint, out EndPointPlanePoint );
													q = this.createPlaneElement( d, inbf, EndPointPlanePoint );
													this.TRCPipe.Add( q );
													streamEnded=true;
												}
												else if( cRes is Positioning || cRes is StartingPositioning  )
												{
													Positioning pos = (Positioning)(cRes);
													if( this.trcReferenceDisplacement != null )
													{
														PlanePoint TRCStartPoint = this.createPlanePoint( this.trcReferenceDisplacement.EndPointFPR.X, this.trcReferenceDisplacement.EndPointFPR.Y );
														startingPoint = TRCStartPoint;
														
														PlanePoint EndPointPlanePoint;
														p = this.createPlaneElement( cRes, curBlockInst, TRCStartPoint, out EndPointPlanePoint );
														q = this.createPlaneElement( d, inbf, EndPointPlanePoint );
														this.TRCPipe.Add( q );
													}
													else
													{
														// First compensated move after G40 or a reset: a new
														// correction pipe is created with this state's tool
														// radius and side, and both the entry move and the
														// look-ahead move are added.
														firstBlockFound = true;
														this.trvars = this.createTRCSettings( curBlockInst.AfterExecutionMS );
														this.TRCPipe = new ToolRadiusCorrectedPipe( this.trvars );
														// The entry move starts at the end of the
														// displacement before cRes, because
														// previousDisplacement was set to cRes just above.
														PlanePoint TRCStartPoint = this.createPlanePoint( this.previousDisplacement.PreviousDisplacement.EndPointFPR.X, this.previousDisplacement.PreviousDisplacement.EndPointFPR.Y );
														PlanePoint EndPointPlanePoint;
														p = this.createPlaneElement( pos, curBlockInst, TRCStartPoint, out EndPointPlanePoint );
														this.TRCPipe.Add( p );
														q = this.createPlaneElement( d, inbf, EndPointPlanePoint );
														this.TRCPipe.Add( q );
													}
												}
												// One usable motion ends the look-ahead; continue
												// skips the end or face check for this instruction.
												streamEnded = true;
												continue;
											}
										}
										// An end of program or a face coordinate change ends the
										// look-ahead and drops the reference, so the next
										// compensated move starts a new path.
										if( acbf is EndProgram || acbf is FaceCoordinateSystemAction )
										{
											this.trcReferenceDisplacement = null;
											streamEnded=true;
										}
									}
								}
								try
								{
									// If the look-ahead ended without a usable motion,
									// startingPoint stays null and the correction runs on what is
									// already in the pipe.
									ple = this.TRCPipe.ExecuteCorrection( startingPoint );
								}
								catch( ArcInvalidException ) {
									throw new ISOException( ISOExceptionCode.ISO071, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO071 ) );
								}
								catch( ArcRadiusLessThanToolRadiusException )
								{
									throw new ISOException( ISOExceptionCode.ISO072, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO072 ) );
								}
								catch( FirstSectionNullException )
								{
									throw new ISOException( ISOExceptionCode.ISO073, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO073 ) );
								}
								catch( SecondSectionNullException )
								{
									throw new ISOException( ISOExceptionCode.ISO074, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO074 ) );
								}
								catch( LinearSectionNullException )
								{
									throw new ISOException( ISOExceptionCode.ISO075, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO075 ) );
								}
								catch( RadiusNullException )
								{
									throw new ISOException( ISOExceptionCode.ISO076, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO076 ) );
								}
								catch( InvalidTRCorrectionException )
								{
									throw new ISOException( ISOExceptionCode.ISO077, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetDetailedMessageOf( ISOExceptionCode.ISO077 ) );
								}
								catch( CorrectedArcRadiusBiggerThanOriginalPathRadiusException )
								{
									throw new ISOException( ISOExceptionCode.ISO078, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO078 ) );
								}
								catch( UnexpectedReturnValueException )
								{
									throw new ISOException( ISOExceptionCode.ISO079, this.previousDisplacement.Location.BlockIndex + 1, ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO079 ) );
								}
								// The first corrected element is the current move; only its X and
								// Y are replaced, Z stays as programmed.
								if( ple != null && ple.Count > 0 )
								{
									// The first element's starting point is read only when a new
									// path was just opened.
									if( firstBlockFound ) {
										CAD_PNT2D bc = new CAD_PNT2D( ple[ 0 ].StartingPoint.x, ple[ 0 ].StartingPoint.y );
									}
									CAD_PNT2D bp = new CAD_PNT2D( ple[ 0 ].EndPoint.x, ple[ 0 ].EndPoint.y );
									cRes.UpdateEndPointAfterTRC( new PointRepresentation( cRes.EndPointFPR.CS, bp.x, bp.y, cRes.EndPointFPR.Z ) );
								}
								// Rewinds the instruction pipe to the current instruction so the
								// blocks read ahead are processed again as normal blocks.
								if( count > 0 )
									this.ibpipe.UpdateNextReturningInstructionNode( curBlockInst, true );
								// Drops the element just emitted and clears the corrected path,
								// leaving the look-ahead element as the head for the next block.
								this.TRCPipe.RemoveFirstElement();
								this.TRCPipe.ResetTRCPath();
							}
						}
						//Binding face coordinate system to Displacement Action
						InterpolationDisplacement indisAs = cRes as InterpolationDisplacement;
						if( indisAs != null )
						{
							// Each interpolation move and positioning carries the face system
							// active when it was built, so a restart can restore it (see
							// ResetOnStop).
							indisAs.NontrivialFaceCSData = this.facecsdata;
						}
						//Binding face coordinate system to Displacement Action
						Positioning posisAs = cRes as Positioning;
						if( posisAs != null )
						{
							posisAs.NontrivialFaceCSData = this.facecsdata;
						}
						this.previousDisplacement = cRes;
						// The compensated move becomes the reference for the next block's
						// correction start.
						this.trcReferenceDisplacement = cRes;
					}
					else if( curRes is ToolSelection )
					{
						this.outfitChanged = true;
					}
					else if( curRes is StopCompiling )
					{
						this.stopCompiling = true;
					}
					else if( curRes is EndProgram )
					{
						// After the end of the program, the next program's moves are measured from
						// the starting positioning.
						this.previousDisplacement = this.sptpa;
					}
					curRess.Add( curRes );
					// More than two corrected elements means the corrector put a junction arc
					// after the current move; it is sent as an extra helic arc, so this block
					// yields two actions. Its end and centre come from element 1, and its Z is the
					// current move's Z.
					if( ple != null && ple.Count > 2 )
					{
						Displacement cd = ((Displacement)(curRes));
						CAD_PNT2D EndPointSecondArc = ple[ 1 ].EndPoint;
						CAD_PNT2D CenterPointSecondArc = ple[ 1 ].Center;
						PointRepresentation PRSA = new PointRepresentation( cd.EndPointFPR.CS, EndPointSecondArc.x, EndPointSecondArc.y, cd.EndPointFPR.Z );
						PointRepresentation PRSAC = new PointRepresentation( cd.EndPointFPR.CS, CenterPointSecondArc.x, CenterPointSecondArc.y, cd.EndPointFPR.Z );
						RotationDirection SArcDir = ( ((PlaneArc)(ple[1])).Direction == PlaneArc.RotationDirection.CW ? RotationDirection.CW : RotationDirection.CCW );
						Actions.Action ha = ((MotionGInstruction)(curBlockInst)).GetHelicArcForTRCJunction( this.ivar, this.isopar, this.previousDisplacement, PRSA, PRSAC, SArcDir, fr );
						curRess.Add( ha );
						// The junction arc becomes the previous displacement, so the next move
						// starts at the arc's end and not at the corrected end of the current
						// move.
						this.previousDisplacement = (Displacement)(ha);
						ple = null;
					}
				}
			}
			if( curRess.Count == 0 )
				return null;
			Actions.Action[] res;
			res = new Actions.Action[ curRess.Count ];
			for( ushort cu = 0; cu < curRess.Count; cu++ )
				res[ cu ] = curRess[ cu ];
			return res;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override InstructionsBlock GetParentSupplierHeadElement()
		{
			// Once the end of program was seen no more blocks are read, until the supply becomes
			// available again.
			if( this.eopr )
				return null;
			bool isEOPR;
			InstructionsBlock hvc = this.ibpipe.GetNextElement( -1, true, out isEOPR );
			if( hvc == null )
				return null;
			if( hvc.EndBlock )
				this.eopr = true;
			if( isEOPR )
				this.eopr = true;
			// In stepper mode each block read ends a step.
			if( this.stepperMode )
				this.eoilStep = true;
			else
				this.eoilStep = false;
			return hvc;
		}

		/// <summary>
		/// Resets the pipe of this processing pipe
		/// so it would supply Processed output from the beginning
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Reset()
		{
			base.Reset();
			RemoveAllElements();
			this.ibpipe.Reset();
			// A full reset puts both positions back to the starting positioning and clears all
			// pending binding and compensation state.
			this.latestExecuteddisplacement = this.sptpa;
			this.previousDisplacement = this.sptpa;
			this.trcReferenceDisplacement = null;
			this.ikchange = null;
			this.facecsdata = null;
			this.outfitChanged = false;
		}

		/// <summary>
		/// Tigger starting positioning
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ISOCNC.ISO.Actions.StartingPositioning createStartingPositioning( MachineStatus a )
		{
			PointRepresentation curELOutLoc = a.ToolPointConfiguration.PositionCoordinates.FaceCoordinatesPR;
			ToolOrientationData curELOutOri = a.ToolPointConfiguration.Orientation;
			return new Actions.StartingPositioning( new Actions.Displacement.ToolPointData( curELOutLoc, curELOutOri ) );
		}

		/// <summary>
		/// Create planegeometry point
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private PlanePoint createPlanePoint( double x, double y )
		{
			return new PlanePoint( x, y );
		}

		/// <summary>
		/// Convert a Displacement to a TRC.PlaneElement
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private PlaneElement createPlaneElement( Displacement a,
			                      Instructions.Instruction ii, PlanePoint s, out PlanePoint e )
		{
			e = new PlanePoint();
			if( a is HelicArc )
			{
				ContextualizedHelicMotionGInstruction chd = (ContextualizedHelicMotionGInstruction)(ii);
				PlanePoint TRCCenterPoint = new PlanePoint();
				if( chd.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G17 )
				{
					TRCCenterPoint = this.createPlanePoint( chd.CenterPointCST.X, chd.CenterPointCST.Y );
					e = this.createPlanePoint( a.EndPointFPR.X, a.EndPointFPR.Y );
				}
				else
				{
					//# G18: z,y,k,i||x
					//# G19: x,z,j,k||y
					if( chd.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G18 )
						throw new
							ISOException( ISOExceptionCode.ISO069 );
					if( chd.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G19 )
						throw	new ISOException( ISOExceptionCode.ISO069 );
					//#wrong plane
					throw	new ISOException( ISOExceptionCode.ISO070 );
				}
				PlaneArc.RotationDirection PlArDir =
					( ((HelicArc)(a)).Direction == RotationDirection.CW
					 ? PlaneArc.RotationDirection.CW
					 : PlaneArc.RotationDirection.CCW );
				return new PlaneArc( s, e, TRCCenterPoint, PlArDir );
			}
			else
			{
				e = this.createPlanePoint( a.EndPointFPR.X, a.EndPointFPR.Y );
				return new PlaneSegment( s, e );
			}
		}

		/// <summary>
		/// Convert a Displacement to a TRC.PlaneElement
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private PlaneElement createPlaneElement( Displacement a,
		                                        Instructions.Instruction ii, PlanePoint pe )
		{
			if( a is HelicArc )
			{
				ContextualizedHelicMotionGInstruction chd = (ContextualizedHelicMotionGInstruction)(ii);
				PlanePoint endingPoint = new PlanePoint();
				PlanePoint TRCCenterPoint = new PlanePoint();
				if( chd.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G17 )
				{
					TRCCenterPoint = this.createPlanePoint( chd.CenterPointCST.X, chd.CenterPointCST.Y );
					endingPoint = this.createPlanePoint( a.EndPointFPR.X, a.EndPointFPR.Y );
				}
				else
				{
					//# G18: z,y,k,i||x
					//# G19: x,z,j,k||y
					if( chd.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G18 )
						throw new
							ISOException( ISOExceptionCode.ISO069, this.previousDisplacement.Location.BlockIndex + 1,
							             ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO069 ) );
					if( chd.AfterExecutionMS.Gs.PlaneSelectionG == GCodes.PlaneSelectionGs.G19 )
						throw	new ISOException( ISOExceptionCode.ISO069, this.previousDisplacement.Location.BlockIndex + 1,
						                         ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO069 ) );
					//#wrong plane
					throw	new ISOException( ISOExceptionCode.ISO070, this.previousDisplacement.Location.BlockIndex + 1,
					                         ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISOLINE ) + ( this.previousDisplacement.Location.BlockIndex + 1 ).ToString() + " : " + ISOExceptionMessagesManager.GetMainMessageOf( ISOExceptionCode.ISO070 ) );
				}
				PlaneArc.RotationDirection PlArDir = ( ((HelicArc)(a)).Direction == RotationDirection.CW ? PlaneArc.RotationDirection.CW : PlaneArc.RotationDirection.CCW );
				return new PlaneArc( pe, endingPoint, TRCCenterPoint, PlArDir );
			}
			else
			{
				PlanePoint epoint = this.createPlanePoint( a.EndPointFPR.X, a.EndPointFPR.Y );
				return new PlaneSegment( pe, epoint );
			}
		}

		/// <summary>
		/// TRCSettings computing
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ISOCNC.TRC.ToolRadiusCorrector.TRCSettings createTRCSettings( MachineStatus a )
		{
			// Despite the name, this is the radius: for a 10 diameter tool it gives 5.
			double diam = a.OutfitParametric.Tools[ a.Outfit.ToolNumber ].Diameter / 2;
			CorrectionType ct = a.Gs.ToolRadiusCompensationG == GCodes.ToolRadiusCompensationGs.G41
				? CorrectionType.Left
					: a.Gs.ToolRadiusCompensationG == GCodes.ToolRadiusCompensationGs.G42
					? CorrectionType.Right : CorrectionType.None;
			// G39 picks the profile reduction solution, which uses no inner arc.
			bool b_no_internal_arc = ( a.Gs.ProfileReductionG == GCodes.ProfileReductionGs.G39 ? true : false );
			SolutionKind ki = b_no_internal_arc ? SolutionKind.ProfileReductionG39
					: SolutionKind.Normal;
			return new ISOCNC.TRC.ToolRadiusCorrector.TRCSettings( diam, ct, ki, b_no_internal_arc );
		}

		/// <summary>
		/// Callback method supplyExhausted on change detection
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cSupplyAgainAvailable( object sender, SupplyAgainAvailableEventArgs e )
		{
			// New supply clears both the exhausted and end flags, so reading starts again, then
			// passes the event on.
			this.parentSupplyExhausted = false;
			this.eopr = false;
			this.supplyAgainAvailable( this, e );
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			if( wipLL.Count == 0 )
				return "Pipe has no Actions";
			string z="";
			if( wipLL.Count == 1 )
			{
				Actions.Action c = wipLL.First.Value;
				if( c is Actions.ProgramInitialization )
				{
					z = "Program Initialization Action";
				}
				else
				{
					z = " : " + c.Location.ToString();
				}
			}
			else
			{
				z = " has Actions from position : " + wipLL.First.Value.Location.ToString() + " to the actions in position : " + wipLL.Last.Value.Location.ToString();
			}
			return base.ToString() + z;
		}
	}
}
