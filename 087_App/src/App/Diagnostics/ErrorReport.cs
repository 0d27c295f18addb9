/*
 * Builds localized error texts for a cutting job. Initialize binds the job and a title, clears the
 * stored values and opens a language catalog. The Set methods record an error code together with
 * the catalog text for that code. BuildMessage, called directly or through FormatError, joins the
 * title, optional face, item and piece lines and the message into one string. All methods share
 * these fields, and BuildMessage reads the job, so Initialize must run first. A failed catalog
 * open is reported as error code -1 with the exception text and is not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;

using RalneVo.ClassLibraries;
using Cutting;
using Geometry;

namespace App.Diagnostics
{
    /// <summary>
    /// Holds the state of one report between Initialize and BuildMessage; every Set method
    /// overwrites only the fields it names.
    /// </summary>
    class ErrorReport
    {
        private CuttingJob job;
        private TpaLanguage language;
        private string message;
        private string title;
        /// <summary>
        /// 0 after Initialize; -1 marks both a failed catalog open and a custom text set through
        /// SetCustomError.
        /// </summary>
        private int errorCode;
        private int firstValue;
        private int secondValue;
        private int pieceCount;
        private int faceCode;
        private int itemCount;
        /// <summary>
        /// Once true it stays true, so later Initialize calls reset the fields but do not reopen
        /// the catalog.
        /// </summary>
        private bool isOpen;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ErrorReport() {
            this.language = new TpaLanguage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int GetErrorCode() {
            return this.errorCode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Initialize(string title, CuttingJob job) {
            this.job = job;
            this.title = title;
            this.errorCode = 0;
            this.firstValue = 0;
            this.secondValue = 0;
            this.pieceCount = 0;
            this.faceCode = 0;
            this.itemCount = 0;
            this.message = string.Empty;
            string path = TpaIni.GetDirSystem() + u.LookupTable.GetString(1208);
            // While the catalog is not open, each call tries again; a failure keeps isOpen false
            // and records -1 with the exception text.
            if (!this.isOpen) {
                try {
                    this.language.OpenRead(path);
                    this.isOpen = true;
                }
                catch (Exception ex) {
                    this.isOpen = false;
                    this.message = ex.Message;
                    this.errorCode = -1;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string BuildMessage() {
            StringBuilder sb = new StringBuilder(1000);
            sb.AppendLine(this.title).AppendLine();
            if (this.faceCode > 0) {
                sb.Append(this.language.GetMessage(4)).Append(u.LookupTable.GetString(1268)).AppendLine(FaceGeometry.BuildCode(this.faceCode));
            }
            if (this.itemCount > 0) {
                sb.Append(this.language.GetMessage(5)).Append(u.LookupTable.GetString(1268)).AppendLine(this.itemCount.ToString());
            }
            if (this.pieceCount > 0) {
                sb.Append(this.language.GetMessage(3)).Append(u.LookupTable.GetString(1268)).AppendLine(this.pieceCount.ToString()).AppendLine();
            }
            sb.AppendLine(this.message);
            // When the job's call type, taken as short, is 0, the text is cut to 253 characters; a
            // 300-character text loses its last 47.
            if ((short)this.job.GetCallType() == 0 && sb.Length > 253) {
                sb.Remove(253, sb.Length - 253);
            }
            return sb.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string FormatError(int messageId, int first, int second, int pieces, int items, int face) {
            this.firstValue = first;
            this.secondValue = second;
            this.pieceCount = pieces;
            this.itemCount = items;
            this.faceCode = face;
            this.message = this.language.GetMessage(messageId);
            return this.BuildMessage();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetError(int code) {
            // Stores the code and the catalog text for the same code without building the text;
            // BuildMessage does that later.
            this.errorCode = code;
            this.message = this.language.GetMessage(code);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetErrorWithValue(int code, int first) {
            this.errorCode = code;
            this.firstValue = first;
            this.message = this.language.GetMessage(code);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetErrorWithRange(int code, int first, int second) {
            this.errorCode = code;
            this.firstValue = first;
            this.secondValue = second;
            this.message = this.language.GetMessage(code);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetErrorWithCounts(int code, int first, int second, int pieces) {
            this.errorCode = code;
            this.firstValue = first;
            this.secondValue = second;
            this.pieceCount = pieces;
            this.message = this.language.GetMessage(code);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetFullError(int code, int first, int second, int pieces, int items, int face) {
            this.errorCode = code;
            this.firstValue = first;
            this.secondValue = second;
            this.pieceCount = pieces;
            this.itemCount = items;
            this.faceCode = face;
            this.message = this.language.GetMessage(code);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetCustomError(string text) {
            this.errorCode = -1;
            this.message = text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetMessage(int messageId) {
            return this.language.GetMessage(messageId);
        }
    }
}
