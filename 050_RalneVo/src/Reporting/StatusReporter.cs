/*
 * Holds the status of one optimization run (an error code, up to five integer details, a message
 * and notes) and turns it into a text report. Begin resets all of it for a new run and loads the
 * language message table, which every Set method uses to turn an error code into its message text.
 * Callers check ErrorCode after each step and, when it is nonzero, call BuildReport to get the
 * text returned to the client. Every component given the same instance shares this state, and each
 * setter overwrites it, so the last one called wins.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Reporting
{
	internal class StatusReporter
	{
		// Metodi
		#region Metodi

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal StatusReporter()
		{
			this.language = new RalneVo.ClassLibraries.TpaLanguage();
		}

		#endregion

		// Campi
		#region Campi

		private App.Optimization.OptimizationJob job;
		private RalneVo.ClassLibraries.TpaLanguage language;
		private string message;
		private string notes;
		private string fileName;
		private int errorCode;
		private int errorValue1;
		private int errorValue2;
		private int errorValue3;
		private int errorTotal;
		private int errorValue4;
		private bool languageLoaded;

		#endregion

		// Proprietà
		#region Proprietà

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int ErrorCode()
		{
			return errorCode;
		}

		#endregion

		// Metodi
		#region Metodi

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Begin(string nomeFile, App.Optimization.OptimizationJob job)
		{
			this.job = job;
			fileName = nomeFile;
			// Clearing the code here also drops any code set before this call, such as 180 from an
			// abort request.
			errorCode = 0;
			errorValue1 = 0;
			errorValue2 = 0;
			errorValue3 = 0;
			errorTotal = 0;
			errorValue4 = 0;
			message = string.Empty;
			notes = string.Empty;

			string nomeFileLingua = RalneVo.ClassLibraries.TpaIni.GetDirSystem() + ad.Messages.bii(1616);

			// The language file is opened only once per instance; after a failed load the flag
			// stays false, so the next Begin tries again.
			if (!this.languageLoaded)
			{
				try
				{
					this.language.OpenRead(nomeFileLingua);
					this.languageLoaded = true;
				}
				catch (Exception ex)
				{
					// Code -1 with the exception text as message lets callers stop right after
					// Begin, since they check ErrorCode before going on.
					this.languageLoaded = false;
					this.message = ex.Message;
					this.errorCode = -1;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string BuildReport()
		{
			StringBuilder report = new StringBuilder(1000);

			report.AppendLine(this.fileName).AppendLine();

			// Each detail line is written only when its value is positive, so zero or negative
			// values add no line.
			if (errorTotal > 0)
			{
				report.Append(this.language.GetMessage(4)).Append(ad.Messages.bii(1600)).AppendLine(Pieces.PieceFrame.EncodeIntCopy(errorTotal));
			}
			if (errorValue4 > 0)
			{
				report.Append(this.language.GetMessage(5)).Append(ad.Messages.bii(1600)).AppendLine(errorValue4.ToString());
			}

			if (errorValue3 > 0)
			{
				report.Append(this.language.GetMessage(3)).Append(ad.Messages.bii(1600)).AppendLine(errorValue3.ToString()).AppendLine();
			}

			report.AppendLine(this.message);

			if (notes.Length > 0)
			{
				report.Append(this.notes);
			}

			// The job field is set only by Begin, so Begin must run before this method or this
			// call fails on a null reference.
			if (this.job.GetCallType() == App.Optimization.OptimizationJob.TipoChiamata.PLANCIA)
			{
				// Nella chiamata da Plancia il limit e' di 253
				if (report.Length > 253)
				{
					// Keeps only the first 253 characters; for example, a 300-character report
					// loses its last 47.
					report.Remove(253, report.Length - 253);
				}
			}

			return report.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetErrorCode(int code)
		{
			errorCode = code;
			this.message = this.language.GetMessage(code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetErrorWithCount(int code, int value1)
		{
			errorCode = code;
			errorValue1 = value1;
			this.message = this.language.GetMessage(code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetErrorWithCounts(int code, int value1, int value2)
		{
			errorCode = code;
			errorValue1 = value1;
			errorValue2 = value2;
			this.message = this.language.GetMessage(code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetErrorWithCountsAndTotal(int code, int value1, int value2, int value3)
		{
			errorCode = code;
			errorValue1 = value1;
			errorValue2 = value2;
			errorValue3 = value3;
			this.message = this.language.GetMessage(code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetFullError(int code, int value1, int value2, int value3, int value4, int total)
		{
			errorCode = code;
			errorValue1 = value1;
			errorValue2 = value2;
			errorValue3 = value3;
			errorValue4 = value4;
			errorTotal = total;
			this.message = this.language.GetMessage(code);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetRawError(string text)
		{
			// Unlike the other setters, this one stores the given text as the message instead of
			// looking it up in the language table, and always sets the code to -1.
			this.errorCode = -1;
			this.message = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetNotes(string text)
		{
			this.notes = text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetMessage(int code)
		{
			return this.language.GetMessage(code);
		}

		#endregion
	}
}
