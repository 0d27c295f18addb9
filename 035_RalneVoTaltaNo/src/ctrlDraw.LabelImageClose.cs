/*
 * Finishes one label image. When picture labelling is on and the call is not a cancel, it first
 * scans the label prototype to find the entries that take a positional role. It then walks the
 * prototype again to build each entry's text from the nest row, the sheet and the item's size,
 * rotation and mirror state, draws the stored item and view images onto picNest_Bitmap, and sends
 * text to Pic_Text. After that it may rotate the bitmap back, then saves it or calls
 * CadUtily.EliminaFile on its path. It ends by clearing the per-label fields. That reset also runs
 * on cancel or when no picture label is open, but not when bNest_IsLabelAll is set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.ClsSquare;
using RalneVo.CadLabel;
using RalneVo.CadTecno.v2;
using Tao.Platform.Windows;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// bCancel true skips all drawing and saving: the bitmap and item image are only disposed
        /// and the nest fields reset, so no file is written or deleted for that label.
        /// </summary>
        private void CloseImageForLabel(bool bCancel)
        {
            // Returns before the reset at the end, so every nest field keeps its value while
            // labelling all items at once.
            if (bNest_IsLabelAll) { return; }
            // nItemSheet and nItemRow are filled by reference through GetSheet and GetRow below;
            // clearing them here keeps data from the previous label from leaking into this one.
            nItemSheet.Initialize();
            nItemRow.Initialize();
            // Only an open picture label that is not cancelled is drawn and saved; otherwise
            // control drops straight to the reset below.
            if (bNest_IsPicLabel && !bCancel)
            {
                // Used only for the rotated copy of the full view, and only when it is positive.
                int nPixelToBitmapDPI = CommonSet.mNest_ProtoLabel.SetDPI;
                string stLabel = string.Empty, stSubLabel = string.Empty, stStr = string.Empty;
                int i = 0, iD = 0, iMin = 0, j = 0, iRF = 0, iRT = 0;
                double dSpace = 0;
                Point pPointItem = new Point();
                // Each index marks the first prototype entry that takes one positional role, or
                // stays -1 when no entry does. The `< 0` guards below keep the first match, so a
                // later duplicate never takes the role.
                int iLineRif = -1, iLineExt = -1, iLineHor = -1, iLineVar = -1, iLine_LF = -1, iLine_RF = -1, iLine_BF = -1, iLine_TF = -1, iLineInfo = -1;
                // b100 becomes true when any QTA_LIMIT_BORD_EDGE entry has BBorder off. It makes
                // the drawing loop below run twice: a first pass for those entries alone, then a
                // pass for all the others.
                bool bYOK = false, b100 = false;
                string stCustRef = "";
                // Collects "name=value; " pairs for the entries that are folded into the info
                // entry instead of being drawn on their own.
                string strPsInfo = "";
                // First scan: only classifies entries and draws nothing.
                for (i = 0; i < CommonSet.mNest_ProtoLabel.Count; i++)
                {
                    if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_LIMIT_BORD_EDGE))
                    {
                        if (!CommonSet.mNest_ProtoLabel[i].BBorder) { b100 = true; }
                    }
                    else if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_CONTINUE))
                    {
                        // The info text gathered in strPsInfo is drawn at this first
                        // QTA_AXE_QUOTE_CONTINUE entry after both passes.
                        if (iLineInfo < 0) { iLineInfo = i; }
                    }
                    // bYOK says whether an entry may take a positional role. iD marks the four
                    // limit quotes, which get their role from their id instead of from the format
                    // text.
                    bYOK = true;
                    iD = 0;
                    // Model and mirror entries never take a role. Ids known to mNest_ProtoLabel
                    // through IsItemKnow are excluded too, except the limit quotes and
                    // QTA_LIMIT_BORD_EDGE.
                    if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D222_MODEL) || (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D222_MIRRORED)) { bYOK = false; }
                    else if ((CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_LIMIT_BORD_EDGE))
                    {
                        if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_A) || (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_B) || (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_C) || (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_D)) { iD = 1; } //è quota limite (no con orientamento ma con valore inviato da azione!)
                        else if ((CommonSet.mNest_ProtoLabel.IsItemKnow(CommonSet.mNest_ProtoLabel[i].IdInfo))) { bYOK = false; } //e' label editata oppure dinamica
                    }
                    // Only entries whose StFormatSpec starts with Tokens._Color, compared ignoring
                    // case, can take a role.
                    if (bYOK)
                    {
                        stLabel = CommonSet.mNest_ProtoLabel[i].StFormatSpec;
                        if (!string.IsNullOrEmpty(stLabel) && stLabel.StartsWith(Tokens._Color, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (iD > 0)
                            {
                                // Limit quote A fills iLineHor, C fills iLineRif, B fills iLineExt
                                // and D fills iLineVar. The remap further down relies on these
                                // letters when it swaps positions.
                                if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_A) { if (iLineHor < 0) { iLineHor = i; } }
                                else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_C) { if (iLineRif < 0) { iLineRif = i; } }
                                else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_B) { if (iLineExt < 0) { iLineExt = i; } }
                                else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_D) { if (iLineVar < 0) { iLineVar = i; } }
                            }
                            else
                            {
                                // For the other entries, the text after the colour prefix is
                                // lowercased. The entry takes a role only when that text is
                                // exactly one character longer than Tokens._Displace.
                                stLabel = stLabel.Substring(Tokens._Color.Length).ToLowerInvariant();
                                if ((stLabel.Length == (Tokens._Displace.Length + 1)))
                                {
                                    stLabel = stLabel.Substring(Tokens._Displace.Length);
                                    // The last character picks the side: 'l', 'r', 'b' or 't'
                                    // fills iLine_LF, iLine_RF, iLine_BF or iLine_TF. Any other
                                    // character leaves the entry without a role.
                                    if (stLabel[0] == 'l') { if (iLine_LF < 0) { iLine_LF = i; } }
                                    else if (stLabel[0] == 'r') { if (iLine_RF < 0) { iLine_RF = i; } }
                                    else if (stLabel[0] == 'b') { if (iLine_BF < 0) { iLine_BF = i; } }
                                    else if (stLabel[0] == 't') { if (iLine_TF < 0) { iLine_TF = i; } }
                                }
                            }
                        }
                    }
                }
                string stValTemp;
                // Read once; only the CURVO shape with open rows turns on the skip of positional
                // entries below.
                ClassSquare.TYPE_NEST tTipoNest = CommonSet.m_CadNesting.Square.ShapeNesting;
                // Set again for every entry in the passes. After the loop it holds the value of
                // the last entry that got past the filter, and the final rotate-back at the end
                // reads that value.
                bool bYNestTmplAndRot90DegParent_DecLabelsSwx = false;
                // Runs one pass, or two when b100 is set: the first pass ends by clearing b100,
                // and the second pass ends with break.
                while (true)
                {
                    for (i = 0; i < CommonSet.mNest_ProtoLabel.Count; i++)
                    {
                        #region == bYOK=True ==
                        // Case by case: with b100 true, only QTA_LIMIT_BORD_EDGE entries with
                        // BBorder off pass. With b100 false, every entry passes except those same
                        // borderless edge entries. QTA_AXE_QUOTE_CONTINUE entries never pass in
                        // either pass.
                        if ((!b100 || (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_LIMIT_BORD_EDGE) && (!CommonSet.mNest_ProtoLabel[i].BBorder)) && ((b100 || (CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_LIMIT_BORD_EDGE)) || (CommonSet.mNest_ProtoLabel[i].BBorder)) && ((CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_CONTINUE)))
                        {
                            string stLabelNew = string.Empty;
                            // These flags record what the condition text in StFormatCond asks for.
                            // The filters and the suppress check before drawing read them.
                            bool bRotCrs = false, bFromFld = false, bFromFldL = false, bFromFldR = false, bYFromItem_FlipRot = false, bYFromValincodedItem = false, bYFromIdItem = false;

                            // StFormatSpec holds the colour-prefixed formatter, StFormatItem the
                            // displace-prefixed item selector, StFormatCond the condition and
                            // DefValue the fallback text.
                            stLabel = CommonSet.mNest_ProtoLabel[i].StFormatSpec;
                            stSubLabel = CommonSet.mNest_ProtoLabel[i].StFormatItem;
                            stLabelNew = CommonSet.mNest_ProtoLabel[i].StFormatCond;
                            string valcoded = CommonSet.mNest_ProtoLabel[i].DefValue;

                            // bRotCrs marks an entry that holds any of the eight positional roles
                            // found in the first scan.
                            if ((iLineHor == i) || (iLineVar == i) || (iLineRif == i) || (iLineExt == i) || (iLine_LF == i) || (iLine_RF == i) || (iLine_BF == i) || (iLine_TF == i)) { bRotCrs = true; }

                            nItemRow.Initialize();
                            // The row is fetched only for a positive mNest_RectID. Every row-based
                            // value further down is guarded by this result, so with no row they
                            // fall back to the prototype values.
                            bool bSheetTmpl_YTmplDecoded_GetRow = (mNest_RectID > 0) ? CommonSet.m_CadNesting.Square.GetRow(mNest_RectID, ref nItemRow) : false;
                            bYNestTmplAndRot90DegParent_DecLabelsSwx = false;
                            // Applies to CURVO nesting on OPEN_COMPLETE or OPEN_RETTA rows only.
                            if ((tTipoNest == ClassSquare.TYPE_NEST.CURVO) && ((nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.OPEN_COMPLETE) || (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.OPEN_RETTA)))
                            {
                                // Within a 0.01 tolerance, so an angle of 90.005 counts as 90 and
                                // keeps the flag off, while 45 turns it on.
                                if ((bNest_RotateItem == true) && (Math.Abs(bNest_AngleItem - 90) > 0.01)) { bYNestTmplAndRot90DegParent_DecLabelsSwx = true; }
                                // When the flag is on, positional entries are skipped entirely in
                                // that nesting, so no side or limit text is drawn.
                                if (bRotCrs && bYNestTmplAndRot90DegParent_DecLabelsSwx) { continue; }
                            }
                            // Uppercased so the token searches below match. Each search needs the
                            // token at an index above 0, so a token at the very start of the
                            // condition is not detected.
                            if (!string.IsNullOrEmpty(stLabelNew))
                            {
                                stLabelNew = stLabelNew.ToUpperInvariant();
                                // Field conditions are read only when a row was found and it is
                                // not a SHEET_TEMPLATE row.
                                if (bSheetTmpl_YTmplDecoded_GetRow && nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.SHEET_TEMPLATE)
                                {
                                    // Tokens._Equal tests the row's valCustA. Tokens._NotEq
                                    // inverts that test.
                                    if (stLabelNew.IndexOf(Tokens._Equal, StringComparison.InvariantCulture) > 0)
                                    {
                                        bFromFldL = true;
                                        if (stLabelNew.IndexOf(Tokens._NotEq, StringComparison.InvariantCulture) > 0) { bYFromItem_FlipRot = true; }
                                    }
                                    // Tokens._Instr tests the row's valCustB. Tokens._InStrR
                                    // inverts that test.
                                    if (stLabelNew.IndexOf(Tokens._Instr, StringComparison.InvariantCulture) > 0)
                                    {
                                        bFromFld = true;
                                        if (stLabelNew.IndexOf(Tokens._InStrR) > 0)
                                        {
                                            bFromFldR = true;
                                        }
                                    }
                                }
                                if (bFromFldL | bFromFld)
                                {
                                    // An inverted value maps any positive number to 0 and anything
                                    // else to 1. For example, valCustA 3 under Tokens._NotEq gives
                                    // iRF 0.
                                    iRF = nItemRow.valCustA;
                                    if (bYFromItem_FlipRot) { iRF = (((iRF > 0)) ? (0) : (1)); }
                                    iRT = nItemRow.valCustB;
                                    if (bFromFldR) { iRT = (((iRT > 0)) ? (0) : (1)); }
                                    // With both tests and an '&' in the condition, the entry is
                                    // skipped when both values are positive. Without '&', it is
                                    // skipped only when both are zero: iRF 0 and iRT 2 are still
                                    // drawn.
                                    if ((bFromFldL & bFromFld))
                                    {
                                        if ((stLabelNew.IndexOf('&') > 0))
                                        {
                                            if (((iRF > 0) && (iRT > 0))) { continue; }
                                        }
                                        else
                                        {
                                            // With a single test, the entry is skipped when that
                                            // one value is zero.
                                            if ((iRF == 0 && iRT == 0)) { continue; }
                                        } //OR
                                    }
                                    else if ((bFromFldL && iRF == 0)) { continue; }
                                    else if ((bFromFld && iRT == 0)) { continue; }
                                }
                                else
                                {
                                    // `|` binds tighter than `&&`, so this reads (positive id or
                                    // positional) and the condition holds Tokens._Rot. The
                                    // condition then marks the value to be hidden when filled
                                    // (bYFromIdItem, via Tokens._NotEq) or hidden when empty
                                    // (bYFromValincodedItem).
                                    if ((CommonSet.mNest_ProtoLabel[i].IdInfo > 0 | bRotCrs && stLabelNew.IndexOf(Tokens._Rot, StringComparison.InvariantCulture) > 0))
                                    {
                                        if (stLabelNew.IndexOf(Tokens._NotEq, StringComparison.InvariantCulture) > 0) { bYFromIdItem = true; } else { bYFromValincodedItem = true; }
                                    }
                                }
                            }
                            // What remains after the colour prefix is the formatter. It is read
                            // later as a length limit, a numeric format or a path part selector. A
                            // prefix with nothing after it leaves it empty.
                            if (!string.IsNullOrEmpty(stLabel) && stLabel.StartsWith(Tokens._Color))
                            {
                                stLabel = stLabel.Length > Tokens._Color.Length ? stLabel.Substring(Tokens._Color.Length).ToUpperInvariant() : "";
                            }
                            //FORMAT item//rimane solo il formatter
                            if (!string.IsNullOrEmpty(stSubLabel) && stSubLabel.StartsWith(Tokens._Displace))
                            {
                                // The item selector keeps only what follows Tokens._Displace. For
                                // QTA_CUSTORDNR it is read as the number of the segment to pick
                                // from refRowAdd.
                                stSubLabel = stSubLabel.Length > Tokens._Displace.Length ? stSubLabel.Substring(Tokens._Displace.Length).ToUpperInvariant() : "";
                            }
                            // Positional entries never use a formatter, so their text is not cut
                            // or reformatted.
                            if (bRotCrs) { stLabel = string.Empty; }
                            string stLabelItemCode = string.Empty;
                            stValTemp = string.Empty;
                            // Draws the stored item image. It is disposed and set to null after
                            // drawing, so a second QTA_VERSO entry or the second pass finds null
                            // and skips: the image is drawn at most once per label.
                            if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_VERSO)
                            {
                                if (picNest_ImageOne == null) { continue; }
                                using (Graphics g = Graphics.FromImage(picNest_Bitmap))
                                {
                                    CommonSet.AssignImageQuality(g);
                                    iD = 0;
                                    if (!bYNestTmplAndRot90DegParent_DecLabelsSwx && bNest_RotateItem)
                                    {
                                        // The image turns with the label when the label rotates on
                                        // execution, or when rotation is enabled and the bitmap is
                                        // square. The same rule gives bRotLabel further down.
                                        if (CommonSet.bNest_Label.bRotateLabelOnExec || (CommonSet.bNest_Label.bRotate && picNest_Bitmap.Height == picNest_Bitmap.Width))
                                        {
                                            picNest_ImageOne.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
                                            // iD 1 means the turned image no longer fits its box,
                                            // so it is scaled into the box instead of being drawn
                                            // at full size.
                                            if (CommonSet.mNest_ProtoLabel[i].ItemSizePixel.Width < picNest_ImageOne.Width || CommonSet.mNest_ProtoLabel[i].ItemSizePixel.Height < picNest_ImageOne.Height) { iD = 1; }
                                        }
                                    }
                                    pPointItem = CommonSet.mNest_ProtoLabel[i].ItemLocationPixel;
                                    // For right-to-left labels, an unrotated entry takes its
                                    // position from ItemLocationPixelRtl. A rotated entry is
                                    // mirrored by hand: label width 800, X 100 and image width 200
                                    // give X 500.
                                    if (CommonSet.mNest_ProtoLabel.LabelRtl && (((int)(CommonSet.mNest_ProtoLabel[i].Rotation)) == 0))
                                    {
                                        pPointItem = CommonSet.mNest_ProtoLabel.ItemLocationPixelRtl(i);
                                    }
                                    else if (CommonSet.mNest_ProtoLabel.LabelRtl)
                                    {
                                        pPointItem.X = CommonSet.mNest_ProtoLabel.LabelSizePixel.Width - pPointItem.X - picNest_ImageOne.Width;
                                    }
                                    if (iD == 0)
                                    {
                                        g.DrawImage(picNest_ImageOne, pPointItem);
                                    }
                                    else
                                    {
                                        Rectangle rDest = new Rectangle(pPointItem, CommonSet.mNest_ProtoLabel[i].ItemSizePixel);
                                        if (picNest_ImageOne.Width > CommonSet.mNest_ProtoLabel[i].ItemSizePixel.Width)
                                        {
                                            // This keeps the aspect ratio. For example, a 200x100
                                            // box with a 300x150 image gives a height of
                                            // 200*150/300 = 100.
                                            rDest.Height = CommonSet.mNest_ProtoLabel[i].ItemSizePixel.Width * picNest_ImageOne.Height / picNest_ImageOne.Width;
                                        }
                                        else
                                        {
                                            // The height fills the box and the width keeps the
                                            // aspect ratio. A 200x100 box with a 150x300 image
                                            // gives a width of 100*150/300 = 50. Integer division
                                            // truncates any fraction.
                                            rDest.Width = CommonSet.mNest_ProtoLabel[i].ItemSizePixel.Height * picNest_ImageOne.Width / picNest_ImageOne.Height;
                                        }
                                        g.DrawImage(picNest_ImageOne, rDest);
                                    }
                                    picNest_ImageOne.Dispose();
                                    picNest_ImageOne = null;
                                    // Marks that something was drawn, so the bitmap is saved at
                                    // the end instead of having its path passed to
                                    // CadUtily.EliminaFile.
                                    this.bNest_WrPicLabel = true;
                                }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_VISTA)
                            {
                                // Draws the full view image. A nonzero rotation works on a new
                                // Bitmap built from it, so the rotation leaves picNest_ImageAll
                                // itself unturned.
                                if (picNest_ImageAll == null) { continue; }
                                Bitmap BCopy = ((((int)(CommonSet.mNest_ProtoLabel[i].Rotation)) != 0)) ? new Bitmap(picNest_ImageAll) : null;
                                // The DPI is set only on that rotated copy; any exception from
                                // SetResolution is ignored and drawing goes on.
                                try { if (BCopy != null) { if (nPixelToBitmapDPI > 0) { BCopy.SetResolution(nPixelToBitmapDPI, nPixelToBitmapDPI); } } } catch { }

                                Point pOffSetLeft = new Point(0, 0);
                                Point pDimSheetPx = new Point();
                                CAD_PNT3D pAtZero = new CAD_PNT3D(mNest_ZeroItem.x, mNest_ZeroItem.y, 0);
                                // Pic_PntToPoint turns the item's zero point into the pixel offset
                                // that places the black sheet rectangle.
                                this.Pic_PntToPoint(pAtZero, ref pOffSetLeft, true);

                                // Item size in pixels, rounded away from zero. For example, 500 /
                                // 2.5 = 200, and 0.5 steps round up in size.
                                pDimSheetPx.X = (int)Math.Round(mNest_DimItem.x / mNest_aspectXYp, MidpointRounding.AwayFromZero);
                                pDimSheetPx.Y = (int)Math.Round(mNest_DimItem.y / mNest_aspectXYp, MidpointRounding.AwayFromZero);

                                pPointItem = CommonSet.mNest_ProtoLabel[i].ItemLocationPixel;
                                if ((CommonSet.mNest_ProtoLabel.LabelRtl))
                                {
                                    if ((((int)(CommonSet.mNest_ProtoLabel[i].Rotation)) == 0) | (BCopy == null))
                                    {
                                        pPointItem = CommonSet.mNest_ProtoLabel.ItemLocationPixelRtl(i);
                                    }
                                }
                                // BCopy exists only for a nonzero rotation, so this branch always
                                // covers the unrotated case and draws straight onto the label
                                // bitmap.
                                if ((((int)(CommonSet.mNest_ProtoLabel[i].Rotation)) == 0) | (BCopy == null))
                                {
                                    using (Graphics g = Graphics.FromImage(picNest_Bitmap))
                                    {
                                        CommonSet.AssignImageQuality(g);
                                        using (SolidBrush hBrush = new SolidBrush(Color.Black))
                                        {
                                            // The rectangle's top is the offset Y minus the sheet
                                            // height, so it spans upward from the zero point. It
                                            // is filled before the view is drawn, so the view lies
                                            // over it.
                                            g.FillRectangle(hBrush, CommonSet.mNest_ProtoLabel[i].ItemLocationPixel.X + pOffSetLeft.X, CommonSet.mNest_ProtoLabel[i].ItemLocationPixel.Y + pOffSetLeft.Y - pDimSheetPx.Y, pDimSheetPx.X - 1,
                                                pDimSheetPx.Y - 1);
                                        }
                                        g.DrawImage(picNest_ImageAll, pPointItem);
                                    }
                                }
                                else
                                {
                                    using (Graphics g = Graphics.FromImage(BCopy))
                                    {
                                        CommonSet.AssignImageQuality(g);
                                        using (SolidBrush hBrush = new SolidBrush(Color.Black))
                                        {
                                            // In the rotated case the rectangle goes onto the copy
                                            // at the bare offset, before rotation, so it turns
                                            // together with the view.
                                            g.FillRectangle(hBrush, pOffSetLeft.X, pOffSetLeft.Y - pDimSheetPx.Y, pDimSheetPx.X - 1,
                                                pDimSheetPx.Y - 1);
                                        }
                                    }
                                    // The numeric Rotation is read directly as a RotateFlipType
                                    // member; for example, 1 is Rotate90FlipNone.
                                    BCopy.RotateFlip((RotateFlipType)CommonSet.mNest_ProtoLabel[i].Rotation);
                                    // The right-to-left mirror uses the copy's width after
                                    // rotation, because a 90 degree turn swaps width and height.
                                    if (CommonSet.mNest_ProtoLabel.LabelRtl) { pPointItem.X = CommonSet.mNest_ProtoLabel.LabelSizePixel.Width - pPointItem.X - BCopy.Width; }
                                    using (Graphics g = Graphics.FromImage(picNest_Bitmap))
                                    {
                                        CommonSet.AssignImageQuality(g);
                                        g.DrawImage(BCopy, pPointItem);
                                    }
                                    BCopy.Dispose();
                                    BCopy = null;
                                }
                                this.bNest_WrPicLabel = true;
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_SQUAREDATE || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_SQUAREDESCR
                                    || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_CUSTORDREF ||
                                        CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_CUSTORDNR)
                            {
                                // Order and square values: OrderRef and ProductRef come from the
                                // nest square. The date and the order number need a row. Any empty
                                // result falls back to the prototype Value.
                                if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_CUSTORDREF)
                                {
                                    stValTemp = CommonSet.m_CadNesting.Square.OrderRef;
                                }
                                else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_SQUAREDESCR)
                                {
                                    stValTemp = CommonSet.m_CadNesting.Square.ProductRef;
                                }
                                else if (bSheetTmpl_YTmplDecoded_GetRow)
                                {
                                    if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_SQUAREDATE)
                                    {
                                        stValTemp = nItemRow.stCustA;
                                    }
                                    else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_CUSTORDNR)
                                    {
                                        stValTemp = nItemRow.refRow;
                                        // A numeric item selector n picks one segment of
                                        // refRowAdd; a missing or non-numeric selector keeps the
                                        // whole refRow.
                                        iD = ((string.IsNullOrEmpty(stSubLabel) || (!CadType.IsNumeric(stSubLabel, true)))) ? 0 : CadType.CastToInt(stSubLabel, 0);
                                        // A segment number above bNest_ItemsCst clears the value,
                                        // so the prototype Value is shown instead.
                                        if (iD > CommonSet.bNest_ItemsCst)
                                        {
                                            stValTemp = string.Empty;
                                        }
                                        else if (iD > 0)
                                        {
                                            // Kept so the info text can add this number after the
                                            // item name.
                                            stLabelItemCode = iD.ToString();
                                            // With n = 2 the marker is "*2" followed by
                                            // Tokens._IdItem. The value is the text after that
                                            // marker, up to the next Tokens._IdItem followed by
                                            // '*'.
                                            stStr = "*" + iD.ToString() + Tokens._IdItem;
                                            stValTemp = string.Empty;
                                            if (((!string.IsNullOrEmpty(nItemRow.refRowAdd)) && nItemRow.refRowAdd.IndexOf(stStr) >= 0))
                                            {
                                                iMin = nItemRow.refRowAdd.IndexOf(stStr);
                                                // The marker counts only at the start or after a
                                                // space, so "*12" plus the token is not taken as
                                                // segment 2. Only the first occurrence of the marker
                                                // is checked.
                                                if ((((iMin == 0)) | ((iMin > 0) && (nItemRow.refRowAdd[iMin - 1] == ' '))))
                                                {
                                                    stValTemp = nItemRow.refRowAdd.Substring(iMin);
                                                    stValTemp = (stValTemp.Length <= stStr.Length) ? "" : stValTemp.Substring(stStr.Length);
                                                }
                                                if (!string.IsNullOrEmpty(stValTemp))
                                                {
                                                    // A closing marker right at the start leaves an
                                                    // empty segment, which then falls back to the
                                                    // prototype Value.
                                                    iMin = stValTemp.IndexOf(Tokens._IdItem + '*');
                                                    if (iMin == 0) { stValTemp = ""; }
                                                    else if (iMin > 0)
                                                    {
                                                        stValTemp = stValTemp.Substring(0, iMin);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(stValTemp))
                                {
                                    iMin = 0;
                                    if (!string.IsNullOrEmpty(stLabel))
                                    {
                                        // A formatter that converts to a positive number is a
                                        // length limit: "5" turns "ABCDEFG" into "ABCDE". Any
                                        // other formatter is cleared and nothing is cut.
                                        iMin = CadType.CastToInt(stLabel, 0, 0);
                                        if (iMin <= 0)
                                        {
                                            stLabel = string.Empty;
                                            iMin = 0;
                                        }
                                    }
                                    if (iMin > 0)
                                    { if (stValTemp.Length > iMin) { stValTemp = stValTemp.Substring(0, iMin); } }
                                }
                                if (string.IsNullOrEmpty(stValTemp))
                                {
                                    stValTemp = CommonSet.mNest_ProtoLabel[i].Value;
                                }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_TECNONR ||
                                        CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_TECNOCOLOR || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_TECNONAME)
                            {
                                // The sheet number is the part of mNest_NameLabel before the first
                                // '_'.
                                if (!string.IsNullOrEmpty(mNest_NameLabel))
                                {
                                    iMin = mNest_NameLabel.IndexOf('_');
                                    stValTemp = mNest_NameLabel.Substring(0, iMin);
                                }
                                iMin = CadType.CastToInt(stValTemp, 0);
                                stValTemp = string.Empty;
                                // QTA_TECNONAME shows that number itself, and only when it is
                                // positive.
                                if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_TECNONAME)
                                {
                                    if (iMin > 0)
                                    {
                                        stValTemp = iMin.ToString();
                                    }
                                }
                                else
                                {
                                    // The sheet is looked up only for a positive number; a failed
                                    // lookup leaves the value empty, so the prototype Value is
                                    // used.
                                    if (iMin > 0 && CommonSet.m_CadNesting.Square.GetSheet(iMin, ref nItemSheet))
                                    {
                                        if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_TECNONR)
                                        {
                                            // The panel name is read from column 0 of mNestPanels
                                            // at the sheet's fiber index.
                                            if (CommonSet.mNestNumPanels > 0 && CommonSet.mNestNumPanels >= nItemSheet.fiber)
                                            {
                                                stValTemp = CommonSet.mNestPanels[nItemSheet.fiber, 0];
                                            }
                                        }
                                        else
                                        {
                                            // A negative colore leaves the value empty; otherwise
                                            // the OLE colour is shown by its Color name.
                                            if (nItemSheet.colore >= 0) { stValTemp = ColorTranslator.FromOle(nItemSheet.colore).Name; }
                                        }
                                    }
                                }
                                if (string.IsNullOrEmpty(stValTemp)) { stValTemp = CommonSet.mNest_ProtoLabel[i].Value; }
                            }
                            else if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.OPT_INT_ID_PANELITEM) && (!CommonSet.bNest_Label.LabelOptimize))
                            {
                                // With LabelOptimize on, this branch and the next are passed over,
                                // and those ids reach the last else, which shows the prototype
                                // Value.
                                if ((mNest_PanelItem > 0)) { stValTemp = mNest_PanelItem.ToString(); } else { stValTemp = string.Empty; }
                            }
                            else if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.OPT_INT_ID_RECT) && (!CommonSet.bNest_Label.LabelOptimize))
                            {
                                if ((mNest_RectItem > 0)) { stValTemp = mNest_RectItem.ToString(); } else { stValTemp = string.Empty; }
                            }
                            else if ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D111_SHEET_PATH_FILE || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D111_PATH_FILE))
                            {
                                // Both path ids need a row with a label. D111_SHEET_PATH_FILE
                                // shows that label as it is.
                                if ((bSheetTmpl_YTmplDecoded_GetRow && !string.IsNullOrEmpty(nItemRow.label)))
                                {
                                    stValTemp = nItemRow.label;
                                    if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D111_PATH_FILE)
                                    {
                                        stValTemp = string.Empty;
                                        // SHEET_TEMPLATE and OPEN_COMPLETE rows get no built path,
                                        // so the prototype Value is shown.
                                        if (nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.SHEET_TEMPLATE && nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.OPEN_COMPLETE)
                                        {
                                            // The file name gets "_" and the rect id before its
                                            // extension, so label "door.tcn" with RectID 7 gives
                                            // "door_7.tcn" in the Tcn folder. The path is then
                                            // shortened against the product folder.
                                            stValTemp = CommonSet.BuildPathForTcnFull(true);
                                            stValTemp = stValTemp + "\\" + Path.GetFileNameWithoutExtension(nItemRow.label) + "_" + mNest_RectID + Path.GetExtension(nItemRow.label);
                                            stValTemp = CadUtily.ReducePath(stValTemp, CommonSet.mCadSystem.GetDirProduct());
                                        }
                                    }

                                    if ((!string.IsNullOrEmpty(stLabel)))
                                    {
                                        // A formatter starting with Tokens._NTcn or Tokens._NT3D
                                        // selects a part of the path once it is resolved against
                                        // the product folder.
                                        if ((nItemRow.rowTipo != ClassSquare.TYPE_ROW_NEST.SHEET_TEMPLATE) && (stLabel.StartsWith(Tokens._NTcn) || stLabel.StartsWith(Tokens._NT3D)))
                                        {
                                            // Tokens._Root or Tokens._Name give the file name
                                            // without extension, and Tokens._File gives it with
                                            // extension. Tokens._DRoot, Tokens._DName or
                                            // Tokens._Folder give the folder. Tokens._DFile or
                                            // Tokens._DBase give the folder plus the bare name,
                                            // and Tokens._Path gives the whole path.
                                            stCustRef = CadUtily.ResolvePath(stValTemp, CommonSet.mCadSystem.GetDirProduct());
                                            if ((string.Compare(stLabel, Tokens._Root, StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(stLabel, Tokens._Name, StringComparison.InvariantCultureIgnoreCase) == 0))
                                            {
                                                stValTemp = Path.GetFileNameWithoutExtension(stCustRef);
                                            }
                                            else if ((string.Compare(stLabel, Tokens._File, StringComparison.InvariantCultureIgnoreCase) == 0))
                                            {
                                                stValTemp = Path.GetFileName(stCustRef);
                                            }
                                            else if ((string.Compare(stLabel, Tokens._DRoot, StringComparison.InvariantCultureIgnoreCase) == 0
                                                || string.Compare(stLabel, Tokens._DName, StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(stLabel, Tokens._Folder, StringComparison.InvariantCultureIgnoreCase) == 0))
                                            {
                                                stValTemp = Path.GetDirectoryName(stCustRef);
                                            }
                                            else if ((string.Compare(stLabel, Tokens._DFile, StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(stLabel, Tokens._DBase, StringComparison.InvariantCultureIgnoreCase) == 0))
                                            {
                                                stValTemp = Path.GetDirectoryName(stCustRef);
                                                stValTemp = stValTemp + "\\" + Path.GetFileNameWithoutExtension(stCustRef);
                                            }
                                            else if ((string.Compare(stLabel, Tokens._Path, StringComparison.InvariantCultureIgnoreCase) == 0))
                                            {
                                                stValTemp = stCustRef;
                                            }
                                        }
                                        else
                                        {
                                            // Any other formatter acts as a length limit, as for
                                            // the order values.
                                            iMin = CadType.CastToInt(stLabel, 0, 0);
                                            if (iMin > 0)
                                            { if (stValTemp.Length > iMin) { stValTemp = stValTemp.Substring(0, iMin); } }
                                        }
                                    }
                                }
                                if (string.IsNullOrEmpty(stValTemp)) { stValTemp = CommonSet.mNest_ProtoLabel[i].Value; }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D222_MODEL)
                            {
                                // Angles within 0.01 of 90 read "Rotate"; other angles show the
                                // number with a degree sign. When bYFromIdItem is set, a rotated
                                // item gets no text here.
                                if (bNest_RotateItem && (!bYFromIdItem)) { if (Math.Abs(bNest_AngleItem - 90) <= 0.01) { stValTemp = "Rotate"; } else { stValTemp = CadType.FormattaQuota(bNest_AngleItem, 0, '.') + "°"; } }
                                else if (!bNest_RotateItem && ((!bYFromValincodedItem) || (!string.IsNullOrEmpty(valcoded)))) { stValTemp = (string.IsNullOrEmpty(valcoded)) ? "Panel" : valcoded; }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D222_MIRRORED)
                            {
                                // Unlike the model entry, the mirror text has no angle form.
                                if (bNest_MirrorItem && (!bYFromIdItem)) { stValTemp = "Mirror"; } else if (!bNest_MirrorItem && ((!bYFromValincodedItem) || (!string.IsNullOrEmpty(valcoded)))) { stValTemp = (string.IsNullOrEmpty(valcoded)) ? "NoMirror" : valcoded; }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.D222_TAPELET_PEZZI_N)
                            {
                                // Picks the unit text from UnitPiece.
                                stValTemp = (CommonSet.m_CadNesting.Square.UnitPiece == 0) ? "Pezzi/Ora" : "Ore/Pezzo";
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_XYZ || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_XY ||
                                        CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_X || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_Y || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_Z)
                            {
                                // iMin is reused as a flag: 1 means the formatter is applied as a
                                // numeric format string.
                                iMin = ((string.IsNullOrEmpty(stLabel))) ? 0 : 1;
                                stValTemp = string.Empty;
                                // Each axis id keeps only its own parts: QTA_AXE_XYZ gives x, y
                                // and z; QTA_AXE_XY gives x and y; QTA_AXE_X, QTA_AXE_Y and
                                // QTA_AXE_Z give one part each.
                                for (iD = 0; iD < 3; iD++)
                                {
                                    if ((iD != 0 || ((CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_AXE_Y) && (CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_AXE_Z))))
                                    {
                                        if ((iD != 1 || ((CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_AXE_X) && (CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_AXE_Z))))
                                        {
                                            if ((iD != 2 || ((CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_Z) || (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_XYZ))))
                                            {
                                                // A rotated item swaps width and height: for
                                                // dimensions 600 by 400, QTA_AXE_XY shows 400 first,
                                                // then 600.
                                                dSpace = ((!bNest_RotateItem)) ? mNest_DimItem.x : mNest_DimItem.y;
                                                if ((iD == 1)) { dSpace = ((!(bNest_RotateItem))) ? mNest_DimItem.y : mNest_DimItem.x; }
                                                else if ((iD == 2)) { dSpace = mNest_DimItem.z; }
                                                stStr = string.Empty;
                                                if (iMin == 1)
                                                {
                                                    try
                                                    {
                                                        // A format string that the number rejects throws,
                                                        // and the catch falls back to CadType.FormattaQuota.
                                                        stStr = dSpace.ToString(stLabel);
                                                    }
                                                    catch
                                                    {
                                                        stStr = string.Empty;
                                                    }
                                                }
                                                if (string.IsNullOrEmpty(stStr))
                                                {
                                                    stStr = CadType.FormattaQuota(dSpace, -2, '.');
                                                }
                                                if (!string.IsNullOrEmpty(stValTemp))
                                                {
                                                    // Parts are joined with Tokens._EnhanceSep, which is
                                                    // placed only between parts, never before the first.
                                                    stValTemp = stValTemp + Tokens._EnhanceSep;
                                                }
                                                stValTemp = stValTemp + stStr;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_D || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_A ||
                                        CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_B || CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_C)
                            {
                                // The limit quotes take the row edges: A is edgeLeft, B
                                // edgeBottom, C edgeRight and D edgeTop. Without a row, or with an
                                // empty edge, valcoded is shown.
                                if (bSheetTmpl_YTmplDecoded_GetRow)
                                {
                                    if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_D) { stValTemp = nItemRow.edgeTop; } else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_B) { stValTemp = nItemRow.edgeBottom; }
                                    else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_A) { stValTemp = nItemRow.edgeLeft; }
                                    else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_AXE_QUOTE_LIMIT_C) { stValTemp = nItemRow.edgeRight; }
                                }
                                if (string.IsNullOrEmpty(stValTemp)) { stValTemp = valcoded; }
                            }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_PRINTDATE) { stValTemp = DateTime.Now.ToShortDateString(); }
                            else if (CommonSet.mNest_ProtoLabel[i].IdInfo == (int)TYPE_LABEL_QTA.QTA_LIMIT_BORD_EDGE)
                            {
                                // Here the edge text only decides whether to skip. A positional
                                // edge entry whose condition flag matches the edge's state (filled
                                // for Tokens._NotEq, empty otherwise) is skipped.
                                if (bRotCrs && (bYFromValincodedItem | bYFromIdItem))
                                {
                                    if (i == iLine_TF) { stValTemp = nItemRow.edgeTop; }
                                    else if (i == iLine_BF) { stValTemp = nItemRow.edgeBottom; }
                                    else if (i == iLine_LF) { stValTemp = nItemRow.edgeLeft; }
                                    else if (i == iLine_RF) { stValTemp = nItemRow.edgeRight; }
                                    // `&` binds tighter than `||`: skip when there is a value and
                                    // bYFromIdItem is set, or no value and bYFromValincodedItem is
                                    // set.
                                    if (!string.IsNullOrEmpty(stValTemp) & bYFromIdItem || ((string.IsNullOrEmpty(stValTemp) & bYFromValincodedItem))) { continue; }
                                }
                                // Any edge entry that was not skipped goes on with an empty value.
                                // Its flags are cleared, so the suppress check below never stops
                                // it.
                                stValTemp = ""; bYFromValincodedItem = false; bYFromIdItem = false;
                            }
                            else { stValTemp = CommonSet.mNest_ProtoLabel[i].Value; }

                            #region == estraiLabel ==
                            // The other entries are dropped when a value is present under
                            // bYFromIdItem, or absent under bYFromValincodedItem.
                            if (!((!string.IsNullOrEmpty(stValTemp)) && bYFromIdItem) && !(string.IsNullOrEmpty(stValTemp) && bYFromValincodedItem))
                            {
                                // Folding into the info text happens only in the second or only
                                // pass, for entries without a role, and only when an info entry
                                // exists.
                                if (((!b100) && (!bRotCrs) && (iLineInfo >= 0)))
                                {
                                    // Only entries with the default BcType, a title, and an id
                                    // other than QTA_LIMIT_BORD_EDGE can be folded in.
                                    if ((CommonSet.mNest_ProtoLabel[i].BcType == default(CodeType)) && (CommonSet.mNest_ProtoLabel[i].IdInfo != (int)TYPE_LABEL_QTA.QTA_LIMIT_BORD_EDGE) && (!string.IsNullOrEmpty(CommonSet.mNest_ProtoLabel[i].Title)))
                                    {
                                        if ((CommonSet.mNest_ProtoLabel[i].Title.StartsWith(Tokens._Metric, StringComparison.CurrentCultureIgnoreCase) || string.Compare(CommonSet.mNest_ProtoLabel[i].Title, InfoLabel.St_GetXLimit, StringComparison.CurrentCultureIgnoreCase) == 0))
                                        {
                                            // A folded entry with no value adds nothing and is not
                                            // drawn either.
                                            if ((string.IsNullOrEmpty(stValTemp)))
                                            {
                                                continue;
                                            }
                                            // A title longer than three characters adds its part
                                            // after the third character. A six-character title
                                            // with value 12 gives "," plus its last three
                                            // characters plus "=12; ".
                                            if ((CommonSet.mNest_ProtoLabel[i].Title.Length > 3))
                                            { strPsInfo = strPsInfo + "," + CommonSet.mNest_ProtoLabel[i].Title.Substring(3) + '=' + stValTemp + "; "; }
                                            else
                                            {
                                                // Shorter titles use the ITEM_LABEL description when
                                                // the id is defined in that enum, followed by the
                                                // item segment number if one was picked. Otherwise
                                                // the raw id number is used.
                                                if ((((CommonSet.mNest_ProtoLabel[i].IdInfo > 0)) && (System.Enum.IsDefined(typeof(ITEM_LABEL), CommonSet.mNest_ProtoLabel[i].IdInfo)))) { strPsInfo = strPsInfo + ',' + CommonSet.GetEnumDescription(((ITEM_LABEL)CommonSet.mNest_ProtoLabel[i].IdInfo)); if ((!(string.IsNullOrEmpty(stLabelItemCode)))) { strPsInfo += stLabelItemCode; } }
                                                else { strPsInfo = strPsInfo + ',' + CommonSet.mNest_ProtoLabel[i].IdInfo; }
                                                strPsInfo = strPsInfo + "=" + stValTemp + "; ";
                                            }
                                            continue;
                                        }
                                    }
                                }
                                // The same rotation rule as for the item image.
                                bool bRotLabel = ((CommonSet.bNest_Label.bRotateLabelOnExec) | (CommonSet.bNest_Label.bRotate && picNest_Bitmap.Height == picNest_Bitmap.Width));
                                // Entries without a role are drawn at their own place. Positional
                                // ones are drawn there only when the label rotates and the item is
                                // not mirrored.
                                if (!bRotCrs || (bRotLabel && !(bNest_MirrorItem)))
                                {
                                    Pic_Text(stValTemp, i, Color.Empty);
                                }
                                else
                                {
                                    // j is the role whose place receives this text, chosen from
                                    // rotation and mirroring. When no rule applies, j stays i.
                                    j = i;
                                    if ((i == iLineHor || i == iLine_LF))
                                    {
                                        if ((!bRotLabel))
                                        {
                                            // Without label rotation, a rotated item sends limit A
                                            // text to B's place and left text to bottom. Mirroring
                                            // alone sends A to C and left to right.
                                            if ((bNest_RotateItem)) { j = ((i == iLineHor)) ? iLineExt : iLine_BF; }
                                            else if ((((!bNest_RotateItem)) && ((this.bNest_MirrorItem)))) { j = ((i == iLineHor)) ? iLineRif : iLine_RF; }
                                        } else if ((!(bNest_RotateItem))) { j = ((i == iLineHor)) ? iLineRif : iLine_RF; }
                                    }
                                    else if ((i == iLineRif || i == iLine_RF))
                                    {
                                        if ((!(bRotLabel)))
                                        {
                                            if ((bNest_RotateItem)) { j = ((i == iLineRif)) ? iLineVar : iLine_TF; }
                                            else if ((((!bNest_RotateItem)) && ((this.bNest_MirrorItem)))) { j = ((i == iLineRif)) ? iLineHor : iLine_LF; }
                                        } else if ((!(bNest_RotateItem))) { j = ((i == iLineRif)) ? iLineHor : iLine_LF; }
                                    }
                                    else if ((i == iLineVar || i == iLine_TF))
                                    {
                                        if ((!(bRotLabel)))
                                        {
                                            if ((((bNest_RotateItem)) && !((this.bNest_MirrorItem)))) { j = ((i == iLineVar)) ? iLineHor : iLine_LF; }
                                            else if ((bNest_RotateItem && (this.bNest_MirrorItem))) { j = ((i == iLineVar)) ? iLineRif : iLine_RF; }
                                        } else if ((bNest_RotateItem)) { j = ((i == iLineVar)) ? iLineExt : iLine_BF; }
                                    }
                                    else if ((i == iLineExt || i == iLine_BF))
                                    {
                                        if ((!(bRotLabel)))
                                        {
                                            if ((((bNest_RotateItem)) && !((this.bNest_MirrorItem)))) { j = ((i == iLineExt)) ? iLineRif : iLine_RF; }
                                            else if ((((bNest_RotateItem)) && ((this.bNest_MirrorItem)))) { j = ((i == iLineExt)) ? iLineHor : iLine_LF; }
                                        } else if ((bNest_RotateItem)) { j = ((i == iLineExt)) ? iLineVar : iLine_TF; }
                                    }
                                    // A role with no entry gives j = -1, and nothing is drawn for
                                    // this entry.
                                    if ((j >= 0 && j == i)) { Pic_Text(stValTemp, i, Color.Empty); }
                                    else if ((j >= 0 && j != i))
                                    {
                                        // A copy of the target entry's prototype keeps that
                                        // entry's placement but takes this entry's colour, title
                                        // and style.
                                        ClassLabel.ClassItemLabel cTemp = new ClassLabel.ClassItemLabel();
                                        cTemp.Initialize(CommonSet.mNest_ProtoLabel[j]);
                                        cTemp.Colore = CommonSet.mNest_ProtoLabel[i].Colore;
                                        cTemp.Title = CommonSet.mNest_ProtoLabel[i].Title;
                                        cTemp.Style = CommonSet.mNest_ProtoLabel[i].Style;
                                        Pic_Text(stValTemp, cTemp);
                                    }
                                }
                            }
                            #endregion ==ESTRAI LABEL==
                        }
                        #endregion
                    }

                    // After the first pass, b100 is cleared so the loop runs once more for all the
                    // other entries.
                    if (b100)
                    {
                        b100 = false;
                    }
                    else { break; }
                }
                // Trim(',') drops the comma in front of the first pair: ",a=1; ,b=2; " becomes
                // "a=1; ,b=2; ". The trailing space keeps any comma at the end from being removed.
                if ((iLineInfo >= 0 && !string.IsNullOrEmpty(strPsInfo)))
                {
                    strPsInfo = strPsInfo.Trim(',');
                    Pic_Text((16777781) + strPsInfo + (16778023), iLineInfo, Color.Empty);
                }

                // Applies when the square bitmap was laid out rotated for a rotated item without
                // rotation on execution; the 270 degree turn brings it back.
                if ((((!bYNestTmplAndRot90DegParent_DecLabelsSwx && CommonSet.bNest_Label.bRotate)) && (!(CommonSet.bNest_Label.bRotateLabelOnExec) && picNest_Bitmap.Height == picNest_Bitmap.Width && bNest_RotateItem)))
                {
                    picNest_Bitmap.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                }
                // With LabelOptimize, each label name is appended to mNest_NameAll, followed by a
                // comma.
                if ((CommonSet.bNest_Label.LabelOptimize))
                {
                    mNest_NameAll = mNest_NameAll + mNest_NameLabel + ",";
                }
                // The label file goes into the label folder under mNest_NameLabel.
                string stPathTemp = CommonSet.BuildPathForLabel(true) + "\\" + mNest_NameLabel;
                if (this.bNest_WrPicLabel)
                {
                    // A failed save only shows a message; the label counter below still increases.
                    try { picNest_Bitmap.Save(stPathTemp); }
                    catch (Exception bEx) { CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(118) + " l'operazione di salvataggio del file: " + stPathTemp + " d` il seguente errore:" + bEx.Message, CommonSet.LeggiMessaggio(1449), MessageBoxButtons.OK, MessageBoxIcon.Error); }
                    nNest_TotLabel++;
                }
                else
                {
                    // When nothing was drawn, the path is passed to CadUtily.EliminaFile instead
                    // of saving.
                    CadUtily.EliminaFile(stPathTemp);
                }
                picNest_Bitmap.Dispose();
            }
            // Resets every per-label field, so the next label starts without flags, images, ids or
            // sizes from this one.
            bNest_IsPicLabel = false;
            bNest_WrPicLabel = false;
            nNest_ImageLabel = -1;
            if (picNest_Bitmap != null) { picNest_Bitmap.Dispose(); picNest_Bitmap = null; }
            if (picNest_ImageOne != null) { picNest_ImageOne.Dispose(); picNest_ImageOne = null; }
            mNest_NameLabel = string.Empty;
            mNest_RectID = 0;
            mNest_RectItem = 0;
            mNest_PanelItem = 0;
            mNest_Color = Color.Empty;
            mNest_DimItem.PntReset();
            mNest_ZeroItem.PntReset();
            bNest_RotateItem = false;
            bNest_MirrorItem = false;
        }
    }
}
