/*
 * Loads the color settings held in CommonSet into five list views on the custom settings form and
 * writes them back when the changes are kept. Each row stores its pending color as an OLE color
 * integer in ToolTipText and shows it in a second sub-item whose text is the "XXXXXX" sentinel,
 * which the shared DrawSubItem handler paints as a solid swatch. ImpostaColors fills the general
 * list and then calls the per-field loaders for the L, B and O fields and for nesting. Selecting a
 * row copies its color into the matching picker, and a picker change writes back to the selected
 * row, with the shared isLoad flag stopping these handlers from feeding each other. UpdateColors
 * copies the rows back into CommonSet.mColors, the mDrawField arrays and arrNestingColor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo;

public partial class frmSetCustom : Form
{
    /// <summary>
    /// Each row's Tag holds its index into CommonSet.mColors. The method translates the row
    /// captions, gives each row a key and a color, removes rows that do not apply, hides side pages
    /// for empty fields, and then fills the other four lists.
    /// </summary>
    private void ImpostaColors()
    {
        // Only the first row is copied into cntColor0, so the picker shows a color before the user
        // picks a row.
        bool isFirstRow = true;
        Color color = Color.Empty;
        cntColor0.CustomStandardColors = CommonSet.CustomStandardColors();
        cntColor1.CustomStandardColors = CommonSet.CustomStandardColors();
        cntColor2.CustomStandardColors = CommonSet.CustomStandardColors();
        cntColor3.CustomStandardColors = CommonSet.CustomStandardColors();
        cntColor4.CustomStandardColors = CommonSet.CustomStandardColors();
        IEnumerator enumerator = default(IEnumerator);
        try
        {
            enumerator = lstColors0.Items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                listViewItem.Text = CommonSet.LeggiMessaggio(listViewItem.Text, false);
                // If the tag does not parse, TryParse leaves result at 0, so that row is read as
                // entry 0.
                int.TryParse(listViewItem.Tag.ToString(), out var result);
                // The Name becomes the index text so that the RemoveByKey calls below can find
                // rows by index; rows with an out-of-range index get an empty key.
                listViewItem.Name = ((result >= 0 && result < CommonSet.mColors.Length) ? result.ToString() : string.Empty);
                color = ((result >= 0 && result < CommonSet.mColors.Length) ? CommonSet.mColors[result].num_value : Color.White);
                // Rows whose index falls outside mColors are always checked, and other rows are
                // checked unless their entry is marked empty.
                listViewItem.Checked = ((result < 0 || result >= CommonSet.mColors.Length) || !CommonSet.mColors[result].bEmpty);
                // The tooltip holds the OLE integer of the color, and the later handlers and
                // UpdateColors read it back as the row's current value.
                listViewItem.ToolTipText = ColorTranslator.ToOle(color).ToString();
                // "XXXXXX" is the sentinel that lstColors_DrawSubItem replaces with a filled
                // swatch of the sub-item's back color.
                listViewItem.SubItems.Add("XXXXXX", color, color, listViewItem.Font);
                if (isFirstRow)
                {
                    cntColor0.Text = listViewItem.Text;
                    cntColor0.SelectedColor = color;
                    isFirstRow = false;
                }
            }
        }
        finally
        {
            if (enumerator is IDisposable)
            {
                (enumerator as IDisposable).Dispose();
            }
        }
        if (!CommonSet.IsLevelProfessional(true) || CommonSet.mEnMarker == 0)
        {
            // Rows are removed by the index keys set above, so this works only because Name was
            // filled from the Tag.
            lstColors0.Items.RemoveByKey(17.ToString());
        }
        if (!CommonSet.IsActiveModel(false, false))
        {
            lstColors0.Items.RemoveByKey(19.ToString());
        }
        if (CommonSet.mFieldV.nValMax == 0)
        {
            lstColors0.Items.RemoveByKey(18.ToString());
        }
        // Selecting the first remaining row needs at least one row to be left in lstColors0 after
        // the removals.
        lstColors0.Items[0].Selected = true;
        if (CommonSet.mFieldL.nValMax == 0)
        {
            sidePages.Panels["sbpColorsL"].SubItems["sbpColorsL1"].Visible = false;
        }
        if (CommonSet.mFieldB.nValMax == 0)
        {
            sidePages.Panels["sbpColorsL"].SubItems["sbpColorsB1"].Visible = false;
        }
        if (CommonSet.mFieldO.nValMax == 0)
        {
            sidePages.Panels["sbpColorsL"].SubItems["sbpColorsO1"].Visible = false;
        }
        if (!CommonSet.IsActiveNesting(true))
        {
            sidePages.Panels["sbpColorsL"].SubItems["sbpColorsNes1"].Visible = false;
        }
        ImpostaColorsL();
        ImpostaColorsB();
        ImpostaColorsO();
        ImpostaColorsNesting();
        // Filling the lists sets picker colors, which can raise the change handlers, so the edit
        // flag is cleared last so that loading does not count as a user edit.
        bEditColors = false;
    }

    /// <summary>
    /// Shows at most 16 L-field entries, taken from mDrawFieldL at indices 1 and up. For example,
    /// nValMax 20 gives 16 rows and nValMax 5 gives 5 rows.
    /// </summary>
    private void ImpostaColorsL()
    {
        string stName = string.Empty;
        // The list is cleared before the early return, so an empty field leaves no stale rows
        // behind.
        lstColors1.Items.Clear();
        if (CommonSet.mFieldL.nValMax == 0)
        {
            return;
        }
        int nRows = ((CommonSet.mFieldL.nValMax > 16) ? 16 : CommonSet.mFieldL.nValMax);
        for (int i = 1; i <= nRows; i++)
        {
            stName = CommonSet.LeggiMessaggioField('L', i, false);
            // Captions are two digits, two spaces, then the name, for example "03  Name". The name
            // handlers and UpdateColors rely on this 4-character prefix.
            ListViewItem listViewItem = lstColors1.Items.Add(i.ToString("0#") + "  " + stName);
            listViewItem.ToolTipText = ColorTranslator.ToOle(CommonSet.mDrawFieldL[i].mColor).ToString();
            // A "*" tag marks a row that carries its own stored name, and UpdateColors saves names
            // only for rows tagged this way.
            listViewItem.Tag = ((string.IsNullOrEmpty(CommonSet.mDrawFieldL[i].stName) ? string.Empty : "*"));
            listViewItem.SubItems.Add("XXXXXX", CommonSet.mDrawFieldL[i].mColor, CommonSet.mDrawFieldL[i].mColor, listViewItem.Font);
        }
        stName = CommonSet.LeggiMessaggioField('L', 1, false);
        lblColor1.Text = "0 " + stName;
        txtName1.Text = stName;
        cntColor1.SelectedColor = CommonSet.mDrawFieldL[1].mColor;
        // Selecting the first row assumes nValMax is at least 1, which the early return
        // guarantees.
        lstColors1.Items[0].Selected = true;
    }

    /// <summary>
    /// Same steps as ImpostaColorsL, but for the B field, using lstColors2, mDrawFieldB and the
    /// second picker.
    /// </summary>
    private void ImpostaColorsB()
    {
        string stName = string.Empty;
        lstColors2.Items.Clear();
        if (CommonSet.mFieldB.nValMax == 0)
        {
            return;
        }
        int nRows = ((CommonSet.mFieldB.nValMax > 16) ? 16 : CommonSet.mFieldB.nValMax);
        for (int i = 1; i <= nRows; i++)
        {
            stName = CommonSet.LeggiMessaggioField('B', i, false);
            ListViewItem listViewItem = lstColors2.Items.Add(i.ToString("0#") + "  " + stName);
            listViewItem.ToolTipText = ColorTranslator.ToOle(CommonSet.mDrawFieldB[i].mColor).ToString();
            listViewItem.Tag = ((string.IsNullOrEmpty(CommonSet.mDrawFieldB[i].stName) ? string.Empty : "*"));
            listViewItem.SubItems.Add("XXXXXX", CommonSet.mDrawFieldB[i].mColor, CommonSet.mDrawFieldB[i].mColor, listViewItem.Font);
        }
        stName = CommonSet.LeggiMessaggioField('B', 1, false);
        lblColor2.Text = "0 " + stName;
        txtName2.Text = stName;
        cntColor2.SelectedColor = CommonSet.mDrawFieldB[1].mColor;
        lstColors2.Items[0].Selected = true;
    }

    /// <summary>
    /// Same steps as ImpostaColorsL, but for the O field. Here the name box is made read-only, and
    /// UpdateColors writes back only the colors of this list.
    /// </summary>
    private void ImpostaColorsO()
    {
        string stName = string.Empty;
        lstColors3.Items.Clear();
        ((TextBoxBase)txtName3).ReadOnly = true;
        if (CommonSet.mFieldO.nValMax == 0)
        {
            return;
        }
        int nRows = ((CommonSet.mFieldO.nValMax > 16) ? 16 : CommonSet.mFieldO.nValMax);
        for (int i = 1; i <= nRows; i++)
        {
            stName = CommonSet.LeggiMessaggioField('O', i, false);
            ListViewItem listViewItem = lstColors3.Items.Add(i.ToString("0#") + "  " + stName);
            listViewItem.ToolTipText = ColorTranslator.ToOle(CommonSet.mDrawFieldO[i].mColor).ToString();
            listViewItem.Tag = ((string.IsNullOrEmpty(CommonSet.mDrawFieldO[i].stName) ? string.Empty : "*"));
            listViewItem.SubItems.Add("XXXXXX", CommonSet.mDrawFieldO[i].mColor, CommonSet.mDrawFieldO[i].mColor, listViewItem.Font);
        }
        stName = CommonSet.LeggiMessaggioField('O', 1, false);
        lblColor3.Text = "0 " + stName;
        txtName3.Text = stName;
        cntColor3.SelectedColor = CommonSet.mDrawFieldO[1].mColor;
        lstColors3.Items[0].Selected = true;
    }

    /// <summary>
    /// Fills exactly 25 nesting rows whenever nesting is active. Row i takes its color from
    /// arrNestingColor[i - 1], because that array starts at 0 while the captions start at 1.
    /// </summary>
    private void ImpostaColorsNesting()
    {
        lstColors4.Items.Clear();
        if (!CommonSet.IsActiveNesting(true))
        {
            return;
        }
        for (int i = 1; i <= 25; i++)
        {
            ListViewItem listViewItem = lstColors4.Items.Add(i.ToString("0#") + " : Pezzo " + i.ToString());
            listViewItem.ToolTipText = ColorTranslator.ToOle(CommonSet.arrNestingColor[i - 1]).ToString();
            listViewItem.Tag = string.Empty;
            listViewItem.SubItems.Add("XXXXXX", CommonSet.arrNestingColor[i - 1], CommonSet.arrNestingColor[i - 1], listViewItem.Font);
        }
        // The picker starts with the color of the first row, which matches the row selected next.
        cntColor4.SelectedColor = CommonSet.arrNestingColor[0];
        lstColors4.Items[0].Selected = true;
    }

    /// <summary>
    /// Writes the pending row colors back into CommonSet. It relies on each list still being in the
    /// order its loader built it, because the L, B, O and nesting rows are matched to array slots
    /// only by their position.
    /// </summary>
    private void UpdateColors()
    {
        int nIndex = 0;
        int oleColor = 0;
        int nameStart = 0;
        IEnumerator enumerator = default(IEnumerator);
        try
        {
            enumerator = lstColors0.Items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                // Rows with a missing or unreadable tag get -1 and are skipped by the range check.
                nIndex = CadType.CastToInt(listViewItem.Tag, -1);
                if (nIndex < 0 || nIndex >= CommonSet.mColors.Length)
                {
                    continue;
                }
                // If the tooltip does not parse, CastToInt gives 0, and FromOle(0) gives black.
                oleColor = CadType.CastToInt(listViewItem.ToolTipText, 0);
                CommonSet.mColors[nIndex].num_value = ColorTranslator.FromOle(oleColor);
                ref CommonSet.SET_COLOR reference = ref CommonSet.mColors[nIndex];
                // Only entries marked bFree can become empty, and only when their row is
                // unchecked; all other entries keep bEmpty false.
                reference.bEmpty = CommonSet.mColors[nIndex].bFree && !listViewItem.Checked;
            }
        }
        finally
        {
            if (enumerator is IDisposable)
            {
                (enumerator as IDisposable).Dispose();
            }
        }
        // The L rows are written to slots 1, 2, 3 and so on in list order, matching the 1-based
        // loop in ImpostaColorsL.
        nIndex = 1;
        if (CommonSet.mFieldL.nValMax > 0)
        {
            IEnumerator enumerator2 = default(IEnumerator);
            try
            {
                enumerator2 = lstColors1.Items.GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    ListViewItem listViewItem2 = (ListViewItem)enumerator2.Current;
                    oleColor = CadType.CastToInt(listViewItem2.ToolTipText, 0);
                    CommonSet.mDrawFieldL[nIndex].mColor = ColorTranslator.FromOle(oleColor);
                    // The stored name is cleared first, so a row without the "*" tag goes back to
                    // its default caption.
                    CommonSet.mDrawFieldL[nIndex].stName = string.Empty;
                    if (!string.IsNullOrEmpty(CadType.CastStFromObj(listViewItem2.Tag)))
                    {
                        // The name starts after the first double space. For "03  Foo", IndexOf
                        // returns 2, so nameStart is 4 and the saved name is "Foo".
                        nameStart = 2 + listViewItem2.Text.IndexOf("  ");
                        CommonSet.mDrawFieldL[nIndex].stName = listViewItem2.Text.Substring(nameStart);
                    }
                    nIndex++;
                }
            }
            finally
            {
                if (enumerator2 is IDisposable)
                {
                    (enumerator2 as IDisposable).Dispose();
                }
            }
        }
        nIndex = 1;
        if (CommonSet.mFieldB.nValMax > 0)
        {
            IEnumerator enumerator3 = default(IEnumerator);
            try
            {
                enumerator3 = lstColors2.Items.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    ListViewItem listViewItem3 = (ListViewItem)enumerator3.Current;
                    oleColor = CadType.CastToInt(listViewItem3.ToolTipText, 0);
                    CommonSet.mDrawFieldB[nIndex].mColor = ColorTranslator.FromOle(oleColor);
                    CommonSet.mDrawFieldB[nIndex].stName = string.Empty;
                    if (!string.IsNullOrEmpty(CadType.CastStFromObj(listViewItem3.Tag)))
                    {
                        nameStart = 2 + listViewItem3.Text.IndexOf("  ");
                        CommonSet.mDrawFieldB[nIndex].stName = listViewItem3.Text.Substring(nameStart);
                    }
                    nIndex++;
                }
            }
            finally
            {
                if (enumerator3 is IDisposable)
                {
                    (enumerator3 as IDisposable).Dispose();
                }
            }
        }
        // Only colors are saved for the O field, because its names cannot be edited.
        nIndex = 1;
        if (CommonSet.mFieldO.nValMax > 0)
        {
            foreach (ListViewItem item in lstColors3.Items)
            {
                oleColor = CadType.CastToInt(item.ToolTipText, 0);
                CommonSet.mDrawFieldO[nIndex].mColor = ColorTranslator.FromOle(oleColor);
                nIndex++;
            }
        }
        if (CommonSet.IsActiveNesting(true))
        {
            // Nesting colors start at slot 0, matching the i - 1 mapping in ImpostaColorsNesting.
            nIndex = 0;
            foreach (ListViewItem item2 in lstColors4.Items)
            {
                oleColor = CadType.CastToInt(item2.ToolTipText, 0);
                CommonSet.arrNestingColor[nIndex++] = ColorTranslator.FromOle(oleColor);
            }
        }
    }

    /// <summary>
    /// After a yes/no confirmation, puts each general row back to its default from mColorsDef. Only
    /// the rows change here; CommonSet.mColors is updated only by UpdateColors, and neither
    /// cntColor0 nor bEditColors is touched.
    /// </summary>
    private void btnClrIni_Click(object sender, EventArgs e)
    {
        if (isLoad)
        {
            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.LeggiMessaggio(1103, false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
            {
                int num = 0;
                IEnumerator enumerator = default(IEnumerator);
                try
                {
                    enumerator = lstColors0.Items.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                        num = CadType.CastToInt(listViewItem.Tag, -1);
                        // Rows whose tag is outside the mColors range have no default and are left
                        // as they are.
                        if (num >= 0 && num < CommonSet.mColors.Length)
                        {
                            listViewItem.ToolTipText = ColorTranslator.ToOle(CommonSet.mColorsDef[num]).ToString();
                            listViewItem.SubItems[1].BackColor = CommonSet.mColorsDef[num];
                        }
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only cells whose text is the "XXXXXX" sentinel are painted as a rectangle filled with their
    /// back color, so the sentinel text is never drawn.
    /// </summary>
    private void lstColors_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
    {
        if (!(e.SubItem.Text != "XXXXXX"))
        {
            using SolidBrush brush = new SolidBrush(e.SubItem.BackColor);
            e.Graphics.FillRectangle(brush, e.Bounds);
            e.DrawDefault = false;
        }
    }

    /// <summary>
    /// Copies the selected general row's caption and stored color into cntColor0.
    /// </summary>
    private void lstColors_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoad)
        {
            // isLoad is turned off so that setting the picker's color does not run
            // cntColor_SelectedColorChanged, which would write the value back to the row and raise
            // bEditColors.
            isLoad = false;
            if (lstColors0.SelectedItems.Count > 0)
            {
                int num = CadType.CastToInt(lstColors0.SelectedItems[0].ToolTipText, 0);
                cntColor0.Text = lstColors0.SelectedItems[0].Text;
                cntColor0.SelectedColor = ColorTranslator.FromOle(num);
            }
            isLoad = true;
        }
    }

    /// <summary>
    /// Stops the user from unchecking rows whose entry is not bFree by checking them again.
    /// </summary>
    private void lstColors_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
        if (isLoad)
        {
            // The guard is dropped because setting Checked again raises ItemChecked, and without
            // this the handler would run again.
            isLoad = false;
            int.TryParse(e.Item.Tag.ToString(), out var result);
            if (result >= 0 && result < CommonSet.mColors.Length && !CommonSet.mColors[result].bFree)
            {
                e.Item.Checked = true;
            }
            isLoad = true;
        }
    }

    /// <summary>
    /// Runs only while isLoad is set, so colors assigned by the selection handlers are not taken as
    /// edits. It stores the new color in the selected row's tooltip and swatch.
    /// </summary>
    private void cntColor_SelectedColorChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors0.SelectedItems.Count > 0)
        {
            lstColors0.SelectedItems[0].ToolTipText = ColorTranslator.ToOle(cntColor0.SelectedColor).ToString();
            lstColors0.SelectedItems[0].SubItems[1].BackColor = cntColor0.SelectedColor;
            bEditColors = true;
        }
    }

    /// <summary>
    /// Shows the selected L row in the label, name box and picker, with the guard off so that none
    /// of their change handlers rewrite the row.
    /// </summary>
    private void lstColors1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoad)
        {
            isLoad = false;
            if (lstColors1.SelectedItems.Count > 0)
            {
                int num = CadType.CastToInt(lstColors1.SelectedItems[0].ToolTipText, 0);
                lblColor1.Text = lstColors1.SelectedItems[0].Text;
                // Substring(4) removes the "NN  " prefix that ImpostaColorsL and
                // txtName1_TextChanged put in front of every caption.
                txtName1.Text = lblColor1.Text.Substring(4);
                cntColor1.SelectedColor = ColorTranslator.FromOle(num);
            }
            isLoad = true;
        }
    }

    private void cntColor1_SelectedColorChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors1.SelectedItems.Count > 0)
        {
            lstColors1.SelectedItems[0].ToolTipText = ColorTranslator.ToOle(cntColor1.SelectedColor).ToString();
            lstColors1.SelectedItems[0].SubItems[1].BackColor = cntColor1.SelectedColor;
            bEditColors = true;
        }
    }

    /// <summary>
    /// Rebuilds the selected row's caption from its position and the typed name, and tags it "*"
    /// when a name is present.
    /// </summary>
    private void txtName1_TextChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors1.SelectedItems.Count > 0)
        {
            int num = lstColors1.SelectedItems[0].Index + 1;
            // An empty name falls back to the field's default text plus " 0" and the row number.
            // For example, row 3 gets " 03" and row 12 gets " 012".
            lstColors1.SelectedItems[0].Text = num.ToString("0#") + "  " + (string.IsNullOrEmpty(txtName1.Text) ? (CommonSet.LeggiMessaggioField('L', -1, true) + " 0" + num.ToString()) : txtName1.Text);
            lstColors1.SelectedItems[0].Tag = (string.IsNullOrEmpty(txtName1.Text) ? string.Empty : "*");
        }
    }

    /// <summary>
    /// Same as lstColors1_SelectedIndexChanged, but for the B list, label and picker.
    /// </summary>
    private void lstColors2_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoad)
        {
            isLoad = false;
            if (lstColors2.SelectedItems.Count > 0)
            {
                int num = CadType.CastToInt(lstColors2.SelectedItems[0].ToolTipText, 0);
                lblColor2.Text = lstColors2.SelectedItems[0].Text;
                txtName2.Text = lblColor2.Text.Substring(4);
                cntColor2.SelectedColor = ColorTranslator.FromOle(num);
            }
            isLoad = true;
        }
    }

    /// <summary>
    /// Same as cntColor1_SelectedColorChanged, but writes the B picker's color to the selected B
    /// row.
    /// </summary>
    private void cntColor2_SelectedColorChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors2.SelectedItems.Count > 0)
        {
            lstColors2.SelectedItems[0].ToolTipText = ColorTranslator.ToOle(cntColor2.SelectedColor).ToString();
            lstColors2.SelectedItems[0].SubItems[1].BackColor = cntColor2.SelectedColor;
            bEditColors = true;
        }
    }

    /// <summary>
    /// Same as txtName1_TextChanged, but uses the B field's default text when the name is empty.
    /// </summary>
    private void txtName2_TextChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors2.SelectedItems.Count > 0)
        {
            int num = lstColors2.SelectedItems[0].Index + 1;
            lstColors2.SelectedItems[0].Text = num.ToString("0#") + "  " + (string.IsNullOrEmpty(txtName2.Text) ? (CommonSet.LeggiMessaggioField('B', -1, true) + " 0" + num.ToString()) : txtName2.Text);
            lstColors2.SelectedItems[0].Tag = (string.IsNullOrEmpty(txtName2.Text) ? string.Empty : "*");
        }
    }

    /// <summary>
    /// Same as lstColors1_SelectedIndexChanged, but for the O list; its name box only displays the
    /// name.
    /// </summary>
    private void lstColors3_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoad)
        {
            isLoad = false;
            if (lstColors3.SelectedItems.Count > 0)
            {
                int num = CadType.CastToInt(lstColors3.SelectedItems[0].ToolTipText, 0);
                lblColor3.Text = lstColors3.SelectedItems[0].Text;
                txtName3.Text = lblColor3.Text.Substring(4);
                cntColor3.SelectedColor = ColorTranslator.FromOle(num);
            }
            isLoad = true;
        }
    }

    /// <summary>
    /// Writes the O picker's color to the selected O row and marks the colors as edited.
    /// </summary>
    private void cntColor3_SelectedColorChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors3.SelectedItems.Count > 0)
        {
            lstColors3.SelectedItems[0].ToolTipText = ColorTranslator.ToOle(cntColor3.SelectedColor).ToString();
            lstColors3.SelectedItems[0].SubItems[1].BackColor = cntColor3.SelectedColor;
            bEditColors = true;
        }
    }

    private void txtName3_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// After confirmation, resets each nesting row to StandardNestingColor for its position,
    /// counted from 0, and changes only the list until UpdateColors runs.
    /// </summary>
    private void btnClrNestIni_Click(object sender, EventArgs e)
    {
        if (isLoad && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.LeggiMessaggio(1103, false), MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.Yes)
        {
            int num = 0;
            IEnumerator enumerator = default(IEnumerator);
            try
            {
                enumerator = lstColors4.Items.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ListViewItem listViewItem = (ListViewItem)enumerator.Current;
                    // The swatch is set first and its color is then copied to the tooltip, so both
                    // hold the same standard color.
                    listViewItem.SubItems[1].BackColor = CommonSet.StandardNestingColor(num++);
                    listViewItem.ToolTipText = ColorTranslator.ToOle(listViewItem.SubItems[1].BackColor).ToString();
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Shows the selected nesting row's caption and color in cntColor4 while the guard is off.
    /// </summary>
    private void lstColors4_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (isLoad)
        {
            isLoad = false;
            if (lstColors4.SelectedItems.Count > 0)
            {
                int num = CadType.CastToInt(lstColors4.SelectedItems[0].ToolTipText, 0);
                cntColor4.Text = lstColors4.SelectedItems[0].Text;
                cntColor4.SelectedColor = ColorTranslator.FromOle(num);
            }
            isLoad = true;
        }
    }

    /// <summary>
    /// Writes the nesting picker's color to the selected nesting row's tooltip and swatch, and
    /// marks the colors as edited.
    /// </summary>
    private void cntColor4_SelectedColorChanged(object sender, EventArgs e)
    {
        if (isLoad && lstColors4.SelectedItems.Count > 0)
        {
            lstColors4.SelectedItems[0].ToolTipText = ColorTranslator.ToOle(cntColor4.SelectedColor).ToString();
            lstColors4.SelectedItems[0].SubItems[1].BackColor = cntColor4.SelectedColor;
            bEditColors = true;
        }
    }
}
