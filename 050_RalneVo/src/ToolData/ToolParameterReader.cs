/*
 * Reads single parameters of one Tool by id, one method per id. Each id comes from Messages.bii
 * with the number that ends the method's name. Scalar readers go through GetPointerSimple and
 * convert the object it returns. Array readers go through GetPointerVect or GetPointerVectShort,
 * which return a new copy of the stored array. No read failure escapes as an exception: a null
 * tool, a failed lookup or a wrong type makes the helper return false, and the reader then gives
 * its default of 0, null or string.Empty.
 */
using System;
using System.Windows.Forms;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
using RalneVo.CadGeos.v2;
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.ClassLibraries;
using ad;


namespace ToolData
{
    internal class ToolParameterReader
    {
        /// <summary>
        /// The tool may be null; every helper then returns false, so each reader gives its default.
        /// </summary>
        private Tool tTool;

        internal ToolParameterReader(Tool tool)
        {
            tTool = tool;
        }

        /// <summary>
        /// Returns a copy of the array stored under the id of entry 0, or null when it cannot be
        /// read as double[].
        /// </summary>
        internal double[] ReadDoubleArrayAt0()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(0), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        /// <summary>
        /// Returns the value under the id of entry 16 as a double, or 0 when the read fails, so the
        /// caller cannot tell a stored 0 from a failed read.
        /// </summary>
        internal double ReadDoubleAt16()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(16), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double[] ReadDoubleArrayAt44()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(44), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        internal double[] ReadDoubleArrayAt68()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(68), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        internal double[] ReadDoubleArrayAt92()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(92), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        /// <summary>
        /// This is the only text reader. GetPointerSimple skips its number check for this id, so
        /// any stored value comes back through Convert.ToString.
        /// </summary>
        internal string ReadStringAt116()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(116), ref _value))
            {
                return Convert.ToString(_value);
            }

            return string.Empty;
        }

        /// <summary>
        /// Array readers return null on failure, so callers must test for null before indexing the
        /// result.
        /// </summary>
        internal double[] ReadDoubleArrayAt142()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(142), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }

        /// <summary>
        /// Int readers use Convert.ToInt32, which rounds a stored fraction to the nearest integer
        /// with halves going to even: 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        internal int ReadIntAt162()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(162), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }

        internal double ReadDoubleAt178()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(178), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt198()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(198), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt218()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(218), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal int ReadIntAt250()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(250), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }

        internal double[] ReadDoubleArrayAt282()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(282), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        internal double[] ReadDoubleArrayAt306()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(306), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        /// <summary>
        /// Convert.ToInt32 throws OverflowException for a value outside the int range. That throw
        /// happens here, outside the helper's try, and reaches the caller.
        /// </summary>
        internal int ReadIntAt338()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(338), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal int ReadIntAt356()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(356), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt376()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(376), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt394()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(394), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt412()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(412), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt430()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(430), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal int ReadIntAt450()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(450), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }

        /// <summary>
        /// Short arrays have their own helper because a short[] cannot be cast to double[]; a
        /// double[] stored under this id gives null.
        /// </summary>
        internal short[] ReadShortArrayAt478()
        {
            object _value = new object();
            if (GetPointerVectShort(Messages.bii(478), ref _value))
            {
                return (short[])_value;
            }

            return null;
        }

        internal int ReadIntAt516()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(516), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal short[] ReadShortArrayAt540()
        {
            object _value = new object();
            if (GetPointerVectShort(Messages.bii(540), ref _value))
            {
                return (short[])_value;
            }

            return null;
        }

        internal int ReadIntAt568()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(568), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal int ReadIntAt584()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(584), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal int ReadIntAt600()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(600), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt624()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(624), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        /// <summary>
        /// Returns the whole array under the id of entry 636, while GetPointerSimple, given the
        /// same id, keeps only its first element.
        /// </summary>
        internal double[] ReadDoubleArrayAt636()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(636), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }

        /// <summary>
        /// Follows the same pattern as the other scalar readers: the id comes from Messages.bii,
        /// and any failure gives 0.
        /// </summary>
        internal double ReadDoubleAt670()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(670), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }

        internal int ReadIntAt690()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(690), ref _value))
            {
                return Convert.ToInt32(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt708()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(708), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt746()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(746), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double[] ReadDoubleArrayAt780()
        {
            object _value = new object();
            if (GetPointerVect(Messages.bii(780), ref _value))
            {
                return (double[])_value;
            }

            return null;
        }
        internal double ReadDoubleAt818()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(818), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }
        internal double ReadDoubleAt866()
        {
            object _value = new object();
            if (GetPointerSimple(Messages.bii(866), ref _value))
            {
                return Convert.ToDouble(_value);
            }

            return 0;
        }

        /// <summary>
        /// On true, module holds the raw stored value and the caller converts it. module may
        /// already have been overwritten when false comes back, so callers read it only on true.
        /// </summary>
        private bool GetPointerSimple(string id, ref object module)
        {
            if (tTool == null)
            {
                return false;
            }

            try
            {
                // Any exception from the lookup or from Value is caught below and becomes false.
                object _value = tTool[id].Value;

                // The value under the id of entry 636 is an array, and only element 0 is kept. An
                // empty array throws IndexOutOfRangeException, which gives false.
                if (id == Messages.bii(636))
                {
                    double[] obj = (double[])_value;
                    module = obj[0];
                }
                else
                {
                    module = _value;
                }

                // A scalar that is no number (blank or other text, an array) throws here, inside
                // the try, and gives false; only the id of entry 116 holds text.
                if (id != Messages.bii(116))
                {
                    Convert.ToDouble(module);
                }
            }
            catch
            {
                // Every exception is swallowed, so callers cannot tell a failed lookup from a
                // value of the wrong type.
                return false;
            }

            return true;
        }

        /// <summary>
        /// On success module holds a new double[] of the same length, so callers can change it
        /// without touching the array stored in the tool.
        /// </summary>
        private bool GetPointerVect(string id, ref object module)
        {
            if (tTool == null)
            {
                return false;
            }

            try
            {
                // The cast throws for any non-null value that is not a double[], such as an int[]
                // or a single double. A null value casts without error, but array.Length then
                // throws. Both cases end in false.
                double[] array = (double[])tTool[id].Value;
                double[] newArray = new double[array.Length];
                Array.Copy(array, newArray, newArray.Length);

                module = newArray;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like GetPointerVect for Int16 arrays. The cast needs exactly short[], so an int[]
        /// or double[] gives false.
        /// </summary>
        private bool GetPointerVectShort(string id, ref object module)
        {
            if (tTool == null)
            {
                return false;
            }

            try
            {
                // A null value passes the cast but makes array.Length throw, which also ends in
                // false.
                Int16[] array = (Int16[])tTool[id].Value;
                Int16[] newArray = new Int16[array.Length];
                Array.Copy(array, newArray, newArray.Length);

                module = newArray;
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
