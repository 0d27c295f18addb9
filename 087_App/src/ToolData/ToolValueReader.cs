/*
 * Reads named values from a Tool, with one accessor per key. Anything absent or unreadable becomes
 * a default: 0 for ints, 0.0 for doubles, an empty string for the name and null for arrays. Each
 * key comes from LookupTable.GetString by index. The accessors share two helpers: TryGetValue for
 * scalars and TryGetArray for double arrays. Neither helper lets an exception out, so a failing
 * lookup or a value of the wrong type gives the default instead of an error.
 */
namespace ToolData
{
    using System;
    using RalneVo.Tecno.v2;
    using u;

    internal class ToolValueReader
    {
        private Tool tool;

        /// <summary>
        /// A null tool is allowed; every accessor then returns its default.
        /// </summary>
        internal ToolValueReader(Tool theTool)
        {
            this.tool = theTool;
        }

        internal double FirstValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        /// <summary>
        /// Returns the copy made by TryGetArray, so writing into it leaves the tool's own array
        /// unchanged.
        /// </summary>
        internal double[] ValueArray()
        {
            object value = new object();
            return (!this.TryGetArray(LookupTable.GetString(0x12), ref value) ? null : ((double[]) value));
        }

        internal double SecondValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x22), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double[] SecondArray()
        {
            object value = new object();
            double[] values = (!this.TryGetArray(LookupTable.GetString(0x3e), ref value) ? null : ((double[]) value));
            return values;
        }

        internal double[] ThirdArray()
        {
            object value = new object();
            double[] values = (!this.TryGetArray(LookupTable.GetString(0x56), ref value) ? null : ((double[]) value));
            return values;
        }

        internal double[] FourthArray()
        {
            object value = new object();
            double[] values = (!this.TryGetArray(LookupTable.GetString(110), ref value) ? null : ((double[]) value));
            return values;
        }

        internal double ThirdValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x86), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        /// <summary>
        /// This key is exempt from the numeric check in TryGetValue, so any stored value is
        /// accepted and turned into text.
        /// </summary>
        internal string NameValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x98), ref value) ? string.Empty : Convert.ToString(value));
        }

        internal double[] FifthArray()
        {
            object value = new object();
            return (!this.TryGetArray(LookupTable.GetString(0xb2), ref value) ? null : ((double[]) value));
        }

        /// <summary>
        /// Convert.ToInt32 runs outside the helpers' try, so a stored number beyond the int range
        /// throws OverflowException to the caller. A fractional value rounds to the nearest even
        /// integer: for example, 2.5 gives 2 and 3.5 gives 4. The same holds for every int
        /// accessor.
        /// </summary>
        internal int FirstInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0xc6), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal double FourthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0xd6), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double FifthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0xea), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double SixthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0xfe), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal int SecondInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x11e), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal double[] SixthArray()
        {
            object value = new object();
            double[] values = (!this.TryGetArray(LookupTable.GetString(0x13a), ref value) ? null : ((double[]) value));
            return values;
        }

        /// <summary>
        /// This key is stored as an array, and TryGetValue returns only element 0, so an empty
        /// array reads as 0.0.
        /// </summary>
        internal double SeventhValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x152), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal int ThirdInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(370), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal double EighthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x184), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double NinthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x196), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double TenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x1a8), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double EleventhValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x1ba), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal int FourthInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x1ce), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal int FifthInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x1e6), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal int SixthInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x1f6), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal int SeventhInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x206), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal int EighthInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x224), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal double TwelfthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x23c), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        /// <summary>
        /// Same as SeventhValue: only element 0 of the stored array is read.
        /// </summary>
        internal double ThirteenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x256), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double FourteenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(632), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal int NinthInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x28c), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal double FifteenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x29e), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double SixteenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x2c4), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double SeventeenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x2e6), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal double EighteenthValue()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x316), ref value) ? 0.0 : Convert.ToDouble(value));
        }

        internal int TenthInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(840), ref value) ? 0 : Convert.ToInt32(value));
        }

        internal int EleventhInt()
        {
            object value = new object();
            return (!this.TryGetValue(LookupTable.GetString(0x368), ref value) ? 0 : Convert.ToInt32(value));
        }

        /// <summary>
        /// Succeeds only when the indexer, any array step and the numeric check all finish without
        /// throwing; whatever any of them throws becomes false.
        /// </summary>
        private bool TryGetValue(string key, ref object value)
        {
            if (this.tool == null)
            {
                return false;
            }
            try
            {
                object raw = this.tool[key].Value;
                // These two keys hold arrays. Casting to double[] and taking index 0 throws for a
                // value that is not an array or is an empty one, and the catch turns that into
                // false.
                if ((key == LookupTable.GetString(0x152)) || (key == LookupTable.GetString(0x256)))
                {
                    double[] values = (double[]) raw;
                    value = values[0];
                }
                else
                {
                    value = raw;
                }
                // A scalar that is no number (blank or other text, an array) throws here, inside
                // the try, and reads as absent; only the name is text.
                if (key != LookupTable.GetString(0x98))
                {
                    Convert.ToDouble(value);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fails when the tool is null, or when the stored value is not a double[] or is null,
        /// since source.Length then throws.
        /// </summary>
        private bool TryGetArray(string key, ref object value)
        {
            if (this.tool == null)
            {
                return false;
            }
            try
            {
                double[] source = (double[]) this.tool[key].Value;
                // Array.Copy into a new array keeps callers from changing the array the tool
                // holds.
                double[] copy = new double[source.Length];
                Array.Copy(source, copy, copy.Length);
                value = copy;
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
