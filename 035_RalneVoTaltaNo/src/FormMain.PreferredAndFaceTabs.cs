/*
 * Keeps two parts of the main ribbon form in step with CommonSet state: a favourites list of up to
 * 15 work codes shown as sub-items of qidAdded, and the tabFaces strip with one tab per piece face
 * plus the current-work and assembly tabs. UpdatePreferred parses, filters, reorders and redraws
 * the favourites, and writes the result back to CommonSet.mStringAdded as a semicolon list.
 * UpdateTabFaces sets the visibility of every face tab and, when a piece is loaded, calls
 * UpdateTabActualFace for each side to refresh tooltips, create tabs above face 6 and show the
 * valid ones. UpdateTabOneFace inserts or removes a single face tab, keeping tabs in numeric
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using DevComponents.DotNetBar;
using System.Text.RegularExpressions; //IgnoreCase
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadDialogs.v2;


namespace RalneVo.TaltaNo
{
    public partial class FormMain : global::DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// With bInit true the list is rebuilt from the ini value. Otherwise bMode selects the edit
        /// for work nCode: 1 adds it, 0 removes it, any value below 0 moves it one slot up and any
        /// value above 1 moves it one slot down. Every path that gets past the checks redraws all
        /// 15 menu slots from the filtered list.
        /// </summary>
        private void UpdatePreferred(bool bInit, short bMode, short nCode)
        {
            short nMode;
            short nIndex = 0;
            // nCode1 serves two purposes: first it holds the code parsed from each entry, and
            // later the slot index where nCode was found (-1 when absent) for the move modes.
            short nCode1 = 0;
            short nPos;
            string stBuffer = string.Empty;

            /* Valorizza il menu dei preferiti */
            if (bInit)
            {
                CommonSet.mItemsAdded = 0;
                CommonSet.mListADDED = new short[15];
                // With favourites disabled the string stays empty, and the method returns just
                // after this block without touching the menu.
                CommonSet.mStringAdded = (CommonSet.mEnMenuAdded > 0) ? CommonSet.mCadIni[0].IniReadValueString("UI", "MenuAdded", string.Empty) : string.Empty;
            }
            else
            {
                if ((CommonSet.mEnMenuAdded == 0) || (nCode <= 0))
                    return;

                // Wrapping the list in semicolons makes each lookup match a whole code: in
                // ";12;7;" a search for ";1;" does not hit 12.
                stBuffer = ";" + CommonSet.mStringAdded + ";";
                // Add is skipped when the code is already present. Remove and move are skipped
                // when it is absent, so a no-op edit causes no redraw.
                if ((bMode == 1) && (stBuffer.IndexOf(";" + nCode.ToString() + ";") >= 0))
                    return;
                else if ((bMode == (short)0) && (stBuffer.IndexOf(";" + nCode.ToString() + ";") < 0))
                    return;
                else if ((bMode < 0) || (bMode > 1))
                {
                    if (stBuffer.IndexOf(";" + nCode.ToString() + ";") < 0)
                        return;
                }

                // New codes go to the end. Because the scan below keeps only the last 15 valid
                // entries, a new favourite pushes out the oldest one.
                if (bMode == (short)1)  /* Add */
                    CommonSet.mStringAdded = CommonSet.mStringAdded + ";" + nCode.ToString();
            }

            if (CommonSet.mEnMenuAdded == 0)
                return;

            // Every slot is cleared first (hidden, Tag "0"), so slots beyond the new count don't
            // keep old labels.
            qidAdded.SuspendLayout = true;
            nIndex = 0;
            while (nIndex < 15)
            {
                CommonSet.mListADDED[nIndex] = 0;
                qidAdded.SubItems["qid0" + nIndex.ToString()].Visible = false;
                qidAdded.SubItems["qid0" + nIndex.ToString()].Tag = "0";

                nIndex++;
            }

            if (!string.IsNullOrEmpty(CommonSet.mStringAdded))
            {
                // The current work code is saved because the loops below call IsValidWork(code,
                // true) and then read CommonSet.mCadWork, which changes the current work. It is
                // reloaded at the end. In init mode nothing is restored.
                short nCodeActual = (short)((bInit == false) && (CommonSet.mCadWork != null) ? CommonSet.mCadWork.Codice : 0);
                // The split yields at most 25 pieces. With more fields, the 25th piece keeps the
                // rest of the string unsplit.
                string[] listAdded = CommonSet.mStringAdded.Split(new Char[] { ';' }, 25, StringSplitOptions.RemoveEmptyEntries);

                nIndex = 0;
                nPos = (short)(listAdded.GetUpperBound(0));
                // The scan runs from the last entry backwards. It blanks entries that parse to 0
                // or less, entries rejected by IsValidWork, and the code being removed. Once 15
                // valid entries are counted, it blanks every older entry. Example: with 17 valid
                // codes, the last 15 are kept and the first 2 are dropped.
                while (nPos >= 0)
                {
                    if (nIndex == 15)
                        listAdded[nPos] = string.Empty;
                    else
                    {
                        listAdded[nPos] = listAdded[nPos].Trim();
                        if (!string.IsNullOrEmpty(listAdded[nPos]))
                        {
                            nCode1 = (short)CadType.CastToInt(listAdded[nPos], 0);
                            if ((nCode1 <= 0) || ((!bInit) && (bMode == (short)0) && (nCode1 == nCode)))
                                listAdded[nPos] = string.Empty;
                            else
                            {
                                if (!CommonSet.IsValidWork(nCode1, true))
                                    listAdded[nPos] = string.Empty;
                                else
                                    nIndex += 1;
                            }
                        }
                    }

                    nPos--;
                }

                // The string is rebuilt from scratch in the render loop below. If no entry
                // survived, it stays empty and all slots stay hidden.
                CommonSet.mItemsAdded = 0;
                CommonSet.mStringAdded = string.Empty;
                if (nIndex > 0) // Esistono lavorazioni valide nei preferiti
                {
                    nIndex = 0;
                    nCode1 = -1;
                    // Surviving codes are copied in their original order. A repeated code keeps
                    // its first slot, and its later copies are set to 0.
                    foreach (string stWorkCode in listAdded)
                    {
                        if (!string.IsNullOrEmpty(stWorkCode))
                        {
                            CommonSet.mListADDED[nIndex] = (short)CadType.CastToInt(stWorkCode, 0);
                            for (nPos = 0; nPos < nIndex; nPos++)
                            {
                                if (CommonSet.mListADDED[nPos] == CommonSet.mListADDED[nIndex])
                                    CommonSet.mListADDED[nIndex] = 0;
                            }

                            // The duplicate check runs before this comparison, so nCode1 ends at
                            // the first slot that holds nCode.
                            if ((bMode < 0) || (bMode > 1))
                            {
                                if (nCode == CommonSet.mListADDED[nIndex])
                                    nCode1 = nIndex;
                            }

                            nIndex += 1;
                            if (nIndex == 15)
                                break;
                        }
                    }

                    if (!bInit)
                    {
                        if ((bMode < 0) ||
                            (bMode > 1))
                        {
                            if (nCode1 >= 0)
                            {
                                // Example: with slots 12,30,7 and a request to move 7 up (bMode
                                // -1), nCode1 is 2 and slots 1 and 2 swap, giving 12,7,30. A code
                                // already in the first slot does not move. nPos is reused as the
                                // swap temporary.
                                if (bMode < 0)  /* shift UP */
                                {
                                    if (nCode1 > 0)
                                    {
                                        nPos = CommonSet.mListADDED[nCode1];
                                        CommonSet.mListADDED[nCode1] = CommonSet.mListADDED[nCode1 - 1];
                                        CommonSet.mListADDED[nCode1 - 1] = nPos;
                                    }
                                }
                                else            /* shift DOWN */
                                {
                                    // Moving down needs a filled next slot, so the last favourite
                                    // stays where it is.
                                    if ((nCode1 + 1 < 15) && (CommonSet.mListADDED[nCode1 + 1] > 0))
                                    {
                                        nPos = CommonSet.mListADDED[nCode1];
                                        CommonSet.mListADDED[nCode1] = CommonSet.mListADDED[nCode1 + 1];
                                        CommonSet.mListADDED[nCode1 + 1] = nPos;
                                    }
                                }
                            }
                        }
                    }

                    // Rendering stops at the first slot holding 0. Each label is "(" +
                    // FormatoAscii + ")-" followed by the work's message text, and the Tag holds
                    // the code as text.
                    nIndex = 0;
                    while (nIndex < 15)
                    {
                        if (CommonSet.mListADDED[nIndex] == 0)
                            break;

                        CommonSet.IsValidWork(CommonSet.mListADDED[nIndex], true);
                        stBuffer = "(" + CommonSet.mCadWork.FormatoAscii + ")-";     /* Formato (molati/singoli) */
                        stBuffer += CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
                        // The string is rebuilt as, for example, "12;7;30;". The trailing
                        // semicolon is harmless because the split above removes empty pieces.
                        CommonSet.mStringAdded += CommonSet.mListADDED[nIndex].ToString() + ";";

                        qidAdded.SubItems["qid0" + nIndex.ToString()].Visible = true;
                        qidAdded.SubItems["qid0" + nIndex.ToString()].Text = stBuffer;
                        qidAdded.SubItems["qid0" + nIndex.ToString()].Tag = CommonSet.mListADDED[nIndex].ToString();
                        CommonSet.mItemsAdded += 1;

                        if (++nIndex == 15)
                            break;
                    }
                }

                // Reloads the work that was current before the loops changed CommonSet.mCadWork.
                if (nCodeActual > 0)
                    CommonSet.IsValidWork(nCodeActual, true);
            }
            qidAdded.SuspendLayout = false;
        }

        /// <summary>
        /// The first pass shows or hides each existing tab according to flags, and removes face
        /// tabs numbered above 6. When a piece is loaded, a second pass refreshes each side through
        /// UpdateTabActualFace and shows the ones it reports as valid.
        /// </summary>
        private void UpdateTabFaces() // Aggiorna i tab delle facce
        {
            short nSide = 0;
            string stTooltip = string.Empty;

            tabFaces.Enabled = false;
            long nIndex = tabFaces.Tabs.Count;
            TabItem tabItemX = null;

            // Secondary sides are blocked only when side 0 is enabled and mEnF0_Sides is 0. Every
            // other combination allows them.
            bool bEnSecSide = !((CommonSet.mEnSecSide0) && (CommonSet.mEnF0_Sides == 0));
            short ActualPasswordLevel = CommonSet.CurrentPasswordLevel;
            bool bOK = false;
            int nPos = 0;

            // nIndex shrinks as tabs are removed, and the inner check ends the loop once the pass
            // counter reaches the reduced count.
            for (long nPass = 0; nPass < nIndex; nPass++)
            {
                if (nPass >= nIndex)
                    break;

                tabItemX = tabFaces.Tabs[(int)nPass];
                if (tabItemX.Name == nameficAsm)
                {
                    // The assembly tab is shown only when side 0 is enabled, the password level
                    // reaches mLevelSecSide0 and side 0 is not locked. It is hidden in nesting
                    // view, and also for a piece when mPrgTipo isn't 0.
                    bOK = (CommonSet.mEnSecSide0 && ActualPasswordLevel >= CommonSet.mLevelSecSide0 && !(CommonSet.mLockSide0));
                    if (CommonSet.mViewNesting || CommonSet.mCadPiece.IsPiece == true && CommonSet.mPrgTipo != 0)
                        bOK = false;
                    tabFaces.Tabs[nameficAsm].Visible = bOK;

                    if (CommonSet.mCadPiece.IsPiece == false)
                    {
                        tabItemX.Tooltip = string.Empty;
                        // Strips the trailing " " + perUpChar marker that UpdateTabActualFace adds
                        // to tabs with free works. When the last space is at position 0, the text
                        // becomes empty.
                        if (tabItemX.Text.EndsWith(" " + CommonSet.perUpChar) == true)
                        {
                            nPos = tabItemX.Text.LastIndexOf(' ');
                            tabItemX.Text = (nPos == 0) ? string.Empty : tabItemX.Text.Substring(0, nPos).Trim();
                        }
                    }

                    continue;
                }

                if (tabItemX.Name == nameficCur)
                    continue;

                nSide = 0;
                // Face tabs are named nameficNum + their number (F1..F6): the number follows the
                // prefix; F0 (the works tab) gives 0 and is skipped.
                short.TryParse(tabItemX.Name.Substring(nameficNum.Length), out nSide);
                if (nSide <= 0)
                    continue;

                if (nSide > 6)
                {
                    // Removing a tab shifts the later tabs down by one. Both counters step back so
                    // the next tab is read at this same index.
                    nIndex -= 1;
                    nPass -= 1;
                    tabFaces.Tabs.Remove(tabItemX);
                    continue;
                }
                else
                {
                    // In nesting view only face 1 stays available, plus face 2 when the nesting
                    // flip is active. Faces 3 and up are hidden there.
                    if (CommonSet.mViewNesting && nSide > 1)
                    {
                        if (!CommonSet.IsActiveNestingFlip(false, true, false) ||
                            nSide > 2)
                        {
                            tabItemX.Visible = false;
                            continue;
                        }
                    }
                }
                // With a piece loaded, the per-side pass below decides visibility, so these tabs
                // are left unchanged here.
                if ((CommonSet.mCadPiece != null) && (CommonSet.mCadPiece.IsPiece == true))
                    continue;

                tabItemX.Tooltip = string.Empty;
                // A tab is shown only when mStrFaces contains the face number as text. For
                // example, "1235" shows faces 1, 2, 3 and 5 and hides 4 and 6.
                tabItemX.Visible = ((bEnSecSide == true) && (!string.IsNullOrEmpty(CommonSet.mStrFaces)) && (CommonSet.mStrFaces.IndexOf(nSide.ToString()) >= 0));
                if (tabItemX.Text.EndsWith(" " + CommonSet.perUpChar) == true)
                {
                    nPos = tabItemX.Text.LastIndexOf(' ');
                    tabItemX.Text = (nPos == 0) ? string.Empty : tabItemX.Text.Substring(0, nPos).Trim();
                }
            }

            /* refresh della tabella a video */
            tabFaces.Refresh();

            /* Tooltip per lavorazione a Livello Asssieme */
            if (CommonSet.mCadPiece.IsPiece == false)
                return;

            // The number of decimals for dimensions follows the unit: mDecMM when mPrgUnit is 0,
            // mDecINCH otherwise.
            short uniMis = (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);

            // Two totals over all sides. The first is shown as the active count. When the second
            // is larger, the difference follows message 332; for example, 5 and 8 give "... 5
            // (...)" then message 332 and 3.
            nIndex = CommonSet.mCadPiece.GetLavsComputed(-1, 0, 0, 0);
            long nIndexFree = CommonSet.mCadPiece.GetLavsComputed(-1, 0, 1, 0);

            tabItemX = tabFaces.Tabs[nameficCur];
            if (tabItemX != null)
            {
                stTooltip = CommonSet.LeggiMessaggio(810, false); // Lavorazioni:
                if (nIndex > 0)
                    stTooltip += " " + nIndex.ToString() + " (" + CommonSet.LeggiMessaggio(1206, false) + ")"; // ATTIVE

                if (nIndexFree > nIndex)
                    stTooltip += " " + CommonSet.LeggiMessaggio(332, false) + " " + (nIndexFree - nIndex).ToString();

                // The second tooltip line shows the program dimensions from mPrgDim, followed by
                // "(mm)" or "(inch)".
                stTooltip += "\nX: " + CommonSet.FormattaQuota(CommonSet.mPrgDim[0], CommonSet.mPrgDim[1], CommonSet.mPrgDim[2], uniMis, '*') +
                             " " + (CommonSet.mPrgUnit == 0 ? "(mm)" : "(inch)");
                
                tabItemX.Tooltip = stTooltip;
            }

            short qtSides, nSide0;
            qtSides = nSide0 = 0;
            CommonSet.mCadPiece.SidesNumbers(ref qtSides, ref nSide0);

            // When SidesNumbers reports no sides, faces 0 to 6 are processed. Nesting view limits
            // the pass to face 1, or to face 2 when the flip is active.
            short nMaxSide = (qtSides > 0 ? qtSides : (short)6);
            if (CommonSet.mViewNesting)
                nMaxSide = (CommonSet.IsActiveNestingFlip(false, true, false) ? (short)2 : (short)1);

            for (nSide = 0; nSide <= nMaxSide; nSide++)
            {
                // UpdateTabActualFace also runs for side 0, so its tooltip and marker are
                // refreshed even when the password level or lock check below keeps the tab from
                // being shown.
                bOK = UpdateTabActualFace(nSide);   /* nSide <= qtSides |>> Per tutti i Side */
                if (nSide == 0 && (ActualPasswordLevel < CommonSet.mLevelSecSide0 || CommonSet.mLockSide0 == true))
                    continue;
                if (bOK)
                {
                    tabItemX = tabFaces.Tabs[nameficNum + nSide.ToString()];
                    if (tabItemX != null)
                        tabItemX.Visible = true;
                }
            }

            /* refresh della tabella a video */
            tabFaces.Refresh();
            tabFaces.Enabled = true;
        }

        /// <summary>
        /// The default nSide of -2 means the current face, CommonSet.mActualFace, and also
        /// refreshes the totals tooltip on the current-work tab. Any other value refreshes that
        /// side only. Returns true only when a tab for the side already exists or is created here.
        /// </summary>
        private bool UpdateTabActualFace(short nSide = -2) // Aggiorna solo il tab della faccia attuale ActualFace
        {
            short nSide0 = nSide == -2 ? CommonSet.mActualFace : nSide;

            // Uses the same nesting rule as UpdateTabFaces: only face 1 passes, or face 2 when the
            // nesting flip is active.
            if (CommonSet.mViewNesting && nSide0 != 1)
            {
                if (nSide0 != 2 || !CommonSet.IsActiveNestingFlip(false, true, false))
                    return false;
            }

            if (nSide == (short)-2) // FACE ATTUALE
            {
                if ((CommonSet.mCadPiece.IsPiece == false) ||
                    CommonSet.IsFaceNoSIDE)
                    return false;

                // The strip stays disabled while the current face is updated and is re-enabled at
                // the end of the -2 path.
                tabFaces.Enabled = false;
            }
            else if (nSide < 0)
                return false;

            TabItem tabItemX = tabFaces.Tabs[nameficNum + nSide0.ToString()];
            short nAngle0 = 0;
            short nAngle1 = 0;
            if (nSide != -2)
            {
                // An explicit side must be valid and have a positive first angle. Otherwise its
                // tab is hidden (faces 1 to 6 only) and false is returned.
                if ((!CommonSet.mCadPiece.IsValidSide(nSide0, ref nAngle0, ref nAngle1)) ||
                    nAngle0 <= 0)
                {
                    if ((nSide0 > 0) && (nSide0 <= (short)6))
                        if (tabItemX != null)
                            tabItemX.Visible = false;

                    return false;
                }
            }

            // The current face uses the counts cached in CommonSet. An explicit side gets its free
            // and slave counts from LavsCount.
            long nLavsCount = CommonSet.nLavActFace;
            int nLavsFree = CommonSet.nLavActFace_Free;     /* Lav. libere */
            int nLavsSlave = CommonSet.nLavActFace_Slave;   /* Lav. asservite */
            if (nSide != -2)
            {
                nLavsCount = CommonSet.mCadPiece.LavsCount(nSide0, ref nLavsFree, ref nLavsSlave);
            }

            string stDesc;
            stDesc = CommonSet.mCadPiece.GetSideName(nSide0);
            if (tabItemX == null)
            {
                // Tabs above face 6 are created on demand and appended at the end. They get image
                // 13 for surface sides, 12 for curved sides and 11 otherwise. A missing tab for
                // faces 0 to 6 is not created, so the result is false.
                if (nSide != -2 && nSide0 > 6)
                {
                    tabItemX = new TabItem
                    {
                        Name = nameficNum + nSide0.ToString(),
                        Text = "Face " + nSide0.ToString()
                    };
                    if (!string.IsNullOrEmpty(stDesc))
                        tabItemX.Text += " " + stDesc;

                    if (CommonSet.mCadPiece.IsSurfaceSide(nSide))
                        tabItemX.Image = imageFaces.Images[13];
                    else
                    {
                        if (CommonSet.mCadPiece.IsCurvedSide(nSide))
                            tabItemX.Image = imageFaces.Images[12];
                        else
                            tabItemX.Image = imageFaces.Images[11];
                    }

                    tabFaces.Tabs.Add(tabItemX);
                }
            }

            // A side with no name falls back to message 812 plus the side's GetSideCstName.
            if (string.IsNullOrEmpty(stDesc))
                stDesc = CommonSet.LeggiMessaggio(812, false) + " " + CommonSet.mCadPiece.GetSideCstName(nSide0).ToString();

            /* ToolTip */
            if (nLavsFree > 0)
                stDesc += "  " + nLavsFree.ToString() + " (" + CommonSet.LeggiMessaggio(1206, false) + ")"; // ATTIVE
            if (nLavsSlave > 0)
                stDesc += " " + CommonSet.LeggiMessaggio(332, false) + " " + nLavsSlave.ToString();

            double xDim = 0.0;
            double yDim = 0.0;
            double zDim = 0.0;
            double angle = 0.0;
            short uniMis = (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);

            /* Dimensioni */
            CommonSet.mCadPiece.GetDimsSide(nSide0, ref xDim, ref yDim, ref zDim, ref angle);
            // The angle is appended only when it is at least EpsilonQuota and the side is not a
            // surface side.
            if (angle < CommonSet.EpsilonQuota() || CommonSet.mCadPiece.IsSurfaceSide(nSide0) == true)
                stDesc += "\nX: " + CommonSet.FormattaQuota(xDim, yDim, zDim, uniMis, '*');
            else
                stDesc += "\nX: " + CommonSet.FormattaQuota(xDim, yDim, zDim, uniMis, '*') + "  A: " + CommonSet.FormattaQuota(angle, uniMis, false);

            bool bOk = false;
            if (tabItemX != null)
            {
                bOk = true;
                tabItemX.Tooltip = stDesc;
                // The perUpChar marker tracks free works. It is added when nLavsFree > 0 and
                // removed when the count is 0. For example, "Face 3" with 2 free works becomes
                // "Face 3" + " " + perUpChar.
                if ((tabItemX.Text.EndsWith(" " + CommonSet.perUpChar) == true) && (nLavsFree == 0))
                {
                    int nPos = tabItemX.Text.LastIndexOf(' ');
                    tabItemX.Text = (nPos == 0) ? string.Empty : tabItemX.Text.Substring(0, nPos).Trim();
                }
                else if ((tabItemX.Text.EndsWith(" " + CommonSet.perUpChar) == false) && (nLavsFree > 0))
                {
                    tabItemX.Text = tabItemX.Text + " " + CommonSet.perUpChar;
                }
            }

            // Only for the current face: rebuilds the totals tooltip of the current-work tab in
            // the same way as UpdateTabFaces.
            if (nSide == -2)
            {
                /* Lavorazioni TOTALI */
                nLavsCount = CommonSet.mCadPiece.GetLavsComputed(-1, 0, 0, 0);
                long nLavsCountFree = CommonSet.mCadPiece.GetLavsComputed(-1, 0, 1, 0);

                tabItemX = tabFaces.Tabs[nameficCur];
                if (tabItemX != null)
                {
                    stDesc = CommonSet.LeggiMessaggio(810, false); // Lavorazioni:
                    if (nLavsCount > 0)
                        stDesc += " " + nLavsCount.ToString() + " (" + CommonSet.LeggiMessaggio(1206, false) + ")"; // ATTIVE
                    if (nLavsCountFree > nLavsCount)
                        stDesc += " " + CommonSet.LeggiMessaggio(332, false) + " " + (nLavsCountFree - nLavsCount).ToString();

                    stDesc += "\nX: " + CommonSet.FormattaQuota(CommonSet.mPrgDim[0], CommonSet.mPrgDim[1], CommonSet.mPrgDim[2], uniMis, '*') +
                                 " " + (CommonSet.mPrgUnit == 0 ? "(mm)" : "(inch)");
                    tabItemX.Tooltip = stDesc;
                }

                /* refresh della tabella a video */
                tabFaces.Refresh();
                tabFaces.Enabled = true;
            }
            return bOk;
        }

        /// <summary>
        /// Acts only for a loaded piece and a side that IsInRange accepts against the bounds 6 and
        /// 99. A bMode of 0 or less removes the tab; a bMode above 0 adds it.
        /// </summary>
        private void UpdateTabOneFace(short bMode, short nSide, string stName)  // bMode: 0=remove - 1=add
        {
            if (CommonSet.mCadPiece.IsPiece == false)
                return;

            if (!CommonSet.IsInRange(nSide, 6, 99, false, true))
                return;

            tabFaces.Enabled = false;
            TabItem tabItemX = null;
            int nPos = 0;

            /* Rimozione di un tab faccia */
            if (bMode <= (short)0)
            {
                tabItemX = tabFaces.Tabs[nameficNum + nSide.ToString()];
                if (tabItemX != null)
                    tabFaces.Tabs.Remove(tabItemX);
            }
            else
            {
                /* Aggiunta di un tab faccia */
                tabItemX = tabFaces.Tabs[nameficNum + nSide.ToString()];
                // Adding a face that already has a tab only re-enables the strip.
                if (tabItemX != null) // esiste
                {
                    tabFaces.Enabled = true;
                    return;
                }

                // Looks for the nearest lower-numbered face tab, down to F0. If there is none, the
                // current-work tab is used as the anchor. With neither present, the new tab goes
                // first. Example: with tabs Cur, F0, F1, F7, adding face 9 finds no F8, finds F7
                // at index 3, and inserts at index 4.
                for (short nPass = (short)(nSide - 1); nPass >= (short)0; nPass--)
                {
                    tabItemX = tabFaces.Tabs[nameficNum + nPass.ToString()];
                    if (tabItemX != null)
                        break;
                }

                if (tabItemX == null)
                    tabItemX = tabFaces.Tabs[nameficCur];

                nPos = (tabItemX == null ? 0 : tabFaces.Tabs.IndexOf(tabItemX) + 1);

                string stTooltip = "";
                // The tooltip starts with stName, or with message 812 plus the face number when no
                // name is given.
                if (string.IsNullOrEmpty(stName))
                    stTooltip = CommonSet.LeggiMessaggio(812, false) + " " + nSide.ToString();
                else
                    stTooltip = stName;

                double xDim = 0.0;
                double yDim = 0.0;
                double zDim = 0.0;
                CommonSet.mCadPiece.GetDimsSide(CommonSet.mActualFace, ref xDim, ref yDim, ref zDim);

                short uniMis = (CommonSet.mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH);
                stTooltip += "\nX: " + CommonSet.FormattaQuota(xDim, yDim, zDim, uniMis, '*');

                tabItemX = new TabItem
                {
                    Name = nameficNum + nSide.ToString(),
                    Text = "Face " + nSide.ToString()
                };
                if (CommonSet.mCadPiece.IsSurfaceSide(nSide))
                    tabItemX.Image = imageFaces.Images[13];
                else
                {
                    if (CommonSet.mCadPiece.IsCurvedSide(nSide))
                        tabItemX.Image = imageFaces.Images[12];
                    else
                        tabItemX.Image = imageFaces.Images[11];
                }
                tabItemX.Tooltip = stTooltip;

                tabFaces.Tabs.Insert(nPos, tabItemX);
            }

            /* refresh della tabella a video */
            tabFaces.Refresh();
            tabFaces.Enabled = true;
        }


    }
}
