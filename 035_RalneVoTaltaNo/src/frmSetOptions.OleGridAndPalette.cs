/*
 * Backs two parts of the options form: the OLE settings grid (tabOle) and the button palette
 * editor (lstPalette, propPalette). The tabOle handlers open file pickers, import/preview
 * configuration dialogs or the label editor, check and normalise what the user enters, write
 * results back through the event argument, swap each category's on/off icon and set isOleChanged.
 * Picking a palette button copies its record from locPaletteDB into propPalette and the preview
 * picture. Every handler returns at once unless isLoad is true, and clears isLoad while it writes
 * to the controls, so the events those writes raise are ignored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmSetOptions : Form
    {
        /// <summary>
        /// nRow is the selected button's index in lstPalette and also in locPaletteDB, so both must
        /// list buttons in the same order; nBtnPalette is compared with 30 to decide whether
        /// non-system buttons can be edited.
        /// </summary>
        private int nRow, nBtnPalette;
        /// <summary>
        /// isLoad gates every event handler here; isOleChanged is set by any accepted OLE edit;
        /// bCanWrite is passed to the label editor and decides whether its OK counts as a change.
        /// </summary>
        private bool isLoad, bCanWrite, isOleChanged;
        /// <summary>
        /// Palette button records, read by the row index taken from lstPalette.
        /// </summary>
        private CommonSet.SETBUTTON_SET[] locPaletteDB;
        /// <summary>
        /// Name of the palette button most recently shown in propPalette.
        /// </summary>
        private string itemBtnName;

        /// <summary>
        /// OLE settings grid; its Properties and Categories are indexed by the same numbers the
        /// handlers test as property Ids (for example 10 for a file, 12 for its enable flag,
        /// category 1 for that group).
        /// </summary>
        private CadPropertyList tabOle;
        private Button btnDown;
        private Button btnUp;
        private CadPropertyList propPalette;
        private PictureBox picPalette;
        /// <summary>
        /// Holds the "Sector16" and "Sector16Off" images used as on/off icons for the tabOle
        /// categories.
        /// </summary>
        private ImageList imgSector;
        private ItemPanel lstPalette;

        /// <summary>
        /// Runs when a tabOle property's browse button is pressed: the Id picks an .xls picker, an
        /// import or preview setup, a label template picker or the label editor, and any accepted
        /// value goes back through e.FillWidth.
        /// </summary>
        private void TabOle_Browse(object sender, BrowserEventArg e)
        {
            // Skips events raised while the form is filling or updating its own controls.
            if (!isLoad)
                return;
            Property prp = (Property)sender;
            if (prp == null)
                return;
            string stValue = CadType.CastStFromObj(prp.Value);
            e.FillWidth = stValue;
            // Cleared so that grid changes made below do not re-enter TabOle_Changed; restored at
            // the end of the method.
            isLoad = false;
            int nIdMess = 0;
            // Ids 10, 20, 30, 40 and 45 are the five Excel file properties; each gets its own
            // dialog title message, and any other Id leaves nIdMess at 0 and goes to the branches
            // below.
            if (prp.Id == 10)
                nIdMess = 1613;
            else if (prp.Id == 20)
                nIdMess = 1428;
            else if (prp.Id == 30)
                nIdMess = 1614;
            else if (prp.Id == 40)
                nIdMess = 1615;
            else if (prp.Id == 45)
                nIdMess = 961;
            string stDir = "";
            string stTemp = "";
            OpenFileDialog odlgExcel = null;
            if (nIdMess > 0)
            {
                odlgExcel = new OpenFileDialog();
                odlgExcel.Reset();
                odlgExcel.Title = CommonSet.LeggiMessaggio(nIdMess, false);
                odlgExcel.ShowHelp = false;
                odlgExcel.ShowReadOnly = false;
                odlgExcel.Multiselect = false;
                odlgExcel.CheckFileExists = true;
                odlgExcel.CheckPathExists = true;
                odlgExcel.Filter = CommonSet.LeggiMessaggio(1628, false) + "(*.xls)|*.xls";
                // An existing value is split into folder and name so the dialog opens on the
                // current file; an empty value gives an empty directory and name.
                odlgExcel.InitialDirectory = !string.IsNullOrEmpty(stValue) ? Path.GetDirectoryName(stValue) : string.Empty;
                odlgExcel.FileName = !string.IsNullOrEmpty(stValue) ? Path.GetFileName(stValue) : string.Empty;

                // Cancel leaves the property and the change flag as they were.
                if (odlgExcel.ShowDialog(this) == DialogResult.OK)
                {
                    e.FillWidth = odlgExcel.FileName;
                    prp.Description = CommonSet.LeggiMessaggio(1759, false);
                    prp.InError = false;
                    tabOle.BegingRefresh();
                    // Choosing a file also enables its group: file Id 10 maps to flag 12, 20 to
                    // 22, 30 to 332, 40 to 43 and 45 to 48.
                    if (prp.Id == 10)
                        nIdMess = 12;
                    else if (prp.Id == 20)
                        nIdMess = 22;
                    else if (prp.Id == 30)
                        nIdMess = 332;
                    else if (prp.Id == 40)
                        nIdMess = 43;
                    else if (prp.Id == 45)
                        nIdMess = 48;
                    tabOle.Properties[nIdMess].Value = true;
                    // Category numbers 1 to 5 follow the same order as the file Ids, so the group
                    // icon switched on matches the flag just set.
                    if (prp.Id == 10)
                        nIdMess = 1;
                    else if (prp.Id == 20)
                        nIdMess = 2;
                    else if (prp.Id == 30)
                        nIdMess = 3;
                    else if (prp.Id == 40)
                        nIdMess = 4;
                    else if (prp.Id == 45)
                        nIdMess = 5;
                    tabOle.Categories[nIdMess].NodeImage = new Bitmap(imgSector.Images["Sector16"]);
                    tabOle.EndRefresh();
                    isOleChanged = true;
                }
                odlgExcel.Dispose();
                odlgExcel = null;
            }
            else if (prp.Id == 41 || prp.Id == 46 || prp.Id == 42 || prp.Id == 47)
            {
                // Ids 41 and 42 use the command, args and enable values at 40, 41 and 43; Ids 46
                // and 47 use those at 45, 46 and 48.
                CommonSet.SET_IMPORT stImport = new CommonSet.SET_IMPORT();
                stDir = CommonSet.mCadSystem.GetDirCadCstConfig();

                if (prp.Id == 41 || prp.Id == 42)
                {
                    stImport.stCommand = CadType.CastStFromObj(tabOle.Properties[40].Value);
                    stImport.stArgs = CadType.CastStFromObj(tabOle.Properties[41].Value);
                    stImport.bEnable = CadType.CastToBool(tabOle.Properties[43].Value, false);
                    if (prp.Id == 41)
                    {
                        // For 41 the setup dialog returns new arguments through stValue, which are
                        // then normalised; on failure stValue is emptied so the warning below is
                        // shown.
                        if (CommonSet.OptimizeSettings(stImport, true, ref stValue))
                        {
                            if (!string.IsNullOrEmpty(stValue))
                                stValue = CommonSet.TestStringArgs(stValue);
                        }
                        else
                            stValue = string.Empty;
                    }
                    else if (!CommonSet.OptimizeSettings(stDir, stImport, true, string.Empty))
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111, false), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
                else
                {
                    stImport.stCommand = CadType.CastStFromObj(tabOle.Properties[45].Value);
                    stImport.stArgs = CadType.CastStFromObj(tabOle.Properties[46].Value);
                    stImport.bEnable = CadType.CastToBool(tabOle.Properties[48].Value, false);
                    if (prp.Id == 46)
                    {
                        if (CommonSet.PreviewSettings(stImport, true, ref stValue))
                        {
                            if (!string.IsNullOrEmpty(stValue))
                                stValue = CommonSet.TestStringArgs(stValue);
                        }
                        else
                            stValue = string.Empty;
                    }
                    else if (!CommonSet.PreviewSettings(stDir, stImport, true, string.Empty))
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(111, false), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
                // Only the argument properties (41 and 46) take a returned value; 42 and 47 just
                // run the configuration and warn with message 111 if it fails.
                if (prp.Id == 41 || prp.Id == 46)
                {
                    if (!string.IsNullOrEmpty(stValue))
                    {
                        e.FillWidth = stValue;
                        isOleChanged = true;
                    }
                    else
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1241, false), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                }
            }
            else if (prp.Id == 64 || prp.Id == 63)
            {
                // Template values are stored relative to Label/. The full path is rebuilt
                // here so the dialog opens where the file is; with none it opens in Label/Modelli/.
                stDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "Label/Modelli/";
                // If the stored relative path cannot be parsed, the dialog falls back to Label/
                // with no file name.
                if (!string.IsNullOrEmpty(stValue))
                {
                    stTemp = CommonSet.mCadSystem.GetDirCadCstConfig() + "Label/" + stValue;
                    try
                    {
                        stDir = Path.GetDirectoryName(stTemp);
                        stValue = Path.GetFileName(stTemp);
                    }
                    catch
                    {
                        stDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "Label/";
                        stValue = string.Empty;
                    }
                }

                odlgExcel = new OpenFileDialog();
                odlgExcel.Reset();
                odlgExcel.ShowHelp = false;
                odlgExcel.ShowReadOnly = false;
                odlgExcel.Multiselect = false;
                odlgExcel.CheckPathExists = true;
                // Id 63 is the XML label template and may name a file that does not exist yet; Id
                // 64 is a DXF image that must exist.
                if (prp.Id == 63)
                {
                    odlgExcel.CheckFileExists = false;
                    odlgExcel.Filter = "File etichetta (*.xml)|*.xml";
                }
                else
                {
                    odlgExcel.CheckFileExists = true;
                    odlgExcel.Filter = CommonSet.LeggiMessaggio(1629, false) + "(*.dxf)|*.dxf";
                }
                odlgExcel.InitialDirectory = stDir;
                odlgExcel.FileName = stValue;
                // isOk works in reverse here: true means nothing is written back, false means the
                // value in stTemp is applied.
                bool isOk = true;
                if (odlgExcel.ShowDialog(this) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(odlgExcel.FileName))
                    {
                        stDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "Label/";
                        // Both the Label/ prefix and the chosen path pass through ExamePathSimb so
                        // the prefix test compares them in the same form.
                        stTemp = CommonSet.ExamePathSimb(stDir, true, true);
                        stDir = CommonSet.ExamePathSimb(odlgExcel.FileName, true, false);
                        // Files outside Label/ are refused with message 110, because the property
                        // stores a path relative to that folder.
                        if (!stDir.StartsWith(stTemp, StringComparison.OrdinalIgnoreCase))
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                        else
                        {
                            // Keeps the part after the prefix without leading backslashes; if the
                            // prefix came out as C:\Cfg\Label\ and the choice as
                            // C:\Cfg\Label\Modelli\a.xml, stTemp becomes Modelli\a.xml.
                            stTemp = stDir.Substring(stTemp.Length);
                            if (!string.IsNullOrEmpty(stTemp))
                                stTemp = stTemp.TrimStart(new char[] { '\\' });
                            try
                            {
                                stValue = Path.GetFileName(odlgExcel.FileName);
                                // Only reached when the file name can be read, so a path that
                                // throws leaves isOk true and nothing is stored.
                                isOk = false;
                            }
                            catch
                            {
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false), "CAD", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                            }
                        }
                    }
                    else
                    {
                        stDir = string.Empty;
                        stValue = string.Empty;
                        stTemp = string.Empty;
                        isOk = false;
                    }

                    if (!isOk)
                    {
                        // An empty result would clear the template, so the user must confirm;
                        // answering No keeps the old value.
                        if (string.IsNullOrEmpty(stValue))
                        {
                            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1499, false) + "\n" + CommonSet.LeggiMessaggio(169, false), "CAD", MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
                                isOk = true;
                        }
                        else
                            stDir = odlgExcel.FileName;

                        if (!isOk)
                        {
                            // stTemp holds the relative path, or empty when a confirmed clear was
                            // chosen.
                            e.FillWidth = stTemp;
                            isOleChanged = true;
                        }
                    }
                }
                odlgExcel.Dispose();
                odlgExcel = null;
            }
            else if (prp.Id == 65)
            {
                // Id 65 opens the label editor on the template from property 63, and does nothing
                // when no template is set.
                stDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "Label/";
                stValue = CadType.CastStFromObj(tabOle.Properties[63].Value);
                if (!string.IsNullOrEmpty(stValue))
                {
                    stTemp = stDir + stValue;
                    string stImage = string.Empty;
                    stValue = CadType.CastStFromObj(tabOle.Properties[64].Value);
                    if (!string.IsNullOrEmpty(stValue))
                    {
                        stImage = stDir + stValue;
                        // The image from property 64 is passed only if the file exists, otherwise
                        // the editor gets an empty string.
                        if (!File.Exists(stImage))
                            stImage = string.Empty;
                    }
                    frmSetLabel frmTemp = new frmSetLabel();
                    frmTemp.CanWrite = bCanWrite;
                    frmTemp.TypeLabel = 1;
                    frmTemp.FontSizeToFit = CadType.CastToBool(tabOle.Properties[61].Value, false);
                    frmTemp.Initialize(stTemp, stImage);
                    // OK marks a change only when the form may write; a read-only session leaves
                    // the flag unchanged.
                    if (frmTemp.ShowDialog(this) == DialogResult.OK)
                        if (bCanWrite)
                            isOleChanged = true;
                    try
                    {
                        frmTemp.Dispose();
                        frmTemp = null;
                    }
                    catch
                    {
                    }
                }
            }
            else
                isOleChanged = true;
            // Any Id outside the branches above, and every branch that finishes, ends here with
            // the handlers enabled again.
            isLoad = true;
        }
        /// <summary>
        /// Checks and normalises a value typed into tabOle before the grid stores it, and marks the
        /// OLE settings changed even when the new value is empty.
        /// </summary>
        private void TabOle_Changed(object sender, ValueEventArgs e)
        {
            if (!isLoad)
                return;
            Property prp = (Property)sender;
            if (prp == null)
                return;
            // Editing one of the five file paths resets its description and error mark, as a
            // successful browse does.
            if (prp.Id == 10 || prp.Id == 20 || prp.Id == 30 || prp.Id == 40 || prp.Id == 45)
            {
                prp.Description = CommonSet.LeggiMessaggio(1759, false);
                prp.InError = false;
            }
            string stValue = CadType.CastStFromObj(e.NewValue), stTemp;
            int nIdMess = 0;
            if (!string.IsNullOrEmpty(stValue))
            {
                // Enable flags 12, 22, 332, 43, 48 and 55 map to categories 1 to 6; a value that
                // does not convert to a bool counts as enabled.
                if (prp.Id == 12 || prp.Id == 22 || prp.Id == 332 || prp.Id == 43 || prp.Id == 48 || prp.Id == 55)
                {
                    bool bValue = CadType.CastToBool(e.NewValue, true);
                    if (prp.Id == 12)
                        nIdMess = 1;
                    else if (prp.Id == 22)
                        nIdMess = 2;
                    else if (prp.Id == 332)
                        nIdMess = 3;
                    else if (prp.Id == 43)
                        nIdMess = 4;
                    else if (prp.Id == 48)
                        nIdMess = 5;
                    else if (prp.Id == 55)
                        nIdMess = 6;
                    tabOle.BegingRefresh();
                    tabOle.Categories[nIdMess].NodeImage = new Bitmap(imgSector.Images[bValue ? "Sector16" : "Sector16Off"]);
                    tabOle.EndRefresh();
                }
                else if (prp.Id == 41 || prp.Id == 11 || prp.Id == 21 || prp.Id == 31 || prp.Id == 46)
                    e.NewValue = CommonSet.TestStringArgs(stValue);
                else if (prp.Id == 17)
                {
                    // Id 17 holds a semicolon list of entries "N" or "N-M": N must be 1 to 10000
                    // and M 1 to 100, otherwise M is dropped; for example "5-3;-2;20000;7-200;8-"
                    // becomes "5-3;7;8;".
                    string[] stEle = stValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    stValue = string.Empty;
                    foreach (string stElem in stEle)
                    {
                        nIdMess = 0;
                        // Entries that start with '-' have no number before the dash and are
                        // dropped.
                        if (stElem.IndexOf('-') != 0)
                        {
                            if (stElem.IndexOf('-') < 0)
                                nIdMess = CadType.CastToInt(stElem, -1);
                            else
                                nIdMess = CadType.CastToInt(stElem.Substring(0, stElem.IndexOf('-')), -1);
                            if (nIdMess > 0 && nIdMess <= 10000)
                            {
                                stValue += nIdMess.ToString();
                                // A dash at the end of the entry leaves nothing after it, so -1 is
                                // used and no suffix is added.
                                nIdMess = stElem.IndexOf('-') > 0 && stElem.IndexOf('-') < stElem.Length - 1 ? CadType.CastToInt(stElem.Substring(stElem.IndexOf('-') + 1), -1) : -1;
                                if (nIdMess > 0 && nIdMess <= 100)
                                    stValue = stValue + "-" + nIdMess.ToString();
                                stValue += ";";
                            }
                        }
                    }
                    e.NewValue = stValue;
                }
            }
            isOleChanged = true;
        }
        /// <summary>
        /// Asks before clearing a non-empty tabOle value; answering No sets e.Cancel so the value
        /// stays.
        /// </summary>
        private void TabOle_ButtonClearClick(object sender, CancelEventArgs e)
        {
            if (!isLoad)
                return;
            Property prp = (Property)sender;
            if (prp == null)
                return;
            if (string.IsNullOrEmpty(CadType.CastStFromObj(prp.Value)))
                return;
            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(169, false), prp.Label, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            isOleChanged = true;
            // For the five file properties, clearing also resets the error mark and shows the
            // group's off icon; the enable flag itself is not changed here.
            if (prp.Id == 10 || prp.Id == 20 || prp.Id == 30 || prp.Id == 40 || prp.Id == 45)
            {
                prp.Description = CommonSet.LeggiMessaggio(1759, false);
                prp.InError = false;
                int nIdMess = 0;
                if (prp.Id == 10)
                    nIdMess = 1;
                else if (prp.Id == 20)
                    nIdMess = 2;
                else if (prp.Id == 30)
                    nIdMess = 3;
                else if (prp.Id == 40)
                    nIdMess = 4;
                else if (prp.Id == 45)
                    nIdMess = 5;
                tabOle.BegingRefresh();
                tabOle.Categories[nIdMess].NodeImage = new Bitmap(imgSector.Images["Sector16Off"]);
                tabOle.EndRefresh();
            }
        }

        /// <summary>
        /// Shows the clicked palette button's settings, but only once the form is loaded and the
        /// list is enabled.
        /// </summary>
        private void LstPalette_ItemClick(object sender, EventArgs e)
        {
            if (!isLoad || !lstPalette.Enabled)
                return;
            // The panel can raise clicks from other item types; only ButtonItem senders carry a
            // palette record.
            if (sender.GetType().Name != "ButtonItem")
                return;
            ButtonItem btnItem = (ButtonItem)sender;
            UpdateButtonClick(btnItem);
        }
        /// <summary>
        /// Fills propPalette, the preview picture and the up/down buttons from the record at the
        /// button's position; the button's Tag must be text of at least two characters.
        /// </summary>
        private void UpdateButtonClick(ButtonItem buttonItem)
        {
            // The previous isLoad is kept so the property writes below do not fire the grid
            // handlers, and it is put back afterwards.
            bool bFill = isLoad;
            isLoad = false;
            nRow = lstPalette.Items.IndexOf(buttonItem);
            itemBtnName = buttonItem.Name;
            string stTag = buttonItem.Tag.ToString();
            char chrFlag = stTag[0];
            // A '!' as the second Tag character marks a system button.
            bool isSystem = stTag[1] == '!';
            // System buttons can always be edited; other buttons only while nBtnPalette is under
            // 30.
            bool isEditing = !isSystem ? nBtnPalette < 30 : true;
            propPalette.BegingRefresh();
            propPalette.Properties[1].Value = isSystem;
            propPalette.Properties[1].Enabled = isEditing;
            propPalette.Properties[2].Value = locPaletteDB[nRow].bMode;
            propPalette.Properties[3].Value = locPaletteDB[nRow].bList;
            // With no tooltip id the label falls back to a one-based name, so row 0 shows
            // "Pulsante 1".
            propPalette.Properties[4].Value = locPaletteDB[nRow].nIdToolTip > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, locPaletteDB[nRow].nIdToolTip, "Pulsante " + (nRow + 1).ToString(), false) : "Pulsante " + (nRow + 1).ToString();
            propPalette.Properties[5].InError = false;
            string stDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "Cad/Images/Buttons/Button24/";
            stTag = string.Empty;
            if (!string.IsNullOrEmpty(locPaletteDB[nRow].stFileImage))
            {
                // Looks for the image file in the Button24 folder first, then for any image with
                // the same base name found by FindImageFile.
                stTag = stDir + @"\" + locPaletteDB[nRow].stFileImage;
                if (!File.Exists(stTag))
                    stTag = CadUtily.FindImageFile(stDir, Path.GetFileNameWithoutExtension(locPaletteDB[nRow].stFileImage));
                if (File.Exists(stTag))
                {
                    picPalette.Image = CadUtily.ImageFromFile(stTag, false);
                    picPalette.Visible = true;
                    stTag = Path.GetFileName(stTag);
                }
                else
                {
                    stTag = locPaletteDB[nRow].stFileImage;
                    picPalette.Visible = false;
                    // A missing image is marked as an error only for system buttons; the stored
                    // name is still shown so it can be corrected.
                    propPalette.Properties[5].InError = isSystem;
                }
            }
            else
            {
                picPalette.Visible = false;
                propPalette.Properties[5].InError = isSystem;
            }
            propPalette.Properties[5].Value = stTag;
            // Property 6 shows a fixed text when the record has a stAsciiOff value and stays empty
            // otherwise; the stored value itself is not shown.
            propPalette.Properties[6].Value = string.IsNullOrEmpty(locPaletteDB[nRow].stAsciiOff) ? string.Empty : "ASCII 109, 112, 122, 116, 124, 89, 67, 64";
            propPalette.Properties[4].Enabled = isEditing;
            propPalette.Properties[5].Enabled = isEditing;
            propPalette.Properties[6].Enabled = isEditing;
            // Up is disabled on the first row and Down on the last, so moving never goes past
            // either end.
            btnUp.Enabled = nRow == 0 ? false : true;
            btnDown.Enabled = nRow == lstPalette.Items.Count - 1 ? false : true;
            propPalette.EndRefresh();
            isLoad = bFill;
        }
    }
}
