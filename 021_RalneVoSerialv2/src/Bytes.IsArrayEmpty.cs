using System;

namespace RalneVo.Serial.v2 {
    public partial class Bytes {
        /// <summary>
        /// True when the object holds no array or an array without elements.
        /// </summary>
        public static bool IsArrayEmpty(ref object oArray) {
            Array array = oArray as Array;
            return array == null || array.Length == 0;
        }
    }
}
