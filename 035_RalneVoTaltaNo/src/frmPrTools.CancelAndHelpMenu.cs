/*
 * Drives the Cancel button and a context menu for whichever CadEditBox has focus. When the menu
 * opens, its items are shown or hidden based on the box's mask, its text, its selection and
 * whether the clipboard content fits the box; if nothing applies, the menu does not open. A click
 * either runs a CommonSet helper that may rewrite the text and push it back through
 * OnValueChanged, shows a help tooltip, or does cut, copy or paste. StrToolTip is shared with
 * BeforeTooltipDisplay, which blocks any tooltip whose text is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadEditControl.v2;
using DevComponents.DotNetBar;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
  public partial class frmPrTools : Form
  {

    #region Private Metodi

    private void cmdCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    #endregion

    #region Menu help context

    #region Menu Generale

    private void locMenuHelp_Opening(object sender, CancelEventArgs e)
    {
      // The menu opens only after the form has loaded and while a CadEditBox has focus.
      if (!isLoad || ActiveControl == null || !(ActiveControl is CadEditBox))
      {
        e.Cancel = true;
        return;
      }

      try
      {
        CadEditBox oEdit = ActiveControl as CadEditBox;
        if (oEdit != null)
        {
          bool bIsParam = oEdit.Mask == Mask.Formula;
          // True when the box already holds text; it is passed negated to CommonEnableWordParam.
          bool bIsF8 = !string.IsNullOrEmpty(CadType.CastStFromObj(oEdit.GetCurrText));

          //definisco le voci di menu
          CommonSet.CommonEnableWordParam(ref locMenuHelp, CAD_PIECEFUNZ.NULL,
            enEdiVariable.NULL, bIsParam, true, !bIsF8);

          //parametri parola
          locMenuHelp.Items[MnToolsParam].Visible = bIsParam;

          bool bIsSelect = oEdit.SelectionLength != 0;
          //Taglia
          locMenuHelp.Items[MnToolsCut].Visible = bIsSelect;
          //Copia
          locMenuHelp.Items[MnToolsCopy].Visible = bIsSelect;
          //Incolla
          if (CommonSet.IsClipValid(oEdit.Mask, oEdit.MaxLenght))
            locMenuHelp.Items[MnToolsPaste].Visible = true;
          else
          {
            // With nothing valid to paste, the parameter item is hidden unless text is selected.
            locMenuHelp.Items[MnToolsPaste].Visible = false;
            if (!bIsSelect)
              locMenuHelp.Items[MnToolsParam].Visible = false;
            // Example: no selection, a non-formula mask and an unusable clipboard leave nothing to
            // show, so the menu stays closed.
            if (!bIsSelect && !bIsParam)
              e.Cancel = true;
          }
        }
        else
          e.Cancel = true;
      }
      catch
      {
        // Any failure while setting up the items cancels the menu instead of showing a partial
        // one.
        e.Cancel = true;
      }
    }

    #endregion

    #region Selezione menu

    private void locMenuHelp_ItemClicked(object sender,
      ToolStripItemClickedEventArgs e)
    {
      CadEditBox oEdit = null;
      try
      {
        oEdit = ActiveControl as CadEditBox;
      }
      catch
      {
        return;
      }
      if (oEdit == null)
        return;

      // Clears the previous text so a tooltip left over from an earlier action is not shown again.
      StrToolTip = string.Empty;
      superTooltipEdit.HideTooltip();

      // Set before the items are handled and cleared after the switch.
      bIsEventMenu = true;

      CAD_PIECEFUNZ locParam = CAD_PIECEFUNZ.EDI_TOOLS;
      //identifico la finestra dove mettere la tooltip
      Point locPoint = new Point(locMenuHelp.Left, locMenuHelp.Top);
      string locStr = CadType.CastStFromObj(oEdit.GetCurrText);
      int locStart = oEdit.SelectionStart;
      int locLenght = oEdit.SelectionLength;

      switch (e.ClickedItem.Name)
      {
        #region Parametri

        case MnToolsParamParParam:
          // locStr is both the input and the ref output, so on success it already holds the
          // rewritten text passed to OnValueChanged.
          if (CommonSet.CommonParWord(this, locParam, locStr,
            locStart, locLenght, ref locStr, ref StrToolTip, locPoint, false))
          {
            oEdit.OnValueChanged(locStr);
            //set della tooltip
            if (!string.IsNullOrEmpty(StrToolTip))
            {
              info.BodyText = StrToolTip;
              superTooltipEdit.SetSuperTooltip(oEdit, info);
              superTooltipEdit.ShowTooltip(oEdit, locPoint);
            }
          }
          break;

        case MnToolsTecno:
          if (CommonSet.CommonParTecno(this, locStr, locStart,
            locLenght, ref locStr))
            oEdit.OnValueChanged(locStr);
          break;

        case MnToolsVariab:
          if (CommonSet.CommonParVars(this, locParam,
            enEdiVariable.NULL, locStr, locStart, locLenght,
            ref locStr, locPoint, false))
            oEdit.OnValueChanged(locStr);
          break;

        case MnToolsParGlob:
          if (CommonSet.CommonParGlobal(this, locStr, locStart,
            locLenght, ref locStr, locPoint, false))
            oEdit.OnValueChanged(locStr);
          break;

        case MnToolsParam:
          // No word can sit under the caret here; for example, text "ABC" with SelectionStart 3
          // exits without a tooltip.
          if (string.IsNullOrEmpty(locStr) || locStart >= locStr.Length)
            return;
          //imposto la tooltip per la function corrente
          CommonSet.CommonParWordParam(locParam, locStr, locStart, ref StrToolTip);

          //set della tooltip
          if (!string.IsNullOrEmpty(StrToolTip))
          {
            info.BodyText = StrToolTip;
            superTooltipEdit.SetSuperTooltip(oEdit, info);
            superTooltipEdit.ShowTooltip(oEdit, locPoint);
          }
          break;

        case MnToolsHelp:
          if (string.IsNullOrEmpty(locStr) || locStart >= locStr.Length)
            return;
          //visualizzo i parametri
          CommonSet.CommonParWordHelp(this, locParam, locStr, locStart);
          break;

        #endregion

        #region Edit

        //taglia
        case MnToolsCut:
          oEdit.Cut();
          break;
        //copia
        case MnToolsCopy:
          oEdit.Copy();
          break;
        //incolla
        case MnToolsPaste:
          oEdit.Paste();
          break;

        #endregion
      }
      bIsEventMenu = false;
    }

    private void superTooltipEdit_BeforeTooltipDisplay(object sender,
      SuperTooltipEventArgs e)
    {
      // A tooltip appears only when a handler has filled StrToolTip.
      if (string.IsNullOrEmpty(StrToolTip))
        e.Cancel = true;
    }

    #endregion

    #endregion
  }
}
