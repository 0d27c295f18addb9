/*
 * Writes the current nesting result as an indented XML list (.wsc), with one entry per sheet file
 * and, for sheets that carry custom-valued pieces, one entry per placed piece. SaveNestingWSC
 * first runs state guards and may ask the user to confirm a stale nesting. It then picks a target
 * path, from the previous path or the system list directory, and optionally confirms it in a save
 * dialog. Unless the NestPreviewOn command is active, it scans pallets to flag mixed sheets and
 * writes the XML. The shared flag CommonSet.mListWrNesting is reset on entry and set only when the
 * file exists at the end.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using RalneVo.CadLibrary.v2;
using RalneVo.ClsSquare;
using RalneVo.CadLabel;
using RalneVo.CadEditControl.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {

        #region gestione WSC manuale

        /// <summary>
        /// finalizza la generazione del file .wsc
        /// </summary>
        /// <param name="bIsCommand">chiamato da comando?</param>
        /// <param name="bSaveAuto">salvataggio automatico?</param>
        private bool SaveNestingWSC(bool bIsCommand, bool bSaveAuto)
        {
            // Cleared first so that every early return below leaves the "list written" flag false;
            // only the final File.Exists check can set it back to true.
            CommonSet.mListWrNesting = false;
            if (CommonSet.mDemoTest)
            {
                return false;
            }
            // Under the NestPreviewOn command the nesting-state checks are skipped, so a path can
            // be chosen even without a viewed, piece-bearing nesting.
            if (!CommonSet.CommandIs("NestPreviewOn"))
            {
                if (!CommonSet.mViewNesting || !CommonSet.m_CadNesting.Square.IsPiece
                    || !CommonSet.mTcnWrNesting)
                {
                    return false;
                }
            }
            string stta = (bIsCommand ? CommonSet.m_stCommandCaption : idNestWSC.Text);
            cntCommand.ReportCommand("Comando (" + stta + ") .wsc", true, false, false);
            // se chiamata da comando ferma l'anteprima prima di scrivere file
            if (bIsCommand)
            {
                cntNesting.ClosePreview();
            }
            // se richiesta visualizzazione controlla se aggiornato o modificato
            if (CommonSet.mViewNesting & bIsCommand & !bSaveAuto)
            {
                // The user is asked whether to continue when the global update counter or the
                // square's own counter is ahead of the last nested update, or when the nesting
                // control reports changed nests or sheets; answering No aborts and returns false.
                if ((CommonSet.mNest_Update > CommonSet.m_CadNesting.Square.UpdateNested)
                    || (CommonSet.m_CadNesting.Square.CountUpdate > CommonSet.m_CadNesting.Square.UpdateNested)
                    || cntNesting.IsNestChanged || cntNesting.IsSheetChanged)
                {
                    if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1445, false)
                        + "\n" + CommonSet.LeggiMessaggio(229, false), "", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, false) == DialogResult.No)
                    {
                        cntCommand.ReportCommand("=>" + CommonSet.LeggiMessaggio(143, false), false, true, false);
                        return false;
                    }
                }
            }
            // seleziona il file
            bool bExit = false;
            string stFileWsc = CommonSet.m_NestPathWSC;
            string stNewName = string.Empty;
            string stNewPath = string.Empty;
            if (!string.IsNullOrEmpty(CommonSet.m_NestPathWSC))
            {
                // A previous .wsc path supplies the directory, while the file name comes from
                // mNest_TcnName when the nesting view is active and from mToolNest_TcnName
                // otherwise, e.g. "Job7" gives "Job7.wsc" in the old folder.
                stNewName = (CommonSet.mViewNesting ? CommonSet.mNest_TcnName : CommonSet.mToolNest_TcnName) + ".wsc";
                stNewPath = Path.GetDirectoryName(CommonSet.m_NestPathWSC);
            }
            // stNewName stays empty only when no previous path exists, because the branch above
            // always appends ".wsc"; in that case the name comes from mNest_TcnName and the folder
            // from GetDirList.
            if (string.IsNullOrEmpty(stNewName))
            {
                stNewName = CommonSet.mNest_TcnName + ".wsc";
                stNewPath = CommonSet.mCadSystem.GetDirList();
            }
            CadUtily.CreateDirectory(stNewPath);
            stFileWsc = stNewPath + "\\" + stNewName;
            // Automatic saves skip the dialog and use the computed path as is.
            if (!bSaveAuto)
            {
                MySaveFile dlgSave = new MySaveFile();
                dlgSave.Title = stta;
                dlgSave.FileDlgFilter = "File WSC (*.wsc)|*.wsc";
                dlgSave.FileDlgDefaultExt = "";
                dlgSave.FileDlgFilterIndex = 1;
                dlgSave.CodePiece = false;
                dlgSave.FileDlgInitialDirectory = stNewPath;
                dlgSave.FileDlgFileName = Path.GetFileNameWithoutExtension(stFileWsc);
                try
                {
                    // A cancelled dialog or an empty returned name counts as an abort, just like
                    // an exception while showing it.
                    if (dlgSave.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(dlgSave.FileDlgFileName))
                    {
                        stFileWsc = dlgSave.FileDlgFileName;
                    }
                    else
                    {
                        stFileWsc = string.Empty;
                        bExit = true;
                    }
                }
                catch (Exception ex)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false)
                        + "\n" + ex.Message, "", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, false);
                    stFileWsc = string.Empty;
                    bExit = true;
                }
                if (dlgSave != null)
                {
                    try
                    {
                        dlgSave.Dispose();
                        dlgSave = null;
                    }
                    catch
                    {
                    }
                }
                if (bExit)
                {
                    cntCommand.ReportCommand("=>" + CommonSet.LeggiMessaggio(143, false), false, true, false);
                    return false;
                }
            }
            // The chosen path is stored before the preview check, so in NestPreviewOn mode the
            // path is kept even though no XML is written.
            CommonSet.m_NestPathWSC = stFileWsc;
            CadUtily.EliminaFile(CommonSet.m_NestPathWSC);
            if (CommonSet.CommandIs("NestPreviewOn"))
            {
                return true;
            }
            // verifica visualizzazione inizio file
            int ix = 0;
            int iy = 0;
            int ir = 0;
            int i = 0;
            int ii = 0;
            int iqnt = 1;
            bool bQta = false;
            double dAngoloPiano = 0;
            bool bCSt = false, bCIn = false;
            ClassSquare.NEST_ROW riga = new ClassSquare.NEST_ROW();
            ClassSquare.NEST_BOX bpal = new ClassSquare.NEST_BOX();
            int itt;
            byte[] bDisuse = null;
            bool bMixPieces = false;
            // Mixed-sheet detection runs only when both the complete-WSC option and the
            // result-write option are on; otherwise bMixPieces stays false and bDisuse stays null.
            if ((CommonSet.bNest_WscComplete && CommonSet.mTcnResWrNesting))
            {
                itt = cntSheet.TempFileNames.Length;
                if (itt > 0)
                {
                    bDisuse = new byte[itt];
                }
                // bDisuse is read later only behind a bMixPieces test, which short-circuits, so a
                // null array is never indexed when no sheet is flagged.
                for (ii = 0; ii < itt; ii++)
                {
                    bDisuse[ii] = 0;
                }
                // GetPallet fills the pallet's size, angle, piece count (ir) and quantity through
                // refs and returns false past the last pallet, which ends the loop.
                for (ii = 0; CommonSet.m_CadNesting.Square.GetPallet(ii, ref ix, ref iy, ref dAngoloPiano, ref ir, ref bQta, ref iqnt); ii++)
                {
                    CommonSet.m_CadNesting.Square.GetPalletState(ii, ref bCSt, ref bCIn);
                    // Only pallets whose two state flags are both set are examined.
                    if (!(bCSt & bCIn))
                        continue;
                    // The counter starts at -1 and is pre-incremented inside the condition, so
                    // rows are read from index 0 until GetIdxRow returns false.
                    for (i = (-1); CommonSet.m_CadNesting.Square.GetIdxRow((i = (i + 1)), ref riga); )
                    {
                        if (riga.bON && riga.rowTipo != ClassSquare.TYPE_ROW_NEST.DEFINE_SQUARE && riga.rowTipo != ClassSquare.TYPE_ROW_NEST.DEFINE_SLCONVEXHULL)
                        {
                            if (!(riga.rowTipo == ClassSquare.TYPE_ROW_NEST.PIECE_SLCUT && CommonSet.m_CadNesting.Square.ShapeNesting == ClassSquare.TYPE_NEST.CLOSE_AREA_SHAPE))
                            {
                                // A row marks the sheet as mixed only if it is active, is not a
                                // square or convex-hull definition, is not a slab cut under
                                // closed-area nesting, has a non-zero custom value A or B, and
                                // GetRowItems reports items of it for this pallet size.
                                if (riga.valCustA != 0 || riga.valCustB != 0)
                                {
                                    if (CommonSet.m_CadNesting.Square.GetRowItems((int)riga.nID, ix, iy, false) != 0)
                                    {
                                        bDisuse[ii] = 1;
                                        bMixPieces = true; // forza il controllo per singolo wsc
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // scarto del path
            string stDelProduct = CommonSet.BuildPathForTcn(true);
            // The T variant is used below for per-piece file names, and the plain one for sheet
            // file names.
            string stDelProductT = CommonSet.BuildPathForTcnFull(true);
            // calcolo il path da scartare dal testo
            string stPath = CommonSet.mCadSystem.GetDirProduct() + "\\";
            // The product directory prefix is stripped case-insensitively, so that a path under
            // the product folder is written relative to it, e.g. "<product>\Jobs\A" becomes
            // "Jobs\A".
            if (stDelProduct.StartsWith(stPath, StringComparison.CurrentCultureIgnoreCase))
            {
                stDelProduct = stDelProduct.Substring(stPath.Length);
            }
            if (stDelProductT.StartsWith(stPath, StringComparison.CurrentCultureIgnoreCase))
            {
                stDelProductT = stDelProductT.Substring(stPath.Length);
            }
            // inizializza cicli
            string stFile = string.Empty;
            string stName = string.Empty;
            iqnt = 1;
            // The decimals argument for FormattaQuota depends only on whether UnitPiece is zero.
            short sDecs = (short)(CommonSet.m_CadNesting.Square.UnitPiece == 0 ? -2 : -3);
            XmlWriter xwW = null;
            try
            {
                XmlWriterSettings xwS = new XmlWriterSettings();
                xwS.Indent = true;
                xwW = XmlWriter.Create(CommonSet.m_NestPathWSC, xwS);
                xwW.WriteStartDocument();
                stFile = Path.GetFileName(CommonSet.m_NestPathWSC);
                // bookmarklist
                xwW.WriteStartElement("bookmarklist");
                xwW.WriteStartElement("fileinfo");
                xwW.WriteAttributeString("filename", stFile);
                // The date attribute is always written as the fixed text "1".
                xwW.WriteAttributeString("date", "1");
                // tutti i fogli
                for (ii = 0; ii < cntSheet.TempFileNames.Length; ii++)
                {
                    // A sheet is written only when its node state is set and SafeFileNames returns
                    // a name; SafeFileNames also fills iqnt through its ref argument.
                    if (cntSheet.StateNode(ii))
                    {
                        stName = cntSheet.SafeFileNames(ii, ref iqnt);
                        if (!string.IsNullOrEmpty(stName))
                        {
                            // When any sheet is mixed, unchecked sheets are left out of the file
                            // entirely instead of being marked non-printable.
                            if (bMixPieces && !cntSheet.CheckedNode(ii))
                            {
                                continue;
                            }
                            stFile = stDelProduct + "\\" + stName;
                            // Re-reads the pallet for this sheet index so that ir (pieces on the
                            // sheet) and iqnt are current for the loops below.
                            CommonSet.m_CadNesting.Square.GetPallet(ii, ref ix, ref iy, ref dAngoloPiano, ref ir, ref bQta, ref iqnt);
                            // ix is reused here as the copy counter and no longer holds the pallet
                            // size.
                            for (ix = 1; ix <= iqnt; ix++)
                            { // settaggio nome file
                                xwW.WriteStartElement("nestinginfo");
                                xwW.WriteAttributeString("nestingFile", stFile);
                                xwW.WriteStartElement("attribute");
                                xwW.WriteAttributeString("name", "textfile");
                                xwW.WriteAttributeString("type", "string");
                                xwW.WriteValue(stFile);
                                xwW.WriteEndElement();
                                // For a sheet that is not mixed, an unchecked sheet gets
                                // printable=0 and a quantity above 1 gets multinesting=iqnt; a
                                // mixed sheet gets neither attribute.
                                if (!bMixPieces || bDisuse[ii] == 0)
                                {
                                    if (!cntSheet.CheckedNode(ii))
                                    {
                                        xwW.WriteStartElement("attribute");
                                        xwW.WriteAttributeString("name", "printable"); // generazione lista
                                        xwW.WriteAttributeString("type", "int");
                                        xwW.WriteValue(0);
                                        xwW.WriteEndElement();
                                    }
                                    if (iqnt > 1)
                                    {
                                        xwW.WriteStartElement("attribute");
                                        xwW.WriteAttributeString("name", "multinesting"); // moltiplicatore sheet
                                        xwW.WriteAttributeString("type", "int");
                                        xwW.WriteValue(iqnt);
                                        xwW.WriteEndElement();
                                    }
                                }
                                xwW.WriteEndElement();
                                // A plain sheet leaves after its first copy, so iqnt=3 yields one
                                // entry with multinesting 3, whereas a mixed sheet with iqnt=3 is
                                // written three times, each copy followed by its piece entries.
                                if (!bMixPieces || bDisuse[ii] == 0)
                                {
                                    break; // esce per creare un solo foglio
                                }
                                // cicla per i pezzi sul foglio
                                for (i = 0; i < ir; i++)
                                {
                                    // Fetches the piece box for slot i on sheet ii, then its
                                    // nesting row by ID, and applies the same filters as the
                                    // mixed-sheet scan above.
                                    CommonSet.m_CadNesting.Square.GetPallet(ii, i, ref bpal);
                                    CommonSet.m_CadNesting.Square.GetRow(bpal.nID, ref riga);
                                    if (riga.rowTipo == ClassSquare.TYPE_ROW_NEST.DEFINE_SQUARE || riga.rowTipo == ClassSquare.TYPE_ROW_NEST.DEFINE_SLCONVEXHULL)
                                    {
                                        continue;
                                    }
                                    if (riga.rowTipo == ClassSquare.TYPE_ROW_NEST.PIECE_SLCUT && CommonSet.m_CadNesting.Square.ShapeNesting == ClassSquare.TYPE_NEST.CLOSE_AREA_SHAPE)
                                    {
                                        continue;
                                    }
                                    if (riga.valCustA == 0 && riga.valCustB == 0)
                                    {
                                        continue;
                                    }
                                    // Builds a per-piece file name by inserting ".$$" and the row
                                    // ID before the label's extension, e.g. label "door.tcn" with
                                    // ID 12 gives "<T path>\door.$$12.tcn".
                                    stName = stDelProductT + "\\" + Path.GetFileNameWithoutExtension(riga.label) + ".$$" + riga.nID.ToString() + Path.GetExtension(riga.label);
                                    xwW.WriteStartElement("nestinginfo");
                                    xwW.WriteAttributeString("nestingFile", stName);
                                    // parametri pezzo
                                    xwW.WriteStartElement("attribute");
                                    xwW.WriteAttributeString("name", "textfile"); // nome file
                                    xwW.WriteAttributeString("type", "string");
                                    xwW.WriteValue(stName);
                                    xwW.WriteEndElement();
                                    xwW.WriteStartElement("attribute");
                                    xwW.WriteAttributeString("name", "printable"); // generazione lista
                                    xwW.WriteAttributeString("type", "int");
                                    xwW.WriteValue("1");
                                    xwW.WriteEndElement();
                                    // The mirror attribute is emitted only for mirrored rows; its
                                    // absence stands for no mirroring.
                                    if (riga.mirror) // specchiato
                                    {
                                        xwW.WriteStartElement("attribute");
                                        xwW.WriteAttributeString("name", "mirror"); // mirror orizzontale
                                        xwW.WriteAttributeString("type", "int");
                                        xwW.WriteValue("1");
                                        xwW.WriteEndElement();
                                    }
                                    xwW.WriteStartElement("attribute");
                                    xwW.WriteAttributeString("name", "placeX");
                                    xwW.WriteAttributeString("type", "double");
                                    // The placement is the box centre, e.g. qXl=100 and qXu=300
                                    // give placeX 200, formatted with a '.' decimal separator.
                                    xwW.WriteValue(CadType.FormattaQuota((bpal.qXu + bpal.qXl) * 0.5, sDecs, '.'));
                                    xwW.WriteEndElement();
                                    xwW.WriteStartElement("attribute");
                                    xwW.WriteAttributeString("name", "placeY");
                                    xwW.WriteAttributeString("type", "double");
                                    xwW.WriteValue(CadType.FormattaQuota((bpal.qYu + bpal.qYl) * 0.5, sDecs, '.'));
                                    xwW.WriteEndElement();
                                    xwW.WriteStartElement("attribute");
                                    xwW.WriteAttributeString("name", "placeAngle");
                                    xwW.WriteAttributeString("type", "double");
                                    // The angle value written is the box's rotation flag as "1" or
                                    // "0".
                                    xwW.WriteValue(bpal.rotation ? "1" : "0");
                                    xwW.WriteEndElement();
                                    xwW.WriteEndElement();
                                }
                            }
                        }
                    }
                }
                // bookmarklist
                xwW.WriteEndElement();
                // The first end closes fileinfo, which holds every nestinginfo entry, and this one
                // closes bookmarklist.
                xwW.WriteEndElement();
                xwW.WriteEndDocument();
                xwW.Flush();
                xwW.Close();
            }
            catch (Exception ex)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false)
                    + "\n" + ex.Message, "", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, false);
                // The writer is closed before EliminaFile is applied to the target so that the
                // file opened by XmlWriter.Create is released first.
                if (xwW != null)
                {
                    xwW.Close();
                }
                CadUtily.EliminaFile(CommonSet.m_NestPathWSC);
                cntCommand.ReportCommand("=>" + CommonSet.LeggiMessaggio(143, false), false, true, false);
            }
            // verifica escrizione file .wsc
            CommonSet.mListWrNesting = File.Exists(CommonSet.m_NestPathWSC);
            if (CommonSet.mListWrNesting)
            {
                cntCommand.ReportCommand("=>" + CommonSet.m_NestPathWSC, false, true, false);
            }
            return CommonSet.mListWrNesting;
        }

        #endregion
    }
}
