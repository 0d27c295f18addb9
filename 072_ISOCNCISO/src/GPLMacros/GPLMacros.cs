using ISOCNC.ISO.Axes;
using ISOCNC.ISO.Actions;
using ISOCNC.ISO.Instructions;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.VectorAlgebra;

namespace ISOCNC.ISO.GPLMacros
{
    #region GPLMacro

    //Represents a GPL macro.
    public abstract partial class GPLMacro : CompilableTokensSequence, IToGPLSendable
    {
        #region Public members

        //First part of the macro, which is sensitive on instruction size.
        public readonly InstructionSizeToken StartPlug = new InstructionSizeToken();

        //Closing part of the macro.
        public readonly PlugToken EndPlug = new PlugToken();

        #region GPLMacroLocation

        //Indicates location within the ISO code where a macro is defined.
        public partial class GPLMacroLocation
        {
            #region Constructor

            //Constructs a GPLMacroLocation instance having ISOLineIndex equal to
            //given value and OverallPosition as UndefinedOverallPosition.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public GPLMacroLocation(Action.ActionLocation ActLocation)
            {
                aActLocation = ActLocation;
                // A new location has no position in the compiled program until OverallPosition is
                // set. It keeps uint.MaxValue as the "unassigned" marker.
                aOverallPosition = UndefinedOverallPosition;
            }

            #endregion

            #region Public Members

            //ISO code line number from which the macro is generated.
            public int ISOLineIndex
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Macros built without an action location report RawLine.UnspecifiedLineNumber
                    // instead of a block index.
                    if (aActLocation == null) return RawLine.UnspecifiedLineNumber;
                    else return aActLocation.BlockIndex;
                }
            }

            //Value that represents an undefined macro position in compiled ISO program.
            static public uint UndefinedOverallPosition = uint.MaxValue;

            //Gets and sets the overall position for this macro withiin the compiled ISO program.
            public uint OverallPosition
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get { return aOverallPosition; }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set { aOverallPosition = value; }
            }

            //Special GPLMacroLocation instance that plays NOGPLML-like behaviour.
            static public GPLMacroLocation NOGPLML = new GPLMacroLocation();

            //Returns the string representation of present GPLMacroLocation object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // The marker value is shown as "unassigned" rather than as the large number it
                // holds.
                string Position =
                    aOverallPosition == UndefinedOverallPosition ?
                    "unassigned" :
                    aOverallPosition.ToString();

                return (this.aActLocation == null ? "null" : this.aActLocation.ToString()) + ", " + Position;
            }

            #endregion

            #region Internal data fields

            Action.ActionLocation aActLocation;
            uint aOverallPosition;

            #endregion
        }

        #endregion

        //Gets the GPLMacroLocation instance that indicates location where a given macro should appear.
        public GPLMacroLocation ML
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get { return ml; }
        }

        //Gets and sets overall position of macro index within compiled ISO program.
        public int OverallPosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return aOverallPosition; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { 
                // The macro index is pushed to the related instruction on every assignment, so the
                // two never disagree. With no instruction attached, only this macro keeps the
                // value.
                aOverallPosition = value;
                // The instruction's index is updated only here, so assign the position through
                // this property rather than the field.
                if (aIL != null) aIL.AssignMacroIndex(value);
            }
        }

        //Unassigned index to be used with OverallPosition to indicate that macro index is not defined yet.
        public static int UnassignedIndex = -1;

        //Defines name for a GPL mcro.
        public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return name; } }

        //IToGPLSendable interface implementation for this class.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetToGPLSendableCompiledByteStream()
        {
            // The length is patched in only after compiling, because the size is not known until
            // every token has been emitted.
            unsafe
            {
                byte[] Result = GetCompiledByteStream();
                // Only the low 16 bits of the length are written, so a stream longer than 65535
                // bytes would carry a wrapped size. The length counts the whole stream, including
                // these two bytes.
                ushort w = (ushort)Result.Length;
                ushort m = 0;
                // Copies the ushort byte by byte in the machine's native order, which is
                // little-endian on Windows x86 and x64. For example, a 38-byte stream gets 0x26 at
                // index 0 and 0x00 at index 1.
                byte* c_str = (byte*)&w;
                // Overwrites the first two bytes of the compiled stream, which the start plug
                // opens, with the size. The receiver needs this prefix to know where the macro
                // ends.
                Result[(int)m++] = *c_str++;
                Result[(int)m++] = *c_str;

                return Result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Shows -1 while the index is still unassigned.
            string Addr = "address: " + aOverallPosition;
            string Inst;
            // Only the instruction's IL text is shown. A macro built without an instruction prints
            // "null" instead.
            if (aIL != null) Inst = "Instruction: [" + aIL.IL.ToString() + "]";
            else Inst = "Instruction: [null]";
            string Position = "position: [" + Addr + ", " + Inst + "]";

            return "{" + name + ", " + Position + "}";
        }

        #endregion

        #region Internal members

        //Constructor.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected GPLMacro(GPLMacroInfo Info, GPLMacroLocation ML, Instruction iL)
        {
            // The token list always starts with the start plug followed by the macro info. Derived
            // constructors only append, so this order is fixed for every macro.
            ctl = new CompilableTokensList(StartPlug, Info);
            this.ml = ML;
            name = Info.Name;
            aIL = iL;
            // A new macro starts with no index. OverallPosition stays at -1 until the program
            // layout assigns one.
            aOverallPosition = UnassignedIndex;
        }

        GPLMacroLocation ml;
        int aOverallPosition;
        string name;
        Instruction aIL;
        #endregion
    }

    #endregion

    #region FunctionHeader

    public sealed partial class FunctionHeader : GPLMacro
    {
    }

    #endregion

    #region LinearISOG

    public abstract class LinearISOG : GPLMacro
    {
        #region Public Members

        //Sets or retrieves the Index label associated to present function.
        public int LineNumberLabel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cLineNumberLabel.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cLineNumberLabel.Value = value; }
        }

        //Sets or retrieves X coordinate for present linear move.
        public double XCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cValuedISOAxesSequence.X; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cValuedISOAxesSequence.X = value; }
        }

        //Sets or retrieves Y coordinate for present linear move.
        public double YCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cValuedISOAxesSequence.Y; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cValuedISOAxesSequence.Y = value; }
        }

        //Sets or retrieves Z coordinate for present linear move.
        public double ZCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cValuedISOAxesSequence.Z; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cValuedISOAxesSequence.Z = value; }
        }

        //Sets or retrieves C coordinate for present linear move.
        public double CCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cValuedISOAxesSequence.C; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cValuedISOAxesSequence.C = value; }
        }

        //Sets or retrieves B coordinate for present linear move.
        public double BCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cValuedISOAxesSequence.B; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cValuedISOAxesSequence.B = value; }
        }

        #endregion

        #region Internal members

        protected CompilableInt32 cLineNumberLabel;
        protected CompilableValuedISOAxesSequence cValuedISOAxesSequence;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected LinearISOG(GPLMacroInfo GPM_Info, GPLMacroLocation ML, Instruction iL, CompilableInt32 labelIndex, CompilableValuedISOAxesSequence cvIAClp)
            : base(GPM_Info, ML, iL)
        {
            cLineNumberLabel=labelIndex;
            cValuedISOAxesSequence = cvIAClp;
            // Appended after the base tokens, giving start plug, info, line label, then axes.
            // Reordering these changes the compiled layout.
            ctl += new CompilableTokensList(cLineNumberLabel, cValuedISOAxesSequence);
        }

        #endregion
    }

    #endregion

    #region ISOG0

    //Stands for ISO G code 0, that which represents linear movent.
    //Responsible for the generation of G0 macros and related G0 trajectory instructions.
    public sealed partial class ISOG0 : LinearISOG
    {
        #region Public members

        //Indicates whether the SpeedReductionPercentage property has been asigned.
        public bool SpeedReductionPercentageAssigned { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return acdMaxFRAP != null; } }

        //Sets the speed reduction percentage associated to present G0 instruction.
        public double SpeedReductionPercentage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The value holder is created on the first assignment only. From then on
                // SpeedReductionPercentageAssigned reports true.
                if (acdMaxFRAP == null) acdMaxFRAP = new CompilableDouble();
                acdMaxFRAP.Value = value;
            }
        }

        //Internal. Unassignes __SpeedReductionPercentage__
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnassigneSpeedReductionPercentage() { acdMaxFRAP = null; }

        //Constructor without optional SpeedReductionPercentage.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ISOG0(GPLMacrosDictionary GPM_Info, GPLMacroLocation ML, Instruction iL,
            CompilableInt32 labelIndex, CompilableValuedISOAxesSequence cvIAClp)
            : this(GPM_Info, ML, iL, labelIndex, cvIAClp, null)
        {
        }

        #endregion

        #region Internal members

        CompilableDouble acdMaxFRAP;
        /// <summary>
        /// Bounds for the speed reduction, taken as a percentage from 0 to 100.
        /// </summary>
        static Range<double> aMaxFRAP = new Range<double>(0, 100);
        #endregion
    }

    #endregion

    #region ISOG1

    //Stands for ISO G code 1, that which represents programmable feedrate movent.
    //Responsible for the generation of G1 macros and related G1 trajectory instructions.
    public sealed partial class ISOG1 : LinearISOG
    {
        #region Public members

        //Sets or retrieves point movement passing feed rate.
        public double FeedRate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acdFeedRate.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acdFeedRate.Value = value; }
        }

        #endregion

        #region Internal members

        CompilableDouble acdFeedRate;

        #endregion
    }

    #endregion

    #region ISOG216

    //Responsible for generating ISO extended code G216 wich represents Rotary Axes Enabling.

    public sealed partial class ISOG216 : GPLMacro
    {
        #region Public members

        //Gets and sets present rotary axes eneable state.
        public RotaryAxesEnableState RotaryAxesES
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acREant.RotaryAxesES; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acREant.RotaryAxesES = value; }
        }

        #endregion

        #region Internal members

        CompilableRotaryAxesEnableState acREant;

        #endregion
    }

    #endregion

    #region ISOG217

    //Stands for ISO extended code G217, that which represents robot controller polymorphic activation.
    public sealed partial class ISOG217 : GPLMacro
    {
    }

    #endregion

    #region KINEMATICEXPR

    //Represents macro KINEMTICEXPR issued by the robot controller.
    public sealed partial class KINEMATICEXPR : GPLMacro
    {
    }

    #endregion

    #region ISOM6

    //Represents tool change ISO M6 macro sent to the MPGL-2 interpreter.
    public sealed partial class ISOM6 : GPLMacro
    {
        #region Public members

        //Gets and sets head number.
        public ushort HeadNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acOVSeqNative.HeadNumber; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acOVSeqNative.HeadNumber = value; }
        }

        //Gets and sets toolholder number.
        public ushort ToolHolderNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acOVSeqNative.ToolHolderNumber; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acOVSeqNative.ToolHolderNumber = value; }
        }

        //Gets and sets tool number.
        public ushort ToolNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acOVSeqNative.ToolNumber; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acOVSeqNative.ToolNumber = value; }
        }
        #endregion

        #region Internal members

        CompilableOutfitValuesSequence acOVSeqNative;

        #endregion
    }

    #endregion

    #region ISOSETPARAM

    //Represents macro SETPARAM issued by the robot controller.
    public sealed partial class ISOSETPARAM : GPLMacro
    {
    }

    #endregion

    #region SingleArgumentAxisToGPLSendableInstruction

    //Baseclass used to represent various single argument GPLSendable instructions.
    public abstract class SingleArgumentAxisToGPLSendableInstruction : GPLMacro
    {
        #region Internal members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected SingleArgumentAxisToGPLSendableInstruction(GPLMacroInfo Info, GPLMacroLocation ML, Instruction iL,
            CompilableISOAxis iaCanonical)
            : base(Info, ML, iL)
        {
            // The single axis argument is always followed by the end plug, which closes the macro.
            ctl += new CompilableTokensList(iaCanonical, EndPlug);
        }

        #endregion
    }

    #endregion

    #region ISOM2

    //Represents Program end ISO M2 macro implementation and genaration.
    public sealed partial class ISOM2 : SingleArgumentAxisToGPLSendableInstruction
    {
    }

    #endregion

    #region ISOG9, ISOG93, ISOG94

    #region ISOG9

    //Stands for ISO G9, that which represents reduction of feedrate in a point of movement.
    //Responsible for generating M instruction issued by G9 xI for the ISO code to control the robot.
    public sealed partial class ISOG9 : SingleArgumentAxisToGPLSendableInstruction
    {
    }

    #endregion

    #region ISOG93

    //Stands for ISO G93.
    public sealed partial class ISOG93 : SingleArgumentAxisToGPLSendableInstruction
    {
    }

    #endregion

    #region ISOG94

    //Stands for ISO G94.
    public sealed partial class ISOG94 : SingleArgumentAxisToGPLSendableInstruction
    {
    }

    #endregion

    #endregion

    #region MOVABS

    //Stands for MOVement ABSolute;
    //Responsible for generating MOVABS macros for the MPGL program within the robot
    //programs interpreter.
    public sealed partial class MOVABS : GPLMacro
    {
        #region Internal members

        CompilableValuedLinearISOAxesSequence cvLISOAS;

        #endregion
    }

    #endregion

    #region LINEARABS

    //Stands for stands for Linear Interpolated MOVement ABSolute.
    //Responsible for generating LINEARABS macros for the MPGL program within the robot
    //programs interpreter.
    public sealed partial class LINEARABS : GPLMacro
    {
        public int LineNumberLabel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acdLineIndex.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acdLineIndex.Value = value; }
        }

        public double XCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cviVIASequence.X; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cviVIASequence.X = value; }
        }

        public double YCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cviVIASequence.Y; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cviVIASequence.Y = value; }
        }

        public double ZCoordinate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cviVIASequence.Z; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cviVIASequence.Z = value; }
        }

        #region Internal members

        CompilableInt32 acdLineIndex;
        CompilableValuedLinearISOAxesSequence cviVIASequence;

        #endregion
    }

    #endregion

    #region HELICABS

    //Stands for Helical interpolated MOVement ABSolute;
    //Responsible for generating HELICABS macros for the MPGL program within the robot
    //programs interpreter.
    public sealed partial class HELICABS : GPLMacro
    {
        #region Public members

        //Sets or retrieves the LineNumberLabel used to produce trajectory movements.

        public int LineNumberLabel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acdLineIndex.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acdLineIndex.Value = value; }
        }

        //Helix raduis.
        public double Radius
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acdRadius.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acdRadius.Value = value; }
        }

        //Rotation angle in sexagecimal degrees.
        public double Angle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acdAngle.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acdAngle.Value = value; }
        }

        #endregion

        #region Internal members

        CompilableInt32 acdLineIndex;
        CompilableHelicValuedAxesSequence chviAClp;
        CompilableRotationDirection ccdRD;
        CompilableDouble acdRadius;
        CompilableDouble acdAngle;

        #endregion
    }

    #endregion

    #region SETRIFLOC

    public sealed partial class SETRIFLOC : GPLMacro
    {
        #region Public Members

        #region U1

        public Triple U1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acPrefix.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acPrefix.Value = value; }
        }

        #endregion

        #region U2

        public Triple U2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acU2.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acU2.Value = value; }
        }

        #endregion

        #region U3

        public Triple U3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acU3.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acU3.Value = value; }
        }

        #endregion

        #endregion

        #region Internal Members

        #region Native data

        CompilableDoubleTriple acPrefix;
        CompilableDoubleTriple acU2;
        CompilableDoubleTriple acU3;

        #endregion

        #endregion
    }

    #endregion

    #region SETRIFLOCORIGIN

    public sealed partial class SETRIFLOCORIGIN : GPLMacro
    {
        #region Public Members

        #region U1

        public Triple U1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acU1.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acU1.Value = value; }
        }

        #endregion

        #region U2

        public Triple U2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acU2.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acU2.Value = value; }
        }

        #endregion

        #region U3

        public Triple U3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acU3.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acU3.Value = value; }
        }

        #endregion

        #region Origin

        public Triple Origin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acOrigin.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acOrigin.Value = value; }
        }

        #endregion

        #endregion

        #region Internal Members

        CompilableDoubleTriple acU1;
        CompilableDoubleTriple acU2;
        CompilableDoubleTriple acU3;
        CompilableDoubleTriple acOrigin;

        #endregion
    }

    #endregion

    #region RESRIFLOC

    public sealed partial class RESRIFLOC : GPLMacro
    {
    }

    #endregion

    #region SETVAL

    //SETVAL macro.
    public sealed partial class SETVAL : GPLMacro
    {
        #region Internal members

        //First operand.
        ICompilable o1;

        //Second operand.
        ICompilable o2;

        #endregion
    }

    #endregion

    #region FCALL

    public sealed partial class FCALL : GPLMacro
    {

        #region FunctionArguments class

        class FunctionArguments : CompilableTokensSequence
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal FunctionArguments(params ICompilable[] arguments)
            {
                // Arguments are appended in the order given. An empty call adds no tokens.
                foreach (ICompilable i in arguments)
                    ctl += i;
            }
        }

        #endregion

        #region Internal members

        CompilableFunction fonc;
        FunctionArguments FAG;
        #endregion
    }

    #endregion

    #region DELAY

    //Encapsulates MPGL DELAY macro.
    public sealed partial class DELAY : GPLMacro
    {
        #region Public members

        //Sets or retrieve delay time in seconds.
        public double DelaySeconds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return acdDelay.Value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { acdDelay.Value = value; }
        }

        #endregion

        #region Internal members

        CompilableDouble acdDelay;

        #endregion
    }

    #endregion

    #region WAITSTILL

    public sealed partial class WAITSTILL : GPLMacro
    {
        #region Public Members

        #region IsStopCompilationMacro

        public bool IsStopCompilationMacro
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.acisCM; }
        }

        #endregion

        #endregion

        #region Internal Members

        #region Native data

        bool acisCM;


        #endregion

        #endregion
    }

    #endregion

    #region SETVEL

    public sealed partial class SETVEL : GPLMacro
    {
        #region Public members

        //Indicates whether the Speed property has been asigned.
        public bool SpeedAssigned { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return acdSpeed != null; } }

        //Sets the speed associated to present SETVEL instruction.
        public double Speed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Created on the first assignment only. SpeedAssigned is true from then on, until
                // UnassigneSpeed clears it.
                if (acdSpeed == null) acdSpeed = new CompilableDouble();
                acdSpeed.Value = value;
            }
        }
        #endregion

        #region Internal members

        //Internal. Unassignes __Speed__
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnassigneSpeed() { acdSpeed = null; }

        CompilableISOAxis aiaCanonical;
        CompilableDouble acdSpeed;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SETVEL(GPLMacrosDictionary GPM_Info, GPLMacroLocation ML, Instruction iL,
            CompilableISOAxis iaCanonical)
            : this(GPM_Info, ML, iL, iaCanonical, null)
        {
            // This body runs after the chained constructor, so the axis, speed and end plug come
            // after the base tokens. The order is start plug, info, axis, speed, end plug.
            ctl += new CompilableTokensList(aiaCanonical, acdSpeed, EndPlug);
        }

        #endregion

    }

    #endregion
}
