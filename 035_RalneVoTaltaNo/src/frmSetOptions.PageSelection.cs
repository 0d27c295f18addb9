/*
 * Handles two option-page events that run only once isLoad is set: switching the visible tab from
 * side-bar clicks, and switching the unit setting between millimetre (0) and inch (1). Page
 * switching saves tab 13's data before leaving it. It also loads the variables tab before showing
 * it, and disables the shown page when bCanWrite is false. The unit change rescales three numeric
 * fields using both the old and new convFatt.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmSetOptions : Form
    {
        #region cProcedure

        private void SidePages_ItemClick(System.Object sender, System.EventArgs e)
        {
            if (!isLoad) return;

            string szTag = string.Empty;
            // Saved before SelectedTab changes below, while tab 13 is still the current one.
            if (tabControl1.SelectedTabIndex == 13) SaveCstSector();
            if(sender.GetType().Name=="SideBarPanelItem")
            {
                DevComponents.DotNetBar.SideBarPanelItem cPageIni = 
                    (DevComponents.DotNetBar.SideBarPanelItem)sender;
                szTag = cPageIni.Tag.ToString();
                // A panel click also clicks its first sub-item, so that sub-item's name is what
                // sideBar1.Tag keeps.
                this.sideBar1.Tag = cPageIni.SubItems[0].Name;
                cPageIni.SubItems[0].RaiseClick();
            }
            else if (sender.GetType().Name == "ButtonItem")
            {
                DevComponents.DotNetBar.ButtonItem cPageIni =
                    (DevComponents.DotNetBar.ButtonItem)sender;
                szTag = cPageIni.Tag.ToString();
                this.sideBar1.Tag = cPageIni.Name;
            }
            else return;
            if (string.Compare(szTag,nameTabVars)==0) ImpostaVars();
            this.tabControl1.SelectedTab = tabControl1.Tabs[szTag];
            if (!bCanWrite) this.tabControl1.SelectedTab.AttachedControl.Enabled = false;
        }

        private void CntSetInch_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLoad) return;

            double convOld = convFatt;
            locSettingInch = (byte)(this.cntSetInch.Checked ? 1 : 0);
            // The inch tolerance is 0.001 scaled by the same 0.03937… factor as convFatt.
            qEps = locSettingInch == (byte)0 ? 0.001 : 3.937007874015748E-05;
            convFatt = locSettingInch == (byte)0 ? 1.0 : 0.03937007874015748;
            // Dividing by the old factor recovers the millimetre value, which is rounded to 2
            // decimals before the new factor is applied. For example, 25.4 becomes 1.0 going to
            // inch and 25.4 again coming back.
            double vValue = Math.Round(CadType.CastToDbl(cntRed3dL.Value, 0.0) / convOld, 2, MidpointRounding.AwayFromZero);
            cntRed3dL.Value = vValue * convFatt;
            vValue = Math.Round(CadType.CastToDbl(cntRed3dE.Value,0.0) / convOld, 2, MidpointRounding.AwayFromZero);
            cntRed3dE.Value = vValue * convFatt;
            vValue = Math.Round(CadType.CastToDbl(cntMXsmall.Value, 0.0) / convOld, 2, MidpointRounding.AwayFromZero);
            cntMXsmall.Value = vValue * convFatt;
        }

        #endregion
    }
}
