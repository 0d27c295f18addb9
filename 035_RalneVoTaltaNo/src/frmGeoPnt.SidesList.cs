/*
 * Fills the lstFaces combo with one item per side read from CommonSet.mAuxPiece, each tagged with
 * its side number, and selects the item equal to stSideSet.nIDRel. In tool-face mode the list
 * holds only that side and is locked; otherwise sides are filtered by the drawing flags.
 */
#region Using directives

using System.Windows.Forms;

using System.Resources;
using LanleRioConst = RalneVo.TaltaNo.Constants;

using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.TaltaNo;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

#endregion Using directives

namespace RalneVo.TaltaNo
{
    public partial class frmGeoPnt : Form
    {
        #region LoadListSides

        private void LoadListSides()
        {

            // Clearing first means an early return leaves an empty list rather than stale items.
            lstFaces.Items.Clear();

            if (CommonSet.mGeoSideR == false || stSideSet.nID == 0)
            {
                return;
            }
            string sSideText = string.Empty;
            short i = 0;
            short iSide = 0;
            short iImages = 0;

            DevComponents.Editors.ComboItem comboItem;

            // Tool-face mode shows only the related side, then disables the combo and returns
            // before the loop.
            if (bIsToolFace)
            {
                iSide = stSideSet.nIDRel;
                if (iSide == -1)
                {
                    sSideText = CommonSet.LeggiMessaggio(810, false);
                }
                else
                {
                    // Sides up to 6 use their own Face image and higher sides share Face7, so side
                    // 12 gives "Face7"; side -1 keeps iImages at 0, giving "Face0".
                    iImages = (iSide <= 6) ? iSide : (short)7;
                    sSideText = CommonSet.mAuxPiece.GetSideName(iSide);
                    if (string.IsNullOrEmpty(sSideText))
                    {
                        // An unnamed side falls back to message 812, "=" and its GetSideCstName
                        // value.
                        sSideText = CommonSet.LeggiMessaggio(812, false) + "=" + CommonSet.mAuxPiece.GetSideCstName(iSide).ToString();
                    }
                }

                comboItem = new DevComponents.Editors.ComboItem(sSideText, imageList1.Images["Face" + iImages.ToString()]);
                comboItem.Tag = iSide;
                lstFaces.Items.Add(comboItem);
                lstFaces.SelectedItem = comboItem;
                lstFaces.Enabled = false;
                return;
            }

            short nOffMach = 0;
            short nCodBase = 0;
            iSide = -1;
            // Starting at -1 and skipping 0 makes -1 the first entry, followed by sides 1 to
            // nID-1.
            for (i = -1; i < stSideSet.nID; i++) // nSides: null faces include, contenuti nel  piece data.
            {
                if (i == 0) { continue; }

                // Sides up to 6 and the related side are always listed; any other side needs
                // DrawFittives, a true IsValidSide, and either bDrawSurfaces or a side that is
                // neither surface nor curved.
                if (i > 6 && i != stSideSet.nIDRel &&
                    (!DrawFittives || !CommonSet.mAuxPiece.IsValidSide(i, ref nOffMach, ref nCodBase) || // Valide solo lavorazioni
                    !(bDrawSurfaces || (!CommonSet.mAuxPiece.IsSurfaceSide(i) && !CommonSet.mAuxPiece.IsCurvedSide(i))))) { continue; }

                iImages = 0;
                if (i == -1)
                {
                    sSideText = CommonSet.LeggiMessaggio(810, false);
                }
                else
                {
                    iImages = (i <= 6) ? i : (short)7;
                    sSideText = CommonSet.mAuxPiece.GetSideName(i);
                    // Only side 98 carrying the ciSideNameCombine name keeps its bare name; every
                    // other side is shown as its GetSideCstName value, "-" and its name.
                    if (i != 98 || sSideText != LanleRioConst.ciSideNameCombine)
                    {
                        if (string.IsNullOrEmpty(sSideText))
                        {
                            sSideText = CommonSet.LeggiMessaggio(812, false) + "=" + CommonSet.mAuxPiece.GetSideCstName(i).ToString();
                        }

                        sSideText = CommonSet.mAuxPiece.GetSideCstName(i).ToString() + "-" + sSideText;
                    }
                }

                comboItem = new DevComponents.Editors.ComboItem(sSideText, imageList1.Images["Face" + iImages.ToString()]);
                comboItem.Tag = i;
                lstFaces.Items.Add(comboItem);
                // Selecting here keeps the current related side highlighted when the form reopens
                // the list.
                if (i == stSideSet.nIDRel)
                {
                    lstFaces.SelectedItem = comboItem;
                }


            }

        }

        #endregion LoadListSides
    }
}
