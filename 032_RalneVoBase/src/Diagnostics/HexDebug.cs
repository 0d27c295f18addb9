/*
 * Turns primitive values and byte arrays into hexadecimal text by reading their raw in-memory
 * bytes. Each typed helper takes the address of its own parameter copy and hands that pointer and
 * the type's byte size to the pointer-based GetByteSequenceString, which formats every byte
 * through GetByteString. GetString(object) picks the helper by runtime type. The Write family
 * follows the same type dispatch but routes each byte to WriteByte instead of building a string.
 * No state is shared, so calls are independent of each other.
 */
using System;


namespace RalneVo.Base.Diagnostics {

	public static class HexDebug {


		public const string HexHeader = "0x";

		

		// ----------
		// funzioni private di analisi del dato di tipo elementare (ciascuna genera byte in esadecimale)

		private static string GetByteString (byte byteValue) {
			// Values up to 0x0F get a leading zero so that every byte is two hex digits: 0x0A
			// gives "0A" and 0xFF gives "FF".
			return (byteValue <= 0xF ? "0" : string.Empty) + byteValue.ToString("X");
		}
		
		private static unsafe string GetBooleanString (bool booleanValue) {
			// The pointer refers to the parameter copy, so it is valid only during this call; bool
			// is read as its single byte.
			return GetByteSequenceString((byte*)&booleanValue, 1);
		}

		private static unsafe string GetCharString (char charValue) {
			return GetByteSequenceString((byte*)&charValue, 2);
		}
		
		/// <summary>
		/// A decimal occupies 16 bytes, so this yields 32 hex digits.
		/// </summary>
		private static unsafe string GetDecimalString (decimal decimalValue) {
			return GetByteSequenceString((byte*)&decimalValue, 16);
		}

		private static unsafe string GetDoubleString (double doubleValue) {
			return GetByteSequenceString((byte*)&doubleValue, 8);
		}
		
		private static unsafe string GetInt16String (Int16 int16Value) {
			return GetByteSequenceString((byte*)&int16Value, 2);
		}
		
		/// <summary>
		/// Bytes are read in memory order rather than numeric order, so on a little-endian machine
		/// the Int32 value 1 gives "01000000".
		/// </summary>
		private static unsafe string GetInt32String (Int32 int32Value) {
			return GetByteSequenceString((byte*)&int32Value, 4);
		}
		
		private static unsafe string GetInt64String (Int64 int64Value) {
			return GetByteSequenceString((byte*)&int64Value, 8);
		}
		
		private static unsafe string GetUInt16String (UInt16 uint16Value) {
			return GetByteSequenceString((byte*)&uint16Value, 2);
		}

		private static unsafe string GetUInt32String (UInt32 uint32Value) {
			return GetByteSequenceString((byte*)&uint32Value, 4);
		}
		
		private static unsafe string GetUInt64String (UInt64 uint64Value) {
			return GetByteSequenceString((byte*)&uint64Value, 8);
		}

		
		// ----------

		private static string GetString (object value) {
			// Dispatches on the boxed runtime type, and each test needs an exact match. A float,
			// an sbyte, a string, a byte[] passed as object, or null all fall through to
			// NotImplementedException.
			if (value is bool)
				return GetBooleanString((bool)value);
			else if (value is byte)
				return GetByteString((byte)value);
			else if (value is char)
				return GetCharString((char)value);
			else if (value is decimal)
				return GetDecimalString((decimal)value);
			else if (value is double)
				return GetDoubleString((double)value);
			else if (value is short)
				return GetInt16String((Int16)value);
			else if (value is int)
				return GetInt32String((int)value);
			else if (value is long)
				return GetInt64String((long)value);
			else if (value is ushort)
				return GetUInt16String((UInt16)value);
			else if (value is uint)
				return GetUInt32String((UInt32)value);
			else if (value is ulong)
				return GetUInt64String((UInt64)value);
			else
				throw new NotImplementedException("HexDebug.GetString: oggetto di tipo non contemplato");
		}

		private static string GetString (byte[] byteArray) {
			string z = string.Empty;
			// An empty array gives an empty string; a null array throws when Length is read.
			for (int i = 0; i < byteArray.Length; i++) {
				z += GetByteString(byteArray[i]);
			}
			return z;
		}
		
		
		// ----------

		private static void WriteByte (byte byteValue) {
		}

		private static unsafe void WriteBoolean (bool booleanValue, bool newLine) {
			WriteByteSequence((byte*)&booleanValue, 1, newLine);
		}
		
		private static unsafe void WriteChar (char charValue, bool newLine) {
			WriteByteSequence((byte*)&charValue, 2, newLine);
		}
		
		private static unsafe void WriteDecimal (decimal decimalValue, bool newLine) {
			WriteByteSequence((byte*)&decimalValue, 16, newLine);
		}
		
		private static unsafe void WriteDouble (double doubleValue, bool newLine) {
			WriteByteSequence((byte*)&doubleValue, 8, newLine);
		}

		private static unsafe void WriteInt16 (Int16 int16Value, bool newLine) {
			WriteByteSequence((byte*)&int16Value, 2, newLine);
		}
		
		private static unsafe void WriteInt32 (Int32 int32Value, bool newLine) {
			WriteByteSequence((byte*)&int32Value, 4, newLine);
		}
		
		private static unsafe void WriteInt64 (Int64 int64Value, bool newLine) {
			WriteByteSequence((byte*)&int64Value, 8, newLine);
		}
		
		private static unsafe void WriteUInt16 (UInt16 uint16Value, bool newLine) {
			WriteByteSequence((byte*)&uint16Value, 2, newLine);
		}

		private static unsafe void WriteUInt32 (UInt32 uint32Value, bool newLine) {
			WriteByteSequence((byte*)&uint32Value, 4, newLine);
		}
		
		private static unsafe void WriteUInt64 (UInt64 uint64Value, bool newLine) {
			WriteByteSequence((byte*)&uint64Value, 8, newLine);
		}


		/// <summary>
		/// Uses the same type dispatch as GetString(object) and throws the same exception for
		/// unlisted types; every path ends in WriteByte, with one call per raw byte.
		/// </summary>
		private static void Write (object value, bool newLine) {
			if (value is bool)
				WriteBoolean((bool)value, newLine);
			else if (value is byte)
				WriteByte((byte)value);
			else if (value is char)
				WriteChar((char)value, newLine);
			else if (value is decimal)
				WriteDecimal((decimal)value, newLine);
			else if (value is double)
				WriteDouble((double)value, newLine);
			else if (value is short)
				WriteInt16((short)value, newLine);
			else if (value is int)
				WriteInt32((int)value, newLine);
			else if (value is long)
				WriteInt64((long)value, newLine);
			else if (value is ushort)
				WriteUInt16((ushort)value, newLine);
			else if (value is uint)
				WriteUInt32((uint)value, newLine);
			else if (value is ulong)
				WriteUInt64((ulong)value, newLine);
			else
				throw new NotImplementedException("HexDebug.Write: oggetto di tipo non contemplato");
		}

		private static void Write (byte[] byteArray, bool newLine) {
			for (int i = 0; i < byteArray.Length; i++) {
				WriteByte(byteArray[i]);
			}
		}
		
		
		// ----------
		// WriteByteSequence
			
		public static unsafe void WriteByteSequence (byte* pByte, UInt16 sequenceLength, bool newLine) {
			// The pointer must cover sequenceLength readable bytes; it advances one byte per step,
			// and each byte is passed to WriteByte.
			for (UInt16 i = (UInt16)0; i < sequenceLength; i++) {
				WriteByte(*pByte);
				pByte++;
			}
		}

		// ----------
		// metodi pubblici

		public static void Write (object value) {
			Write(value, false);
		}

		/// <summary>
		/// The value argument is evaluated at the call site even when condition is false; only the
		/// dispatch is skipped.
		/// </summary>
		public static void WriteIf (bool condition, object value) {
			if (condition)
				Write(value);
		}

		public static void WriteLine (object value) {
			Write(value, true);
		}

		public static void WriteLineIf (bool condition, object value) {
			if (condition)
				WriteLine(value);
		}

		
		// ----------
		// metodi pubblici (array)

		public static void Write (byte[] byteArray) {
			Write(byteArray, false);
		}

		public static void WriteIf (bool condition, byte[] byteArray) {
			if (condition)
				Write(byteArray);
		}

		public static void WriteLine (byte[] byteArray) {
			Write(byteArray, true);
		}

		public static void WriteLineIf (bool condition, byte[] byteArray) {
			if (condition)
				WriteLine(byteArray);
		}


		// ----------

		
		// GetByteSequenceString
		// I metodi seguenti non scrivono ma restituiscono nuove stringhe

		public static string GetByteSequenceString (object value) {
			// A byte[] typed as object reaches this overload and throws; the static type must be
			// byte[] for the array overload below to be chosen.
			return GetString(value);
		}
		
		public static string GetByteSequenceString (byte[] byteArray) {
			return GetString(byteArray);
		}
		
		/// <summary>
		/// Callers must guarantee sequenceLength readable bytes at pByte. A length of 0 returns an
		/// empty string, and the UInt16 parameter limits one call to 65535 bytes, which is 131070
		/// hex digits.
		/// </summary>
		public static unsafe string GetByteSequenceString (byte* pByte, UInt16 sequenceLength) {
			string hexString = string.Empty;
			for (UInt16 i = (UInt16)0; i < sequenceLength; i++) {
				hexString += GetByteString(*pByte);
				pByte++;
			}
			return hexString;
		}
		
	}
}
