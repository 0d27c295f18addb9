/*
 * Creates a boot entry by copying the current Windows boot entry with bcdedit, makes the copy the
 * default and sets its processor options, and can later delete that copy. Every command goes
 * through CmdFeedback.RunCommand, and its captured output is parsed line by line. DoBcdEdit reads
 * the current description through GetBcdProperty, strips an earlier suffix, copies the entry,
 * pulls the new GUID from the output, then deletes any previously recorded copy before recording
 * the new one. The MPCfgId value under the software key is the state shared between DoBcdEdit and
 * UnDoBcdEdit.
 */
using System;
using Microsoft.Win32;
using System.Management;
using System.IO;

namespace RttlsBCD
{
    class BcdEditInterface
    {
        CmdFeedback cmdFeedback;
        /// <summary>
        /// Both keys are opened, or created if absent, as soon as the object is constructed, so
        /// constructing one needs write access to HKLM.
        /// </summary>
        RegistryKey regkey_sw = Registry.LocalMachine.CreateSubKey(@"Software\RennoLix\RTX");
        RegistryKey regkey_ctrl = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\RTX");
        /// <summary>
        /// Registry value name holding the GUID of the boot entry last created by DoBcdEdit.
        /// </summary>
        string RegVal_CfgID = "MPCfgId";

        public BcdEditInterface()
        {
            cmdFeedback = new CmdFeedback();
        }

        public bool DoBcdEdit(bool Shared, int NumberOfWinProcessors, int NumberOfRtssProcessors)
        {
            int i;
            // GetBcdProperty returns "" when nothing matches, so the copy is then described as
            // just " - RTX Shared" or " - RTX Dedicated".
            string sBcdDesc = GetBcdProperty("{current}", "description");
            // check if "description" includes " - RTX Dedicated" or " - RTX Shared"
            // if so, chop that part off for sBcdDesc
            if (sBcdDesc.Contains(" - RTX Dedicated"))
            {
                // Cuts at the suffix so copies of copies don't stack suffixes, e.g. "Boot A - RTX
                // Dedicated" becomes "Boot A".
                i = sBcdDesc.IndexOf(" - RTX Dedicated");
                sBcdDesc = sBcdDesc.Substring(0, i);
            }
            if (sBcdDesc.Contains(" - RTX Shared"))
            {
                i = sBcdDesc.IndexOf(" - RTX Shared");
                sBcdDesc = sBcdDesc.Substring(0, i);
            }
            // Quotes are removed because the description is placed inside a quoted /d argument.
            sBcdDesc = sBcdDesc.Replace("\"", "");

            StreamReader feedback;
            // run BCDEDIT /copy
            if (Shared)
                cmdFeedback.RunCommand(@"BCDEdit", "/copy {current} /d \"" + sBcdDesc + " - RTX Shared\"", out feedback);
            else
                cmdFeedback.RunCommand(@"BCDEdit", "/copy {current} /d \"" + sBcdDesc + " - RTX Dedicated\"", out feedback);
            
            // get the GUID for this instance
            string szFeedback = "";
            string sGUID = "";
            
            // Only the first output line of /copy is examined for the GUID.
            if (feedback.EndOfStream == false)
            {
                szFeedback = feedback.ReadLine();
            }

            if (szFeedback.Contains("{"))
            {
                // 38 characters are the braces plus the 36-character GUID text; a line with fewer
                // characters after '{' makes Substring throw ArgumentOutOfRangeException.
                sGUID = szFeedback.Substring(szFeedback.IndexOf('{'), 38);
            }

            // Returning here happens before any delete or registry write, so a failed copy changes
            // nothing else.
            if (sGUID == "")
                return false;

            
            // make sure we delete any previously created RTX copy of Default
            string sRtxBootEntry;
            // An absent value casts to null, and IsNullOrEmpty then skips the delete.
            sRtxBootEntry = (string)regkey_sw.GetValue(RegVal_CfgID);
            if (!string.IsNullOrEmpty(sRtxBootEntry)) // delete old entry
            {
                // This must happen before SetValue below overwrites the only record of the old
                // GUID.
                cmdFeedback.RunCommand(@"BCDEdit", "/delete " + sRtxBootEntry, out feedback);
            }

            // write data to registry
            regkey_sw.SetValue(RegVal_CfgID, sGUID);
            // BCDEdit /default {GUID}
            cmdFeedback.RunCommand(@"BCDEdit", "/default " + sGUID, out feedback);
            // BCDEdit /set {GUID} custom:0x12000030 "RTXMP_S"    (0x12000030== BcdOSLoaderInteger_Rtx), only on shared mode
            //   BCDEdit /deletevalue {GUID} custom:0x12000030  (0x12000030== BcdOSLoaderInteger_Rtx), on dedicated mode
            if (Shared)
            {
                // The value is wrapped in quotes on the command line; NUMPROC is set in both
                // modes, while the custom element is set only here and removed in dedicated mode.
                SetBcdProperty(sGUID, "custom:0x12000030", "\"RTXMP_S\"");
                // BCDEdit /set {GUID} numproc (NumberOfWinProcessors);
                SetBcdProperty(sGUID, "NUMPROC", NumberOfWinProcessors.ToString());
            }
            else
            {
                RemoveBcdProperty(sGUID, "custom:0x12000030");
                // BCDEdit /set {GUID} numproc (NumberOfWinProcessors);
                SetBcdProperty(sGUID, "NUMPROC", NumberOfWinProcessors.ToString());
            }
            // set HKLM\System\CCS\Control\RTX, NumberOfRtssProcessorsRequest (NumberOfRtssProcessors)
            regkey_ctrl.SetValue("NumberOfRtssProcessorsRequest", NumberOfRtssProcessors);
            
            return true;
        }

        /// <summary>
        /// Always returns true; the bcdedit output is not read. RemoveBcdProperty below behaves the
        /// same way.
        /// </summary>
        public bool SetBcdProperty(string sGUID, string sProperty, string sValue)
        {
            StreamReader feedback;
            cmdFeedback.RunCommand(@"BCDEdit", "/set " + sGUID + " " + sProperty + " " + sValue, out feedback);

            return true;
        }

        public bool RemoveBcdProperty(string sGUID, string sProperty)
        {
            StreamReader feedback;
            cmdFeedback.RunCommand(@"BCDEdit", "/deletevalue " + sGUID + " " + sProperty, out feedback);

            return true;
        }

        public bool UnDoBcdEdit()
        {
            StreamReader feedback;
            string sRtxBootEntry;
            // The registry value is not cleared afterwards, so the next DoBcdEdit issues /delete
            // for the same GUID again.
            sRtxBootEntry = (string)regkey_sw.GetValue(RegVal_CfgID);
            cmdFeedback.RunCommand(@"BCDEdit", "/delete " + sRtxBootEntry, out feedback);

            return true;
        }

        /// <summary>
        /// Scans /enum output for a line containing sID directly after a line of dashes, then
        /// searches that line and the following ones up to the next dash line for one containing
        /// sProperty. It returns the text after the first sProperty.Length characters with leading
        /// spaces removed, e.g. "description   Boot A" gives "Boot A"; otherwise it returns "".
        /// </summary>
        private string GetBcdProperty(string sID, string sProperty)
        {
            StreamReader feedback;
            string szPrev="";
            string szLine="";

            cmdFeedback.RunCommand(@"BCDEdit.exe", "/enum", out feedback);

            while (feedback.EndOfStream==false)
            {
                szLine = feedback.ReadLine();
                if ((szLine.Contains(sID) == true) && (szPrev.Contains("---------")))
                {
                    while (szLine.Contains("---------") == false && feedback.EndOfStream == false)
                    {
                        if (szLine.Contains(sProperty))
                        {
                            int nLen = sProperty.Length;
                            int TotalLen = szLine.Length;
                            string sRet;
                            // Assumes the property name starts the line; only its length is used
                            // to cut it off.
                            sRet = szLine.Substring(nLen, TotalLen - nLen);

                            // Strips spaces only; tabs stay.
                            while (sRet.Length > 0 && sRet[0] == " ".ToCharArray()[0])
                            {
                                sRet = sRet.Substring(1, sRet.Length - 1);
                            }
                            return sRet;
                        }
                        szPrev = szLine;
                        if (feedback.EndOfStream == true)
                            break;
                        szLine = feedback.ReadLine();
                    }
                    // If the section ends at a dash line without a match, execution continues to
                    // the outer loop with szPrev set to that dash line, so a later section whose
                    // identifier line also contains sID is searched too.
                    if (szPrev.Contains("---------"))
                        return "";
                    if (feedback.EndOfStream == true)
                        return "";
                }
                if (feedback.EndOfStream == true)
                    break;
                szPrev = szLine;
            }

            return "";
        }

        /// <summary>
        /// Parses with int.Parse, which throws on non-numeric text; "4" gives "3", while "1", "0"
        /// and negatives give "1".
        /// </summary>
        private string ModifyNumProc(string sNumProc)
        {
            int i = int.Parse(sNumProc);
            if (i < 2)
                return "1";
            return (i-1).ToString();
        }
    }
}
