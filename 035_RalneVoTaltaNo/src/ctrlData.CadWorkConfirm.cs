/*
 * Handles the cadWork editor's cancel, confirm and pre-browse callbacks for this control. Cancel
 * and Ok reset mKey to -1 and raise IsInEvent around their call to OnEditCancel or OnEditConfirme.
 * The pre-browse handler returns through nMode whether a parameter may be browsed (1) or not (0),
 * judged from the control's mode, the shared CommonSet state and the parameter's rules string.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    public partial class ctrlData : System.Windows.Forms.UserControl
    {
        #region Eventi

        private void CadWork_OnCancel()
        {
            mKey = -1;
            // With Codice at 0 nothing is cancelled, and IsInEvent is never raised.
            if (Codice == 0)
                return;

            IsInEvent = true;

            // Cancels only when a mode is active, an insert is open, or a modify has actual
            // changes; an unchanged modify is left as is.
            if (mActualMode > 0 || mbInInsertLav || (mbInModifyLav == true && cadWork.Changed == true))
                OnEditCancel();

            IsInEvent = false;
        }

        private void CadWork_OnOk(bool AutoConfirm)
        {
            mKey = -1;

            IsInEvent = true;

            // With mLocWork set, Ok still cancels instead of confirming.
            if (mLocWork)
                OnEditCancel();
            else
                OnEditConfirme(false, CommonSet.mbLavEntryToNext == false || (CommonSet.mbLavEntryToNext == true && AutoConfirm == true) ? true : AutoConfirm);

            IsInEvent = false;
        }

        private void CadWork_OnPreBrowseSpec(int nIdParametro, ref int nMode)
        {
            // nMode starts at 0, so every early return below reports no browse.
            nMode = 0;
            if (nIdParametro == 0)
                return;

            if (mActualMode > 0 && mLocWork == true)
            {
                // With an active mode and mLocWork, browsing is allowed before any parameter
                // check.
                nMode = 1;
                return;
            }

            // The sign of the id is ignored, so -8130 is handled as 8130.
            int iPar = Math.Abs(nIdParametro);

            // If the work is invalid or the parameter cannot be selected, nMode stays 0.
            if (CommonSet.IsValidWork(Codice, false) == false || CommonSet.mCadWork.SetParameter(RalneVo.CadModel.v2.enEdiPosition.CrtPosNone, iPar) == false)
                return;

            if (cadWork.ModeEdit == true)
                return;

            IsInEvent = true;

            string wark = string.Empty;
            string sFormat = string.Empty;

            switch (iPar)
            {
                case 8084:
                    if (CommonSet.nIdMessCstaux != 0)
                        nMode = 1;
                    break;

                case 8130:
                case 8131:

                    // 8131 looks at mSetupWorks and 8130 at mPointWorks.
                    wark = iPar == 8131 ? CommonSet.mSetupWorks : CommonSet.mPointWorks;
                    if (string.IsNullOrEmpty(wark) == false || CommonSet.mCadWork.FormatParameter == RalneVo.CadModel.v2.enEdiVariable.EdiVariableGetStringCHAUTO)
                    {
                        // A CHAUTO format with no positive nValMax blocks the browse even when the
                        // list is non-empty.
                        if (CommonSet.mCadWork.FormatParameter == RalneVo.CadModel.v2.enEdiVariable.EdiVariableGetStringCHAUTO && CommonSet.mFieldN.nValMax <= 0)
                            break;
                        nMode = 1;
                    }
                    break;

                case 8114:

                    if (mActualMode <= 0 && CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece && Codice == 2020)
                        nMode = 1;
                    break;

                case 8117:

                    if (mActualMode <= 0 && CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece && CommonSet.mCadWork.Tipo == RalneVo.CadModel.v2.enTipoLav.Slot)
                        nMode = 1;
                    break;

                default:

                    wark = CommonSet.mCadWork.RulesParameter.ToLowerInvariant();
                    sFormat = string.Empty;
                    if (string.IsNullOrEmpty(wark) == false)
                        RalneVo.CadGeos.v2.CadStr.SbufToOneField(wark, "-ieditable", CommonSet.strSepLit, ref sFormat);

                    if (string.IsNullOrEmpty(sFormat) == false ||
                        ((iPar == 1 || iPar == 2) && (CommonSet.mCadWork.Tipo != RalneVo.CadModel.v2.enTipoLav.Slot && CommonSet.mCadWork.Tipo != RalneVo.CadModel.v2.enTipoLav.RightAngle)) ||
                        (iPar == 8020 || iPar == 8021 || ((iPar == 8121 || iPar == 8122) && (CommonSet.mCadWork.Tipo == RalneVo.CadModel.v2.enTipoLav.Hole || CommonSet.mCadWork.Tipo == RalneVo.CadModel.v2.enTipoLav.DowelHole))))
                    {
                        // Matching this group ends the decision here, and the "-idbrowse" rule is
                        // not consulted.
                        if (mActualMode <= 0 && CommonSet.IsLevelEssential(true) == false && CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece && CommonSet.mbLavEntryMouse == true && CommonSet.mViewActive == true)
                            nMode = 1;
                        break;
                    }

                    sFormat = string.Empty;
                    if (string.IsNullOrEmpty(wark) == false)
                        RalneVo.CadGeos.v2.CadStr.SbufToOneField(wark, "-idbrowse", CommonSet.strSepLit, ref sFormat);

                    // A "tool" or "tools" browse needs the technology and piece state below; any
                    // other value, empty included, allows the browse.
                    if (string.Compare(sFormat, "tools", StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(sFormat, "tool", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        if (CommonSet.mCadTecno != null && CommonSet.mCadTecno.StatePar == true && CommonSet.mEnToolsWork &&
                            CommonSet.mCadPiece != null && (mActualPiece <= 0 || CommonSet.mAuxPiece != null))
                            nMode = 1;
                    }
                    else
                        nMode = 1;
                    break;
            }

            IsInEvent = false;
        }

        #endregion


    }
}
