/*
 * Puts the main window into an empty, disabled starting state, then switches menu commands and
 * panels on or off from shared CommonSet state. InitializeForm clears the tree, builds the cadWork
 * property rows with ids 1 to 14 and their editor options, fills the three combo columns of
 * dataPars, and adjusts layout for right-to-left. It ends by calling EnableMenuItems and
 * StateMenuItems. SettaFaceMenu reads a key check, the password level and static CommonSet fields
 * such as m_IsProgram, m_CopWork and the clipboard flags, and sets each command's Enabled flag.
 * Because that state lives in CommonSet, the controls only reflect it after SettaFaceMenu runs
 * again.
 */
using System;
using System.ComponentModel;
using DevComponents.AdvTree;
using RalneVo.RenraDexDev;
using RalneVo.SplashAbout.v2;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using System.Timers;

#nullable disable
namespace RalneVo.RenraDexDev;

public partial class FormMain : Office2007Form
{
    /// <summary>
    /// Leaves every panel disabled, so nothing becomes usable until SettaFaceMenu enables it.
    /// </summary>
    private void InitializeForm()
    {
        // One holder is reused for each property just created. The casts to CadEditBox assume
        // CreateProperty returns that type for these masks and editors.
        Property _With15 = null;
        barGroup.Enabled = false;
        treeGroup.Nodes.Clear();
        treeGroup.DragDropEnabled = false;
        treeGroup.DragDropNodeCopyEnabled = false;
        treeGroup.Enabled = false;
        barWork.Enabled = false;
        lblWork.Text = string.Empty;

        // The property grid takes its mirroring from the CommonSet settings, not from the form.
        cadWork.RightToLeft = CommonSet.mRightToLeft;
        cadWork.RightToLeftLayout = CommonSet.mRightToLeftLayout;
        // Clear runs inside the BeginUpdate/EndUpdate pair, so rows from an earlier call are
        // dropped before ids 1 to 14 are created again.
        cadWork.BeginUpdate();
        cadWork.Clear();

        _With15 = cadWork.CreateProperty(1, CommonSet.LeggiMessaggio(230), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(950);
        ((CadEditBox)_With15).ReadOnly = true;
        // Property 2 must not be empty, accepts only alphanumeric input, forces upper case and is
        // capped at 10 characters.
        _With15 = cadWork.CreateProperty(2, CommonSet.LeggiMessaggio(241), Mask.Stringa, MaskEditor.StringaEdit);
        _With15.Description = CommonSet.LeggiMessaggio(951);
        ((CadEditBox)_With15).AllowNull = false;
        ((CadEditBox)_With15).AlphaNumeric = true;
        ((CadEditBox)_With15).CharacterCasing = CharacterCasing.Upper;
        ((CadEditBox)_With15).MaxLenght = 10;
        _With15 = cadWork.CreateProperty(3, CommonSet.LeggiMessaggio(240), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(952);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).ReadOnly = false;
        // The combo properties (ids 4, 5 and 8) get fixed lists of three, six and two items and
        // are then set ReadOnly.
        _With15 = cadWork.CreateProperty(4, CommonSet.LeggiMessaggio(256), Mask.Stringa, MaskEditor.StringaCombo);
        ((CadEditBox)_With15).ListItems = new[]
        {
            CommonSet.LeggiMessaggio(270),
            CommonSet.LeggiMessaggio(271),
            CommonSet.LeggiMessaggio(272)
        };
        _With15.Description = CommonSet.LeggiMessaggio(953);
        ((CadEditBox)_With15).ReadOnly = true;
        _With15 = cadWork.CreateProperty(5, CommonSet.LeggiMessaggio(235), Mask.Stringa, MaskEditor.StringaCombo);
        ((CadEditBox)_With15).ListItems = new[]
        {
            CommonSet.LeggiMessaggio(274),
            CommonSet.LeggiMessaggio(275),
            CommonSet.LeggiMessaggio(276),
            CommonSet.LeggiMessaggio(277),
            CommonSet.LeggiMessaggio(278),
            CommonSet.LeggiMessaggio(279)
        };
        _With15.Description = CommonSet.LeggiMessaggio(954);
        ((CadEditBox)_With15).ReadOnly = true;
        // Ids 6 and 7 are bounded from 0 to 100. Their description joins the base text, a fixed
        // separator and message 130 filled with MinValue and MaxValue read back from the box, so
        // the bounds must be set before this line for the text to show them.
        _With15 = cadWork.CreateProperty(6, CommonSet.LeggiMessaggio(236), Mask.Testo, MaskEditor.StringaEdit);
        ((CadEditBox)_With15).MinValue = 0;
        ((CadEditBox)_With15).MaxValue = 100;
        _With15.Description = CommonSet.LeggiMessaggio(955) + StringTable.U43RJ2rilf(16034) + CommonSet.ReplaceMultMessaggio(130, ((CadEditBox)_With15).MinValue.ToString(), ((CadEditBox)_With15).MaxValue.ToString());
        _With15 = cadWork.CreateProperty(7, CommonSet.LeggiMessaggio(237), Mask.Testo, MaskEditor.StringaEdit);
        ((CadEditBox)_With15).MinValue = 0;
        ((CadEditBox)_With15).MaxValue = 100;
        _With15.Description = CommonSet.LeggiMessaggio(956) + StringTable.U43RJ2rilf(16034) + CommonSet.ReplaceMultMessaggio(130, ((CadEditBox)_With15).MinValue.ToString(), ((CadEditBox)_With15).MaxValue.ToString());
        _With15 = cadWork.CreateProperty(8, CommonSet.LeggiMessaggio(239), Mask.Stringa, MaskEditor.StringaCombo);
        ((CadEditBox)_With15).ListItems = new[] { CommonSet.LeggiMessaggio(280), CommonSet.LeggiMessaggio(281) };
        _With15.Description = CommonSet.LeggiMessaggio(957);
        ((CadEditBox)_With15).ReadOnly = true;
        // Ids 9 through 14 share one setup: null and spaces allowed, at most 350 characters, a
        // cancel button, read-only in place, and the editor opened with F2.
        _With15 = cadWork.CreateProperty(9, CommonSet.LeggiMessaggio(247), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(958);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).MaxLenght = 350;
        ((CadEditBox)_With15).ShowCancel = true;
        ((CadEditBox)_With15).ReadOnly = true;
        ((CadEditBox)_With15).ActiveEditorKey = ActiveEditorKeys.F2Key;
        // Id 10 is created after id 13, so the creation order here is 9, 11, 12, 13, 10, 14 rather
        // than numeric.
        _With15 = cadWork.CreateProperty(11, CommonSet.LeggiMessaggio(243), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(960);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).MaxLenght = 350;
        ((CadEditBox)_With15).ShowCancel = true;
        ((CadEditBox)_With15).ReadOnly = true;
        ((CadEditBox)_With15).ActiveEditorKey = ActiveEditorKeys.F2Key;
        _With15 = cadWork.CreateProperty(12, CommonSet.LeggiMessaggio(244), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(961);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).MaxLenght = 350;
        ((CadEditBox)_With15).ShowCancel = true;
        ((CadEditBox)_With15).ReadOnly = true;
        ((CadEditBox)_With15).ActiveEditorKey = ActiveEditorKeys.F2Key;
        _With15 = cadWork.CreateProperty(13, CommonSet.LeggiMessaggio(245), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(962);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).MaxLenght = 350;
        ((CadEditBox)_With15).ShowCancel = true;
        ((CadEditBox)_With15).ReadOnly = true;
        ((CadEditBox)_With15).ActiveEditorKey = ActiveEditorKeys.F2Key;
        _With15 = cadWork.CreateProperty(10, CommonSet.LeggiMessaggio(242), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(959);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).MaxLenght = 350;
        ((CadEditBox)_With15).ShowCancel = true;
        ((CadEditBox)_With15).ReadOnly = true;
        ((CadEditBox)_With15).ActiveEditorKey = ActiveEditorKeys.F2Key;
        _With15 = cadWork.CreateProperty(14, CommonSet.LeggiMessaggio(246), Mask.Stringa, MaskEditor.StringaMultiline);
        _With15.Description = CommonSet.LeggiMessaggio(963);
        ((CadEditBox)_With15).AllowNull = true;
        ((CadEditBox)_With15).AllowSpace = true;
        ((CadEditBox)_With15).MaxLenght = 350;
        ((CadEditBox)_With15).ShowCancel = true;
        ((CadEditBox)_With15).ReadOnly = true;
        ((CadEditBox)_With15).ActiveEditorKey = ActiveEditorKeys.F2Key;

        // Closes the update bracket. The grid then stays disabled with an empty Tag until
        // SettaFaceMenu enables it.
        cadWork.EndUpdate();
        cadWork.Enabled = false;
        cadWork.Tag = string.Empty;

        dataPars.Enabled = false;
        dataPars.RightToLeft = RightToLeft;
        // Setting RowCount to 0 empties the parameter grid. Each combo column, looked up by name,
        // then gets three fixed items.
        dataPars.RowCount = 0;
        ((DataGridViewComboBoxColumn)dataPars.Columns[StringTable.U43RJ2rilf(13114)]).Items.AddRange(new object[]
        {
            CommonSet.LeggiMessaggio(285),
            CommonSet.LeggiMessaggio(286),
            CommonSet.LeggiMessaggio(287)
        });
        ((DataGridViewComboBoxColumn)dataPars.Columns[StringTable.U43RJ2rilf(9382)]).Items.AddRange(new object[]
        {
            CommonSet.LeggiMessaggio(290),
            CommonSet.LeggiMessaggio(291),
            CommonSet.LeggiMessaggio(292)
        });
        ((DataGridViewComboBoxColumn)dataPars.Columns[StringTable.U43RJ2rilf(13318)]).Items.AddRange(new object[]
        {
            CommonSet.LeggiMessaggio(293),
            CommonSet.LeggiMessaggio(294),
            CommonSet.LeggiMessaggio(295)
        });
        barPars.Enabled = false;

        SplashScreen.Status = CommonSet.LeggiMessaggio(886);
        CommonSet.ApplyMessagesToForm(this, false, true);
        // With a right-to-left layout the tree itself stays left-to-right, while both toolbars
        // dock on the right edge.
        if (CommonSet.mRightToLeftLayout)
        {
            treeGroup.RightToLeft = RightToLeft.No;
            barGroup.Dock = DockStyle.Right;
            barPars.Dock = DockStyle.Right;
        }

        // The header text of this column gets a fixed suffix appended with +=, after
        // ApplyMessagesToForm has run on the form.
        dataPars.Columns[StringTable.U43RJ2rilf(9422)].HeaderText += StringTable.U43RJ2rilf(16042);

        SplashScreen.Status = CommonSet.LeggiMessaggio(887);
        EnableMenuItems();
        StateMenuItems();
    }

    private void EnableMenuItems()
    {
        // The machine-settings command is shown only when mSettingMachine is positive; its
        // shortcuts are always cleared.
        idSetMac.Visible = CommonSet.mSettingMachine > 0;
        idSetPsw.Shortcuts.Clear();
    }

    private void StateMenuItems()
    {
    }

    private void SettaFaceMenu()
    {
        // flag is the result of CommonSet.LeggiChiave and is forced to false when mEssentialCad is
        // set. Nearly every command below requires flag.
        bool flag = CommonSet.LeggiChiave(this, false, true, false);
        if (CommonSet.mEssentialCad)
        {
            flag = false;
        }

        // The level is counted only when flag holds, otherwise it is 0. Open and the settings
        // commands need level 2 or more.
        short num = (short)(flag ? CommonSet.CurrentPasswordLevel : 0);
        // This local is a scratch condition reused for several command groups below and is
        // distinct from CommonSet.m_IsProgram. Each reassignment starts a new group.
        bool mIsProgram = false;
        idFileOpen.Enabled = flag & ((num >= 2) ? true : false);
        idFileOpenEx.Enabled = flag & ((num >= 2) ? true : false);
        idFileSave.Enabled = flag && CommonSet.CanWriteProgram();
        // Print and close depend only on whether a program is open, not on flag or the password
        // level.
        idFilePrint.Enabled = CommonSet.m_IsProgram;
        idFileClose.Enabled = CommonSet.m_IsProgram;
        idSetCustom.Enabled = flag && !CommonSet.m_IsProgram && num >= 2;
        idSetMac.Enabled = flag && !CommonSet.m_IsProgram && num >= 2;
        // The account command is both shown and enabled only with flag, mEnHighCad, level 2 or
        // more, and no program open.
        mIsProgram = flag && CommonSet.mEnHighCad && num >= 2 && !CommonSet.m_IsProgram;
        idSetAccount.Visible = mIsProgram;
        idSetAccount.Enabled = mIsProgram;
        treeGroup.Enabled = CommonSet.m_IsProgram;
        barGroup.Enabled = CommonSet.m_IsProgram;
        mIsProgram = flag && CommonSet.CanWriteProgram();
        idNodeNew.Enabled = mIsProgram;
        // Rename and cut need write permission, a current node, m_CopWork at or below 0, and a
        // node name different from one fixed string. Cut also needs no selection or a selected
        // node without children. Example: with write permission and a selected node that has 2
        // children, rename is enabled and cut is not.
        idNodeRename.Enabled = mIsProgram && CommonSet.m_ActualNode != null && CommonSet.m_CopWork <= 0 && CommonSet.m_ActualNode.Name != StringTable.U43RJ2rilf(9342);
        idNodeCut.Enabled = (mIsProgram && CommonSet.m_ActualNode != null && CommonSet.m_CopWork <= 0 && CommonSet.m_ActualNode.Name != StringTable.U43RJ2rilf(9342)) && (treeGroup.SelectedNode == null || treeGroup.SelectedNode.Nodes.Count <= 0);
        idNodeSellOff.Enabled = flag && CommonSet.m_IsProgram;
        idWorkNew.Enabled = mIsProgram;
        // Cloning also needs a current work (m_CopWork > 0) and m_bCanView.
        idWorkClone.Enabled = mIsProgram && CommonSet.m_CopWork > 0 && CommonSet.m_bCanView;
        idWorkCut.Enabled = mIsProgram && CommonSet.mCadWorks.CountWorks > 0;
        idWorkCopy.Enabled = flag && CommonSet.m_IsProgram && CommonSet.mCadWorks.CountWorks > 0;
        idWorkPaste.Enabled = mIsProgram && CommonSet.m_bIsClipWork;
        idWorkFind.Enabled = flag && CommonSet.m_IsProgram && CommonSet.mCadWorks.CountWorks > 0;
        // The single & gives the same result as && here because both operands are bool.
        idWorkReplace.Enabled = flag & mIsProgram && CommonSet.mCadWorks.CountWorks > 0;
        // The work panel, property grid and view command need an open program, viewing allowed and
        // m_CopWork > 0. The following line narrows this to write permission for test and move.
        mIsProgram = flag && CommonSet.m_IsProgram && CommonSet.m_bCanView && CommonSet.m_CopWork > 0;
        barWork.Enabled = mIsProgram;
        cadWork.Enabled = mIsProgram;
        idWorkView.Enabled = mIsProgram;
        mIsProgram = mIsProgram && CommonSet.CanWriteProgram();
        idWorkTest.Enabled = mIsProgram;
        idWorkUp.Enabled = mIsProgram;
        idWorkDown.Enabled = mIsProgram;
        // The same condition is rebuilt because mIsProgram was narrowed to write permission just
        // above.
        mIsProgram = flag && CommonSet.m_IsProgram && CommonSet.m_bCanView && CommonSet.m_CopWork > 0;
        dataPars.Enabled = mIsProgram;
        barPars.Enabled = mIsProgram;
        mIsProgram = mIsProgram && CommonSet.CanWriteProgram();
        idParNew.Enabled = mIsProgram;
        // Moving a parameter needs at least two rows and cutting needs at least one. Example: with
        // RowCount 1, cut is enabled and up and down are disabled.
        idParUp.Enabled = mIsProgram && dataPars.RowCount > 1;
        idParDown.Enabled = mIsProgram && dataPars.RowCount > 1;
        idParCut.Enabled = mIsProgram && dataPars.RowCount > 0;
        // Copying parameters does not need write permission, only flag, an open program, a
        // non-zero m_CopWork and at least one row.
        idParCopy.Enabled = flag && CommonSet.m_IsProgram && CommonSet.m_CopWork != 0 && dataPars.RowCount != 0;
        idParPaste.Enabled = mIsProgram && CommonSet.m_bIsClipPar;
        // StateMenuItems has an empty body here, so this call changes nothing.
        StateMenuItems();
    }
}
