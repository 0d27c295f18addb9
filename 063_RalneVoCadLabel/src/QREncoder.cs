using System;
using System.Collections.Generic;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;

// QR engine behind QRCodeEncoder: the symbol is built by ZXing.Net's QR encoder.

namespace RalneVo.CadLabel
{
	/// <summary>
	/// Base of QRCodeEncoder: encodes a text into the module matrix (true = dark module).
	/// </summary>
	internal class QREncoder
	{
		private int mModuleSize = 2;
		private int mQuietZone = 8;
		private ErrorCorrection mErrorCorrection = ErrorCorrection.M;
		private int mECIAssignValue = -1;

		/// <summary>Modules, indexed [row, column]; null before a successful Encode.</summary>
		public bool[,] QRCodeMatrix { get; private set; }
		/// <summary>Modules on one side of the symbol.</summary>
		public int QRCodeDimension { get; private set; }
		/// <summary>Side of the image in pixels: modules times module size, plus the quiet zone on both sides.</summary>
		public int QRCodeImageDimension { get { return QRCodeDimension * ModuleSize + 2 * QuietZone; } }
		public int ModuleSize { get { return mModuleSize; } set { mModuleSize = value; } }
		public int QuietZone { get { return mQuietZone; } set { mQuietZone = value; } }
		public ErrorCorrection ErrorCorrection { get { return mErrorCorrection; } set { mErrorCorrection = value; } }
		/// <summary>ECI character set number written in the symbol; -1 leaves it out.</summary>
		public int ECIAssignValue { get { return mECIAssignValue; } set { mECIAssignValue = value; } }

		/// <summary>
		/// Encodes the text; false (and no matrix) when it is empty or does not fit a QR symbol.
		/// </summary>
		public bool Encode(string StringToEncode)
		{
			QRCodeMatrix = null;
			QRCodeDimension = 0;
			if (string.IsNullOrEmpty(StringToEncode))
				return false;
			Dictionary<EncodeHintType, object> Hints = new Dictionary<EncodeHintType, object>();
			if (ECIAssignValue >= 0) {
				CharacterSetECI Eci = CharacterSetECI.getCharacterSetECIByValue(ECIAssignValue);
				if (Eci == null)
					return false;
				Hints[EncodeHintType.CHARACTER_SET] = Eci.EncodingName;
			}
			else if (!IsLatin1(StringToEncode)) {
				Hints[EncodeHintType.CHARACTER_SET] = "UTF-8";
			}
			QRCode Code;
			try {
				Code = Encoder.encode(StringToEncode, ToLevel(ErrorCorrection), Hints);
			}
			catch (WriterException) {
				return false;
			}
			ByteMatrix Matrix = Code.Matrix;
			int Dimension = Matrix.Width;
			bool[,] Modules = new bool[Dimension, Dimension];
			for (int y = 0; y < Dimension; y++) {
				for (int x = 0; x < Dimension; x++) {
					Modules[y, x] = Matrix[x, y] == 1;
				}
			}
			QRCodeMatrix = Modules;
			QRCodeDimension = Dimension;
			return true;
		}

		private static bool IsLatin1(string Text)
		{
			foreach (char c in Text) {
				if (c > 0xFF)
					return false;
			}
			return true;
		}

		private static ErrorCorrectionLevel ToLevel(ErrorCorrection Level)
		{
			switch (Level) {
				case ErrorCorrection.L: return ErrorCorrectionLevel.L;
				case ErrorCorrection.Q: return ErrorCorrectionLevel.Q;
				case ErrorCorrection.H: return ErrorCorrectionLevel.H;
				default: return ErrorCorrectionLevel.M;
			}
		}
	}
}
