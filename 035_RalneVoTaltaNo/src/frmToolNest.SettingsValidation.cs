/*
 * Two methods that validate the nesting setup and show it in a grid. ValidateSetting normalizes
 * the shared CommonSet._tmpNest entries, groups pieces found inside other pieces when grouping is
 * on, and counts the master entries into numMaster. UpdateGridProfiles then sizes the dataRect
 * grid from numMaster and writes one row per master. ValidateSetting must therefore run first,
 * because the grid's row count relies on the count it leaves behind. The two methods share bValid,
 * bGroup, numMaster and isInEvent through the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadLabel;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmToolNest : Form
  {
    #region varie
    /// <summary>
    /// Returns true when at least one master entry is left. bDraw comes back true when grouping was
    /// rebuilt, and otherwise equals bFirstDraw.
    /// </summary>
    private bool ValidateSetting(bool bForce, ref bool bDraw)
    {
      // A result that is already valid is reused unless bForce asks for a full pass.
      if (bValid && (!bForce)) return true;
      int ind = 0;
      int indm = 0;
      bDraw = bFirstDraw;
      numMaster = 0;
      bRotate = Rotable;
      int newcountMax = 10;
      // An entry is enabled only when it has a file name. Its rotation is cleared unless it is
      // both enabled and rotable. Without true-shape support it loses its island flag. When not
      // loading, its count is reset to 10.
      for (ind = 0; ind < _nPrNest; ind++)
      {
        CommonSet._tmpNest[ind]._enable = (!string.IsNullOrEmpty(CommonSet._tmpNest[ind]._tmpfile));
        if (!(CommonSet._tmpNest[ind]._enable && CommonSet._tmpNest[ind]._rotable)) CommonSet._tmpNest[ind]._rotate = 0;
        if (!bCanTrueShape) CommonSet._tmpNest[ind]._isle = false;
        if (!isLoad) CommonSet._tmpNest[ind]._count = newcountMax;
      }
      bValid = true;
      bool bGrouping = Groupable;
      // Containment is rebuilt only when the grouping setting has changed. Otherwise the _tmpInner
      // links from the previous pass are kept.
      if (bGroup != bGrouping)
      {
        bGroup = bGrouping;
        for (ind = 0; ind < _nPrNest; ind++)
        {
          // Every link is cleared first, so turning grouping off leaves each entry as its own
          // master.
          CommonSet._tmpNest[ind]._tmpInner = string.Empty;
        }
        if (bGroup)
        {
          for (ind = 0; ind < _nPrNest; ind++)
          {
            if (CommonSet._tmpNest[ind]._enable)
            {
              for (indm = 0; indm < _nPrNest; indm++)
              {
                // A "*" prefix in _tmpInner marks an entry already absorbed by another, so it is
                // not tested again. Both the RectInRect test and the GeoInGeometries result must
                // pass for indm to count as inside ind.
                if ((indm != ind) && CommonSet._tmpNest[indm]._enable && (!CommonSet._tmpNest[indm]._tmpInner.StartsWith("*"))
                    // testo ausiliario per individuare i pezzi inglobati che non devono essere ispezionati
                    && CommonSet._tmpNest[indm]._rect.RectInRect(CommonSet._tmpNest[ind]._rect)
                    && (CadGeo.GeoInGeometries(CommonSet._tmpNest[indm]._tmpfile, CommonSet._tmpNest[ind]._tmpfile, CommonSet._tmpNest[indm]._lines, 5, CommonSet._tmpNest[ind]._lines, true, 0.001) == CAD_RESOLTYPE.RESOL_OUT))
                {
                  // The container takes the larger of the two diameters.
                  if (CommonSet._tmpNest[indm]._diameter > CommonSet._tmpNest[ind]._diameter) CommonSet._tmpNest[ind]._diameter = CommonSet._tmpNest[indm]._diameter;
                  if (string.IsNullOrEmpty(CommonSet._tmpNest[indm]._tmpInner))
                  {
                    // Links are encoded as text: the absorbed entry holds "*" plus its container's
                    // index, and the container collects "index;" items. For example, if entry 0
                    // absorbs entry 3, entry 3 holds "*0" and entry 0 holds "3;".
                    CommonSet._tmpNest[indm]._tmpInner = "*" + ind.ToString();
                    CommonSet._tmpNest[ind]._tmpInner += indm.ToString() + ";";
                  }
                  else
                  {
                    // info eventualmente trasferita
                    CommonSet._tmpNest[ind]._tmpInner += CommonSet._tmpNest[indm]._tmpInner + indm.ToString() + ";";
                    // Here indm was itself a container, so its list moves up to ind. For example,
                    // if entry 2 held "5;" and entry 0 absorbs 2, entry 0 gains "5;2;" and entry 2
                    // becomes "*0".
                    CommonSet._tmpNest[indm]._tmpInner = "*" + ind.ToString();
                    // Entries that pointed to indm, such as entry 5 holding "*2" above, are
                    // redirected to the new container.
                    for (int ind2 = 0; ind2 < _nPrNest; ind2++)
                    {
                      if ((ind2 != ind) && (ind2 != indm) && (string.Compare(CommonSet._tmpNest[ind2]._tmpInner, "*" + indm.ToString()) == 0)) CommonSet._tmpNest[ind2]._tmpInner = "*" + ind.ToString();
                    }
                  }
                  // A group with a non-rotable member cannot rotate, so its container's rotation
                  // is cleared.
                  if (!CommonSet._tmpNest[indm]._rotable) CommonSet._tmpNest[ind]._rotate = 0;
                }
              }
            }
          }
        }
        // A rebuilt grouping always asks for a redraw.
        bDraw = true;
      }
      //NESTCAD selectionMaster new
      bMasterClosed = MasterClosed;
      numMaster = 0;
      // Masters are enabled entries whose _tmpInner is empty or holds a list rather than a "*"
      // link. When MasterClosed is set, only closed masters are counted.
      for (ind = 0; ind < _nPrNest; ind++)
      {
        if (CommonSet._tmpNest[ind]._enable)
        {
          if (string.IsNullOrEmpty(CommonSet._tmpNest[ind]._tmpInner) || (!CommonSet._tmpNest[ind]._tmpInner.StartsWith("*")))
          {
            if (!bMasterClosed || CommonSet._tmpNest[ind]._closed)
              numMaster++;
            else
            {
              // An open master is dropped under MasterClosed, and so are the entries whose link
              // names it exactly.
              CommonSet._tmpNest[ind]._enable = false;
              if (!string.IsNullOrEmpty(CommonSet._tmpNest[ind]._tmpInner))
              {
                for (indm = 0; indm < _nPrNest; indm++)
                {
                  if ((indm != ind)
                      && !string.IsNullOrEmpty(CommonSet._tmpNest[indm]._tmpInner) && CommonSet._tmpNest[indm]._tmpInner.StartsWith("*") && (string.Compare(CommonSet._tmpNest[indm]._tmpInner, "*" + ind.ToString()) == 0))
                    CommonSet._tmpNest[indm]._enable = false;
                }
              }
            }
          }
        }
      }
      // With no master left the settings are invalid, and message 189 is shown.
      if (numMaster == 0)
      {
        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(189, false), "NESTCAD", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
        bValid = false;
      }
      // The grid is refreshed whether or not the check passed.
      UpdateGridProfiles();
      return bValid;
    }
    private void UpdateGridProfiles()
    {
      // The filter below must pick the same entries that ValidateSetting counted, since rows are
      // written by position up to numMaster.
      dataRect.RowCount = numMaster;
      dataRect.Columns["dataRectMaster"].Visible = (!MasterClosed);
      bool bWasInEvent = isInEvent;
      // isInEvent is held true while cells are written, and its previous value is restored at the
      // end rather than cleared.
      isInEvent = true;
      int ind = 0;
      int indrow = 0;
      int indm = 0;
      for (ind = 0; ind < _nPrNest; ind++)
      {
        if (CommonSet._tmpNest[ind]._enable)
        {
          if (string.IsNullOrEmpty(CommonSet._tmpNest[ind]._tmpInner) || (!CommonSet._tmpNest[ind]._tmpInner.StartsWith("*")))
          {
            dataRect.Rows[indrow].HeaderCell.Value = (indrow + 1).ToString();
            // The Tag keeps the entry's index as text. This lets later code map a row back to
            // CommonSet._tmpNest even though disabled and absorbed entries have no row.
            dataRect.Rows[indrow].Tag = ind.ToString();
            dataRect["dataRectenable", indrow].Value = CommonSet._tmpNest[ind]._enable;
            dataRect["dataRectSize", indrow].Value = CadType.FormattaQuota(CommonSet._tmpNest[ind]._rect.DIMX, 2, '.') + "x" + CadType.FormattaQuota(CommonSet._tmpNest[ind]._rect.DIMY, 2, '.');
            dataRect["dataRectMaster", indrow].Value = CommonSet._tmpNest[ind]._closed;
            dataRect["dataRectInner", indrow].Value = (!string.IsNullOrEmpty(CommonSet._tmpNest[ind]._tmpInner));
            dataRect["dataRectIdxMaster", indrow].Value = 0;
            if (!bCanTrueShape)
            {
              dataRect["dataRectRotationval", indrow].Value = CommonSet._tmpNest[ind]._rotate > 0;
              dataRect["dataRectRotationval", indrow].ReadOnly = (!CommonSet._tmpNest[ind]._rotable);
              dataRect["dataRectRotation", indrow].Value = ((DataGridViewComboBoxColumn)dataRect.Columns["dataRectRotation"]).Items[0];
              dataRect["dataRectIsle", indrow].Value = false;
              dataRect["dataRectFlip", indrow].Value = false;
              dataRect["dataRectGrid", indrow].Value = false;
            }
            else
            {
              dataRect["dataRectRotationval", indrow].Value = CommonSet._tmpNest[ind]._rotate > 0;
              // _rotate is used directly as an index into the rotation combo's items, so it must
              // stay within that list. For example, a value of 2 selects the third item.
              dataRect["dataRectRotation", indrow].Value = ((DataGridViewComboBoxColumn)dataRect.Columns["dataRectRotation"]).Items[CommonSet._tmpNest[ind]._rotate];
              dataRect["dataRectRotationval", indrow].ReadOnly = (!CommonSet._tmpNest[ind]._rotable);
              dataRect["dataRectRotation", indrow].ReadOnly = (!CommonSet._tmpNest[ind]._rotable);
              dataRect["dataRectIsle", indrow].Value = CommonSet._tmpNest[ind]._isle;
              dataRect["dataRectFlip", indrow].Value = CommonSet._tmpNest[ind]._pairs;
              dataRect["dataRectGrid", indrow].Value = CommonSet._tmpNest[ind]._grid;
            }
            dataRect["dataRectCount", indrow].Value = CommonSet._tmpNest[ind]._count;
            dataRect["dataRectCountMax", indrow].Value = CommonSet._tmpNest[ind]._countMax;
            dataRect["dataRectPriority", indrow].Value = CommonSet._tmpNest[ind]._order;
            indrow++;
          }
        }
      }
      //NESTCAD selectionMaster new
      indrow = 0;
      // _idxMaster is a 1-based entry index, with 0 or less meaning none. The cell shows the
      // 1-based row of the referenced master, but only when that master is enabled and not itself
      // linked to another. For example, if entry 4 has _idxMaster 3 (entry 2) and entry 2 sits in
      // row 0, the cell shows 1. Otherwise it keeps the 0 written above.
      for (indrow = 0; indrow < dataRect.RowCount; indrow++)
      {
        ind = CadType.CastToInt(dataRect.Rows[indrow].Tag, 0);
        if (CommonSet._tmpNest[ind]._enable && (CommonSet._tmpNest[ind]._idxMaster > 0))
        {
          indm = CommonSet._tmpNest[ind]._idxMaster - 1;
          if (CommonSet._tmpNest[indm]._enable && (CommonSet._tmpNest[indm]._idxMaster <= 0))
          {
            for (int ind2 = 0; ind2 < dataRect.RowCount; ind2++)
            {
              if ((ind2 != indrow) && (CadType.CastToInt(dataRect.Rows[ind2].Tag, 0) == indm))
                dataRect["dataRectIdxMaster", indrow].Value = ind2 + 1;
            }
          }
        }
      }
      isInEvent = bWasInEvent;
    }
    #endregion
  }
}
