using System;
using System.Runtime.CompilerServices;

using RalneVo;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.CadGeos.v2;

using ISOCNC.ConfigXML;
using ISOCNC.Param;
using ISOCNC.ISO.Axes;
using RalneVo.ClassLibraries;

namespace ISOCNC.ISO
{
	#region Definition of class "ExplicitKinematics".
	/// <summary>
	//
	/// Definition of the class ExplicitKinematics implementing an explicit kinematic model with
	/// parameters.
	//
	/// </summary>
	public sealed class ExplicitKinematics
	{
		#region Private Fields.

		private ISOAxesRecord InternalAxes;
		private ISOAxesRecord ExternalAxes;
		private ISOCNCConfigFile.AlbyConfigurationData.ExplicitKinematicsDefinitions CurrentKinematicsDefinitions;

		private OutfitValues CurrentOutFit;

		// Axis kinematic relations:

		private AxisKinematicRelation RelX;
		private AxisKinematicRelation RelY;
		private AxisKinematicRelation RelZ;
		private AxisKinematicRelation RelC;
		private AxisKinematicRelation RelB;
		private AxisKinematicRelation RelVX;
		private AxisKinematicRelation RelVY;
		private AxisKinematicRelation RelVZ;
		private AxisKinematicRelation RelVC;
		private AxisKinematicRelation RelVB;

		#endregion Private Fields.

		#region Public Properties.

		/// <summary>
		//
		/// Indicates if the ExplicitKinematics is an explicit kinematic.
		//
		/// </summary>
		public bool IsExplicitKinematic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The model counts as explicit only when all ten relations exist. A single missing
				// expression in the definitions makes the whole model non-explicit.
				if ((RelX != null) &&
					(RelY != null) &&
					(RelZ != null) &&
					(RelC != null) &&
					(RelB != null) &&
					(RelVX != null) &&
					(RelVY != null) &&
					(RelVZ != null) &&
					(RelVC != null) &&
					(RelVB != null))
					return true;
				else
					return false;
			}
		}

		public OutfitValues CurrentOutfit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return CurrentOutFit; }
		}

		public AxisKinematicRelation X
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelX; }
		}

		public AxisKinematicRelation Y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelY; }
		}

		public AxisKinematicRelation Z
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelZ; }
		}

		public AxisKinematicRelation C
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelC; }
		}

		public AxisKinematicRelation B
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelB; }
		}

		public AxisKinematicRelation VX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelVX; }
		}

		public AxisKinematicRelation VY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelVY; }
		}

		public AxisKinematicRelation VZ
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelVZ; }
		}

		public AxisKinematicRelation VC
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelVC; }
		}

		public AxisKinematicRelation VB
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return RelVB; }
		}

		#endregion Public Properties.

		#region Public Constructors.

		/// <summary>
		//
		/// ExplicitKinematics based on kinematic definitions.
		//
		/// Parameters:
		/// - InternalAxesRecord: InternalAxesRecord contains the state of the internal axes during the explicit kinematic
		///   node.
		/// - ExternalAxesRecord: ExternalAxesRecord contains the state of the external axes during the explicit kinematic
		///   node.
		/// - Definitions: the explicit kinematic definitions used to create the relations of the kinematic. Can be null,
		///   in that case the ExplicitKinematic is not explicit.
		//
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExplicitKinematics(ISOAxesRecord InternalAxesRecord,
			ISOAxesRecord ExternalAxesRecord,
			ISOCNCConfigFile.AlbyConfigurationData.ExplicitKinematicsDefinitions Definitions)
		{
			InternalAxes = InternalAxesRecord;
			ExternalAxes = ExternalAxesRecord;
			CurrentKinematicsDefinitions = Definitions;

			// The outfit starts empty. It is only set through UpdateOutfit.
			CurrentOutFit = null;

			RelX = null;
			RelY = null;
			RelZ = null;
			RelC = null;
			RelB = null;

			RelVX = null;
			RelVY = null;
			RelVZ = null;
			RelVC = null;
			RelVB = null;

			// With null definitions all ten relations stay null, so IsExplicitKinematic is false.
			if (Definitions != null)
			{
				if (Definitions.XExpr != null)
					RelX = new AxisKinematicRelation(Definitions.XExpr, ExternalAxes);

				if (Definitions.YExpr != null)
					RelY = new AxisKinematicRelation(Definitions.YExpr, ExternalAxes);

				if (Definitions.ZExpr != null)
					RelZ = new AxisKinematicRelation(Definitions.ZExpr, ExternalAxes);

				if (Definitions.CExpr != null)
					RelC = new AxisKinematicRelation(Definitions.CExpr, ExternalAxes);

				if (Definitions.BExpr != null)
					RelB = new AxisKinematicRelation(Definitions.BExpr, ExternalAxes);

				if (Definitions.VXExpr != null)
					RelVX = new AxisKinematicRelation(Definitions.VXExpr, InternalAxes);

				if (Definitions.VYExpr != null)
					RelVY = new AxisKinematicRelation(Definitions.VYExpr, InternalAxes);

				if (Definitions.VZExpr != null)
					RelVZ = new AxisKinematicRelation(Definitions.VZExpr, InternalAxes);

				if (Definitions.VCExpr != null)
					RelVC = new AxisKinematicRelation(Definitions.VCExpr, InternalAxes);

				if (Definitions.VBExpr != null)
					RelVB = new AxisKinematicRelation(Definitions.VBExpr, InternalAxes);
			}
		}

		#endregion Public Constructors.

		#region Public Methods.

		/// <summary>
		//
		/// Updates model arguments.
		//
		/// Parameters
		/// - Values: the Part head outfit.
		//
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateOutfit(OutfitValues Values)
		{
			// Create a local copy of the outfit values.
			if (Values != null)
				CurrentOutFit = new OutfitValues(Values.CurrentOutfit, Values.HeadColumns,
					Values.ToolHeaderColumns,
					Values.ToolColumns);
			else
				CurrentOutFit = null;

			// Update all relations by passing them the updated outfit values.
			RelX.UpdateOutfit(Values);
			// Every relation is called without a null check, so this method may only be called
			// when IsExplicitKinematic is true. Clone keeps to that rule. Each relation makes its
			// own copy of the outfit values.
			RelY.UpdateOutfit(Values);
			RelZ.UpdateOutfit(Values);
			RelC.UpdateOutfit(Values);
			RelB.UpdateOutfit(Values);
			RelVX.UpdateOutfit(Values);
			RelVY.UpdateOutfit(Values);
			RelVZ.UpdateOutfit(Values);
			RelVC.UpdateOutfit(Values);
			RelVB.UpdateOutfit(Values);
		}

		/// <summary>
		//
		/// Clones the ExplicitKinematics.
		//
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExplicitKinematics Clone()
		{
			// The clone rebuilds its relations from the same definitions and shares the same axes
			// records. Only the outfit is copied.
			ExplicitKinematics Clone = new ExplicitKinematics(InternalAxes, ExternalAxes, CurrentKinematicsDefinitions);

			// The outfit is applied only when all relations exist, because UpdateOutfit calls
			// every relation.
			if (Clone.IsExplicitKinematic)
				Clone.UpdateOutfit(CurrentOutFit);

			return Clone;
		}

		#endregion Public Methods.

		#region Types Definitions.

		/// <summary>
		//
		/// Contains a snapshot of the explicit kinematic outfit.
		//
		/// </summary>
		public sealed class OutfitValues
		{
			#region Private Fields.

			private OutfitSelectorValue CurrentOutFit;
			private double[] Columns;
			private double[] HeaderColumns;
			private double[] ToolCols;

			#endregion Private Fields.

			#region Public Properties.

			public OutfitSelectorValue CurrentOutfit
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return CurrentOutFit; }
			}

			public double[] HeadColumns
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return Columns; }
			}

			public double[] ToolHeaderColumns
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return HeaderColumns; }
			}

			public double[] ToolColumns
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return ToolCols; }
			}

			#endregion Public Properties.

			#region Public Constructors.

			/// <summary>
			//
			/// Creates a OutfitValues instance initialized with the value of an OutfitSelectorValue instance and the columns
			/// of the head.
			//
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public OutfitValues(OutfitSelectorValue CurrentOutfit, double[] HeadColumns, double[] ToolHeaderColumns, double[] ToolColumns)
			{
				// The selector value is stored as given. Only the three column arrays are copied
				// into new arrays.
				this.CurrentOutFit = CurrentOutfit;

				// Exactly 8 head columns, 5 tool header columns and 2 tool columns are copied.
				// Each source array must be at least that long or an IndexOutOfRangeException is
				// thrown, and any extra elements are ignored.
				Columns = new double[8];
				for (int dsc = 0; dsc < 8; dsc++)
					Columns[dsc] = HeadColumns[dsc];

				HeaderColumns = new double[5];
				for (int dsc = 0; dsc < 5; dsc++)
					HeaderColumns[dsc] = ToolHeaderColumns[dsc];

				ToolCols = new double[2];
				for (int dsc = 0; dsc < 2; dsc++)
					ToolCols[dsc] = ToolColumns[dsc];
			}

			#endregion Public Constructors.
		}

		/// <summary>
		//
		/// Class representing a relation between a kinematic axis like X and a double expression.
		/// The operands of the expression can be the axis or internal kinematic values
		/// like parts, containing the evalution of pieces.
		//
		/// </summary>
		public sealed class AxisKinematicRelation : RalneVo.Base.Compiler.CompilableTokensSequence
		{
			#region Private Fields.

			private RalneVo.Base.Expression KinematicsExpr;
			private ISOAxesRecord LocalAxes;
			private OutfitValues CurrentOutFit;

			#endregion Private Fields.

			#region Public Properties.

			public RalneVo.Base.Expression Expr
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return KinematicsExpr; }
			}

			public ISOAxesRecord AxesRecord
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return LocalAxes; }
			}

			public OutfitValues CurrentOutfit
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return CurrentOutFit; }
			}

			public CompilableTokensList CAxisRelation
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return ctl; }
			}

			#endregion Public Properties.

			#region Public Constructors.

			/// <summary>
			//
			/// Creates a AxisKinematicRelation instance not initialized with the outfit information.
			//
			/// Parameters:
			/// - KinematicRelationExpr: the kinematic expression relating both axis.
			/// - LocalAxesRecord: the local axes containing the axes that the expression uses as operands.
			//
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AxisKinematicRelation(RalneVo.Base.Expression KinematicRelationExpr, ISOAxesRecord LocalAxesRecord) : this(KinematicRelationExpr,
				LocalAxesRecord,
				null)
			{
			}

			/// <summary>
			//
			/// Creates a AxisKinematicRelation instance initialized with the outfit information.
			//
			/// Parameters:
			/// - KinematicRelationExpr: the kinematic expression relating both axis.
			/// - LocalAxesRecord: the local axes containing the axes that the expression uses as operands.
			/// - Values: the outfit values containing the machine outfit that the expression may use as operands.
			//
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AxisKinematicRelation(RalneVo.Base.Expression KinematicRelationExpr, ISOAxesRecord LocalAxesRecord, OutfitValues Values)
			{
				KinematicsExpr = KinematicRelationExpr;
				LocalAxes = LocalAxesRecord;
				CurrentOutFit = Values;

				// The compilable list exists only while an outfit is present. A relation created
				// without one has a null list until UpdateOutfit supplies values.
				if (CurrentOutFit != null)
					ctl = new CompilableTokensList(GetCompilableElements());
				else
					ctl = null;
			}

			#endregion Public Constructors.

			#region Public Methods.

			/// <summary>
			//
			/// Updates model arguments.
			//
			/// Parameters
			/// - Values: the Part head outfit.
			//
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void UpdateOutfit(OutfitValues Values)
			{
				// Create a local copy of the outfit values.
				if (Values != null)
				{
					// The relation keeps its own snapshot, so later changes to the caller's column
					// arrays do not alter the constants already compiled.
					CurrentOutFit = new OutfitValues(Values.CurrentOutfit, Values.HeadColumns,
						Values.ToolHeaderColumns,
						Values.ToolColumns);

					// Update the compilable list.
					ctl = new CompilableTokensList(GetCompilableElements());
				}
				else
				{
					// Clearing the outfit also clears the compilable list, so the list never keeps
					// columns from an earlier outfit.
					CurrentOutFit = null;
					ctl = null;
				}
			}

			/// <summary>
			//
			/// Evaluates the expression giving a point defined in the local coordinate system of the relation (the local
			/// coordinate system is iunitialized, so that the point is defined in internal machine coordinates).
			/// The outfit values are taken frm the current outfit specified in the constructor.
			//
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public double EvaluateExpr(OrientedPoint Point)
			{
				int ContinueCatch = 0;
				double Value;
				string SimpleExpr = "";

				string[] InFix;
				string StrToken;
				try
				{
					// The substitution works on a copy, so the expression's stored infix keeps its
					// placeholders and can be evaluated again with another point.
					InFix = new string[KinematicsExpr.InFixExpr.Length];
					KinematicsExpr.InFixExpr.CopyTo(InFix, 0);

					for (int Token = 0; Token < InFix.Length; Token++)
					{
						// Records the index of the token being processed. If anything fails, the
						// catch can then report the original placeholder text from InFixExpr, not
						// the substituted number.
						ContinueCatch = Token;
						StrToken = InFix[Token];

						switch (StrToken)
						{
							case "$XPOINT":
								// Invariant culture keeps '.' as the decimal separator in the
								// built string, e.g. 1.5 and never "1,5", so the calculator parses
								// the same text on every system locale.
								InFix[Token] = Point.PointCoordinates.X.ToString(Kernel.InvariantCulture);
								break;

							case "$YPOINT":
								InFix[Token] = Point.PointCoordinates.Y.ToString(Kernel.InvariantCulture);
								break;

							case "$ZPOINT":
								InFix[Token] = Point.PointCoordinates.Z.ToString(Kernel.InvariantCulture);
								break;

							case "$CPOS":
								InFix[Token] = Point.Orientation.C.ToString(Kernel.InvariantCulture);
								break;

							case "$BPOS":
								InFix[Token] = Point.Orientation.B.ToString(Kernel.InvariantCulture);
								break;

							case "$HDC1":
								// The head and tool placeholders read the stored outfit. If no
								// outfit has been set, such a token raises an exception here, and
								// it reaches the caller as an EvaluationException.
								InFix[Token] = CurrentOutFit.HeadColumns[0].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC2":
								InFix[Token] = CurrentOutFit.HeadColumns[1].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC3":
								InFix[Token] = CurrentOutFit.HeadColumns[2].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC4":
								InFix[Token] = CurrentOutFit.HeadColumns[3].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC5":
								InFix[Token] = CurrentOutFit.HeadColumns[4].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC6":
								InFix[Token] = CurrentOutFit.HeadColumns[5].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC7":
								InFix[Token] = CurrentOutFit.HeadColumns[6].ToString(Kernel.InvariantCulture);
								break;

							case "$HDC8":
								InFix[Token] = CurrentOutFit.HeadColumns[7].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC1":
								InFix[Token] = CurrentOutFit.ToolHeaderColumns[0].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC2":
								InFix[Token] = CurrentOutFit.ToolHeaderColumns[1].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC3":
								InFix[Token] = CurrentOutFit.ToolHeaderColumns[2].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC4":
								InFix[Token] = CurrentOutFit.ToolHeaderColumns[3].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC5":
								InFix[Token] = CurrentOutFit.ToolHeaderColumns[4].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC6":
								// $TOOLC6 and $TOOLC7 take their values from the two tool columns,
								// not from the five tool header columns used by $TOOLC1 to
								// $TOOLC5.
								InFix[Token] = CurrentOutFit.ToolColumns[0].ToString(Kernel.InvariantCulture);
								break;

							case "$TOOLC7":
								InFix[Token] = CurrentOutFit.ToolColumns[1].ToString(Kernel.InvariantCulture);
								break;

							default:
								break;
						}

						// After substitution every token must be a number, an operand of the
						// expression, a brace or an empty string. Any other token text is thrown
						// here and then wrapped in an EvaluationException by the catch below.
						if (!(double.TryParse(InFix[Token], out Value) || KinematicsExpr.IsOperand(InFix[Token]) || (InFix[Token] == "{")
							|| (InFix[Token] == "}") || (InFix[Token] == "")))
							throw new System.Exception(InFix[Token]);

						// Accepted tokens are joined without separators to form the numeric
						// expression passed to the calculator.
						SimpleExpr += InFix[Token];
					}

					// Deletre ekartu dezagun.
					SimpleExpr = SimpleExpr.Replace("EKARTU", "");

					// The angle unit is set on every call, so orientation values such as C and B
					// are always read as radians, whatever unit an earlier caller left behind.
					RegularExpressionCalc.UdmAngle = measureUnitAngle.Radians; 

					Value = RegularExpressionCalc.Evaluate(SimpleExpr);
				}
				catch (System.Exception Exc)
				{
					// Reports the original expression, the numeric text built so far, the token
					// that was being processed and the message of the first failure.
					throw new EvaluationException(KinematicsExpr.Expr, SimpleExpr, KinematicsExpr.InFixExpr[ContinueCatch], Exc.Message);
				}

				return Value;
			}

			#endregion Public Methods.

			#region Internal Methods.

			/// <summary>
			//
			/// Gets an array of ICompilable elements ready to be put in a CompilableTokensList field.
			//
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private ICompilable[] GetCompilableElements()
			{
				double Value;
				System.Collections.Generic.List<object> Result = new System.Collections.Generic.List<object>();
				object[] PrefixExpr = KinematicsExpr.PreFixExpr;

				for (int i = 0; i < PrefixExpr.Length; i++)
				{
					// The numeric test comes first, so a token holding a number becomes a constant
					// before the operand and placeholder checks are tried. Strings not listed in
					// the switch add no element.
					if (double.TryParse(PrefixExpr[i].ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, Kernel.InvariantCulture, out Value))
					{
						CompilableDouble CompDouble = new CompilableDouble(Value);

						Result.Add(CompDouble);
					}
					else if (PrefixExpr[i] is Operand)
					{
						CompilableOperand CompOprd = new CompilableOperand((Operand)PrefixExpr[i]);

						Result.Add(CompOprd);
					}
					else if (PrefixExpr[i] is string)
					{
						switch (PrefixExpr[i].ToString())
						{
							case "$XPOINT":
								// Point and orientation placeholders become the axis objects of
								// the relation's axes record. The compiled list therefore follows
								// the axis values when it runs, while the column placeholders
								// below are fixed as constants when the list is built.
								Result.Add(LocalAxes.X);
								break;

							case "$YPOINT":
								Result.Add(LocalAxes.Y);
								break;

							case "$ZPOINT":
								Result.Add(LocalAxes.Z);
								break;

							case "$CPOS":
								Result.Add(LocalAxes.C);
								break;

							case "$BPOS":
								Result.Add(LocalAxes.B);
								break;

							case "$HDC1":
								// Column values are frozen into the list at build time. That is
								// why UpdateOutfit must rebuild the list whenever the outfit
								// changes.
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[0]));
								break;

							case "$HDC2":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[1]));
								break;

							case "$HDC3":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[2]));
								break;

							case "$HDC4":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[3]));
								break;

							case "$HDC5":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[4]));
								break;

							case "$HDC6":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[5]));
								break;

							case "$HDC7":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[6]));
								break;

							case "$HDC8":
								Result.Add(new CompilableDouble(this.CurrentOutFit.HeadColumns[7]));
								break;

							case "$TOOLC1":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolHeaderColumns[0]));
								break;

							case "$TOOLC2":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolHeaderColumns[1]));
								break;

							case "$TOOLC3":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolHeaderColumns[2]));
								break;

							case "$TOOLC4":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolHeaderColumns[3]));
								break;

							case "$TOOLC5":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolHeaderColumns[4]));
								break;

							case "$TOOLC6":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolColumns[0]));
								break;

							case "$TOOLC7":
								Result.Add(new CompilableDouble(this.CurrentOutFit.ToolColumns[1]));
								break;

							default:
								break;
						}
					}
				}

				// Every collected element is cast to ICompilable. The axis objects added above
				// must therefore implement it, or the cast throws InvalidCastException.
				ICompilable[] ElementsArray = new ICompilable[Result.Count];
				for (int i = 0; i < Result.Count; i++)
					ElementsArray[i] = (ICompilable)Result[i];

				return ElementsArray;
			}

			#endregion Internal Methods.
		}

		/// <summary>
		//
		/// During the evaluation of functions, tokens surroundings are taken to edit the exception messsage.
		/// This exception carries information about the evaluated expression.
		//
		/// </summary>
		public class EvaluationException : System.Exception
		{
			#region Private Fields.

			private string Expr;
			private string NumExpr;
			private string Arg;
			private string ArgVal;

			#endregion Private Fields.

			public EvaluationException(string expr, string numExpr, string arg, string argVal)
				: base(expr + ": " + argVal)
			{
				this.Expr = expr;
				this.NumExpr = numExpr;
				this.Arg = arg;
				this.ArgVal = argVal;
			}

			#region Public Properties.

			public string Expression
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return Expr; }
			}

			public string NumericalExpr
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return NumExpr; }
			}

			public string Argument
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return Arg; }
			}

			public string ArgValue
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return ArgVal; }
			}

			#endregion Public Properties.
		}
		#endregion Types Definitions.
	}
	#endregion Definition of the class "ExplicitKinematics".          

	/// <summary>
	/// 
	/// Arguments class for the execution mode change event.
	/// 
	/// </summary>
	public sealed class ExecutionModeChangeEventArgs : EventArgs
	{
		#region Private Fields

		private ExecutionMode Mode;

		#endregion Private Fields

		#region Public Properties

		public ExecutionMode NewMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Mode; }
		}

		#endregion Public Properties

		#region Public Constructors

		/// <summary>
		/// 
		/// Class constructor.
		/// 
		/// Parameters: 
		/// - Mode: the new execution mode.
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExecutionModeChangeEventArgs(ExecutionMode Mode)
		{
			this.Mode = Mode;
		}

		#endregion Public Constructors

		#region Public Methods

		/// <summary>
		/// 
		/// Gets a string representation of the class.
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The message ends with the text form of the new mode.
			return "Se ha pasado a: " + Mode;
		}

		#endregion Public Methods
	}
}
