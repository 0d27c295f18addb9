/*
 * Abstract exception that stores the name of an argument or property. Its four concrete subclasses
 * add nothing but their type, so catch clauses can tell the cases apart.
 */
using System;

namespace RalneVo.Base.Exceptions {

	public abstract class InvalidValueException : Exception {
    
		private string argumentOrPropertyName;

		#region - properties -

		public string ArgumentOrPropertyName {
			get {
				return argumentOrPropertyName;
			}
		}

		#endregion

		#region - constructors -

		/// <summary>
		/// base() leaves Message at the default Exception text; the name is reachable only through
		/// ArgumentOrPropertyName and ToString.
		/// </summary>
		public InvalidValueException(string argumentOrPropertyName) : base() {
			this.argumentOrPropertyName = argumentOrPropertyName;
		}

		#endregion

		#region - override of basic methods -

		/// <summary>
		/// Replaces the default text with the name alone; e.g. "width" gives: property or argument
		/// name: "width".
		/// </summary>
		public override string ToString() {
			return "property or argument name: \"" + argumentOrPropertyName + "\"";
		}

		#endregion
        
	}

    public class InvalidNegativeValueException : InvalidValueException
    {
        public InvalidNegativeValueException(string argumentOrPropertyName) : base(argumentOrPropertyName) { }
    }

    public class InvalidNegativeOrZeroValueException : InvalidValueException
    {
        public InvalidNegativeOrZeroValueException(string argumentOrPropertyName) : base(argumentOrPropertyName) { }
    }

    public class InvalidPoisiveOrZeroValueException : InvalidValueException
    {
        public InvalidPoisiveOrZeroValueException(string argumentOrPropertyName) : base(argumentOrPropertyName) { }
    }

    public class InvalidPositiveValueException : InvalidValueException
    {
        public InvalidPositiveValueException(string argumentOrPropertyName) : base(argumentOrPropertyName) { }
    }

}
