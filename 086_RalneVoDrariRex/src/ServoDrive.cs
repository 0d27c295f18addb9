using System.Collections.Generic;

namespace RalneVo.DrariRex
{
    /// <summary>
    /// A servo drive of the plant (or, in the description lists, a drive type) and its parameters,
    /// in the order the plant numbers them.
    /// </summary>
    public class ServoDrive
    {
        /// <summary>The plant's type numbers: 0 is an empty place.</summary>
        public enum ServoTypeEnum { NoServoDrive, SigmaII, SigmaVRotary, SigmaVAnalog, SigmaVLinear, OmronG5 }

        private readonly List<Parameter> _parameters = new List<Parameter>();

        public ServoTypeEnum ServoType;
        public string Name;

        public ServoDrive() : this(ServoTypeEnum.NoServoDrive, "") { }

        public ServoDrive(ServoTypeEnum type, string name)
        {
            ServoType = type;
            Name = name;
        }

        public List<Parameter> GetParameters()
        {
            return _parameters;
        }

        public void AddParameter(int name, int size, Parameter.EnableTypeEnum enableType, int value, string description, bool enableInverted, Parameter.FormatEnum format, List<List<string>> hexDescription)
        {
            _parameters.Add(new Parameter(name, size, enableType, value, description, enableInverted, format, hexDescription));
        }

        /// <summary>Sets the value of the parameter at index; true when it changed (it is then marked as modified).</summary>
        public bool UpdateParameter(int index, int value)
        {
            Parameter par = _parameters[index];
            if (par.Value == value)
                return false;
            par.Value = value;
            par.Modified = true;
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
