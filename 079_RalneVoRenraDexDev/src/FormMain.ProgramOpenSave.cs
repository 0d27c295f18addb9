/*
 * Loads a works database into the form, shows it as a tree of groups, and writes it back.
 * OpenProgram loads one of three kinds of database through the shared CommonSet.mCadWorks: an
 * external file picked in a file dialog, or the standard or custom database picked in a task
 * dialog. It then sets the CommonSet flags, opens the language message store and checks protected
 * entries against the stored login and password. Finally it logs to dataCommandDB and fills
 * treeGroup. SaveProgram relies on the timestamp and the custom/standard flags that OpenProgram
 * leaves in CommonSet. It refuses to overwrite a file changed on disk without asking, and it keeps
 * a backup copy that it restores if the store fails. AreCodeCripted loads the custom database into
 * the same mCadWorks only while no program is open, scans it for protected works and closes it
 * again.
 */
using System;

namespace RalneVo.RenraDexDev {
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form {

        /// <summary>
        /// Returns false on cancel, on a rejected file name or on a failed load, and returns true
        /// only after the tree has been rebuilt. A nameKey matching message_00200 takes the
        /// external-file path, and any other key takes the standard/custom task-dialog path.
        /// </summary>
        private bool OpenProgram (string nameKey) {
            string data;
            long ret;
            bool custom;
            string nomeFile;
            string Szp;
            // Both log boxes are cleared up front so that the log of this open starts empty, even
            // when it ends early.
            custom = false;
            nomeFile = string.Empty;
            Szp = string.Empty;
            dataCommandDB.Text = string.Empty;
            dataCommand.Text = string.Empty;
            // The account check runs once. Its result lets this account open any external file
            // name and later decides whether protected entries are visible.
            bool isAccountPrinefen = CommonSet.IsAccountPrinefen(false);
            string lastException = string.Empty;
            if(CommonSet.CommandIs(nameKey, RalneVo.RenraDexDev.Resources.Language.message_00200)) {
                openFileDialog1.Reset();
                openFileDialog1.Title = CommonSet.LeggiMessaggio(508, false);
                data = RalneVo.RenraDexDev.Resources.Language.message_00191;
                openFileDialog1.Filter = data;
                openFileDialog1.FileName = string.Empty;
                // A cancelled dialog or an empty name returns before CloseProgram, so the program
                // already open stays loaded.
                if(openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK
                        || string.IsNullOrEmpty(openFileDialog1.FileName)) {
                    return false;
                }
                // The current program is closed only once a file has actually been chosen.
                CloseProgram(false);
                nomeFile = System.IO.Path.GetFileName(openFileDialog1.FileName);
                Szp = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
                if(string.IsNullOrEmpty(nomeFile)) {
                    return false;
                }
                // Lower-casing makes the prefix and suffix tests below case-insensitive. Szp keeps
                // its original case, but it is compared with ignoreCase set to true.
                nomeFile = nomeFile.ToLowerInvariant();
                // A name that fails the prefix/suffix test sets ret to -1 and falls into the
                // shared error path. lastException is still empty then, so only message 111 is
                // shown.
                if(!(nomeFile.StartsWith(RalneVo.RenraDexDev.Resources.Language.message_00192)
                        && nomeFile.EndsWith(RalneVo.RenraDexDev.Resources.Language.message_00193))) {
                    ret = -1;
                } else if(!isAccountPrinefen &&
                          string.Compare(Szp, "tpawks", true) != 0 &&
                          string.Compare(Szp, "plank", true) != 0  &&
                          string.Compare(Szp, "renradex", true) != 0) {
                    // Other accounts pass only when the name without its extension is one of the
                    // three listed names, compared ignoring case. The prefix/suffix test above
                    // must pass as well.
                    ret = -1;
                } else {
                    // Any nonzero return means failure, and ReadException is read at once so the
                    // error text belongs to this load. From here on nomeFile holds the full path,
                    // which the later steps use for the title, the directory and the language
                    // file.
                    ret = CommonSet.mCadWorks.FileLoadDBExt(openFileDialog1.FileName, (short)1);
                    lastException = CommonSet.mCadWorks.ReadException;
                    nomeFile = openFileDialog1.FileName;
                }
            } else {
                // CadTaskDialog is configured through static members, so every field is set here
                // before the dialog is shown.
                RalneVo.CadEditControl.v2.CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
                RalneVo.CadEditControl.v2.CadTaskDialog.TraceCategory = RalneVo.RenraDexDev.Resources.Language.message_00143;
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Initialize();
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Title = RalneVo.RenraDexDev.Resources.Language.message_00194;
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(501, false);
                // The command buttons are built from messages 562 and 563. After the dialog,
                // CommandButtonResult 0 selects the standard database and any other value selects
                // the custom one.
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.CommandButtons = CommonSet.LeggiMessaggio(562, false)
                        + RalneVo.RenraDexDev.Resources.Language.message_00195
                        + CommonSet.LeggiMessaggio(563, false);
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Buttons = RalneVo.CadEditControl.v2.eTaskDialogButtons.Cancel;
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(301, false);
                // The help file and its parameter are attached only when the help file exists.
                if(System.IO.File.Exists(CommonSet.sz_LanleRioHelp)) {
                    RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
                    RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.param = RalneVo.RenraDexDev.Resources.Language.message_00196;
                }
                System.Windows.Forms.DialogResult dialogResult = RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskDialogBox(this);
                // Initialize runs again after showing the dialog so that these static settings do
                // not carry over to the next user of CadTaskDialog.
                RalneVo.CadEditControl.v2.CadTaskDialog.ShowTaskStruct.Initialize();
                if(dialogResult == System.Windows.Forms.DialogResult.Cancel) {
                    return false;
                }
                custom = (RalneVo.CadEditControl.v2.CadTaskDialog.CommandButtonResult == 0 ? false : true);
                CloseProgram(false);
                // The first argument is 0 for the standard database and 1 for the custom one.
                // SaveProgram passes the same flag to FileStoreDB.
                ret = CommonSet.mCadWorks.FileLoadOneDB((short)(!custom ? 0 : 1), (short)1);
                lastException = CommonSet.mCadWorks.ReadException;
            }
            dataCommandDB.Text = RalneVo.RenraDexDev.Resources.Language.message_00197
                                 + CommonSet.m_stCommandCaption
                                 + RalneVo.RenraDexDev.Resources.Language.message_00198;
            // Every failure, including the -1 for a rejected name, shows message 111 plus any
            // exception text, writes the same text to the log, closes the program and returns
            // false.
            if(ret != 0L) {
                if(!string.IsNullOrEmpty(lastException)) {
                    lastException = RalneVo.RenraDexDev.Resources.Language.message_00166 + lastException;
                }
                CommonSet.MessageShow(this,
                                      CommonSet.LeggiMessaggio(111, false) + lastException,
                                      RalneVo.RenraDexDev.Resources.Language.message_00194,
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Hand);
                dataCommandDB.Text += CommonSet.LeggiMessaggio(111, false)
                                      + lastException
                                      + RalneVo.RenraDexDev.Resources.Language.message_00166;
                CloseProgram(false);
                return false;
            }
            // From here the load has succeeded. mOpenLngRW starts false and only the custom branch
            // can set it after opening a writable language store.
            CommonSet.m_IsProgram = true;
            CommonSet.m_EditProgram = false;
            CommonSet.mOpenLngRW = false;
            if(CommonSet.CommandIs(nameKey, RalneVo.RenraDexDev.Resources.Language.message_00200)) {
                this.Text = nomeFile + RalneVo.RenraDexDev.Resources.Language.message_00199;
                this.TitleText = nomeFile + RalneVo.RenraDexDev.Resources.Language.message_00199;
                // mPaletteNodes is reset to ";" so that the ";KEY;" search used when building the
                // tree can match the first group too.
                CommonSet.m_DbExtern = true;
                CommonSet.m_DbCustom = false;
                CommonSet.mPaletteNodes = ";";
                CommonSet.m_PathDbExtern = System.IO.Path.GetDirectoryName(nomeFile);
                // data is built only for message 157, which is shown if the language store fails
                // to open.
                data = CommonSet.m_PathDbExtern
                       + RalneVo.RenraDexDev.Resources.Language.message_00176
                       + System.IO.Path.GetFileNameWithoutExtension(nomeFile)
                       + RalneVo.RenraDexDev.Resources.Language.message_00201;
                // The language store is opened from the database folder under the file's base
                // name, with the third argument false. In the custom branch a successful call with
                // true is what marks the store as writable.
                CommonSet.nIdMessWorks = CommonSet.mCadLng.Open(CommonSet.m_PathDbExtern, System.IO.Path.GetFileNameWithoutExtension(nomeFile), false);
            } else {
                CommonSet.m_DbExtern = false;
                CommonSet.m_DbCustom = custom;
                CommonSet.m_PathDbExtern = string.Empty;
                // For the standard database both group lists are reset. nomeFile becomes a path in
                // the config folder, and later steps use it for verification, the timestamp and
                // m_PrgPathName.
                if(!CommonSet.m_DbCustom) {
                    this.Text = RalneVo.RenraDexDev.Resources.Language.message_00202;
                    this.TitleText = RalneVo.RenraDexDev.Resources.Language.message_00202;
                    CommonSet.mDBNodes = ";";
                    CommonSet.mPaletteNodes = ";";
                    nomeFile = CommonSet.mCadSystem.GetDirCadConfig() + RalneVo.RenraDexDev.Resources.Language.message_00203;
                    data = CommonSet.mCadSystem.GetDirCadConfig() + RalneVo.RenraDexDev.Resources.Language.message_00204;
                    CommonSet.nIdMessWorks = CommonSet.mCadLng.OpenDll(CommonSet.mCadSystem.GetDirCadConfig() + RalneVo.RenraDexDev.Resources.Language.message_00205,
                                             "tpawks", "");
                } else {
                    this.Text = RalneVo.RenraDexDev.Resources.Language.message_00206;
                    this.TitleText = RalneVo.RenraDexDev.Resources.Language.message_00206;
                    // A custom open starts its group list from mDBNodes, which holds the groups
                    // recorded by an earlier standard open. The custom tree therefore also shows
                    // the standard groups.
                    CommonSet.mPaletteNodes = CommonSet.mDBNodes;
                    nomeFile = CommonSet.mCadSystem.GetDirCadCstConfig() + RalneVo.RenraDexDev.Resources.Language.message_00207;
                    data = CommonSet.mCadSystem.GetDirCadConfig() + RalneVo.RenraDexDev.Resources.Language.message_00204;
                    Szp = CommonSet.mCadSystem.GetDirCadCstConfig() + RalneVo.RenraDexDev.Resources.Language.message_00208;
                    CommonSet.nIdMessWorks = CommonSet.mCadLng.OpenDll(CommonSet.mCadSystem.GetDirCadConfig() + RalneVo.RenraDexDev.Resources.Language.message_00205,
                                             "tpawks", "");
                    // The custom language store is tried only when the works store opened. It is
                    // opened read/write first, which sets mOpenLngRW, and otherwise read-only with
                    // false.
                    CommonSet.nIdMessWcust = 0;
                    if(CommonSet.nIdMessWorks > 0) {
                        CommonSet.nIdMessWcust = CommonSet.mCadLng.Open(CommonSet.mCadSystem.GetDirCadCstConfig(), "plank", true);
                        if(CommonSet.nIdMessWcust > 0) {
                            CommonSet.mOpenLngRW = true;
                        } else {
                            CommonSet.nIdMessWcust = CommonSet.mCadLng.Open(CommonSet.mCadSystem.GetDirCadCstConfig(), "plank", false);
                        }
                    }
                }
            }
            // With a writable store, its changed flag is cleared so that the freshly opened store
            // does not start out as modified. The custom store is used if it is open, otherwise
            // the works store.
            if(CommonSet.mOpenLngRW) {
                if(CommonSet.mCadLng.IsChanged((CommonSet.nIdMessWcust > 0 ? CommonSet.nIdMessWcust : CommonSet.nIdMessWorks))) {
                    CommonSet.mCadLng.StateChanged((CommonSet.nIdMessWcust > 0 ? CommonSet.nIdMessWcust : CommonSet.nIdMessWorks), false);
                }
            }
            // Login and password are cleared before FileVerify fills them through ref, so a failed
            // or skipped verification leaves them empty.
            CommonSet.mWorksMatch = false;
            CommonSet.mWorksLogin = string.Empty;
            CommonSet.mWorksPsw = string.Empty;
            // With works loaded, the check runs on the loaded database. With none, it runs on the
            // file at nomeFile if that file exists. A custom database with neither becomes
            // editable straight away.
            if(CommonSet.mCadWorks.CountWorks > 0L) {
                CommonSet.mWorksMatch = CommonSet.mCadWorks.FileVerify("", "", ref CommonSet.mWorksLogin, ref CommonSet.mWorksPsw);
            } else if(System.IO.File.Exists(nomeFile)) {
                CommonSet.mWorksMatch = CommonSet.mCadWorks.FileVerify("", nomeFile, ref CommonSet.mWorksLogin, ref CommonSet.mWorksPsw);
            } else if (CommonSet.m_DbCustom) {
                CommonSet.m_EditProgram = true;
            }
            // The Prinefen account sees protected entries in both the standard and the custom
            // view.
            CommonSet.m_bViewAllWhite = isAccountPrinefen;
            CommonSet.m_bViewCustomWhite = CommonSet.m_bViewAllWhite;
            // Protected entries are shown by default only to the Prinefen account. Otherwise, on an
            // enterprise CAD, the current user's ticket must match the stored login. Then either
            // no password is stored, or the password entered must verify. mMemoPassword skips the
            // prompt for the rest of the session.
            if(!CommonSet.m_bViewCustomWhite && CommonSet.mEnterpriseCad) {
                if(CommonSet.mWorksMatch && !string.IsNullOrEmpty(CommonSet.mWorksLogin)) {
                    if(RalneVo.CadLibrary.v2.CadTitkositott.TitkoTwo(CommonSet.mCadPass.GetCurrentUserTicket, CommonSet.mWorksLogin)) {
                        if(!string.IsNullOrEmpty(CommonSet.mWorksPsw) && !CommonSet.mMemoPassword) {
                            // The hidden-password form acts as the prompt. Access is granted only
                            // when it returns OK with a non-empty password that FileVerifyPass
                            // accepts against the stored mWorksPsw.
                            RalneVo.RenraDexDev.frmSetLicense frmPass = new RalneVo.RenraDexDev.frmSetLicense();
                            frmPass.PasswordHide = true;
                            frmPass.RightToLeft = this.RightToLeft;
                            if(frmPass.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                                if(!string.IsNullOrEmpty(frmPass.Str_Password)) {
                                    if(RalneVo.CadModel.v2.CadDBModel.FileVerifyPass(CommonSet.ModelLicenseKey, frmPass.Str_Password, CommonSet.mWorksPsw)) {
                                        CommonSet.m_bViewCustomWhite = true;
                                        CommonSet.mMemoPassword = true;
                                    }
                                }
                            }
                            // Dispose runs inside an empty catch, so an error while disposing
                            // cannot stop the open.
                            try {
                                frmPass.Dispose();
                                frmPass = null;
                            } catch { }
                        } else {
                            CommonSet.m_bViewCustomWhite = true;
                        }
                        // Warning 693 appears only when the ticket matched but the password was
                        // cancelled, left empty or wrong. A ticket mismatch skips the warning.
                        if(!CommonSet.m_bViewCustomWhite) {
                            CommonSet.MessageShow(this,
                                                  CommonSet.LeggiMessaggio(693, false),
                                                  RalneVo.RenraDexDev.Resources.Language.message_00194,
                                                  System.Windows.Forms.MessageBoxButtons.OK,
                                                  System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            // DateTime(1,1,1) serves as the "timestamp unknown" marker. SaveProgram skips its
            // conflict check while m_lastDateTime holds it.
            CommonSet.m_lastDateTime = new DateTime(1, 1, 1, 0, 0, 0);
            // For an external database this is the full file path. For the standard and custom
            // databases it is the config path chosen above.
            CommonSet.m_PrgPathName = nomeFile;
            if(System.IO.File.Exists(nomeFile)) {
                try {
                    CommonSet.m_lastDateTime = System.IO.File.GetLastWriteTime(nomeFile);
                } catch {
                    CommonSet.m_lastDateTime = new DateTime(1, 1, 1, 0, 0, 0);
                }
            }
            dataCommandDB.Text += CommonSet.ReplaceMultMessaggio(112, nomeFile, "")
                                  + RalneVo.RenraDexDev.Resources.Language.message_00166;
            // The path of the custom language file is logged if that file is open, otherwise the
            // path of the works language file.
            if(CommonSet.nIdMessWcust > 0) {
                dataCommandDB.Text +=
                    RalneVo.RenraDexDev.Resources.Language.message_00209
                    + CommonSet.mCadLng.PathFileName(CommonSet.nIdMessWcust)
                    + RalneVo.RenraDexDev.Resources.Language.message_00166;
            } else if(CommonSet.nIdMessWorks > 0) {
                dataCommandDB.Text +=
                    RalneVo.RenraDexDev.Resources.Language.message_00209
                    + CommonSet.mCadLng.PathFileName(CommonSet.nIdMessWorks)
                    + RalneVo.RenraDexDev.Resources.Language.message_00166;
            }
            dataCommandDB.Text += RalneVo.RenraDexDev.Resources.Language.message_00166;
            if(CommonSet.m_DbCustom) {
                dataCommandDB.Text += CommonSet.LeggiMessaggio(563, false) + RalneVo.RenraDexDev.Resources.Language.message_00166;
            }
            // Note 678 appears when CanWriteProgram is false. SaveProgram refuses to save in the
            // same case.
            if(!CommonSet.CanWriteProgram()) {
                dataCommandDB.Text += CommonSet.LeggiMessaggio(678, false) + RalneVo.RenraDexDev.Resources.Language.message_00166;
            }
            // For standard and custom databases, the report file from mCadWorks is copied into the
            // log line by line. A read error just stops the copy.
            if(!CommonSet.m_DbExtern) {
                string logPathFile = CommonSet.mCadWorks.OpenFileReport;
                if(!string.IsNullOrEmpty(logPathFile) && System.IO.File.Exists(logPathFile)) {
                    dataCommandDB.Text += RalneVo.RenraDexDev.Resources.Language.message_00166
                                          + CommonSet.LeggiMessaggio(159, false)
                                          + RalneVo.RenraDexDev.Resources.Language.message_00188;
                    try {
                        using(System.IO.StreamReader rd = System.IO.File.OpenText(logPathFile)) {
                            string line = "";
                            while((line = rd.ReadLine()) != null) {
                                dataCommandDB.Text += line + RalneVo.RenraDexDev.Resources.Language.message_00166;
                            }
                        }
                    } catch { }
                }
            }
            dataCommandDB.Text += RalneVo.RenraDexDev.Resources.Language.message_00210
                                  + CommonSet.ReplaceMultMessaggio(117, CommonSet.mCadWorks.CountWorks.ToString(), "")
                                  + RalneVo.RenraDexDev.Resources.Language.message_00189;
            long i = 0L;
            string keyGroup = "";
            // BeginUpdate and EndUpdate bracket the whole rebuild, so the tree repaints once at
            // the end.
            treeGroup.BeginUpdate();
            treeGroup.Nodes.Clear();
            // The first node, named message_00174, collects the works whose group field is empty.
            DevComponents.AdvTree.Node newNode = new DevComponents.AdvTree.Node {
                Name = RalneVo.RenraDexDev.Resources.Language.message_00174,
                Text = RalneVo.RenraDexDev.Resources.Language.message_00174,
                CheckBoxVisible = true
            };
            treeGroup.Nodes.Add(newNode);
            // For a custom database, each group in the inherited list gets a node before the works
            // are scanned. RemoveEmptyEntries makes the bare ";" produce no nodes.
            if(CommonSet.m_DbCustom) {
                if(!string.IsNullOrEmpty(CommonSet.mPaletteNodes)) {
                    string dataFound = CommonSet.mPaletteNodes;
                    string[] splitNodes = dataFound.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach(string str in splitNodes) {
                        newNode = new DevComponents.AdvTree.Node {
                            Name = str,
                            Text = str,
                            CheckBoxVisible = true
                        };
                        treeGroup.Nodes.Add(newNode);
                    }
                }
            }
            // The first pass adds one node per new group. Group keys are upper-cased and found
            // through ";KEY;" in mPaletteNodes. For example, starting from ";", group "abc" adds
            // node ABC and makes the list ";ABC;". A later "Abc" then finds ";ABC;" and adds
            // nothing.
            for(i = 1; i <= CommonSet.mCadWorks.CountWorks; i++) {
                CommonSet.mCadWork = CommonSet.mCadWorks.GetWork(((short)i));
                if(CommonSet.mCadWork != null) {
                    keyGroup = CommonSet.mCadWork.FieldDescrAux(RalneVo.RenraDexDev.Resources.Language.message_00167).ToUpperInvariant();
                    if(!string.IsNullOrEmpty(keyGroup)) {
                        if(CommonSet.mPaletteNodes.IndexOf(";" + keyGroup + ";") < 0) {
                            CommonSet.mPaletteNodes += keyGroup + ";";
                            newNode = new DevComponents.AdvTree.Node {
                                Name = keyGroup,
                                Text = keyGroup,
                                CheckBoxVisible = true
                            };
                            treeGroup.Nodes.Add(newNode);
                        }
                    }
                }
            }
            // Occurrences of message_00175 in the group list are turned into ";" before the list
            // is stored or reused.
            CommonSet.mPaletteNodes = CommonSet.mPaletteNodes.Replace(RalneVo.RenraDexDev.Resources.Language.message_00175, ";");
            // Only a standard open records its groups in mDBNodes, which a later custom open
            // starts from.
            if(!CommonSet.m_DbExtern && !CommonSet.m_DbCustom) {
                CommonSet.mDBNodes = CommonSet.mPaletteNodes;
            }
            // The second pass places each work under its group node, or under the default node
            // when its group is empty. Find searches only the top level, which is where the first
            // pass put every group.
            for(i = 1; i <= CommonSet.mCadWorks.CountWorks; i++) {
                CommonSet.mCadWork = CommonSet.mCadWorks.GetWork((short)i);
                if(CommonSet.mCadWork != null) {
                    if(string.IsNullOrEmpty(CommonSet.mCadWork.FieldDescrAux(RalneVo.RenraDexDev.Resources.Language.message_00167).ToUpperInvariant())) {
                        keyGroup = RalneVo.RenraDexDev.Resources.Language.message_00174;
                    } else {
                        keyGroup = CommonSet.mCadWork.FieldDescrAux(RalneVo.RenraDexDev.Resources.Language.message_00167).ToUpperInvariant();
                    }
                    DevComponents.AdvTree.Node[] nodeSearch = treeGroup.Nodes.Find(keyGroup, false);
                    // The node text joins the work code with the name translated through the works
                    // language store. The node name is message_00211 followed by the code.
                    keyGroup = RalneVo.RenraDexDev.Resources.Language.message_00180
                               + CommonSet.mCadWork.Codice.ToString()
                               + RalneVo.RenraDexDev.Resources.Language.message_00182
                               + CommonSet.LeggiMessaggio(CommonSet.nIdMessWorks, CommonSet.mCadWork.NomeLavorazione, true);
                    newNode = new DevComponents.AdvTree.Node {
                        Name = RalneVo.RenraDexDev.Resources.Language.message_00211
                               + CommonSet.mCadWork.Codice.ToString(),
                        Text = keyGroup
                    };
                    // An evaluation program with a non-empty limit field is protected. It is also
                    // hidden when the view flag for the current kind of database is false. A work
                    // gets imageList1 and an empty TagString when unprotected, imageList3 and
                    // message_00140 when protected but visible, and imageList2 and message_00213
                    // when hidden.
                    bool viewDb = true;
                    bool viewPw = false;
                    if(CommonSet.mCadWork.Tipo == RalneVo.CadModel.v2.enTipoLav.EvaluationProgram) {
                        keyGroup = CommonSet.mCadWork.FieldLimitaApplica(RalneVo.RenraDexDev.Resources.Language.message_00169);
                        if(!string.IsNullOrEmpty(keyGroup)) {
                            viewPw = true;
                            if((!CommonSet.m_DbCustom && !CommonSet.m_bViewAllWhite)
                                    || (CommonSet.m_DbCustom && !CommonSet.m_bViewCustomWhite)) {
                                viewDb = false;
                            }
                        }
                    }
                    // The image key comes from the work's Abilita state, and the same key is
                    // looked up in whichever image list is chosen below.
                    keyGroup = CommonSet.StateWorkToImage(CommonSet.mCadWork.Abilita);
                    if(viewDb && !viewPw) {
                        newNode.Image = this.imageList1.Images[keyGroup];
                    } else {
                        if(!viewDb) {
                            newNode.Image = this.imageList2.Images[keyGroup];
                        } else {
                            newNode.Image = this.imageList3.Images[keyGroup];
                        }
                    }
                    newNode.TagString = ((viewDb && !viewPw) ? string.Empty : (viewDb ? RalneVo.RenraDexDev.Resources.Language.message_00140 : RalneVo.RenraDexDev.Resources.Language.message_00213));
                    newNode.CheckBoxVisible = true;
                    nodeSearch[0].Nodes.Add(newNode);
                }
            }
            treeGroup.EndUpdate();
            // A works language store that failed to open gives warning 157 naming the path in
            // data. Otherwise a standard or custom database without a writable language store
            // gives note 158.
            if(CommonSet.nIdMessWorks == 0) {
                CommonSet.MessageShow(this,
                                      CommonSet.ReplaceMultMessaggio(157, data, ""),
                                      RalneVo.RenraDexDev.Resources.Language.message_00194,
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Exclamation);
            } else if(!CommonSet.m_DbExtern && !CommonSet.mOpenLngRW) {
                CommonSet.MessageShow(this,
                                      CommonSet.LeggiMessaggio(158, false),
                                      RalneVo.RenraDexDev.Resources.Language.message_00194,
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            // The current work and m_CopWork are cleared before ActualWork refreshes the view, so
            // no work from the previous program stays selected.
            treeGroup.Enabled = true;
            CommonSet.mActualWork = null;
            CommonSet.m_CopWork = 0;
            ActualWork();
            return true;
        }

        /// <summary>
        /// Returns true only when FileStoreDB succeeds. Writing is refused at once when
        /// CanWriteProgram is false.
        /// </summary>
        private bool SaveProgram (bool bCommand) {
            string data;
            string data1;
            long hres;
            if(!CommonSet.CanWriteProgram()) {
                return false;
            }
            dataCommandDB.Text = dataCommandDB.Text + RalneVo.RenraDexDev.Resources.Language.message_00197
                                 + CommonSet.m_stCommandCaption
                                 + RalneVo.RenraDexDev.Resources.Language.message_00198;
            data = CommonSet.mCadSystem.GetDirCadConfig();
            if(!CommonSet.m_DbCustom) {
                // data is the target file in the config folder for the standard database, or in
                // the custom config folder. data1 is the backup path next to it.
                data = CommonSet.mCadSystem.GetDirCadConfig()
                       + RalneVo.RenraDexDev.Resources.Language.message_00216;
            } else {
                data = CommonSet.mCadSystem.GetDirCadCstConfig()
                       + RalneVo.RenraDexDev.Resources.Language.message_00215;
            }
            data1 = data + RalneVo.RenraDexDev.Resources.Language.message_00217;
            data += RalneVo.RenraDexDev.Resources.Language.message_00218;
            // The check runs when the target exists and its timestamp is known. If the file's last
            // write time differs from the one recorded at open or at the last save, message 156
            // asks whether to continue, and No aborts. An error while reading the time marks the
            // timestamp as unknown and carries on.
            if(System.IO.File.Exists(data) && (CommonSet.m_lastDateTime != new DateTime(1, 1, 1, 0, 0, 0))) {
                try {
                    if(System.IO.File.GetLastWriteTime(data) != CommonSet.m_lastDateTime) {
                        if(CommonSet.MessageShow(this,
                                                 CommonSet.ReplaceMultMessaggio(156, data, string.Empty),
                                                 RalneVo.RenraDexDev.Resources.Language.message_00194,
                                                 System.Windows.Forms.MessageBoxButtons.YesNo,
                                                 System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) {
                            return false;
                        }
                    }
                } catch {
                    CommonSet.m_lastDateTime = new DateTime(1, 1, 1, 0, 0, 0);
                }
            }
            // Any earlier backup is deleted so the copy below starts fresh.
            if(System.IO.File.Exists(data1)) {
                RalneVo.CadLibrary.v2.CadUtily.EliminaFile(data1);
            }
            bool bWaran = false;
            // bWaran is true only when the backup copy succeeded. If copying fails, the user
            // chooses whether to save without a backup.
            if(System.IO.File.Exists(data)) {
                if(RalneVo.CadLibrary.v2.CadUtily.CopiaFile(data, data1)) {
                    dataCommandDB.Text += CommonSet.ReplaceMultMessaggio(116, data1, "")
                                          + RalneVo.RenraDexDev.Resources.Language.message_00166;
                    bWaran = true;
                } else {
                    if(CommonSet.MessageShow(this,
                                             CommonSet.LeggiMessaggio(162, false)
                                             + RalneVo.RenraDexDev.Resources.Language.message_00166
                                             + CommonSet.LeggiMessaggio(161, false),
                                             RalneVo.RenraDexDev.Resources.Language.message_00194,
                                             System.Windows.Forms.MessageBoxButtons.YesNo,
                                             System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) {
                        return false;
                    }
                }
            }
            dataCommandDB.Text += CommonSet.ReplaceMultMessaggio(115, data, "")
                                  + RalneVo.RenraDexDev.Resources.Language.message_00166;
            // The first argument is 1 for the custom database and 0 for the standard one, the same
            // choice OpenProgram passes when loading.
            hres = CommonSet.mCadWorks.FileStoreDB((short)(CommonSet.m_DbCustom ? 1 : 0), (short)0, (short)1);
            // On failure, message 113 is shown with any exception text. If a backup was made, it
            // is copied back over the target and message 163 confirms the restore. m_EditProgram
            // is left as it was.
            if(hres != 0L) {
                string lastException = CommonSet.mCadWorks.ReadException;
                if(!string.IsNullOrEmpty(lastException)) {
                    lastException = RalneVo.RenraDexDev.Resources.Language.message_00166 + lastException;
                }
                CommonSet.MessageShow(this,
                                      CommonSet.ReplaceMultMessaggio(113, "", "") + lastException,
                                      RalneVo.RenraDexDev.Resources.Language.message_00194,
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Hand);
                if(bWaran) {
                    if(RalneVo.CadLibrary.v2.CadUtily.CopiaFile(data1, data)) {
                        CommonSet.MessageShow(this,
                                              CommonSet.LeggiMessaggio(163, false),
                                              RalneVo.RenraDexDev.Resources.Language.message_00194,
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
            } else {
                // On success the new write time is recorded, so the next save does not mistake
                // this save for an outside change. The edit flag is then cleared.
                CommonSet.m_lastDateTime = new DateTime(1, 1, 1, 0, 0, 0);
                if(System.IO.File.Exists(data)) {
                    try {
                        CommonSet.m_lastDateTime = System.IO.File.GetLastWriteTime(data);
                    } catch {
                        CommonSet.m_lastDateTime = new DateTime(1, 1, 1, 0, 0, 0);
                    }
                }
                CommonSet.m_EditProgram = false;
            }
            if(hres != 0L) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when a program is already open, when mCadWorks is null or when the load
        /// fails. bVerbose controls whether the load failure is reported. On true, bCrypto tells
        /// whether any work is protected, meaning an evaluation program with a non-empty limit
        /// field.
        /// </summary>
        private bool AreCodeCripted (ref bool bCrypto, bool bVerbose) {
            bCrypto = false;
            // The check loads into the shared mCadWorks and then closes it, so it is skipped while
            // a program is open.
            if(CommonSet.m_IsProgram || CommonSet.mCadWorks == null) {
                return false;
            }
            // The first argument 1 loads the custom database, matching the custom choice in
            // OpenProgram.
            if(CommonSet.mCadWorks.FileLoadOneDB((short)1, (short)1) != 0L) {
                CommonSet.mCadWorks.FileCloseDB();
                if(bVerbose) {
                    CommonSet.MessageShow(this,
                                          CommonSet.LeggiMessaggio(111, false),
                                          RalneVo.RenraDexDev.Resources.Language.message_00194,
                                          System.Windows.Forms.MessageBoxButtons.OK,
                                          System.Windows.Forms.MessageBoxIcon.Hand);
                }
                return false;
            }
            // The scan stops at the first protected work.
            for(long i = 1; i <= CommonSet.mCadWorks.CountWorks; i++) {
                CommonSet.mCadWork = CommonSet.mCadWorks.GetWork((short)i);
                if(CommonSet.mCadWork != null) {
                    if(CommonSet.mCadWork.Tipo == RalneVo.CadModel.v2.enTipoLav.EvaluationProgram) {
                        if(!string.IsNullOrEmpty(CommonSet.mCadWork.FieldLimitaApplica(RalneVo.RenraDexDev.Resources.Language.message_00169))) {
                            bCrypto = true;
                            break;
                        }
                    }
                }
            }
            // mCadWork is cleared and the database closed, so the shared objects are left with no
            // program loaded.
            CommonSet.mCadWork = null;
            CommonSet.mCadWorks.FileCloseDB();
            return true;
        }
    }
}
