/*
 * Keeps the drawing panel's work selection in step with a selection given as a string or as a
 * numeric key, and switches the panel into and out of XY point capture. Both selection methods do
 * nothing unless the view is VIEW_PROG and a piece is loaded. When CommonSet.IsFaceSIDE0 is set,
 * they address face 1000 instead of the actual face.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo
{
  public partial class ctrlDraw : System.Windows.Forms.UserControl
  {

		/// <summary>
		/// An empty string clears the face's selection, and a string equal to lin.id_elencopanx()
		/// selects every work on it. One starting with lin.id_contcodice() redraws the side, and
		/// any other string selects that work list.
		/// </summary>
		internal void DrawUpdateSelect(string stSelect)
    {
      if (AttivaVista != MODE_DRAW.VIEW_PROG || !myPiece.IsPiece)
        return;

      short mFaceSel = 0;


      if (CommonSet.IsFaceSIDE0)
        mFaceSel = 1000;
      else
        mFaceSel = CommonSet.mActualFace;

      if (String.IsNullOrEmpty(stSelect))
      {
        locPanel.DeselectWorkByFace(mFaceSel);
      }
      else if (String.Compare(stSelect, lin.id_elencopanx()) == 0)
      {
        locPanel.SelectWorkByFace(mFaceSel);
      }
      else if (stSelect.StartsWith(lin.id_contcodice()))
      {
	locPanel.BeginUpdate();
	// The marker is removed before the side is redrawn and drawn again afterwards, all inside
	// BeginUpdate/EndUpdate.
	bool bisMarked = bViewMarker;
	if (bisMarked) DrawMarker(false, false);

	  DrawSide(CommonSet.mActualFace, true);

	if (bisMarked) DrawMarker(true, bSlaveMarker);
	  locPanel.EndUpdate();
      }
      else
	locPanel.SelectWorkList(mFaceSel, stSelect, false);
    }

    /// <summary>
    /// A key of zero or less clears the whole face; otherwise bState selects or deselects that
    /// single key.
    /// </summary>
    internal void DrawUpdateSelect(int numKey, bool bState)
    {
      if (AttivaVista != MODE_DRAW.VIEW_PROG || !myPiece.IsPiece)
        return;

      short mFaceSel = 0;


      if (CommonSet.IsFaceSIDE0)
        mFaceSel = 1000;
      else
        mFaceSel = CommonSet.mActualFace;

      if (numKey <= 0)
      {
        locPanel.DeselectWorkByFace(mFaceSel);
      }
      else
      {
        if (bState)
          locPanel.SelectWork1Key(mFaceSel, numKey);
        else
          locPanel.DeselectWork1Key(mFaceSel, numKey);
      }
    }

    /// <summary>
    /// Returns unless CommonSet.mbApprendiQuotaXY is set; otherwise the draw menu becomes the
    /// context menu and the panel takes focus and mouse capture.
    /// </summary>
    internal void OpenPanelXY()
    {
      if (CommonSet.mbApprendiQuotaXY == false)
        return;

      mKeyDrawClose = false;

      this.ContextMenuStrip = locMenuDraw;
      locMenuDraw.Enabled = true;
      LocMenuDraw_Opening(null, null);

      this.ActiveControl = locPanel;
      locPanel.Select();
      locPanel.Capture = true;
      locPanel.Focus();
      locPanel.CustomCursor = CommonSet.mApprendiCursor;
      bPntMove = false;

    }

    internal void ClosePanelXY()
    {
      mKeyDrawClose = false;

      locPanel.Capture = false;
      locPanel.CustomCursor = enCursors.NonCursore;

      // evento di chiusura ambiente di lavoro
      this.ContextMenuStrip = locMenu;
      LocMenu_Opening(null, null);
      LocMenuZoom_Opening(null, null);
      LocMenuEdit_Opening(null, null);
      locMenuDraw.Enabled = false;
      locMenuSnap.Enabled = false;
      short mFaceSel = 0;

      // Unlike the selection methods, the side-0 face code here is 1000 plus
      // CommonSet.mFaceF0_View.
      if (CommonSet.IsFaceSIDE0)
        mFaceSel = (short) (CommonSet.mFaceF0_View + 1000);
      else
        mFaceSel = CommonSet.mActualFace;

      // aggiorna l'array del 2° punto e del supporto
      locPanel.RemoveWork2Key(mFaceSel, 1);
      locPanel.RemoveWorkListAux(mFaceSel); 

      bPntMove = false;
    }
  }
}
