/*
 * Runs the explode tool on the current piece's machinings in two calls to the CAD piece. A CHECK
 * call first returns pipe-separated counts: machinings copied, base machinings deleted and
 * multiples found. The user then answers the needed questions, and the real call runs with the
 * options they chose. ASCII callers skip the duplication question and always run silently.
 * Interactive exits go through CommonExitTool with -1, while ASCII callers mostly just get false
 * back.
 */
namespace RalneVo.TaltaNo
{
    #region Using Directives

    using System;
    using System.IO;
    using System.Windows.Forms;
    using RalneVo.CadEditControl.v2;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadPiece.v2;

    #endregion

    public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region Private Methods

        /// <summary>
        /// Returns false when the command is refused or cancelled. Returns true once an explode
        /// call has run, including when the CHECK call comes back with a non-zero code.
        /// </summary>
        private bool ToolExplode(bool bFromAscii)
        {
            // Leaves before anything is reported, with no exit handling, when there is no piece or
            // IsFaceNoSIDE is set.
            if (!CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE)
            {
                return false;
            }

            cntCommand.ReportCommand(string.Concat("\"", CommonSet.m_stCommandCaption, "\" "), false, false, false);

            // Both branches below overwrite this. The choice is written back to mApplyCopia only
            // after every confirmation has passed.
            bool bMakeCopy = CommonSet.mApplyCopia;
            // With no free machinings on the active face, ASCII callers get a bare false with no
            // message and no exit call.
            if (CommonSet.nLavActFace_Free == 0)
            {
                if (!bFromAscii)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(168, false),
                                            CommonSet.m_stCommandCaption, MessageBoxButtons.OK,
                                            MessageBoxIcon.Information, false);

                    CommonExitTool(-1, false, false, false, 0, false, false);
                }

                return false;
            }

            CAD_SELLAV eMatchFlag = CAD_SELLAV.ALBLAV_PROG;   // indice del match
            // ToolFilterMatch may change eMatchFlag. That value then sets the SEL_LAVORO parameter
            // and the selection text in the report.
            if (!ToolFilterMatch(true, true, false, true, "", "", ref eMatchFlag, true))
            {
                if (!bFromAscii)
                {
                    CommonExitTool(-1, false, false, false, 0, false, false);
                }
                return false;
            }

            //Messaggio sulla duplicazione

            bool llsid1 = !bFromAscii && !CommonSet.IsCommandSilent("EXP3D");
            // Silent or ASCII runs never make copies, whatever mApplyCopia holds.
            if (!llsid1)
            {
                bMakeCopy = false;
            }
            else
            {
                DialogResult llconfermaduplica = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(178, false),
                                        CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Question, false);

                if (llconfermaduplica == DialogResult.Cancel)
                {
                    CommonExitTool(-1, false, false, false, 0, false, false);
                    return false;
                }

                bMakeCopy = (llconfermaduplica == DialogResult.Yes);
            }

            // The <DUMMY> placeholder in message 790 becomes the quoted caption. When
            // bSelectedMatch is set, the match wording is used instead of the one for eMatchFlag.
            String stStr = CommonSet.LeggiMessaggio(790, false).Replace("<DUMMY>", string.Concat("\"", CommonSet.m_stCommandCaption, "\"")) +
                            " " + CommonSet.SelectLavMessaggio(CommonSet.bSelectedMatch ? CAD_SELLAV.ALBLAV_MATCH : eMatchFlag);
            if (bMakeCopy)
            {
                stStr += " " + CommonSet.LeggiMessaggio(794, false);
            }

            cntCommand.ReportCommand(stStr, false, false, false);

            String staltri = "";
            // The enum is sent as its Int16 value. A flag worth 3 with copying gives
            // "SEL_LAVORO=3|MAKE_COPY".
            String stpar = "SEL_LAVORO=" + ((Int16)eMatchFlag).ToString();
            if (bMakeCopy)
            {
                stpar += "|MAKE_COPY";
            }

            String llparam = "";
            if (CommonSet.mLevelAccount)
            {
                llparam += "QUOTE";
            }

            // The "CHECK|" prefix makes this a trial call, and staltri holds the counts parsed
            // below. A non-zero code ends the tool with that code.
            short llresult = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_EXPLODE, "CHECK|" + stpar, "", llparam, "", ref staltri);
            if (llresult != 0)
            {
                CommonExitTool(llresult, false, false, false, 0, false, false);
                return true;
            }

            int llcopied = 0;
            int lldeletedbase = 0;
            int llmulti = 0;

            CadStr.SbufToOneField(staltri, "LAVORI_COPIATI=", "|", ref llcopied);
            CadStr.SbufToOneField(staltri, "DELETE_BASE=", "|", ref lldeletedbase);
            CadStr.SbufToOneField(staltri, "NUM_MULTIPLI=", "|", ref llmulti);

            // A positive DELETE_BASE means base machinings would be removed. This question is
            // shown to ASCII callers too, and refusing it ends the command.
            if (lldeletedbase > 0)
            {
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1338, false),
                        CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, false) != DialogResult.Yes)
                {
                    if (!bFromAscii)
                    {
                        CommonExitTool(-1, false, false, false, 0, false, false);
                    }
                    return false;
                }
            }

            // Only now, after every confirmation, is the copy choice stored and the menu disabled.
            CommonSet.mApplyCopia = bMakeCopy;
            StateMenuItems(false);

            // llnloop is 1 for a non-PROG selection that reports multiples. It is also 1 for a
            // PROG selection that has linked entries and where prog_Setup differs from prog_End.
            // Only then is message 181 offered.
            int llnloop = ((eMatchFlag != CAD_SELLAV.ALBLAV_PROG && llmulti > 0) ||
                            (eMatchFlag == CAD_SELLAV.ALBLAV_PROG &&
                             CommonSet.actLinkedList > 0 && CommonSet.prog_Setup != CommonSet.prog_End)) ? 1 : 0;

            // Flags are joined with pipes. Without QUOTE the list starts with a separator, e.g.
            // "|SILENT". An account level that keeps the base and ticks the check gives
            // "QUOTE|KEEPBASE|SILENT".
            if (!llsid1)
            {
                llparam += "|SILENT";
            }
            else if (!CommonSet.IsLevelEssential(true) && llcopied > 0)
            {
                // The task dialog is used only for interactive runs that would copy machinings and
                // are not at the essential level. It offers two command buttons, plus the message
                // 181 check box when llnloop is set.
                CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                CadTaskDialog.TraceCategory = "DOCA";
                CadTaskDialog.ShowTaskStruct.Initialize();
                CadTaskDialog.ShowTaskStruct.Title = CommonSet.m_stCommandCaption;
                CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1355, false);

                if (llnloop > 0)
                {
                    CadTaskDialog.ShowTaskStruct.VerificationText = CommonSet.LeggiMessaggio(181, false);
                }

                CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(237, false) + "|" +
                                                              CommonSet.LeggiMessaggio(238, false);
                CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.YesNo | eTaskDialogButtons.Cancel;
                CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);

                if (File.Exists(CommonSet.sz_LanleRioHelp))
                {
                    CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
                    CadTaskDialog.ShowTaskStruct.param = "K=BASE_3D";
                }

                DialogResult llResult = CadTaskDialog.ShowTaskDialogBox(this);
                // Resets the shared dialog structure so these settings do not carry into the next
                // task dialog.
                CadTaskDialog.ShowTaskStruct.Initialize();

                if (llResult == DialogResult.Cancel)
                {
                    CommonExitTool(-1, false, false, false, 0, false, false);
                    return false;
                }

                // A command button result of 1 asks the tool to keep the base machinings.
                if (CadTaskDialog.CommandButtonResult == 1)
                {
                    llparam += "|KEEPBASE";
                }

                if (llnloop > 0 && CadTaskDialog.VerificationChecked)
                {
                    llparam += "|SILENT";
                }
            }
            else if (llnloop > 0)
            {
                // Reached when nothing would be copied or at the essential level, and only if
                // llnloop is set. Yes runs the remaining items silently.
                DialogResult llResult = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(181, false),
                        CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question, false);

                if (llResult == DialogResult.Cancel)
                {
                    CommonExitTool(-1, false, false, false, 0, false, false);
                    return false;
                }

                if (llResult == DialogResult.Yes)
                {
                    llparam += "|SILENT";
                }
            }

            SetAllStatusFree(1, true);

            // The real call drops the CHECK prefix and passes the caption with spaces turned to
            // underscores, so "Explode 3D" becomes "Explode_3D".
            llresult = CommonSet.mCadPiece.Tool(CAD_TOOL.TOOL_EXPLODE, stpar, "", llparam, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref staltri);
            // The counts are cleared before re-reading so the summary reflects this call rather
            // than the CHECK call.
            llcopied = 0;
            lldeletedbase = 0;
            CadStr.SbufToOneField(staltri, "LAVORI_COPIATI=", "|", ref llcopied);
            CadStr.SbufToOneField(staltri, "DELETE_BASE=", "|", ref lldeletedbase);
            // If both cases apply, messages 1339 and 236 are joined with a newline into one
            // information box.
            if (llcopied > 0 || lldeletedbase > 0)
            {
                stStr = String.Empty;
                if (lldeletedbase > 0)
                {
                    stStr = CommonSet.LeggiMessaggio(1339, false);
                }

                if (llcopied > 0)
                {
                    stStr += (lldeletedbase > 0 ? "\n" : "") + CommonSet.LeggiMessaggio(236, false);
                }

                CommonSet.MessageShow(this, stStr, CommonSet.m_stCommandCaption, MessageBoxButtons.OK,
                        MessageBoxIcon.Information, false);
            }

            // The second argument is true whenever the tool returned any text in staltri.
            CommonExitTool(llresult, String.IsNullOrEmpty(staltri) ? false : true, false, false, 0, false, false);

            return true;
        }

        #endregion Private Methods
    }
}
