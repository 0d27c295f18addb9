using System;
using System.Collections.Generic;
using System.Data;
using RalneVo.Banco.v2;
using RalneVo.WorkBed.v2;
using BancoColor = RalneVo.Banco.v2.BancoColor;

namespace RalneVo.Banco3D.v2
{
    /// <summary>The drawing settings of the 3D bench, as the host copies them in.</summary>
    public class BenchSettings
    {
        public bool CorrRaggioUte, DrawOrig = true, DrawPanel = true, DrawTrav = true, DrawVent = true, DrawVuoto = true, RiempiVent;
        public bool TandFori, TandFrese, TandIns, TandLame, TravDoubleBorder, EnableThroughWorksColor;
        public double RaggioRiferimenti = 5, MillTransparency = 1, SawTransparency = 1;
        public BancoColor ColorAree, ColorBasi, ColorFori, ColorIns, ColorIntBasi, ColorIntVent, ColorMill, ColorOrig, ColorPanel;
        public BancoColor ColorSaw, ColorSetup, ColorSfondo, ColorTrav, ColorVent, ColorVent1, ColorVent2, ColorVuoto, ColorSpina;
        public BancoColor ColorReggiripiano, ColorWorkSelection, RouterTypeTableGridColor, VacuumHoleColor, EncumbrancesColor, PodOutsideVacuumColor, ThroughWorksColor;
    }

    /// <summary>
    /// One machining of a piece on the 3D bench as the host hands it: its kind, work id, side and
    /// numbers in the order given.
    /// </summary>
    public class Lavorazione3D
    {
        public readonly string Tipo;
        public readonly int IdWork;
        public readonly short Side;
        public readonly double[] Valori;
        public string Testo;

        public Lavorazione3D(string tipo, int idWork, short side, params double[] valori)
        {
            Tipo = tipo;
            IdWork = idWork;
            Side = side;
            Valori = valori;
        }
    }

    /// <summary>
    /// What the 3D bench keeps besides rails and pods: the pieces' faces and machinings, the
    /// revolution tools' profiles, the working sequence, the highlighted areas and the view
    /// switches the host sets. It is drawn from these; the host reads nothing back but the
    /// sequence and the flags.
    /// </summary>
    public partial class Banco
    {
        public readonly BenchSettings BenchSetting = new BenchSettings();
        public readonly List<Lavorazione3D> Lavorazioni = new List<Lavorazione3D>();
        public readonly List<Lavorazione3D> Facce = new List<Lavorazione3D>();
        public readonly Dictionary<short, List<float[]>> UtensiliRivoluzione = new Dictionary<short, List<float[]>>();
        public readonly Dictionary<short, float> OffsetUtensili = new Dictionary<short, float>();
        public readonly DataTable Sequence = RalneVo.Banco.v2.Banco.NewSequenceTable();
        public readonly List<Pezzo> Pezzi = new List<Pezzo>();
        public readonly Dictionary<string, bool> riferimentiAbilitati = new Dictionary<string, bool>();
        public bool OffsetYBehaviorLikeX, ModifyProgramEnabled, ShowOnlyThroughWorks, StateFlagCut, StateFlagPath, StateFlagVolume;
        public bool AllAxis, MessageFormWithButton, TransportADown, PinsAlzati, MessageFormVisible;
        public string MessageInForm = "";
        public string ActiveWork;
        public int SelectedWork = -1;
        public double Trasparenza = 0.5;
        public float SpoilboardLeft, SpoilboardRight;
        public BancoColor RailsColor, RouterTypeTableGridColor, EncumbrancesColor;
        public BenchPosition quoteDisplay;
        /// <summary>How much of the router table grid is hidden on each side: 0 shown, 1 hidden.</summary>
        public double ViewRouterGridTableLeft, ViewRouterGridTableRight;

        public bool Check1vent4trav()
        {
            return mod.check1vent4trav();
        }

        private List<float[]> _profilo;
        private short _utensile;
        private bool _graficaRiservata;

        /// <summary>True while the graphics are reserved (ReserveForGraphic) and the bench may not change.</summary>
        public bool Locked
        {
            get { return _graficaRiservata; }
        }

        public void CaricaBanco3D(bool allAxis, bool messageFormWithButton, bool transportADown, BancoColor railsColor, BancoColor routerTypeTableGridColor, BancoColor encumbrancesColor)
        {
            AllAxis = allAxis;
            MessageFormWithButton = messageFormWithButton;
            TransportADown = transportADown;
            RailsColor = railsColor;
            RouterTypeTableGridColor = routerTypeTableGridColor;
            EncumbrancesColor = encumbrancesColor;
        }

        public bool ReserveForGraphic()
        {
            if (_graficaRiservata)
                return false;
            _graficaRiservata = true;
            return true;
        }

        public void ReleaseFromGraphic()
        {
            _graficaRiservata = false;
        }

        public void UpdateDisplay()
        {
            viewport.Redraw();
        }

        public void ShowMessageForm() { MessageFormVisible = true; }
        public void CloseMessageForm() { MessageFormVisible = false; }

        public void AddPezzo(Pezzo tp, string txtPiece)
        {
            Pezzi.Add(tp);
            mod.AddPezzo(tp, txtPiece);
        }

        public void AddFace(short id, float x0, float y0, float z0, float x1, float y1, float z1, float x2, float y2, float z2, bool bSx, bool mirrorX, bool mirrorY)
        {
            Facce.Add(new Lavorazione3D("Face", id, (short)(bSx ? 1 : 0), x0, y0, z0, x1, y1, z1, x2, y2, z2, mirrorX ? 1 : 0, mirrorY ? 1 : 0));
        }

        public void AddDrill(int idWork, short side, double x, double y, double z, double rad)
        {
            Lavorazioni.Add(new Lavorazione3D("Drill", idWork, side, x, y, z, rad));
        }

        public void AddSaw(int idWork, short side, double tickness, double radius, double alfa, double beta, double xIni, double yIni, double zIni, double xEnd, double yEnd, double zEnd, byte calcChord, byte radiusCoorection)
        {
            Lavorazioni.Add(new Lavorazione3D("Saw", idWork, side, tickness, radius, alfa, beta, xIni, yIni, zIni, xEnd, yEnd, zEnd, calcChord, radiusCoorection));
        }

        public void AddSetupMill(int idWork, short side, int idTool, double radius, double length, double ofsZ, double alfa, double beta, double x, double y, double z)
        {
            Lavorazioni.Add(new Lavorazione3D("Setup", idWork, side, idTool, radius, length, ofsZ, alfa, beta, x, y, z));
        }

        public void AddSplineISO(int idWork, short side, int idTool, double radius, double length, double ofsZ, double alfa, double beta, double x, double y, double z, double gamma, string iso, bool mirr)
        {
            Lavorazione3D l = new Lavorazione3D("SplineISO", idWork, side, idTool, radius, length, ofsZ, alfa, beta, x, y, z, gamma, mirr ? 1 : 0);
            l.Testo = iso;
            Lavorazioni.Add(l);
        }

        /// <summary>A point of the milling path that the last setup opened (CloseProfileList ends it).</summary>
        public void AddLinearMill(double x, double y, double z)
        {
            AddLinearMill(x, y, z, 0);
        }

        public void AddLinearMill(double x, double y, double z, double c)
        {
            Lavorazione3D last = Lavorazioni.Count > 0 ? Lavorazioni[Lavorazioni.Count - 1] : null;
            Lavorazioni.Add(new Lavorazione3D("Linear", last != null ? last.IdWork : 0, last != null ? last.Side : (short)0, x, y, z, c));
        }

        public void AddElicXY(double x, double y, double z, double cx, double cy, double deltaC, bool ccw, uint turnCount, bool circle, float realR)
        {
            Lavorazione3D last = Lavorazioni.Count > 0 ? Lavorazioni[Lavorazioni.Count - 1] : null;
            Lavorazioni.Add(new Lavorazione3D("Helix", last != null ? last.IdWork : 0, last != null ? last.Side : (short)0, x, y, z, cx, cy, deltaC, ccw ? 1 : 0, turnCount, circle ? 1 : 0, realR));
        }

        public void CloseProfileList()
        {
            Lavorazioni.Add(new Lavorazione3D("End", 0, 0));
        }

        /// <summary>Shows the machinings added.</summary>
        public void LoadPanelWorks()
        {
            viewport.Redraw();
        }

        public void HighLightActiveWork(string seq)
        {
            ActiveWork = seq;
        }

        public void SelectWork(int nProg)
        {
            SelectedWork = nProg;
        }

        /// <summary>Opens the profile of a revolution tool; false when one with that id exists.</summary>
        public bool CreateRevolutionTool(short idTool)
        {
            if (UtensiliRivoluzione.ContainsKey(idTool))
                return false;
            _utensile = idTool;
            _profilo = new List<float[]>();
            return true;
        }

        public void AddLineToProfileTool(float x1, float y1, float x2, float y2)
        {
            _profilo.Add(new float[] { x1, y1, x2, y2 });
        }

        public void AddArcToProfileTool(float x1, float y1, float x2, float y2, float radius, bool ccw)
        {
            _profilo.Add(new float[] { x1, y1, x2, y2, radius, ccw ? 1 : 0 });
        }

        /// <summary>Keeps the profile opened by CreateRevolutionTool, with its Z offset.</summary>
        public void InsertRevolutionTool(short idTool, float ofsZ)
        {
            if (_profilo == null || idTool != _utensile)
                return;
            UtensiliRivoluzione[idTool] = _profilo;
            OffsetUtensili[idTool] = ofsZ;
            _profilo = null;
        }

        public void NewSequence(int p)
        {
            Sequence.Rows.Clear();
            SelectedWork = p;
        }

        public void AddSequenceRow(short side, int codeOp, int nProg, int seq, int seq1, int seq2, int seq3, int seq4, int tag, string name)
        {
            Sequence.Rows.Add(side, codeOp, nProg, seq, seq1, seq2, seq3, seq4, tag, name, false);
        }

        /// <summary>Marks the disabled rows (by tag) and keeps the order the host sequenced.</summary>
        public void CompileSequenceGrid(int index, List<int> disWorks, List<int> seqWorks)
        {
            foreach (DataRow r in Sequence.Rows)
                r["disabled"] = disWorks != null && disWorks.Contains((int)r["tag"]);
            SelectedWork = index;
            ViewSequence = !DisableSequence;
        }

        /// <summary>Reads a sequence file: one row a line, the ten fields of AddSequenceRow separated by ';'.</summary>
        public void LoadSequence(string pathFile)
        {
            Sequence.Rows.Clear();
            if (!System.IO.File.Exists(pathFile))
                return;
            foreach (string line in System.IO.File.ReadAllLines(pathFile))
            {
                string[] f = line.Split(';');
                if (f.Length < 10)
                    continue;
                int[] n = new int[9];
                for (int i = 0; i < 9; i++)
                    int.TryParse(f[i], out n[i]);
                AddSequenceRow((short)n[0], n[1], n[2], n[3], n[4], n[5], n[6], n[7], n[8], f[9]);
            }
            ViewSequence = !DisableSequence;
        }

        public void ClearSequence()
        {
            Sequence.Rows.Clear();
        }

        public void ClearProgramsList()
        {
            Lavorazioni.Clear();
            Facce.Clear();
            Pezzi.Clear();
            mod.pezzi.Clear();
            mod.nomiPezzi.Clear();
        }

        public void ResetAreaWiew() { mod.ResetAreaWiew(); }
        public void ResetAreaWiew(int index) { mod.ResetAreaWiew(index); }
        public void SetAreaWiew(int index, int R, int G, int B, int alfa, double Z) { mod.SetAreaWiew(index, R, G, B, alfa, Z); }

        public void ReferenceAbilitation(string refToRemoved, bool enabled)
        {
            riferimentiAbilitati[refToRemoved] = enabled;
        }

        public void Blocca(int field, bool field2) { mod.Blocca(field, field2); }
        public void Sblocca(int field) { mod.Sblocca(field); }
        public void SbloccaTutte() { mod.sbloccaTutte(); }
        public double FindBlocchi(int field, bool field2) { return mod.findBlocchi(field, field2); }
        public bool SovrappRif(bool dx, bool sin, string baseField, double OffsetYFict, out int trav) { return mod.sovrappRif(dx, sin, baseField, OffsetYFict, out trav); }

        public void Parcheggia()
        {
            viewport.GrabContext();
            mod.parcheggia();
            viewport.Redraw();
        }

        /// <summary>Parks the rails for now: the same parking, the position before it kept for SetBench.</summary>
        public void ParcheggiaTemp()
        {
            posizionePrimaDelParcheggio = GetBench();
            Parcheggia();
        }

        public BenchPosition posizionePrimaDelParcheggio;

        public void SendQuoteToDisplay() { quoteDisplay = GetBench(); }
        public void SendQuoteToDisplay(BenchPosition benchPosition) { quoteDisplay = benchPosition; }

        public void PinsUp(bool bUp) { PinsAlzati = bUp; }
        public void SetHighTrasparency() { Trasparenza = 0.8; }
        public void SetNormalTrasparency() { Trasparenza = 0.5; }
        public void SetLowTrasparency() { Trasparenza = 0.2; }

        public void SetSpoilboardLeft(float thick) { SpoilboardLeft = thick; }
        public void ResetSpoilboardLeft() { SpoilboardLeft = 0; }
        public void SetSpoilboardRight(float thick) { SpoilboardRight = thick; }
        public void ResetSpoilboardRight() { SpoilboardRight = 0; }

        /// <summary>
        /// The side of the table (0 left, 1 right) whose base an area copies: with a split table
        /// (a left spoil board) areas after the first are on the right, else there is one side.
        /// </summary>
        public short GetSideBase(short idArea)
        {
            return (short)(mod.benchData != null && mod.benchData.GlobalBenchParameters.LeftSpoilBoardLength > 0 && idArea > 1 ? 1 : 0);
        }

        public void ShowTabVent()
        {
            int maxVent = 0;
            foreach (Traversa trav in mod.traverse)
                maxVent = Math.Max(maxVent, trav.ventose.Count);
            using (TabPosVent tab = new TabPosVent())
            {
                tab.init(mod.traverse, maxVent, new RalneVo.ClassLibraries.PrinefenLanguage());
                tab.ShowDialog(this);
            }
        }
    }
}
