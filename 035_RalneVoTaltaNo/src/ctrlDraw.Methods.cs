/*
 * Renders piece and label images with GDI+ and handles keyboard input for the drawing panel.
 * CreateImageForPiece sets a uniform scale and origin so a piece fits one label item, then draws
 * the piece outline into picNest_ImageAll. The Pic_ methods convert drawing coordinates to pixels
 * through Pic_PntToPoint and draw text, barcodes, dots, lines and arcs onto the shared bitmaps,
 * setting bNest_WrPicLabel once something is drawn. A call with bAddPlace false must come before
 * any call with true, because the later calls reuse its bitmap and scale; CloseImageForPiece
 * disposes that bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.ClsSquare;

#pragma warning disable IDE1006, IDE0060, IDE0059
namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : UserControl
    {
		/// <summary>
		/// With bAddPlace false, this computes the piece scale and allocates a new transparent
		/// bitmap sized to the label item, then draws the outline plus a corner tick. With true, it
		/// only draws another outline rectangle on the existing bitmap using the stored scale. It
		/// returns false when no piece label index is set.
		/// </summary>
		private bool CreateImageForPiece(bool bAddPlace = false)
		{
			if (nNest_PieceImageLabel < 0)
			{return false;
			}
			int resolution = CommonSet.mNest_ProtoLabel.SetDPI;
			if (!bAddPlace)
			{
				bNest_IsPicLabel = false;
				double nLarg = 0;
				double nAlt = 0;
				short dim_Thick = default(short);
				// Fills mNest_DimItem with the piece dimensions and dim_Thick with the thickness,
				// which selects the margin on the next lines.
				myPiece.GetDims(ref dim_Thick, ref mNest_DimItem.x, ref mNest_DimItem.y, ref mNest_DimItem.z);
				Size oneSize = CommonSet.mNest_ProtoLabel[nNest_PieceImageLabel].ItemSizePixel;
				nLarg = oneSize.Width;
				nAlt = oneSize.Height;
				// Tengo presente la fresa Ma è standard perchè non devo accecare codice a barre
				mNest_ZeroItem.x = dim_Thick == 0 ? 10.0 : 0.39370078740157477;
				mNest_ZeroItem.y = mNest_ZeroItem.x;
				double lLarg = mNest_DimItem.x + mNest_ZeroItem.x;
				double lAlt = mNest_DimItem.y + mNest_ZeroItem.y;
				// Units per pixel on each axis, for example a 510x310 extent on a 200x100 px item
				// gives 2.55 and 3.1.
				double inDwg_X1 = lLarg / nLarg;
				double inDwg_Y1 = lAlt / nAlt;
				// The larger ratio (3.1 in the example) is kept so both axes fit at one scale.
				mNest_aspectXYp = inDwg_X1 >= inDwg_Y1 ? inDwg_X1 : inDwg_Y1;
				lLarg = mNest_aspectXYp * nLarg;
				lAlt = mNest_aspectXYp * nAlt;
				// Continuing the example with a 500x300 piece and a margin of 10: lLarg is 620, so
				// x0p = -10 - (620-500-10)*0.5 = -65, which centres the piece on the axis that has
				// slack; y0p works out to -10.
				mNest_scale_x0p = -mNest_ZeroItem.x - ((lLarg - mNest_DimItem.x - mNest_ZeroItem.x) * 0.5);
				mNest_scale_y0p = -mNest_ZeroItem.y - ((lAlt - mNest_DimItem.y - mNest_ZeroItem.y) * 0.5);
				// The margin has now been folded into the origin, and the outline corner below is
				// taken from mNest_ZeroItem.
				mNest_ZeroItem.PntReset();
				picNest_ImageAll = new Bitmap((int) nLarg, (int) nAlt);
				if (picNest_ImageAll == null)
				{nNest_PieceImageLabel = -1;
					return false;}
				else
				{
					// Exceptions from SetResolution are swallowed, so the bitmap is kept at its
					// default resolution.
					try
					{
						if (resolution > 0)
						{
							picNest_ImageAll.SetResolution(resolution, resolution);
						}
					}
					catch
					{
					}
				}
			}
			Point overImage = new Point(0, 0);
			Point sizeLabel = default(Point);
			if (nNest_PieceImageLabel >= 0)
			{
				using (Graphics g = Graphics.FromImage(picNest_ImageAll))
				{
					CommonSet.AssignImageQuality(g);
					if (!bAddPlace)
					{g.Clear(Color.Transparent);
					}
					var lCp = new CAD_PNT3D(mNest_ZeroItem.x, mNest_ZeroItem.y, 0.0);
					// With the piece scale and the Y flip applied, overImage is the outline's
					// bottom-left pixel, so the rectangle is drawn upward by sizeLabel.Y.
					Pic_PntToPoint(lCp, ref overImage, true);
					// With the example, 500 / 3.1 = 161.29, which rounds to 161 px.
					sizeLabel.X = (int) Math.Round(mNest_DimItem.x / mNest_aspectXYp, MidpointRounding.AwayFromZero);
					sizeLabel.Y = (int) Math.Round(mNest_DimItem.y / mNest_aspectXYp, MidpointRounding.AwayFromZero);
					using (Pen bPen = new Pen(Color.Black))
					{
						if (bAddPlace && CommonSet.m_CadNesting.Square.ShapeNesting == ClassSquare.TYPE_NEST.POL)
						{
							if (mNest_RectType != ClassSquare.TYPE_ROW_NEST.SRES && mNest_RectType != ClassSquare.TYPE_ROW_NEST.S2Nor)
							{
								g.DrawRectangle(bPen, overImage.X, overImage.Y - sizeLabel.Y, Math.Max(sizeLabel.X - 1, 1), Math.Max(sizeLabel.Y - 1, 1));
							}
							else
							{
								g.DrawRectangle(bPen, overImage.X, overImage.Y - sizeLabel.Y, Math.Max(sizeLabel.X - 1, 1), Math.Max(sizeLabel.Y - 1, 1));
							}
						}
						else
						{
							// One pixel is taken off each side so the outline stays within
							// sizeLabel, with a floor of 1 px.
							g.DrawRectangle(bPen, overImage.X, overImage.Y - sizeLabel.Y, Math.Max(sizeLabel.X - 1, 1), Math.Max(sizeLabel.Y - 1, 1));
							if (!bAddPlace)
							{
								// Two 2 px strokes mark the origin corner, drawn only on the
								// initial image.
								g.DrawLine(bPen, overImage.X - 2, overImage.Y, overImage.X, overImage.Y);
								g.DrawLine(bPen, overImage.X, overImage.Y, overImage.X, overImage.Y + 2);
							}
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// After this call, CreateImageForPiece returns false until a piece label index is assigned
		/// again.
		/// </summary>
		private void CloseImageForPiece()
		{
			bNest_IsLabelAll = false;
			nNest_PieceImageLabel = -1;
			if (picNest_ImageAll != null)
			{
				picNest_ImageAll.Dispose();
				picNest_ImageAll = null;
			}
		}

		/// <summary>
		/// Renders the item as a barcode image, or as text, or through ImageFromQRcode when IdInfo
		/// is 10033. The result is drawn onto picNest_Bitmap at the item location. When rendering
		/// yields null, nothing is drawn and the flag stays unchanged.
		/// </summary>
		private void Pic_Text(string Text, int nIdx, Color clrText)
		{
			string sErr = string.Empty;
			Image imgLabel = null;
			Point overImage = new Point(0, 0);
			if (CommonSet.mNest_ProtoLabel[nIdx].BcType != CadLabel.CodeType.Text)
			{
				imgLabel = CommonSet.mNest_ProtoLabel.ImageFromBarcode(nIdx, Text, false, clrText, ref sErr);
			}
			else
			{
				if (CommonSet.mNest_ProtoLabel[nIdx].IdInfo != 10033)
				{
					imgLabel = CommonSet.mNest_ProtoLabel.ImageFromText(nIdx, Text, false, clrText, ref sErr);
				}
				else
				{
					imgLabel = CommonSet.mNest_ProtoLabel.ImageFromQRcode(nIdx, Text, false, clrText, ref sErr);
				}
			}
			if (imgLabel != null)
			{
				using (Graphics g = Graphics.FromImage(picNest_Bitmap))
				{
					CommonSet.AssignImageQuality(g);
					overImage = CommonSet.mNest_ProtoLabel[nIdx].ItemLocationPixel;
					// Unrotated items in a right-to-left label take their position from
					// ItemLocationPixelRtl. Rotated items are mirrored by hand: on a 400 px label,
					// an item at X=50 with a 100 px image moves to X=250.
					if (CommonSet.mNest_ProtoLabel.LabelRtl && CommonSet.mNest_ProtoLabel[nIdx].Rotation == CadLabel.RotateFlipType_red.RotateNone)
					{
						overImage = CommonSet.mNest_ProtoLabel.ItemLocationPixelRtl(nIdx);
					}
					else if (CommonSet.mNest_ProtoLabel.LabelRtl)
					{
						overImage.X = CommonSet.mNest_ProtoLabel.LabelSizePixel.Width - overImage.X - imgLabel.Width;
					}
					g.DrawImage(imgLabel, overImage);
				}
				imgLabel.Dispose();
				bNest_WrPicLabel = true;
			}
		}
		/// <summary>
		/// Works on an item passed in rather than an index and has no QR path. For unrotated
		/// right-to-left items, the mirroring uses the item's nominal pixel width instead of the
		/// rendered image width.
		/// </summary>
		private void Pic_Text(string Text, RalneVo.CadLabel.ClassLabel.ClassItemLabel oneInLabel)
		{
			string sErr = string.Empty;
			Image imgLabel = null;
			Point overImage = new Point(0, 0);
			if (oneInLabel.BcType == CadLabel.CodeType.Text)
			{
				imgLabel = CommonSet.mNest_ProtoLabel.ImageFromText(oneInLabel, Text, false, ref sErr);
			}
			else
			{
				imgLabel = CommonSet.mNest_ProtoLabel.ImageFromBarcode(oneInLabel, Text, false, ref sErr);
			}
			if (imgLabel != null)
			{
				using (Graphics g = Graphics.FromImage(picNest_Bitmap))
				{
					CommonSet.AssignImageQuality(g);
					overImage = oneInLabel.ItemLocationPixel;
					if (CommonSet.mNest_ProtoLabel.LabelRtl && oneInLabel.Rotation == CadLabel.RotateFlipType_red.RotateNone)
					{
						overImage.X = CommonSet.mNest_ProtoLabel.LabelSizePixel.Width - overImage.X - oneInLabel.ItemSizePixel.Width;
					}
					else if (CommonSet.mNest_ProtoLabel.LabelRtl)
					{
						overImage.X = CommonSet.mNest_ProtoLabel.LabelSizePixel.Width - overImage.X - imgLabel.Width;
					}
					g.DrawImage(imgLabel, overImage);
				}
				imgLabel.Dispose();
				bNest_WrPicLabel = true;
			}
		}
		private void Pic_Point(CAD_PNT3D Point, double Diameter, Color Color)
		{
			if (nNest_ImageLabel < 0)
			{
				return;
			}
			System.Drawing.Point overImageS = new System.Drawing.Point(0, 0);
			System.Drawing.Point overImageW = new System.Drawing.Point(0, 0);
			// The point is offset by half the diameter to give the dot's lower-left corner in
			// drawing units.
			CAD_PNT3D pI = new CAD_PNT3D(Point.x - (Diameter * 0.5), Point.y - (Diameter * 0.5), 0.0);
			Pic_PntToPoint(pI, ref overImageS, false);
			// For example, diameter 6 at 0.5 units per pixel gives 12 px; anything under half a
			// pixel rounds to 0, so the ellipse size is clamped to 1.
			float objWidth = (float) Math.Round(Diameter / mNest_aspectXY, MidpointRounding.AwayFromZero);
			overImageW.X = (int) objWidth;
			if (overImageW.X < 1)
			{
				overImageW.X = 1;
			}
			using (Graphics g = Graphics.FromImage(picNest_ImageOne))
			{
				CommonSet.AssignImageQuality(g);
				using (SolidBrush Ebr = new SolidBrush(Color.Black))
				{
					using (Pen Epen = new Pen(Color, objWidth))
					{
						try
						{
							// Y is reduced by the width because Pic_PntToPoint flips Y, which
							// turns the lower-left corner into the bottom edge in pixel space.
							g.FillEllipse(Ebr,overImageS.X,overImageS.Y - overImageW.X,
		overImageW.X, overImageW.X);
						}
						catch
						{
							// If FillEllipse throws, a short diagonal stroke is drawn instead.
							g.DrawLine(Epen, overImageS.X, overImageS.Y - overImageW.X, overImageS.X + overImageW.X, overImageS.Y);
						}
					}
				}
			}
			bNest_WrPicLabel = true;
		}

		private void Pic_Linear(CAD_PNT3D PointI, CAD_PNT3D PointF, double Diameter, Color Color)
		{
			if (nNest_ImageLabel < 0)
			{
				return;
			}
			Point overImageI = new Point(0, 0);
			Point overImageF = new Point(0, 0);
			Pic_PntToPoint(PointI, ref overImageI, false);
			Pic_PntToPoint(PointF, ref overImageF, false);
			// The pen width comes from the tool diameter in pixels, using the same rounding as
			// Pic_Point.
			float objWidth = (float) Math.Round(Diameter / mNest_aspectXY, MidpointRounding.AwayFromZero);
			using (Graphics g = Graphics.FromImage(picNest_ImageOne))
			{
				CommonSet.AssignImageQuality(g);
				using (Pen Epen = new Pen(Color.Black, objWidth))
				{
					g.DrawLine(Epen, overImageI, overImageF);
				}
			}
			bNest_WrPicLabel = true;
		}

		private void Pic_Arc(CAD_PNT3D PointI, CAD_PNT3D PointF, CAD_PNT3D PointC, short CCW, bool IsCircle, double Diameter, Color Color)
		{
			if (nNest_ImageLabel < 0)
			{
				return;
			}
			CAD_ARC3D inA = new CAD_ARC3D();
			// sr is 1 when CCW is 0 and 0 otherwise; it later decides whether the start angle is
			// measured to the start point or to the end point.
			inA.sr = CCW != 0 ? (short) 0 : (short) 1;
			Point overImageI = new Point(0, 0);
			Point overImageC = new Point(0, 0);
			Pic_PntToPoint(PointI, ref overImageI, false);
			Pic_PntToPoint(PointC, ref overImageC, false);
			float objWidth = (float) Math.Round(Diameter / mNest_aspectXY, MidpointRounding.AwayFromZero);
			// The radius is measured in pixels, between the converted start point and the
			// converted centre.
			inA.rad = CadGeo.GeoDistancePntToPnt(overImageI.X, overImageI.Y,
				overImageC.X, overImageC.Y);
			using (Graphics g = Graphics.FromImage(picNest_ImageOne))
			{
				CommonSet.AssignImageQuality(g);
				using (Pen Epen = new Pen(Color.Black, objWidth))
				{
					int n1 = (int) inA.rad;

					// A full circle uses only the centre and radius, so PointF is ignored.
					if (IsCircle)
					{
						if (n1 < 1)
						{
							n1 = 1;
						}
						try
						{
							g.DrawEllipse(Epen, overImageC.X - n1, overImageC.Y - n1, n1 * 2, n1 * 2);
						}
						catch
						{
							g.DrawLine(Epen, overImageI, overImageC);
						}
						bNest_WrPicLabel = true;
						return;
					}
					// A radius under one pixel is drawn as a line from start to centre.
					if (n1 < 1)
					{
						g.DrawLine(Epen, overImageI, overImageC);
						bNest_WrPicLabel = true;
						return;
					}

					inA.cp.PntSet(overImageC.X, overImageC.Y);
					inA.sp.PntSet(overImageI.X, overImageI.Y, 0.0);
					// overImageC is reused for the end point, so every fallback from here on draws
					// the start-to-end chord.
					Pic_PntToPoint(PointF, ref overImageC, false);
					inA.ep.PntSet(overImageC.X, overImageC.Y, 0.0);
					double inStaA = 0.0;
					double inAngA = 0.0;
					// The sweep angle goes into inStaA and is passed to DrawArc as its sweep
					// argument.
					CadGeo.GeoAngleArc(CAD_ANGLE.ANG_DARAD, inA, ref inStaA);
					int nLin = (int) CadGeo.GeoDistancePntToPnt(overImageI.X, overImageI.Y, overImageC.X, overImageC.Y);
					// A degenerate arc, with a tiny radius or coincident endpoints, is drawn as a
					// straight chord.
					if (inA.rad < 1.0 || nLin < 1)
					{
						g.DrawLine(Epen, overImageI, overImageC);
						bNest_WrPicLabel = true;
						return;
					}
					// The start angle for DrawArc comes from the start point or the end point,
					// depending on sr.
					if (inA.sr > 0)
					{
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.ANG_DARAD, inA.cp, new CAD_PNT2D(inA.sp.x, inA.sp.y), ref inAngA);
					}
					else
					{
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.ANG_DARAD, inA.cp, new CAD_PNT2D(inA.ep.x, inA.ep.y), ref inAngA);
					}
					try
					{
						g.DrawArc(Epen, (float)(inA.cp.x - inA.rad), (float)(inA.cp.y - inA.rad), (float)(inA.rad * 2), (float)(inA.rad * 2), (float) inAngA,(float) inStaA);
					}
					catch
					{
						g.DrawLine(Epen, overImageI, overImageC);
					}
				}
			}
			bNest_WrPicLabel = true;
		}
		/// <summary>
		/// Subtracts the origin, divides by units per pixel, rounds away from zero, then flips Y
		/// against the item height. Example: point (0,0) with x0p -65, y0p -10 and scale 3.1 gives
		/// X=21 and Y=3, which becomes 97 on a 100 px item. The result stays (0,0) if the relevant
		/// label index is negative.
		/// </summary>
		private void Pic_PntToPoint(CAD_PNT3D pnt, ref Point pres, bool bPieceInSheet = false)
		{
			pres.X = 0;
			pres.Y = 0;
			if (!bPieceInSheet)
			{
				if (nNest_ImageLabel < 0)
				{
					return;
				}
				pres.X = (int) Math.Round((pnt.x - mNest_scale_x0) / mNest_aspectXY, MidpointRounding.AwayFromZero);
				pres.Y = (int) Math.Round((pnt.y - mNest_scale_y0) / mNest_aspectXY, MidpointRounding.AwayFromZero);
				int nH = CommonSet.mNest_ProtoLabel[nNest_ImageLabel].ItemSizePixel.Height;
				pres.Y = nH - pres.Y;
				return;
			}
			if (nNest_PieceImageLabel < 0)
			{
				return;
			}
			pres.X = (int) Math.Round((pnt.x - mNest_scale_x0p) / mNest_aspectXYp, MidpointRounding.AwayFromZero);
			pres.Y = (int) Math.Round((pnt.y - mNest_scale_y0p) / mNest_aspectXYp, MidpointRounding.AwayFromZero);
			int nH1 = CommonSet.mNest_ProtoLabel[nNest_PieceImageLabel].ItemSizePixel.Height;
			pres.Y = nH1 - pres.Y;
		}
		/// <summary>
		/// In design mode nothing is recorded; otherwise the error flag and message are stored,
		/// written to the report file and raised through OnReportMessage.
		/// </summary>
		private void PanelDraw_GLErrors(string message)
		{
			if (DesignMode)
			{
				return;
			}
			bIsGLErrors = true;
			MessageGLError = message;
			CommonSet.AppendFileReport("#Err#11566 #Err#PanelDraw_GLErrors::" + message);
			OnReportMessage("AnomalyError::" + message, false);
		}
		private void PanelDraw_KeyDown(object sender, KeyEventArgs e)
		{
			// The handler stays inactive while another event is running, after a GL error, or
			// while a view or piece mode is active.
			if (DesignMode || mIsInEvent || IsGLError || AttivaVista != MODE_DRAW.NULL || AttivaPiece > 0)
			{
				return;
			}
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
			{
				return;
			}
			if (CommonSet.mViewNesting)
			{
				return;
			}
			System.Drawing.Point sPos = System.Windows.Forms.Cursor.Position;
			if (CommonSet.mbApprendiQuotaXY)
			{
				// The key is consumed even when a menu is open or the key is not handled below.
				e.Handled = true;
				e.SuppressKeyPress = true;
				if (locMenuDraw.Visible || locMenuSnap.Visible)
				{
					return;
				}
				if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left ||  
					e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
				{
					if (locPanel.ViewMode == enViewMode.Is3DT)
					{
						// In the Is3DT view, arrows are ignored for these face states.
						if (CommonSet.IsFaceFittive || (CommonSet.IsFaceSIDE0 && (CommonSet.mFaceF0_View < 1 || CommonSet.mFaceF0_View > 6)))
						{
							return;
						}
					}
					// Each arrow moves the screen cursor by mPixelMove pixels; screen Y grows
					// downward, so Up subtracts.
					if (e.KeyCode == Keys.Right)
					{
						sPos.X += CommonSet.mPixelMove.num_value;
					}
					else if (e.KeyCode == Keys.Left)
					{
						sPos.X -= CommonSet.mPixelMove.num_value;
					}
					else if (e.KeyCode == Keys.Up)
					{
						sPos.Y -= CommonSet.mPixelMove.num_value;
					}
					else if (e.KeyCode == Keys.Down)
					{
						sPos.Y += CommonSet.mPixelMove.num_value;
					}
					bPntMove = true;
					strPmove.PntSet(sPos.X, sPos.Y);
					System.Windows.Forms.Cursor.Position = sPos;
					return;
				}
				if (CommonSet.mHandleMouseWhell)
				{
					if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract)
					{
						// mIsInEvent is set around MouseApprendi so that a re-entrant KeyDown
						// exits at the guard. The wheel step is +1 for Add and -1 for Subtract,
						// then reset to 0.
						mIsInEvent = true;
						bPntMove = true;
						strPmove.PntSet(sPos.X, sPos.Y);
						mClickMouseWheel = e.KeyCode == Keys.Add ? 1 : -1;
						MouseApprendi(false, sPos.X, sPos.Y);
						mClickMouseWheel = 0;
						mIsInEvent = false;
					}
				}
			}
		}
	}
}
#pragma warning restore IDE1006, IDE0060, IDE0059
