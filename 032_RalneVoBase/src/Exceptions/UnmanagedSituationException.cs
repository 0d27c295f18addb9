/*
 * Sealed exception that records a class name and a function name as plain strings along with a
 * message.
 */
using System;

namespace RalneVo.Base.Exceptions {

	public sealed class UnmanagedSituationException : Exception {

		#region - private members -

		private string className;
		private string functionName;

		#endregion

		#region - public properties -

		public string ClassName {
			get {
				return className;
			}
		}

		public string FunctionName {
			get {
				return functionName;
			}
		}

		#endregion

		#region - constructors -

		/// <summary>
		/// Both names are stored exactly as given, with no null check.
		/// </summary>
		public UnmanagedSituationException(string className, string functionName, string message) : base(message) {
			this.className = className;
			this.functionName = functionName;
		}

		#endregion

		#region - override of basic methods -

		/// <summary>
		/// The result holds only the two names; Message and the stack trace are not included.
		/// </summary>
		public override string ToString() {
			string classNameString = "Class: \"" + className + "\"";
			string functionNameString = "Function: " + functionName + "\"";

			return classNameString + ", " + functionNameString;
		}

		#endregion

	}

}
