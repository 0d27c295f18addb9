/*
 * Lets a tool form take its coordinates from a point picked in the drawing view. txtQuota_Browser
 * runs first: it records which input field asked for a point, sets the pick flags and hides the
 * form. AssignPoint later writes the picked coordinate strings into that field's controls. It
 * chooses the target by the active tool (nameKey) and the recorded field name (nameQuotaXY). The
 * four-argument overload fills two points at once for the extend, break and trim tools.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmPrTools : Form
    {
        #region Events and Functions

        private void txtQuota_Browser(object sender, BrowserEventArg e)
        {
            // When the view is inactive or bIsEventMenu is set, nothing is reset and the form
            // stays visible.
            if (!CommonSet.mViewActive || bIsEventMenu) return;

            StrToolTip = string.Empty;
            // Clears any pending tooltip text and closes the shown tooltip, so none stays up while
            // the form is hidden.
            superTooltipEdit.HideTooltip();
            // AssignPoint compares this name to pick which controls receive the coordinates.
            nameQuotaXY = ((Control)sender).Name;

            IsQuotaXY = true;
            IsMouseWhell = false;
            CounterQuotaXY = 0;
            // The counter starts at 0 and is replaced by the Tag converted with CadType.CastToInt
            // and narrowed to short; a control without a Tag keeps 0.
            if (((Control)sender).Tag != null) CounterQuotaXY = (short)CadType.CastToInt(((Control)sender).Tag.ToString(), 0, 0);

            if ((nameKey == "frmStretch") || (nameKey == "frmLengthen"))
            {
                if ((nameQuotaXY == "txtStretchN")
                    || (nameQuotaXY == "txtStretchX")
                    || (nameQuotaXY == "txtStretchY"))
                {
                    // Only these three stretch/lengthen fields turn IsMouseWhell on; every other
                    // field leaves it false.
                    IsMouseWhell = true;
                }
            }
            // The form is hidden so the user can click a point in the view.
            this.Hide();
        }

        public void AssignPoint(string stQx, string stQy, string stQz = "")
        {
            if ((nameKey == "frmStretch") || (nameKey == "frmLengthen"))
            {
                if (nameQuotaXY == "txtStretchN")
                {
                    // Throughout, a null or empty coordinate string leaves the existing field
                    // value unchanged.
                    if (!string.IsNullOrEmpty(stQx)) txtStretchN.Value = stQx;
                }
                else if (nameQuotaXY == "txtStretchX")
                {
                    if (!string.IsNullOrEmpty(stQx)) txtStretchX.Value = stQx;
                }
                else if (nameQuotaXY == "txtStretchY")
                {
                    if (!string.IsNullOrEmpty(stQy)) txtStretchY.Value = stQy;
                }
                else
                {
                    // Any other field requested under stretch or lengthen fills the Qx/Qy pair.
                    if (!string.IsNullOrEmpty(stQx)) txtStretchQx.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtStretchQy.Value = stQy;
                }
            }
            else if ((nameKey == "frmBreak") || (nameKey == "frmTrim") || (nameKey == "frmJoin"))
            {
                // Asking from either first-point field fills both X and Y; any other field name
                // goes to the second point.
                if ((nameQuotaXY == "txtBreakX") || (nameQuotaXY == "txtBreakY"))
                {
                    if (!string.IsNullOrEmpty(stQx)) txtBreakX.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtBreakY.Value = stQy;
                }
                else
                {
                    if (!string.IsNullOrEmpty(stQx)) txtBreakX2.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtBreakY2.Value = stQy;
                }
            }
            else if (nameKey == "frmExtend")
            {
                if ((nameQuotaXY == "txtExtendX0") || (nameQuotaXY == "txtExtendY0"))
                {
                    if (!string.IsNullOrEmpty(stQx)) txtExtendX0.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtExtendY0.Value = stQy;
                }
                else if (nameQuotaXY == "txtExtendX1")
                {
                    // m_bDirect decides which coordinate lands in the single txtExtendX1 field: 1
                    // takes x, 2 takes y, other values write nothing. A pick of x "10", y "20"
                    // with m_bDirect 2 writes "20".
                    if ((m_bDirect == 1) && (!string.IsNullOrEmpty(stQx))) txtExtendX1.Value = stQx;
                    else if ((m_bDirect == 2) && (!string.IsNullOrEmpty(stQy))) txtExtendX1.Value = stQy;
                }
                else if (nameQuotaXY == "txtExtendX20")
                {
                    if (!string.IsNullOrEmpty(stQx)) txtExtendX20.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtExtendY20.Value = stQy;
                }
                else if (nameQuotaXY == "txtExtendX21")
                {
                    if (!string.IsNullOrEmpty(stQx)) txtExtendX21.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtExtendY21.Value = stQy;
                }
            }
            else if (nameKey == "frmChange")
            {
                if (m_bDirect == 1)
                {
                    // For m_bDirect 1 and 4 the passed strings are ignored and values come from
                    // CommonSet.mquoteBuildXY via FormattaQuota. Here row 2 at index m_idAdd goes
                    // to length or angle depending on cntChangeL.
                    if (cntChangeL.Checked) txtChangeL.Value = CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd]);
                    else txtChangeA.Value = CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd]);
                }
                else if (m_bDirect == 4)
                {
                    // Row 3, columns 0 and 1, supply X and Y.
                    txtChangeX.Value = CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[3, 0]);
                    txtChangeY.Value = CommonSet.FormattaQuota(CommonSet.mquoteBuildXY[3, 1]);
                }
                else
                {
                    if (!string.IsNullOrEmpty(stQx)) txtChangeX.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtChangeY.Value = stQy;
                    // Z is written, and its field enabled, only when m_bDirect is 0 and a z string
                    // was given.
                    if ((m_bDirect == 0) && (!string.IsNullOrEmpty(stQz)))
                    {
                        txtChangeZ.Value = stQz;
                        txtChangeZ.Enabled = true;
                    }
                }
            }
        }

        public void AssignPoint(string stQx, string stQy, string stQx2, string stQy2)
        {
            // For extend, only a request from txtExtendX20 fills both second-line points; other
            // fields are left alone.
            if (nameKey == "frmExtend")
            {
                if (nameQuotaXY == "txtExtendX20")
                {
                    if (!string.IsNullOrEmpty(stQx)) txtExtendX20.Value = stQx;
                    if (!string.IsNullOrEmpty(stQy)) txtExtendY20.Value = stQy;
                    if (!string.IsNullOrEmpty(stQx2)) txtExtendX21.Value = stQx2;
                    if (!string.IsNullOrEmpty(stQy2)) txtExtendY21.Value = stQy2;
                }
            }
            else if ((nameKey == "frmBreak") || (nameKey == "frmTrim"))
            {
                if (!string.IsNullOrEmpty(stQx)) txtBreakX.Value = stQx;
                if (!string.IsNullOrEmpty(stQy)) txtBreakY.Value = stQy;
                if (!string.IsNullOrEmpty(stQx2)) txtBreakX2.Value = stQx2;
                if (!string.IsNullOrEmpty(stQy2)) txtBreakY2.Value = stQy2;
                // cntBreak is checked after both points are set. frmJoin, which the other overload
                // accepts, changes nothing here.
                cntBreak.Checked = true;
            }
        }

        #endregion
    }
}
