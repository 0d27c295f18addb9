/*
 * Lets the user edit a side's geometry in a point-entry dialog and writes the result back into
 * sData as "~id=value;" entries. The current piece is copied into CommonSet.mAuxPiece through a
 * temporary file. The auto-detected starting side, if any, is stored there as side 98, and side 99
 * is built from the current data parameters. After the frmGeoPnt dialog closes with OK, every
 * edited field is serialized back under the same parameter ids it was read from; any other exit
 * sets Cancel. The shared CommonSet.m_KeyTool is swapped for the duration and restored at the end,
 * and the auxiliary piece is then closed.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;

using Tao.Platform.Windows;

using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadGeos.v2;

using RalneVo.DxfLibrary.v2;
using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;

#endregion

namespace RalneVo.TaltaNo
{
    public partial class ctrlData : UserControl
    {
        # region private method


        /// <summary>
        /// Metodo di chiamata della funzione di help disegno dei lati per alberello
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="Cancel"></param>
        private void DataHelpSide(ref string sData, ref bool Cancel)
        {
            // Without an auxiliary piece there is nowhere to build the preview sides, so the call
            // is cancelled before any shared state is changed.
            if (CommonSet.mAuxPiece == null)
            {
                Cancel = true;
                return;
            }


            // The temporary file is the only channel used to copy the current piece into the
            // auxiliary one; an empty name means no copy is possible, so the user sees messages
            // 156 and 143 and the call is cancelled.
            string stTempFile = CommonSet.GetTempFile("tmpWork", "", "");
            if (string.IsNullOrEmpty(stTempFile))
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(156, false) + "\r\n" + CommonSet.LeggiMessaggio(143, false), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cancel = true;
                return;
            }

            // The store and the load below use the same "WorkPieceXYZ" key; the File.Exists check
            // treats a store that produced no file as a failure and cancels.
            CommonSet.mCadPiece.TemporaryStore(stTempFile, "WorkPieceXYZ");
            if (File.Exists(stTempFile))
            {
                // Prima carico il file di lavorazione nel pezzo ausiliario.
                CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
                // PieceLevel is set before FileLoad so the load runs at the current password
                // level.
                CommonSet.mAuxPiece.FileLoad(stTempFile, "WorkPieceXYZ");
                // Cancello il file interrompendo la catena dei files di collegamento.
                CadUtily.EliminaFile(stTempFile);
            }
            else
            {
                // Every early return happens before m_KeyTool is changed and before the auxiliary
                // piece is loaded, so there is nothing to undo at these points.
                Cancel = true;
                return;
            }

            // riposizione del pezzo in righello assoluto
            string stOldKeyTool = CommonSet.m_KeyTool;
            // From here to the end there are no returns, so the saved key tool is always put back
            // after the dialog, whichever way it closes.
            CommonSet.m_KeyTool = "RestQuotePos";

            short nFace = CommonSet.mActualFace;
            // nDec is the decimal count used to format coordinates: the millimetre setting when
            // mPrgUnit is 0, the inch setting for any other unit.
            short nDec = CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
            // Fittive drawing is enabled in the dialog only on face 0.
            bool bDrawFittives = nFace == 0 ? true : false;
            // Side 99 is removed first so the side built below does not sit next to an older copy.
            CommonSet.mAuxPiece.RemoveSide(99);

            // Recupero il sottopezzo di partenza
            PieceSideSet sttSideSet = new PieceSideSet();
            bool bWorkCurve = false;

            // iIdxPartenza stays 0 unless a starting side is found; later steps use a value above
            // 0 to mean a reference side 98 exists.
            short iIdxPartenza = 0;
            short iIdxPartenzaAuto = 0;
            CAD_FACE3D stt3 = new CAD_FACE3D();
            string stMemberFace = string.Empty;
            string stMemberCurve = string.Empty;
            // While an insertion is in progress the current insert mode is used, otherwise mode 1;
            // the same value is passed to the dialog further down. A return of 0 means a starting
            // side was found.
            if (CommonSet.mCadPiece.GetSideAuto(mbInInsertLav ? CommonSet.mInsertMode : (short)1,
                                                ref iIdxPartenza,
                                                ref iIdxPartenzaAuto,
                                                ref stt3,
                                                ref stMemberFace,
                                                ref stMemberCurve, 0, 0) == 0)
            {
                // The starting side's orientation, its dimension (third ';' field of the face
                // member) and its three points, formatted with nDec decimals, become the reference
                // side.
                sttSideSet.nOrZ = stt3.or;
                string[] aDati = stMemberFace.Split(';');
                sttSideSet.stDimS = aDati[2];
                sttSideSet.stModeP1 = string.Empty;
                sttSideSet.stModeP2 = string.Empty;
                sttSideSet.stModeP3 = string.Empty;
                sttSideSet.stP1 = CadType.FormattaQuota(stt3.p1, ".", nDec, CommonSet.mCharSep);
                sttSideSet.stP2 = CadType.FormattaQuota(stt3.p2, ".", nDec, CommonSet.mCharSep);
                sttSideSet.stP3 = CadType.FormattaQuota(stt3.p3, ".", nDec, CommonSet.mCharSep);
                // The curve member is read only when it has at least 5 ';' fields (radius, pl, z,
                // l, m); the two tangent values need 7 fields.
                if (!string.IsNullOrEmpty(stMemberCurve))
                {
                    aDati = stMemberCurve.Split(';');
                    if (aDati.Length >= 5)
                    {
                        sttSideSet.stCurveRad = aDati[0];
                        sttSideSet.nCurvePl = (short)CadType.CastToInt(aDati[1], 0);
                        sttSideSet.nCurveZ = (short)CadType.CastToInt(aDati[2], 0);
                        sttSideSet.nCurveL = (short)CadType.CastToInt(aDati[3], 0);
                        sttSideSet.nCurveM = (short)CadType.CastToInt(aDati[4], 0);
                        if (aDati.Length >= 7)
                        {
                            sttSideSet.nIniTan = (short)CadType.CastToInt(aDati[5], 0);
                            sttSideSet.nOutTan = (short)CadType.CastToInt(aDati[6], 0);
                        }
                    }
                }

                // The starting side is stored as side 98, "Richiamo", so side 99 can refer to it.
                sttSideSet.nID = 98;
                sttSideSet.nIDRel = -1;
                sttSideSet.stName = "Richiamo";
                CommonSet.mAuxPiece.SetGeoSide(sttSideSet, string.Empty, "RichiamoSmin",(short)1 ,(short)1);
            }
            else
                iIdxPartenza = 0;

            // From here sttSideSet is reused for side 99; every field taken from side 98 is either
            // read again or cleared below so nothing carries over.
            sttSideSet.nID = 99;
            string sData0 = cadWork.GetDataParameter(8090).Trim();
            sttSideSet.nIDRel = 98;
            // When parameter 8090 is 0, the relation comes from parameter 8097 and a 0 there means
            // none (-1). When 8090 is set, side 99 relates to side 98, unless no starting side was
            // found.
            if (CadType.CastToInt(sData0, 0, 0) == 0)
            {
                sData0 = cadWork.GetDataParameter(8097).Trim();
                sttSideSet.nIDRel = (short)CadType.CastToInt(sData0, 0);
                if( sttSideSet.nIDRel==0)
                    sttSideSet.nIDRel = -1;
            }
            else
            {
                if (iIdxPartenza <= 0)
                    sttSideSet.nIDRel = -1;
            }
            int i;
            i = 34;
            // Orientation comes from parameter 34 and the dimension from parameter 8017.
            sttSideSet.nOrZ = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim() , 0, 0);
            i = 8017;
            sttSideSet.stDimS = cadWork.GetDataParameter(i).Trim();
            i = 31;
            // Curve fields are read only when parameter 31 can be set on the graphic device;
            // bWorkCurve then tells the dialog and the write-back to handle them.
            if (CommonSet.mCadWork.SetParameter(enEdiPosition.enOnGraphicDevice, i))
            {
                bWorkCurve = true;
                sttSideSet.stCurveRad = cadWork.GetDataParameter(i).Trim();
                i = 32;
                sttSideSet.nCurveZ = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                i = 33;
                sttSideSet.nCurveL = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                i = 8035;
                sttSideSet.nCurveM = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                i = 8036;
                sttSideSet.nCurvePl = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                i = 8038;
                sttSideSet.nIniTan = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                i = 8039;
                sttSideSet.nOutTan = (short)CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
            }
            else
            {
                // Clearing is needed because sttSideSet may still hold the curve values copied
                // from side 98.
                sttSideSet.stCurveRad = "";
                sttSideSet.nCurvePl = 0;
                sttSideSet.nCurveZ = 0;
                sttSideSet.nCurveL = 0;
                sttSideSet.nCurveM = 0;
                sttSideSet.nIniTan = 0;
                sttSideSet.nOutTan = 0;
            }

            // Modes and points are cleared for the same reason before the loop rebuilds them for
            // points 1 to 3.
            sttSideSet.stModeP1 = "";
            sttSideSet.stModeP2 = "";
            sttSideSet.stModeP3 = "";
            sttSideSet.stP1 = "";
            sttSideSet.stP2 = "";
            sttSideSet.stP3 = "";
            for (int k = 1; k <= 3; k++)
            {
                string stData = string.Empty;
                // Parameters 8054, 8055 and 8056 flag whether points 1, 2 and 3 use a positioning
                // mode; 1 means yes.
                i = 8054 + k - 1;
                int iData = CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                if (iData == 1)
                {
                    // For point 3 only, parameter 8133 equal to 1 switches to the "Dim" form of
                    // the mode.
                    if (k == 3 && CadType.CastToInt(cadWork.GetDataParameter(8133).Trim(), 0, 0) == 1)
                        iData = 2;
                    if (iData == 1)
                    {
                        // X
                        i = 8920 + k - 1;
                        // The reference form uses ids 8920/8900/8940 + k - 1. For k = 1, 8920 = 2,
                        // 8900 = 1 and 8940 = 3 give "Ref L Min Bck"; any value other than 1 or 2
                        // falls into the last choice.
                        iData = CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                        if (iData == 1)
                            stData = "Ref 0";
                        else if (iData == 2)
                            stData = "Ref L";
                        else
                            stData = "Ref M";
                        // Y
                        i = 8900 + k - 1;
                        iData = CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                        if (iData == 1)
                            stData += " Min";
                        else if (iData == 2)
                            stData += " Mid";
                        else
                            stData += " Msr";
                        // Z
                        i = 8940 + k - 1;
                        iData = CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                        if (iData == 1)
                            stData += " Fro";
                        else if (iData == 2)
                            stData += " Mdl";
                        else
                            stData += " Bck";
                    }
                    else
                    {
                        // X
                        i = 8920 + k;
                        // The "Dim" form uses ids 8920 + k and 8900 + k, so for point 3 these are
                        // 8923 and 8903, not 8922 and 8902.
                        iData = CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                        if (iData == 1)
                            stData += "Dim X";
                        else if (iData == 2)
                            stData += "Dim Y";
                        else if (iData == 3)
                            stData += "Dim Z";
                        else if (iData == 4)
                            stData += "Dim I";
                        else if (iData == 5)
                            stData += "Dim F";
                        else
                            stData += "Dim 0";
                        // Y
                        i = 8900 + k;
                        iData = CadType.CastToInt(cadWork.GetDataParameter(i).Trim(), 0, 0);
                        if (iData == 1)
                            stData += " Ref L";
                        else if (iData == 2)
                            stData += " Ref 0";
                        else if (iData == 3)
                            stData += " Ref M";
                        else
                            stData += " Ref E";
                    }
                }


                // i is set to the first of three consecutive coordinate ids for this point (8020,
                // 8023 or 8026), read just below as x, y and z.
                if (k == 1)
                {
                    i = 8020;
                    sttSideSet.stModeP1 = stData;
                }
                else if (k == 2)
                {
                    i = 8023;
                    sttSideSet.stModeP2 = stData;
                }
                else if (k == 3)
                {
                    i = 8026;
                    sttSideSet.stModeP3 = stData;
                }



                // Only non-empty coordinates are kept, lowercased and tagged. For k = 2 with 8023
                // = "10", 8024 empty and 8025 = "5", stP2 becomes "x10; z5; ".
                stData = string.Empty;
                sData0 = cadWork.GetDataParameter(i).Trim();
                if (!string.IsNullOrEmpty(sData0))
                    stData += "x" + sData0.ToLowerInvariant() + "; ";
                sData0 = cadWork.GetDataParameter(i + 1).Trim();
                if (!string.IsNullOrEmpty(sData0))
                    stData += "y" + sData0.ToLowerInvariant() + "; ";
                sData0 = cadWork.GetDataParameter(i + 2).Trim();
                if (!string.IsNullOrEmpty(sData0))
                    stData += "z" + sData0.ToLowerInvariant() + "; ";

                if (k == 1)
                    sttSideSet.stP1 = stData;
                else if (k == 2)
                    sttSideSet.stP2 = stData;
                else if (k == 3)
                    sttSideSet.stP3 = stData;
            }

            // Inizializzo la form di inserimento parametri
            frmGeoPnt frmGtPoint = new frmGeoPnt();
            // The dialog receives the fully built side 99 and the flags that choose which parts it
            // edits.
            frmGtPoint.SideSet = sttSideSet;
            frmGtPoint.WorkCurve = bWorkCurve;
            frmGtPoint.DrawFittives = bDrawFittives;
            frmGtPoint.InsertMode = mbInInsertLav ? CommonSet.mInsertMode : (short)1;

            // Chiamo la maschera di inserimento parametri
            if (frmGtPoint.ShowDialog(this) == DialogResult.OK)
            {
                // The edited set replaces the local copy; from here all output comes from it.
                sttSideSet = frmGtPoint.SideSet;

                // Certificazione il flag d origine

                i = 34;
                // sData is assigned, not appended, so anything passed in is replaced by the
                // serialized entries, e.g. "~34=2;".
                sData = "~" + i.ToString() + "=" + sttSideSet.nOrZ.ToString() + ";";
                i = 8017;
                sData += "~" + i.ToString() + "=" + sttSideSet.stDimS + ";"; 

                // Curve entries are written only when they were read, so ids 31-33 and 8035-8039
                // stay untouched otherwise.
                if (bWorkCurve)
                {
                    i = 31;
                    sData += "~" + i.ToString() + "=" + sttSideSet.stCurveRad + ";";
                    i = 32;
                    sData += "~" + i.ToString() + "=" + sttSideSet.nCurveZ.ToString() + ";";
                    i = 33;
                    sData += "~" + i.ToString() + "=" + sttSideSet.nCurveL.ToString() + ";";
                    i = 8035;
                    sData += "~" + i.ToString() + "=" + sttSideSet.nCurveM.ToString() + ";";
                    i = 8036;
                    sData += "~" + i.ToString() + "=" + sttSideSet.nCurvePl.ToString() + ";";
                    i = 8038;
                    sData += "~" + i.ToString() + "=" + sttSideSet.nIniTan.ToString() + ";";
                    i = 8039;
                    sData += "~" + i.ToString() + "=" + sttSideSet.nOutTan.ToString() + ";";
                }

                int iData;
                // 8090 is written as 1 only when a starting side existed and the edited side still
                // relates to 98. In that case 8097 is written as 0; otherwise 8097 carries the
                // relation id, including -1.
                if (iIdxPartenza > 0 && sttSideSet.nIDRel == 98)
                    iData = 1;
                else
                    iData = 0;

                i = 8090;
                sData += "~" + i.ToString() + "=" + iData.ToString() +  ";";
                i = 8097;
                iData = iData > 0 ? 0 : sttSideSet.nIDRel;
                sData += "~" + i.ToString() + "=" + iData.ToString() + ";";
                for (int k = 1; k <= 3; k++)
                {
                    string stData = string.Empty;
                    string stGps = string.Empty;
                    if (k == 1)
                    {
                        stData = sttSideSet.stModeP1;
                        stGps = sttSideSet.stP1;
                        i = 8020;
                    }
                    else if (k == 2)
                    {
                        stData = sttSideSet.stModeP2;
                        stGps = sttSideSet.stP2;
                        i = 8023;
                    }
                    else if (k == 3)
                    {
                        stData = sttSideSet.stModeP3;
                        stGps = sttSideSet.stP3;
                        i = 8026;
                    }

                    // The x, y and z parts of the point string go to three consecutive ids
                    // starting at 8020, 8023 or 8026, the same ids they were read from.
                    CadStr.SbufToOneField(stGps, "x", ";", ref sData0);
                    sData += "~" + i.ToString() + "=" + sData0 + ";";
                    i++;
                    CadStr.SbufToOneField(stGps, "y", ";", ref sData0);
                    sData += "~" + i.ToString() + "=" + sData0 + ";";
                    i++;
                    CadStr.SbufToOneField(stGps, "z", ";", ref sData0);
                    sData += "~" + i.ToString() + "=" + sData0 + ";";
                    i = 8054 + k - 1;
                    // An empty mode writes flag 0 for this point and no mode ids at all.
                    if (string.IsNullOrEmpty(stData))
                        sData += "~" + i.ToString() + "=0;";
                    else
                    {
                        sData += "~" + i.ToString() + "=1;";
                        iData = 0;
                        // A '+' or '-' in point 3's mode selects the "Dim" form and sets 8133 to
                        // 1; for points 1 and 2 8133 is written as 0 whenever their mode is set.
                        if (k == 3 && (stData.IndexOf('+') >= 0 || stData.IndexOf('-') >= 0))
                            iData = 1;
                        i = 8133;
                        sData += "~" + i.ToString() + "=" + iData.ToString() + ";";

                        // The write-back splits the mode on ';' and compares the first two or
                        // three fields by exact text.
                        string[] aDati = stData.Split(';');
                        if (iData == 0)
                        {
                            // X
                            i = 8920 + k - 1;
                            iData = 0;
                            // Unrecognized texts map to 0, while the read side turns any value
                            // other than 1 or 2 into "Ref M", "Msr" or "Bck". For example, "Ref L"
                            // writes 2 and "Ref M" writes 0.
                            if (aDati[0] == "Ref 0")
                                iData = 1;
                            else if (aDati[0] == "Ref L")
                                iData = 2;
                            sData += "~" + i.ToString() + "=" + iData.ToString() + ";";
                            // Y
                            i = 8900 + k - 1;
                            iData = 0;
                            if (aDati[1] == "Min")
                                iData = 1;
                            else if (aDati[1] == "Mid")
                                iData = 2;
                            sData += "~" + i.ToString() + "=" + iData.ToString() + ";";
                            // Z
                            i = 8940 + k - 1;
                            iData = 0;
                            if (aDati[2] == "Fro")
                                iData = 1;
                            else if (aDati[2] == "Mdl")
                                iData = 2;
                            sData += "~" + i.ToString() + "=" + iData.ToString() + ";";
                        }
                        else
                        {
                            // X
                            i = 8920 + k;
                            iData = 0;
                            if (aDati[0] == "Dim X")
                                iData = 1;
                            else if (aDati[0] == "Dim Y")
                                iData = 2;
                            else if (aDati[0] == "Dim Z")
                                iData = 3;
                            else if (aDati[0] == "Dim I")
                                iData = 4;
                            else if (aDati[0] == "Dim F")
                                iData = 5;
                            sData += "~" + i.ToString() + "=" + iData.ToString() + ";";
                            // Y
                            i = 8900 + k;
                            iData = 0;
                            if (aDati[1] == "Ref L")
                                iData = 1;
                            else if (aDati[1] == "Ref 0")
                                iData = 2;
                            else if (aDati[1] == "Ref M")
                                iData = 3;
                            sData += "~" + i.ToString() + "=" + iData.ToString() + ";";
                        }
                    }    

                }
            }
            else
                Cancel = true;

            // Disposal errors are discarded so that the key tool restore and the piece close below
            // still run.
            try
            {
                frmGtPoint.Dispose();
                frmGtPoint = null;
            }
            catch { }

            // Chiamo la funzione di validazione
            CommonSet.IsValidWork(Codice, false);

            // Ristabilisco il keytool originale e il pezzo principale
            CommonSet.m_KeyTool = stOldKeyTool;
            // This close matches the FileLoad above; the early returns all happen before any load,
            // so the close runs only after a successful load.
            CommonSet.mAuxPiece.FileClose();
        }

        #endregion
    }
}
