using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.ISO.Axes;

namespace ISOCNC.ISO
{
	/// <summary>A macro or block whose compiled bytes can be sent to the controller as they are.</summary>
	public interface IToGPLSendable
	{
		byte[] GetToGPLSendableCompiledByteStream();
	}
}

namespace ISOCNC.ISO.GPLMacros
{
	// The arguments of the GPL macros that the ISO actions build. Each is a sequence of 080's tokens,
	// compiled one after the other in the order the macro's dictionary entry lists its parameters.

	/// <summary>An axis and the value it is to reach: the axis's address, then the value.</summary>
	public sealed class CompilableValuedAxis : CompilableTokensSequence
	{
		private readonly CompilableISOAxis axis;
		private readonly CompilableDouble value;

		public CompilableValuedAxis(CompilableISOAxis axis, double value)
		{
			this.axis = axis;
			this.value = new CompilableDouble(value);
			this.ctl = new CompilableTokensList(axis, this.value);
		}

		public CompilableISOAxis Axis { get { return this.axis; } }

		public double Value { get { return this.value.Value; } }
	}

	/// <summary>Three doubles (a vector or a point): X, Y, Z.</summary>
	public sealed class CompilableDoubleTriple : ICompilable
	{
		private Triple value;

		public CompilableDoubleTriple(Triple value)
		{
			this.value = new Triple(value);
		}

		public Triple Value { get { return this.value; } set { this.value = new Triple(value); } }

		private CompilableTokensList Tokens()
		{
			return new CompilableTokensList(new CompilableDouble(this.value.X), new CompilableDouble(this.value.Y), new CompilableDouble(this.value.Z));
		}

		public string GetGPLCodeString() { return this.Tokens().GetGPLCodeString(); }

		public string GetHexCompiledString() { return this.Tokens().GetHexCompiledString(); }

		public byte[] GetCompiledByteStream() { return this.Tokens().GetCompiledByteStream(); }

		public ushort GetCompiledByteStreamSize() { return this.Tokens().GetCompiledByteStreamSize(); }
	}

	/// <summary>The linear axes X, Y, Z of a head (their addresses).</summary>
	public sealed class CompilableLinearISOAxesSequence : CompilableTokensSequence
	{
		public CompilableLinearISOAxesSequence(CompilableISOLinearAxis x, CompilableISOLinearAxis y, CompilableISOLinearAxis z)
		{
			this.ctl = new CompilableTokensList(x, y, z);
		}
	}

	/// <summary>Every axis of a head: the linear X, Y, Z, then the rotary C, B.</summary>
	public sealed class CompilableISOAxesSequence : CompilableTokensSequence
	{
		public CompilableISOAxesSequence(LinearISOAxesRecord linears, RotaryISOAxesRecord rotaries)
		{
			this.ctl = new CompilableTokensList(linears.X, linears.Y, linears.Z, rotaries.C, rotaries.B);
		}
	}

	/// <summary>
	/// The linear axes of a head with the values they are to reach, in the axes' units: each axis's
	/// address followed by its value.
	/// </summary>
	public sealed class CompilableValuedLinearISOAxesSequence : ICompilable
	{
		private readonly LinearISOAxesRecord axes;
		private double x, y, z;

		public CompilableValuedLinearISOAxesSequence(LinearISOAxesRecord axes, Triple values)
		{
			this.axes = axes;
			this.AssignLinearAxesCoordinates(values);
		}

		public double X { get { return this.x; } set { this.x = value; } }

		public double Y { get { return this.y; } set { this.y = value; } }

		public double Z { get { return this.z; } set { this.z = value; } }

		public LinearUnitsSystem LUS { get { return this.axes.Units; } }

		public void AssignLinearAxesCoordinates(Triple values)
		{
			this.x = values.X;
			this.y = values.Y;
			this.z = values.Z;
		}

		private CompilableTokensList Tokens()
		{
			return new CompilableTokensList(this.axes.X, new CompilableDouble(this.x), this.axes.Y, new CompilableDouble(this.y), this.axes.Z, new CompilableDouble(this.z));
		}

		public string GetGPLCodeString() { return this.Tokens().GetGPLCodeString(); }

		public string GetHexCompiledString() { return this.Tokens().GetHexCompiledString(); }

		public byte[] GetCompiledByteStream() { return this.Tokens().GetCompiledByteStream(); }

		public ushort GetCompiledByteStreamSize() { return this.Tokens().GetCompiledByteStreamSize(); }
	}

	/// <summary>
	/// Every axis of a head (X, Y, Z, C, B) with the value it is to reach: each axis's address followed
	/// by its value. The linear values are in the axes' units, the rotary ones in degrees.
	/// </summary>
	public sealed class CompilableValuedISOAxesSequence : ICompilable
	{
		private readonly ISOAxesRecord axes;
		private double x, y, z, c, b;

		public CompilableValuedISOAxesSequence(ISOAxesRecord axes)
		{
			this.axes = axes;
		}

		public double X { get { return this.x; } set { this.x = value; } }

		public double Y { get { return this.y; } set { this.y = value; } }

		public double Z { get { return this.z; } set { this.z = value; } }

		public double C { get { return this.c; } set { this.c = value; } }

		public double B { get { return this.b; } set { this.b = value; } }

		public LinearUnitsSystem LUS { get { return this.axes.Linears.Units; } }

		/// <summary>Takes the linear values of a point; the rotary values stay.</summary>
		public void AssignLinearAxesCoordinates_5Axes(Triple point)
		{
			this.x = point.X;
			this.y = point.Y;
			this.z = point.Z;
		}

		private CompilableTokensList Tokens()
		{
			return new CompilableTokensList(this.axes.X, new CompilableDouble(this.x), this.axes.Y, new CompilableDouble(this.y), this.axes.Z, new CompilableDouble(this.z),
				this.axes.C, new CompilableDouble(this.c), this.axes.B, new CompilableDouble(this.b));
		}

		public string GetGPLCodeString() { return this.Tokens().GetGPLCodeString(); }

		public string GetHexCompiledString() { return this.Tokens().GetHexCompiledString(); }

		public byte[] GetCompiledByteStream() { return this.Tokens().GetCompiledByteStream(); }

		public ushort GetCompiledByteStreamSize() { return this.Tokens().GetCompiledByteStreamSize(); }
	}

	/// <summary>The two axes of an arc's plane with their end values.</summary>
	public sealed class CompilableValuedAxesPairSequence : CompilableTokensSequence
	{
		public CompilableValuedAxesPairSequence(CompilableValuedAxis first, CompilableValuedAxis second)
		{
			this.ctl = new CompilableTokensList(first, second);
		}
	}

	/// <summary>The plane's axes pair of a helix, then its third (helical) axis with its end value.</summary>
	public sealed class CompilableHelicValuedAxesSequence : CompilableTokensSequence
	{
		public CompilableHelicValuedAxesSequence(CompilableValuedAxesPairSequence planeAxes, CompilableValuedAxis helicalAxis)
		{
			this.ctl = new CompilableTokensList(planeAxes, helicalAxis);
		}
	}

	/// <summary>An arc's rotation direction as one integer (0 counter-clockwise, 1 clockwise).</summary>
	public sealed class CompilableRotationDirection : CompilableTokensSequence
	{
		public CompilableRotationDirection(RotationDirection direction)
		{
			this.ctl = new CompilableTokensList(new CompilableInt32((int)direction));
		}
	}

	/// <summary>The rotary axes enable state of a G216 macro as one integer.</summary>
	public sealed class CompilableRotaryAxesEnableState : ICompilable
	{
		private RotaryAxesEnableState state;

		public CompilableRotaryAxesEnableState(RotaryAxesEnableState state)
		{
			this.state = state;
		}

		public RotaryAxesEnableState RotaryAxesES { get { return this.state; } set { this.state = value; } }

		private CompilableInt32 Token() { return new CompilableInt32((int)this.state); }

		public string GetGPLCodeString() { return this.Token().GetGPLCodeString(); }

		public string GetHexCompiledString() { return this.Token().GetHexCompiledString(); }

		public byte[] GetCompiledByteStream() { return this.Token().GetCompiledByteStream(); }

		public ushort GetCompiledByteStreamSize() { return this.Token().GetCompiledByteStreamSize(); }
	}

	/// <summary>The outfit an M6 selects: head, tool holder and tool numbers, as three integers.</summary>
	public sealed class CompilableOutfitValuesSequence : ICompilable
	{
		private ushort headNumber, toolHolderNumber, toolNumber;

		public CompilableOutfitValuesSequence(OutfitSelectorValue outfit)
		{
			this.headNumber = outfit.HeadNumber;
			this.toolHolderNumber = outfit.ToolHolderNumber;
			this.toolNumber = outfit.ToolNumber;
		}

		public ushort HeadNumber { get { return this.headNumber; } set { this.headNumber = value; } }

		public ushort ToolHolderNumber { get { return this.toolHolderNumber; } set { this.toolHolderNumber = value; } }

		public ushort ToolNumber { get { return this.toolNumber; } set { this.toolNumber = value; } }

		private CompilableTokensList Tokens()
		{
			return new CompilableTokensList(new CompilableInt32(this.headNumber), new CompilableInt32(this.toolHolderNumber), new CompilableInt32(this.toolNumber));
		}

		public string GetGPLCodeString() { return this.Tokens().GetGPLCodeString(); }

		public string GetHexCompiledString() { return this.Tokens().GetHexCompiledString(); }

		public byte[] GetCompiledByteStream() { return this.Tokens().GetCompiledByteStream(); }

		public ushort GetCompiledByteStreamSize() { return this.Tokens().GetCompiledByteStreamSize(); }
	}
}
