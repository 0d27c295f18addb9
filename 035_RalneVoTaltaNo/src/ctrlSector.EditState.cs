/*
 * Exposes three designer-hidden properties of the sector control. The first commits any pending
 * edit on the selected tab before it reports the modified flag. The second reads a piece attribute
 * named by the current section. The third stores a row name and clears the saved double-click
 * position.
 */
using RalneVo.CadPiece.v2;
using System.ComponentModel;
using System.Windows.Forms;

using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlSector : UserControl
    {
        [Browsable(false)]
        internal bool IsChanged
        {
            get
            {
                if (mEnableEdit)
                {
                    // Tab index 9 holds the table grid. Any other index n uses the property list
                    // "pg"+(n+1) inside tab item "tbi"+(n+1), so index 2 gives tbi3 and pg3.
                    switch (tabControl1.SelectedTabIndex)
                    {
                        case 9:
                            if (this.cstTable.EditingControl != null) cstTable.EndEdit();
                            break;

                        default:
                            ((CadPropertyList)((DevComponents.DotNetBar.TabItem)components.Components["tbi" + (tabControl1.SelectedTabIndex + 1).ToString()]).AttachedControl.Controls["pg" + (tabControl1.SelectedTabIndex + 1).ToString()]).EndEdit();
                            break;
                    }
                }
                // The flag is read after the commit above, so an uncommitted cell edit is counted.
                return mEditModify;
            }
        }

        [Browsable(false)]
        internal bool ReadHooked
        {
            get
            {
                if (CommonSet.mCadPiece == null || this.locSection == CAD_PIECESECT.NOTDEF || nIdSection < 0) return false;
                // The attribute is not read when attribute editing is off or the password level
                // reaches the macro minimum.
                if (CommonSet.mEnEditAttribute == 0 || CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro) return false;
                return CommonSet.mCadPiece.GetPieceAttribute(CommonSet.mSectionCst[nIdSection].mNameHook);
            }
        }

        [Browsable(false)]
        internal string RowClick
        {
            set
            {
                nRowDoubleClick = value;
                // Page, property, row and column are reset to -1 or null.
                pageDoubleClick = -1;
                propDoubleClick = null;
                rowDoubleClick = -1;
                colDoubleClick = -1;
            }
        }
    }
}
