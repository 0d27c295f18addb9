/*
 * Builds and maintains the machining palette of the main form from thirty fixed slots, barWork0 to
 * barWork29. Each slot is a drop-down button holding a gallery (sbiWorks) and a label (lblWorks).
 * ComponiTBLav resets every slot and binds each palette database entry whose node appears in
 * CommonSet.mDBnodes to the slot with the same index. It then fills the bound galleries with one
 * button per available work and writes that button's enabling rules into its Tag as pipe-separated
 * tokens. In unified menu mode (mEnMenuUnic > 0) the buttons are moved into the single idWlist
 * gallery instead of showing the slots. AbilitaTBLav later checks those tokens against the program
 * type, current face and level to enable and show each button, and UpdateTBExpand reapplies the
 * expand setting; both depend on the names and Tags that ComponiTBLav sets, so it must run first.
 */
namespace RalneVo.TaltaNo
    {
    using System;
    using System.IO;
    using System.Drawing;

    using DevComponents.DotNetBar;
    using System.Windows.Forms;

    using RalneVo.CadLibrary.v2;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadPiece.v2;
    using RalneVo.CadModel.v2;

    //===================================================================================================================
    //===================================================================================================================
    //===                                           FormMain                                                        ===
    //===================================================================================================================
    //===================================================================================================================
    /// <summary>
    /// Form principale
    /// </summary>
    //===================================================================================================================
    public partial class FormMain : Office2007RibbonForm
    //===============================================================================================================
        {
    //-------------------------------------------------------------------------------------------------------
    //---                                         ComponiTBLav                                            ---
    //-------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Compone la tollbar Palette delle lavorazioniLatCnc
    /// </summary>
    //-------------------------------------------------------------------------------------------------------
    private void ComponiTBLav()
        {
        int nn;

        // These Tags end up holding the number of filled slots; they are reset to 0 here so that
        // any early return leaves them at 0.
        cadWorks.Tag = 0;
        cadWorksO.Tag = 0;
        
        // Resets all thirty slots: hidden, empty Tags, no image, an empty gallery with the default
        // grid layout, and an empty label, so a repeated call starts from a clean palette.
        for (nn = 0; nn < 30; nn++)
            {
            barPalette.Items["barWork" + nn.ToString()].Visible = false;
            barPalette.Items["barWork" + nn.ToString()].Tag = ""; 
            ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).Image = null;
            barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()].Tag = ""; 
            barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()].SubItems.Clear();
            ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).DefaultSize = new Size(460, 240);
            ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).StretchGallery = true;
            ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).MultiLine = true;
            ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).LayoutOrientation = eOrientation.Horizontal;
            ((LabelItem)barPalette.Items["barWork" + nn.ToString()].SubItems["lblWorks" + nn.ToString()]).Text = "";
            ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).AutoExpandOnClick = true;
            ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).AutoCollapseOnClick = true;
            barPalette.Items["barWork" + nn.ToString()].AutoExpand = false;
            }

        // The unified-mode gallery is emptied too, because the last loop below refills it.
        idWlist.Tag = "";
        ((BaseItem)idWlist).SubItems.Clear();
        idWlist.StretchGallery = true;
        idWlist.MultiLine = true;
        idWlist.LayoutOrientation = eOrientation.Horizontal;

        // non ci sono lavorazioni compatibili
        short shCount = (short)CommonSet.mCadWorks.CountWorks;
        // Returning here also skips the visibility updates at the end, so cadWorks and cadWorksO
        // keep whatever visibility they had before.
        if (shCount == 0)
            return;

        string stNodes = CommonSet.mCadSystem.GetDirCadCstConfig() + "nodes\\";
        // Per-slot state: 0 means unbound, 1 means bound to a node found in mDBnodes, 2 means
        // bound and given at least one work button.
        int[] arrids = new int[30];
        int nc;
        nc = 0;
        for (nn = 0; nn < 30; nn++)
            {
            arrids[nn] = 0;
            // The scan stops at the first entry with no node, so later entries stay at 0 and are
            // never filled.
            if (string.IsNullOrEmpty(CommonSet.arrPaletteDB[nn].stNode))
                break;
            // mDBnodes is searched as a pipe-delimited list, and wrapping the node in "|" matches
            // whole names only, so node "AB" does not match "|ABC|".
            if (CommonSet.mDBnodes.IndexOf("|" + CommonSet.arrPaletteDB[nn].stNode + "|") >= 0)
                {
                arrids[nn] = 1;
                nc += 1;
                // The slot Tag holds the node name. AbilitaTBLav treats a non-empty node Tag
                // together with a non-empty gallery Tag as a reason to re-examine a hidden slot.
                barPalette.Items["barWork" + nn.ToString()].Tag = CommonSet.arrPaletteDB[nn].stNode;
                // "Mo" marks entries flagged bMode; AbilitaTBLav reads this gallery Tag through
                // CastToInt when deciding whether to hide the slot.
                barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()].Tag = CommonSet.arrPaletteDB[nn].bMode ? "Mo" : "";
                // List-style entries switch the gallery to a single vertical column of text
                // buttons instead of the horizontal icon grid.
                if (CommonSet.arrPaletteDB[nn].bList)
                    {
                    ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).LayoutOrientation = eOrientation.Vertical;
                    ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).DefaultSize = new Size(300, 250);
                    ((GalleryContainer)barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()]).MultiLine = false;
                    }
                // The help text is read only when a tooltip message id is set; otherwise it is
                // empty.
                string stHelp = CommonSet.arrPaletteDB[nn].nIdToolTip > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (int)CommonSet.arrPaletteDB[nn].nIdToolTip, "btnWorksList" + nn.ToString(), false) : "";
                string stImgFrom = string.Empty;
                // Slot icons are used only outside unified mode. The exact file under nodes\i32 is
                // tried first, then a search by the name without its extension.
                if (CommonSet.mEnMenuUnic == 0 && !string.IsNullOrEmpty(CommonSet.arrPaletteDB[nn].stFileImage))
                    {
                    stImgFrom = stNodes + @"i32\" + CommonSet.arrPaletteDB[nn].stFileImage;
                    if (!File.Exists(stImgFrom))
                        stImgFrom = CadUtily.FindImageFile(stNodes, Path.GetFileNameWithoutExtension(CommonSet.arrPaletteDB[nn].stFileImage));
                    // With an icon the slot shows the image and keeps the help as a tooltip;
                    // without one it shows the help as its caption.
                    if (File.Exists(stImgFrom))
                        {
                        ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).Image = CadUtily.ImageFromFile(stImgFrom, true);
                        barPalette.Items["barWork" + nn.ToString()].Tooltip = stHelp;
                        barPalette.Items["barWork" + nn.ToString()].Text = "";
                        }
                    else
                        {
                        ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).Image = null;
                        barPalette.Items["barWork" + nn.ToString()].Tooltip = "";
                        barPalette.Items["barWork" + nn.ToString()].Text = stHelp;
                        }
                    }
                else
                    barPalette.Items["barWork" + nn.ToString()].Text = stHelp;
                ((LabelItem)barPalette.Items["barWork" + nn.ToString()].SubItems["lblWorks" + nn.ToString()]).Text = stHelp;
                }
            }

        // If no entry matched a node, no work could land in a slot, so the work scan is skipped.
        if (nc == 0)
            return;

        // nc is reused here as a flag: it is set when the first pass meets a work with a negative
        // version.
        nc = 0;
        // Two passes. Pass 0 adds works whose ReadAuxNWork(1) is 0 or more, using their "SL"
        // field. Pass 1 adds works with a negative value, using their "LK" field, so those buttons
        // come after all pass-0 buttons in each gallery.
        for (short i_tool = 0; i_tool < 2; i_tool++)
            {
            for (short shIdx = 1; shIdx <= shCount; shIdx++)
                {
                CommonSet.mCadWork = CommonSet.mCadWorks.GetWork(shIdx);
                if (CommonSet.mCadWork != null)
                    {
                    // A value of -1 excludes the work from both passes.
                    long lVer = CommonSet.mCadWork.ReadAuxNWork(1);
                    if (lVer != -1)
                        {
                        if (lVer >= 0 && i_tool > 0)
                            continue;
                        // In pass 0 a negative-version work is only noted; if none exists, nc
                        // stays 0 and the break below skips pass 1.
                        if (lVer < 0 && i_tool == 0)
                            nc = 1;
                        else
                            {
                            string stNode = CommonSet.mCadWork.FieldDescrAux(lVer >= 0 ? "SL" : "LK").ToUpperInvariant();
                            if (lVer < 0)
                                {
                                // A negative version is replaced by a level: 0 when the work has
                                // no Abilita window kind and IsAccountPrinefen(false) holds,
                                // otherwise MinLevelMacro. A level above 0 becomes the PW token
                                // below.
                                if (CommonSet.mCadWork.Abilita == enKindWnd.None && CommonSet.IsAccountPrinefen(false))
                                    lVer = 0;
                                else
                                    lVer = CadPezzo.MinLevelMacro;
                                }

                            // Looks for a bound slot whose node equals the work's upper-cased
                            // field; reaching 30 means no slot takes this work, and it is not
                            // shown.
                            nn = 0;
                            for (; nn < 30; nn++)
                                {
                                if (arrids[nn] != 0 && CommonSet.arrPaletteDB[nn].stNode == stNode)
                                    break;
                                }
                            if (nn == 30)
                                continue;

                            bool bList = CommonSet.arrPaletteDB[nn].bList;
                            // List-style slots are not offered in unified mode, so their works are
                            // skipped there.
                            if (bList && CommonSet.mEnMenuUnic>0)
                                continue;

                            // The name "w" plus the work code is parsed back by AbilitaTBLav,
                            // which strips the first character to recover the code.
                            ButtonItem bii = new ButtonItem("w" + CommonSet.mCadWork.Codice.ToString());
                            // The help text is "F" plus the ASCII format, a line break, then the
                            // work's message text.
                            string stHelp = "F" + CommonSet.mCadWork.FormatoAscii + "\r\n" + CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
                            string stImgFrom = string.Empty;
                            if (!bList)
                                {
                                if (CommonSet.mEnMenuUnic == 0)
                                    bii.FixedSize = new Size(54, 54);
                                else
                                    {
                                    bii.ImagePaddingHorizontal = 2;
                                    bii.ImagePaddingVertical = 2;
                                    }

                                // Image search order: for custom works, the custom config i32
                                // folder by "w"+code, and for codes 4901 to 5000 also by the ASCII
                                // format; then the standard config i32 folder; if a custom work
                                // still has no image, one is created in the custom folder from the
                                // default "w" image; otherwise the default image is used directly.
                                if (CommonSet.mCadWork.IsCustom != 0)
                                    {
                                    stImgFrom = CadUtily.FindImageFile(CommonSet.mCadSystem.GetDirCadCstConfig() + "i32\\", "w" + CommonSet.mCadWork.Codice.ToString());
                                    if (string.IsNullOrEmpty(stImgFrom) && CommonSet.IsInRange((int)CommonSet.mCadWork.Codice, 4901, 5000, true, true))
                                        stImgFrom = CadUtily.FindImageFile(CommonSet.mCadSystem.GetDirCadCstConfig() + "i32\\", CommonSet.mCadWork.FormatoAscii);
                                    }
                                if (stImgFrom == string.Empty)
                                    stImgFrom = CadUtily.FindImageFile(CommonSet.mCadSystem.GetDirCadConfig() + "i32\\", "w" + CommonSet.mCadWork.Codice.ToString());
                                if (string.IsNullOrEmpty(stImgFrom) && CommonSet.mCadWork.IsCustom != 0)
                                    {
                                    stImgFrom = CommonSet.IsInRange((int)CommonSet.mCadWork.Codice, 4901, 5000, true, true) ? CommonSet.mCadWork.FormatoAscii : ("w" + CommonSet.mCadWork.Codice.ToString());
                                    stImgFrom = CommonSet.CreateImageFile(CommonSet.mCadSystem.GetDirCadCstConfig() + "i32\\", stImgFrom, imageW.Images["w"]);
                                    }
                                if (!string.IsNullOrEmpty(stImgFrom))
                                    bii.Image = CadUtily.ImageFromFile(stImgFrom, true);
                                else
                                    bii.Image = imageW.Images["w"];
                                bii.Tooltip = stHelp;
                                }
                            else
                                bii.Text = stHelp;

                            // stImgFrom is reused to build the rule Tag. An "SD" limit takes
                            // precedence; "SE" is read only when "SD" is empty.
                            stImgFrom = CommonSet.mCadWork.FieldLimitaApplica("SD");
                                if (!string.IsNullOrEmpty(stImgFrom))
                                    stImgFrom = stImgFrom.Insert(0, "|SD");
                                else
                                    {
                                    stImgFrom = CommonSet.mCadWork.FieldLimitaApplica("SE");
                                    if (!string.IsNullOrEmpty(stImgFrom))
                                        stImgFrom = stImgFrom.Insert(0, "|SE");
                                    }
                            // Example: level 3 with SD value "1" gives "|PW3||SD1", and with the
                            // MO prefix "|MO|PW3||SD1". Splitting with empty entries removed
                            // yields MO, PW3 and SD1. Level 0 adds no PW token, so no level limit
                            // applies.
                            if (lVer > 0)
                                stImgFrom = stImgFrom.Insert(0, "|PW" + lVer.ToString() + "|");
                            // AbilitaTBLav has no branch for MO, so this token does not affect
                            // enabling.
                            if (CommonSet.mEnMenuUnic > 0 && CommonSet.arrPaletteDB[nn].bMode)
                                stImgFrom = stImgFrom.Insert(0, "|MO");
                            bii.Tag = stImgFrom; 

                            bii.Click += new EventHandler(MenuMain_ItemClick);
                            barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()].SubItems.Add(bii);
                            // Marks the slot as having at least one button, so the final loop
                            // shows it or moves its buttons.
                            arrids[nn] = 2;
                            }
                        }
                    }
                }
            // Without negative-version works, pass 1 would add nothing, so it is skipped.
            if (nc == 0)
                break;
            }
            
        nc = 0;
        // nc now counts the slots that received buttons.
        for (nn = 0; nn < 30; nn++)
            {
            if (arrids[nn] > 1)
                {
                // In unified mode the slot's buttons go into idWlist and the slot itself stays
                // hidden.
                if (CommonSet.mEnMenuUnic > 0)
                    {
                    SubItemsCollection sic = barPalette.Items["barWork" + nn.ToString()].SubItems["sbiWorks" + nn.ToString()].SubItems;
                    while (sic.Count>0)
                        ((BaseItem)idWlist).SubItems.Add(sic[0]);
                    sic.Clear();
                    nc++;
                    continue;
                    }
                //-------
                barPalette.Items["barWork" + nn.ToString()].MouseHover -= new EventHandler(idGroupWorks_MouseHover);
                barPalette.Items["barWork" + nn.ToString()].MouseHover += new EventHandler(idGroupWorks_MouseHover);
                barPalette.Items["barWork" + nn.ToString()].Visible = true;
                ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).AutoCollapseOnClick = !CommonSet.mEnPaletteExpand;
                barPalette.Items["barWork" + nn.ToString()].AutoExpand = CommonSet.mEnPaletteExpand;
                nc++;
                }
            }
        // When no slot was filled, the Tags keep the 0 set at the start.
        if (nc > 0)
            {
            cadWorks.Tag = nc;
            cadWorksO.Tag = nc;
            }

        // Only the container for the current mode is shown, and neither is shown when no slot was
        // filled.
        cadWorks.Visible = CommonSet.mEnMenuUnic == 0 && nc > 0;
        cadWorksO.Visible = CommonSet.mEnMenuUnic > 0 && nc > 0;
        if (CommonSet.mEnMenuUnic == 0)
            barPalette.RecalcLayout();
        else
            {
            idWlist.RecalcSize();
            barPaletteO.RecalcLayout();
            }

        // The palettes always finish composition disabled, whatever was filled.
        cadWorks.Enabled = false;
        barPalette.Enabled = false;
        cadWorksO.Enabled = false;
        barPaletteO.Enabled = false;
        }
    //-------------------------------------------------------------------------------------------------------
    //---                                         UpdateTBExpand                                            ---
    //-------------------------------------------------------------------------------------------------------
    /// <summary>
    /// ripristina lo stato expand delle lavorazioni
    /// </summary>
    //-------------------------------------------------------------------------------------------------------
    private void UpdateTBExpand()
        {
        // Unified mode has no slot buttons whose expand behaviour applies. In the other mode all
        // thirty slots are updated, including hidden ones.
        if (CommonSet.mEnMenuUnic > 0)
            return;
        for (int nn = 0; nn < 30; nn++)
            {
            ((ButtonItem)barPalette.Items["barWork" + nn.ToString()]).AutoCollapseOnClick = !CommonSet.mEnPaletteExpand;
            barPalette.Items["barWork" + nn.ToString()].AutoExpand = CommonSet.mEnPaletteExpand;
            }
        }
    //-------------------------------------------------------------------------------------------------------
    //---                                         AbilitaTBLav                                              ---
    //-------------------------------------------------------------------------------------------------------
    /// <summary>
    /// abilita lavorazioniLatCnc supportate da CAD
    /// </summary>
    //-------------------------------------------------------------------------------------------------------
    private void AbilitaTBLav()
        {
        // disattiva se visualizza nesting
        if (CommonSet.mViewNesting)
            return;

        // Macro programs accept levels up to MinLevelMacro; for all other types the limit is 0, so
        // any PW token above 0 disables the button.
        short minver = (short)(CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Macro ? CadPezzo.MinLevelMacro : 0);
        // The current face is passed as nSide for the per-face insert checks.
        short nFace = CommonSet.mActualFace;
        
        if (CommonSet.mEnMenuUnic == 0)
            {
            barPalette.BeginUpdate();
            for (int ia = 0; ia < 30; ia++)
                {
                // Because && binds tighter than ||, a slot is examined when it is visible, or when
                // both its node Tag and its gallery Tag are non-empty, which catches hidden "Mo"
                // slots.
                if (barPalette.Items["barWork" + ia.ToString()].Visible ||
                    !string.IsNullOrEmpty(CadType.CastStFromObj(barPalette.Items["barWork" + ia.ToString()].Tag)) &&
                    !string.IsNullOrEmpty(CadType.CastStFromObj(barPalette.Items["barWork" + ia.ToString()].SubItems["sbiWorks" + ia.ToString()].Tag)))
                    {
                    // A slot with no buttons is hidden.
                    if (barPalette.Items["barWork" + ia.ToString()].SubItems["sbiWorks" + ia.ToString()].SubItems.Count == 0)
                        barPalette.Items["barWork" + ia.ToString()].Visible = false;
                    else
                        {
                        // FILTRO code per tipologia pezzo
                        if ((short)RalneVo.CadGeos.v2.CadType.CastToInt(barPalette.Items["barWork" + ia.ToString()].SubItems["sbiWorks" + ia.ToString()].Tag, 0) > 0 && // abilita solo per pezzo
                            (CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Botte || (CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Cabinet && CommonSet.mEnEditSub <= 0)))
                            {//  pezzo botte
                            // A gallery Tag that converts to a positive number hides the whole
                            // slot for barrel programs, and for cabinet programs when mEnEditSub
                            // is 0 or less.
                            barPalette.Items["barWork" + ia.ToString()].Visible = false; //se pezzo singolo
                            continue;
                            }

                        barPalette.Items["barWork" + ia.ToString()].Visible = true;

                        // Every button is evaluated, because the call runs before the test. The
                        // slot stays visible but is enabled only when at least one button remains
                        // enabled.
                        bool bVisible = false;
                        foreach (BaseItem ib in barPalette.Items["barWork" + ia.ToString()].SubItems["sbiWorks" + ia.ToString()].SubItems)
                            {
                            if (AbilitaTBLav(ib, nFace, minver))
                                bVisible = true;;
                            }
                        barPalette.Items["barWork" + ia.ToString()].Enabled = bVisible;
                        }

                    }
                }

            barPalette.EndUpdate();
            }
        else
            {
            barPaletteO.BeginUpdate();
            // In unified mode each button in idWlist is judged on its own, and the result is not
            // used.
            foreach (BaseItem bii in idWlist.SubItems)
                AbilitaTBLav(bii, nFace, minver);
            barPaletteO.EndUpdate();
            }
        }
    //-------------------------------------------------------------------------------------------------------
    //---                                         AbilitaTBLav                                              ---
    //-------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Abilita item palette lav
    /// </summary>
    //-------------------------------------------------------------------------------------------------------
    private bool AbilitaTBLav(BaseItem item, short nSide, short nPsw)
        {
        // For example, name "w2020" gives code 2020; a name that does not parse gives 0.
        short shWcode = (short)RalneVo.CadGeos.v2.CadType.CastToInt(item.Name.Substring(1), 0);
        bool bMode = true;
        // Codes 2020 and 2021 are disabled on barrel programs except on face 0; codes 2006 and
        // 2016 are disabled on every barrel program.
        if (shWcode == CommonSet.CST_2020 || shWcode == CommonSet.CST_2021)
            {
            if (CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Botte && nSide != 0)
                bMode = false;
            }
        else if (shWcode == CommonSet.CST_2006 || shWcode == CommonSet.CST_2016)
            {
            if (CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Botte)
                bMode = false;
            }
            
        // The Tag is the rule string built by ComponiTBLav; an empty one leaves only the code
        // checks above.
        string input = (string)item.Tag;
        if (bMode && !string.IsNullOrEmpty(input))
            {
            // Tokens are checked in order, and the first one that disables the button stops the
            // scan.
            foreach (string si in input.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries))
                {
                if (!string.IsNullOrEmpty(si))
                    {
                    if (si.StartsWith("PZ"))
                        {
                        // A PZ token reads its number from the fourth character on; a positive
                        // value disables the button on barrel programs and on cabinet programs
                        // when mEnEditSub is 0 or less.
                        if ((short)RalneVo.CadGeos.v2.CadType.CastToInt(si.Substring(3), 0) > 0 && // abilita solo per pezzo
                            (CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Botte || (CommonSet.mPrgTipo == CAD_PIECETYPE.PRG_Cabinet && 
                                CommonSet.mEnEditSub <= 0)))
                            bMode = false;
                        }
                    else if (si.StartsWith("PW"))
                        {
                        // For example, "PW3" with nPsw 0 gives 3 > 0, so the button is disabled;
                        // with nPsw 3 it stays enabled.
                        if ((short)RalneVo.CadGeos.v2.CadType.CastToInt(si.Substring(2), 0) > nPsw)
                            bMode = false;
                        }
                    else if (si.StartsWith("SD"))
                        {
                        // SD and SE apply the same test: a non-zero insert mode for this code on
                        // the current face disables the button.
                        if (CommonSet.mCadPiece.GetModeInsCode(shWcode, CAD_PIECETYPE.PRG_stdSide, nSide, 0) != 0) // abilita solo per quella faccia
                            bMode = false;
                        }
                    else if (si.StartsWith("SE"))
                        {
                        if (CommonSet.mCadPiece.GetModeInsCode(shWcode, CAD_PIECETYPE.PRG_stdSide, nSide, 0) != 0) // abilita solo per quella faccia
                            bMode = false;
                        }

                    if (!bMode)
                        break;
                    }
                }
            }

        // A disabled button is also hidden, so the galleries show only the works usable in the
        // current context.
        item.Enabled = bMode;
        item.Visible = bMode;
        return bMode;
        }
    }
}
