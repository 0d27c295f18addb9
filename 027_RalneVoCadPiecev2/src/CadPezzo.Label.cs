/*
 * Renders a piece label to a BMP file. CreateLabel walks the items of a label prototype and gives
 * each one a value taken from the piece: the description, parts of the drawing path, the
 * dimensions, the date, piece variables or sector constants. Each item is turned into a text or
 * barcode image and drawn at its pixel position on a white canvas, over an optional model image.
 * Image-model items without a border are drawn in a first pass and all other items in a second
 * pass. When the prototype has a QR code item, qualifying text items are gathered into one string
 * instead of being drawn, and the QR code is drawn last. GetEnumDescription supplies the field
 * names for that string.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadLabel;


namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo : IDisposable
    {
        //------------------------------------------------------------------------
        //---- Stampa etichette

        //----------------------------------------------------------------------------
        // creazione stampa etichetta da dati pezzo letti da file INI
        private bool CreateLabel(string szPathName, string szPathLabel, ref ClassLabel mProtoLabel)
        {
            // An empty prototype produces no file and reports failure.
            if (mProtoLabel.Count == 0)
                return false;

            // Both a target path and a loaded piece are required; otherwise nothing is written.
            if (string.IsNullOrEmpty(szPathLabel) || !IsPiece)
                return false;

            string stTmp = string.Empty;

            int index = 0;
            int j = 0;
            int k = 0;
            short nDec = 0;
            double dVal = 0;
            PieceOneVar oneVar = new PieceOneVar();
            CAD_PIECESECT IdSect = CAD_PIECESECT.enSectNone;
            bool bLoopCode = false;
            int nCodeIndex = -1;

            // Pre-scan of the items: bLoopCode records whether any image-model item without a
            // border exists, and nCodeIndex keeps the first QR code item. The scan stops early
            // once both are known.
            for (index = 0; index < mProtoLabel.Count; index++)
            {
                if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_imagemodel && !mProtoLabel[index].BBorder)
                    bLoopCode = true;
                else if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_qrcode && nCodeIndex < 0)
                    nCodeIndex = index;
                //-
                if (bLoopCode && nCodeIndex >= 0)
                    break;
            }

            short nPieceType = 0;
            double dPieceThick = 0, dPieceWidth = 0, dPieceLength = 0;
            // Fills the piece type and the three dimensions used by the dimension items. stTmp
            // only serves as a scratch output here and is reassigned for every item later.
            GetDims(ref nPieceType, ref dPieceThick, ref dPieceWidth, ref dPieceLength, ref stTmp);

            //-
            int nResolution = mProtoLabel.SetDPI;
            // Canvas size comes from the prototype in pixels, so item locations are also read in
            // pixels.
            Size sz = mProtoLabel.LabelSizePixel;
            // immagine finale
            Bitmap bmp = new Bitmap(sz.Width, sz.Height);    // immagine finale
            if (bmp == null)
                return false;
            try
            {
                // If setting the DPI throws, nResolution drops to 0, so later item bitmaps keep
                // their own resolution instead of being forced to a failed value.
                if (nResolution > 0)
                    bmp.SetResolution(nResolution, nResolution);
            }
            catch 
            {
                nResolution = 0;
            }
            //-
            Bitmap bmpTmp = null;           // immagini singoli elementi
            Point ptLoc = new Point();
            //--
            using (Graphics gf = Graphics.FromImage(bmp))
            {
                gf.CompositingQuality = CompositingQuality.Default;
                gf.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gf.SmoothingMode = SmoothingMode.Default;
                gf.PixelOffsetMode = PixelOffsetMode.Default;
                gf.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                gf.Clear(Color.White);  // colore di sfondo (bianco)
                // disegna immagine modello
                if (!string.IsNullOrEmpty(mProtoLabel.ModelImage) && File.Exists(mProtoLabel.ModelImage))
                {
                    try
                    {
                        // The file is read through a read-only stream, and the image is copied
                        // into a new Bitmap. GDI+ needs the source stream open for the life of an
                        // image loaded from it, so the copy lets the stream be closed at once.
                        using (FileStream fs = new FileStream(mProtoLabel.ModelImage, FileMode.Open, FileAccess.Read))
                        {
                            using (Image imgSrc = Image.FromStream(fs, true))
                                bmpTmp = new Bitmap(imgSrc);
                        }
                    }
                    catch
                    {
                        // An unreadable model image is ignored, and the label is drawn without it.
                        bmpTmp = null;
                    }
                    if (bmpTmp != null)
                    {
                        try
                        {
                            if (nResolution > 0)
                                bmpTmp.SetResolution(nResolution, nResolution);
                        }
                        catch { }
                        //--
                        Rectangle destRect = new Rectangle(0, 0, Math.Min(sz.Width, bmpTmp.Width), Math.Min(sz.Height, bmpTmp.Height));
                        // The rectangle above is the source area, clipped to the canvas. Only the
                        // top-left part of the model image that fits is drawn, at the origin. For
                        // example, a 600x400 label with an 800x300 model image draws the source
                        // area 0,0,600,300.
                        gf.DrawImage(bmpTmp, 0, 0, destRect, GraphicsUnit.Pixel);
                        // 
                        bmpTmp.Dispose();
                        bmpTmp = null;
                    }
                }
                // crea e stampa le barre singole             
                string stQrCodeInfo = "";
                //-
                while (true)
                {
                    // At most two passes. With bLoopCode true only image-model items without a
                    // border are handled; after that pass bLoopCode is cleared and every other
                    // item is handled.
                    for (index = 0; index < mProtoLabel.Count; index++)
                    {
                        // First pass: skip everything except image-model items without a border.
                        if (bLoopCode && !(mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_imagemodel && !mProtoLabel[index].BBorder))
                            continue;
                        // Second pass: skip the image-model items already drawn in the first pass.
                        if (!bLoopCode && (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_imagemodel && !mProtoLabel[index].BBorder))
                            continue;
                        // The QR code item is never drawn here; it is drawn after both passes from
                        // the collected text.
                        if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_qrcode)
                            continue;
                        //
                        string stInfo = string.Empty;
                        // The item's default value is the fallback whenever a source yields
                        // nothing.
                        string stValue = mProtoLabel[index].DefValue;
                        stTmp = mProtoLabel[index].StFormat;
                        //
                        string stKeyFmt = "";
                        string stCond = "";
                        bool byFormatNotNullNotEmpty = false;
                        bool bZeroFormatToSkip = false;
                        //-
                        if (!string.IsNullOrEmpty(stTmp))
                        {
                            // Format spec and condition are read only when the item has a format.
                            // Their prefixes are stripped and the rest is upper-cased. A prefix
                            // with nothing after it becomes an empty string.
                            stKeyFmt = mProtoLabel[index].StFormatSpec;
                            stCond = mProtoLabel[index].StFormatCond;
                            if (!string.IsNullOrEmpty(stKeyFmt) && stKeyFmt.StartsWith(CadTag.FORMATO))
                                stKeyFmt = (stKeyFmt.Length > CadTag.FORMATO.Length) ? stKeyFmt.Substring(CadTag.FORMATO.Length).ToUpperInvariant() : "";
                            if (!string.IsNullOrEmpty(stCond) && stCond.StartsWith(CadTag.CONDIZIONE))
                                stCond = (stCond.Length > CadTag.CONDIZIONE.Length) ? stCond.Substring(CadTag.CONDIZIONE.Length).ToUpperInvariant() : "";
                        }
                        //-
                        if (!string.IsNullOrEmpty(stCond) && stCond.IndexOf(CadTag.LESSERTHAN, StringComparison.InvariantCulture) >= 0)
                        {
                            // A condition containing the less-than tag sets one of two skip rules.
                            // If it also contains the equal tag, the item is skipped when it has a
                            // value; otherwise it is skipped when its value is empty.
                            if (stCond.IndexOf(CadTag.EQUAL, StringComparison.InvariantCulture) >= 0)
                                bZeroFormatToSkip = true;
                            else
                                byFormatNotNullNotEmpty = true;
                        }

                        string stBarTag = "";
                        stTmp = string.Empty;

                        switch (mProtoLabel[index].IdInfo)
                        {
                            case (int)ITEM_LABEL.i_lab_tag:		// nome
                                #region -- __tag_
                                // A numeric format truncates the description. For example, format
                                // 10 on a 14-character description keeps the first 10 characters.
                                // A non-positive or non-numeric format is dropped, and an empty
                                // description falls back to the default value.
                                stTmp = PieceDescr;
                                if (!string.IsNullOrEmpty(stTmp))
                                {
                                    j = 0;
                                    if (!string.IsNullOrEmpty(stKeyFmt))
                                    {
                                        j = CadGeos.v2.CadType.CastToInt(stKeyFmt, 0, 0);
                                        if (j <= 0)
                                        {
                                            stKeyFmt = string.Empty;
                                            j = 0;
                                        }
                                    }
                                    if (j > 0 && stTmp.Length > j)
                                        stTmp = stTmp.Substring(0, j);
                                }
                                if (string.IsNullOrEmpty(stTmp))
                                    stTmp = stValue;
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_filename:		// nome
                                #region -- __filename_
                                // The default is the drawing path reduced against the product
                                // folder. A format keyword picks a part of the full path instead;
                                // any other format is read as a maximum length for the reduced
                                // path. A keyword with the right prefix that matches no case
                                // leaves the reduced path.
                                stTmp = CadUtily.ReducePath(szPathName, outerCadIni.GetDirProduct());
                                //
                                if (!string.IsNullOrEmpty(stKeyFmt))
                                {
                                    if (stKeyFmt.StartsWith(CadLabel.Formato.NAMEPATH) || stKeyFmt.StartsWith(CadLabel.Formato.NAMEFILE))
                                    {
                                        stInfo = szPathName;
                                        //------
                                        if (string.Compare(stKeyFmt, CadLabel.Formato.__PATH__, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            stTmp = stInfo;
                                        else if (string.Compare(stKeyFmt, CadLabel.Formato.__NOMEFILE__, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            stTmp = Path.GetFileName(stInfo);
                                        else if (string.Compare(stKeyFmt, CadLabel.Formato.__ESTENSIONE__, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            stTmp = Path.GetExtension(stInfo);
                                        else if (string.Compare(stKeyFmt, CadLabel.Formato.__NOMEFILE_NO_EXT__, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            stTmp = Path.GetFileNameWithoutExtension(stInfo);
                                        else if (string.Compare(stKeyFmt, CadLabel.Formato.__DISEGNO__, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                                string.Compare(stKeyFmt, CadLabel.Formato.__CARTELLA__, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                                string.Compare(stKeyFmt, CadLabel.Formato.__PERCORSO__, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            stTmp = Path.GetDirectoryName(stInfo);
                                        else if (string.Compare(stKeyFmt, CadLabel.Formato.__DISEGNO_NOME__, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                                string.Compare(stKeyFmt, CadLabel.Formato.__PERCORSO_NOME__, StringComparison.InvariantCultureIgnoreCase) == 0)
                                        {
                                            stTmp = Path.GetDirectoryName(stInfo);
                                            // Builds the folder, the LPATHDIS separator and the
                                            // file name without extension.
                                            stTmp += CadSectName.LPATHDIS + Path.GetFileNameWithoutExtension(stInfo);
                                        }
                                    }
                                    else
                                    {
                                        j = CadGeos.v2.CadType.CastToInt(stKeyFmt, 0, 0);
                                        if (j > 0 && stTmp.Length > j)
                                            stTmp = stTmp.Substring(0, j);
                                    }
                                }
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_type:		// tipo pezzo
                                #region -- __type_
                                // Piece type 0 maps to one text and any other type to the other.
                                stTmp = (nPieceType == 0) ? CadInfoVersion.PROFMNZ : CadInfoVersion.STDMNZ;
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_thick:		// spessore
                            case (int)ITEM_LABEL.i_lab_width:	// larghezza
                            case (int)ITEM_LABEL.i_lab_length:		// lunghezza
                            case (int)ITEM_LABEL.i_lab_xwymz:	// XY = Lung. X -> Comp. Long. - Larg. Y -> Comp. Alt.
                            case (int)ITEM_LABEL.i_lab_ywxmz:	// YX = Larg. Y -> Comp. Alt. - Lung. X -> Comp. Long.
                                #region -- __thick_ __width_ __length_ __xwymz_ __ywxmz_
                                // j is 1 when a custom numeric format was given, 0 otherwise.
                                j = string.IsNullOrEmpty(stKeyFmt) ? 0 : 1;
                                stTmp = string.Empty;
                                // k selects thickness (0), width (1) and length (2). Thickness
                                // items print all three joined by CROSS, and width items print
                                // width and length. Length and xwymz items print only the length,
                                // and ywxmz items print only the width.
                                for (k = 0; k < 3; k++)
                                {
                                    if (k == 0 && mProtoLabel[index].IdInfo != (int)ITEM_LABEL.i_lab_thick)
                                        continue;
                                    if (k == 1 && (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_length || 
                                                   mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_xwymz))
                                        continue;
                                    if (k == 2 && mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_ywxmz)
                                        continue;
                                    //--

                                    dVal = dPieceThick;
                                    if (k == 1)
                                        dVal = dPieceWidth;
                                    else if (k == 2)
                                        dVal = dPieceLength;
                                    stInfo = string.Empty;
                                    if (j == 1)
                                    {
                                        try
                                        {
                                            // Custom format through double.ToString. If it throws
                                            // or gives nothing, the value is formatted with two
                                            // decimals instead.
                                            stInfo = dVal.ToString(stKeyFmt);
                                        }
                                        catch
                                        {
                                            stInfo = string.Empty;
                                        }
                                    }
                                    if (string.IsNullOrEmpty(stInfo))
                                        stInfo = CadGeos.v2.CadType.FormattaQuota(dVal, -2, CAD_CST.PNT_DECIMAL);	// 2 decimali
                                    //-
                                    stTmp += stInfo;
                                    // The loop stops after the first printed value for every kind
                                    // except thickness and width; those two continue until the
                                    // length.
                                    if (mProtoLabel[index].IdInfo != (int)ITEM_LABEL.i_lab_width && 
                                        mProtoLabel[index].IdInfo != (int)ITEM_LABEL.i_lab_thick || k == 2)
                                        break;
                                    stTmp += CadTag.CROSS;
                                }
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_date:			// data
                                #region -- __date_
                                // Today's date in the current culture's short date form.
                                stTmp = System.DateTime.Now.ToShortDateString();
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_imagemodel:	// immagine
                                #region -- __imagemodel_
                                // Image-model items carry no text; the prototype renders them from
                                // an empty string.
                                stTmp = "";
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_varo:    // var o
                            case (int)ITEM_LABEL.i_lab_varv:    // var v
                            case (int)ITEM_LABEL.i_lab_varr:    // var r
                                #region -- __var_
                                // Variable items need IdName, and the kind picks the section. A
                                // numeric IdName is looked up by Id with an empty name. Any other
                                // IdName is looked up by lower-cased name with Id -1.
                                if (!string.IsNullOrEmpty(mProtoLabel[index].IdName))
                                {
                                    IdSect = CAD_PIECESECT.enSectVarO;
                                    if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_varv)
                                        IdSect = CAD_PIECESECT.enSectVarV;
                                    else if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_varr)
                                        IdSect = CAD_PIECESECT.enSectVarR;
                                    //-
                                    oneVar.Initialize();
                                    stInfo = mProtoLabel[index].IdName;
                                    j = -1;
                                    if (CadGeos.v2.CadType.IsNumeric(stInfo, true))
                                    {
                                        j = CadGeos.v2.CadType.CastToInt(stInfo, 0);
                                        stInfo = "";
                                    }
                                    else
                                        stInfo = stInfo.ToLowerInvariant();
                                    //--
                                    oneVar.Id = (short)j;
                                    oneVar.stName = stInfo;
                                    //--
                                    if (GetVars(IdSect, ref oneVar) == 0)
                                    {
                                        // The variable is used only when GetVars returns 0. Type 2
                                        // is shown as text, type 1 as a number with no decimals,
                                        // and any other type with two decimals.
                                        if (oneVar.nTipo == 2)
                                            stTmp = oneVar.stValue;
                                        else if (oneVar.nTipo == 1)           // valore senza decimali
                                            stTmp = CadGeos.v2.CadType.FormattaQuota(oneVar.numValue, 0, CAD_CST.PNT_DECIMAL);
                                        else
                                            stTmp = CadGeos.v2.CadType.FormattaQuota(oneVar.numValue, -2, CAD_CST.PNT_DECIMAL);	// 2 decimali
                                    }
                                }
                                if (string.IsNullOrEmpty(stTmp))
                                    stTmp = stValue;
                                //-
                                stBarTag = mProtoLabel[index].IdName;
                                #endregion
                                break;
                            case (int)ITEM_LABEL.i_lab_spec:
                            case (int)ITEM_LABEL.i_lab_info:
                            case (int)ITEM_LABEL.i_lab_opti:
                            case (int)ITEM_LABEL.i_lab_link:
                            default:
                                #region -- __spec_ __info_ __opti_ __link_
                                // The four section kinds and every unknown kind land here. Unknown
                                // kinds map to no section and so always show the default value.
                                IdSect = CAD_PIECESECT.enSectNone;
                                if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_spec)
                                    IdSect = CAD_PIECESECT.enSectSpec;
                                else if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_info)
                                    IdSect = CAD_PIECESECT.enSectInfo;
                                else if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_opti)
                                    IdSect = CAD_PIECESECT.enSectOpti;
                                else if (mProtoLabel[index].IdInfo == (int)ITEM_LABEL.i_lab_link)
                                    IdSect = CAD_PIECESECT.enSectLink;
                                //----
                                if (IdSect != CAD_PIECESECT.enSectNone && !string.IsNullOrEmpty(mProtoLabel[index].IdName))
                                {
                                    stInfo = "";
                                    dVal = 0;
                                    nDec = 0;
                                    // The constant is used only when GetCstSector returns 0 with
                                    // non-empty text. A numeric text is shown as it is. A
                                    // non-numeric text gives way to the number if its magnitude
                                    // exceeds 0.1, formatted with two decimals. For example, text
                                    // "abc" with number 0 shows "abc".
                                    if (GetCstSector(IdSect, mProtoLabel[index].IdName, ref stInfo, ref dVal, ref nDec) == 0 && !string.IsNullOrEmpty(stInfo))
                                    {
                                        if (CadGeos.v2.CadType.IsNumeric(stInfo, false))
                                            stTmp = stInfo;
                                        else if (Math.Abs(dVal) > 0.1)
                                            stTmp = CadGeos.v2.CadType.FormattaQuota(dVal, -2, CAD_CST.PNT_DECIMAL);		// formattato a 2 decimali			
                                        else
                                            stTmp = stInfo;
                                    }
                                    if (string.IsNullOrEmpty(stTmp))
                                        stTmp = stValue;
                                }
                                else
                                    stTmp = stValue;
                                //-
                                stBarTag = mProtoLabel[index].IdName;
                                #endregion
                                break;
                        }
                        //---------------
                        if (!string.IsNullOrEmpty(stTmp) && bZeroFormatToSkip)
                            continue;
                        if (byFormatNotNullNotEmpty && string.IsNullOrEmpty(stTmp))
                            continue;
                        //------------------------------
                        // se non ho band disego, accumulo le info dei tab da mettere nel qrcode al termine del ciclo
                        if (!bLoopCode && nCodeIndex >= 0 && 
                            mProtoLabel[index].BcType == CodeType.eCodeText &&
                            mProtoLabel[index].IdInfo != (int)ITEM_LABEL.i_lab_imagemodel && 
                            !string.IsNullOrEmpty(mProtoLabel[index].Title) &&
                            (mProtoLabel[index].Title.StartsWith(CadTag.TITLAB, StringComparison.CurrentCultureIgnoreCase) ||
                             string.Compare(mProtoLabel[index].Title, CadTag.TITBMP, StringComparison.CurrentCultureIgnoreCase) == 0))
                        {
                            // Text items whose title starts with TITLAB or equals TITBMP are not
                            // drawn when a QR code exists. Their value is added to the QR text
                            // instead, and empty values add nothing. This happens only in the
                            // second pass.
                            if (string.IsNullOrEmpty(stTmp))
                                continue;
                            // Field name: the title after its first three characters when the
                            // title is longer. Otherwise, for a defined kind, the enum description
                            // plus the bar tag. As a last resort, the numeric kind.
                            if (mProtoLabel[index].Title.Length > 3)
                                stQrCodeInfo += CadLabel.Formato.NAMELABEL + mProtoLabel[index].Title.Substring(3);
                            else if (mProtoLabel[index].IdInfo > 0 && Enum.IsDefined(typeof(ITEM_LABEL), mProtoLabel[index].IdInfo))
                            {
                                stQrCodeInfo += CadLabel.Formato.NAMELABEL;
                                stQrCodeInfo += GetEnumDescription((ITEM_LABEL)mProtoLabel[index].IdInfo);
                                if (!string.IsNullOrEmpty(stBarTag))
                                    stQrCodeInfo += stBarTag;
                            }
                            else
                                stQrCodeInfo += CadLabel.Formato.NAMELABEL + mProtoLabel[index].IdInfo.ToString();
                            // Each entry is NAMELABEL, the name, VALUELABEL, the value and a
                            // closing parenthesis.
                            stQrCodeInfo += CadLabel.Formato.VALUELABEL + stTmp + CadTag.CLO_PARENTHESYS;
                            continue;
                        }

                        //--
                        stBarTag = "";
                        // stBarTag is cleared before rendering and passed by reference to the
                        // prototype's renderer. Text items go to the text renderer and all others
                        // to the barcode renderer.
                        bmpTmp = (mProtoLabel[index].BcType == CodeType.eCodeText) ? 
                            (Bitmap)mProtoLabel.ImageFromText(index, stTmp, false, Color.Empty, ref stBarTag) : 
                            (Bitmap)mProtoLabel.ImageFromBarcode(index, stTmp, false, Color.Empty, ref stBarTag);
                        //
                        if (bmpTmp != null)
                        {
                            try
                            {
                                if (nResolution > 0)
                                    bmpTmp.SetResolution(nResolution, nResolution);
                            }
                            catch { }
                            //--
                            ptLoc = mProtoLabel[index].ItemLocationPixel;
                            // Right-to-left labels: unrotated items take the prototype's mirrored
                            // location. Rotated items mirror X by the image width. For example,
                            // label width 800, X 100 and image width 200 give X 500.
                            if (mProtoLabel.LabelRtl && mProtoLabel[index].Rotation == RotateFlipType_red.RotateNoneFlipNone)
                                ptLoc = mProtoLabel.ItemLocationPixelRtl(index);
                            else if (mProtoLabel.LabelRtl)
                                ptLoc.X = mProtoLabel.LabelSizePixel.Width - ptLoc.X - bmpTmp.Width;
                            gf.DrawImage(bmpTmp, ptLoc);
                            bmpTmp.Dispose();
                        }
                    }
                    //-
                    if (!bLoopCode)
                        break;
                    // The first pass is over, so the loop runs once more for the remaining items.
                    bLoopCode = false;
                }
                // disegna QRCode
                if (nCodeIndex >= 0 && !string.IsNullOrEmpty(stQrCodeInfo))
                {
                    // Leading and trailing commas are trimmed, and the text is wrapped in braces.
                    // index is set to the QR item so the location lookups below read that item.
                    stQrCodeInfo = stQrCodeInfo.Trim(',');
                    bmpTmp = (Bitmap)mProtoLabel.ImageFromQRcode(index = nCodeIndex, "{" + stQrCodeInfo + "}", false, Color.Empty, ref stTmp);
                    //
                    if (bmpTmp != null)
                    {
                        // The QR image always gets 300 DPI, whatever resolution the label uses.
                        bmpTmp.SetResolution(300, 300);
                        ptLoc = mProtoLabel[index].ItemLocationPixel;
                        if (mProtoLabel.LabelRtl && mProtoLabel[index].Rotation == RotateFlipType_red.RotateNoneFlipNone)
                            ptLoc = mProtoLabel.ItemLocationPixelRtl(index);
                        else if (mProtoLabel.LabelRtl)
                            ptLoc.X = mProtoLabel.LabelSizePixel.Width - ptLoc.X - bmpTmp.Width;
                        gf.DrawImage(bmpTmp, ptLoc);
                        bmpTmp.Dispose();
                    }
                }
            }
            //
            //----------------
            //
            CadUtily.EliminaFile(szPathLabel);
            // An older file at the target is deleted first, so the final File.Exists reflects only
            // this save. A failed save also removes any partial file.
            try
            {
                bmp.Save(szPathLabel, ImageFormat.Bmp);
            }
            catch (System.Exception)
            {
                CadUtily.EliminaFile(szPathLabel);
            }
            //--
            //--
            bmp.Dispose();

            // Success means the BMP file now exists.
            return File.Exists(szPathLabel);
        }


        //----------------------------------------------------------------------------
        private string ResourceMessaggio(string stName)
        {
            // An empty name gives an empty string, and a lookup that throws also gives an empty
            // string. A name with no resource gives whatever ResourceManager returns for a missing
            // key.
            if (string.IsNullOrEmpty(stName))
                return string.Empty;
            try
            {
                return Properties.Resources.ResourceManager.GetString(stName);
            }
            catch
            {
                return string.Empty;
            }
        }

        //----------
        private string GetEnumDescription(Enum en)
        {
            // Looks up the enum member with the value's name and returns its Description attribute
            // text. If there is no member or attribute, it returns the name itself; combined flag
            // values such as "A, B" match no member and return that text.
            MemberInfo[] memInfo = en.GetType().GetMember(en.ToString());
            if (memInfo != null && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attrs != null && attrs.Length > 0)
                    return ((DescriptionAttribute)attrs[0]).Description;
            }
            return en.ToString();
        }
    }
}
