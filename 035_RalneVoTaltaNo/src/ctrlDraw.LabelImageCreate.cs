/*
 * Builds the raster image for the nest label: a white page at the label's pixel size, plus a
 * separate transparent image with the item outline. Before drawing, every label item is reset to
 * its default value. If an item with IdInfo 10027 exists, a single mm-per-pixel scale fits the
 * item's dimensions into that item's pixel box and centres it. That scale and origin are kept in
 * shared fields. The label's model image file, if present, is then copied unscaled into the page's
 * top-left corner.
 */
#region Imports
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using DevComponents.DotNetBar.Ribbon;

using RalneVo.CadGeos.v2;
using RalneVo.CadDialogs;	


using ClassSquare = RalneVo.ClsSquare.ClassSquare;

#endregion

namespace RalneVo.TaltaNo {
	public partial class ctrlDraw {
		#region Nest

		#region Methods
		/// <summary>
		/// Returns false only when bNest_IsLabelAll is set. Otherwise it returns true, even if no
		/// outline image or model image was produced.
		/// </summary>
		bool CreateImageForLabel()
		{
			if (bNest_IsLabelAll)
				return false;
			bNest_IsPicLabel = false;
			nNest_ImageLabel = -1;

			Size sz = CommonSet.mNest_ProtoLabel.LabelSizePixel;
			picNest_Bitmap = new Bitmap(sz.Width, sz.Height);
			if (picNest_Bitmap == null)
				return false;

			// If SetResolution throws, nDpi drops to 0, so the later images keep their default
			// resolution.
			int nDpi = CommonSet.mNest_ProtoLabel.SetDPI;
			try
			{
				if (nDpi > 0)
					picNest_Bitmap.SetResolution(nDpi, nDpi);
			}
			catch
			{
				nDpi = 0;
			}

			Point pnt0 = new Point(0, 0);
			Point pntSz;
			pntSz = new Point();

			// create Label (setup values)
			bNest_IsPicLabel = true;
			// Every item is reset to its DefValue. If several items have IdInfo 10027, the last
			// one wins.
			for (int xxx=0; xxx<CommonSet.mNest_ProtoLabel.Count; xxx++) {
				if (CommonSet.mNest_ProtoLabel[xxx].IdInfo == 10027)
					nNest_ImageLabel = xxx;

				CommonSet.mNest_ProtoLabel.WriteValue(xxx, CommonSet.mNest_ProtoLabel[xxx].DefValue);
			}

			if (nNest_ImageLabel >= 0) {
				// add Item Drawing
				sz = CommonSet.mNest_ProtoLabel[nNest_ImageLabel].ItemSizePixel;
				double pxItemX = (double)sz.Width;
				double pxItemY = (double)sz.Height;

				double mmItemX = mNest_DimItem.x;
				double mmItemY = mNest_DimItem.y;

				// The larger mm-per-pixel ratio makes the item fit on both axes. For example, a
				// 100x50 mm item in a 200x200 px box gives 0.5 and 0.25, so 0.5 is used, and the
				// box spans 100x100 mm.
				double mmXd = mmItemX / pxItemX;
				double mmYd = mmItemY / pxItemY;
				mNest_aspectXY = mmXd >= mmYd ? mmXd : mmYd;

				mmItemX = mNest_aspectXY * pxItemX;
				mmItemY = mNest_aspectXY * pxItemY;

				// Shifts the origin by half the spare extent to centre the item. In the example,
				// y0 moves down by (100-50)/2 = 25 mm.
				mNest_scale_x0 = mNest_ZeroItem.x - (mmItemX - mNest_DimItem.x) * 0.5;
				mNest_scale_y0 = mNest_ZeroItem.y - (mmItemY - mNest_DimItem.y) * 0.5;
				
				picNest_ImageOne = new Bitmap((int)pxItemX, (int)pxItemY);
				if (picNest_ImageOne == null) {
					nNest_ImageLabel = -1;
				} else {
					try	{
						if (nDpi > 0)
							picNest_ImageOne.SetResolution(nDpi, nDpi);
					}
					catch
					{
					}
		
					using (Graphics dc1 = Graphics.FromImage(picNest_ImageOne)) {
						CommonSet.AssignImageQuality(dc1);
						dc1.Clear(Color.Transparent);

						CAD_PNT3D pnt3d = new CAD_PNT3D(mNest_ZeroItem.x, mNest_ZeroItem.y, 0.0);
						Pic_PntToPoint(pnt3d, ref pnt0, false);

						pntSz.X = (int)Math.Round(mNest_DimItem.x / mNest_aspectXY, MidpointRounding.AwayFromZero);
						pntSz.Y = (int)Math.Round(mNest_DimItem.y / mNest_aspectXY, MidpointRounding.AwayFromZero);

						using (Pen ppp = new Pen(Color.Black)) {
							if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHOW || nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.HIDEKEEP)
								ppp.DashStyle = DashStyle.Dash;
							// pnt0 is the item's bottom-left corner, so the rectangle extends
							// upward. Subtracting 1 keeps the outline inside the drawn span, and
							// the minimum of 1 avoids a zero-size rectangle.
							dc1.DrawRectangle(ppp, pnt0.X, pnt0.Y - pntSz.Y, Math.Max(pntSz.X - 1, 1), Math.Max(pntSz.Y - 1, 1));
						}
					}
				}
			}

			using (Graphics dc2 = Graphics.FromImage(picNest_Bitmap)) {
				CommonSet.AssignImageQuality(dc2);
				// set background color
				dc2.Clear(Color.White);

				if ( !string.IsNullOrEmpty(CommonSet.mNest_ProtoLabel.ModelImage) 
					&& File.Exists(CommonSet.mNest_ProtoLabel.ModelImage) ) {
					// draw image
					Bitmap picTmp = null;
					try {
						using (FileStream fs = new FileStream(CommonSet.mNest_ProtoLabel.ModelImage, FileMode.Open, FileAccess.Read)) {
							// The whole file is read into memory first, so the file stream can
							// close before the bitmap is used.
							picTmp = new Bitmap(new MemoryStream(new BinaryReader(fs).ReadBytes((int)fs.Length)), true);
						}
					} catch {
						picTmp = null;
					}

					if (picTmp != null) {
						try {
							if (nDpi > 0)
								picTmp.SetResolution(nDpi, nDpi);
						}
						catch
						{
						}

						sz = CommonSet.mNest_ProtoLabel.LabelSizePixel;
						// The source rectangle is limited to the smaller of the label and the
						// image, so any larger image is cropped rather than scaled.
						Rectangle rc2 = new Rectangle(
							0, 0,
							Math.Min(sz.Width, picTmp.Width), Math.Min(sz.Height, picTmp.Height)
						);

						dc2.DrawImage(picTmp, 0, 0, rc2, GraphicsUnit.Pixel);
						picTmp.Dispose();
						picTmp = null;
					}
				}
			}
			return true;
		}
		#endregion

		#endregion
	} // endclass
} // endnamespace
