using System;
using System.Collections.Generic;
using RalneVo.MacTecno.v2;

namespace Barcode4._2
{
    /// <summary>The values the barcode program shares: the verify results, a list row, the areas.</summary>
    public static class Values
    {
        public enum VerifyResult
        {
            FinishedContinued,
            FinishedExicuted,
            CommandClear,
            CommandEnd,
            CommandSetpoint,
            CommandStart,
            CommandStop,
            BarcodeTooLong,
            NoEndLable,
            NoValidPartStrings,
            InvalidArea,
            InvalidArea2
        }

        /// <summary>One program of the list: name, area and the piece's dimensions as scanned.</summary>
        public class ListRow
        {
            public string Name = "";
            public string Area = "";
            public string Lenght = "";
            public string Height = "";
            public string Depth = "";
        }

        /// <summary>The bench areas by name ("N", "M", "NC", "N1Cbis" ...) and their number (#171): the list manager
        /// counts fields from 1 (ExeField + 1: N is 1, M is 2).</summary>
        public static readonly Dictionary<string, int> areaCode = AreaCodes();

        /// <summary>The fictitious areas by program name, read from FICTITIUSFIELDS.XML.</summary>
        public static readonly Dictionary<string, VirtualField> virtualArea = new Dictionary<string, VirtualField>();

        private static Dictionary<string, int> AreaCodes()
        {
            var codes = new Dictionary<string, int>();
            foreach (ExeField field in Enum.GetValues(typeof(ExeField)))
            {
                string name = field.ToString();
                codes[name.Substring(0, name.Length - "_Field".Length)] = (int)field + 1;
            }
            return codes;
        }
    }

    /// <summary>
    /// A fictitious area: a real area (BaseField) shifted by offsets and possibly mirrored; built from one
    /// field of FICTITIUSFIELDS.XML (name, base field, value, offset X, Y, Z, mirror, references).
    /// </summary>
    public class VirtualField
    {
        public string Program;
        public string BaseField;
        public string Depth;
        public string OffsetX;
        public string OffsetY;
        public string OffsetZ;
        public string Mirror;
        public string Coord;

        public VirtualField(string program, string spindle, string depth, string area16, string area17, string mask18, string mask29, string mirror, string coord29)
        {
            Program = program;
            BaseField = spindle;
            Depth = depth;
            OffsetX = area16;
            OffsetY = area17;
            OffsetZ = mask18;
            Mirror = mirror;
            Coord = coord29;
        }
    }
}
