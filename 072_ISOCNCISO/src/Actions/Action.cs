using System;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.Instructions;
using RalneVo.CadGeos.v2;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Axes;


namespace ISOCNC.ISO.Actions
{
    /// <summary>ISO Action</summary>
    public abstract partial class Action
    {
        /// <summary>This class contains Location of this Action,
        /// related instruction, memory references common to all Action</summary> 
        public class ActionBasicInfo
        {
            #region Protected data
            /// <summary>Action location</summary>
            protected ActionLocation aL;
            /// <summary>Interpolation kind (or modality)</summary>
            protected InterpolationKind currentIK;
            /// <summary>Give accesses to variables like DPF, etc</summary>
            protected GPLISOVariablesAndFuctions isoVarsAndFuns;
            /// <summary>Source instruction to which the action belongs to</summary>
            protected Instruction sourceInstruction;
            /// <summary>Kinematics of the action</summary>
            protected KinematicType kineType;
            /// <summary>Current axes record (may contains only the axes allowed on current outfit)</summary> 
            protected ISOAxesRecord currentRealAxesRecord;
            /// <summary>Current virtual axes record (may contains only the axes allowed on current outfit)</summary>
            protected ISOAxesRecord currentVirtualAxesRecord;
            /// <summary>Explicit kinematics linked to the current used outfit</summary>
            protected ExplicitKinematics currentExplicitKinematic;
            #endregion
            #region Public accesors
            /// <summary>Action location</summary> 
            public ActionLocation AL
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return aL; }
            }
            /// <summary>Interpolation kind (or modality) when this action was procesed by interpreter</summary>
            public InterpolationKind CurrentIK
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return currentIK; }
            }
            /// <summary>Give accesses to variables like DPF, etc</summary>
            public GPLISOVariablesAndFuctions IVF
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return isoVarsAndFuns; }
            }
            /// <summary>Source instruction to which the action belongs to</summary>
            public Instruction SourceInstruction
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return sourceInstruction; }
            }
            /// <summary>Kinematics of the action</summary>
            public KinematicType KinematicType
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return kineType; }
            }
            /// <summary>Current axes record (may contains only the axes allowed on current outfit)</summary> 
            public ISOAxesRecord CurrentRealAxesRecord
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return currentRealAxesRecord; }
            }
            /// <summary>Current virtual axes record (may contains only the axes allowed on current outfit)</summary>
            public ISOAxesRecord CurrentVirtualAxesRecord
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return currentVirtualAxesRecord; }
            }
            /// <summary>Explicit kinematics linked to the current used outfit</summary>
            public ExplicitKinematics CurrentExplicitKinematic
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return currentExplicitKinematic; }
            }
            #endregion
            #region Constructor

            /// <summary>Default constructor of ActionBasicInfo class</summary>
            /// <param name="actionLoc">Action location</param>
            /// <param name="sIK">Interpolation kind of the displacement at the moment of the processing</param>
            /// <param name="isoVF">GPLISOVariablesAndFuctions object</param>
            /// <param name="sInst">Source instruction</param>
            /// <param name="currentOutfit">Current outfit</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ActionBasicInfo(ActionLocation actionLoc, InterpolationKind sIK, GPLISOVariablesAndFuctions isoVF, Instruction sInst, OutfitSelectorValue currentOutfit)
            {
                aL = actionLoc;
                currentIK = sIK;
                isoVarsAndFuns = isoVF;
                sourceInstruction = sInst;
                // The head number of the current outfit selects the entry in all three per-head
                // tables. Real axes, virtual axes and explicit kinematics therefore always
                // describe the same head.
                currentRealAxesRecord = isoVF.CISOAxes[currentOutfit.HeadNumber];
                currentVirtualAxesRecord = isoVF.CISOVirtualAxes[currentOutfit.HeadNumber];
                currentExplicitKinematic = isoVF.ExplicitKinematics[currentOutfit.HeadNumber];
                // An outfit with no explicit kinematics entry counts as implicit, the same as one
                // whose entry says it is not explicit.
                kineType = (currentExplicitKinematic == null || !currentExplicitKinematic.IsExplicitKinematic)?KinematicType.Implicit:KinematicType.Explicit;
            }
            #endregion
        } // class ActionBasicInfo

        /// <summary>Represents the location of a Action and the location into</summary>
        public partial class ActionLocation
        {
            #region Data
            /// <summary>Represents the location of a Action "nowhere"</summary>
            public static ActionLocation NOAL = new ActionLocation();

            /// <summary>The InstructionLocationObject</summary>
            private Instruction.InstructionLocation iL;

            /// <summary>In case that an instruction append multiple actions in order to
            /// discriminete the location of those actions inside the same index in the instruction location
            /// a subindex must be used. Should be initialized to 0 by the constructor.</summary>
            private UInt16 subIndex;
            #endregion

            #region Public accesors

            /// <summary>The InstructionLocationObject</summary> 
            public Instruction.InstructionLocation IL
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return iL; }
            }

            /// <summary>Index of the block of instruction where this action is located.(in IL)</summary>
            public Int32 BlockIndex
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return iL.BlockIndex; }
            }

            /// <summary>Source instruction index in multiple instructions (in IL)</summary>
            public ushort InBlockIndex
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return iL.InBlockIndex; }
            }

            /// <summary>Number of instruction in the block of instruction (of source instruction) 
            /// (first instruction has index 0) (in IL)</summary>
            public UInt16 InstrInBlock
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return iL.InstrInBlock; }
            }

            /// <summary>In case that an instruction append multiple actions in order to
            /// discriminete the location of those actions inside the same index in the instruction location
            /// a subindex must be used</summary>
            public UInt16 SubIndex
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set { subIndex = value; }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return subIndex; }
            } 
            #endregion

           
            #region Constructor
            /// <summary>Constructor of ActionLocation</summary>
            /// <param name="instrLoc">Instruction location</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ActionLocation(Instruction.InstructionLocation instrLoc)
            {
                iL = instrLoc;
                // Actions added by the same instruction start at subindex 0. Later ones are given
                // higher values through SubIndex to tell them apart.
                subIndex = 0;
            } 
            #endregion

            
            #region Utility
            /// <summary>Method that converts this class into printable string</summary>
            /// <returns>printable string</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // The location text ends with the subindex, for example "SI = 2" for the third
                // action appended at the same instruction location.
                String sIndex = "SI = " + subIndex;
                return iL.ToString() + ", " + sIndex;
            }
            #endregion
        } // class ActionLocation

        #region Protected data
        /// <summary>Common data of actions</summary>
        protected ActionBasicInfo abi; 
        #endregion

        #region Protected methods/accesors
        /// <summary>Gets the GPLMacroLocation</summary>
        protected ISOCNC.ISO.GPLMacros.GPLMacro.GPLMacroLocation McrLoc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                ActionLocation al = null;
                
                // Actions built without basic information, such as StartingPositioning, produce a
                // macro location from a null action location.
                if (abi != null)
                {
                    al = abi.AL;
                }

                return new GPLMacro.GPLMacroLocation(al);
            }
        }

        /// <summary>Convert the locations of ISO Lines</summary>
        protected CompilableInt32 CISOLineIndex
        {
            // This reads abi directly, so it requires an action built with basic information.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new CompilableInt32(abi.AL.BlockIndex); }
        }

        /// <summary>This class gets the neeeded macros (useful from derived objects)</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <param name="isom2">The ISOM2 (function of the moment)</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal void GetNeededMacros(GPLMacrosDictionary gplsToImport, out ISOM2 isom2)
        {
            // The M2 macro is tied to the identifier axis of the current head's real axes.
            isom2 = new ISOM2(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.CIdentifierAxis);
        }

        /// <summary>This class gets the neeeded macros (useful from derived objects)</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <param name="waitStill">Waitstill macro</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void GetNeededMacros(GPLMacrosDictionary gplsToImport, out WAITSTILL waitStill)
        {
            // An ordinary wait is requested here, never the hot variant.
            GetNeededMacros(gplsToImport, out waitStill, false);
        }

        /// <summary>This class gets the neeeded macros (useful from derived objects)</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <param name="waitStill">Waitstill macro (function of the moment)</param>
        /// <param name="hotWaitstill">True if an hotWaitstill should be created</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void GetNeededMacros(GPLMacrosDictionary gplsToImport, out WAITSTILL waitStill, bool hotWaitstill)
        {
            // The wait covers every real axis of the current head.
            waitStill = new WAITSTILL(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.All.CISOAxesSequence, hotWaitstill);
        }
        #endregion

        #region Constructor
        /// <summary>Default constructor of Action</summary>
        /// <param name="basicInfo">
        /// Location of this instance into instructions and references to basics variables
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Action(ActionBasicInfo basicInfo)
        {
            // The basic information may be null, as it is for StartingPositioning. Members that
            // read abi without a check then fail, while McrLoc and ToString guard against it.
            abi = basicInfo;
        }
        #endregion
        /// <summary>Gets array of Macros that corresponds with this object</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <returns>Array of GPLMacros</returns>
        public abstract GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gplsToImport);

        #region Public accesors
        /// <summary>Gets location into instructions</summary>
        public ActionLocation Location
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return abi.AL; }
        }

        /// <summary>Gets location of the object in Intruction structure </summary>
        public Instruction Instr
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return abi.SourceInstruction; }
        }

        #endregion
        #region Utility

        /// <summary>Overrided ToString method</summary>
        /// <returns>String with the content of the object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            string sLoc = "Loc:";

            // Without basic information the text reports no location rather than failing.
            if (abi != null)
            {
                sLoc = sLoc + abi.AL.ToString() + ".";
            }
            else
            {
                sLoc = sLoc + " No location";
            }

            string sInst;

            // Both the basic information and its source instruction are checked, because either
            // may be missing.
            if ((abi != null)&&
                (abi.SourceInstruction != null))
            {
                sInst = "Inst" + abi.SourceInstruction.IL.ToString() + ".";
            }
            else
            {
                sInst = "No instruction.";
            }

            // The runtime type name shows which concrete action produced the text.
            string sAction = "ISOAction:" + this.GetType().Name;

            return sLoc + ", " + sInst + ", " + sAction;
        } 
        #endregion
    } // Abstract class Action

    /// <summary>Identificates both kinematic action as well as kinematic independend</summary>
    public enum KinematicType{Implicit, Explicit, Independent}

    /// <summary>Abstract class that represents kinematic depending Action</summary>
    /// <remarks>This class contains referente to the sequence of inverse kinematic evaluated
    /// for each action located or should be located for each action</remarks>  
    public abstract class KinematicsNeededAction : Action
    {
        // Functions of Kinematic Needed action
        #region Protected data
        /// <summary>Abstract kinematic evaluator</summary>
        protected Kinematics kinematics; 
        #endregion
        #region Public accesors
        /// <summary>Abstract kinematic evaluator</summary>
        public Kinematics Kine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return kinematics; }
        }
        #endregion
        #region Constructor
        /// <summary>Constructor of KinematicsNeedAction</summary>
        /// <param name="basicInfo">Basic information of the action</param>
        /// <param name="kine">Kinematics expressions</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected KinematicsNeededAction(ActionBasicInfo basicInfo, Kinematics kine)
            : base(basicInfo)
        {
            // The kinematics may be null, as StartingPositioning passes it. Only the explicit
            // macro path reads it.
            kinematics = kine;
        }
        
        #endregion
    } // Abstract class KinematicsNeededAction

    /// <summary> Class that represents  a displacement, that is a movement starting in a position without acci
    /// leration and ending without acceleration and no feedrate </summary>
    public abstract class Displacement : KinematicsNeededAction
    {
        /// <summary>This class contains the previous displacement, and conforms a doublink list</summary>
        protected Displacement previousDisplacement;
        /// <summary>This obtains the next Interpolation kind change ation, after this displacement parsing</summary>
        protected InterpolationKindChange unprocessedInterpolationKindChange;
        /// <summary>The mobile or outfit values, </summary>
        protected OutfitSelectorValue outfitValues;
        /// <summary>If a outfit changed was produced during and after the processing of this Displacement, 
        /// its value is true</summary>
        protected bool outfitChanged;
 
        /// <summary>Previous modality. It is considered a old and ceased member</summary>
        protected InterpolationKind previousIK;
        /// <summary>This class contains the information of the End position of this displacement (euclidean,FPR coordinates)</summary> 
        protected ToolPointData endTPD; 

        /// <summary>This class contains the information on which axes may be applied at the moment of the 
        /// parsing/processing and the orientation vector, in ISOAxesSequence format </summary>
        protected CompilableValuedISOAxesSequence cValuedISOAxesSequence;

        /// <summary> Previous displacement</summary>
        public Displacement PreviousDisplacement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { previousDisplacement = value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return previousDisplacement; }
        }
        /// <summary> End position in euclidean FPR coordinates</summary>
        public PointRepresentation EndPointFPR
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return endTPD.PointFPR; }
        }

        /// <summary>Tool orientation at the end position</summary>
        public ToolOrientationData EndOrientation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return endTPD.Orientation; }
        }
        /// <summary>This obtains the next Interpolation kind change ation, after this displacement parsing</summary>
        public InterpolationKindChange UnprocessedInterpolationKindChangeAtion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { unprocessedInterpolationKindChange = value; }
        }

        /// <summary>If a outfit changed was produced during and after the processing of this Displacement, 
        /// its value is true</summary>
        public bool OutfitChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { outfitChanged = value; }
        }


        /// <summary>Interpolation Kind when the instance was processed by the parser</summary>
        public InterpolationKind ActualIK
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return abi.CurrentIK; } 
        }

        /// <summary>Default constructor of Displacement</summary>
        /// <param name="basicInfo">Basic information of the action</param>
        /// <param name="kinefFun">Kinematics expressions</param>
        /// <param name="currentOutfit">Current outfit values</param>
        /// <param name="previousDisp">Reference to the previous Displacement</param>
        /// <param name="endTPD">End point and tool orientation at the end of the displacement</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected Displacement(ActionBasicInfo basicInfo,
                             Kinematics kinefFun,
                             OutfitSelectorValue currentOutfit, 
                             Displacement previousDisp,
                             ToolPointData endTPD)
            : base(basicInfo, kinefFun)
        {
            // The previous displacement may be null for the first move. Together with
            // PreviousDisplacement, this link forms the chain that ClearPreviousDisplacements
            // trims.
            previousDisplacement = previousDisp;
            this.endTPD = endTPD;

            // By default
            unprocessedInterpolationKindChange = null;
            outfitChanged = false;

            // StartingPositioning passes a null basicInfo. In that case no axes sequence is built
            // and the field stays null.
            if (basicInfo != null)
            {
                if (basicInfo.KinematicType == KinematicType.Implicit)
                {
                    // Implicit kinematics values the real axes. Explicit kinematics values the
                    // virtual axes instead.
                    cValuedISOAxesSequence = new CompilableValuedISOAxesSequence(abi.CurrentRealAxesRecord);
                }
                else
                {
                    cValuedISOAxesSequence = new CompilableValuedISOAxesSequence(abi.CurrentVirtualAxesRecord);
                }
                // The C and B values are set only after the record has been chosen, so they go
                // into whichever sequence was built.
                cValuedISOAxesSequence.C = endTPD.Orientation.C;
                cValuedISOAxesSequence.B = endTPD.Orientation.B;
            }

            // Outfit data and valuied list
           outfitValues = currentOutfit;
        } // end Displacement constructor

        /// <summary>This class gets the neeeded macros (useful from derived objects)</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <param name="waitStill">WaitStill macro</param>
        /// <param name="isog216">ISOG216 macro</param>
        /// <param name="isom6">ISOM6 macro</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void GetNeededMacros(GPLMacrosDictionary gplsToImport, out WAITSTILL waitStill,
            out ISOG216 isog216, out ISOM6 isom6)
        {
			// The wait macro is produced first, then the rotary axes enable, then the outfit
			// selection. Callers receive all three together.
			GetNeededMacros(gplsToImport, out waitStill);

            RotaryAxesEnableState axesToEnable = RotaryAxesEnableState.N; // No enable
            // POINT interpolation enables only the original B/C rotary set. Every other
            // interpolation kind enables all axes, so the N default is always replaced.
            if (abi.CurrentIK == InterpolationKind.POINT)
            {
                axesToEnable = RotaryAxesEnableState.BCORIGINALSET;
            }
	        else  
            {
                axesToEnable = RotaryAxesEnableState.ALLAXES; 
            }

            CompilableRotaryAxesEnableState crase = new CompilableRotaryAxesEnableState(axesToEnable);
                
            

            // The enable macro names every real axis of the current head, together with the state
            // chosen above.
            isog216 = new ISOG216(gplsToImport, McrLoc, abi.SourceInstruction, abi.IVF.nt, crase, abi.CurrentRealAxesRecord.All.CISOAxesSequence);

            // The outfit values are those captured when the displacement was constructed, not the
            // current ones.
            CompilableOutfitValuesSequence cov = new CompilableOutfitValuesSequence(this.outfitValues);
            
            isom6 = new ISOM6(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.CIdentifierAxis, cov);
        } // end GetNeededMacros

        /// <summary>This class gets the neeeded macros (useful from derived objects)</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <param name="waitStill">WaitStill macro</param>
        /// <param name="isog217">ISOG217 macro</param>
        /// <param name="kine_expr">KINEMATICEXPR macros of the real and virtual axes</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
         protected void GetNeededMacros(GPLMacrosDictionary gplsToImport, out WAITSTILL waitStill,
                out ISOG217 isog217, out KINEMATICEXPR[] kine_expr)
        {
            GetNeededMacros(gplsToImport, out waitStill);

           

            // ISOG217
            isog217 = new ISOG217(gplsToImport, McrLoc, abi.SourceInstruction, this.abi.CurrentRealAxesRecord.All.CISOAxesSequence, this.abi.CurrentVirtualAxesRecord.All.CISOAxesSequence);

            // KINEMATICEXPR
            kine_expr = new KINEMATICEXPR[10];
            // This requires kinematics with an explicit part, which is what the explicit kinematic
            // type provides.
            kine_expr[0] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.X, kinematics.ExplicitKine.X);
            kine_expr[1] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.Y, kinematics.ExplicitKine.Y);
            kine_expr[2] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.Z, kinematics.ExplicitKine.Z);
            kine_expr[3] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.C, kinematics.ExplicitKine.C);
            kine_expr[4] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentRealAxesRecord.B, kinematics.ExplicitKine.B);
            kine_expr[5] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentVirtualAxesRecord.X, kinematics.ExplicitKine.VX);
            kine_expr[6] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentVirtualAxesRecord.Y, kinematics.ExplicitKine.VY);
            kine_expr[7] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentVirtualAxesRecord.Z, kinematics.ExplicitKine.VZ);
            kine_expr[8] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentVirtualAxesRecord.C, kinematics.ExplicitKine.VC);
            kine_expr[9] = new KINEMATICEXPR(gplsToImport, McrLoc, abi.SourceInstruction, abi.CurrentVirtualAxesRecord.B, kinematics.ExplicitKine.VB);

            
        } // end GetNeededMacros

        #region Utility

        /// <summary>This accesor of the previous displacement has a set/put that removes memory from 
        /// all action which does not be traceable </summary>
        /// <param name="before">Reference to the action which should be deleted past instances</param>
        /// <param name="blockIndex">Action block index which should be kept and removed all past resources
        /// </param>
        /// <returns>The same displacement with the cleared up path!!!</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Displacement ClearPreviousDisplacements(Displacement before, UInt32 blockIndex)
        {
            try
            {
                // The walk steps back link by link until it reaches a displacement at or before
                // the block index. Blocks without a displacement add no link. The comparison
                // widens the Int32 index and the UInt32 limit
                // to a common type, so a negative block index never counts as greater.
                if (before.Location.BlockIndex > blockIndex)
                {
                    // This is the case where this action is located after the RTP/Check pause
                    // and can not look for behind
                    Displacement iterator = before;

                    // We go up to the index requested
                    while ((iterator.PreviousDisplacement != null) && (iterator.Location.BlockIndex > blockIndex))
                    {
                        // The walk stops at the oldest displacement if the chain ends before the
                        // requested block.
                        iterator = iterator.PreviousDisplacement;
                    }

                    // At this moment iterator pint to the first action to deleted
                    if (iterator.PreviousDisplacement != null)
                    {
                        Displacement next = iterator.PreviousDisplacement;
                        if (next.PreviousDisplacement != null)
                        {
                            // This cuts the link two places behind the kept node, so the kept
                            // node, its predecessor and that predecessor's predecessor stay
                            // chained.
                            next.PreviousDisplacement.PreviousDisplacement = null;
                        }
                        else
                        {
                            // If the predecessor is already the oldest node, this assignment
                            // leaves the chain as it was.
                            next.PreviousDisplacement = null;
                        }
                    }
                    else
                    {
                        iterator.PreviousDisplacement = null;
                    }
                }
                else
                {
                    // This is the case were this action is located BEFORE RTP/Check pause
                    // And need to traverse the full history of actions
                    if (before.PreviousDisplacement != null)
                    {
                        Displacement next = before.PreviousDisplacement;
                        if (next.PreviousDisplacement != null)
                        {
                            // This clears only the link behind the second predecessor, so the
                            // chain from before back two steps is left in place.
                            next.PreviousDisplacement.PreviousDisplacement = null; // Not breaking the link
                        }
                        else
                        {
                            next.PreviousDisplacement = null;
                        }
                    }
                    else
                    {
                        before.PreviousDisplacement = null;
                    }


                }



                // The same instance is returned so callers can chain the call. Only the
                // PreviousDisplacement links further back have changed.
                return before;
            }
            catch
            {
                // Any failure while trimming leaves the method returning before. The chain may
                // then be partly trimmed, since links cleared before the exception stay cleared.
                return before;
            }

        }


        /// <summary>Hot displacement TRC eventually update the end position of the ST</summary>
        /// <param name="ep">New end point position</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateEndPointAfterTRC(PointRepresentation ep)
        {
            // A new ToolPointData replaces the old one. The orientation is kept and only the point
            // changes, so anything still holding the previous instance sees the old end point.
            endTPD = new ToolPointData(ep, endTPD.Orientation);
        }
        #endregion
        
        #region Utility
        /// <summary>Overrided ToString method</summary>
        /// <returns>String with the content of the object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Without a previous displacement only this fixed text is returned, with no location
            // or end point.
            if (previousDisplacement != null)
            {
                // This reads the end point of the previous displacement directly, since both are
                // Displacement instances.
                return base.ToString() + " Prev point[" +
                    previousDisplacement.endTPD.PointFPR + "] End point[" +
                    endTPD.PointFPR + "]";
            }
            else
            {
                return "No previous displacement";
            }
        }


        #endregion

        /// <summary>Class represent the point location in the guterdic of tool tip points and the tool orientation</summary>
        public sealed class ToolPointData
        {
            #region Data
            /// <summary>Point location in euclidean coordinates</summary>
            private PointRepresentation pr;

            /// <summary>Tool orientation</summary>
            private ToolOrientationData toDat;
            #endregion
            #region Public accesors
            /// <summary>Point location in euclidean coordinates</summary>
            public PointRepresentation PointFPR
            {
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return pr; }
            }

            /// <summary>Tool orientation</summary>
            public ToolOrientationData Orientation
            {
                    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return toDat; }
            }
            #endregion
            #region Constructors
            /// <summary>Constructor of ToolPointData</summary>
            /// <param name="pr">Point location in euclidean coordinates</param>
            /// <param name="toDat">Tool orientation</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ToolPointData(PointRepresentation pr, ToolOrientationData toDat)
            {
                // Both values are kept as given, with no check for null.
                this.pr = pr;
                this.toDat = toDat;
            } 
            #endregion

            #region Utility
            /// <summary>Inherited ToString method</summary>
            /// <returns>Printable string</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // This fails if either the point or the orientation is null.
                return "PointRepresentation:" + pr.ToString() + ", orientation:" + toDat.ToString() + ".";
            }
            #endregion
        }
    } // abstract Class Displacement

    #region Starting potitioning
    /// <summary>Fictitious action that represents the starting point of teh 
    /// machine after the RTP in ISOCNC</summary>
    public sealed class StartingPositioning : Displacement
    {
        #region Constructor
        /// <summary>Default constructor of StartingPositioning</summary>
        /// <param name="endTPD">Ending point and orientation of the starting single move</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StartingPositioning(ToolPointData endTPD)
            : base(null, null, null, null, endTPD)
        {
        }
        #endregion
        #region Public accesors/Override
        /// <summary>Gets array of Macros that corresponds with this object</summary>
        /// <param name="gplsToImport">GPL macros dictionary</param>
        /// <returns>Array of GPLMacros</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary gplsToImport)
        {           
            // This returns null rather than an empty array, so callers collecting macros must
            // handle a null result.
            return null;
        }
        #endregion
        #region Utility

        /// <summary>Overrided ToString method</summary>
        /// <returns>String with the content of the object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // This does not call the base ToString, because a starting positioning has no basic
            // information and so no location or instruction.
            return "Starting point: " + endTPD.ToString() + ".";
        } 
        #endregion
    } // class StartingPositioning
    #endregion
} // Namespace
