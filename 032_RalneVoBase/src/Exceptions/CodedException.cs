/*
 * Exception carrying a caller-chosen code of any type beside the message and inner exception. The
 * shorter constructors pass an empty message or a null inner exception to the full one.
 */
using System;

namespace RalneVo.Base.Exceptions {

	public class CodedException<ExceptionCodeType> : Exception { // here ExceptionCodeType is a generic parameter
    
		protected ExceptionCodeType code;

		#region - property -

		public ExceptionCodeType Code {
			get {
				return code;
			}
		}

		#endregion

		#region - constructors -

		public CodedException(ExceptionCodeType code) : this(code, "", null) {;}

		public CodedException(ExceptionCodeType code, Exception innerException) : this(code, "", innerException) {;}

		public CodedException(ExceptionCodeType code, string message) : this(code, message, null) {;}

		public CodedException(ExceptionCodeType code, string message, Exception innerException) : base(message, innerException) {
			this.code = code;
		}

		#endregion
		
        #region - override of basic methods -

        /// <summary>
        /// Shows only the code, leaving out the message and the inner exception.
        /// </summary>
        public override string ToString() {
            return "code: " + code;
        }

        #endregion
        
    }

}
