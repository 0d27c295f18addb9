using System;
using RalneVo.Base.Exceptions;

namespace ISOCNC.ISO.Errors
{
	/// <summary>
	/// An error of an ISO program: its code and the one-based number of the ISO line where it was found
	/// (0 where no line is known). Without a message of its own, the message is the code's main text.
	/// </summary>
	public class ISOException : CodedException<ISOExceptionCode>
	{
		private readonly int lineNumber;

		public ISOException(ISOExceptionCode code) : this(code, 0) { }

		public ISOException(ISOExceptionCode code, int lineNumber)
			: this(code, lineNumber, ISOExceptionMessagesManager.GetMainMessageOf(code), null) { }

		public ISOException(ISOExceptionCode code, int lineNumber, string message) : this(code, lineNumber, message, null) { }

		public ISOException(ISOExceptionCode code, int lineNumber, string message, Exception innerException)
			: base(code, message, innerException)
		{
			this.lineNumber = lineNumber;
		}

		public int LineNumber { get { return this.lineNumber; } }

		public override string ToString()
		{
			return "code: " + this.code + ", line: " + this.lineNumber + ", " + this.Message;
		}
	}

	public sealed class ISOErrorComeAcrossEventArgs : EventArgs
	{
		private readonly ISOException isoException;

		public ISOErrorComeAcrossEventArgs(ISOException isoException)
		{
			this.isoException = isoException;
		}

		public ISOException ISOException { get { return this.isoException; } }
	}

	public delegate void ISOErrorComeAcrossEventHandler(object sender, ISOErrorComeAcrossEventArgs e);
}
