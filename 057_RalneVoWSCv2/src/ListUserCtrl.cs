/*
 * Hosts one editable work list: a ProgList grid plus a bottom panel with buttons, a repetition
 * counter, and spoilboard and list-dimension inputs. It ties that list to the machine's bench view
 * held by the CncBoard. Events raised by the grid go through the programList_* handlers, which
 * choose the bench positioning to show (the list's own, a nested list's, a row's positioning, or
 * the BuilderBench.xml default) and put an asterisk on the caption. Requests that name a module
 * and machine are answered by the Get* methods, which build text messages or rail and pod matrices
 * and send them through that module's IpcHash entry. Shared flags coordinate the handlers: loading
 * stops modification marking while values are pushed into controls, _noModifyEvent keeps the bench
 * drawing during programmatic edits, _spoilboardRaiseEvent silences UpdateDataSpoilboard, and
 * _benchDataToUpdate makes the bench manager reload the list state lazily.
 */
using RalneVo.MacTecno.v2;
namespace RalneVo.WSC.v2;

using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalneVo.ProgList.v2;
using System.Runtime.CompilerServices;
using RalneVo.Elaborator.v2;
using RalneVo.WorkBed.v2;
using System.Linq;

/// <summary>
/// Summary description for ListUserControl.
/// </summary>
[ComVisible(true)]
public partial class ListUserCtrl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Tab that shows this list; SetCaptionModify and SaveListAs copy the control's Text into it
    /// when it is set, and it may stay null.
    /// </summary>
    private DevComponents.DotNetBar.TabItem _tabItem;
    /// <summary>
    /// Per-instance number taken from the static listId counter in the constructor, so the first
    /// list created gets 1, the next 2, and so on.
    /// </summary>
    internal int id;
    /// <summary>
    /// Row whose bench data is currently shown for list context: a program row after OnSelectRow,
    /// or the list row (or a child's father) after OnSelectList or SetExecRow. Null until the first
    /// such selection.
    /// </summary>
    private RowData currentListRow;
    /// <summary>
    /// Pod count passed to the constructor (or set through RailsCount); zero enables the spoilboard
    /// controls in the constructor and in Enable/DisableButtons.
    /// </summary>
    private int _railsCount = 0;
    /// <summary>
    /// While true, programList_OnModified skips clearing the bench's program list; that handler
    /// resets it to false at its end.
    /// </summary>
    private bool _noModifyEvent = false;
    /// <summary>
    /// Cleared by the spoilboard property setters so the checkbox handlers they trigger do not
    /// raise UpdateDataSpoilboard for values set from code.
    /// </summary>
    private bool _spoilboardRaiseEvent = true;
    /// <summary>
    /// True when the bench manager must reload the list state before the next positioning
    /// computation; set again by ResetBenchToUpdate after every list modification.
    /// </summary>
    private bool _benchDataToUpdate = true;
    /// <summary>
    /// Arguments: left, right and pods-on-spoilboard enable flags, then the three thicknesses in
    /// the same order.
    /// </summary>
    public delegate void UpdateDataSpoilboardDel(bool bLeft, bool bRight, bool bPods, double tickLeft, double tickRight, double tickPods);
    public event UpdateDataSpoilboardDel UpdateDataSpoilboard;

    private IpcHash ipcs;
    private System.ComponentModel.IContainer components;
    private RalneVo.ClassLibraries.TpaLanguage lang;
    private int oldH;
    /// <summary>
    /// Set while values are written into controls from code, so TextChanged and ValueChanged
    /// handlers do not mark the list modified.
    /// </summary>
    internal bool loading = false;
    private bool oleCreate = false;
    /// <summary>
    /// Set by CloseWoSave; when true, ListClosing skips the save prompt for this list.
    /// </summary>
    private bool myWoSave = false;
    private CncBoard cnc;
    /// <summary>
    /// Shared by all instances and only incremented, so ids stay distinct for the life of the
    /// process.
    /// </summary>
    private static int listId = 0;
    private RalneVo.Controls.EditBox txtTL;
    private DevComponents.DotNetBar.LabelX lblTL;
    private RalneVo.Controls.EditBox txtTS;
    private DevComponents.DotNetBar.LabelX lblTS;
    private RalneVo.Controls.EditBox txtTH;
    private DevComponents.DotNetBar.LabelX lblTH;
    private System.Windows.Forms.ComboBox cmbPolicy;
    private DevComponents.DotNetBar.LabelX lblPolicy;
    /// <summary>
    /// True when the bench shows the main list's positioning; OnSelectList clears it, and
    /// ResolveParameterDimensions only writes the computed main-list position to the bench while it
    /// is true.
    /// </summary>
    internal bool isMainVent = true;

    /// <summary>
    /// The getter reads the checkbox. The setter writes both the checkbox and the grid with
    /// UpdateDataSpoilboard silenced. It does not set loading, so if the check change alters the
    /// left grid value, chkSpoilBoardSx_CheckedChanged still marks the list modified.
    /// </summary>
    public bool IsSpoilbordLeft {
        get { return this.chkSpoilBoardSx.Checked; }
        set {
            _spoilboardRaiseEvent = false;
            this.chkSpoilBoardSx.Checked = value;
            this.programList.EnabledSpoilBoardLeft = value;
            _spoilboardRaiseEvent = true;
        }
    }

    public bool IsSpoilbordRight {
        get { return this.chkSpoilBoardDx.Checked; }
        set {
            _spoilboardRaiseEvent = false;
            this.chkSpoilBoardDx.Checked = value;
            this.programList.EnabledSpoilBoardRight = value;
            _spoilboardRaiseEvent = true;
        }
    }

    /// <summary>
    /// Same pattern as the left and right flags. The checkbox handler here only raises
    /// UpdateDataSpoilboard, so silencing that event is all the setter suppresses.
    /// </summary>
    public bool IsPodsOnSpoilbord {
        get { return this.chkPodOnSpoilBoard.Checked; }
        set {
            _spoilboardRaiseEvent = false;
            this.chkPodOnSpoilBoard.Checked = value;
            this.programList.EnabledPodsSpoilBoard = value;
            _spoilboardRaiseEvent = true;
        }
    }

    /// <summary>
    /// The setter raises loading as well as silencing the event, so the edit box change does not
    /// mark the list modified; both flags are restored only after the grid value is written.
    /// </summary>
    public double SpoilbordLeftThickness {
        get { return (double)this.ediSpoilBoardSx.Value; }
        set {
            _spoilboardRaiseEvent = false;
            this.loading = true;
            this.ediSpoilBoardSx.Value = value;
            this.programList.ThicknessSpoilBoardLeft = value;
            _spoilboardRaiseEvent = true;
            this.loading = false;
        }
    }

    public double SpoilbordRightThickness {
        get { return (double)this.ediSpoilBoardDx.Value; }
        set {
            _spoilboardRaiseEvent = false;
            this.loading = true;
            this.ediSpoilBoardDx.Value = value;
            this.programList.ThicknessSpoilBoardRight = value;
            _spoilboardRaiseEvent = true;
            this.loading = false;
        }
    }

    public double PodOnSpoilBoardThickness {
        get { return (double)this.ediPodOnSpoilBoard.Value; }
        set {
            _spoilboardRaiseEvent = false;
            this.loading = true;
            this.ediPodOnSpoilBoard.Value = value;
            this.programList.ThicknessPodsOnSpoilBoard = value;
            _spoilboardRaiseEvent = true;
            this.loading = false;
        }
    }

    /// <summary>
    /// Builds the control for one list. It localizes texts, wires the ProgList events, and then,
    /// only when the bench is enabled, adapts the bottom panel to the bench configuration. When the
    /// bench is disabled, an existing bench control is hidden instead.
    /// </summary>
    internal ListUserCtrl(IpcHash ipcs, RalneVo.ClassLibraries.TpaLanguage lang, CncBoard cnc, int podsCount)
    {
        // The counter is incremented before it is read, so ids start at 1.
        ListUserCtrl.listId++;
        this.id = ListUserCtrl.listId;
        this.cnc = cnc;
        this.ipcs = ipcs;
        this.lang = lang;
        _railsCount = podsCount;
        this.DoubleBuffered = true;

        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // Button captions come from the language table, with the accelerator ampersands removed.
        this.New.Text = this.lang.GetMessage(101).Replace("&", ""); ;
        this.Cancel.Text = this.lang.GetMessage(201).Replace("&", "");
        this.List.Text = this.lang.GetMessage(210).Replace("&", "");

        this.lblSpoilBoardSx.Text = this.lang.GetMessage("!211Thickness SpoilBoard Sx");
        this.lblSpoilBoardDx.Text = this.lang.GetMessage("!212Thickness SpoilBoard Dx");
        this.lblPodOnSpoilBoard.Text = this.lang.GetMessage(this.lblPodOnSpoilBoard.Text);

        this.programList.ShowFieldForm = cnc.CncBoardSettings.showWorkbenchWindow;
        this.programList.FieldType = cnc.CncBoardSettings.fieldType;
        this.programList.LockPrograms = (this.cnc.CncBoardSettings.LockFiles);
        this.programList.OnModified += new RalneVo.ProgList.v2.ProgList.OnModifiedEventHandler(programList_OnModified);
        this.programList.OnSelectRow += new RalneVo.ProgList.v2.ProgList.OnSelectRowEventHandler(programList_OnSelectRow);
        this.programList.OnSelectList += new RalneVo.ProgList.v2.ProgList.OnSelectListEventHandler(programList_OnSelectList);
        this.programList.OnModifiedFields += new RalneVo.ProgList.v2.ProgList.OnModifiedFieldsEventHandler(programList_OnModifiedFields);
        this.programList.OnSelectionChanges += new RalneVo.ProgList.v2.ProgList.OnSelectionChangesEventHandler(programList_OnSelectionChanges);
        this.programList.OnChangeProgram += new RalneVo.ProgList.v2.ProgList.OnChangeProgramEventHandler(programList_OnChangeProgram);

        // Both dialogs open in the configured list directory; SavePodsModel switches saveList's
        // directory only temporarily.
        this.openList.InitialDirectory = RalneVo.ClassLibraries.TpaIni.GetDirList();
        this.saveList.InitialDirectory = RalneVo.ClassLibraries.TpaIni.GetDirList();

        this.oldH = this.Height;

        if(cnc.IsBenchEnabled()){
            this.programList.GetActualBenchPosition += new RalneVo.ProgList.v2.ProgList.GetActualBenchPositionEventHandler(programList_GetActualBenchPosition);
            this.programList.OnRedrawingBench += new RalneVo.ProgList.v2.ProgList.OnRedrawingBenchEventHandler(programList_OnRedrawingBench);

            // Spoilboard controls only apply to a bench with no rails.
            if(_railsCount == 0) {
                // With list dimensions enabled, the panel grows from 40 to 61 pixels, and the four
                // dimension labels move down 15 pixels to make room for the spoilboard row.
                if(ColumnData.EnabledListDimensions) {
                    this.controlPanel.Height = 61;
                    this.lblPolicy.Location = new Point(this.lblPolicy.Location.X, this.lblPolicy.Location.Y + 15);
                    this.lblTH.Location = new Point(this.lblTH.Location.X, this.lblTH.Location.Y + 15);
                    this.lblTL.Location = new Point(this.lblTL.Location.X, this.lblTL.Location.Y + 15);
                    this.lblTS.Location = new Point(this.lblTS.Location.X, this.lblTS.Location.Y + 15);
                }

                // When the router table includes a spoilboard, the left spoilboard and
                // pods-on-spoilboard controls are shown and enabled; the right spoilboard controls
                // follow only when a left spoilboard length is configured.
                if(!cnc._plainData.GlobalBenchParameters.RouterTypeTableSpoilboardExluded) {
                    this.lblSpoilBoardSx.Visible = true;
                    this.ediSpoilBoardSx.Enabled = true;
                    this.ediSpoilBoardSx.Visible = true;
                    this.chkSpoilBoardSx.Enabled = true;
                    this.chkSpoilBoardSx.Visible = true;

                    this.lblPodOnSpoilBoard.Visible = true;
                    this.ediPodOnSpoilBoard.Enabled = true;
                    this.ediPodOnSpoilBoard.Visible = true;
                    this.chkPodOnSpoilBoard.Enabled = true;
                    this.chkPodOnSpoilBoard.Visible = true;

                    if(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength > 0) {
                        this.lblSpoilBoardDx.Visible = true;
                        this.ediSpoilBoardDx.Enabled = true;
                        this.ediSpoilBoardDx.Visible = true;
                        this.chkSpoilBoardDx.Enabled = true;
                        this.chkSpoilBoardDx.Visible = true;
                    }
                    else {
                        // The right spoilboard controls stay hidden, so the pods group slides into
                        // their place. With the designer positions, d = 580 - 870 = -290, which
                        // moves the pods label to 580, its edit box to 795 and its checkbox to
                        // 865.
                        var d = this.lblSpoilBoardDx.Location.X - this.lblPodOnSpoilBoard.Location.X;
                        this.lblPodOnSpoilBoard.Location = new Point(this.lblPodOnSpoilBoard.Location.X + d, this.lblPodOnSpoilBoard.Location.Y);
                        this.ediPodOnSpoilBoard.Location = new Point(this.ediPodOnSpoilBoard.Location.X + d, this.ediPodOnSpoilBoard.Location.Y);
                        this.chkPodOnSpoilBoard.Location = new Point(this.chkPodOnSpoilBoard.Location.X + d, this.chkPodOnSpoilBoard.Location.Y);
                    }
                }
            }

            if(ColumnData.HideListRepetitions) {
                this.ListRep.Visible = false;
            }

            if(ColumnData.EnabledListDimensions) {
                lblTL.Visible = true;
                lblTH.Visible = true;
                lblTS.Visible = true;
                lblPolicy.Visible = true;
                txtTL.Visible = true;
                txtTH.Visible = true;
                txtTS.Visible = true;
                cmbPolicy.Visible = true;

                // Policies are loaded with loading set, so filling the combo does not mark the
                // list modified through its TextChanged handler. With more than one policy, the
                // first is selected; with one or none, the policy combo and label are hidden
                // again.
                if (cnc.benchManager != null) {
                    var policies = cnc.benchManager.GetPolicyList();
                    loading = true;
                    cmbPolicy.Items.AddRange(policies.ToArray());
                    if (policies.Count > 1) cmbPolicy.SelectedIndex = 0;
                    else {
                        cmbPolicy.Visible = false;
                        lblPolicy.Visible = false;
                    }
                }
                loading = false;
            }
        }
        else if(cnc.BenchCtrl != null) {
            cnc.BenchCtrl.Visible = false;
        }

        // The grid only uses bench features when the bench is enabled and a bench control exists.
        this.programList.BenchEnabled = cnc.IsBenchEnabled() && cnc.BenchCtrl != null;
        this.programList.MultiModule = cnc.line.Machines.Count > 1;
    }

    /// <summary>
    /// Record for one router table pod, filled by GetMxRouterTable and sent through
    /// SendMxRouterTable.
    /// </summary>
    public class GplPodRec
    {
        public double qxCenter;
        public double qyCenter;
        public double dimXPod;
        public double dimYPod;
        public double dimXBase;
        public double dimYBase;
        public double OffsetYPodFulcrum;
        public double OffsetYBaseFulcrum;
        public double gradePod;
        public double gradeBase;
        public int type;

        public int scorta;
        public double OffsetXPodFulcrum;
        public double OffsetXBaseFulcrum;

        // Questa funzione è richiesta per inviare la struttura tramite MsgBus
        // con codifica Unicode deve tornare il numero di Byte occupati da ogni
        // struttura.
        public static int GetByteLenght()
        {
            return 104;
        }

        public GplPodRec()
        {
        }
    }

    /// <summary>
    /// Record for one pod on a rail, filled by MakeGplTravMxs; all values start at zero.
    /// </summary>
    public class GplVentRec
    {
        public double qy;
        public double dimX;
        public double dimY;
        public double dimXBase;
        public double dimYBase;
        public double rotazione;

        public int scorta;

        public GplVentRec()
        {
            qy = 0;
            dimX = 0;
            dimY = 0;
            dimXBase = 0;
            dimYBase = 0;
            rotazione = 0;
            scorta = 0;
        }
    }

    /// <summary>
    /// Record for one rail; it always holds eight pod records, preallocated so MakeGplTravMxs can
    /// write into them by index.
    /// </summary>
    public class GplTravRec
    {
        public double qxTraversa;
        public int nVentose;
        public double largTraversa;
        public double ingTraversa;
        public GplVentRec[] ventose;

        public GplTravRec()
        {
            qxTraversa = 0;
            nVentose = 0;
            largTraversa = 0;
            ingTraversa = 0;
            ventose = new GplVentRec[8];
            for (int i = 0; i < 8; i++) {
                ventose[i] = new GplVentRec();
            }
        }
    }

    /// <summary>
    /// Block matrix record produced by cnc.MakeGplBlocMx and sent after the rail matrices in
    /// GetMxTrav.
    /// </summary>
    public class GplBlocchiTrav
    {
        public double qS;
        public double qA;
        public double qT;
        public double qR;
        public double qS2;
        public double qA2;
        public double qT2;
        public double qR2;

    }

    public bool ReadOnly {
        get { return this.programList.ReadOnly; }
    }

    public bool ListInRun {
        get { return this.programList.ListInStart; }
    }

    public int Columns {
        get { return (int)this.programList.ColCount; }
    }

    public int Rows {
        get { return this.programList.ExeRowCount; }
    }

    /// <summary>
    /// The setter keeps the grid and the spinner in step. When the value changes, writing
    /// ListRep.Value raises ListRep_ValueChanged, which marks the list modified unless loading is
    /// set.
    /// </summary>
    public int Repetitions {
        get { return (int)this.programList.ListRepetitions; }
        set {
            this.programList.ListRepetitions = value;
            this.ListRep.Value = (decimal)value;
        }
    }

    public string FileName {
        get { return this.programList.FileName; }
    }

    /// <summary>
    /// With the bench enabled, a modified bench also counts as a modified list, so ListClosing and
    /// the caption treat bench edits as unsaved changes.
    /// </summary>
    public bool IsModified {
        get {
            if(cnc.IsBenchEnabled())
                return this.programList.Modified || (this.cnc.BenchCtrl != null && this.cnc.BenchCtrl.Modified);
            else
                return this.programList.Modified;
        }
    }

    public DevComponents.DotNetBar.TabItem TabItem {
        set { _tabItem = value; }
    }

    public int ActiveRow {
        get { return this.programList.ActiveRow; }
    }

    public bool OleCreate {
        get { return this.oleCreate; }
        set { this.oleCreate = value; }
    }

    /// <summary>
    /// Appends one asterisk to the caption, never a second, and copies the caption to the tab when
    /// one is attached.
    /// </summary>
    private void SetCaptionModify()
    {
        if (!this.Text.EndsWith("*"))
            this.Text = this.Text + "*";
        if (this._tabItem != null)
            this._tabItem.Text = this.Text;
    }

    /// <summary>
    /// Shows the list-wide bench positioning when the list has one; otherwise it loads
    /// BuilderBench.xml from the plain directory. In both cases the bench is not cleared of pieces
    /// (false argument).
    /// </summary>
    private void SetPrimaryBenchPosition()
    {
        // In presenza di un banco 3D, viene caricato il banco della lista principale
        if (programList.HasBanchData) {
            cnc.BenchCtrl.SetBench(programList.BenchData, false);
        }
        else {
            cnc.BenchCtrl.LoadBench(RalneVo.ClassLibraries.TpaIni.GetDirPlain() + "\\BuilderBench.xml", false);
        }
    }

    /// <summary>
    /// Positioning written with the list on save: the list's own bench data if present, else
    /// whatever the bench shows. With no bench control, an empty BenchPosition is returned.
    /// </summary>
    private BenchPosition GetPodsPositioning()
    {
        if (cnc.BenchCtrl == null)
            return new BenchPosition();
        
        return programList.HasBanchData ? programList.BenchData : cnc.BenchCtrl.GetBench();
    }

    /// <summary>
    /// Lazy refresh. The bench manager reloads the list state only on the first positioning
    /// computation after a modification. The flag is cleared even when no bench manager exists, so
    /// the reload waits for the next ResetBenchToUpdate.
    /// </summary>
    private void UpdateBenchDataForComputePositioning()
    {
        if(this._benchDataToUpdate && cnc.benchManager is not null) cnc.benchManager.InizializeActualListState(programList);
        this._benchDataToUpdate = false;
    }

    public int RailsCount {
        set { _railsCount = value; }
    }

    internal void UpdateDataLine(int row)
    {
        programList.UpdateDataLine(row);
    }

    /// <summary>
    /// row is one-based here and SelectRowAbs takes a zero-based index, hence the minus one.
    /// </summary>
    internal void HighLightActiveWork(int row, string seq)
    {
        programList.SelectRowAbs(row - 1);
        cnc.BenchCtrl.HighLightActiveWork(seq);
    }

    internal void SetAbilitationsRef(bool abilitation, string references)
    {
        if(Program.WSCcode >= 2 && cnc.BenchCtrl != null) {
            cnc.BenchCtrl.ReferenceAbilitation(references, abilitation);
        }
    }

    // Proc richiamata in caso di carico di un file si ricarica la lista del banco
    internal void UpdateOnLoadFileVentBench()
    {
        // Una volta ricevuto la notifica di cambiamento del programma/file nella macchina (anche attraverso ingresso digitale)
        // si deve aggiornare la lista in memoria del campo modificato da programma, posizionandolo correttamente
        programList.ResetFieldCnt();
        programList.CheckField();
    }

    /// <summary>
    /// Returns without change when no list context row has been recorded. Otherwise the list is
    /// stored on the grid's active row and the list is marked modified.
    /// </summary>
    internal void UpdateDisabledWorks(List<int> disabledWorks)
    {
        RowData r = currentListRow;

        if(r == null)
            return;

        programList.GetActiveRow().disabledWorks = disabledWorks;
        programList.Modified = true;
    }

    /// <summary>
    /// Like UpdateDisabledWorks, but it wraps the Modified write in _noModifyEvent, which
    /// programList_OnModified reads to skip clearing the programs drawn on the bench.
    /// </summary>
    internal void UpdateSequencedWscWorks(List<int> sequencedWscWorks)
    {
        RowData r = currentListRow;

        if(r == null)
            return;

        programList.GetActiveRow().sequencedWscWorks = sequencedWscWorks;

        _noModifyEvent = true;
        programList.Modified = true;
        _noModifyEvent = false;
    }

    /// <summary>
    /// Adds a program dropped onto the bench as a new row. It decides the field and mirror flag,
    /// builds the row descriptor from the compacted file name, field and mirror flag, appends the
    /// row, and optionally draws it. Defaults are field 1, not mirrored.
    /// </summary>
    internal void UpdateOnAddProgramToBench(string fileName, double xRif, double yRif, double L, double H, List<string> fieldNames)
    {
        fileName = RalneVo.ProgList.v2.ProgList.CompactFileName(fileName);

        int field = 1;
        int mirrored = 0;

        // Fictitious-field path, taken when field names are supplied and the board defines
        // fictitious fields. The first named field is the starting choice.
        if (fieldNames != null && fieldNames.Count > 0 && cnc.fictFields != null && cnc.fictFields.FictitiousFields != null && cnc.fictFields.FictitiousFields.Count > 0) {
            var aField = cnc.fictFields.GetFictitiusField(fieldNames[0]);

            if (fieldNames.Count > 1) {
                double testL;
                double testH;

                var ok = false;
                // Each candidate shrinks the piece size by the field offsets: L=1000 with
                // OffsetX=100 gives testL=900. The Y offset is subtracted when PullingReferences
                // is set and added otherwise. A field fits when a reference of its similar field
                // has MaxL and MaxH that are zero or at least the reduced size.
                foreach (var fieldName in fieldNames) {
                    aField = cnc.fictFields.GetFictitiusField(fieldName);
                    testL = L - aField.OffsetX;
                    testH = H - aField.OffsetY * (aField.PullingReferences ? 1 : -1);

                    foreach (CncBoard.Reference e in cnc._references) {
                        if (e.Field == (int)(ExeField)Enum.Parse(typeof(ExeField), aField.SimilFields, true)) {
                            if (e.MaxL == 0 || e.MaxL >= testL) {
                                if (e.MaxH == 0 || e.MaxH >= testH) {
                                    mirrored = aField.MirrorField ? 1 : 0;
                                    field = aField.Value;
                                    ok = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (ok) break;
                }

            }

            // aField is the field the loop stopped on: the first that fit, otherwise the last name
            // tried, or the first name when only one was given.
            mirrored = aField.MirrorField ? 1 : 0;
            field = aField.Value;
        }
        else {
            // Plain path: takes the first reference whose X and Y equal the drop point exactly and
            // whose MaxL and MaxH are zero (no limit) or not smaller than the piece size.
            foreach(CncBoard.Reference v in this.cnc._references) {
                if(v.X == xRif && v.Y == yRif) {
                    if(v.MaxL != 0) {
                        if(v.MaxL < L) {
                            continue;
                        }
                    }
                    if(v.MaxH != 0) {
                        if(v.MaxH < H) {
                            continue;
                        }
                    }
                    // The row's field number is the reference Field plus one; for example,
                    // reference Field 2 writes field 3.
                    field = v.Field + 1;
                    mirrored = v.Mirror ? 1 : 0;

                    // A mirrored reference keeps mirror 1 unless MirrorSettings has an entry for
                    // that reference index that is true, in which case mirroring is cleared to 0.
                    if(v.Mirror) {
                        if(ColumnData.MirrorSettings == null || (field - 1) >= ColumnData.MirrorSettings.Length || ColumnData.MirrorSettings[field - 1] == false) {
                            mirrored = v.Mirror ? 1 : 0;
                        }
                        else {
                            mirrored = 0;
                        }
                    }
                    break;
                }
            }
        }

        // Set before AddRow so the modification handler keeps the bench programs. On failure it is
        // reset here, because no later Modified write would reset it.
        _noModifyEvent = true;

        programList.LockNotify = true;

        if(programList.AddRow(string.Concat("#", 161, "=", fileName, ";#", 171, "=", field, ";#", 284, "=", mirrored))) {
            programList.LockNotify = false;

            // When the board does not redraw by itself, the new last row is drawn directly, but
            // only if the bench grants the graphic reservation.
            if(!cnc.AutoReDrawEnabled) {
                RowData r = (RowData)(programList.Rows[programList.Rows.Count - 1]);

                if(cnc.BenchCtrl.ReserveForGraphic()) {
                    cnc.drawLine(this, r, cnc.CncBoardSettings.DrawThroughOperationOnDragDrop);
                    cnc.BenchCtrl.LoadPanelWorks();
                }
            }

            this.programList.SelectRow(programList.Rows.Count - 1);
            this.programList.Modified = true;

            // Refreshes the bench sequence grid for the newly selected last row.
            this.programList_OnSelectionChanges();
        }
        else {
            programList.LockNotify = false;
            _noModifyEvent = false;

            // Non scrivo nulla per lasciare libero l'utente di scegliere la motivazione dell'errore
        }
    }

    /// <summary>
    /// Called when the bench changes. Only the first change, while neither the list nor the bench
    /// is flagged modified, marks the caption. The bench is then stored on the current program row,
    /// or list-wide when no row is current. List and child rows get nothing here.
    /// </summary>
    internal void UpdateOnBancoModified()
    {
        if (!programList.Modified && !this.cnc.BenchCtrl.Modified)
        {
            SetCaptionModify();
        }
        if (this.currentListRow != null && !currentListRow.islist && !currentListRow.isChild)
        {
            programList.SetActualBench(this.cnc.BenchCtrl.GetBench());
        }
        else
        {
            if (this.currentListRow == null)
            {
                programList.BenchData = this.cnc.BenchCtrl.GetBench();
            }
        }
        
    }

    internal void NotifyEndMachineToList(int module, bool isInEnd)
    {
        this.programList.NotifyEndMachineToList(module, isInEnd);
    }

    /// <summary>
    /// Mirror of EnableButtons: spoilboard controls are only touched when there are no rails, and
    /// the right ones only when a left spoilboard length exists, matching what the constructor
    /// showed.
    /// </summary>
    internal void DisableButtons()
    {
        this.New.Enabled = false;
        this.List.Enabled = false;
        this.Cancel.Enabled = false;
        if(_railsCount == 0) {
            this.ediSpoilBoardSx.Enabled = false;
            this.chkSpoilBoardSx.Enabled = false;
            this.ediPodOnSpoilBoard.Enabled = false;
            this.chkPodOnSpoilBoard.Enabled = false;
            if(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength > 0) {
                this.ediSpoilBoardDx.Enabled = false;
                this.chkSpoilBoardDx.Enabled = false;
            }
        }
        if(cnc.IsBenchEnabled() && ColumnData.EnabledListDimensions) {
            this.txtTL.Enabled = false;
            this.txtTH.Enabled = false;
            this.txtTS.Enabled = false;
            cmbPolicy.Enabled = false;
        }
    }

    internal void EnableButtons()
    {
        this.New.Enabled = true;
        this.List.Enabled = true;
        this.Cancel.Enabled = true;
        if(_railsCount == 0) {
            this.ediSpoilBoardSx.Enabled = true;
            this.chkSpoilBoardSx.Enabled = true;
            this.ediPodOnSpoilBoard.Enabled = true;
            this.chkPodOnSpoilBoard.Enabled = true;
            if(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength > 0) {
                this.ediSpoilBoardDx.Enabled = true;
                this.chkSpoilBoardDx.Enabled = true;
            }

        }
        if(cnc.IsBenchEnabled() && ColumnData.EnabledListDimensions) {
            this.txtTL.Enabled = true;
            this.txtTH.Enabled = true;
            this.txtTS.Enabled = true;
            cmbPolicy.Enabled = true;
        }
    }

    /// <summary>
    /// Moves the execution marker to nRow and shows the bench for the row that the grid reports.
    /// The bench Modified flag is saved and restored, so these SetBench calls never count as user
    /// edits.
    /// </summary>
    internal void SetExecRow(long nRow, int positioning)
    {

        bool progChanged;
        string program;
        RowData r;

        this.programList.SetExecRow(nRow, out progChanged, out program, out r);

        // Al termine della scrittura codice e della abilitazione del pulsante di esecuzione lista, in funzione della proc chiamante, si deve selezionare il banchoal posizionamento della lista use
        if(cnc.IsBenchEnabled() && r != null) {
            bool modified = cnc.BenchCtrl.Modified;

            // A list row, or a child whose father has bench data, shows that list's stored
            // positioning and becomes the current list context.
            if((r.islist && r.hasBanchData) || (r.isChild && r.father != null && r.father.hasBanchData)) {
                this.cnc.BenchCtrl.SetBench(r.islist ? r.benchData : r.father.benchData, false);
                currentListRow = r.islist ? r : r.father;
            }
            else if(!r.islist && !r.isChild && r.GetBenchPositioningCount() > 0) {
                // For a program row with positionings, a requested positioning from 1 to 5 is used
                // only if the row has that many. For example, positioning 3 on a row with 2
                // positionings falls back to 1. Any other request value uses the row's active
                // positioning, reinitialized when it is not 1.
                int pos = 1;

                if(positioning >= 1 && positioning <= 5) {
                    if(positioning <= r.GetBenchPositioningCount())
                        pos = positioning;
                }
                else {
                    pos = r.GetActivePositioning();
                    if(pos != 1) {
                        r.InizializeActivePositioning();
                        pos = r.GetActivePositioning();
                    }
                }

                this.cnc.BenchCtrl.SetBench(r.GetBenchPositioning(pos), false);
            }
            else if(!r.islist && !r.isChild && programList.HasBanchData) {
                currentListRow = r;

                this.cnc.BenchCtrl.SetBench(programList.BenchData, false);
            }
            else {
                // With no stored positioning at any level, the default BuilderBench.xml is shown.
                this.cnc.BenchCtrl.LoadBench(RalneVo.ClassLibraries.TpaIni.GetDirPlain() + "\\BuilderBench.xml", false);
            }
            cnc.BenchCtrl.Modified = modified;
        }

        // The spinner shows the current repetition of the running list, not the configured count.
        this.ListRep.Value = programList.ListRepetitionsCurrent;
    }

    /// <summary>
    /// Sends "RouterTableInfo=" followed by eight semicolon-terminated fields: left thickness and
    /// flag, right thickness and flag, left spoilboard length, OffSetX of the first field of the
    /// first machine, and pods thickness and flag. Flags are 1 or 0. Any failure is shown in a
    /// message box instead of being thrown.
    /// </summary>
    internal void GetRouterTableInfo(int module, string machine, RalneVo.ClassLibraries.measureUnit systemUDM)
    {
        try {
            string thick = "";
            string message = "";

            // Empty thickness boxes are filled with "0.0" first, so the message never has an empty
            // field and ConvertFromInches gets a parseable number.
            if(string.IsNullOrEmpty(this.ediSpoilBoardSx.Text)) {
                this.ediSpoilBoardSx.Text = "0.0";
            }

            if(string.IsNullOrEmpty(this.ediSpoilBoardDx.Text)) {
                this.ediSpoilBoardDx.Text = "0.0";
            }

            if(string.IsNullOrEmpty(this.ediPodOnSpoilBoard.Text)) {
                this.ediPodOnSpoilBoard.Text = "0.0";
            }

            // With an inch system, only the three thicknesses are converted to millimetres; the
            // length and the offset are sent as stored. In metric, the thicknesses go out as the
            // edit box text unchanged.
            if(systemUDM == RalneVo.ClassLibraries.measureUnit.inches) {
                thick = ConvertFromInches(this.ediSpoilBoardSx.Text);
                message = "RouterTableInfo=" + thick + ";" + ((this.chkSpoilBoardSx.Checked == true) ? "1" : "0") + ";";

                thick = ConvertFromInches(this.ediSpoilBoardDx.Text);
                message = message + thick + ";" + ((this.chkSpoilBoardDx.Checked == true) ? "1" : "0") + ";";

                message = message + RalneVo.ClassLibraries.Conversion.DoubleToString(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength) + ";" + RalneVo.ClassLibraries.Conversion.DoubleToString(cnc.parTech.ParMachine[0].Fields[0].MField.OffSetX) + ";";

                thick = ConvertFromInches(this.ediPodOnSpoilBoard.Text);
                message = message + thick + ";" + ((this.chkPodOnSpoilBoard.Checked == true) ? "1" : "0") + ";";
            }
            else {
                message = "RouterTableInfo=" + this.ediSpoilBoardSx.Text + ";" + ((this.chkSpoilBoardSx.Checked == true) ? "1" : "0") + ";" + this.ediSpoilBoardDx.Text + ";" + ((this.chkSpoilBoardDx.Checked == true) ? "1" : "0") + ";" + RalneVo.ClassLibraries.Conversion.DoubleToString(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength) + ";" + RalneVo.ClassLibraries.Conversion.DoubleToString(cnc.parTech.ParMachine[0].Fields[0].MField.OffSetX) + ";" + this.ediPodOnSpoilBoard.Text + ";" + ((this.chkPodOnSpoilBoard.Checked == true) ? "1" : "0") + ";";
            }

            ipcs[module].SendListData(machine, message, "", "", "");
        }
        catch(Exception e) {
            MessageBox.Show("Error in Function GetRouterTableInfo (" + e.Message + ")");
        }
    }

    /// <summary>
    /// Inches to millimetres with five decimals: "1.5" gives 38.1, sent as "38.10000". double.Parse
    /// uses the current culture and throws on text it cannot read.
    /// </summary>
    public static string ConvertFromInches(string val)
    {
        double nb = double.Parse(val);

        nb = nb * 25.4;

        return nb.ToString("0.00000");
    }

    /// <summary>
    /// Builds two 16-rail matrices from a bench positioning. The first holds pods 0 to 7 of each
    /// rail and the second holds pods 8 to 15, so every kept rail must carry at least 16 pod
    /// entries.
    /// </summary>
    internal static void MakeGplTravMxs(BenchPosition pos, out GplTravRec[] mx1, out GplTravRec[] mx2)
    {
        int industI = 0;
        GplTravRec[] tav1 = new GplTravRec[16];
        for(int i = 0; i < 16; i++)
            tav1[i] = new GplTravRec();

        GplTravRec[] tav2 = new GplTravRec[16];
        for(int i = 0; i < 16; i++)
            tav2[i] = new GplTravRec();

        // Rails of zero length are skipped without advancing industI. Kept rails are therefore
        // packed from slot 0, and the remaining slots stay zero-filled records.
        foreach(RailData t in pos.Rails) {
            tav1[industI] = new GplTravRec();
            tav2[industI] = new GplTravRec();

            if(t.Length != 0) {
                tav1[industI].qxTraversa = t.XRail;
                tav1[industI].largTraversa = t.Length;
                tav1[industI].nVentose = t.PodCount;
                tav1[industI].ingTraversa = t.TotalLength;

                tav2[industI].qxTraversa = t.XRail;
                tav2[industI].largTraversa = t.Length;
                tav2[industI].nVentose = t.PodCount;
                tav2[industI].ingTraversa = t.TotalLength;

                for (int i = 0; i < 8; i++) {
                    tav1[industI].ventose[i].qy = t.Pods[i].YPod;
                    tav1[industI].ventose[i].rotazione = t.Pods[i].BaseAngle;
                    tav1[industI].ventose[i].dimX = t.Pods[i].Length;
                    tav1[industI].ventose[i].dimY = t.Pods[i].Height;
                    tav1[industI].ventose[i].dimXBase = t.Pods[i].BaseLength;
                    tav1[industI].ventose[i].dimYBase = t.Pods[i].BaseHeight;
                    tav1[industI].ventose[i].scorta = t.Pods[i].PodType;
                }

                for (int j = 8; j < 16; j++) {
                    tav2[industI].ventose[j - 8].qy = t.Pods[j].YPod;
                    tav2[industI].ventose[j - 8].rotazione = t.Pods[j].BaseAngle;
                    tav2[industI].ventose[j - 8].dimX = t.Pods[j].Length;
                    tav2[industI].ventose[j - 8].dimY = t.Pods[j].Height;
                    tav2[industI].ventose[j - 8].dimXBase = t.Pods[j].BaseLength;
                    tav2[industI].ventose[j - 8].dimYBase = t.Pods[j].BaseHeight;
                    tav2[industI].ventose[j - 8].scorta = t.Pods[j].PodType;
                }

                industI++;
            }
        }

        mx1 = tav1;

        mx2 = tav2;
    }



    /// <summary>
    /// Copies the router table pods of the current bench into a 50-entry array in pod order. Unused
    /// slots are padded with empty records, so the receiver always gets 50 records.
    /// </summary>
    internal void GetMxRouterTable(int module, string machine)
    {
        BenchPosition pos = cnc.BenchCtrl.GetBench();
        GplPodRec[] RouterTableOil = new GplPodRec[50];

        for(int i = 0; i < pos.RouterTablePods.Count; i++) {
            PodData v = pos.RouterTablePods[i];

            RouterTableOil[i] = new GplPodRec();

            RouterTableOil[i].qxCenter = v.XPod;
            RouterTableOil[i].qyCenter = v.YPod;

            RouterTableOil[i].dimXPod = v.Length;
            RouterTableOil[i].dimYPod = v.Height;

            RouterTableOil[i].dimXBase = v.BaseLength;
            RouterTableOil[i].dimYBase = v.BaseHeight;

            RouterTableOil[i].OffsetYPodFulcrum = v.OffsetYPodFulcrum;
            RouterTableOil[i].OffsetYBaseFulcrum = v.OffsetYBaseFulcrum;

            RouterTableOil[i].gradePod = v.PodAngle;
            RouterTableOil[i].gradeBase = v.BaseAngle;

            RouterTableOil[i].type = v.PodType;

            RouterTableOil[i].OffsetXPodFulcrum = v.OffsetXPodFulcrum;
            RouterTableOil[i].OffsetXBaseFulcrum = v.OffsetXBaseFulcrum;
        }

        for(int i = pos.RouterTablePods.Count; i < RouterTableOil.Length; i++)
            RouterTableOil[i] = new GplPodRec();

        ipcs[module].SendMxRouterTable(machine, RouterTableOil);
    }

    /// <summary>
    /// Passing 0 for either argument sends the bench currently shown. Otherwise the positioning is
    /// one-based and must not exceed the row's count, so on a row with 3 positionings, 4 returns
    /// false and nothing is sent.
    /// </summary>
    internal bool SendQuoteToDisplay(int nRow, int nPositioning)
    {
        if(nRow == 0 || nPositioning == 0) {
            cnc.BenchCtrl.SendQuoteToDisplay();
            return true;
        }
        else {
            BenchPosition pos = null;
            RowData r = programList.GetExeRow(nRow);

            if(r == null)
                return false;

            int posCount = 0;

            posCount = r.GetBenchPositioningCount();

            if(posCount == 0 || nPositioning > posCount)
                return false;

            pos = r.GetBenchPositioning(nPositioning);
            cnc.BenchCtrl.SendQuoteToDisplay(pos);
            return true;
        }
    }

    /// <summary>
    /// Sends four rail matrices and then the block matrix, in this order: the drawn positioning
    /// (two halves), then the actual positioning (two halves). The same row and positioning checks
    /// as SendQuoteToDisplay apply.
    /// </summary>
    internal bool GetMxTrav(int module, string machine, int nRow, int nPositioning)
    {
        BenchPosition actualDrawedBenchPosition = null;
        BenchPosition actualBenchPosition = null;

        if(nRow == 0 || nPositioning == 0) {
            // With no row given, the drawn bench is saved, ParcheggiaTemp is applied, and the
            // resulting bench becomes the actual positioning. The drawn bench is then set back so
            // the view is unchanged.
            actualDrawedBenchPosition = cnc.BenchCtrl.GetBench();
            cnc.BenchCtrl.ParcheggiaTemp();

            actualBenchPosition = cnc.BenchCtrl.GetBench();
            cnc.BenchCtrl.SetBench(actualDrawedBenchPosition, false);
        }
        else {
            RowData r = programList.GetExeRow(nRow);

            if(r == null)
                return false;

            int posCount = 0;

            posCount = r.GetBenchPositioningCount();

            if(posCount == 0 || nPositioning > posCount)
                return false;

            actualDrawedBenchPosition = r.GetBenchPositioning(nPositioning);

            // For a stored positioning, pod and base sizes are refreshed from the pod parameters
            // by type. Type 0 is skipped; type n reads entry n-1. The drawn and actual matrices
            // are then built from the same positioning.
            foreach(var rail in actualDrawedBenchPosition.Rails) {
                for (int j = 0; j < rail.PodCount; j++) {
                    if (rail.Pods[j].PodType == 0)
                        continue;

                    PodParameters pod = null;
                    pod = cnc._plainData.PodsParameters[rail.Pods[j].PodType - 1];

                    rail.Pods[j].BaseLength = pod.BaseLength;
                    rail.Pods[j].BaseHeight = pod.BaseHeight;
                    rail.Pods[j].Length = pod.Length;
                    rail.Pods[j].Height = pod.Height;
                }
            }

            actualBenchPosition = actualDrawedBenchPosition;
        }

        MakeGplTravMxs(actualDrawedBenchPosition, out GplTravRec[] mx1, out GplTravRec[] mx2);
        MakeGplTravMxs(actualBenchPosition, out GplTravRec[] mx3, out GplTravRec[] mx4);
        cnc.MakeGplBlocMx(out GplBlocchiTrav mx5);

        ipcs[module].SendTravMx(machine, mx1);

        ipcs[module].SendTravMx(machine, mx2);

        ipcs[module].SendTravMx(machine, mx3);

        ipcs[module].SendTravMx(machine, mx4);

        ipcs[module].SendBlocMx(machine, mx5);

        return true;
    }

    /// <summary>
    /// Reports the current repetition as "ListRepetitions=&lt;n&gt;"; errors are shown, not thrown.
    /// </summary>
    internal void GetListRipetitions(int module, string machine)
    {
        try {
            string message = "ListRepetitions=" + programList.ListRepetitionsCurrent.ToString();
            ipcs[module].SendListData(machine, message, "", "", "");
        }
        catch(Exception e) {
            MessageBox.Show("Error in Function GetListRows (" + e.Message + ")");
        }
    }

    internal void GetListRows(int module, string machine)
    {
        try {
            string message = "ListRows=" + programList.ExeRowCount.ToString();
            ipcs[module].SendListData(machine, message, "", "", "");
        }
        catch(Exception e) {
            MessageBox.Show("Error in Function GetListRows (" + e.Message + ")");
        }
    }

    /// <summary>
    /// Reports "CountRowPositioning=&lt;row&gt;;&lt;count&gt;", for example
    /// "CountRowPositioning=3;2". A row that does not exist reports 0 positionings instead of
    /// failing.
    /// </summary>
    internal void GetRowPositioning(int module, string machine, int nRow)
    {
        try {
            RowData r = programList.GetExeRow(nRow);
            int posCount = 0;

            if(r != null)
                posCount = r.GetBenchPositioningCount();

            string message = "CountRowPositioning=" + nRow.ToString() + ";" + posCount.ToString();
            ipcs[module].SendListData(machine, message, "", "", "");
        }
        catch(Exception e) {
            MessageBox.Show("Error in Function CountRowPositioning (" + e.Message + ")");
        }
    }

    /// <summary>
    /// Replies "GetNextExeRow=&lt;index&gt;" with the index that ProgList computes from nRow,
    /// taking repetitions into account.
    /// </summary>
    internal void GetNextExeRowIndex(int module, string machine, int nRow)
    {
        try {
            int newVal = programList.GetNextExeRowWithRep(nRow);

            string message = "GetNextExeRow=" + newVal.ToString();
            ipcs[module].SendListData(machine, message, "", "", "");
        }
        catch(Exception e) {
            MessageBox.Show("Error in Function GetNextExeRow (" + e.Message + ")");
        }
    }

    /// <summary>
    /// Answers only while the list is running and the grid can supply the row's list; otherwise a
    /// message box appears and nothing is sent.
    /// </summary>
    internal void GetDisabledWorksList(int module, string machine, int row)
    {
        List<int> disabledWorks;

        if(!programList.GetDisabledWorksList(row, out disabledWorks) || !programList.ListInStart) {
            MessageBox.Show("Invalid Request in Function GetDisabledWorksList from module=" + module.ToString() + " machine=" + machine.ToString() + " row=" + row.ToString());
            return;
        }
        ipcs[module].SendDisabledWorksList(machine, disabledWorks);
    }

    internal void GetSequencedWscWorksList(int module, string machine, int row)
    {
        List<int> sequencedWscWorks;

        if(!programList.GetSequencedWscWorksList(row, out sequencedWscWorks) || !programList.ListInStart) {
            MessageBox.Show("Invalid Request in Function GetSequencedWscWorksList from module=" + module.ToString() + " machine=" + machine.ToString() + " row=" + row.ToString());
            return;
        }
        ipcs[module].SendSequencedWscWorksList(machine, sequencedWscWorks);
    }

    /// <summary>
    /// Replies "RepetitionIndexes=&lt;actual&gt;;&lt;target&gt;" and also writes it to the console;
    /// a failed lookup shows a message box and sends nothing.
    /// </summary>
    internal void GetRepetitionIndex(int module, string machine, int row)
    {
        int actual, target;

        if(!programList.GetRepetitionIndex(row, out actual, out target)) {
            MessageBox.Show("Invalid Request in Function GetSequencedWscWorksList from module=" + module.ToString() + " machine=" + machine.ToString() + " row=" + row.ToString());
            return;
        }

        string message = "RepetitionIndexes=" + actual.ToString() + ";" + target.ToString();

        Console.WriteLine(message);

        ipcs[module].SendListData(machine, message, "", "", "");
    }

    /// <summary>
    /// Sends one executing row's values as a semicolon-terminated string, together with its
    /// secondary title, mirrored fields and corner cuts. The request is refused unless the list is
    /// running.
    /// </summary>
    internal void GetListData(int module, string machine, int row)
    {
        object[] data;
        string secondaryTitle;
        string mirroredFields;
        string cornerCuts;
        string info = "";

        try {
            // Whether Y values need conversion is decided per row by the board and passed to
            // ProgList.
            bool convertYVal = cnc.IsNecessaryConvertY(row);

            if(!programList.GetExecRowInfo(row, out data, out secondaryTitle, out mirroredFields, out cornerCuts, convertYVal) || !programList.ListInStart) {
                MessageBox.Show("Invalid Request in Function GetListData from module=" + module.ToString() + " machine=" + machine.ToString() + " row=" + row.ToString());
                return;
            }

            // Nulls become "0;", booleans "1;" or "0;", numbers, TimeSpans and strings their
            // ToString text plus ";". Other types add nothing, not even a separator. For example,
            // true, 5, null, "A" gives "1;5;0;A;".
            foreach(object o in data) {
                if(o == null)
                    info = info + "0;";
                else {
                    switch(o.GetType().ToString()) {
                    case "System.Boolean":
                        info = ((bool)o) ? info + "1;" : info + "0;";
                        break;
                    case "System.Int16":
                        info = info + ((Int16)o).ToString() + ";";
                        break;
                    case "System.Int32":
                        info = info + ((Int32)o).ToString() + ";";
                        break;
                    case "System.UInt16":
                        info = info + ((UInt16)o).ToString() + ";";
                        break;
                    case "System.UInt32":
                        info = info + ((UInt32)o).ToString() + ";";
                        break;
                    case "System.Single":
                        info = info + ((float)o).ToString() + ";";
                        break;
                    case "System.Double":
                        info = info + ((double)o).ToString() + ";";
                        break;
                    case "System.TimeSpan":
                        info = info + ((TimeSpan)o).ToString() + ";";
                        break;
                    case "System.String":
                        info = info + (string)o + ";";
                        break;
                    default:
                        break;
                    }
                }
            }

            // A row without its own secondary title uses the list caption.
            if(secondaryTitle == "")
                secondaryTitle = this.Text;

            ipcs[module].SendListData(machine, info, secondaryTitle, mirroredFields, cornerCuts);
        }
        catch(Exception e) {
            MessageBox.Show("Error in Function GetListData (" + e.Message + ")");
        }
    }

    /// <summary>
    /// Draws one executing row on the bench. Unless addDraw is set, the bench programs are cleared
    /// first. The bench is refreshed when it was cleared or the row exists, so addDraw with a
    /// missing row changes and refreshes nothing.
    /// </summary>
    internal void DrawRow(int nRow, bool throwWorks, bool addDraw)
    {
        bool drawed = false;

        if(!addDraw) {
            cnc.BenchCtrl.ClearProgramsList();
            drawed = true;
        }

        RowData r = programList.GetExeRow(nRow);

        if(r != null) {
            if(cnc.BenchCtrl != null && cnc.BenchCtrl.ReserveForGraphic()) {
                cnc.drawLine(this, r, throwWorks);
                cnc.BenchCtrl.LoadPanelWorks();
                this.programList_OnSelectionChanges();
            }
            drawed = true;
        }

        if(drawed) {
            if(cnc.BenchCtrl != null)
                cnc.BenchCtrl.Refresh();
        }
    }

    internal void ResetDraw()
    {
        cnc.BenchCtrl.ClearProgramsList();
        cnc.BenchCtrl.Refresh();
    }

    /// <summary>
    /// After the list becomes empty, the bench falls back to the list-wide or default positioning.
    /// </summary>
    private void CheckZeroRows()
    {
        if (cnc.IsBenchEnabled()) {
            if(programList.RowCount == 0)
                SetPrimaryBenchPosition();
        }
    }

    private void UpdateSavedIDs()
    {
        programList.UpdateSavedIDs();
    }

    public void ResetBenchToUpdate()
    {
        this._benchDataToUpdate = true;
    }

    /// <summary>
    /// Runs automatic positioning for the selected rows, starting from the bench shown. The result
    /// replaces the bench view and the list-wide bench data, and the bench is flagged modified so
    /// it is saved.
    /// </summary>
    public void CallAutomaticPositioning()
    {
        if(cnc.IsBenchEnabled() && (cnc.benchManager is not null && cnc.BenchCtrl is not null)){
            Cursor.Current = Cursors.WaitCursor;
            UpdateBenchDataForComputePositioning();
            BenchPosition newPos = new BenchPosition();

            cnc.benchManager.ComputeAutomaticPosition(cnc.BenchCtrl.GetBench(), ref newPos, programList.SelectedRows);
            cnc.BenchCtrl.SetBench(newPos, false);
            programList.BenchData = newPos;
            cnc.BenchCtrl.Modified = true;
            Cursor.Current = Cursors.Default;
        }
    }

    public void LoadDefaultBench()
    {
        programList.BenchData = cnc.BenchCtrl.GetBench();
    }

    public void SuspendBenchLayout()
    {
        if(cnc.BenchCtrl != null)
            cnc.BenchCtrl.SuspendLayout();
    }

    public void ResumeBenchLayout()
    {
        if(cnc.BenchCtrl != null)
            cnc.BenchCtrl.ResumeLayout();
    }

    /// <summary>
    /// Loads the given bench file, or BuilderBench.xml when the file is missing. If neither exists,
    /// the bench keeps its content. In every case the list-wide bench data is then taken from the
    /// bench and the main view is selected.
    /// </summary>
    public void LoadBenchPosition(string file, bool clearPiece)
    {
        if(cnc.BenchCtrl != null) {
            if(File.Exists(file))
                cnc.BenchCtrl.LoadBench(file, clearPiece);
            else if(File.Exists(RalneVo.ClassLibraries.TpaIni.GetDirPlain() + "\\BuilderBench.xml"))
                cnc.BenchCtrl.LoadBench(RalneVo.ClassLibraries.TpaIni.GetDirPlain() + "\\BuilderBench.xml", clearPiece);

            programList.BenchData = cnc.BenchCtrl.GetBench();
            this.isMainVent = true;
        }
    }

    /// <summary>
    /// Reads the "Display" serial settings and checks that port first, so the quote is only sent
    /// when the port is available.
    /// </summary>
    public void SendQuoteToDisplay()
    {
        RalneVo.Serial.v2.Rs232 serialPort = new RalneVo.Serial.v2.Rs232();
        serialPort.ReadComSettings("Display");

        if(!serialPort.IsPortAvailable(serialPort.Port)) {
            MessageBox.Show("Serial port : " + serialPort.Port.ToString() + " not available!", "Com Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        cnc.BenchCtrl.SendQuoteToDisplay();
    }

    public void CloseWoSave()
    {
        myWoSave = true;
    }

    /// <summary>
    /// Returns the execution row while the list runs, and 0 when it does not.
    /// </summary>
    public int GetExeRow()
    {
        if(programList.ListInStart)
            return (int)programList.ExecutionRow;
        else
            return 0;

    }

    /// <summary>
    /// Marks the list modified even when AddRow fails. When the row was added during a run, every
    /// IPC peer is told a row was added.
    /// </summary>
    public bool AddLine(string buff)
    {
        bool result = programList.AddRow(buff);
        programList.Modified = true;

        if(programList.ListInStart && result) {
            // Non Possibile aggiungere righe in esecuzione... se accade bisogna gestire effetti collatera...
            foreach(IpcComm i in ipcs.Values) {
                i.SendAddRow();
            }
        }
        return result;
    }

    public bool AddList(string listFileName)
    {
        bool result = programList.AppendList(listFileName);
        programList.Modified = true;

        if(programList.ListInStart && result) {
            // Non Possibile aggiungere righe in esecuzione... se accade bisogna gestire effetti collatera...
            foreach(IpcComm i in ipcs.Values) {
                i.SendAddRow();
            }
        }
        return result;
    }

    public string[] GetColumnsInfo()
    {
        return programList.GetColInfo();
    }

    public string GetLine(int row)
    {
        string buff = "";

        if(programList.GetRow(row, ref buff))
            return buff;

        return "";
    }

    /// <summary>
    /// Splits the row text on semicolons, so "a;b;;c" gives four values, with an empty third one.
    /// </summary>
    public void SetLine(int row, string buff)
    {
        string str = buff;
        string[] values = str.Split(';');

        programList.Modified = true;
        programList.WriteRowData(row, values);
    }

    public void ClearList()
    {
        programList.RemoveAllRows();
        programList.Modified = true;

        this.programList.Refresh();
        CheckZeroRows();
    }

    public bool DelLine(int row)
    {
        programList.DelRow(row);
        this.programList.Modified = true;
        CheckZeroRows();

        return true;
    }

    /// <summary>
    /// Picks the reader by extension, ignoring case: ".xmlst", ".lst" or ".csv" ("job.Lst" goes to
    /// ReadListLst). Any other or empty name returns false without touching the list.
    /// </summary>
    public bool LoadList(string listName)
    {
        if(listName != "" && Path.GetExtension(listName).ToUpperInvariant() == ".XMLST") {
            if(!programList.ReadListXml(listName))
                return false;
        }
        else if(listName != "" && Path.GetExtension(listName).ToUpperInvariant() == ".LST") {
            if(!programList.ReadListLst(listName))
                return false;
        }
        else if(listName != "" && Path.GetExtension(listName).ToUpperInvariant() == ".CSV") {
            if(!programList.ReadListCSV(listName))
                return false;
        }
        else
            return false;

        // Held while the loaded values are pushed into controls, so their change handlers do not
        // mark the freshly loaded list modified.
        loading = true;

        if (cnc.IsBenchEnabled() && cnc.BenchCtrl != null && programList.HasBanchData){
            // Spoilboard settings come from the list file only on a bench with no rails and when
            // they are not kept in the registry.
            if (cnc.BenchCtrl.RailsCount == 0 && !cnc.CncBoardSettings.SaveSpoilboardDataInRegistry){
                this.ediSpoilBoardSx.Value = programList.ThicknessSpoilBoardLeft;
                this.ediSpoilBoardDx.Value = programList.ThicknessSpoilBoardRight;
                this.ediPodOnSpoilBoard.Value = programList.ThicknessPodsOnSpoilBoard;
                this.chkPodOnSpoilBoard.Checked = programList.EnabledPodsSpoilBoard;
                this.chkSpoilBoardSx.Checked = programList.EnabledSpoilBoardLeft;
                this.chkSpoilBoardDx.Checked = programList.EnabledSpoilBoardRight;
            }
            cnc.BenchCtrl.SetBench(programList.BenchData, true);

            if(ColumnData.EnabledListDimensions) {
                txtTL.Value = programList.TL;
                txtTH.Value = programList.TH;
                txtTS.Value = programList.TS;
                cmbPolicy.Text = programList.Criterion;
            }
        }

        ListRep.Value = programList.ListRepetitions;

        loading = false;
        // The caption becomes the bare file name, which also drops any modification asterisk.
        Text = Path.GetFileName(listName);
        return true;
    }

    // 25-01-2012 Carica tutte le soglie delle liste in base ai programmi contenuti (al caricamento di una nuova lista da start, oppure al cambio di programmi contenuti dopo il caricamento)
    public bool ResolveParameterDimensions(bool calculateCriterion)
    {
        if(cnc.BenchCtrl != null && cnc.BenchCtrl.RailsCount == 0) {
            programList.ThicknessSpoilBoardLeft = (double)this.ediSpoilBoardSx.Value;
            programList.EnabledSpoilBoardLeft = this.chkSpoilBoardSx.Checked;
            programList.ThicknessSpoilBoardRight = (double)this.ediSpoilBoardDx.Value;
            programList.EnabledSpoilBoardRight = this.chkSpoilBoardDx.Checked;
            programList.ThicknessPodsOnSpoilBoard = (double)this.ediPodOnSpoilBoard.Value;
            programList.EnabledPodsSpoilBoard = this.chkPodOnSpoilBoard.Checked;
        }

        if(ColumnData.EnabledListDimensions) {
            programList.TL = (double)txtTL.Value;
            programList.TH = (double)txtTH.Value;
            programList.TS = (double)txtTS.Value;
            programList.Criterion = cmbPolicy.Text;

            int listsCount = 0;
            List<List<string>> formulaForList = new List<List<string>>();
            List<BaseListData> listsData = new List<BaseListData>();
            List<BaseRowData> rowsData = new List<BaseRowData>();
            programList.GetBenchOptimizerInfo(ref listsCount, formulaForList, listsData, rowsData);

            // Index 0 is the main list and 1 to listsCount are nested lists, so the three info
            // collections must hold listsCount+1 entries.
            for(int l = 0; l <= listsCount; l++) {
                var formulas = formulaForList[l].ToArray();

                string error = "";
                if(!cnc.benchManager.InitializeScript(formulas, ref error)) {
                    MessageBox.Show(this, error, "benchManager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                Bratelix.AutomaticBench.v2.BenchManager.iUserClass bdata = cnc.benchManager.GetScriptClass("UserClass");
                if(bdata == null) {
                    MessageBox.Show(this, lang.GetMessage(5003), "benchManager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // The script object receives the list thresholds and the per-row sizes and offsets
                // before the formulas are evaluated against them.
                bdata.TL = listsData[l].Tl;
                bdata.TH = listsData[l].Th;
                bdata.TS = listsData[l].Ts;

                bdata.Lengths = rowsData[l].Lengths.ToArray();
                bdata.Heights = rowsData[l].Heights.ToArray();
                bdata.Thickness = rowsData[l].Thickness.ToArray();
                bdata.XOffsets = rowsData[l].OffsetsX.ToArray();
                bdata.YOffsets = rowsData[l].OffsetsY.ToArray();
                bdata.ZOffsets = rowsData[l].OffsetsZ.ToArray();

                List<ExpressionData> expressions = new List<ExpressionData>(formulas.Length);

                // Formulas are evaluated in order; the first one that fails aborts with its text
                // in the message.
                foreach(string f in formulas) {
                    ExpressionData exp = new ExpressionData();
                    exp.Expression = f;

                    if(bdata.Calculate(exp.Expression, ref exp.Value))
                        expressions.Add(exp);
                    else {
                        MessageBox.Show(this, lang.GetMessage(5005).Replace("$1", exp.Expression), "benchManager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                int rep = 0;
                string name = "";
                if(!programList.ResolveRowsExpressionInList(l, expressions, ref rep, ref name)) {
                    MessageBox.Show(this, lang.GetMessage(5004).Replace("$1", name).Replace("$2", rep.ToString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (calculateCriterion) {
                    string policy = "";
                    // A policy runs for the main list only when a combo entry past index 0 is
                    // selected, and for a nested list only when the grid reports a policy for it.
                    if ((l == 0 && cmbPolicy.SelectedIndex > 0) || (l > 0 && programList.GetRelativeListPolicy(l, ref policy))) {
                        Cursor.Current = Cursors.WaitCursor;

                        BenchPosition actualPos = new BenchPosition();
                        BenchPosition usingPosition;

                        // The main list in main view uses the list criterion and the bench shown.
                        // Otherwise the nested list's stored position is used, or the bench shown
                        // when none is stored.
                        if (l == 0 && this.isMainVent) {
                            policy = programList.Criterion;
                            usingPosition = cnc.BenchCtrl.GetBench();
                        }
                        else {
                            if(!programList.GetRelativeListPosition(l, out usingPosition))
                                usingPosition = cnc.BenchCtrl.GetBench();
                        }


                        if(!bdata.ResolvePolicy(programList, usingPosition, ref actualPos, new System.Collections.ArrayList(programList.Rows), policy)) {
                            Cursor.Current = Cursors.Default;
                            return false;
                        }

                        // The main-list result replaces the bench and the list data. A nested
                        // result is stored on that list's row and only drawn when that row is the
                        // current list context.
                        if(l == 0 && this.isMainVent) {
                            cnc.BenchCtrl.SetBench(actualPos, true);
                            programList.BenchData = actualPos;
                            cnc.BenchCtrl.Modified = true;
                        }
                        else {

                            RowData r = programList.GetRowList(l);

                            if(r != null) {
                                r.hasBanchData = true;
                                r.benchData = actualPos;

                                if (r.Equals(currentListRow))
                                    cnc.BenchCtrl.SetBench(actualPos, true);
                            }
                        }

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Saves the bench to a file chosen in the models directory. The dialog's usual directory is
    /// restored afterwards, whether or not the user saved.
    /// </summary>
    public bool SavePodsModel()
    {
        bool result = false;

        if(cnc.BenchCtrl != null) {
            string dir = saveList.InitialDirectory;
            saveList.InitialDirectory = cnc.ListModelsDir;

            if(this.saveList.ShowDialog(this.ParentForm) == DialogResult.OK) {
                result = cnc.BenchCtrl.SaveBench(this.saveList.FileName);
            }

            saveList.InitialDirectory = dir;
        }
        return result;
    }

    /// <summary>
    /// The grid returns -1 when every row has a program name, otherwise the zero-based row,
    /// reported one-based in the message.
    /// </summary>
    public bool CheckProgramsNameCorrect()
    {
        int idx = programList.AllProgramNamesNotEmpty();
        if(idx != -1) {
            MessageBox.Show(this.ParentForm, lang.GetMessage(2524).Replace("$1", (idx + 1).ToString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Validates, then writes the list as XML. With an empty name, a save dialog is shown. Caller
    /// levels below 1 are blocked from overwriting the default list when LockDefaultList is "1" in
    /// the CNCBOARD section. Checks run in order: default-list lock, program names, dimension
    /// formulas, saved IDs, program dimensions, and reference overlap on the bench. Returns true
    /// only when the file was written.
    /// </summary>
    public bool SaveListAs(string newName, int currentPasswordLevel)
    {
        bool protect = currentPasswordLevel < 1;
        bool lockDefaultList = (RalneVo.ClassLibraries.TpaIni.GetIniStringInSection("CNCBOARD", "LockDefaultList", "0") == "1");
        // Names are compared in upper case, so any casing of the default list path is caught.
        string defaultListName = (RalneVo.ClassLibraries.TpaIni.GetDirList() + "\\default.xmlst").ToUpperInvariant();

        if(lockDefaultList) {
            if(protect && newName.ToUpperInvariant().Equals(defaultListName)) {
                MessageBox.Show(lang.GetMessage("!5007Impossible to save"));
                return false;
            }
        }

        if(!CheckProgramsNameCorrect())
            return false;

        // Formulas are resolved without recomputing policies, so saving never moves the bench.
        if(ResolveParameterDimensions(false) == false)
            return false;

        UpdateSavedIDs();

        int rowIndex = programList.AllProgramDimensionsValid();
        if(rowIndex != -1) {
            MessageBox.Show(this.ParentForm, lang.GetMessage("!5006Invalid Program Dimensions in row $1").Replace("$1", (rowIndex + 1).ToString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        if(cnc.IsBenchEnabled()) {
            int errorReferenceKey;

            if(!cnc.sovrappRif(this, out errorReferenceKey)) {
                MessageBox.Show(this, lang.GetMessage(2540) + " " + errorReferenceKey + " " + lang.GetMessage(2541), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        if(newName == "") {
            if(this.saveList.ShowDialog(this.ParentForm) == DialogResult.OK)
                newName = this.saveList.FileName;

            // The lock is checked again because the dialog may have chosen the default list.
            if(lockDefaultList) {
                if(protect && newName.ToUpperInvariant().Equals(defaultListName)) {
                    MessageBox.Show(lang.GetMessage("!5007Impossible to save"));
                    return false;
                }
            }
        }

        if(newName != "") {
            // The spinner value is copied into the list so the saved repetition count matches what
            // is shown.
            programList.ListRepetitions = (long)ListRep.Value;

            bool hasBenchInfo = false;

            hasBenchInfo = cnc.IsBenchEnabled() && cnc.BenchCtrl != null;

            BenchPosition pos = cnc.IsBenchEnabled() ? GetPodsPositioning() : new BenchPosition();

            // On success the caption and tab lose the asterisk, and both modification flags are
            // cleared.
            if(programList.WriteListXml(newName, pos, hasBenchInfo)) {
                this.Text = Path.GetFileName(newName);

                if(this._tabItem != null)
                    _tabItem.Text = this.Text;

                programList.Modified = false;

                if(cnc.IsBenchEnabled()) {
                    cnc.BenchCtrl.Modified = false;
                }
            }
            else
                return false;
        }
        else
            return false;

        return true;
    }

    public void ResizeList()
    {
        programList.LoadSettings();
    }

    public void CheckProgramsChanged()
    {
        programList.CheckProgramsChanged();
    }

    /*-------------------------------------------------------*/
    /* EVENTI raiseati da : ProgList                         */
    /*-------------------------------------------------------*/
    private void programList_OnChangeProgram(long rowPos, string programName)
    {
        if (!this.cnc.AutoReDrawEnabled)
            DrawRow((int)rowPos, false, true);
    }

    /// <summary>
    /// Ignored while the list runs or is read-only. Outside loading, the change marks the list
    /// modified and the caption changed. LockNotify is released at the end on every path through
    /// this branch.
    /// </summary>
    private void ListRep_ValueChanged(object sender, System.EventArgs e)
    {
        if (!this.programList.ListInStart && !this.programList.ReadOnly)
        {
            programList.LockNotify = true;
            programList.ListRepetitions = (long)ListRep.Value;
            if (!loading)
            {
                programList.LockNotify = true;
                this.programList.Modified = true;
                SetCaptionModify();
            }
            programList.LockNotify = false;
        }
    }

    /// <summary>
    /// Same body as ListRep_ValueChanged, applied on key presses.
    /// </summary>
    private void ListRep_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (!this.programList.ListInStart && !this.programList.ReadOnly)
        {
            programList.LockNotify = true;
            programList.ListRepetitions = (long)ListRep.Value;
            if (!loading)
            {
                programList.LockNotify = true;
                this.programList.Modified = true;
                SetCaptionModify();
            }
            programList.LockNotify = false;
        }
    }

    private void New_Click(object sender, System.EventArgs e)
    {
        this.programList.AddRow();
    }

    /// <summary>
    /// Removes the selected rows and, if the list is now empty, resets the bench to the primary
    /// positioning.
    /// </summary>
    private void Cancel_Click(object sender, System.EventArgs e)
    {
        programList.CutRows();
        CheckZeroRows();
    }

    /// <summary>
    /// Appends the chosen list file to this list; a cancelled dialog or empty name adds nothing.
    /// </summary>
    private void List_Click(object sender, System.EventArgs e)
    {
        if (this.openList.ShowDialog(this.ParentForm) == DialogResult.OK)
        {
            if (this.openList.FileName != "")
                programList.AppendList(this.openList.FileName);
        }
    }

    /// <summary>
    /// Runs after any grid modification. With the bench enabled, the programs drawn on the bench
    /// are cleared unless _noModifyEvent is set or the bench is locked. Both bench-manager reload
    /// flags are reset so the next positioning sees the changed rows. _noModifyEvent is reset in
    /// every case.
    /// </summary>
    private void programList_OnModified()
    {
        if(cnc.IsBenchEnabled()) {
            // Non cancello lavorazioni di passata se il banco è bloccato
            if(!_noModifyEvent && !cnc.BenchCtrl.Locked) {
                cnc.BenchCtrl.ClearProgramsList();
            }
            if(programList.Modified || cnc.BenchCtrl.Modified) {
                SetCaptionModify();
            }

            cnc.ResetBenchToUpdate();
            ResetBenchToUpdate();
        }

        if(programList.Modified) {
            SetCaptionModify();
        }

        _noModifyEvent = false;
        cnc.CheckIfRedrawIsNecessary();
    }

    /// <summary>
    /// Returns true when the list must stay open. A demo board closes it at once, without saving
    /// settings. An OLE-created list or a running list stays open with a message. Otherwise,
    /// unsaved changes prompt Yes, No or Cancel. A failed save or Cancel keeps it open. When this
    /// is the last opened list and it closes, the board's list buttons, display and laser are
    /// disabled. Grid settings are saved before returning from these later paths.
    /// </summary>
    internal bool ListClosing(CncBoard parent)
    {
        bool result = false;

        if(parent.DemoVersion)
            return false;

        // Vengo qui solo se il member WoSave è false...
        if(this.OleCreate) {
            MessageBox.Show(this, lang.GetMessage(1700), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return true;
        }

        if(programList.ListInStart) {
            MessageBox.Show(this.ParentForm, lang.GetMessage(2544), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            result = true;
        }
        else {
            if(!CncBoard.woSave && !myWoSave) {
                string fName;
                bool isBenchModified = false;

                if(cnc.IsBenchEnabled() && cnc.BenchCtrl != null)
                    isBenchModified = cnc.BenchCtrl.Modified;

                if(programList.Modified || isBenchModified) {
                    if(programList.FileName == "") {
                        fName = this.Text.Trim('*');
                    }
                    else
                        fName = programList.FileName;

                    // %1 in the message is replaced with the file name, or with the caption
                    // without asterisks for an unsaved list.
                    switch(MessageBox.Show(this, lang.GetMessage(2528).Replace("%1", fName), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
                    case DialogResult.Yes:
                        if(this.SaveListAs(programList.FileName, 0)) {
                            parent.AddRecentFile(programList.FileName);
                            if(parent.OpenedLists == 1) {
                                parent.DisableListButtons();
                                parent.AbilDisplay(false);
                                parent.AbilLaser(false);
                            }
                        }
                        else
                            result = true;
                        break;
                    case DialogResult.No:
                        if(parent.OpenedLists == 1) {
                            parent.DisableListButtons();
                            parent.AbilDisplay(false);
                            parent.AbilLaser(false);
                        }
                        break;
                    case DialogResult.Cancel:
                        result = true;
                        break;
                    default:
                        break;
                    }
                }
                else if(parent.OpenedLists == 1) {
                    parent.DisableListButtons();
                    parent.AbilDisplay(false);
                    parent.AbilLaser(false);
                }
            }
            else if(parent.OpenedLists == 1) {
                parent.DisableListButtons();
                parent.AbilDisplay(false);
                parent.AbilLaser(false);
            }
        }
        programList.SaveSettings();
        return result;
    }

    /// <summary>
    /// A child row disables editing and returns. Outside a run, editing is re-enabled. For a
    /// program row on an enabled bench, the row's active positioning is shown (initialized when
    /// below 1), and external bench data locks the bench.
    /// </summary>
    private void programList_OnSelectRow(bool isChild, bool isList, RowData row)
    {
        if (isChild)
        {
            cnc.EnableEditButtons(false);
            Cancel.Enabled = false;
            return;
        }

        if (!programList.ListInStart)
        {
            cnc.EnableEditButtons(true);
            Cancel.Enabled = true;
        }

        if (!isList && !programList.ListInStart && cnc.IsBenchEnabled())
        {
            // Coming from no row, a list or a child row, a program row with no positionings shows
            // the primary bench.
            if (currentListRow == null || this.currentListRow.isChild || this.currentListRow.islist)
            {
                bool modified = cnc.BenchCtrl.Modified;
                {
                    if (row.GetBenchPositioningCount() > 0)
                    {
                        int pos = row.GetActivePositioning();
                        if (pos < 1)
                        {
                            row.InizializeActivePositioning();
                            pos = row.GetActivePositioning();
                        }
                        cnc.BenchCtrl.SetBench(row.GetBenchPositioning(pos), false);
                        if (row.ExternalBenchData)
                        {
                            cnc.BenchCtrl.Disabled = true;
                            cnc.DisableBenchMenus(true);
                        }
                    }
                    else
                        SetPrimaryBenchPosition();
                }
                cnc.BenchCtrl.Modified = modified;
            }
            else
            {
                // Coming from another program row, the primary bench is restored only when that
                // previous row had positionings; otherwise the bench keeps what it shows.
                bool modified = cnc.BenchCtrl.Modified;
                {
                    if (row.GetBenchPositioningCount() > 0)
                    {
                        int pos = row.GetActivePositioning();
                        if (pos < 1)
                        {
                            row.InizializeActivePositioning();
                            pos = row.GetActivePositioning();
                        }
                        cnc.BenchCtrl.SetBench(row.GetBenchPositioning(pos), false);
                        if (row.ExternalBenchData)
                        {
                            cnc.BenchCtrl.Disabled = true;
                            cnc.DisableBenchMenus(true);
                        }
                    }
                    else if (currentListRow.GetBenchPositioningCount() > 0)
                        SetPrimaryBenchPosition();
                }
                cnc.BenchCtrl.Modified = modified;
            }
            // Bench editing is unlocked again only outside a run and for rows without external
            // bench data.
            if (!ListInRun && !row.ExternalBenchData)
            {
                cnc.BenchCtrl.Disabled = false;
                cnc.DisableBenchMenus(false);
            }

            isMainVent = true;
            currentListRow = row;
        }
    }

    /// <summary>
    /// val true calls Blocca with both field arguments and redraws; false calls Sblocca for the
    /// field.
    /// </summary>
    private void programList_OnModifiedFields(int field, bool field2, bool val)
    {
        if(cnc.IsBenchEnabled()) {
            if(val) {
                cnc.BenchCtrl.Blocca(field, field2);
                cnc.BenchCtrl.Refresh();
            }
            else
                cnc.BenchCtrl.Sblocca(field);
        }
    }

    /// <summary>
    /// Bench callback; reloads the list state into the bench manager if needed before computing the
    /// new positioning for rail nRail.
    /// </summary>
    private void banco_OnDinamicBenchPositioning(int nRail, BenchPosition actualPos, ref bool calculated, ref BenchPosition newPos)
    {
        if(cnc.benchManager is not null) {
            UpdateBenchDataForComputePositioning();
            calculated = cnc.benchManager.ComputeDinamicPosition(actualPos, nRail, ref newPos);
        }
    }

    private void banco_OnDinamicBenchCheckCupsCollision(int nRail, BenchPosition actualPos, ref bool collision)
    {
        if(cnc.benchManager is not null) {
            UpdateBenchDataForComputePositioning();
            collision = cnc.benchManager.CheckCupsCollision(actualPos, nRail);
        }
    }

    private void programList_GetActualBenchPosition(out BenchPosition benchPositioning)
    {
        benchPositioning = cnc.BenchCtrl.GetBench();
    }

    /// <summary>
    /// Shows the positioning that the grid requests without changing the bench Modified flag.
    /// </summary>
    private void programList_OnRedrawingBench(BenchPosition benchPositioning)
    {
        bool modified = cnc.BenchCtrl.Modified;

        cnc.BenchCtrl.SetBench(benchPositioning, false);

        cnc.BenchCtrl.Modified = modified;
    }

    /// <summary>
    /// Shows the stored positioning of the selected list, or of a child's father. A list without
    /// one gets the default BuilderBench.xml loaded and stored on it, so later selections reuse it.
    /// Bench editing is then locked and the main view flag cleared.
    /// </summary>
    private void programList_OnSelectList(long rowPos, string listName, RowData row)
    {
        // Se il banco non è attivo non posso aver bisogno di posizioni...
        if(!cnc.IsBenchEnabled())
            return;

        bool modified = cnc.BenchCtrl.Modified;
        if((row.islist && row.hasBanchData) || (row.isChild && row.father != null && row.father.hasBanchData)) {
            cnc.BenchCtrl.SetBench(row.islist ? row.benchData : row.father.benchData, false);
            currentListRow = row.islist ? row : row.father;
        }
        else {
            cnc.BenchCtrl.LoadBench(RalneVo.ClassLibraries.TpaIni.GetDirPlain() + "\\BuilderBench.xml", false);
            currentListRow = row.islist ? row : row.father;
            currentListRow.hasBanchData = true;
            currentListRow.benchData = cnc.BenchCtrl.GetBench();
        }

        // Ho selezionato una riga della lista usata da questa
        cnc.BenchCtrl.Disabled = true;
        cnc.DisableBenchMenus(true);

        this.isMainVent = false;

        cnc.BenchCtrl.Modified = modified;
    }

    /// <summary>
    /// Also wired to the pods thickness TextChanged, so each edit re-raises UpdateDataSpoilboard
    /// with all six current values.
    /// </summary>
    private void chkPodOnSpoilBoard_CheckedChanged(object sender, System.EventArgs e)
    {
        if(this.UpdateDataSpoilboard != null && _spoilboardRaiseEvent) {
            this.UpdateDataSpoilboard(this.chkSpoilBoardSx.Checked, this.chkSpoilBoardDx.Checked, this.chkPodOnSpoilBoard.Checked, (double)this.ediSpoilBoardSx.Value, (double)this.ediSpoilBoardDx.Value, (double)this.ediPodOnSpoilBoard.Value);
        }
    }

    /// <summary>
    /// Leaving the box, or pressing Enter in it, applies the typed thickness the same way as
    /// toggling the checkbox.
    /// </summary>
    private void ediSpoilBoardSx_LostFocus(object sender, EventArgs e)
    {
        this.chkSpoilBoardSx_CheckedChanged(sender, e);
    }

    private void ediSpoilBoardSx_KeyPress(object sender, KeyPressEventArgs e)
    {
        if(e.KeyChar == '\r')
            this.chkSpoilBoardSx_CheckedChanged(sender, e);
    }

    /// <summary>
    /// The shown grid height is the thickness when checked and 0 when unchecked: checked with 12.5
    /// gives 12.5, unchecked gives 0. The bench and the modified flag are only touched when that
    /// value actually changes.
    /// </summary>
    private void chkSpoilBoardSx_CheckedChanged(object sender, System.EventArgs e)
    {
        double val = this.chkSpoilBoardSx.Checked ? (double)this.ediSpoilBoardSx.Value : 0;

        if(cnc.BenchCtrl.ViewRouterGridTableLeft != val) {
            cnc.BenchCtrl.ViewRouterGridTableLeft = val;

            if (!this.loading)
                this.programList.Modified = true;
        }

        if(this.UpdateDataSpoilboard != null && _spoilboardRaiseEvent) {
            this.UpdateDataSpoilboard(this.chkSpoilBoardSx.Checked, this.chkSpoilBoardDx.Checked, this.chkPodOnSpoilBoard.Checked, (double)this.ediSpoilBoardSx.Value, (double)this.ediSpoilBoardDx.Value, (double)this.ediPodOnSpoilBoard.Value);
        }
    }

    private void ediSpoilBoardDx_LostFocus(object sender, EventArgs e)
    {
        this.chkSpoilBoardDx_CheckedChanged(sender, e);
    }

    private void ediSpoilBoardDx_KeyPress(object sender, KeyPressEventArgs e)
    {
        if(e.KeyChar == '\r')
            this.chkSpoilBoardDx_CheckedChanged(sender, e);
    }

    private void chkSpoilBoardDx_CheckedChanged(object sender, System.EventArgs e)
    {
        double val = this.chkSpoilBoardDx.Checked ? (double)this.ediSpoilBoardDx.Value : 0;
        if(cnc.BenchCtrl.ViewRouterGridTableRight != val) {
            cnc.BenchCtrl.ViewRouterGridTableRight = val;

            if (!this.loading)
                this.programList.Modified = true;
        }

        if (this.UpdateDataSpoilboard != null && _spoilboardRaiseEvent)
        {
            this.UpdateDataSpoilboard(this.chkSpoilBoardSx.Checked, this.chkSpoilBoardDx.Checked, this.chkPodOnSpoilBoard.Checked, (double)this.ediSpoilBoardSx.Value, (double)this.ediSpoilBoardDx.Value, (double)this.ediPodOnSpoilBoard.Value);
        }
    }

    /// <summary>
    /// Shared by the TL, TH and TS boxes and the policy combo; it marks the list modified outside
    /// loading.
    /// </summary>
    private void txtListDimensions_TextChanged(object sender, EventArgs e)
    {
        if (!this.loading)
            this.programList.Modified = true;
    }

    private void banco_SelectionSequenceChange(int nProg)
    {
        if(!cnc.CncBoardSettings.Enable3DBench) {
            cnc.BenchCtrl.SelectedSequenceProg = nProg;
            cnc.BenchCtrl.Refresh();
        }
    }


    /*-------------------------------------------------------*/
    /* Componenti aggiuntivi inseriti Manualmente            */
    /*-------------------------------------------------------*/
    internal void programList_OnSelectionChanges()
    {
        bool test = this.programList.ListInStart && this.programList.ExecutionRow > 0 && this.programList.ExecutionRow <= this.programList.Rows.Count;

        if(!test) {
            if(programList.SelectedRows.Count != 1 || this.programList.Rows.Count == 0) {
                if(cnc.IsBenchEnabled())
                    cnc.BenchCtrl.ClearSequence();

                return;
            }
        }

        // Both sources are one-based, so execution row 3 maps to Rows[2].
        int selectedRow = test ? (int)this.programList.ExecutionRow : (int)this.programList.SelectedRows[0];

        selectedRow--;

        if(selectedRow < this.programList.Rows.Count) {
            RowData r = (RowData)this.programList.Rows[selectedRow];

            if(cnc.IsBenchEnabled()) {
                cnc.BenchCtrl.CompileSequenceGrid(r.index, r.disabledWorks, r.sequencedWscWorks);
            }
        }
    }
}
