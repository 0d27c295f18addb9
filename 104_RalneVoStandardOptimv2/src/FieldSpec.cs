using System;

namespace RalneVo.StandardOptim.v2
{
    /// <summary>
    /// Represents a field of a brique.
    /// </summary>
    public struct FieldSpec
    {
        /// <summary>
        /// Name of the field.
        /// </summary>
        public string name;

        /// <summary>
        /// Type of the field.
        /// </summary>
        public Type type;

        /// <summary>
        /// Value of the field.
        /// </summary>
        public object value;
    }
}
