using System.Collections.Generic;

namespace RalneVo.DrariRex
{
    /// <summary>
    /// One parameter of a servo drive: its number (Name, shown as "Pn" + hex), its size in bytes,
    /// when a new value takes effect, its value and, from the description file, its text, its
    /// display format and the descriptions of its digits or values.
    /// </summary>
    public class Parameter
    {
        /// <summary>Hex: shown in hex with an "H" behind; IntDescribed: a value from a described list.</summary>
        public enum FormatEnum { Integer, Hex, IntDescribed }

        /// <summary>When a new value takes effect on the drive (the plant's number for it).</summary>
        public enum EnableTypeEnum { NoEnabled, Immediately, AfterPowerOn }

        public int Name;
        public int Size;
        public EnableTypeEnum EnableType;
        public int Value;
        public string Description;
        public bool EnableInverted;
        public FormatEnum ParameterFormat;
        /// <summary>Hex: one list a digit (Hex0 = lowest), its HexScript then the texts of Val0..ValF; IntDescribed: "" then the texts of Val0..Val49.</summary>
        public List<List<string>> HexDescription;
        /// <summary>Changed here and not yet sent to the drive.</summary>
        public bool Modified;

        public Parameter(int name, int size, EnableTypeEnum enableType, int value, string description, bool enableInverted, FormatEnum format, List<List<string>> hexDescription)
        {
            Name = name;
            Size = size;
            EnableType = enableType;
            Value = value;
            Description = description;
            EnableInverted = enableInverted;
            ParameterFormat = format;
            HexDescription = hexDescription;
        }
    }
}
