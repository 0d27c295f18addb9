/*
 * Drives the context menu shown over CadEditBox editors on the form: the opening handler decides
 * which items are visible or cancels the menu, and the click handler applies the chosen clipboard
 * action to the active box. Both read the form's ActiveControl, and the opening handler also needs
 * the form flag isLoad to be set.
 */
using System.ComponentModel;
using System.Windows.Forms; 

using DevComponents.DotNetBar;
using RalneVo.CadLibrary;
using RalneVo.CadLabel;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmToolText : Form
    {
       /// <summary>
       /// при открытии контекст. меню редактора проверяем пункты меню
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void locMenuHelp_Opening(object sender, CancelEventArgs e)
       {
          // The menu opens only after loading and only over a CadEditBox.
          if (!isLoad || this.ActiveControl == null || !(this.ActiveControl is CadEditBox))
          {
             e.Cancel = true;
             return;
          }

          try
          {
             CadEditBox cb = this.ActiveControl as CadEditBox;
             if (cb != null)
             {
                // Selection-dependent items appear only when at least one character is selected.
                bool isSel = (cb.SelectionLength == 0 ?  false : true);

                locMenuHelp.Items["UWt_ved_tConst"].Visible = isSel;
                locMenuHelp.Items["UWt_cutt_tConst"].Visible = isSel;
                // Paste is offered only if CommonSet.IsClipValid accepts the clipboard for this
                // box's mask and length; with no selection and no valid clipboard nothing would be
                // left to show, so the menu is cancelled.
                if (CommonSet.IsClipValid(cb.Mask, cb.MaxLenght))
                    locMenuHelp.Items["UWt_paste_tConst"].Visible = true;
                else
                    if (!isSel)
                        e.Cancel = true;
                    else
                        locMenuHelp.Items["UWt_paste_tConst"].Visible = false;
            }
            else
            {
                e.Cancel = true;
            }
          }
          catch
          {
             // Any error while preparing the items suppresses the menu.
             e.Cancel = true;
          }
       }


       /// <summary>
       /// выбор пункта контекстного меню редактора
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void locMenuHelp_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
       {
          CadEditBox cb = null;
          try
          {
             cb = this.ActiveControl as CadEditBox;
          }
          catch
          {
             return;
          }

          // Clicks are ignored unless a CadEditBox is active.
          if (cb == null)
             return;

          // The action is chosen by item name: "UWt_ved_tConst" calls Cut and "UWt_cutt_tConst"
          // calls Copy; other names do nothing.
          switch (e.ClickedItem.Name)
          {
             case "UWt_ved_tConst":
                cb.Cut();
                break;
             case "UWt_cutt_tConst":
                cb.Copy();
                break;
             case "UWt_paste_tConst":
                cb.Paste();
                break;
          }
       }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
