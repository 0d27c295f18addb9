/*
 * Presents one set of members over two interchangeable bench views, a 2D Banco and a 3D Banco, so
 * the CNC board can drive either without knowing which one is shown. GetBenchCtrl fixes the view
 * type and builds exactly one control, filled from the board's settings and with its events
 * hooked. Until then both bench fields are null, so GetBenchCtrl has to run before any other
 * member. Every other member checks _type and forwards to the live control; where one view lacks a
 * feature, the member does nothing, returns a fixed default or maps the value. Events from either
 * control come back through private handlers that call the CNC board or re-raise the two public
 * events.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using RalneVo.WorkBed.v2;
using RalneVo.OpenGL.v2;
using RalneVo.FictitiousFields.v2;
using RalneVo.Tecno.v2;

namespace RalneVo.WSC.v2
{
    /// <summary>
    /// classe per gestire il banco indipendentemente dal tipo che si utilizza
    /// </summary>
    public class BenchWrapper
    {
        /// <summary>
        /// 2D bench control. It is assigned only by CreateBenchControl when the chosen type is 2D
        /// and stays null otherwise, so every 2D branch below needs GetBenchCtrl(false) to have
        /// run.
        /// </summary>
        RalneVo.Banco.v2.Banco banco = null;
        /// <summary>
        /// 3D bench control. It is assigned only by CreateBenchControl when the chosen type is 3D
        /// and stays null otherwise, so every 3D branch below needs GetBenchCtrl(true) to have run.
        /// </summary>
        RalneVo.Banco3D.v2.Banco banco3D = null;
        /// <summary>
        /// Board passed to the constructor. It receives every notification relayed from the bench
        /// handlers and supplies tab visibility, 3D work flags and localized messages.
        /// </summary>
        CncBoard _cnc = null;
        /// <summary>
        /// Settings object read from the board once, at construction. CreateBenchControl and the
        /// two settings copy methods read drawing options and colors from this reference.
        /// </summary>
        RalneVo.WscSettings.v2.Settings _cncSets = null;
        /// <summary>
        /// configura la classe in base alle configurazioni dette
        /// </summary>
        /// <param name="cnc"></param>
        public BenchWrapper(CncBoard cnc)
        {
            // Stores references only and builds no control, so the wrapper is not usable until
            // GetBenchCtrl has created a bench.
            _cnc = cnc;
            _cncSets = cnc.CncBoardSettings;
        }
        /// <summary>
        /// se la vista del banco è in 2D/3D
        /// </summary>
        private BenchType _type = BenchType.type2D;
        /// <summary>
        /// se la vista è 2D
        /// </summary>
        public bool View2D
        {
            // Write-only. The value reaches the 3D control only; while the 2D bench is active it
            // is discarded.
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.View2D = value;
                }
            }
        }
        /// <summary>
        /// se il programma è caricato
        /// </summary>
        public bool Loaded
        {
            // Write-only and 2D-only. The 3D bench ignores it.
            set
            {
                if (_type == BenchType.type2D)
                {
                    banco.Loaded = value;
                    // Repaints at once so the new loaded state is visible without waiting for
                    // another redraw.
                    banco.Refresh();
                }
            }
        }
        /// <summary>
        /// se la y offset si comporta come la x
        /// </summary>
        public bool OffsetYBehaviorLikeX
        {
            // Write-only. It is forwarded to the 3D bench and dropped on the 2D one.
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.OffsetYBehaviorLikeX = value;
                }
            }
        }
        /// <summary>
        /// se è abilitata la modifica al programma
        /// </summary>
        public bool ModifyProgramEnabled
        {
            // Write-only. It is forwarded to the 3D bench and dropped on the 2D one. InitBenchCtrl
            // also sets it from the lock settings.
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.ModifyProgramEnabled = value;
                }
            }
        }
        /// <summary>
        /// messaggio mostrato nella form
        /// </summary>
        public string MessageInForm
        {
            // Write-only. The text is shown only by the 3D bench; on 2D it is discarded.
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.MessageInForm = value;
                }
            }
        }
        /// <summary>
        /// attiva posizionamento dinamico
        /// </summary>
        internal bool DinamicPositioning
        {
            // Forwarded to whichever bench is live. CreateBenchControl starts both kinds with
            // false.
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.DinamicPositioning = value;
                }
                else
                {
                    banco.DinamicPositioning = value;
                }
            }
        }
        /// <summary>
        /// 2D o 3D
        /// </summary>
        internal BenchType TypeBench
        {
            // Type picked by the last GetBenchCtrl call. Before any call it is type2D, the field's
            // initial value.
            get { return _type; }
        }
        /// <summary>
        /// se i programmi sono lockati
        /// </summary>
        internal bool Locked
        {
            // The 3D bench reports its own lock state.
            get {
                if (_type == BenchType.type3D)
                {
                    return banco3D.Locked;
                }
                // The 2D bench has no lock here, so it always reads as unlocked.
                return false;
            }
        }

        /// <summary>
        /// se mostra solo le lavorazioni passanti
        /// </summary>
        public bool ShowOnlyThroughWorks
        {
            // Write-only and 3D-only. The filter has no effect on the 2D view.
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.ShowOnlyThroughWorks = value;
                }
            }
        }

        /// <summary>
        /// Write-only. It is forwarded to the 3D bench and dropped on the 2D one.
        /// </summary>
        internal bool StateFlagCut
        {
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.StateFlagCut = value;
                }
            }
        }
        /// <summary>
        /// Write-only. It is forwarded to the 3D bench and dropped on the 2D one.
        /// </summary>
        internal bool StateFlagPath
        {
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.StateFlagPath = value;
                }
            }
        }

        /// <summary>
        /// Write-only. It is forwarded to the 3D bench and dropped on the 2D one.
        /// </summary>
        internal bool StateFlagVolume
        {
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.StateFlagVolume = value;
                }
            }
        }
        /// <summary>
        /// Reads back the mill radius-correction flag. The settings copy methods set both sources
        /// from DrawMillWithRadiusCorrection, so after either one has run both views return that
        /// setting.
        /// </summary>
        internal bool CorrRaggioUte
        {
            get
            {
                if (_type == BenchType.type3D)
                {
                    return banco3D.BenchSetting.CorrRaggioUte;
                }
                return banco.mod.corrRaggioUte;
            }
        }
        /// <summary>
        /// Read-only. The value comes straight from whichever bench is live.
        /// </summary>
        internal bool MemorizeWork
        {
            get
            {
                if (_type == BenchType.type3D)
                    return banco3D.MemorizeWork;
                return banco.MemorizeWork;
            }
        }
        /// <summary>
        /// Forwarded to both views. CreateBenchControl seeds the 3D value from the board's tab
        /// visibility.
        /// </summary>
        internal bool ViewVentose
        {
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.ViewVentose = value;
                }
                else
                {
                    banco.ViewVentose = value;
                }
            }
        }
        /// <summary>
        /// Forwarded to both views. CreateBenchControl seeds the 3D value from the board's tab
        /// visibility.
        /// </summary>
        internal bool ViewProgramsList
        {
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.ViewProgramsList = value;
                }
                else
                {
                    banco.ViewProgramsList = value;
                }
            }
        }

        /// <summary>
        /// Forwarded to both views. The 2D bench is forced to false at creation; the 3D one starts
        /// from the board's tab visibility.
        /// </summary>
        internal bool ViewSequence {
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.ViewSequence = value;
                }
                else
                {
                    banco.ViewSequence = value;
                }
            }
        }
        /// <summary>
        /// Write-only. On 3D the value is ignored; selection there goes through SelectWork in
        /// banco_SelectionSequenceChange.
        /// </summary>
        internal int SelectedSequenceProg
        {
            set
            {
                if (_type == BenchType.type3D)
                {
                    return;
                }
                banco.mod.SelectedSequenceProg = value;
            }
        }

        /// <summary>
        /// A double on the 3D bench but a bool on the 2D one. Values below 0.001 count as "on", and
        /// reading maps "on" back to 0.0 and "off" to 1.0. For example, setting 0.0 stores true and
        /// reads back 0.0; setting 1.0 stores false and reads back 1.0.
        /// </summary>
        internal double ViewRouterGridTableLeft
        {
            get
            {
                if (_type == BenchType.type3D)
                {
                    return banco3D.ViewRouterGridTableLeft;
                }
                // 2D: false gives 1.0 and true gives 0.0, the reverse of a plain bool-to-number
                // cast.
                return (banco.ViewRouterGridTableLeft == false ? 1.0 : 0.0);
            }
            set
            {
                // Setting is ignored on 3D even though the getter reads the 3D value, so on that
                // view a write is not seen by a following read.
                if (_type == BenchType.type3D)
                    return;
                // The threshold makes 0 or any value under 0.001, negatives included, turn the 2D
                // left grid half on.
                banco.ViewRouterGridTableLeft = value < 0.001;
            }
        }
        /// <summary>
        /// Same mapping as the left half. Below 0.001 means true on 2D, which reads back as 0.0,
        /// and false reads back as 1.0.
        /// </summary>
        internal double ViewRouterGridTableRight
        {
            get
            {
                if (_type == BenchType.type3D)
                {
                    return banco3D.ViewRouterGridTableRight;
                }
                // 2D: false gives 1.0 and true gives 0.0.
                return (banco.ViewRouterGridTableRight == false ? 1.0 : 0.0);
            }
            set
            {
                // Setting is ignored on 3D, so there the getter keeps returning the control's own
                // value.
                if (_type == BenchType.type3D)
                    return;
                // 0.0 turns the 2D right grid half on; 1.0 turns it off.
                banco.ViewRouterGridTableRight = value < 0.001;
            }
        }
        /// <summary>
        /// Write-only and forwarded to both views. Both start with false at creation.
        /// </summary>
        internal bool Disabled
        {
            set
            {
                if (_type == BenchType.type3D)
                    banco3D.Disabled = value;
                else
                    banco.Disabled = value;
            }
        }
        /// <summary>
        /// se è visibile
        /// </summary>
        internal bool Visible
        {
            // Reads the live control's Visible. At creation it is true only when Program.WSCcode
            // is 2 or more.
            get
            {
                if (_type == BenchType.type3D)
                    return banco3D.Visible;
                return banco.Visible;
            }
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.Visible = value;
                }
                else
                {
                    banco.Visible = value;
                }
            }
        }
        /// <summary>
        /// numero di traverse
        /// </summary>
        internal int RailsCount
        {
            // Rail count as the live control reports it. GetRailsCount reads the 2D count from a
            // different place, mod.traverse.
            get
            {
                if (_type == BenchType.type3D)
                    return banco3D.RailsCount;
                return banco.RailsCount;
            }
        }
       
        /// <summary>
        /// Se il banco è stato modificato
        /// </summary>
        internal bool Modified
        {
            // Both views start with false at creation. The OnModified events are relayed to the
            // board by banco_OnModified.
            get
            {
                if (_type == BenchType.type3D)
                {
                    return banco3D.Modified;
                }
                return banco.Modified;
            }
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.Modified = value;
                }
                else
                {
                    banco.Modified = value;
                }
            }
        }

        /// <summary>
        /// Read and written on whichever bench is live, with no value mapping.
        /// </summary>
        internal bool DisableSequence
        {
            get { if(_type == BenchType.type3D)
                return banco3D.DisableSequence;
                return banco.DisableSequence;
            }
            set
            {
                if (_type == BenchType.type3D)
                {
                    banco3D.DisableSequence = value;
                }
                else
                {
                    banco.DisableSequence = value;
                }
            }
        }
        /// <summary>
        /// crea il banco in base al tipo dell'utente
        /// </summary>
        /// <returns></returns>
        System.Windows.Forms.Control CreateBenchControl()
        {
            // Builds the control for the current _type and stores it in the matching field, which
            // all later calls use. The other field is left as it was. The returned Control is what
            // the caller places in its form.
            if (_type == BenchType.type3D)
            {
                // A new 3D control replaces any previous one in banco3D; the events of the old
                // instance stay hooked to this wrapper.
                banco3D = new RalneVo.Banco3D.v2.Banco();
               
                // Neutral defaults come first. ViewPanelTexture, DisableDisplayList and
                // EnabledTurnbuckleHookupToProfile are overwritten from the settings further down.
                banco3D.DinamicPositioning = false;
                banco3D.Disabled = false;
                banco3D.DisableDisplayList = false;
                banco3D.EnabledTurnbuckleHookupToProfile = false;
                banco3D.Location = new System.Drawing.Point(0, 0);
                banco3D.Modified = false;
                // With Fill docking the parent sizes the control, so the Location and Size below
                // are only initial values.
                banco3D.Dock = System.Windows.Forms.DockStyle.Fill;
                banco3D.Name = "banco";
                banco3D.Size = new System.Drawing.Size(885, 168);
                banco3D.TabIndex = 8;
                banco3D.ViewPanelTexture = false;
                // Starts hidden unless Program.WSCcode is at least 2.
                banco3D.Visible = Program.WSCcode >= 2;

                bool bVentTabVisible, bProgrammiTabVisible, bSequenceTabVisible;
                // The board decides which of the three tabs show. The out values are copied
                // straight onto the control.
                _cnc.GetVisibilityTabInfo(out bVentTabVisible, out bProgrammiTabVisible, out bSequenceTabVisible);
                banco3D.ViewVentose = bVentTabVisible;
                banco3D.ViewProgramsList = bProgrammiTabVisible;
                banco3D.ViewSequence = bSequenceTabVisible;

                // Copies every drawing option and color into BenchSetting before the events are
                // hooked. It relies on banco3D having been assigned just above.
                UpdateBancoSettings3D();
                // The 3D control's events use the 2D Banco's delegate types, so the same handler
                // methods serve both views and check _type themselves where the views differ.
                banco3D.OnLoadFileVent += new RalneVo.Banco.v2.Banco.OnLoadFileVentEventHandler(banco_OnLoadFileVent);
                banco3D.OnModified += new RalneVo.Banco.v2.Banco.OnModifiedEventHandler(banco_OnModified);
                banco3D.OnAddProgram += new RalneVo.Banco.v2.Banco.OnAddProgramEventHandler(banco_OnAddProgram);
                // These two events are hooked only on 3D, so disabled-work and sequenced-work
                // updates reach the board only from that view.
                banco3D.OnDisabledWorksChanged += new RalneVo.Banco.v2.Banco.OnDisabledWorksChangedEventHandler(banco3D_OnDisabledWorksChanged);
                banco3D.OnSequencedWscWorksChanged += new RalneVo.Banco.v2.Banco.OnSequencedWscWorksChangedEventHandler(banco3D_OnSequencedWscWorksChanged);
                banco3D.OnDinamicBenchPositioning += new RalneVo.Banco.v2.Banco.OnDinamicBenchPositioningEventHandler(banco_OnDinamicBenchPositioning);
                banco3D.OnDinamicBenchCheckCupsCollision += new RalneVo.Banco.v2.Banco.OnDinamicBenchCheckCupsCollisionEventHandler(banco_OnDinamicBenchCheckCupsCollision);
                //per gestire la selezione del banco
                banco3D.SelectionSequenceChange += new RalneVo.Banco.v2.Banco.OnSelChangeSequenceEventHandler(banco_SelectionSequenceChange);
                // Relayed to outside subscribers through the public ZoomWindowExecutedEv by
                // banco3D_ZoomWindowExecutedEv.
                banco3D.ZoomWindowExecutedEv += new RalneVo.Banco3D.v2.Banco.ZoomWindowExecuted(banco3D_ZoomWindowExecutedEv);

                // The settings enum is passed as its int value.
                banco3D.fieldType = (int)_cncSets.fieldType;
                // These overwrite the defaults set above with the configured panel texture,
                // display list and turnbuckle options.
                banco3D.ViewPanelTexture= _cncSets.DrawPanelTexture;
                banco3D.DisableDisplayList = _cncSets.DisabledDisplayList;
                banco3D.EnabledTurnbuckleHookupToProfile = _cncSets.EnabledTurnbuckleHookupToProfile;
                // Init and LoadSettings are not called here for 3D; InitBenchCtrl does that after
                // the control exists.
                return banco3D;
            }
            else{
                // A new 2D control replaces any previous one in banco; the events of the old
                // instance stay hooked to this wrapper.
                banco = new RalneVo.Banco.v2.Banco();
                banco.DinamicPositioning = false;
                banco.Disabled = false;
                banco.DisableDisplayList = false;
                banco.Dock = System.Windows.Forms.DockStyle.Fill;
                banco.EnabledTurnbuckleHookupToProfile = false;
                banco.Location = new System.Drawing.Point(0, 0);
                banco.Modified = false;
                banco.Name = "banco";
                banco.Size = new System.Drawing.Size(885, 168);
                banco.TabIndex = 8;
                banco.ViewPanelTexture = false;
                // Both router grid halves start off, so the grid getters return 1.0 until set
                // otherwise.
                banco.ViewRouterGridTableLeft = false;
                banco.ViewRouterGridTableRight = false;
                // Starts hidden unless Program.WSCcode is at least 2, the same rule as the 3D
                // branch.
                banco.Visible = Program.WSCcode >= 2;

                // Same handlers as the 3D branch; the disabled-works, sequenced-works and
                // zoom-window events are not hooked here.
                banco.OnLoadFileVent += new RalneVo.Banco.v2.Banco.OnLoadFileVentEventHandler(banco_OnLoadFileVent);
                banco.OnModified += new RalneVo.Banco.v2.Banco.OnModifiedEventHandler(banco_OnModified);

                banco.OnAddProgram += new RalneVo.Banco.v2.Banco.OnAddProgramEventHandler(banco_OnAddProgram);
                banco.OnDinamicBenchPositioning += new RalneVo.Banco.v2.Banco.OnDinamicBenchPositioningEventHandler(banco_OnDinamicBenchPositioning);
                banco.OnDinamicBenchCheckCupsCollision += new RalneVo.Banco.v2.Banco.OnDinamicBenchCheckCupsCollisionEventHandler(banco_OnDinamicBenchCheckCupsCollision);
                banco.SelectionSequenceChange += new RalneVo.Banco.v2.Banco.OnSelChangeSequenceEventHandler(banco_SelectionSequenceChange);
                // Configured values overwrite the defaults above before Init and LoadSettings run.
                banco.fieldType = (int)_cncSets.fieldType;
                banco.ViewPanelTexture = _cncSets.DrawPanelTexture;
                banco.DisableDisplayList = _cncSets.DisabledDisplayList;
                banco.EnabledTurnbuckleHookupToProfile = _cncSets.EnabledTurnbuckleHookupToProfile;
                // The 2D bench is initialised here rather than in InitBenchCtrl, which acts only
                // on 3D. The mod drawing settings are not copied at this point;
                // UpdateBancoSettings2D runs only through UpdateBancoSettings.
                banco.Init();
                banco.LoadSettings();
                // Set after LoadSettings, so the 2D sequence view always starts hidden whatever
                // the load step left.
                banco.ViewSequence = false;
                return banco;
            }

        }
        /// <summary>
        /// aggiorna le impostazioni della rappresentazione grafica banchi nel
        /// banco 3D
        /// </summary>
        private void UpdateBancoSettings3D()
        {
            // Copies each drawing option one-to-one from the settings into the 3D BenchSetting.
            // Colors are cast to uint, and the two transparencies are turned from percentages into
            // fractions. It makes no refresh call, unlike the 2D version.
            banco3D.BenchSetting.CorrRaggioUte = _cncSets.DrawMillWithRadiusCorrection;	//inizio impostazioni del banco
            banco3D.BenchSetting.DrawOrig = _cncSets.DrawStops;
            banco3D.BenchSetting.DrawPanel = _cncSets.DrawPanels;
            banco3D.BenchSetting.DrawTrav = _cncSets.DrawRails;
            banco3D.BenchSetting.DrawVent = _cncSets.DrawPods;
            banco3D.BenchSetting.DrawVuoto = _cncSets.DrawVacuumDispensers;
            banco3D.BenchSetting.RaggioRiferimenti = _cncSets.StopsRadius;
            banco3D.BenchSetting.RiempiVent = _cncSets.DrawFillPods;
            banco3D.BenchSetting.TandFori = _cncSets.DrawTandemDrill;
            banco3D.BenchSetting.TandFrese = _cncSets.DrawTandemMill;
            banco3D.BenchSetting.TandIns = _cncSets.DrawTandemInsert;
            banco3D.BenchSetting.TandLame = _cncSets.DrawTandemSaw;
            banco3D.BenchSetting.TravDoubleBorder = _cncSets.DrawDoubleRailsBorder;
            // Assigned without the uint cast that the single-color entries below use.
            banco3D.BenchSetting.ColorAree = _cncSets.FieldsColor;
            banco3D.BenchSetting.ColorBasi = (uint)_cncSets.PodsBaseColor;
            banco3D.BenchSetting.ColorFori = (uint)_cncSets.DrillColor;
            banco3D.BenchSetting.ColorIns = (uint)_cncSets.InsertColor;
            banco3D.BenchSetting.ColorIntBasi = (uint)_cncSets.InternalPodsBaseColor;
            banco3D.BenchSetting.ColorIntVent = (uint)_cncSets.InternalPodsColor;
            banco3D.BenchSetting.ColorMill = (uint)_cncSets.MillColor;
            // Inverted percentage: a setting of 25 gives 1.0 - 0.25 = 0.75, 0 gives 1.0 and 100
            // gives 0.0.
            banco3D.BenchSetting.MillTransparency = 1.0 - ((double)_cncSets.MillTransparency) / 100.0;
            banco3D.BenchSetting.ColorOrig = (uint)_cncSets.StopsColor;
            banco3D.BenchSetting.ColorPanel = (uint)_cncSets.EdgeOfFaceColor;
            banco3D.BenchSetting.ColorSaw = (uint)_cncSets.SawColor;
            // Same inversion as the mill: 40 gives 0.6, and 100 gives 0.0.
            banco3D.BenchSetting.SawTransparency = 1.0 - ((double)_cncSets.SawTransparency) / 100.0;
            banco3D.BenchSetting.ColorSetup = (uint)_cncSets.MillSetupColor;
            banco3D.BenchSetting.ColorSfondo = (uint)_cncSets.BackgroundColor;
            banco3D.BenchSetting.ColorTrav = (uint)_cncSets.RailsColor;
            banco3D.BenchSetting.ColorVent1 = (uint)_cncSets.Pods1Color;
            banco3D.BenchSetting.ColorVent2 = (uint)_cncSets.Pods2Color;
            banco3D.BenchSetting.ColorVuoto = (uint)_cncSets.VacumColor;
            banco3D.BenchSetting.ColorSpina = (uint)_cncSets.DowelColor;
            banco3D.BenchSetting.ColorReggiripiano = (uint)_cncSets.PlateColor;
            banco3D.BenchSetting.ColorWorkSelection = (uint)_cncSets.WorkSelectedColor;	// colore selezione work 
            banco3D.BenchSetting.RouterTypeTableGridColor = (uint)_cncSets.RouterTypeTableGridColor;
            banco3D.BenchSetting.VacuumHoleColor = (uint)_cncSets.VacuumHoleColor;
            banco3D.BenchSetting.EncumbrancesColor = (uint)_cncSets.EncumbrancesColor;
            banco3D.BenchSetting.PodOutsideVacuumColor = (uint)_cncSets.PodOutsideVacuumColor;
            banco3D.BenchSetting.ThroughWorksColor = (uint)_cncSets.ThroughWorksColor;
            banco3D.BenchSetting.EnableThroughWorksColor = _cncSets.EnableThroughWorksColor;
        }

        /// <summary>
        /// recupera i settings dal settings e li imposta nel banco in 2d
        /// </summary>
        private void UpdateBancoSettings2D()
        {
            //VUOTO, TRAVERSE, VENTOSE
            banco.mod.corrRaggioUte = _cncSets.DrawMillWithRadiusCorrection;	//inizio impostazioni del banco
            // The same settings go into the 2D mod object, whose fields mostly use lower-case
            // names. The value conversions are identical to the 3D copy.
            banco.mod.drawOrig = _cncSets.DrawStops;
            banco.mod.drawPanel = _cncSets.DrawPanels;
            banco.mod.drawTrav = _cncSets.DrawRails;
            banco.mod.drawVent = _cncSets.DrawPods;
            banco.mod.drawVuoto = _cncSets.DrawVacuumDispensers;
            banco.mod.raggioRiferimenti = _cncSets.StopsRadius;
            banco.mod.riempiVent = _cncSets.DrawFillPods;
            banco.mod.tandFori = _cncSets.DrawTandemDrill;
            banco.mod.tandFrese = _cncSets.DrawTandemMill;
            banco.mod.tandIns = _cncSets.DrawTandemInsert;
            banco.mod.tandLame = _cncSets.DrawTandemSaw;
            banco.mod.travDoubleBorder = _cncSets.DrawDoubleRailsBorder;
            banco.mod.ColorAree = _cncSets.FieldsColor;
            banco.mod.ColorBasi = (uint)_cncSets.PodsBaseColor;
            banco.mod.ColorFori = (uint)_cncSets.DrillColor;
            banco.mod.ColorIns = (uint)_cncSets.InsertColor;
            banco.mod.ColorIntBasi = (uint)_cncSets.InternalPodsBaseColor;
            banco.mod.ColorIntVent = (uint)_cncSets.InternalPodsColor;
            banco.mod.ColorMill = (uint)_cncSets.MillColor;
            // Inverted percentage as in the 3D copy: 25 gives 0.75.
            banco.mod.MillTransparency = 1.0 - ((double)_cncSets.MillTransparency) / 100.0;
            banco.mod.ColorOrig = (uint)_cncSets.StopsColor;
            banco.mod.ColorPanel = (uint)_cncSets.EdgeOfFaceColor;
            banco.mod.ColorSaw = (uint)_cncSets.SawColor;
            // A saw transparency of 100 gives 0.0, and 0 gives 1.0.
            banco.mod.SawTransparency = 1.0 - ((double)_cncSets.SawTransparency) / 100.0;
            banco.mod.ColorSetup = (uint)_cncSets.MillSetupColor;
            banco.mod.ColorSfondo = (uint)_cncSets.BackgroundColor;
            banco.mod.ColorTrav = (uint)_cncSets.RailsColor;
            banco.mod.ColorVent1 = (uint)_cncSets.Pods1Color;
            banco.mod.ColorVent2 = (uint)_cncSets.Pods2Color;
            banco.mod.ColorVuoto = (uint)_cncSets.VacumColor;
            banco.mod.ColorSpina = (uint)_cncSets.DowelColor;
            banco.mod.ColorReggiripiano = (uint)_cncSets.PlateColor;
            banco.mod.ColorWorkSelection = (uint)_cncSets.WorkSelectedColor;	// colore selezione work 
            banco.mod.RouterTypeTableGridColor = (uint)_cncSets.RouterTypeTableGridColor;
            banco.mod.VacuumHoleColor = (uint)_cncSets.VacuumHoleColor;
            banco.mod.EncumbrancesColor = (uint)_cncSets.EncumbrancesColor;
            banco.mod.PodOutsideVacuumColor = (uint)_cncSets.PodOutsideVacuumColor;
            banco.mod.ThroughWorksColor = (uint)_cncSets.ThroughWorksColor;
            banco.mod.EnableThroughWorksColor = _cncSets.EnableThroughWorksColor;

            // Rebuilt after every value is set, so the regenerated lists use the new colors and
            // flags. Refresh then repaints with them.
            banco.mod.regenLists();
            banco.Refresh();
        }
        /// <summary>
        /// Evidenzia la work attiva
        /// </summary>
        /// <param name="seq"> stringa da cercare nel disegno della work</param>
        internal void HighLightActiveWork(string seq)
        {
            // 3D only. The 2D view shows no highlight for the given sequence text.
            if (_type == BenchType.type3D)
            {
                banco3D.HighLightActiveWork(seq);
            }
        }
        /// <summary>
        /// riserva dalla grafica il banco
        /// </summary>
        /// <returns></returns>
        public bool ReserveForGraphic()
        {
            // Paired with ReleaseFromGraphic. The 3D bench decides whether the reservation
            // succeeds, while 2D always reports success so callers can go ahead.
            if (_type == BenchType.type3D)
            {
                return banco3D.ReserveForGraphic();
            }
            return true;
        }
        /// <summary>
        /// rilascia il banco dalla grafica
        /// </summary>
        public void ReleaseFromGraphic()
        {
            // Releases only on 3D, matching ReserveForGraphic, which takes nothing on 2D.
            if (_type == BenchType.type3D)
            {
                banco3D.ReleaseFromGraphic();
            }
        }
        /// <summary>
        /// chiama l'update display
        /// </summary>
        internal void UpdateDisplay()
        {
            // On 2D the same purpose is served by a plain control repaint.
            if (_type == BenchType.type3D)
            {
                banco3D.UpdateDisplay();
            }
            else
            {
                banco.Refresh();
            }
        }
        /// <summary>
        /// chiama l'inizializzazione
        /// </summary>
        internal void InitBenchCtrl()
        {
            // 3D-only setup, called after GetBenchCtrl(true) has created the control. It loads the
            // 3D bench with the board's flags and colors, then runs Init, the loading message, the
            // edit permission and LoadSettings in that order. The 2D bench did its Init and
            // LoadSettings in CreateBenchControl.
            if (_type == BenchType.type3D)
            {
                bool bAllAxis, bTransportADown, bMessageFormWithButton;
                // All three flags come from the board through out parameters.
                _cnc.GetWorks3DInfo(out bAllAxis, out bTransportADown, out bMessageFormWithButton);
                // The argument order differs from the out order above: the message-form flag goes
                // second and the transport flag third. Colors are read from the board's current
                // settings rather than from _cncSets.
                banco3D.CaricaBanco3D(bAllAxis, bMessageFormWithButton, bTransportADown, _cnc.CncBoardSettings.RailsColor, _cnc.CncBoardSettings.RouterTypeTableGridColor, _cnc.CncBoardSettings.EncumbrancesColor);
                banco3D.Init();
                // The text is looked up through the board's language object.
                banco3D.MessageInForm = _cnc.lang.GetMessage("!820Loading Program File");
                // Editing is enabled only when both LockFiles and CheckSavedId are set; if either
                // is off, program editing is disabled.
                banco3D.ModifyProgramEnabled = (_cnc.CncBoardSettings.LockFiles && _cnc.CncBoardSettings.CheckSavedId);
                banco3D.LoadSettings();
            }
        }
        /// <summary>
        /// Resets every area view. On 2D the call goes to the mod object rather than the control.
        /// </summary>
        internal void ResetAreaWiew()
        {
            if (_type == BenchType.type3D)
            {
                banco3D.ResetAreaWiew();
            }
            else
            {
                banco.mod.ResetAreaWiew();
            }
        }
        /// <summary>
        /// Resets one area view by index. On 2D the call goes to the mod object.
        /// </summary>
        internal void ResetAreaWiew(int index)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.ResetAreaWiew(index);
            }
            else
            {
                banco.mod.ResetAreaWiew(index);
            }
        }
        /// <summary>
        /// Sets an area's color as separate R, G, B and alpha ints plus a Z value, forwarded
        /// unchanged to the 3D control or to the 2D mod object.
        /// </summary>
        internal void SetAreaWiew(int index, int RValue, int GValue, int BValue, int AlfaValue, double ZValue)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.SetAreaWiew(index, RValue, GValue, BValue, AlfaValue, ZValue);
            }
            else
            {
                banco.mod.SetAreaWiew(index, RValue, GValue, BValue, AlfaValue, ZValue);

            }
        }
        /// <summary>
        /// Forwarded to either control with the same arguments.
        /// </summary>
        internal void ReferenceAbilitation(string refToRemoved, bool enabled)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.ReferenceAbilitation(refToRemoved, enabled);
            }
            else
            {
                banco.ReferenceAbilitation(refToRemoved, enabled);
            }
        }

        /// <summary>
        /// 3D only. It builds a revolution tool from a 2D profile by walking its lines and arcs in
        /// order and sending each one as a segment. Y is re-expressed as h - y, where h is taken
        /// from the first line, so that line starts at 0. The sequence is open, then add the
        /// segments, then insert with ofsZ. If the 3D bench refuses to open the tool, nothing is
        /// added or inserted.
        /// </summary>
        internal void CreateRevolutionTool(int idTool, ToolProfile profile, float ofsZ)
        {
            // True only while the first entity is handled. It is cleared after every entity,
            // including ones that are neither lines nor arcs.
            bool bFirst = true;
            // v1 and v2 hold the endpoints of the current segment. v2 also carries the previous
            // segment's end, so the next line can be chained to it.
            float v1x = 0;
            float v1y = 0;
            float v2x = 0;
            float v2y = 0;
            // Reference height for the Y flip. It stays 0 if the profile starts with an arc.
            float h = 0;

            if (_type == BenchType.type3D)
            {
                // The id is narrowed to short. A false result stops here, so no profile segments
                // are added for this id.
                if (banco3D.CreateRevolutionTool((short)idTool) == false)
                    return;

                foreach (OGLEntity ent in profile.Entities)
                {
                    // Matches the exact runtime class name, so a class derived from OGLLine or
                    // OGLArc with a different name is skipped.
                    if (ent.GetType().Name == "OGLLine")
                    {
                        OGLLine line = ((OGLLine)ent);

                        if (bFirst)
                        {
                            // The first line counts as horizontal when its two Y values differ by
                            // less than 0.001. A horizontal line is ordered left to right by X;
                            // any other line is ordered from its higher Y to its lower Y.
                            if (Math.Abs(line.Vertex1[1] - line.Vertex2[1]) < 0.001)
                            {
                                //se è mozzo
                                if (line.Vertex1[0] < line.Vertex2[0])
                                {
                                    v1x = line.Vertex1[0];
                                    v1y = line.Vertex1[1];
                                    v2x = line.Vertex2[0];
                                    v2y = line.Vertex2[1];
                                }
                                else
                                {
                                    v1x = line.Vertex2[0];
                                    v1y = line.Vertex2[1];
                                    v2x = line.Vertex1[0];
                                    v2y = line.Vertex1[1];
                                }
                            }
                            else
                            {
                                //se è la punta
                                if (line.Vertex1[1] > line.Vertex2[1])
                                {
                                    v1x = line.Vertex1[0];
                                    v1y = line.Vertex1[1];
                                    v2x = line.Vertex2[0];
                                    v2y = line.Vertex2[1];
                                }
                                else
                                {
                                    v1x = line.Vertex2[0];
                                    v1y = line.Vertex2[1];
                                    v2x = line.Vertex1[0];
                                    v2y = line.Vertex1[1];
                                }
                            }

                            // Taking h from the first line's start makes that point map to y = 0.
                            // Example: a horizontal line (5,30)-(2,30) is ordered to v1 = (2,30),
                            // v2 = (5,30), and h = 30.
                            h = v1y;

                            // If the first line does not start on the axis (x = 0), a closing
                            // segment from the axis to its start is added first. In the example
                            // this is (0,0)-(2,0), followed by (2,0)-(5,0).
                            if (v1x != 0)
                            {
                                banco3D.AddLineToProfileTool(
                                    0,
                                    h - v1y,
                                    v1x,
                                    h - v1y);
                            }
                        }
                        else
                        {
                            //se diventa un cono con il diametro del mozzo più grande
                            //considero quella che va verso destra
                            if (Math.Abs(line.Vertex1[0] - v2x) < 0.001)
                            {
                                v1x = line.Vertex1[0];
                                v1y = line.Vertex1[1];
                                v2x = line.Vertex2[0];
                                v2y = line.Vertex2[1];
                            }
                            else
                            {
                                v1x = line.Vertex2[0];
                                v1y = line.Vertex2[1];
                                v2x = line.Vertex1[0];
                                v2y = line.Vertex1[1];
                            }
                        }

                        // Every line, first or not, is sent with both Ys flipped around h.
                        banco3D.AddLineToProfileTool(
                            v1x,
                            h - v1y,
                            v2x,
                            h - v2y);
                    }
                    else if (ent.GetType().Name == "OGLArc")
                    {
                        float v1xa, v1ya, v2xa, v2ya;
                        float ccwRadius;

                        OGLArc arc = ((OGLArc)ent);
                        // Arc endpoints come from the center, the absolute radius and the angles
                        // in degrees, with Y flipped around h. Example: center (0,10), radius 5,
                        // start 0°, end 90°, h = 30 gives start (5,20) and end (0,15).
                        v1xa = (float)(arc.CenterX + Math.Abs(arc.Radius) * Math.Cos(arc.StartAngle * Math.PI / 180.0));
                        v1ya = (float)(h - arc.CenterY - Math.Abs(arc.Radius) * Math.Sin(arc.StartAngle * Math.PI / 180.0));
                        v2xa = (float)(arc.CenterX + Math.Abs(arc.Radius) * Math.Cos(arc.EndAngle * Math.PI / 180.0));
                        v2ya = (float)(h - arc.CenterY - Math.Abs(arc.Radius) * Math.Sin(arc.EndAngle * Math.PI / 180.0));
                        // The radius sign is negated here and negated again if the endpoints are
                        // swapped, so a swapped arc keeps the original sign. In the example the
                        // ends swap to (0,15)-(5,20), and ccwRadius goes from -5 back to 5.
                        ccwRadius = arc.Radius * -1.0f;
                        // After this block the arc always runs from the smaller flipped Y to the
                        // larger.
                        if (v2ya < v1ya)
                        {
                            ccwRadius = ccwRadius * (-1.0f);
                            float tmpx = v1xa;
                            float tmpy = v1ya;
                            v1xa = v2xa;
                            v1ya = v2ya;
                            v2xa = tmpx;
                            v2ya = tmpy;
                        }
                        // Only when the profile opens with an arc; h is still 0 here, so the
                        // flipped Y is just the negated original Y.
                        if (bFirst)
                        {
                            if (v1ya > v2ya)
                            {
                                v2x = v1xa;
                                v2y = v1ya;
                                if (v1xa != 0)
                                {
                                    //se l'apertura() sottostante la punta
                                    banco3D.AddLineToProfileTool(0, v1ya, v2x, v2y);
                                }
                            }
                            else
                            {
                                // Adds a horizontal line at the arc end's height, from the axis to
                                // the end point, when the arc's start X is not 0.
                                v2x = v2xa;
                                v2y = v2ya;
                                if (v1xa != 0)
                                {
                                    banco3D.AddLineToProfileTool(0, v2ya, v2x, v2y);
                                }
                            }
                        }
                        // The arc end becomes the chaining point for a following line.
                        v2x = v2xa;
                        v2y = v2ya;
                        // The ordered endpoints and the signed radius are passed; the last
                        // argument is always true here.
                        banco3D.AddArcToProfileTool(v1xa, v1ya, v2xa, v2ya, ccwRadius, true);
                    }
                    // Cleared after any entity, so only the first entity of the profile gets the
                    // axis-closing treatment.
                    bFirst = false;
                }

                // Completes the tool begun by CreateRevolutionTool, with the same short id and the
                // given Z offset.
                banco3D.InsertRevolutionTool((short)idTool, ofsZ);
            }
        }

        /// <summary>
        /// Helical path element for the 3D view only; on 2D the call does nothing.
        /// </summary>
        internal void AddElicXY(double x, double y, double z, double cx, double cy, double deltaC, bool ccw, uint turnCount, bool circle, float realR)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddElicXY(x, y, z, cx, cy, deltaC, ccw, turnCount, circle, realR);
            }
        }

        /// <summary>
        /// Drill work, added to the 3D view only; the 2D view gets nothing from this call.
        /// </summary>
        internal void AddDrill(int idWork, short side, double x, double y, double z, double rad)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddDrill(idWork, side, x, y, z, rad);
            }
        }

        /// <summary>
        /// Saw work for the 3D view only. All values, including the two byte flags, are passed
        /// through unchanged.
        /// </summary>
        internal void AddSaw(int idWork, short side, double tickness, double radius, double alfa, double beta, double xIni, double yIni, double zIni, double xEnd, double yEnd, double zEnd, byte calcChord, byte radiusCoorection)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddSaw(idWork, side, tickness, radius, alfa, beta, xIni, yIni, zIni, xEnd, yEnd, zEnd, calcChord, radiusCoorection);
            }
        }

        /// <summary>
        /// Linear mill point without a C value; 3D only.
        /// </summary>
        internal void AddLinearMill(double x, double y, double z)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddLinearMill(x, y, z);
            }
        }
        /// <summary>
        /// Linear mill point with a C value; 3D only.
        /// </summary>
        internal void AddLinearMill(double x, double y, double z, double c)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddLinearMill(x, y, z, c);
            }
        }

        /// <summary>
        /// 3D only; on 2D nothing is sent.
        /// </summary>
        internal void CloseProfileList()
        {
            if (_type == BenchType.type3D)
            {
                banco3D.CloseProfileList();
            }
        }

        /// <summary>
        /// Mill setup for the 3D view only. Tool geometry, angles and position are passed through
        /// unchanged.
        /// </summary>
        internal void AddSetupMill(int idWork, short side, int idTool, double radius, double length, double ofsZ, double alfa, double beta, double x, double y, double z)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddSetupMill(idWork, side, idTool, radius, length, ofsZ, alfa, beta, x, y, z);
            }
        }

        /// <summary>
        /// On 2D, loading panel works means only repainting the control.
        /// </summary>
        internal void LoadPanelWorks()
        {
            if (_type == BenchType.type3D)
            {
                banco3D.LoadPanelWorks();
            }
            else
            {
                banco.Refresh();
            }
        }

        /// <summary>
        /// The 2D bench loads its sequence without a path, so pathFile is used only on 3D.
        /// </summary>
        internal void LoadSequence(string pathFile)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.LoadSequence(pathFile);
            }
            else
            {
                banco.LoadSequence();
            }
        }
        /// <summary>
        /// Forwarded with identical arguments to either control.
        /// </summary>
        internal void AddSequenceRow(short side, int codeOp, int nProg, int seq, int seq1, int seq2, int seq3, int seq4, int tag, string name)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddSequenceRow(side, codeOp, nProg, seq, seq1, seq2, seq3, seq4, tag, name);
            }
            else
            {
                banco.AddSequenceRow(side, codeOp, nProg, seq, seq1, seq2, seq3, seq4, tag, name);
            }
        }

        /// <summary>
        /// ISO spline work for the 3D view only. The ISO text and mirror flag are passed through
        /// unchanged.
        /// </summary>
        internal void AddSplineISO(int idWork, short side, int idTool, double radius, double length, double ofsZ, double alfa, double beta, double x, double y, double z, double gamma, string iso, bool mirr)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddSplineISO(idWork, side, idTool, radius, length, ofsZ, alfa, beta, x, y, z, gamma, iso, mirr);
            }
        }

        /// <summary>
        /// Starts a new sequence on either control with the same argument.
        /// </summary>
        internal void NewSequence(int p)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.NewSequence(p);
            }
            else
            {
                banco.NewSequence(p);
            }
        }

        /// <summary>
        /// Face geometry for the 3D view only; coordinates are already floats, so nothing is
        /// converted.
        /// </summary>
        internal void AddFace(short id, float x0, float y0, float z0, float x1, float y1, float z1, float x2, float y2, float z2, bool bSx,bool mirrorX, bool mirrorY )
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddFace(id, x0, y0, z0, x1, y1, z1, x2, y2, z2, bSx,  mirrorX,  mirrorY );
            }
        }

        /// <summary>
        /// The piece type comes from the 2D Banco namespace but is accepted by both views. On 2D it
        /// goes to the mod object.
        /// </summary>
        internal void AddPezzo(RalneVo.Banco.v2.Pezzo tp, string txtPiece )
        {
            if (_type == BenchType.type3D)
            {
                banco3D.AddPezzo(tp, txtPiece);
            }
            else
            {
                banco.mod.AddPezzo(tp, txtPiece);
            }
        }
        /// <summary>
        /// ritorna il numero di traverse settate nel banco
        /// </summary>
        /// <returns></returns>
        internal int GetRailsCount()
        {
            // The 2D count is taken from mod.traverse, while the RailsCount property reads the
            // control's own RailsCount.
            if (_type == BenchType.type3D)
            {
                return banco3D.GetRailsCount();
            }
            else
            {
                return banco.mod.traverse.Count;
            }
        }
        /// <summary>
        /// controlla se ci sono sovrapposizioni nei riferimenti 
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="sin"></param>
        /// <param name="baseField"></param>
        /// <param name="OffsetYFict"></param>
        /// <param name="trav"></param>
        /// <returns></returns>
        internal bool SovrappRif(bool dx, bool sin, string baseField, double OffsetYFict, out int trav)
        {
            // The overlap result and the rail in trav come from whichever model is live; on 2D the
            // lower-case sovrappRif of mod answers.
            if (_type == BenchType.type3D)
            {
                return banco3D.SovrappRif(dx, sin, baseField, OffsetYFict, out trav);
            }
            else
            {
                return banco.mod.sovrappRif(dx, sin, baseField, OffsetYFict, out trav);
            }
        }
        /// <summary>
        /// se su almeno una traversa non ci sono 4 ventose
        /// </summary>
        /// <returns></returns>
        internal bool Check1vent4trav()
        {
            // On 2D the check is made by mod's lower-case check1vent4trav.
            if (_type == BenchType.type3D)
            {
                return banco3D.Check1vent4trav();
            }
            else
            {
                return banco.mod.check1vent4trav();
            }
        }
        /// <summary>
        /// Crea la griglia della sequenza
        /// </summary>
        /// <param name="index">indice</param>
        /// <param name="disWorks">works disabilitate</param>
        ///  <param name="seqWorks">works non da sequenzare</param>
        internal void CompileSequenceGrid(int index, System.Collections.Generic.List<int> disWorks, System.Collections.Generic.List<int> seqWorks)
        {
            // The 2D bench takes only the disabled works, so seqWorks has no effect there.
            if (_type == BenchType.type3D)
            {
                banco3D.CompileSequenceGrid(index, disWorks, seqWorks);
            }
            else
            {
                banco.CompileSequenceGrid(index, disWorks);
            }
        }
        /// <summary>
        /// cancella la sequenza
        /// </summary>
        internal void ClearSequence()
        {
            // Clears the sequence on whichever bench is live.
            if (_type == BenchType.type3D)
            {
                banco3D.ClearSequence();
            }
            else
            {
                banco.ClearSequence();
            }
        }
        /// <summary>
        /// blocca il piano nel campo e direzione(dxsx)
        /// </summary>
        /// <param name="field">campo</param>
        /// <param name="field2">direzione</param>
        internal void Blocca(int field, bool field2)
        {
            // On 2D the lock is applied through the mod object.
            if (_type == BenchType.type3D)
            {
                banco3D.Blocca(field, field2);
            }
            else
            {
                banco.mod.Blocca(field, field2);
            }
        }
        /// <summary>
        /// unlock the plan in the field indicated
        /// </summary>
        /// <param name="field">campo</param>
        internal void Sblocca(int field)
        {
            // On 2D the unlock is applied through the mod object.
            if (_type == BenchType.type3D)
            {
                banco3D.Sblocca(field);
            }
            else
            {
                banco.mod.Sblocca(field);
            }
        }
        /// <summary>
        /// salva le impostazioni grafiche del banco
        /// </summary>
        internal void SaveSettings()
        {
            // Saves the graphic settings through the live control.
            if (_type == BenchType.type3D)
            {
                banco3D.SaveSettings();
            }
            else
            {
                banco.SaveSettings();
            }
        }
        /// <summary>
        /// salva il banco in un file dato il path
        /// </summary>
        /// <param name="fileName"></param>
        internal bool SaveBench(string fileName)
        {
            // Returns the live control's own success flag.
            if (_type == BenchType.type3D)
            {
                return banco3D.SaveBench(fileName);
            }
            else
            {
                return banco.SaveBench(fileName);
            }
        }
        /// <summary>
        /// pulisce la lista del file gestiti e svuota la tabella
        /// </summary>
        internal void ClearProgramsList()
        {
            // Forwarded to the live control.
            if (_type == BenchType.type3D)
            {
                banco3D.ClearProgramsList();
            }
            else
            {
                banco.ClearProgramsList();
            }
        }
        /// <summary>
        /// Parcheggio normale
        /// </summary>
        internal void Parcheggia()
        {
            // Normal park; on 2D it calls mod's parcheggia.
            if (_type == BenchType.type3D)
            {
                banco3D.Parcheggia();
            }
            else
            {
                banco.mod.parcheggia();
            }
        }
        /// <summary>
        /// Parcheggio temporanea
        /// </summary>
        internal void ParcheggiaTemp()
        {
            // On 2D there is no separate temporary park here, so this calls the same parcheggia as
            // Parcheggia.
            if (_type == BenchType.type3D)
            {
                banco3D.ParcheggiaTemp();
            }
            else
            {
                banco.mod.parcheggia();
            }
        }

        /// <summary>
        /// Sends the current values to the display through the live control.
        /// </summary>
        internal void SendQuoteToDisplay()
        {
            if (_type == BenchType.type3D)
            {
                banco3D.SendQuoteToDisplay();
            }
            else
            {
                banco.SendQuoteToDisplay();
            }
            
        }
        /// <summary>
        /// Same, but for the given bench position rather than the current one.
        /// </summary>
        internal void SendQuoteToDisplay(BenchPosition benchPosition)
        {
            if (_type == BenchType.type3D)
            {
                banco3D.SendQuoteToDisplay(benchPosition);
            }
            else
            {
                banco.SendQuoteToDisplay(benchPosition);
            }
            
        }

        /// <summary>
        /// Grafica del banco nella griglia
        /// </summary>
        /// <param name="bUp"> true= grafica i pins salienti; false= ritirati</param>
        internal void PinsUp(bool bUp)
        {
            // 3D only; the 2D view shows no pin state.
            if (_type == BenchType.type3D)
            {
                banco3D.PinsUp(bUp);
            }
        }
        /// <summary>
        /// alta trasparenza di panels,dispositivi di aspirazione e pins di gripping
        /// </summary>
        internal void SetHighTrasparency()
        {
            // 3D only, like the two other transparency levels.
            if (_type == BenchType.type3D)
            {
                banco3D.SetHighTrasparency();
            }
        }
        /// <summary>
        /// normale trasparenza 
        /// </summary>
        internal void SetNormalTrasparency()
        {
            // 3D only; restores the normal level after SetHighTrasparency or SetLowTrasparency.
            if (_type == BenchType.type3D)
            {
                banco3D.SetNormalTrasparency();
            }
        }
        /// <summary>
        /// bassa trasparenza
        /// </summary>
        internal void SetLowTrasparency()
        {
            // 3D only.
            if (_type == BenchType.type3D)
            {
                banco3D.SetLowTrasparency();
            }
        }

        /// <summary>
        /// On 2D the result comes from mod's lower-case findBlocchi; the parameters match Blocca.
        /// </summary>
        internal double FindBlocchi(int field, bool field2)
        {
            if (_type == BenchType.type3D)
            {
                return banco3D.FindBlocchi(field, field2);
            }
            else
            {
                return banco.mod.findBlocchi(field, field2);
            }
        }
        /// <summary>
        /// refresha il banco
        /// </summary>
        internal void Refresh()
        {
            // Repaints whichever bench is live.
            if (_type == BenchType.type3D)
            {
                banco3D.Refresh();
            }
            else
            {
                banco.Refresh();
            }
        }
        /// <summary>
        /// ritorna la posizione del banco
        /// </summary>
        /// <returns></returns>
        internal BenchPosition GetBench()
        {
            // The returned position comes from the live control.
            if (_type == BenchType.type3D)
            {
                return banco3D.GetBench();
            }
            else
            {
               return banco.GetBench();
            }
        }

        /// <summary>
        /// Returns the live control's success flag; clearPiece is forwarded unchanged.
        /// </summary>
        internal bool LoadBench(string fileName ,bool clearPiece)
        {
            if (_type == BenchType.type3D)
            {
                return banco3D.LoadBench(fileName,clearPiece);
            }
            else
            {
              return banco.LoadBench( fileName,clearPiece);
            }
        }
        /// <summary>
        /// setta la posizione della traversa e delle sue ventose in modo dinamico
        /// </summary>
        /// <param name="idRail"> indice traversa</param>
        /// <param name="posRail"> posizione della traversa</param>
        /// <param name="indPod"> indici delle ventose</param>
        /// <param name="posPods"> posizioni delle ventose</param>
        internal void SetRailPositioning(int idRail, double posRail, int[] indPod, double[] posPods)
        {
            // 3D only. The two arrays pair up by index, so indPod[i] is placed at posPods[i].
            if (_type == BenchType.type3D)
            {
                banco3D.SetRailPositioning(idRail, posRail, indPod, posPods);
            }
        }

        /// <summary>
        /// setta il banco
        /// </summary>
        /// <param name="tsp"></param>
        /// <param name="clearPiece"></param>
        /// <returns></returns>
        internal bool SetBench(BenchPosition tsp, bool clearPiece)
        {
            // On 3D the control's result is returned as is. On 2D the result is kept so the
            // control can be invalidated and refreshed before returning.
            bool bRes;
            if (_type == BenchType.type3D)
            {
                return banco3D.SetBench(tsp, clearPiece);
            }
            bRes = banco.SetBench(tsp, clearPiece);
            // Marks the 2D control dirty and then forces an immediate repaint, so the new bench
            // shows before the method returns.
            banco.Invalidate();
            banco.Refresh();
            return bRes;
        }
        /// <summary>
        /// ritorna il controllo del banco
        /// </summary>
        /// <param name="b3D"></param>
        /// <returns></returns>
        internal System.Windows.Forms.Control GetBenchCtrl(bool b3D)
        {
            // Entry point that must run first. It fixes _type and builds a new control each time
            // it is called, and the caller has to place the returned Control in its form.
            _type = (b3D == true) ? BenchType.type3D : BenchType.type2D;
            return this.CreateBenchControl();
        }
        /// <summary>
        /// imposta i settings grafici del banco
        /// </summary>
        /// <param name="tlf"></param>
        internal void UpdateBancoSettings(ListUserCtrl tlf)
        {
            // Re-applies the drawing settings from _cncSets to the live view; the 2D path also
            // rebuilds its lists and repaints.
            if (_type == BenchType.type3D)
            {
                this.UpdateBancoSettings3D();
            }
            else
            {
                this.UpdateBancoSettings2D();
            }
        }

        /// <summary>
        /// aggiorna la presenza o meno del materassino
        /// </summary>
        /// <param name="bLeft"></param>
        /// <param name="bRight"></param>
        /// <param name="thickLeft"></param>
        /// <param name="thickRight"></param>
        internal void UpdateSpoilboard(bool bLeft, bool bRight, double thickLeft,double thickRight)
        {
           // 3D only. Each side is either set to its thickness, narrowed to float, or reset. A
           // single refresh follows once both sides are done.
           if (_type == BenchType.type3D)
            {
                if (bLeft)
                {
                    banco3D.SetSpoilboardLeft((float)thickLeft);
                }
                else
                {
                    banco3D.ResetSpoilboardLeft();
                }
                if (bRight)
                {
                    banco3D.SetSpoilboardRight((float)thickRight);
                }
                else
                {
                    banco3D.ResetSpoilboardRight();
                }
               banco3D.Refresh();
           }
        }
        /// <summary>
        /// effettuo in sospensione del layout, per evitare laggata alla form
        /// </summary>
        internal void SuspendLayout()
        {
            // Calls WinForms Control.SuspendLayout on the live bench; pair every call with
            // ResumeLayout.
            if (_type == BenchType.type3D)
                ((System.Windows.Forms.Control)banco3D).SuspendLayout();
            else
                ((System.Windows.Forms.Control)banco).SuspendLayout();
        }
        /// <summary>
        /// effettua la ripresa del layout quando ho finito di computare
        /// </summary>
        internal void ResumeLayout()
        {
            // Ends the suspension started by SuspendLayout on the same bench.
            if (_type == BenchType.type3D)
                ((System.Windows.Forms.Control)banco3D).ResumeLayout();
            else
                ((System.Windows.Forms.Control)banco).ResumeLayout();
        }
        /// <summary>
        /// vado nella scheda vacuum dispenser
        /// </summary>
        internal void ShowTabVent()
        {
            // Switches the live bench to its vacuum dispenser tab.
            if(_type==BenchType.type3D)
                banco3D.ShowTabVent();
            else
                banco.ShowTabVent();
        }

        /// <summary>
        /// ritorna il conteggio dei vacuum dispensers presenti nel banco
        /// </summary>
        /// <returns>conteggio</returns>
        internal int GetPodsCountOnRTBench()
        {
            // 3D asks the control; 2D counts mod.piano.PodsList. The getters below expect indices
            // under this count.
            if (_type == BenchType.type3D)
                return banco3D.GetPodsCountOnRTBench();

            return banco.mod.piano.PodsList.Count;
        }

        /// <summary>
        /// ritorna il nome del vacuum dispenser
        /// </summary>
        /// <param name="nPod">indice del vacuum</param>
        /// <returns>nome vacuum</returns>
        internal string GetNamePodOnRTBench(int nPod)
        {
            // nPod must be a valid index into the pod list, below GetPodsCountOnRTBench. The 3D
            // view keeps its model inside, so these pod getters read its bench position there.
            if (_type == BenchType.type3D)
                return banco3D.GetBench().RouterTablePods[nPod].Name;

            // The 2D name comes from the pod's nome field.
            return banco.mod.piano.PodsList[nPod].nome;
        }

        /// <summary>
        /// ritorna la posizione X del vacuum
        /// </summary>
        /// <param name="nPod">indice del vacuum</param>
        /// <returns>posizione X vacuum</returns>
        internal double GetXPosPodOnRTBench(int nPod)
        {
            // X comes from the 3D bench position or from the 2D pod entry.
            if (_type == BenchType.type3D)
                return banco3D.GetBench().RouterTablePods[nPod].XPod;

            // The 2D pod's XPod is returned as is.
            return banco.mod.piano.PodsList[nPod].XPod;
        }

        /// <summary>
        /// ritorna la posizione Y del vacuum
        /// </summary>
        /// <param name="nPod">indice del vacuum</param>
        /// <returns>posizione Y vacuum</returns>
        internal double GetYPosPodOnRTBench(int nPod)
        {
            // Y is negated on both views: a stored YPod of 250 is returned as -250.
            if (_type == BenchType.type3D)
                return -banco3D.GetBench().RouterTablePods[nPod].YPod;

            // On 2D the pod's Posizione serves as its Y and is negated the same way.
            return -banco.mod.piano.PodsList[nPod].Posizione;
        }

        /// <summary>
        /// ritorna la stringa ddei gradi del vacuum
        /// </summary>
        /// <param name="nPod">indice del vacuum</param>
        /// <returns>gradi del vacuum</returns>
        internal string GetStringDegreePod(int nPod)
        {
            // On 3D the degree text is built here from the bench position data; on 2D the pod
            // formats it itself.
            if (_type == BenchType.type3D)
            {
                // Built as the pod's GetStringDegree builds it, with the rotation of its type.
                PodData pod = banco3D.GetBench().RouterTablePods[nPod];
                // Up to three decimals with trailing zeros dropped: a base angle of 45.5 gives
                // "45.5°" followed by a newline.
                string str = pod.BaseAngle.ToString("0.###") + "°\n";
                // The pod's type is looked up by name in ventTypeHash. With complete rotation the
                // pod angle is appended after a semicolon, for example "45.5°;90°" followed by a
                // newline.
                if (((RalneVo.Banco3D.v2.Banco.VentosaDaD)banco3D.ventTypeHash[pod.Name]).vent.PodRotation == PodRotationMode.Complete)
                    str = pod.BaseAngle.ToString("0.###") + "°;" + pod.PodAngle.ToString("0.###") + "°\n";
                return str;
            }

            return banco.mod.piano.PodsList[nPod].GetStringDegree();
        }

        /// <summary>
        /// ritorna la posizione di una qualsiasi rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <returns>posizione rail</returns>
        internal double GetPositionRail(int indexRail)
        {
            // Rails are kept in untyped collections, so each view casts to its own Traversa type.
            if (_type == BenchType.type3D)
                return ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]).Posizione;

            return ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]).Posizione;
        }

        /// <summary>
        /// ritorna il conteggio dei pod sulla rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <returns>conteggio dei pod</returns>
        internal int GetPodsCountOnRail(int indexRail)
        {
            // Number of pods on the given rail, counted from that rail's ventose list.
            if (_type == BenchType.type3D)
                return ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]).ventose.Count;

            return ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]).ventose.Count;
        }

        /// <summary>
        /// ritorna la direzione della rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <returns>direzione rail</returns>
        internal int GetDirectionRail(int indexRail)
        {
            // Direction of the rail as the int the rail stores.
            if (_type == BenchType.type3D)
                return ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]).direzione;

            return ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]).direzione;
        }


        /// <summary>
        /// ritorna il nome dei pod sulla rail indicata e sull'indice dei pod
        /// </summary>
        /// <param name="indexRail">indice delle rails</param>
        /// <param name="indexPod">indice dei pod</param>
        /// <returns>nome pod</returns>
        internal string GetPodNameOnRail(int indexRail, int indexPod)
        {
            // Name of the pod at indexPod on rail indexRail; both indices must be valid for their
            // lists.
            if (_type == BenchType.type3D)
            {
                RalneVo.Banco3D.v2.Traversa rail = ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]);
                RalneVo.Banco3D.v2.Ventosa pod = ((RalneVo.Banco3D.v2.Ventosa)rail.ventose[indexPod]);

                return pod.nome;
            }

            RalneVo.Banco.v2.Traversa rail1 = ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]);
            RalneVo.Banco.v2.Ventosa pod1 = ((RalneVo.Banco.v2.Ventosa)rail1.ventose[indexPod]);

            return pod1.nome;
        }

        /// <summary>
        /// ritorna la stringa dei gradi dei pod sulla rail indicata e sull'indice dei pod
        /// </summary>
        /// <param name="indexRail">indice delle rails</param>
        /// <param name="indexPod">indice dei pod</param>
        /// <returns>stringa gradi dei pod</returns>
        internal object GetPodStringDegreeOnRail(int indexRail, int indexPod)
        {
            // Returns object, though both views supply the pod's GetStringDegree result.
            if (_type == BenchType.type3D)
            {
                RalneVo.Banco3D.v2.Traversa rail = ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]);
                RalneVo.Banco3D.v2.Ventosa pod = ((RalneVo.Banco3D.v2.Ventosa)rail.ventose[indexPod]);

                return pod.GetStringDegree();
            }

            RalneVo.Banco.v2.Traversa rail1 = ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]);
            RalneVo.Banco.v2.Ventosa pod1 = ((RalneVo.Banco.v2.Ventosa)rail1.ventose[indexPod]);

            return pod1.GetStringDegree();
        }

        /// <summary>
        /// ritorna l'altezza di un vacuum sul rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <param name="indexPod">indice del vacuum sulla rail</param>
        /// <returns>altezza del vacuum sulla rail</returns>
        internal double GetPodHeightOnRail(int indexRail, int indexPod)
        {
            // Height from the pod's parameters on either view.
            if (_type == BenchType.type3D)
            {
                RalneVo.Banco3D.v2.Traversa rail = ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]);
                RalneVo.Banco3D.v2.Ventosa pod = ((RalneVo.Banco3D.v2.Ventosa)rail.ventose[indexPod]);

                return pod.parametri.Height;
            }

            RalneVo.Banco.v2.Traversa rail1 = ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]);
            RalneVo.Banco.v2.Ventosa pod1 = ((RalneVo.Banco.v2.Ventosa)rail1.ventose[indexPod]);

            return pod1.parametri.Height;
        }

        /// <summary>
        /// ritorna la posizione del pod sulla rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <param name="indexPod">indice del pod</param>
        /// <returns>posizione del pod</returns>
        internal double GetPodPositionOnRail(int indexRail, int indexPod)
        {
            // Position of the pod along its rail.
            if (_type == BenchType.type3D)
            {
                RalneVo.Banco3D.v2.Traversa rail = ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]);
                RalneVo.Banco3D.v2.Ventosa pod = ((RalneVo.Banco3D.v2.Ventosa)rail.ventose[indexPod]);

                return pod.Posizione;
            }

            RalneVo.Banco.v2.Traversa rail1 = ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]);
            RalneVo.Banco.v2.Ventosa pod1 = ((RalneVo.Banco.v2.Ventosa)rail1.ventose[indexPod]);

            return pod1.Posizione;
        }

        /// <summary>
        /// setta la visualizzazione 3D
        /// </summary>
        /// <param name="pov">tipo di visualizzazione</param>
        internal void SetStandardView(RalneVo.Bench3DComponent.v2.Bench3DClass.Standard3DView pov)
        {
            // 3D only; the 2D view has no standard view.
            if (_type == BenchType.type3D)
                banco3D.SetStandardView(pov);
        }

        /// <summary>
        /// chiude la message form
        /// </summary>
        internal void CloseMessageForm()
        {
            // 3D only, paired with ShowMessageForm.
            if (_type == BenchType.type3D)
                banco3D.CloseMessageForm();
        }

        /// <summary>
        /// mostra la message form
        /// </summary>
        internal void ShowMessageForm()
        {
            // 3D only; the text comes from MessageInForm.
            if (_type == BenchType.type3D)
                banco3D.ShowMessageForm();
        }

        /// <summary>
        /// ritorna l'altezza della base del vacuum dispenser sulla rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <param name="indexPod">indice del vacuum dispenser sulla rail</param>
        /// <returns>altezza base del vacuum dispenser</returns>
        internal double GetPodBaseHeightOnRail(int indexRail, int indexPod)
        {
            // Base height of the pod (hBase) on either view.
            if (_type == BenchType.type3D)
            {
                RalneVo.Banco3D.v2.Traversa rail = ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]);
                RalneVo.Banco3D.v2.Ventosa pod = ((RalneVo.Banco3D.v2.Ventosa)rail.ventose[indexPod]);

                return pod.hBase;
            }

            RalneVo.Banco.v2.Traversa rail1 = ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]);
            RalneVo.Banco.v2.Ventosa pod1 = ((RalneVo.Banco.v2.Ventosa)rail1.ventose[indexPod]);

            return pod1.hBase;
        }

        /// <summary>
        /// ritorna l'offset dell'altezza dal banco del vacuum dispenser sulla rail
        /// </summary>
        /// <param name="indexRail">indice della rail</param>
        /// <param name="indexPod">indice del vacuum dispenser sulla rail</param>
        /// <returns>offset dell'altezza dal banco</returns>
        internal double GetPodOffsetUpOnRail(int indexRail, int indexPod)
        {
            // Upward offset of the pod relative to the bench (OffsetSopraRel) on either view.
            if (_type == BenchType.type3D)
            {
                RalneVo.Banco3D.v2.Traversa rail = ((RalneVo.Banco3D.v2.Traversa)banco3D.Traverse[indexRail]);
                RalneVo.Banco3D.v2.Ventosa pod = ((RalneVo.Banco3D.v2.Ventosa)rail.ventose[indexPod]);

                return pod.OffsetSopraRel;
            }

            RalneVo.Banco.v2.Traversa rail1 = ((RalneVo.Banco.v2.Traversa)banco.mod.traverse[indexRail]);
            RalneVo.Banco.v2.Ventosa pod1 = ((RalneVo.Banco.v2.Ventosa)rail1.ventose[indexPod]);

            return pod1.OffsetSopraRel;
        }

        /// <summary>
        /// ritorna il lato del piano da cui copiare la base
        /// </summary>
        /// <param name="idArea">id d'ara</param>
        /// <returns>lato del piano sinistro/destro</returns>
        internal short GetSideBase(short idArea)
        {
            // 3D asks the control; 2D always answers 0.
            if (_type == BenchType.type3D)
            {
                return banco3D.GetSideBase(idArea);
            }
            else
                return 0;
        }

        /// <summary>
        /// ritorna l'hashtable del pod
        /// </summary>
        /// <returns>hastable del pod</returns>
        internal  System.Collections.Hashtable GetPodList()
        {
            // Returns the live control's table of pod types, the same one GetStringDegreePod reads
            // on 3D.
            if(_type == BenchType.type3D)
                return banco3D.ventTypeHash;
            else
                return banco.ventTypeHash;
        }
        /// <summary>
        /// zoom out
        /// </summary>
        internal void ZoomOut()
        {
            // Zoom out on the live control.
            if (_type == BenchType.type3D)
                banco3D.ZoomOut();
            else
                banco.ZoomOut();

        }
        /// <summary>
        /// zomm in
        /// </summary>
        internal void ZoomIn()
        {
            // Zoom in on the live control.
            if (_type == BenchType.type3D)
                banco3D.ZoomIn();
            else
                banco.ZoomIn();
        }

        /// <summary>
        /// pan
        /// </summary>
        /// <param name="panVal"></param>
        internal void Pan(bool panVal)
        {
            // The pan flag is forwarded to either control.
            if (_type == BenchType.type3D)
                banco3D.Pan(panVal);
            else
                banco.Pan(panVal);
        }

        /// <summary>
        /// ZoomAll
        /// </summary>
        internal void ZoomAll()
        {
            // Zoom all on the live control.
            if (_type == BenchType.type3D)
                banco3D.ZoomAll();
            else
                banco.ZoomAll();
        }

        /// <summary>
        /// ZoomFinestra
        /// </summary>
        /// <param name="zoomWin"></param>
        internal void ZoomFinestra(bool zoomWin)
        {
            // The 2D bench takes no flag, so zoomWin is used only on 3D.
            if (_type == BenchType.type3D)
            {
                banco3D.ZoomFinestra(zoomWin);
            }
            else
            {
                banco.ZoomFinestra();
            }
        }
        /// <summary>
        /// ZoomPrec
        /// </summary>
        internal void ZoomPrec()
        {
            // Returns to the previous zoom on the live control.
            if (_type == BenchType.type3D)
            {
                banco3D.ZoomPrec();
            }
            else
            {
                banco.ZoomPrec();
            }
        }
        /// <summary>
        /// delegated executed and propagated from Banco3D 
        /// </summary>
        public event ZoomWindowExecuted ZoomWindowExecutedEv;
        /// <summary>
        /// Signature of the public zoom-window event, which is raised only when the 3D bench
        /// reports a completed zoom window.
        /// </summary>
        public delegate void ZoomWindowExecuted();

        /// <summary>
        /// delegated executed and propagated from Banco3D
        /// </summary>
        public event OnDinamicRailPositionDel OnDinamicRailPosition;
        //primo parametro l'indice delle rail, primo set true, secondo se e stato computato, terzo il nuovo set
        public delegate void OnDinamicRailPositionDel(int nRail, BenchPosition actualPos, ref bool calculated, ref BenchPosition newPos);
       
      
        ///<summary>
        /// funzione che handel l'evento di selezione della sequenza
        /// </summary>
        /// <param name="nProg"></param>
        private void banco_SelectionSequenceChange(int nProg)
        {

            // On 2D the selected program is stored in the mod object and the control repainted; on
            // 3D the matching work is selected instead.
            if (this._type == BenchType.type2D)
            {
                
                banco.mod.SelectedSequenceProg = nProg;
                banco.Refresh();
            }
            else
            {
                banco3D.SelectWork(nProg);
            }

        }
        ///<summary>
        /// funzione che gestisce l'evento eseguito quando viene caricato un file vent.
        /// vengono sbloccate tutte le ventose
        /// </summary>
        private void banco_OnLoadFileVent()
        {
            // Unlocks every pod first, so that the board's update which follows sees them
            // unlocked.
            if (_type == BenchType.type3D)
            {
                banco3D.SbloccaTutte();
            }
            else
            {
                banco.mod.sbloccaTutte();
            }
            // Notifies the board after the unlock, on both views.
            _cnc.UpdateOnLoadFileVentBench();
        }
        /// <summary>
        /// gestisce l'aggiunta di un programma
        /// </summary>
        /// <param name="fileName">nome del programma</param>
        /// <param name="xRif">x di riferimento</param>
        /// <param name="yRif">y di riferimento</param>
        /// <param name="L">lunghezza</param>
        /// <param name="H">altezza</param>
        /// <param name="fieldNames">nomi aree</param>
        private void banco_OnAddProgram(string fileName, double xRif, double yRif, double L, double H, List<string> fieldNames)
        {
            // Passes the added program's file, reference point, size and area names straight to
            // the board.
            _cnc.UpdateOnAddProgramToBench(fileName, xRif, yRif, L, H, fieldNames);
        }

        /// <summary>
        /// Hooked only on the 3D bench; forwards the disabled-work list to the board.
        /// </summary>
        void banco3D_OnDisabledWorksChanged(List<int> disabledWorks)
        {
            _cnc.UpdateDisabledWorks(disabledWorks);
        }

        /// <summary>
        /// Hooked only on the 3D bench; forwards the sequenced-work list to the board.
        /// </summary>
        void banco3D_OnSequencedWscWorksChanged(List<int> sequenceWscWorks)
        {
            _cnc.UpdateSequencedWscWorks(sequenceWscWorks);
        }

        /// <summary>
        /// Any modification reported by either bench is relayed to the board.
        /// </summary>
        private void banco_OnModified()
        {
            _cnc.UpdateOnBancoModified();
        }

        /// <summary>
        /// Relays to the public OnDinamicRailPosition only on 3D and only when a subscriber exists.
        /// Otherwise calculated and newPos stay as the bench passed them.
        /// </summary>
        private void banco_OnDinamicBenchPositioning(int nRail, BenchPosition actualPos, ref bool calculated, ref BenchPosition newPos)
        {
            if (_type == BenchType.type3D)
            {
                if (OnDinamicRailPosition != null)
                    OnDinamicRailPosition(nRail, actualPos, ref calculated, ref newPos);
            }
        }

        private void banco_OnDinamicBenchCheckCupsCollision(int nRail, BenchPosition actualPos, ref bool collision)
        {
        }

        /// <summary>
        /// Re-raises the 3D zoom-window event to outside subscribers, if any are attached.
        /// </summary>
        void banco3D_ZoomWindowExecutedEv()
        {
            if (_type == BenchType.type3D)
            {
                if (ZoomWindowExecutedEv != null)
                    ZoomWindowExecutedEv();
            }
        }

        /// <summary>
        /// The live control fills the caller's position in place through the ref parameter.
        /// </summary>
        internal void FillBenchPos(ref BenchPosition benchPos)
        {
            if (_type == BenchType.type3D)
                banco3D.FillBenchPos(ref benchPos);
            else
                banco.FillBenchPos(ref benchPos);
        }
    }
    
}
