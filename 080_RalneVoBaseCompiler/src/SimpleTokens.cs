#region File organizer

#endregion

using System;
using RalneVo.Base.Diagnostics;

namespace RalneVo.Base.Compiler
{

	/// <summary>
	/// Header info of a call block
	/// </summary>
	public sealed class FunctionHeaderInfo : ICompilable
	{
		// length of code
		private short  wLenCode;
		// number of jumps
		private short  nJumps;		
		// number of strings
		private short  nStrings;	
		// length of strings
		private short  wLenStrings;	
		// number of params
		private short  nParams;		
		// number of locals
		private short  nLocals;		
		// length of locals
		private short  wLenLocals;	

		// nuber of repetitions of this block
		private short  nReps;	
		// if this is the main GOSUB
		private short  bIsMain;		

		// the position of the jumps
		private int pJumps;			
		// the position of the strings
		private int pStrings;		
		// the position of the params
		private int pParams;		
		// the position of the locals
		private int pLocals;		
		// the total length of the block (sum of the previous)
		private int dwTotLen;


		/// <summary>
		/// The init constructor
		/// </summary>
		public FunctionHeaderInfo()
		{
            // reset all variables
            wLenCode = 0; 
            // Every field starts at zero, and no member shown changes them, so the header compiles
            // to 38 zero bytes.
            nJumps = 0;
            nStrings = 0;
            wLenStrings = 0;
            nParams = 0;
            nLocals = 0;
            wLenLocals = 0; 
            nReps = 0;
            bIsMain = 0;
            pJumps = 0;
            pStrings = 0;
            pParams = 0;
            pLocals = 0;
            dwTotLen = 0;
		}

		/// <summary>
		/// No GPL code
		/// </summary>
		/// <returns></returns>
		public string GetGPLCodeString()
		{
			return "";
		}

		/// <summary>
		/// The hex compiled string
		/// </summary>
		/// <returns></returns>
		public string GetHexCompiledString()
		{
			// The hex view lists the fields in the same order as the byte stream and ends with a
			// trailing separator.
			return HexDebug.GetByteSequenceString(wLenCode) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(nJumps) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(nStrings) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(wLenStrings) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(nParams) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(nLocals) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(wLenLocals) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(nReps) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(bIsMain) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(pJumps) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(pStrings) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(pParams) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(pLocals) + CompilableTokensList.HexCompiledStringInTokenSpace +
				   HexDebug.GetByteSequenceString(dwTotLen) + CompilableTokensList.HexCompiledStringInTokenSpace;
		}

		/// <summary>
		/// Adds a 16 bits value to the stream
		/// </summary>
		/// <param name="byteStream">The compiled stream</param>
		/// <param name="startingIndex">The last index</param>
		/// <param name="valueToBeAdded">The value</param>
		private void AddToByteStream(byte[] byteStream, ref ushort startingIndex, short valueToBeAdded)
		{
			// The overload is chosen by the field's static type: short fields take 2 bytes and int
			// fields take 4. Each call advances the shared index, so fields are laid back to back.
			ushort sizeOfObj = 2;
			unsafe
			{
				short copyOfValueToBeAdded = valueToBeAdded;
				byte* valueToBeAddedAsByteSequence = (byte*)&copyOfValueToBeAdded;
				for(ushort i=0; i<sizeOfObj; ++i)
				{
					// Bytes are written in machine memory order, low byte first on little-endian
					// machines.
					byteStream[startingIndex+i]=*(valueToBeAddedAsByteSequence+i);
				}
				startingIndex += sizeOfObj;
			}
		}

		/// <summary>
		/// Adds a 32 bits value to the stream
		/// </summary>
		/// <param name="byteStream">The compiled stream</param>
		/// <param name="startingIndex">The last index</param>
		/// <param name="valueToBeAdded">The value</param>
		private void AddToByteStream(byte[] byteStream, ref ushort startingIndex, int valueToBeAdded)
		{
			ushort sizeOfObj = 4;
			unsafe
			{
				int copyOfValueToBeAdded = valueToBeAdded;
				byte* valueToBeAddedAsByteSequence = (byte*)&copyOfValueToBeAdded;
				for(ushort i=0; i<sizeOfObj; ++i)
				{
					// This works like the short overload: 4 bytes in memory order, then the index
					// moves on by 4.
					byteStream[startingIndex+i]=*(valueToBeAddedAsByteSequence+i);
				}
				startingIndex += sizeOfObj;
			}
		}

		/// <summary>
		/// Returns the stream of bytes
		/// </summary>
		/// <returns>The stream of bytes</returns>
		public byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			ushort startingIndex = 0;

			// The call order fixes the layout. The nine shorts fill offsets 0 to 17, then the five
			// ints fill offsets 18 to 37.
			AddToByteStream(rv, ref startingIndex, wLenCode);
			AddToByteStream(rv, ref startingIndex, nJumps);
			AddToByteStream(rv, ref startingIndex, nStrings);
			AddToByteStream(rv, ref startingIndex, wLenStrings);
			AddToByteStream(rv, ref startingIndex, nParams);
			AddToByteStream(rv, ref startingIndex, nLocals);
			AddToByteStream(rv, ref startingIndex, wLenLocals);
			AddToByteStream(rv, ref startingIndex, nReps);
			AddToByteStream(rv, ref startingIndex, bIsMain);
			AddToByteStream(rv, ref startingIndex, pJumps);
			AddToByteStream(rv, ref startingIndex, pStrings);
			AddToByteStream(rv, ref startingIndex, pParams);
			AddToByteStream(rv, ref startingIndex, pLocals);
			AddToByteStream(rv, ref startingIndex, dwTotLen);

			return rv;
		}

		/// <summary>
		/// Returns the size of the compiled block
		/// </summary>
		/// <returns>The size of the compiled block</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// 9*2 + 5*4 = 38 bytes. This must match the writes in GetCompiledByteStream, or the
			// buffer is too small or has unused space.
			return (ushort)(sizeof(short)*9+  /* nine short variables */
							sizeof(int)*5  /* five int variables */ );
		}
	}

        
	/// <summary>
	/// The token for an int32 parameter
	/// </summary>
	public sealed class CompilableInt32 : ICompilable
	{
		/// <summary>
		/// The actual value
		/// </summary>
		private int internalValue;

		/// <summary>
		/// The property that exposes the value
		/// </summary>
		public int Value
		{
			get
			{
				return internalValue;
			}
			set
			{
				internalValue = value;
			}
		}

		/// <summary>
		/// The initializing constructor
		/// </summary>
		/// <param name="value">The value</param>
		public CompilableInt32(int value)
		{
			internalValue = value;
		}

		/// <summary>
		/// The intialiting constructor, defaulting the value to zero
		/// </summary>
		public CompilableInt32(): this(0)
		{
		}

		/// <summary>
		/// The conversion from compilable to raw
		/// </summary>
		/// <param name="compilableUInt32">The compilable</param>
		/// <returns>The raw</returns>
		public static implicit operator int(CompilableInt32 compilableUInt32)
		{
			// A null token here throws NullReferenceException.
			return compilableUInt32.internalValue;
		}

		/// <summary>
		/// The conversion of the raw to compuilable
		/// </summary>
		/// <param name="value">The raw value</param>
		/// <returns>Returns the compilable </returns>
		public static implicit operator CompilableInt32(int value)
		{
			return new CompilableInt32(value);
		}

		/// <summary>
		/// The sum
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableInt32 operator+(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return new CompilableInt32(lhs.internalValue+rhs.internalValue);
		}

		/// <summary>
		/// The difference
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableInt32 operator-(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return new CompilableInt32(lhs.internalValue-rhs.internalValue);
		}

		/// <summary>
		/// The product
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableInt32 operator*(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return new CompilableInt32(lhs.internalValue*rhs.internalValue);
		}

		/// <summary>
		/// The ratio
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableInt32 operator/(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			// Integer division truncates toward zero, so 7/2 gives 3 and -7/2 gives -3. A zero
			// divisor throws DivideByZeroException.
			return new CompilableInt32(lhs.internalValue/rhs.internalValue);
		}

		/// <summary>
		/// The equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator==(CompilableInt32 lhs, CompilableInt32 rhs)
		{
            // The same reference, including two nulls, is equal. One null and one non-null is
            // unequal. Otherwise the values are compared.
            if(Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if(Object.ReferenceEquals(lhs, null) && !Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            if(!Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return (lhs.internalValue==rhs.internalValue);
		}

		/// <summary>
		/// The not equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator!=(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return !(lhs==rhs);
		}

		/// <summary>
		/// The hash function
		/// </summary>
		/// <returns>The hash function</returns>
		public override int GetHashCode()
		{
			return internalValue.GetHashCode();
		}

		/// <summary>
		/// The equals method
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// A null or another type gives false before the operator is reached.
			if(!(obj is CompilableInt32))
				return false;
			
			return (this == (CompilableInt32)obj);
		}

		/// <summary>
		/// The lhs operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator<(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			// The ordering operators do not check for null; a null operand throws
			// NullReferenceException.
			return (lhs.internalValue<rhs.internalValue);
		}

		/// <summary>
		/// The gtt operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator>(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return (lhs.internalValue>rhs.internalValue);
		}

		/// <summary>
		/// The lhse operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator<=(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return (lhs.internalValue<=rhs.internalValue);
		}

		/// <summary>
		/// The gtte operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator>=(CompilableInt32 lhs, CompilableInt32 rhs)
		{
			return (lhs.internalValue>=rhs.internalValue);
		}

		/// <summary>
		/// The gpl code view
		/// </summary>
		/// <returns>The gpl code view</returns>
		public string GetGPLCodeString()
		{
			return internalValue.ToString();
		}

		/// <summary>
		/// The hex code view
		/// </summary>
		/// <returns>The hex code view</returns>
		public string GetHexCompiledString()
		{
			// The hex view shows the type byte, a one-space separator, then the value bytes.
			return HexDebug.GetByteSequenceString((byte)ArgumentCompileType.Integer)+CompilableTokensList.HexCompiledStringInTokenSpace+HexDebug.GetByteSequenceString(internalValue);
		}

		/// <summary>
		/// The class that implements the debugging information
		/// </summary>
		private static class DebugInfo
		{
			/// <summary>
			/// A general debug info switch
			/// </summary>
			internal static bool General = false;
		}

		/// <summary>
		/// The compiled byte stream
		/// </summary>
		/// <returns></returns>
		public byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			// The first byte is the instruction type id, and the value always starts at offset 1.
			rv[0] = (byte)ArgumentCompileType.Integer;
			HexDebug.WriteIf(DebugInfo.General, rv[0]);
			unsafe
			{
				int internalValueCopy = internalValue;
				byte* valueToBeAddedAsByteSequence = (byte*)&internalValueCopy;
				for(ushort i=0; i<sizeof(int); ++i)
				{
					// For example, 1 gives the type byte followed by 01 00 00 00 on a
					// little-endian machine.
					rv[sizeof(byte)/*the token-id byte*/+i]=*(valueToBeAddedAsByteSequence+i);
					HexDebug.WriteIf(DebugInfo.General, *(valueToBeAddedAsByteSequence+i));
				}
			}
			return rv;		
		}

		/// <summary>
		/// TThe size of the compiled byte stream
		/// </summary>
		/// <returns>The size of the compiled byte stream</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// 1 type byte + 4 value bytes = 5.
			return (ushort)(sizeof(byte)+sizeof(int));
		}

		/// <summary>
		/// A useful in debug information
		/// </summary>
		/// <returns>A useful in debug information</returns>
		public override string ToString()
		{
			return GetGPLCodeString()+" > "+GetHexCompiledString();
		}
	}

	/// <summary>
	/// A compilable float (single precision)
	/// </summary>
	public sealed class CompilableSingle : ICompilable
	{
		/// <summary>
		/// The actual value
		/// </summary>
		private float internalValue;

		/// <summary>
		/// The value property
		/// </summary>
		public float Value
		{
			get
			{
				return internalValue;
			}

			set
			{
				internalValue = value;
			}
		}

		/// <summary>
		/// The init constructor
		/// </summary>
		/// <param name="value">The value</param>
		public CompilableSingle(float value)
		{
			internalValue = value;
		}

		/// <summary>
		/// The init consttructor, initting the value in zero
		/// </summary>
		public CompilableSingle(): this(0f)
		{
		}

		/// <summary>
		/// The conversion from compilable to raw
		/// </summary>
		/// <param name="compilableSingle">The compilable</param>
		/// <returns>The raw</returns>
		public static implicit operator float(CompilableSingle compilableSingle)
		{
			return compilableSingle.internalValue;
		}

		/// <summary>
		/// The conversion of the raw to compuilable
		/// </summary>
		/// <param name="value">The raw value</param>
		/// <returns>Returns the compilable </returns>
		public static implicit operator CompilableSingle(float value)
		{
			return new CompilableSingle(value);
		}

		/// <summary>
		/// The sum
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableSingle operator+(CompilableSingle lhs, CompilableSingle rhs)
		{
			return new CompilableSingle(lhs.internalValue+rhs.internalValue);
		}

		/// <summary>
		/// The difference
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableSingle operator-(CompilableSingle lhs, CompilableSingle rhs)
		{
			return new CompilableSingle(lhs.internalValue-rhs.internalValue);
		}

		/// <summary>
		/// The product
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableSingle operator*(CompilableSingle lhs, CompilableSingle rhs)
		{
			return new CompilableSingle(lhs.internalValue*rhs.internalValue);
		}

		/// <summary>
		/// The ratio
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableSingle operator/(CompilableSingle lhs, CompilableSingle rhs)
		{
			// Float division by zero does not throw; it gives infinity or NaN, and that value is
			// compiled as is.
			return new CompilableSingle(lhs.internalValue/rhs.internalValue);
		}

		/// <summary>
		/// The equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator==(CompilableSingle lhs, CompilableSingle rhs)
		{
            if(Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if(Object.ReferenceEquals(lhs, null) && !Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            if(!Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // NaN never equals NaN, so two separate tokens holding NaN compare unequal, while the
            // same instance compared with itself is equal.
            return (lhs.internalValue==rhs.internalValue);
		}

		/// <summary>
		/// The not equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator!=(CompilableSingle lhs, CompilableSingle rhs)
		{
			return !(lhs==rhs);
		}


		/// <summary>
		/// The hash function
		/// </summary>
		/// <returns>The hash function</returns>
		public override int GetHashCode()
		{
			return internalValue.GetHashCode();
		}

		/// <summary>
		/// The equals method
		/// </summary>
		/// <param name="obj">The obj</param>
		/// <returns>True if equal</returns>
		public override bool Equals(object obj)
		{
			if(!(obj is CompilableSingle))
				return false;
			
			return (this == (CompilableSingle)obj);
		}

		/// <summary>
		/// The LHS operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator<(CompilableSingle lhs, CompilableSingle rhs)
		{
			return (lhs.internalValue<rhs.internalValue);
		}

		/// <summary>
		/// The GT operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator>(CompilableSingle lhs, CompilableSingle rhs)
		{
			return (lhs.internalValue>rhs.internalValue);
		}

		/// <summary>
		/// The LEE operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator<=(CompilableSingle lhs, CompilableSingle rhs)
		{
			return (lhs.internalValue<=rhs.internalValue);
		}

		/// <summary>
		/// The GTE operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator>=(CompilableSingle lhs, CompilableSingle rhs)
		{
			return (lhs.internalValue>=rhs.internalValue);
		}

		/// <summary>
		/// The GPL code view
		/// </summary>
		/// <returns>The GPL code view</returns>
		public string GetGPLCodeString()
		{
			// The value is widened to double before formatting, so the text comes from the double
			// formatter.
			return DoubleAccuracy.ToString((double)internalValue);
		}

		/// <summary>
		/// The HEX code view
		/// </summary>
		/// <returns>The HEX code view</returns>
		public string GetHexCompiledString()
		{
			return HexDebug.GetByteSequenceString((byte)ArgumentCompileType.Float)+CompilableTokensList.HexCompiledStringInTokenSpace+HexDebug.GetByteSequenceString(BitConverter.GetBytes(internalValue));
		}

		/// <summary>
		/// The class that implements the debugging information
		/// </summary>
		private static class DebugInfo
		{
			/// <summary>
			/// A general debug info switch
			/// </summary>
			internal static bool General = false;
		}

		/// <summary>
		/// The byte compiled view
		/// </summary>
		/// <returns>The byte compiled view</returns>
		public byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			rv[0] = (byte)ArgumentCompileType.Float;
			HexDebug.WriteIf(DebugInfo.General, rv[0]);
			unsafe
			{
				float internalValueCopy = internalValue;
				byte* valueToBeAddedAsByteSequence = (byte*)&internalValueCopy;
				// Four value bytes follow the type byte, in machine memory order.
				for(ushort i=0; i<sizeof(float); ++i)
				{
					rv[sizeof(byte)/*the token-id byte*/+i]=*(valueToBeAddedAsByteSequence+i);
					HexDebug.WriteIf(DebugInfo.General, *(valueToBeAddedAsByteSequence+i));
				}
			}
			return rv;
		}
		
		/// <summary>
		/// The size of the byte compiled view
		/// </summary>
		/// <returns>The size of the byte compiled view</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// 1 type byte + 4 value bytes = 5.
			return (ushort)(sizeof(byte)+sizeof(float));
		}

		/// <summary>
		/// A useful informative string
		/// </summary>
		/// <returns>A useful informative string</returns>
		public override string ToString()
		{
			return GetGPLCodeString()+" > "+GetHexCompiledString();
		}
	}

	/// <summary>
	/// A token encapsulating a double precision parameter
	/// </summary>
	public sealed class CompilableDouble : ICompilable
	{
		/// <summary>
		/// The actual value
		/// </summary>
		private double internalValue;

		/// <summary>
		/// The property that exposes the value
		/// </summary>
		public double Value
		{
			get
			{
				return internalValue;
			}

			set
			{
				internalValue = value;
			}
		}

		/// <summary>
		/// The initializing constructor
		/// </summary>
		/// <param name="value">The value</param>
		public CompilableDouble(double value)
		{
			internalValue = value;
		}

		/// <summary>
		/// The initializing constructor, setting the value to zero
		/// </summary>
		public CompilableDouble() : this(0d)
		{
		}

		/// <summary>
		/// The conversion from compilable to raw
		/// </summary>
		/// <param name="compilableDouble">The compilable</param>
		/// <returns>The raw</returns>
		public static implicit operator double(CompilableDouble compilableDouble)
		{
			return compilableDouble.internalValue;
		}

		/// <summary>
		/// The conversion of the raw to compuilable
		/// </summary>
		/// <param name="value">The raw value</param>
		/// <returns>Returns the compilable </returns>
		public static implicit operator CompilableDouble(double value)
		{
			return new CompilableDouble(value);
		}

		/// <summary>
		/// The sum
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableDouble operator+(CompilableDouble lhs, CompilableDouble rhs)
		{
			return new CompilableDouble(lhs.internalValue+rhs.internalValue);
		}

		/// <summary>
		/// The difference
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableDouble operator-(CompilableDouble lhs, CompilableDouble rhs)
		{
			return new CompilableDouble(lhs.internalValue-rhs.internalValue);
		}

		/// <summary>
		/// The product
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableDouble operator*(CompilableDouble lhs, CompilableDouble rhs)
		{
			return new CompilableDouble(lhs.internalValue*rhs.internalValue);
		}

		/// <summary>
		/// The ratio
		/// </summary>
		/// <param name="lhs">The left hand side operand</param>
		/// <param name="rhs">The right hand side operand</param>
		/// <returns>The result</returns>
		public static CompilableDouble operator/(CompilableDouble lhs, CompilableDouble rhs)
		{
			// Division by zero gives infinity or NaN rather than an exception.
			return new CompilableDouble(lhs.internalValue/rhs.internalValue);
		}

		/// <summary>
		/// The equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator==(CompilableDouble lhs, CompilableDouble rhs)
		{
            if(Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if(Object.ReferenceEquals(lhs, null) && !Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            if(!Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // NaN compares unequal here unless both sides are the same instance.
            return (lhs.internalValue==rhs.internalValue);
		}

		/// <summary>
		/// The not equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator!=(CompilableDouble lhs, CompilableDouble rhs)
		{
			return !(lhs==rhs);
		}

		/// <summary>
		/// The hash function
		/// </summary>
		/// <returns>The hash function</returns>
		public override int GetHashCode()
		{
			return internalValue.GetHashCode();
		}

		/// <summary>
		/// The equals method
		/// </summary>
		/// <param name="obj">The obj</param>
		/// <returns>True if equal</returns>
		public override bool Equals(object obj)
		{
			if(!(obj is CompilableDouble))
				return false;
			
			return (this == (CompilableDouble)obj);
		}

		/// <summary>
		/// The lhs operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator<(CompilableDouble lhs, CompilableDouble rhs)
		{
			return (lhs.internalValue<rhs.internalValue);
		}

		/// <summary>
		/// The gt operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator>(CompilableDouble lhs, CompilableDouble rhs)
		{
			return (lhs.internalValue>rhs.internalValue);
		}
		
		/// <summary>
		/// The lhe operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator<=(CompilableDouble lhs, CompilableDouble rhs)
		{
			return (lhs.internalValue<=rhs.internalValue);
		}

		/// <summary>
		/// The gte operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator>=(CompilableDouble lhs, CompilableDouble rhs)
		{
			return (lhs.internalValue>=rhs.internalValue);
		}

		/// <summary>
		/// The gpl code view
		/// </summary>
		/// <returns>The gpl code view</returns>
		public string GetGPLCodeString()
		{
			return DoubleAccuracy.ToString(internalValue);
		}

		/// <summary>
		/// The hex code view
		/// </summary>
		/// <returns>The hex code view</returns>
		public string GetHexCompiledString()
		{
			return HexDebug.GetByteSequenceString((byte)ArgumentCompileType.Double)+CompilableTokensList.HexCompiledStringInTokenSpace+HexDebug.GetByteSequenceString(internalValue);
		}

		/// <summary>
		/// The class that implements the debugging information
		/// </summary>
		private static class DebugInfo
		{
			/// <summary>
			/// A general debug info switch
			/// </summary>
			internal static bool General = false;
		}

		/// <summary>
		/// The byte stream view
		/// </summary>
		/// <returns>The byte stream view</returns>
		public byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			rv[0] = (byte)ArgumentCompileType.Double;
			HexDebug.WriteIf(DebugInfo.General, rv[0]);
			unsafe
			{
				double internalValueCopy = internalValue;
				byte* valueToBeAddedAsByteSequence = (byte*)&internalValueCopy;
				// Eight value bytes follow the type byte, in machine memory order.
				for(ushort i=0; i<sizeof(double); ++i)
				{
					rv[sizeof(byte)/*the token-id byte*/+i]=*(valueToBeAddedAsByteSequence+i);
					HexDebug.WriteIf(DebugInfo.General, *(valueToBeAddedAsByteSequence+i));
				}
			}
			return rv;
		}

		/// <summary>
		/// The size of the byte stream view
		/// </summary>
		/// <returns>The size of the byte stream view</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// 1 type byte + 8 value bytes = 9.
			return (ushort)(sizeof(byte)+sizeof(double));
		}

		/// <summary>
		/// A useful informative string
		/// </summary>
		/// <returns>A useful informative string</returns>
		public override string ToString()
		{
			return GetGPLCodeString()+" > "+GetHexCompiledString();
		}
	}

	/// <summary>
	/// The compilable token encapsulating an Operand
	/// </summary>
	public sealed class CompilableOperand : ICompilable
	{
		/// <summary>
		/// A bad operand exception
		/// </summary>
		public class BadOperandException : Exception
		{
			/// <summary>
			/// The bad operand
			/// </summary>
			private Operand operand;

			/// <summary>
			/// The bad operand
			/// </summary>
			public Operand Operand
			{
				get
				{
					return operand;
				}
			}

			/// <summary>
			/// The bad operand
			/// </summary>
			/// <param name="badOp">The bad operand</param>
			public BadOperandException(Operand badOp) : base(badOp.ToString())
			{
				operand = badOp;
			}
		}

		/// <summary>
		/// The internal value
		/// </summary>
		private Operand internalValue;

		/// <summary>
		/// The hex code
		/// </summary>
		private string hexCode = null;

		/// <summary>
		/// The value
		/// </summary>
		public Operand Value
		{
			get
			{
				return internalValue;
			}

			set
			{
				internalValue = value;
			}
		}

		/// <summary>
		/// The initializing constructor
		/// </summary>
		/// <param name="value">The value</param>
		public CompilableOperand(Operand value)
		{
			internalValue = value;
			// Only the operands listed here are accepted. Any other value throws
			// BadOperandException, and the catch rethrows a new one, so callers only ever see that
			// type.
			try
			{
 				switch(value)
				{
					case Operand.Somma: hexCode="022B"; break;
					case Operand.Sottrazione: hexCode="022D"; break;
					case Operand.Moltiplicazione: hexCode="022A"; break;
					case Operand.Divisione: hexCode="022F"; break;
					case Operand.Modulo: hexCode="0225"; break;
					case Operand.Potenza: hexCode="025E"; break;
					case Operand.CambioSegno: hexCode="017E"; break;
					case Operand.Assoluto: hexCode="0161"; break;
					case Operand.Arrotonda: hexCode="0172"; break;
					case Operand.Tronca: hexCode="0123"; break;
					case Operand.Radice: hexCode="0176"; break;
					case Operand.LogE: hexCode="016E"; break;
					case Operand.Log10: hexCode="016C"; break;
					case Operand.Esponenziale: hexCode="0165"; break;
					case Operand.Seno: hexCode="0173"; break;
					case Operand.Coseno: hexCode="0163"; break;
					case Operand.Tangente: hexCode="0174"; break;
					case Operand.Arcoseno: hexCode="0153"; break;
					case Operand.Arcocoseno: hexCode="0143"; break;
					case Operand.Arcotangente: hexCode="0154"; break;
					default: throw new BadOperandException(internalValue);
				}
			}
			catch
			{
				throw new BadOperandException(internalValue);
			}
		}

		/// <summary>
		/// The default constructor (the operand is 0)
		/// </summary>
		public CompilableOperand()
		{
			// This path skips the check done in the other constructor. The text view throws later
			// if this value is not one of the listed operands.
			internalValue = (Operand)0;
            hexCode = null;
		}

		/// <summary>
		/// The equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator==(CompilableOperand lhs, CompilableOperand rhs)
		{
            if(Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if(Object.ReferenceEquals(lhs, null) && !Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            if(!Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return (lhs.internalValue==rhs.internalValue);
		}

		/// <summary>
		/// The not equals operator
		/// </summary>
		/// <param name="lhs">The left operand</param>
		/// <param name="rhs">The right operand</param>
		/// <returns>The result of the comparison</returns>
		public static bool operator!=(CompilableOperand lhs, CompilableOperand rhs)
		{
			return !(lhs==rhs);
		}


		/// <summary>
		/// The hash function
		/// </summary>
		/// <returns>The hash function</returns>
		public override int GetHashCode()
		{
			return internalValue.GetHashCode();
		}

		/// <summary>
		/// The equals method
		/// </summary>
		/// <param name="obj">The obj</param>
		/// <returns>True if equal</returns>
		public override bool Equals(object obj)
		{
			if(!(obj is CompilableOperand))
				return false;
			
			return (this == (CompilableOperand)obj);
		}

		/// <summary>
		/// The gpl code view
		/// </summary>
		/// <returns>The gpl code view</returns>
		public string GetGPLCodeString()
		{
			switch(internalValue)
			{
				case Operand.Somma: return "+";
				case Operand.Sottrazione: return "-";
				case Operand.Moltiplicazione: return "*";
				case Operand.Divisione: return "/";
				case Operand.Modulo: return "%";
				case Operand.Potenza: return "^";
				// Negation and subtraction share "-" in the text view; only the compiled operand
				// value tells them apart.
				case Operand.CambioSegno: return "-";
				case Operand.Assoluto: return "ABS";
				case Operand.Arrotonda: return "ROUND";
				case Operand.Tronca: return "TRUNC";
				case Operand.Radice: return "SQR";
				case Operand.LogE: return "LOG";
				case Operand.Log10: return "LOGDEC";
				case Operand.Esponenziale: return "EXP";
				case Operand.Seno: return "SIN";
				case Operand.Coseno: return "COS";
				case Operand.Tangente: return "TAN";
				case Operand.Arcoseno: return "ARCSIN";
				case Operand.Arcocoseno: return "ARCCOS";
				case Operand.Arcotangente: return "ARCTAN";
				// An unlisted operand throws here, and so does ToString, which calls this method.
				default: throw new BadOperandException(internalValue);
			}
		}

		/// <summary>
		/// The hex code view
		/// </summary>
		/// <returns>The hex code view</returns>
		public string GetHexCompiledString()
		{
			// The hex view shows the operand type byte, then the operand value.
			return HexDebug.GetByteSequenceString((byte)ArgumentCompileType.Operand)+CompilableTokensList.HexCompiledStringInTokenSpace+HexDebug.GetByteSequenceString((ushort)internalValue);
		}

		/// <summary>
		/// The compiled byte stream
		/// </summary>
		/// <returns>The byte stream</returns>
		public byte[] GetCompiledByteStream()
		{
			byte[] rv = new byte[GetCompiledByteStreamSize()];
			rv[0] = (byte)ArgumentCompileType.Operand;
			HexDebug.WriteIf(DebugInfo.General, rv[0]);

			unsafe
			{
				// The enum value is cast to two bytes, so only its low 16 bits are compiled.
				ushort internalValueCopy = (ushort)internalValue;
				byte* valueToBeAddedAsByteSequence = (byte*)&internalValueCopy;
				for(ushort i=0; i<sizeof(ushort); ++i)
				{
					rv[sizeof(byte)/*the token-id byte*/+i]=*(valueToBeAddedAsByteSequence+i);
					HexDebug.WriteIf(DebugInfo.General, *(valueToBeAddedAsByteSequence+i));
				}
			}
			return rv;
		}

		/// <summary>
		/// The class that implements the debugging information
		/// </summary>
		private static class DebugInfo
		{
			/// <summary>
			/// A general debug info switch
			/// </summary>
			internal static bool General = false;
		}

		/// <summary>
		/// The size of the byte stream
		/// </summary>
		/// <returns>The size of the byte stream</returns>
		public ushort GetCompiledByteStreamSize()
		{
			// 1 type byte + 2 operand bytes = 3.
			return  (ushort)(sizeof(byte)+sizeof(ushort));
		}

		/// <summary>
		/// Usefull informative string
		/// </summary>
		/// <returns>Usefull informative string</returns>
		public override string ToString()
		{
			return GetGPLCodeString()+" > "+GetHexCompiledString();
		}
	}
}
