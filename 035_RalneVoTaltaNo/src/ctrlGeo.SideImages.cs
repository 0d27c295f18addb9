/*
 * Chooses button and face images for the geometry control and fits its grid columns.
 * SelectImageSide reads the chosen row of arr_rowGeo to pick the XYZ button image,
 * ImageReferenceFace turns a face id into an image key, and AdapteDisplay resizes six columns.
 */
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    public partial class ctrlGeo : UserControl
    {
        void SelectImageSide(int nRow)
        {
            string stImg = "XYZ_Normal";
            // A negative row, plane-only mode or empty qidXYZ text keeps the normal image;
            // otherwise a non-empty m_stSURF takes precedence over m_sideCurved.
            if (nRow < 0 || bOnlyPlane || string.IsNullOrEmpty(qidXYZ.Text) )
            {
                stImg = "XYZ_Normal";
            }
            else if (!string.IsNullOrEmpty(arr_rowGeo[nRow].m_stSURF))
            {
                stImg = "INCLINED";
            }
            else if (arr_rowGeo[nRow].m_sideCurved)
            {
                stImg = "CURVED";
            }

            qidBtnXYZ.DisabledImage = imageList1.Images[stImg];
            qidBtnXYZ.Refresh();
        }

        string ImageReferenceFace(short idRefFace)
        {
            // Ids below 1 give "RP0", 1 to 6 keep their number, and larger ids give "RP7", so 9
            // gives "RP7".
            int value = (idRefFace < 1) ? 0 : idRefFace;
            if (value > 6)
                value = 7;
            // Face Planas são 1 a 6

            return "RP" + value.ToString();
        }

        /// <summary>
        /// Ajusto Display
        /// </summary>
        void AdapteDisplay(bool bAppLoad)
        {
            CommonSet.AdapteColumnWidth(this.K);
            CommonSet.AdapteColumnWidth(this.B);
            CommonSet.AdapteColumnWidth(this.M);
            CommonSet.AdapteColumnWidth(this.I);
            CommonSet.AdapteColumnWidth(this.Z);
            CommonSet.AdapteColumnWidth(this.F);

            // Columns are resized either way, but the refresh happens only when mEnSecGeo is set
            // and the call is not from app load.
            if (!CommonSet.mEnSecGeo) return;

            if (!bAppLoad)
                this.Refresh();
        }
    }
}
