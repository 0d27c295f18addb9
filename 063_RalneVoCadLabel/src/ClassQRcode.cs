/*
 * Turns a text string into a square QR code image. ClassQRcode checks the module size and quiet
 * zone, trims the input, and runs a QRCodeEncoder for at most two passes. The second pass uses a
 * module size scaled so the symbol fits the requested width. QRCodeEncoder paints the encoded
 * boolean matrix onto a bitmap: it fills the background, then draws each dark module as a square
 * offset by the quiet zone. A failed check adds a message to Errors and returns null, and an
 * exception during encoding also yields null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RalneVo.CadLabel;

// QRcode

namespace RalneVo.CadLabel
{
	/// <summary>
	/// QRcode
	/// </summary>
	internal sealed class ClassQRcode
	{
		/// <summary>
		/// Цвет обводки
		/// </summary>
		private Color mForeColor = Color.Black;
		/// <summary>
		/// Внутренний цвет
		/// </summary>
		private Color mBackColor = Color.White;
		private int mWidth = 150;
		private int mHeight = 150;
		/// <summary>
		/// Messages build up across calls, because nothing in this class clears the list.
		/// </summary>
		private readonly List<string> mErrors = new List<string>();
		private ErrorCorrection mErrorCorrection = ErrorCorrection.M;
		private int mModuleSize = 2;
		private int mQuietZone = 8;
		/// <summary>
		/// Цвет обводки
		/// </summary>
		internal Color ForeColor { get { return mForeColor; } set { mForeColor = value; } }
		/// <summary>
		/// Внутренний цвет
		/// </summary>
		internal Color BackColor { get { return mBackColor; } set { mBackColor = value; } }
		internal int Width { get { return mWidth; } set { mWidth = value; } }
		internal int Height { get { return mHeight; } set { mHeight = value; } }
		internal List<string> Errors { get { return mErrors; } }
		internal ErrorCorrection ErrorCorrection { get { return mErrorCorrection; } set { mErrorCorrection = value; } }
		internal int ModuleSize { get { return mModuleSize; } set { mModuleSize = value; } }
		internal int QuietZone { get { return mQuietZone; } set { mQuietZone = value; } }
		public ClassQRcode()
		{
			// Конструктор
			mForeColor = Color.Black;
		}
		internal Image Encode(string StringToEncode, int Width, int Height)
		{
			System.Drawing.Bitmap ResultBitmap = null;
			// The output is always square: the larger of the two requested sizes becomes both
			// width and height.
			this.Width = Math.Max(Width, Height);
			this.Height = this.Width;
			// Module size must lie in 1..100, and quiet zone must also lie in 1..100; any other
			// value stops the call before encoding.
			if ((ModuleSize < 1) || (ModuleSize > 100)) {
				Errors.Add(((ModuleSize < 1) ? ClassConstSpa.STR_ZooExpHtt0 : ClassConstSpa.STR_ATbVmrOdON5ubW6j_cD0.MakeString(2021)));
				return null;
			}
			if ((QuietZone < 1) || (QuietZone > 100)) {
				Errors.Add(ClassConstSpa.STR_ATbVmrOdON5ubW6j_cD0.MakeString(2099));
				return null;
			}
			int Eci = -1;
			string CorrectedStringToEncode = StringToEncode.Trim();
			if ((CorrectedStringToEncode.Length == 0)) {
				Errors.Add(ClassConstSpa.STR_ATbVmrOdON5ubW6j_cD0.MakeString(630));
				return null;
			}
			QRCodeEncoder QRencoder = new QRCodeEncoder();
			try {
				for (int Iter = 0; Iter < 2; Iter++) {
					QRencoder.ErrorCorrection = ErrorCorrection;
					QRencoder.ModuleSize = ModuleSize;
					QRencoder.QuietZone = QuietZone;
					QRencoder.ECIAssignValue = Eci;
					if (!QRencoder.Encode(CorrectedStringToEncode)) {
						break;
					}
					// The bitmap from the first pass is disposed before the second pass replaces
					// it.
					if (ResultBitmap != null) {
						ResultBitmap.Dispose();
						ResultBitmap = null;
					}
					using (SolidBrush BackBrush = new SolidBrush(BackColor))
					using (SolidBrush ForeBrush = new SolidBrush(ForeColor))
					using (Bitmap QrBitmap = QRencoder.CreateQRCodeBitmap(BackBrush, ForeBrush)) {
						// The copy keeps the image alive after the using block disposes the
						// encoder's bitmap.
						ResultBitmap = new Bitmap(QrBitmap);
					}
					// Stop after the second pass, or as soon as the image already has the
					// requested width.
					if ((ResultBitmap == null || Iter > 0 || this.Width <= 0 || ResultBitmap.Width == this.Width)) {
						break;
					}
					int CurWidth = ((QRencoder.QRCodeDimension * ModuleSize));
					int DestWidth = ((this.Width - (2 * QuietZone)));
					if (!(((CurWidth < DestWidth) && (ModuleSize < 100)) || ((CurWidth > DestWidth) && (ModuleSize > 1)))) {
						break;
					}
					// Integer scaling toward the target. For example, a 25-module symbol at
					// ModuleSize 2 gives CurWidth 50. With Width 150 and QuietZone 8, DestWidth is
					// 134, so the new size is 2*134/50 = 5. The adjusted values stay on the
					// instance after the call.
					int NewModuleSize = ((ModuleSize * DestWidth / CurWidth));
					if (NewModuleSize < 1) {
						NewModuleSize = 1;
					}
					else if (NewModuleSize > 100) {
						NewModuleSize = 100;
					}
					if (NewModuleSize == ModuleSize) {
						break;
					}
					ModuleSize = NewModuleSize;
					if (NewModuleSize == 1) {
						// When modules shrink to a single pixel, the quiet zone is reset to 4.
						QuietZone = 4;
					}
				}
			}
			catch {
				ResultBitmap = null;
			}
			QRencoder = null;
			return ResultBitmap;
		}
	}
	internal class QRCodeEncoder : QREncoder
	{
		static readonly byte[] PngFileSignature = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0X1A, 0X0A };
		static readonly byte[] PngIendChunk = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44, 0xae, 0x42, 0x60, 0x82 };
		/// <summary>
		/// The first brush paints the background and the second paints the dark modules. Returns
		/// null when no matrix has been encoded.
		/// </summary>
		public Bitmap CreateQRCodeBitmap(System.Drawing.Brush WhiteBrush, System.Drawing.Brush BlackBrush)
		{
			if (QRCodeMatrix == null) {
				return null;
			}
			int Dimension = QRCodeImageDimension;
			Bitmap QrCodeBitmap = new System.Drawing.Bitmap(Dimension, Dimension);
			if (QrCodeBitmap == null) {
				return null;
			}
			using (Graphics Graph = System.Drawing.Graphics.FromImage(QrCodeBitmap)) {
				TextDrawing.SetGraphicsHighQualityForTextRendering(Graph);
				Graph.FillRectangle(WhiteBrush, 0, 0, Dimension, Dimension);
				int YPos = QuietZone;
				int XPos = QuietZone;
				// The matrix is indexed [row, column]. X returns to the quiet-zone offset at the
				// start of each row.
				for (int y = 0; y < QRCodeDimension; y++) {
					for (int x = 0; x < QRCodeDimension; x++) {
						if (QRCodeMatrix[y, x]) {
							Graph.FillRectangle(BlackBrush, XPos, YPos, ModuleSize, ModuleSize);
						}
						XPos += ModuleSize;
					}
					XPos = QuietZone;
					YPos += ModuleSize;
				}
			}
			return QrCodeBitmap;
		}
	}
}
