/*
 * Turns a stored nesting solution, an XML file, into machining programs and manages the form state
 * around it. SolutionToTCNs reads the solution's sheets and part placements and writes them into a
 * temporary INI file through CommonSet.iniUtili. It hands that file to PrNest on an auxiliary or
 * the current piece, which produces either cached preview programs or real output files. The
 * arrSolution, arrTemp and arrTempPlaced arrays hold one slot per solution index, and
 * LiberaSoluzioni and LiberaTCNTemp empty those slots and delete their files. UpdateToolBar,
 * Init_Panel, Form_NestProgres and MessageIdFromError keep the toolbar, the preview panel, the
 * progress display and error messages in step with that state.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using RalneVo.CadDialogs.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
    public partial class frmToolNest : Form
    {
        /// <summary>
        /// Returns true when the programs for the current solution are ready. With applyReal false,
        /// the file arrSolution[nIdSolution] is converted into temporary programs whose names are
        /// cached in arrTemp. With applyReal true, the file _tmpResult is applied: to the current
        /// piece, or to numbered .tcn files when bSelectMode is set. Both paths need the template
        /// program _tmpTCNStored to exist on disk.
        /// </summary>
        private bool SolutionToTCNs(bool applyReal = false)
        {
            if (string.IsNullOrEmpty(this._tmpTCNStored) || !File.Exists(this._tmpTCNStored))
            {
                return false;
            }

            // Solution slots are indexed 0 to 9, so any index outside that range is rejected
            // before an array is touched.
            if (this.nIdSolution < 0 | this.nIdSolution >= 10)
            {
                return false;
            }

            if (!applyReal & string.IsNullOrEmpty(this.arrSolution[nIdSolution]))
            {
                return false;
            }

            // Preview programs already built for this slot are reused, so a repeat call returns at
            // once and does no file work.
            if (!applyReal & !string.IsNullOrEmpty(this.arrTemp[nIdSolution]))
            {
                return true;
            }

            if (applyReal & string.IsNullOrEmpty(this._tmpResult))
            {
                return false;
            }

            // In select mode with real output, the loop advances chSuffix from 'a' for as long as
            // GetFiles finds a file named Name_<suffix>.tcn in the output folder. It stops at the
            // first letter with no match. It also stops on any exception, such as a missing
            // folder.
            this.chSuffix = 'a';
            string[] tmpFiles = null;
            if (this.bSelectMode & applyReal)
            {
                while (true)
                {
                    try
                    {
                        tmpFiles = Directory.GetFiles(CommonSet.mToolNest_TcnPath + "\\" + CommonSet.mToolNest_TcnName, CommonSet.mToolNest_TcnName + "_" + this.chSuffix.ToString() + ".tcn");
                        if (tmpFiles == null || tmpFiles.GetLength(0) == 0)
                        {
                            break;
                        }
                        this.chSuffix++;
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            XmlDocument xmlSolution = new XmlDocument();
            // With no resolver, loading the XML does not fetch external DTDs or entities.
            xmlSolution.XmlResolver = null;
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream((!applyReal ? this.arrSolution[nIdSolution] : this._tmpResult), FileMode.Open, FileAccess.Read, FileShare.Read);
                xmlSolution.Load(fileStream);
                fileStream.Close();
            }
            catch (Exception)
            {
                // On a read or parse failure the stream is closed, the document is dropped and
                // message 156 is shown. The method then returns false, and the arrays and part
                // counters have not been changed yet.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                xmlSolution.RemoveAll();
                xmlSolution = null;
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(156, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                return false;
            }
            // nRepetition stays 1 unless a Sheet element in select mode gives a Times attribute.
            this.nRepetition = 1;
            string tmpINIoth = string.Empty;
            string tmpSolution = string.Empty;
            string mstLineInner = string.Empty;
            double dx = 0.0;
            double dQt = 0.0;
            double dc = 0.0;
            double mqPercentage = 0.0;
            this.numPlacement = 0;
            // The preview caches for this slot are cleared before rebuilding, so a failure
            // part-way through leaves partial contents rather than stale ones.
            this.arrTemp[nIdSolution] = string.Empty;
            this.arrTempPlaced[nIdSolution] = string.Empty;
            // aDivisor counts, per part, how many pieces the preview solution yields. Children
            // whose _idxMaster points at a placed part are included. The counts end up in
            // arrTempPlaced.
            int[] aDivisor = new int[this._nPrNest];
            bool result = true;
            int i = 0;
            int r = 0;
            int nSeqKey = 0;
            int kRect = 0;
            int j = 0;
            // _lines is only reset for real output, because it accumulates the placements of
            // earlier sheets in select mode. _countPlaced is reset in both modes, because it
            // counts placements on the current sheet.
            while (i < this._nPrNest)
            {
                if (applyReal)
                {
                    this._locTmpNest[i]._lines = 0;
                }
                this._locTmpNest[i]._countPlaced = 0;
                aDivisor[i] = 0;
                i++;
            }
            // The auxiliary piece is loaded from the template whenever programs are built on it:
            // in every preview, and in real output in select mode. Real output outside select mode
            // writes into CommonSet.mCadPiece instead. In select mode the piece is resized to the
            // bounding rectangle.
            if (!applyReal || (this.bSelectMode & applyReal))
            {
                CommonSet.mAuxPiece.FileLoad(this._tmpTCNStored, "");
                if (this.bSelectMode)
                {
                    CommonSet.mAuxPiece.SetDims(CommonSet.mPrgUnit, this.rctBound.DIMX, this.rctBound.DIMY, this.rctBound.DIMZ);
                }
                CommonSet.mAuxPiece.ActiveSideEx(CommonSet.mActualFace, 0);
            }
            string _tmpINI = string.Empty;
            this.nSheet = 0;
            // Rectangular nesting stores its result under Summary/Cutting, and other nesting types
            // store it under Summary/RealShapes. If the node is missing, result becomes false and
            // only the final message path runs.
            XmlNode xmlLst = xmlSolution.SelectSingleNode((this._tipTmpNesting == ClassSquare.TYPE_NEST.NEST_RCT) ? "Summary//Cutting" : "Summary//RealShapes");
            if (xmlLst == null)
            {
                result = false;
            }
            else
            {
                ClassSquare.NEST_BOX Volume = default(ClassSquare.NEST_BOX);
                XmlNode nodeSheet = xmlLst.FirstChild;
                while (nodeSheet != null)
                {
                    if (nodeSheet.NodeType == XmlNodeType.Element)
                    {
                        // An Options element supplies the scrap percentage, read with bounds 0 and
                        // 100. The Sheet option is read into i, which the part loop overwrites
                        // before use.
                        if (nodeSheet.Name == "Options")
                        {
                            XmlNode nodeOpt = nodeSheet.FirstChild;
                            while (nodeOpt != null)
                            {
                                if (nodeOpt.NodeType == XmlNodeType.Element && !string.IsNullOrEmpty(nodeOpt.InnerText))
                                {
                                    if (nodeOpt.Name == "Sheet")
                                    {
                                        i = CadType.CastToInt(nodeOpt.InnerText, 1, 1);
                                    }
                                    if (nodeOpt.Name == "Scrap")
                                    {
                                        mqPercentage = CadType.CastToDbl(nodeOpt.InnerText, 0.0, 0.0, 100.0);
                                    }
                                }
                                nodeOpt = nodeOpt.NextSibling;
                            }
                        }
                        else if (nodeSheet.Name == "Sheet")
                        {
                            if (this.bSelectMode)
                            {
                                this.nRepetition = (short)CadType.CastToInt(CommonSet.LeggiAttributo(nodeSheet, "Times"), 1, 1);
                            }
                            // Each Sheet gets its own temporary INI file. CommonSet.iniUtili
                            // points at that file while the sheet's rectangles are written, and it
                            // is released and the file deleted once PrNest has consumed it.
                            tmpINIoth = CommonSet.GetTempFile(CommonSet.mCadSystem.GetDirTmp(), "", "");
                            CommonSet.iniUtili = new CadIniFile(tmpINIoth, true);
                            if (this._tipTmpNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE)
                            {
                                CommonSet.iniUtili.IniWriteValueString("Summary", "SolutionType", "Old-fashioned");
                            }
                            CommonSet.iniUtili.IniWriteValueString("Summary", "NestingMaxTime", this._nPrNest.ToString());
                            r = 0;
                            // nSeqKey numbers the Summary Nest1, Nest2 ... entries in the order in
                            // which parts first appear on this sheet, restarting at 1 for each
                            // sheet.
                            nSeqKey = 1;
                            XmlNode nodeSheetRect = nodeSheet.FirstChild;
                            while (nodeSheetRect != null)
                            {
                                if (nodeSheetRect.NodeType == XmlNodeType.Element && nodeSheetRect.Attributes != null && nodeSheetRect.Name == "Rect")
                                {
                                    // Num is 1-based. Rectangles with Num below 1 or with an
                                    // unreadable Num, read as 0, are skipped. A valid Num n maps
                                    // to _locTmpNest[n-1].
                                    Volume.nID = (short)CadType.CastToInt(CommonSet.LeggiAttributo(nodeSheetRect, "Num"), 0);
                                    if (Volume.nID >= 1)
                                    {
                                        i = Volume.nID - 1;
                                        // Each placed rectangle adds nRepetition to numPlacement,
                                        // so a sheet repeated 3 times with 4 rectangles adds 12.
                                        this.numPlacement += this.nRepetition;
                                        Volume.qX = CadType.CastToDbl(CommonSet.LeggiAttributo(nodeSheetRect, "X"), 0.0);
                                        Volume.qY = CadType.CastToDbl(CommonSet.LeggiAttributo(nodeSheetRect, "Y"), 0.0);
                                        Volume.qAngle = CadType.CastToDbl(CommonSet.LeggiAttributo(nodeSheetRect, "Rotation"), 0.0);
                                        // Rotations of 1 degree or less in magnitude are treated
                                        // as unrotated.
                                        Volume.rotation = (Math.Abs(Volume.qAngle) > 1.0);
                                        // The part-level keys ProgRef, NestCenter, NestChild and
                                        // the Summary sequence entry are written only on the
                                        // part's first placement on this sheet. Later placements
                                        // only add NestN position keys.
                                        if (this._locTmpNest[i]._countPlaced == 0)
                                        {
                                            CommonSet.iniUtili.IniWriteValueString("NestPart" + Volume.nID.ToString(), "ProgRef", this._locTmpNest[i]._progIni.ToString());
                                            if (this._tipTmpNesting == ClassSquare.TYPE_NEST.NEST_RCT)
                                            {
                                                // For rectangular nesting, NestCenter is the part's
                                                // reference point _pntC, followed by its angle _qAng
                                                // when the part may rotate and that angle exceeds
                                                // 0.01. For other nesting types it is the LX and LY
                                                // of _rectGr.
                                                tmpSolution = CommonSet.FormattaQuota(this._locTmpNest[i]._pntC.x, this._locTmpNest[i]._pntC.y, this.nDec, ';') + ";";
                                                if ((this._locTmpNest[i]._rotate > 0) && (Math.Abs(this._locTmpNest[i]._qAng) > 0.01))
                                                {
                                                    tmpSolution += CommonSet.FormattaQuota(this._locTmpNest[i]._qAng, 3, false);
                                                }
                                            }
                                            else
                                            {
                                                tmpSolution = CommonSet.FormattaQuota(this._locTmpNest[i]._rectGr.LX, this._locTmpNest[i]._rectGr.LY, this.nDec, ';');
                                            }
                                            CommonSet.iniUtili.IniWriteValueString("NestPart" + Volume.nID.ToString(), "NestCenter", tmpSolution);
                                            tmpSolution = string.Empty;
                                            // _tmpInner is a ';'-separated list of part indexes.
                                            // Entries that do not parse to a non-negative integer
                                            // are skipped, and each valid index contributes that
                                            // part's _progIni to the NestChild list.
                                            if (!string.IsNullOrEmpty(this._locTmpNest[i]._tmpInner))
                                            {
                                                tmpFiles = this._locTmpNest[i]._tmpInner.Split(new char[]
                                                {
                                                    ';'
                                                }, StringSplitOptions.RemoveEmptyEntries);
                                                if (tmpFiles != null && tmpFiles.GetLength(0) > 0)
                                                {
                                                    foreach (string strKey in tmpFiles)
                                                    {
                                                        j = CadType.CastToInt(strKey, -1);
                                                        if (j >= 0)
                                                        {
                                                            tmpSolution = tmpSolution + this._locTmpNest[j]._progIni.ToString() + ";";
                                                        }
                                                    }
                                                }
                                            }
                                            kRect = 0;
                                            while (kRect < this._nPrNest)
                                            {
                                                // Parts whose _idxMaster points at this part
                                                // (1-based) are added as children together with
                                                // their own inner parts. The IndexOf check skips an
                                                // inner program that is already listed, and a leading
                                                // ';' is added to the list so the first entry in the
                                                // string is matched too.
                                                if (this._locTmpNest[kRect]._idxMaster == i + 1)
                                                {
                                                    tmpSolution = tmpSolution + this._locTmpNest[kRect]._progIni.ToString() + ";";
                                                    if (!string.IsNullOrEmpty(this._locTmpNest[kRect]._tmpInner))
                                                    {
                                                        tmpFiles = this._locTmpNest[kRect]._tmpInner.Split(new char[]
                                                        {
                                                            ';'
                                                        }, StringSplitOptions.RemoveEmptyEntries);
                                                        if (tmpFiles != null && tmpFiles.GetLength(0) > 0)
                                                        {
                                                            foreach (string strKey in tmpFiles)
                                                            {
                                                                j = CadType.CastToInt(strKey, -1);
                                                                if (j >= 0 && (";" + tmpSolution).IndexOf(";" + this._locTmpNest[j]._progIni.ToString() + ";") < 0)
                                                                {
                                                                    tmpSolution = tmpSolution + this._locTmpNest[j]._progIni.ToString() + ";";
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                kRect++;
                                            }
                                            if (!string.IsNullOrEmpty(tmpSolution))
                                            {
                                                CommonSet.iniUtili.IniWriteValueString("NestPart" + Volume.nID.ToString(), "NestChild", tmpSolution);
                                            }
                                            CommonSet.iniUtili.IniWriteValueString("Summary", "Nest" + nSeqKey.ToString(), Volume.nID.ToString());
                                            nSeqKey++;
                                        }
                                        // For real output _countPlaced grows by nRepetition per
                                        // placement. For a preview it grows by one, and aDivisor
                                        // records the repetitions for the part and for every part
                                        // whose _idxMaster is this one.
                                        if (applyReal)
                                        {
                                            this._locTmpNest[i]._countPlaced += this.nRepetition;
                                        }
                                        else
                                        {
                                            this._locTmpNest[i]._countPlaced++;
                                            aDivisor[i] += this.nRepetition;
                                            kRect = 0;
                                            while (kRect < this._nPrNest)
                                            {
                                                if (this._locTmpNest[kRect]._idxMaster == i + 1)
                                                {
                                                    aDivisor[kRect] += this.nRepetition;
                                                }
                                                kRect++;
                                            }
                                        }
                                        dx = Volume.qX;
                                        dc = Volume.qY;
                                        // The XML position is the corner of the part's minimum
                                        // rectangle. Half of that rectangle, enlarged by the tool
                                        // diameter unless mNest_TSoverrun is set, is added, plus
                                        // the offset from the rectangle centre to _pntC. For
                                        // example, qX=10, DIMX=100, diameter 6 and _pntC.x equal
                                        // to MC.x give dx = 10 + 53 = 63.
                                        if (this._tipTmpNesting == ClassSquare.TYPE_NEST.NEST_RCT)
                                        {
                                            dQt = (CommonSet.mNest_TSoverrun ? 0.0 : this._locTmpNest[i]._diameter);
                                            if (!Volume.rotation)
                                            {
                                                dx = Volume.qX + (this._locTmpNest[i]._rectMin.DIMX + dQt) * 0.5 + (this._locTmpNest[i]._pntC.x - this._locTmpNest[i]._rectMin.MC.x);
                                                dc = Volume.qY + (this._locTmpNest[i]._rectMin.DIMY + dQt) * 0.5 + (this._locTmpNest[i]._pntC.y - this._locTmpNest[i]._rectMin.MC.y);
                                            }
                                            else
                                            {
                                                // A rotated part lies turned by 90 degrees, so DIMY
                                                // and DIMX swap roles. The X offset is taken from
                                                // the negated Y distance between _pntC and the
                                                // rectangle centre.
                                                dx = Volume.qX + (this._locTmpNest[i]._rectMin.DIMY + dQt) * 0.5 - (this._locTmpNest[i]._pntC.y - this._locTmpNest[i]._rectMin.MC.y);
                                                dc = Volume.qY + (this._locTmpNest[i]._rectMin.DIMX + dQt) * 0.5 + (this._locTmpNest[i]._pntC.x - this._locTmpNest[i]._rectMin.MC.x);
                                            }
                                            // Unless bBoudSide is set, positions are shifted by
                                            // the bounding rectangle's LC corner into piece
                                            // coordinates.
                                            if (!this.bBoudSide)
                                            {
                                                dx += this.rctBound.LC.x;
                                                dc += this.rctBound.LC.y;
                                            }
                                            tmpSolution = CommonSet.FormattaQuota(dx, dc, this.nDec, ';') + ";" + (Volume.rotation ? "TRUE" : "");
                                        }
                                        else
                                        {
                                            // Shapes other than rectangles keep the XML position,
                                            // shifted by the bounding rectangle's LX and LY, and
                                            // carry their angle with 2 decimals.
                                            dx += this.rctBound.LX;
                                            dc += this.rctBound.LY;
                                            tmpSolution = CommonSet.FormattaQuota(dx, dc, this.nDec, ';') + ";" + CommonSet.FormattaQuota(Volume.qAngle, 2, false);
                                        }
                                        // The key index is the placement number on this sheet,
                                        // starting at 1. For real output _countPlaced grew by
                                        // nRepetition, so it is divided back: with nRepetition 3,
                                        // counts 3, 6 and 9 give Nest1, Nest2 and Nest3.
                                        CommonSet.iniUtili.IniWriteValueString("NestPart" + Volume.nID.ToString(), "Nest" + (applyReal ? this._locTmpNest[i]._countPlaced / this.nRepetition : this._locTmpNest[i]._countPlaced).ToString(), tmpSolution);
                                    }
                                }
                                nodeSheetRect = nodeSheetRect.NextSibling;
                            }
                            // A preview writes each sheet to a new temporary file, and an empty
                            // temp name aborts the sheet loop with result false. Real output in
                            // select mode writes Name_<suffix><sheet number>.tcn in the output
                            // folder. Real output outside select mode leaves _tmpINI empty because
                            // nothing is stored.
                            if (!applyReal)
                            {
                                _tmpINI = CommonSet.GetTempFile(CommonSet.mCadSystem.GetDirTmp(), "", "");
                                if (string.IsNullOrEmpty(_tmpINI))
                                {
                                    result = false;
                                    break;
                                }
                            }
                            else if (this.bSelectMode)
                            {
                                _tmpINI = CommonSet.mToolNest_TcnPath + "\\" + CommonSet.mToolNest_TcnName + "\\" + CommonSet.mToolNest_TcnName + "_" + this.chSuffix.ToString() + (this.nSheet + 1).ToString() + ".tcn";
                            }
                            // tmpSolution now carries the option string passed to PrNest: the
                            // sheet name key for nSide, plus optional AllToolFirst and useOriginal
                            // flags.
                            tmpSolution = "SheetName" + this.nSide.ToString() + " = ";
                            if (this.FiToolAll)
                            {
                                tmpSolution += "AllToolFirst = TRUE, ";
                            }
                            if (!this.bSelectMode && this.UseOriginal)
                            {
                                tmpSolution += "useOriginal = TRUE, ";
                            }
                            if (!this.bSelectMode)
                            {
                                if (!applyReal)
                                {
                                    CommonSet.mAuxPiece.PrNest("", this.mbsTecno, tmpSolution, tmpINIoth, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mstLineInner);
                                    CommonSet.mAuxPiece.FileStore(_tmpINI, "");
                                    // Outside select mode only one program is cached per slot, so
                                    // its name is appended with no separator.
                                    this.arrTemp[nIdSolution] += Path.GetFileName(_tmpINI);
                                }
                                else
                                {
                                    CommonSet.mCadPiece.PrNest("", this.mbsTecno, tmpSolution, tmpINIoth, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mstLineInner);
                                }
                                this.nSheet++;
                            }
                            else
                            {
                                // In select mode the count from LavsCount is taken before PrNest
                                // adds the nesting, and that count is then passed to CutLavs. The
                                // result is stored with the "DeleteMachining" option, and the file
                                // name is cached with a trailing ';' so several sheets can be
                                // listed.
                                i = CommonSet.mAuxPiece.LavsCount(CommonSet.mActualFace, ref r, ref r);
                                CommonSet.mAuxPiece.PrNest("", this.mbsTecno, tmpSolution, tmpINIoth, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref mstLineInner);
                                CommonSet.mAuxPiece.CutLavs(1, i, false, false, ref r, "", ref mstLineInner);
                                CommonSet.mAuxPiece.FileStore(_tmpINI, "DeleteMachining");
                                if (!applyReal)
                                {
                                    this.arrTemp[nIdSolution] += Path.GetFileName(_tmpINI) + ";";
                                }
                                this.nSheet++;
                                // A sheet that repeats nRepetition times yields that many
                                // programs. For real output, and only if the user does not answer
                                // No, the same piece is stored again under each following sheet
                                // number. A preview lists the same temporary file name once per
                                // repetition, so arrTemp holds one entry per sheet.
                                if (this.nRepetition > 1)
                                {
                                    if (applyReal)
                                    {
                                        CommonSet.mTcnMultiEqual = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1889, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) != DialogResult.No;
                                        if (CommonSet.mTcnMultiEqual)
                                        {
                                            i = 2;
                                            while (i <= this.nRepetition)
                                            {
                                                CommonSet.mAuxPiece.FileStore(CommonSet.mToolNest_TcnPath + "\\" + CommonSet.mToolNest_TcnName + "\\" + CommonSet.mToolNest_TcnName + "_" + this.chSuffix.ToString() + (this.nSheet + 1).ToString() + ".tcn", "DeleteMachining");
                                                this.nSheet++;
                                                i++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        i = 2;
                                        while (i <= this.nRepetition)
                                        {
                                            this.arrTemp[nIdSolution] += Path.GetFileName(_tmpINI) + ";";
                                            this.nSheet++;
                                            i++;
                                        }
                                    }
                                }
                            }
                            CommonSet.iniUtili = null;
                            CadUtily.EliminaFile(tmpINIoth);
                            // Outside select mode only the first Sheet element is processed.
                            if (!this.bSelectMode)
                            {
                                break;
                            }
                            // Before the next sheet, each part's placements on this sheet are
                            // added to _lines for real output, and _countPlaced is reset. The
                            // auxiliary piece is reloaded from the template so that sheet starts
                            // from a clean program.
                            i = 0;
                            while (i < this._nPrNest)
                            {
                                if (applyReal)
                                {
                                    this._locTmpNest[i]._lines += this._locTmpNest[i]._countPlaced;
                                }
                                this._locTmpNest[i]._countPlaced = 0;
                                i++;
                            }
                            CommonSet.mAuxPiece.FileLoad(this._tmpTCNStored, "");
                            CommonSet.mAuxPiece.SetDims(CommonSet.mPrgUnit, this.rctBound.DIMX, this.rctBound.DIMY, this.rctBound.DIMZ);
                            CommonSet.mAuxPiece.ActiveSideEx(CommonSet.mActualFace, 0);
                        }
                    }
                    nodeSheet = nodeSheet.NextSibling;
                }
            }
            xmlSolution.RemoveAll();
            xmlSolution = null;
            // For real output _countPlaced becomes the part's total placements: the last sheet's
            // count plus earlier sheets gathered in _lines. Outside select mode _lines is 0, so
            // the single sheet's count is kept. nRepetition is set back to 1 when the equal copies
            // were written as separate files.
            if (applyReal)
            {
                i = 0;
                while (i < this._nPrNest)
                {
                    this._locTmpNest[i]._countPlaced += this._locTmpNest[i]._lines;
                    i++;
                }
                if (this.nRepetition > 1 && CommonSet.mTcnMultiEqual)
                {
                    this.nRepetition = 1;
                }
            }
            else
            {
                // The preview summary is "numPlacement;scrap%;count0;count1;...", for example
                // "12;7.5;3;3;6" for three parts.
                this.arrTempPlaced[nIdSolution] = this.numPlacement.ToString() + ";" + mqPercentage.ToString();
                i = 0;
                while (i < this._nPrNest)
                {
                    this.arrTempPlaced[nIdSolution] += ";" + aDivisor[i].ToString();
                    i++;
                }
            }
            // result is false only when the summary node is missing or a temporary file name could
            // not be obtained. The earlier load failure has already shown its own message and
            // returned.
            if (!result)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(156, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
            }
            return result;
        }

        /// <summary>
        /// Refreshes the toolbar from the current solution index, the highest index, the nesting
        /// type and the run flag. It is shown as "n\max" when a solution exists and "\" otherwise.
        /// </summary>
        private void UpdateToolBar()
        {
            this.itemSolution.Visible = this.bCanTrueShape;
            this.itemNest.Visible = this.bCanTrueShape;
            this.lblPage.Text = "";
            this.lblOfPage.Text = "\\";
            if (this.nIdSolution >= 0)
            {
                this.lblPage.Text = (this.nIdSolution + 1).ToString();
                this.lblOfPage.Text = "\\" + (this.nIdMaxSolution + 1).ToString();
            }
            this.progresStatus.Maximum = 100;
            this.progresStatus.Step = 1;
            this.progresStatus.Value = 0;
            if (this.bCanTrueShape)
            {
                // Navigation and restart apply only to non-rectangular nesting with a solution
                // shown. Restart also needs the last solution to be current, a valid solution,
                // fewer than 10 solutions so far, and a Retry check on the nesting engine that
                // returns ERR_NONE.
                bool en = this._tipTmpNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE && this.nIdSolution >= 0;
                this.itemSolution.Enabled = en;
                this.btnRestart.Enabled = (en && !this.bInvalidSolution && this.nIdSolution == this.nIdMaxSolution && this.nIdMaxSolution + 1 < 10 && CommonSet.m_ToolNesting.Shape.Retry("", true) == CadMulti.TYPE_ERROR_NEST.ERR_NONE);
                this.btnFirst.Enabled = (en && this.nIdSolution > 0);
                this.btnPrev.Enabled = (en && this.nIdSolution > 0);
                this.btnNext.Enabled = (en && this.nIdSolution < this.nIdMaxSolution);
                this.btnLast.Enabled = (en && this.nIdSolution < this.nIdMaxSolution);
            }
            // Nesting can start when there is no solution or the current one is invalid. OK, for
            // the normal mode, and TCN, for select mode, need a solution. The tab page, preview
            // and toolbar are disabled while a computation runs.
            this.btnNesting.Enabled = (this.bInvalidSolution || this.nIdSolution < 0);
            this.btnOk.Enabled = (!this.bSelectMode && this.nIdSolution >= 0);
            this.btnTCN.Enabled = (this.bSelectMode && this.nIdSolution >= 0);
            this.tabPage.Enabled = !this.bRunCompute;
            this.pbxPreview.Enabled = !this.bRunCompute;
            this.toolBar.Enabled = !this.bRunCompute;
        }

        /// <summary>
        /// Sets up the preview control once: the is_PanelInit flag makes later calls return at
        /// once. The view-option values from CommonSet are kept in the form's save_ fields, and
        /// reqInitDraw requests the first drawing.
        /// </summary>
        private void Init_Panel()
        {
            if (this.is_PanelInit)
            {
                return;
            }
            this.pbxPreview.AttivaPiece = 1;
            this.pbxPreview.AttivaModel = 1;
            this.pbxPreview.IsOuterControl = true;
            CommonSet.mModelPrg[1].Initialize(false);
            this.pbxPreview.EnableMatchModel = false;
            this.pbxPreview.EnableMenu = true;
            this.pbxPreview.EnableMenuEx = true;
            this.pbxPreview.TabsVisible = false;
            this.pbxPreview.Initialize(false, false, ctrlDraw.MODE_DRAW.DRAW_PIECE);
            this.pbxPreview.locPanel.EnableInternalRotate3D = true;
            this.pbxPreview.locPanel.EnableInternalZoomKey = true;
            this.pbxPreview.locPanel.ViewLogo = false;
            this.save_mViewInOut = CommonSet.mViewInOut;
            this.save_mViewFiProfile = CommonSet.mViewFiProfile;
            this.reqInitDraw = true;
            this.is_PanelInit = true;
        }

        /// <summary>
        /// Deletes the solution files of every slot except the current one, or of all slots when
        /// bAll is true, and empties those slots. Temporary programs are always freed for all
        /// slots, and the first grid column is cleared and its colour reset to the column default.
        /// </summary>
        private void LiberaSoluzioni(bool bAll)
        {
            int i = 0;
            while (i < this.arrSolution.GetLength(0))
            {
                if (i != this.nIdSolution || bAll)
                {
                    if (!string.IsNullOrEmpty(this.arrSolution[i]))
                    {
                        CadUtily.EliminaFile(this.arrSolution[i]);
                        this.arrSolution[i] = string.Empty;
                    }
                }
                i++;
            }
            this.LiberaTCNTemp(true);
            i = 0;
            while (i < this.dataRect.Rows.Count)
            {
                this.dataRect["DataGridViewTextBoxColumn0", i].Value = "";
                this.dataRect["DataGridViewTextBoxColumn0", i].Style.BackColor = this.dataRect.Columns["DataGridViewTextBoxColumn0"].DefaultCellStyle.BackColor;
                i++;
            }
        }

        /// <summary>
        /// Frees the cached preview programs of every slot except the current one, or of all slots
        /// when bAll is true. Each ';'-separated name in arrTemp is deleted from the temp folder,
        /// and the slot's arrTempPlaced summary is cleared whether or not it had files.
        /// </summary>
        private void LiberaTCNTemp(bool bAll)
        {
            int i = 0;
            int j = 0;
            while (i < this.arrTemp.GetLength(0))
            {
                if (i != this.nIdSolution | bAll)
                {
                    this.arrTempPlaced[i] = string.Empty;
                    if (!string.IsNullOrEmpty(this.arrTemp[i]))
                    {
                        string[] strGet = this.arrTemp[i].Split(new char[]
                        {
                            ';'
                        });
                        j = 0;
                        while (j < strGet.Length)
                        {
                            CadUtily.EliminaFile(CommonSet.mCadSystem.GetDirTmp() + "\\" + strGet[j]);
                            j++;
                        }
                        this.arrTemp[i] = string.Empty;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Progress callback for the nesting computation. nValue is scaled against
        /// mNext_MaxTimeCompute and capped at 90 percent: with a maximum of 60, nValue 30 gives 50
        /// and nValue 60 gives 90. A pause request takes precedence over a close request, and
        /// either one is reported in the status bar at 95 percent.
        /// </summary>
        private void Form_NestProgres(int nValue, ref bool bCancel, ref bool bPause)
        {
            bCancel = false;
            bPause = false;
            int iIDX = 0;
            int nPerc = Math.Min(nValue * 100 / CommonSet.mNext_MaxTimeCompute, 90);
            CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption, nPerc);
            this.progresStatus.Value = nPerc;
            if (CommonSet.ProgresRequestPause)
            {
                bPause = true;
                iIDX = 576;
            }
            else if (CommonSet.ProgresRequestClose)
            {
                bCancel = true;
                iIDX = 578;
            }
            if (iIDX > 0)
            {
                CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption + ": " + CommonSet.LeggiMessaggio(iIDX, false) + "." + CommonSet.LeggiMessaggio(1935, false), 95);
            }
        }

        /// <summary>
        /// Maps a nesting error to a message id and, when bVerbose is set and the id is positive,
        /// shows that message. The id is returned in every case, so callers can check it without
        /// displaying anything.
        /// </summary>
        private int MessageIdFromError(CadMulti.TYPE_ERROR_NEST nerr, bool bVerbose)
        {
            int iIDM = CommonSet.NestingErrorToMessageId(nerr, false);
            if (iIDM > 0 & bVerbose)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(iIDM, false), CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
            return iIDM;
        }
    }
}
