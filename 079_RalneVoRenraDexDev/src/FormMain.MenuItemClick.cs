/*
 * Routes each menu or ribbon button click on the main form to an action chosen by the clicked
 * ButtonItem's Name. Before dispatching, it stores the key and cleaned caption in CommonSet, reads
 * the protection key, derives a password level and refreshes the write flag, and these values gate
 * most cases. The cases act on the group tree (treeGroup), the parameter grid (dataPars), the
 * current work held in CommonSet and the about and help facilities. Many cases first call
 * UpdateActualWork(false) so that pending edits of the current work are stored before the tree or
 * program changes. After the switch the program menu face is refreshed with SettaFaceMenu, unless
 * a case returned early.
 */
namespace RalneVo.RenraDexDev {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.Editors;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Rendering;
    using RalneVo.CadGeos.v2;
    using Microsoft.Win32;
    using RalneVo.CadDataWork.v2;
    using RalneVo.CadModel.v2;
    using System.Diagnostics;
    using System.Collections.Generic;
    using RalneVo.RenraDexDev.Properties;
    using RalneVo.CadEditControl.v2;

    /// <summary>
    /// Finestra principale di programma.
    /// </summary>
    public partial class FormMain:Office2007Form {
        /// <summary>
        /// Handler shared by the menu buttons: the button Name selects the case in the switch
        /// below, and the button Text or Tooltip becomes the caption used by dialogs such as
        /// TreeEdit.
        /// </summary>
        private void MenuItemClick(object sender,EventArgs e)
        {
            // Senders whose runtime type name is not ButtonItem are ignored before any shared
            // state is touched.
            if(sender.GetType().Name!="ButtonItem") return;
            ButtonItem buttonItem=(ButtonItem)sender;
            string nameItem=buttonItem.Name;
            // The key is stored in CommonSet.m_KeyTool before the empty check, so an unnamed
            // button still overwrites it.
            CommonSet.m_KeyTool=nameItem;
            if(String.IsNullOrEmpty(nameItem)) return;
            // The caption comes from Text, or from Tooltip when Text is null or empty, and is
            // cleaned by PulisciMessaggio before being stored and passed on.
            string nameCaption=CommonSet.PulisciMessaggio(!String.IsNullOrEmpty(buttonItem.Text) ? buttonItem.Text : buttonItem.Tooltip,false);
            CommonSet.m_stCommandCaption=nameCaption;
            // The protection key is read again on every click, so each case sees the current key
            // state rather than a cached one.
            bool leggiProtezione=CommonSet.LeggiChiave(this,false,true,false);
            // In the Essential edition the protection result is forced to false, so every case
            // guarded by leggiProtezione shows message 142 instead of acting.
            if(CommonSet.mEssentialCad) leggiProtezione=false;
            // With no valid protection the level is 0, so the checks below for level 2 or higher
            // fail and those for level below 2 pass.
            short passwordLevel=(short)(leggiProtezione ? CommonSet.CurrentPasswordLevel : 0);
            // The write flag is recomputed here because the cases below test CommonSet.m_bCanWrite
            // rather than calling CanWriteProgram again.
            CommonSet.m_bCanWrite=CommonSet.CanWriteProgram();
            bool aggiornaFaccio=true; // Indica di aggiornare la faccia del men¤ di programma.
            bool aggiornaFacciaUlteriori=true; // Indica il refresh della faccia del men¤ di programma.
            int i,j,k;
            // Identifica tipo di funzione da eseguire.
            if(nameItem.StartsWith("ZOOM_")||nameItem.StartsWith("SELECT_")) {
                if(!leggiProtezione) {
                    CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                    return;
                }
            }
            switch(nameItem) {
                // MENU FILE.
                case "FILE_NEW":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // Pending edits are flushed and CheckActualProgram must succeed before a new
                    // program is opened.
                    UpdateActualWork(false);
                    if(CheckActualProgram()) {
                        if(OpenProgram(nameItem)) {
                            // At most one notice follows a successful open: external database
                            // first, then low password level, then a program that cannot be
                            // written.
                            if(CommonSet.m_DbExtern) CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(124),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            else if(passwordLevel<2) CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(200),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            else if(!CommonSet.CanWriteProgram()) CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(678),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Information);
                        }
                    }
                    break;
                case "FILE_OPEN":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // Open is allowed only when the current program is writable; it flushes
                    // pending edits, warns at levels below 2 and then calls SaveProgram(true).
                    if(CommonSet.m_bCanWrite) {
                        UpdateActualWork(false);
                        if(passwordLevel<2) CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(200),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Information);
                        this.SaveProgram(true);
                    }
                    break;
                case "FILE_PAGESETUP":
                    PageSetup(true);
                    break;
                case "FILE_PRINT":
                    PrintProgram();
                    break;
                case "FILE_CLOSE":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        // Without protection the program is still closed, right after the message
                        // and without the CheckActualProgram step.
                        CloseProgram(true);
                        break;
                    }
                    UpdateActualWork(false);
                    if(CheckActualProgram()) CloseProgram(true);
                    break;
                case "FILE_EXIT":
                    if(!leggiProtezione) {
                        // Without protection the application exits directly, skipping the flush
                        // and the CheckActualProgram step.
                        Application.Exit();
                        break;
                    }
                    UpdateActualWork(false);
                    if(CheckActualProgram()) Application.Exit();
                    break;
                // MENU EDIT.
                case "EDIT_RENAMEPROGRAM":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    if(CommonSet.m_bCanWrite&&treeGroup.Enabled) {
                        UpdateActualWork(false);
                        TreeEdit(nameItem,nameCaption);
                    }
                    break;
                case "EDIT_RENAMEGROUP":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // A group can be renamed only when a node is selected, it is not a work node
                    // and it is not the section root named m_PathSection.
                    if(CommonSet.m_bCanWrite&&treeGroup.Enabled&&(treeGroup.SelectedNode!=null)&&(!CommonSet.IsNodeWork(treeGroup.SelectedNode,false,false))&&(treeGroup.SelectedNode.Name!=CommonSet.m_PathSection)) {
                        UpdateActualWork(false);
                        TreeEdit(nameItem,nameCaption);
                    }
                    break;
                case "EDIT_DELETENODE":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // Deletion adds one more condition to the rename rules: the node must have no
                    // children.
                    if(CommonSet.m_bCanWrite&&treeGroup.Enabled&&(treeGroup.SelectedNode!=null)&&(!CommonSet.IsNodeWork(treeGroup.SelectedNode,false,false))&&(treeGroup.SelectedNode.Name!=CommonSet.m_PathSection)&&(treeGroup.SelectedNode.Nodes.Count==0)) {
                        UpdateActualWork(false);
                        // mPaletteNodes is kept as a semicolon-delimited list; replacing ";name;"
                        // with ";" keeps the separators, for example ";A;B;C;" becomes ";A;C;"
                        // when B is removed.
                        CommonSet.mPaletteNodes=CommonSet.mPaletteNodes.Replace(";"+treeGroup.SelectedNode.Name+";",";");
                        treeGroup.Nodes.Remove(treeGroup.SelectedNode);
                    }
                    break;
                case "EDIT_DELETEALL":
                    if(CommonSet.m_IsProgram&&treeGroup.Enabled) {
                        UpdateActualWork(false);
                        // The tree is disabled while the check marks are cleared and re-enabled
                        // afterwards; only the top level and its direct children are unchecked,
                        // deeper levels keep their state.
                        treeGroup.Enabled=false;
                        foreach(Node tnNode in treeGroup.Nodes) {
                            // Tolgo se è selezionato il task.
                            tnNode.Checked=false;
                            foreach(Node tnsNode in tnNode.Nodes) {
                                // Tolgo se è selezionato il task.
                                tnsNode.Checked=false;
                            }
                        }
                        treeGroup.Enabled=true;
                        treeGroup.Refresh();
                    }
                    break;
                case "EDIT_INSLINE":
                    if(CommonSet.m_bCanWrite) {
                        UpdateActualWork(false);
                        InsertWork(false);
                    }
                    break;
                case "EDIT_INSWORKING":
                    if(CommonSet.m_bCanWrite&&CommonSet.m_bCanView) {
                        UpdateActualWork(false);
                        InsertWork(true);
                    }
                    break;
                case "EDIT_CUT":
                    if(CommonSet.m_bCanWrite) {
                        UpdateActualWork(false);
                        // Cutting asks for confirmation with message 123; answering No leaves the
                        // works untouched.
                        if(CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(123),CommonSet.Titolo,MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No) break;
                        CutWorks(true);
                    }
                    break;
                case "EDIT_COPY":
                    // Copying needs an open program and password level 2 or higher, not the write
                    // flag, since the program itself is not changed.
                    if(CommonSet.m_IsProgram&&passwordLevel>=2) {
                        UpdateActualWork(false);
                        this.CopyWorks();
                    }
                    break;
                case "EDIT_PASTE":
                    // Paste runs only when a work copy is on the internal clipboard, as recorded
                    // by m_bIsClipWork.
                    if(CommonSet.m_bCanWrite&&CommonSet.m_bIsClipWork) {
                        UpdateActualWork(false);
                        this.PasteWorks();
                    }
                    break;
                case "EDIT_FINDREPLACE":
                    UpdateActualWork(false);
                    this.FindReplaceWork();
                    break;
                // MENU TOOLS.
                case "TOOLS_VIEWWORK":
                    if(CommonSet.m_IsProgram&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView) {
                        UpdateActualWork(false);
                        ViewWork();
                    }
                    break;
                case "TOOLS_PARSVALUE":
                    if(CommonSet.m_bCanWrite&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView) {
                        // The command caption is prefixed to dataCommand before the current work
                        // is updated with true, unlike the false used by the other cases.
                        dataCommand.Text=nameCaption+" - ";
                        UpdateActualWork(true);
                    }
                    break;
                case "TOOLS_PARSUP":
                case "TOOLS_PARSDOWN":
                    // Lavorazione verso l'alto o verso il basso.
                    if(CommonSet.m_bCanWrite&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView) {
                        UpdateActualWork(false);
                        // The current work node is moved among its siblings under the same parent;
                        // it is never moved to another group.
                        Node tNode=CommonSet.m_ActualNode.Parent;
                        j=tNode.Nodes.IndexOf(CommonSet.m_ActualNode);
                        // Moving past either end does nothing, though UpdateActualWork has already
                        // run.
                        if((nameItem=="TOOLS_PARSUP"&&j==0)||(nameItem=="TOOLS_PARSDOWN"&&j==tNode.Nodes.Count-1)) break;
                        if(nameItem=="TOOLS_PARSUP") j--;
                        else j++;
                        treeGroup.Enabled=false;
                        treeGroup.BeginUpdate();
                        // Remove then Insert at the shifted index swaps the node with its
                        // neighbour: index 2 moving up goes to 1; moving down it goes to 3, which
                        // after the removal lies just past the former next sibling.
                        tNode.Nodes.Remove(CommonSet.m_ActualNode);
                        tNode.Nodes.Insert(j,CommonSet.m_ActualNode);
                        treeGroup.SelectedNode=CommonSet.m_ActualNode;
                        treeGroup.EndUpdate();
                        treeGroup.Enabled=true;
                        // The work list in mCadWorks gets the same move by -1 or +1 so that its
                        // order stays in step with the tree; the program is then marked as edited.
                        CommonSet.mCadWorks.MoveWork(CommonSet.mActualWork.Codice,(short)(nameItem=="TOOLS_PARSUP" ? -1 : 1));
                        CommonSet.m_EditProgram=true;
                    }
                    break;

                case "PARAMETERS_INS":
                    if(CommonSet.m_bCanWrite&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView) {
                        // The grid holds at most 300 parameters; at that count message 207 is
                        // shown and nothing is inserted.
                        if(this.dataPars.RowCount==300) {
                            CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(207),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Information);
                            break;
                        }
                        this.dataPars.SuspendLayout();
                        this.dataPars.Enabled=false;
                        i=-1;
                        // Immetto la linea.
                        if(this.dataPars.CurrentRow==null) i=this.dataPars.Rows.Add(1);
                        else {
                            // With a current row the new row goes just below it (current index
                            // plus one), otherwise it is appended at the end.
                            i=this.dataPars.CurrentRow.Index;
                            this.dataPars.Rows.Insert(++i,1);
                        }
                        // Valorizzo la riga.
                        this.dataPars["descript_par",i].Value="Nuovo";
                        // The description Tag gets the same default as its Value; the move cases
                        // copy this Tag along with the row values.
                        this.dataPars["descript_par",i].Tag="Nuovo";
                        this.dataPars["type_par",i].Value=String.Empty;
                        // The list, form and resi combo cells take the first item of their column,
                        // so these columns need at least one item.
                        this.dataPars["list_par",i].Value=((DataGridViewComboBoxColumn)this.dataPars.Columns["list_par"]).Items[0];
                        this.dataPars["form_par",i].Value=((DataGridViewComboBoxColumn)this.dataPars.Columns["form_par"]).Items[0];
                        this.dataPars["resi_par",i].Value=((DataGridViewComboBoxColumn)this.dataPars.Columns["resi_par"]).Items[0];
                        this.dataPars["val_par",i].Value=0.0000;
                        this.dataPars["val_default",i].Value=0.0000;
                        this.dataPars["val_sost",i].Value=String.Empty;
                        this.dataPars["min_par",i].Value=String.Empty;
                        this.dataPars["max_par",i].Value=0;
                        this.dataPars["uffmin_par",i].Value=String.Empty;
                        this.dataPars["uffmax_par",i].Value=String.Empty;
                        this.dataPars["note_par",i].Value=String.Empty;
                        // Every row header tooltip is renumbered as position over total, for
                        // example "1 / 3", "2 / 3" and "3 / 3" for three rows.
                        k=this.dataPars.RowCount;
                        for(j=0;j<k;j++)
                            this.dataPars.Rows[j].HeaderCell.ToolTipText=(j+1).ToString()+" / "+k.ToString();
                        this.dataPars.ResumeLayout();
                        this.dataPars.Enabled=true;
                        // Parameter changes are flagged in m_EditParams instead of the program
                        // edit flag.
                        CommonSet.m_EditParams=true;
                    }
                    break;
                case "PARAMETERS_UP":
                    // Parametri verso l'alto.
                    if(CommonSet.m_bCanWrite&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView&&this.dataPars.RowCount>1&&this.dataPars.CurrentRow!=null&&this.dataPars.CurrentRow.Index!=0) {
                        this.dataPars.SuspendLayout();
                        this.dataPars.Enabled=false;
                        // Moving row i up: a blank row is inserted at i+1, row i-1 is copied into
                        // it and row i-1 is removed; with i=3 the old row 3 ends at 2 and the old
                        // row 2 at 3.
                        i=this.dataPars.CurrentRow.Index;
                        // Aggiungo una riga successiva.
                        this.dataPars.Rows.Insert(i+1,1);
                        // Copio i valori dalla precedente alla successiva.
                        for(j=0;j<this.dataPars.Rows[i-1].Cells.Count;j++)
                            this.dataPars.Rows[i+1].Cells[j].Value=this.dataPars.Rows[i-1].Cells[j].Value;
                        // Cell values are copied one by one, so the description Tag has to be
                        // copied separately or it would be lost in the move.
                        this.dataPars.Rows[i+1].Cells["descript_par"].Tag=this.dataPars.Rows[i-1].Cells["descript_par"].Tag;
                        // Cancello la precedente.
                        this.dataPars.Rows.RemoveAt(i-1);
                        // After RemoveAt(i-1) the moved row now sits at i-1, so focus follows it.
                        // Header tooltips are renumbered as in the down case.
                        this.dataPars.CurrentCell=this.dataPars[0,i-1];
                        k=this.dataPars.RowCount;
                        for(j=0;j<k;j++)
                            this.dataPars.Rows[j].HeaderCell.ToolTipText=(j+1).ToString()+" / "+k.ToString();
                        this.dataPars.ResumeLayout();
                        this.dataPars.Enabled=true;
                        CommonSet.m_EditParams=true;
                    }
                    break;
                case "PARAMETERS_DOWN":
                    // Parametri verso il basso.
                    if(CommonSet.m_bCanWrite&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView&&this.dataPars.RowCount>1&&this.dataPars.CurrentRow!=null&&this.dataPars.CurrentRow.Index!=this.dataPars.RowCount-1) {
                        this.dataPars.SuspendLayout();
                        this.dataPars.Enabled=false;
                        // Moving row i down: a blank row is inserted at i, which shifts the
                        // current row to i+1 and the next row to i+2.
                        i=this.dataPars.CurrentRow.Index;
                        // Aggiungo una riga precedente.
                        this.dataPars.Rows.Insert(i,1);
                        // Copio i valori dalla successiva alla precedente.
                        i++;
                        for(j=0;j<this.dataPars.Rows[i+1].Cells.Count;j++)
                            this.dataPars.Rows[i-1].Cells[j].Value=this.dataPars.Rows[i+1].Cells[j].Value;
                        this.dataPars.Rows[i-1].Cells["descript_par"].Tag=this.dataPars.Rows[i+1].Cells["descript_par"].Tag;
                        // Cancello la successiva.
                        this.dataPars.Rows.RemoveAt(i+1);
                        // Focus stays on the moved row, now at the incremented i.
                        this.dataPars.CurrentCell=this.dataPars[0,i];
                        k=this.dataPars.RowCount;
                        for(j=0;j<k;j++)
                            this.dataPars.Rows[j].HeaderCell.ToolTipText=(j+1).ToString()+" / "+k.ToString();
                        this.dataPars.ResumeLayout();
                        this.dataPars.Enabled=true;
                        CommonSet.m_EditParams=true;
                    }
                    break;

                case "PARAMETERS_CUT":
                    // Parametri taglia.
                    if(CommonSet.m_bCanWrite&&(CommonSet.m_CopWork!=0)&&CommonSet.m_bCanView&&this.dataPars.RowCount!=0) this.CopyParameters(true);
                    break;
                case "PARAMETERS_COPY":
                    // Parametri copia.
                    if(CommonSet.m_CopWork!=0&&this.dataPars.RowCount!=0) this.CopyParameters(false);
                    break;
                case "PARAMETERS_PASTE":
                    // Parametri incolla.
                    if(CommonSet.m_bCanWrite&&CommonSet.m_bCanView&&CommonSet.m_CopWork!=0&&CommonSet.m_bIsClipPar) this.PasteParameters();
                    break;
                // MENU SYSTEM.
                case "SYSTEM_MACHINE":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // Without a loaded machine configuration the method returns at once, so the
                    // menu face is not refreshed.
                    if(CommonSet.mCadIni == null) return;
                    EditMachine(false);
                    break;
                case "SYSTEM_SETTING":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // Settings can be edited only when no program is open and the password level
                    // is 2 or higher; otherwise the method returns without the menu refresh.
                    if(CommonSet.m_IsProgram||passwordLevel<2) return;
                    EditSetting();
                    break;

                case "SYSTEM_ACCOUNT":
                    if(!leggiProtezione) {
                        CommonSet.MessageShow(this,CommonSet.LeggiMessaggio(142),CommonSet.Titolo,MessageBoxButtons.OK,MessageBoxIcon.Hand);
                        break;
                    }
                    // Accounts additionally need the High edition flag and a loaded configuration;
                    // each failed check returns without the menu refresh.
                    if(CommonSet.m_IsProgram||!CommonSet.mEnHighCad||passwordLevel<2) return;
                    if(CommonSet.mCadIni == null) return;
                    EditAccount();
                    break;
                case "SYSTEM_LOGIN":
                    // Login is offered only below level 2; at level 2 or higher the click does
                    // nothing except the menu refresh.
                    if(passwordLevel<2) EditLogin();
                    break;
                case "SYSTEM_ABOUT":
                    #region SplashWork
                    string[] messaggi=new string[4];
                    string versione=String.Empty;
                    string versioneV2=String.Empty;
                    string[] livelli;
                    string chiaveRegistro;
                    j=0;
                    // Four label messages are loaded in this fixed order: key type, edition,
                    // machine name and user level; later lines append values by these indices.
                    messaggi[j]=CommonSet.LeggiMessaggio(849,false);j++;
                    messaggi[j]=CommonSet.LeggiMessaggio(845,false);j++;
                    messaggi[j]=CommonSet.LeggiMessaggio(846,false);j++;
                    messaggi[j]=CommonSet.LeggiMessaggio(844,false);
                    k=0;
                    // Each label is padded to the longest label length plus one and ends with
                    // CRLF; with lengths 5, 8, 6 and 7, k is 9 and the first label gets 4 spaces.
                    for(j=0;j<messaggi.Length;j++)
                        if(messaggi[j].Length>k) k=messaggi[j].Length;
                    k++;
                    for(j=0;j<messaggi.Length;j++)
                        messaggi[j]=messaggi[j]+(new String(' ',k-messaggi[j].Length))+"\r\n";
                    j=0;
                    // The key line shows demo mode first, then key type 1 or 2, otherwise a
                    // generic key text.
                    if(CommonSet.mDemoTest)
                        messaggi[j]+=CommonSet.LeggiMessaggio(913,false);
                    else if(CommonSet.TypeOfKey==1)
                        messaggi[j]+=CommonSet.LeggiMessaggio(327,false);
                    else if(CommonSet.TypeOfKey==2)
                        messaggi[j]+=CommonSet.LeggiMessaggio(328,false);
                    else
                        messaggi[j]+=CommonSet.LeggiMessaggio(341,false);
                    if(CommonSet.IsAccountPrinefen(false))
                        messaggi[j]+=" - 2";
                    j=1;
                    // The edition line shows Enterprise, Essential or High/standard; the
                    // environment text 914 or 915 is added only outside demo and Enterprise.
                    if(CommonSet.mEnterpriseCad)
                        messaggi[j]+=CommonSet.LeggiMessaggio(335,false);
                    else if(CommonSet.mEssentialCad)
                        messaggi[j]+=CommonSet.LeggiMessaggio(339,false);
                    else
                        messaggi[j]+=CommonSet.LeggiMessaggio(CommonSet.mEnHighCad ? 912 : 911,false);
                    if((!CommonSet.mDemoTest)&&(!CommonSet.mEnterpriseCad))
                        messaggi[j]=messaggi[j]+" "+CommonSet.LeggiMessaggio(CommonSet.mAmbientKey==0 ? 914 : 915,false);
                    j=2;
                    messaggi[j]+=CommonSet.mCadSystem.GetMachineName();
                    j=3;
                    // Level names come from message 309 split on '|'; with fewer than 3 names a
                    // built-in list of four is used, indexed by the password level.
                    livelli=CommonSet.LeggiMessaggio(309,false).Split('|');
                    if(livelli.Length<3) livelli=CommonSet.ResourceMessaggio("Operator|Programmer|Advanced|Admin").Split('|');
                    messaggi[j]+=livelli[passwordLevel];
                    if(CommonSet.mLocalLevel==2)
                        messaggi[j]+="-WorkM";
                    chiaveRegistro=CommonSet.RegistroRelease;
                    versione=String.Empty;
                    versioneV2=String.Empty;
                    try {
                        // The version is read from the release registry key, with DisplayVersionV2
                        // appended only when DisplayVersion is present; any registry error clears
                        // it.
                        versione=(string)Registry.GetValue(chiaveRegistro,"DisplayVersion","");
                        if(!String.IsNullOrEmpty(versione)) {
                            versioneV2=(string)Registry.GetValue(chiaveRegistro,"DisplayVersionV2","");
                            if(!String.IsNullOrEmpty(versioneV2))
                                versione+=" - "+versioneV2;
                        }
                    } catch {
                        versione=String.Empty;
                    }
                    if(String.IsNullOrEmpty(versione)) {
                        // The fallback splits ProductVersion on commas into at most four parts and
                        // keeps major.minor, adding the third part when it parses above zero; for
                        // example "3, 1, 5, 0" gives "3.1 - 5".
                        string[] partiVersione=Application.ProductVersion.Split(new char[] { ',' },4,StringSplitOptions.RemoveEmptyEntries);
                        versione=partiVersione[0].Trim()+"."+partiVersione[1].Trim();
                        k=CadType.CastToInt(partiVersione[2].Trim(),0);
                        if(k>0)
                            versione+=" - "+partiVersione[2].Trim();
                    }
                    // A pointer size of 8 bytes means a 64-bit process, which is shown as an (x64)
                    // suffix.
                    if(IntPtr.Size==8)
                        versione+=" (x64)";
                    // The about box is set up through static properties, which must all be
                    // assigned before Show is called.
                    RalneVo.SplashAbout.v2.About.ExternalVersion=versione;
                    RalneVo.SplashAbout.v2.About.HideSysInfoButton=true;
                    RalneVo.SplashAbout.v2.About.HideComponentsButton=true;
                    RalneVo.SplashAbout.v2.About.CustomMessages=messaggi;
                    RalneVo.SplashAbout.v2.About.FormParent=this;
                    RalneVo.SplashAbout.v2.About.Show(RalneVo.RenraDexDev.Properties.Resources.Icon1);
                    aggiornaFacciaUlteriori=false;
                    #endregion
                    break;

                case "TOOLS_HELP":
                    aggiornaFacciaUlteriori=false;
                    // Help is shown only when the help file exists; otherwise nothing opens.
                    if(!System.IO.File.Exists(CommonSet.sz_LanleRioHelp)) break;
                    i=0;
                    // A topic id is chosen only with an open program and a current work: from the
                    // focused property's Id when focus is 1, or from the current grid column index
                    // when focus is 2.
                    if(CommonSet.m_IsProgram&&CommonSet.m_CopWork>0) {
                        if(CommonSet.m_topicFocus==1&&cadWork.CurrentProperty!=null)
                            i=CommonSet.Topics_Work[cadWork.CurrentProperty.Id]; // Hyperlink.
                        else if(CommonSet.m_topicFocus==2&&this.dataPars.RowCount>0&&this.dataPars.CurrentCell!=null&&this.dataPars.CurrentCell.ColumnIndex>=0)
                            i=CommonSet.Topics_Pars[this.dataPars.CurrentCell.ColumnIndex]; // Hyperlink.
                    }
                    try {
                        // Without a positive topic id the help file opens at its default page;
                        // help errors are caught and ignored.
                        if(i<=0) Help.ShowHelp(this,CommonSet.sz_LanleRioHelp);
                        else {
                            Trace.WriteLineIf(CommonSet.mDebugTrace,CommonSet.sz_LanleRioHelp+"   --> "+i.ToString(),"HELP-Topics");
                            Help.ShowHelp(this,CommonSet.sz_LanleRioHelp,HelpNavigator.TopicId,i.ToString());
                        }
                    } catch {
                    }
                    break;
                default:
                    // Unmatched keys, including zoom and selection keys, clear only this flag; the
                    // other flag stays true, so the menu is still refreshed.
                    aggiornaFaccio=false;
                    break;
            } // Fine Switch.
            // Aggiorna la faccia del men¤ di programma.
            if(aggiornaFaccio|aggiornaFacciaUlteriori) SettaFaceMenu();
        }
    }
}
