/*
 * Keeps and draws a bench work plane in OpenGL: an outline of the bench fields, an optional
 * router-table grid with vacuum bands, vacuum holes and encumbrance rectangles, plus the pods
 * placed on the plane and one preview pod. The constructor allocates seven display list names and
 * calls MakeList, which compiles the outline and then MakeGridRouterTable; that method also fills
 * _gridPoints, _vacuumHolePoints and _encumbrancesPoints, which every later placement check reads.
 * The plane is split at PlaneXLimitLeft into a left side and a right side, each with its own view
 * flags and display lists. A new or dragged pod passes through AttachToGrid, which snaps it to a
 * grid point or clamps it into the table, and then through UpdatePod, which colours it by vacuum
 * coverage and rebuilds its list. Draw replays the compiled lists on each frame, and Dispose
 * deletes them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using RalneVo.CsGL.OpenGL;
using RalneVo.Tecno.v2;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.TorriNia;
using RalneVo.WorkBed.v2;

namespace RalneVo.Banco.v2
{
  public class Piano
    {
        #region field

        /// <summary>
        /// Number of straight segments in each vacuum-hole circle drawn by MakeVacuumHole; 12
        /// segments place one vertex every 30 degrees.
        /// </summary>
        private const int VACUUMHOLE_SEGMENTS = 12;
        private Banco _banco;
        private BancoMod _mod;
        /// <summary>
        /// Only element 0 is ever read; the offsets of its N, A, T and M fields give the outline
        /// edges, and MField.OffSetX is also the right X limit of the table.
        /// </summary>
        private FieldsStruct[] _battuteCampi;
        /// <summary>
        /// Y extent of the plane; LimitXYToRouterTable and MakeGridRouterTable compare it after
        /// multiplying by _direction.
        /// </summary>
        private double _dimensioneY;
        /// <summary>
        /// Display list names from glGenLists; Dispose sets them all to 0.
        /// </summary>
        private uint _list;
        private uint _listGridLeft;
        private uint _listGridRight;
        private uint _listVacuumHolesLeft;
        private uint _listVacuumHolesRight;
        private uint _listEncumrancesLeft;
        private uint _listEncumrancesRight;

        private BenchData _benchData;

        /// <summary>
        /// Preview pod shown by Draw while a pod is placed or dragged; it is never in _podsList,
        /// and ResetPossiblePodPosition deletes its list before it is replaced.
        /// </summary>
        private Ventosa _possiblePod;

        #region Colors

        private Color _colore = Color.Cyan;
        private Color _routerTypeTableGridColor = Color.Cyan;
        private Color _vacuumHoleColor = Color.Cyan;
        private Color _encumbrancesColor = Color.Gold;
        private Color _podOutsideVacuumColor = Color.Yellow;

        #endregion

        /// <summary>
        /// Every pod placed on the plane, in insertion order; FindPod returns the first hit in this
        /// order.
        /// </summary>
        internal List<Ventosa> _podsList = null;
        /// <summary>
        /// Snap targets filled by MemorizeGridPoint; stays null when MakeGridRouterTable skips the
        /// grid, and AttachToGrid then leaves positions on a visible side unchanged.
        /// </summary>
        private List<Point2D> _gridPoints = null;
        /// <summary>
        /// Vacuum hole centres with _direction already applied; IsPodOverVacuumHole returns false
        /// while this is null.
        /// </summary>
        private List<Point2D> _vacuumHolePoints = null;
        /// <summary>
        /// Encumbrance centres with _direction applied; their size comes from EncumbrancesLength
        /// and EncumbrancesWidth.
        /// </summary>
        private List<Point2D> _encumbrancesPoints = null;

        #region RouterGridTable

        /// <summary>
        /// Per-side visibility flags; a hidden side also makes pods there count as over vacuum and
        /// over encumbrances, and makes AttachToGrid clamp positions instead of snapping them.
        /// </summary>
        private bool _viewRouterGridTableLeft = true;
        private bool _viewRouterGridTableRight = true;

        private bool _viewVacuumHolesLeft = true;
        private bool _viewVacuumHolesRight = true;
        private bool _viewEncumbrancesLeft = true;
        private bool _viewEncumbrancesRight = true;
        /// <summary>
        /// Suppresses every grid, hole and encumbrance list in Draw without changing the per-side
        /// flags.
        /// </summary>
        private bool _hideRouterGridTable = false;

        #endregion

        /// <summary>
        /// Sign applied to Y values taken from the bench parameters; it is -1 when the first
        /// machine field's YField is 0, so the grid and holes are laid out toward negative Y.
        /// </summary>
        private int  _direction = 1;

        #endregion

        #region property

        public bool HideRouterGridTable
        {
            get { return _hideRouterGridTable; }
            set { _hideRouterGridTable = value; }
        }

        public Color Colore
        {
            get { return _colore; }
            set { _colore = value; }
        }

        public Color RouterTypeTableGridColor
        {
            get { return _routerTypeTableGridColor; }
            set { _routerTypeTableGridColor = value; }
        }

        public Color VacuumHoleColor
        {
            get { return _vacuumHoleColor; }
            set { _vacuumHoleColor = value; }
        }

        public Color EncumbrancesColor
        {
            get { return _encumbrancesColor; }
            set { _encumbrancesColor = value; }
        }

        public Color PodOutsideVacuumColor
        {
            get { return _podOutsideVacuumColor; }
            set { _podOutsideVacuumColor = value; }
        }

        public double DimensioneY
        {
            get { return _dimensioneY; }
            set { _dimensioneY = value; }
        }

        /// <summary>
        /// Returns the live list held by this object, so changes made by callers affect Draw and
        /// the placement checks.
        /// </summary>
        public List<Ventosa> PodsList
        {
            get { return _podsList; }
        }

        public bool ViewRouterGridTableLeft
        {
            get { return _viewRouterGridTableLeft; }
            // On a real change, showing the left grid re-snaps the pods left of the limit, and
            // hiding it only recolours every pod; the left hole and encumbrance flags then follow
            // the grid flag.
            set
            {
                bool newValue = value;
                if (newValue != _viewRouterGridTableLeft)
                {
                    _viewRouterGridTableLeft = newValue;
                    // With no left spoil board, PlaneXLimitLeft is the full table width, so hiding
                    // the left grid also clears the right grid flag; the right hole and
                    // encumbrance flags keep their values.
                    if ( !_viewRouterGridTableLeft && _benchData.GlobalBenchParameters.LeftSpoilBoardLength == 0 )
                        _viewRouterGridTableRight = false;

                    if (newValue)
                        AttachLeftGridTablePodToGrid();
                    else
                        UpdatePodsList();

                    _viewVacuumHolesLeft = _viewRouterGridTableLeft;
                    _viewEncumbrancesLeft = _viewRouterGridTableLeft;
                }
            }
        }

        public bool ViewRouterGridTableRight
        {
            get { return _viewRouterGridTableRight; }
            // Re-snaps the right-side pods only when the grid is being shown and a left spoil
            // board length is set; in every other case it just recolours all pods.
            set
            {
                bool newValue = value;
                if (newValue != _viewRouterGridTableRight)
                {
                    _viewRouterGridTableRight = value;

                    if (newValue && _benchData.GlobalBenchParameters.LeftSpoilBoardLength > 0)
                        AttachRightGridTablePodToGrid();
                    else
                        UpdatePodsList();

                    _viewVacuumHolesRight = _viewRouterGridTableRight;
                    _viewEncumbrancesRight = _viewRouterGridTableRight;
                }
            }
        }

        public double PlaneXLimitLeft
        {
            // X that divides the left side from the right side: LeftSpoilBoardLength when it is
            // non-zero, otherwise MField.OffSetX, so the whole table counts as left. For example,
            // with a spoil board length of 1500 a pod at X 1500 is on the left and one at X 1501
            // is on the right.
            get
            {
                if (_benchData.GlobalBenchParameters.LeftSpoilBoardLength == 0)
                    return _battuteCampi[0].MField.OffSetX;
                else
                    return _benchData.GlobalBenchParameters.LeftSpoilBoardLength;
            }
        }
        #endregion

        #region costruttore
        /// <summary>
        /// Order matters here: the list names and _benchData must exist before MakeList runs,
        /// because MakeList compiles into those lists and reads the bench parameters.
        /// </summary>
        public Piano(Banco banco, BancoMod mod, FieldsStruct[] battuteCampi, BenchData benchData, double dimensioneY)
        {
            _battuteCampi = battuteCampi;
            _dimensioneY = dimensioneY;

            _list = OpenGL.glGenLists(1);
            _listGridLeft = OpenGL.glGenLists(1);
            _listGridRight = OpenGL.glGenLists(1);
            _listVacuumHolesLeft = OpenGL.glGenLists(1);
            _listVacuumHolesRight = OpenGL.glGenLists(1);
            _listEncumrancesLeft = OpenGL.glGenLists(1);
            _listEncumrancesRight = OpenGL.glGenLists(1);

            _benchData = benchData;

            _podsList = new List<Ventosa>();

            _banco = banco;
            _mod = mod;

            // A first machine field with YField 0 makes Y run in the negative direction; every Y
            // parameter used later is multiplied by this sign.
            if (Banco._parTech.ParMachine[0].Fields[0].YField == 0)
            {
                _direction = -1;
            }
            else
            {
                _direction = 1;
            }


            // MakeList uses GL_COMPILE_AND_EXECUTE, so the plane is also drawn at once, and an
            // OpenGL context must be current at construction.
            MakeList();
        }
        #endregion

        #region distruttore
        ~Piano() { }

        /// <summary>
        /// Deletes each of the seven plane lists that is non-zero and then zeroes them all, so a
        /// second call deletes nothing; pod lists are not touched here.
        /// </summary>
        public void Dispose() 
        {
            uint[] lists = { _list, _listGridLeft, _listGridRight, _listVacuumHolesLeft, _listVacuumHolesRight, _listEncumrancesLeft, _listEncumrancesRight };
            foreach (uint list in lists)
            {
                if (list != 0)
                    OpenGL.glDeleteLists(list, 1);
            }
            _list = _listGridLeft = _listGridRight = _listVacuumHolesLeft = _listVacuumHolesRight = _listEncumrancesLeft = _listEncumrancesRight = 0;
        }
        #endregion
 
        #region public methodes
        /// <summary>
        /// Draws in a fixed order: outline, then grid, holes and encumbrances unless hidden, then
        /// the preview pod, and finally the placed pods, so the placed pods are drawn after the
        /// preview.
        /// </summary>
        public void Draw()
        {
            OpenGL.glCallList(_list);

            if (!_hideRouterGridTable)
            {
                if (_viewRouterGridTableLeft)
                    OpenGL.glCallList(_listGridLeft);
                if (_viewRouterGridTableRight)
                    OpenGL.glCallList(_listGridRight);

                if (_viewVacuumHolesLeft)
                    OpenGL.glCallList(_listVacuumHolesLeft);
                if (_viewVacuumHolesRight)
                    OpenGL.glCallList(_listVacuumHolesRight);

                if (_viewEncumbrancesLeft && _listEncumrancesLeft != 0)
                    OpenGL.glCallList(_listEncumrancesLeft);
                if (_viewEncumbrancesRight && _listEncumrancesRight != 0)
                    OpenGL.glCallList(_listEncumrancesRight);
            }

            // The preview pod goes through DrawPod like the others, so it is drawn stippled when
            // it overlaps a placed pod.
            if (_possiblePod != null)
            {
                DrawPod(_possiblePod);
            }

            foreach (Ventosa tv in _podsList)
            {
                DrawPod(tv);
            }
        }

        /// <summary>
        /// Compiles the outline: two rectangles at z -20, one between the N and A field X offsets
        /// and one between the T and M field X offsets, each with its top edge at NField.OffSetY
        /// plus _dimensioneY. It then draws four stippled lines at the inner offsets N+N2, A-A2,
        /// T+T2 and M-M2, and rebuilds the grid.
        /// </summary>
        public void MakeList()
        {
            OpenGL.glNewList(_list, OpenGL.GL_COMPILE_AND_EXECUTE);

            GLUtil.glColor(_colore);
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
            OpenGL.glVertex3d(_battuteCampi[0].NField.OffSetX + 0, _battuteCampi[0].NField.OffSetY + 0, -20);
            OpenGL.glVertex3d(_battuteCampi[0].AField.OffSetX + 0, _battuteCampi[0].NField.OffSetY + 0, -20);
            OpenGL.glVertex3d(_battuteCampi[0].AField.OffSetX + 0, _battuteCampi[0].NField.OffSetY + _dimensioneY, -20);
            OpenGL.glVertex3d(_battuteCampi[0].NField.OffSetX + 0, _battuteCampi[0].NField.OffSetY + _dimensioneY, -20);
            OpenGL.glEnd();

            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
            OpenGL.glVertex3d(_battuteCampi[0].TField.OffSetX + 0, _battuteCampi[0].MField.OffSetY + 0, -20);
            OpenGL.glVertex3d(_battuteCampi[0].MField.OffSetX + 0, _battuteCampi[0].MField.OffSetY + 0, -20);
            OpenGL.glVertex3d(_battuteCampi[0].MField.OffSetX + 0, _battuteCampi[0].NField.OffSetY + _dimensioneY, -20);
            OpenGL.glVertex3d(_battuteCampi[0].TField.OffSetX + 0, _battuteCampi[0].NField.OffSetY + _dimensioneY, -20);
            OpenGL.glEnd();

            // Stipple is enabled only around the four inner lines and disabled before glEndList,
            // so replaying the list leaves stipple off for the lists drawn after it.
            OpenGL.glEnable(OpenGL.GL_LINE_STIPPLE);
            OpenGL.glLineStipple(1, 0x1c47);
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glVertex3d(
                _battuteCampi[0].NField.OffSetX + _battuteCampi[0].N2Field.OffSetX,
                _battuteCampi[0].NField.OffSetY + 0,
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].NField.OffSetX + _battuteCampi[0].N2Field.OffSetX,
                _battuteCampi[0].NField.OffSetY + _dimensioneY,
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].AField.OffSetX - _battuteCampi[0].A2Field.OffSetX,
                _battuteCampi[0].NField.OffSetY + 0, 
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].AField.OffSetX - _battuteCampi[0].A2Field.OffSetX,
                _battuteCampi[0].NField.OffSetY + _dimensioneY, 
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].TField.OffSetX + _battuteCampi[0].T2Field.OffSetX, 
                _battuteCampi[0].MField.OffSetY + 0, 
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].TField.OffSetX + _battuteCampi[0].T2Field.OffSetX,
                _battuteCampi[0].NField.OffSetY + _dimensioneY, 
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].MField.OffSetX - _battuteCampi[0].M2Field.OffSetX,
                _battuteCampi[0].MField.OffSetY + 0, 
                -20);
            OpenGL.glVertex3d(
                _battuteCampi[0].MField.OffSetX - _battuteCampi[0].M2Field.OffSetX,
                _battuteCampi[0].NField.OffSetY + _dimensioneY, 
                -20);
            OpenGL.glEnd();
            OpenGL.glDisable(OpenGL.GL_LINE_STIPPLE);

            OpenGL.glEndList();

            // Called after glEndList because display list compilation cannot be nested, and
            // MakeGridRouterTable opens lists of its own.
            MakeGridRouterTable();
        }

        /// <summary>
        /// Commits a drag: the first pod flagged Moving takes the preview's X, Posizione and
        /// Angolo, loses the flag and has its list rebuilt, and the preview is then discarded. The
        /// preview must be set whenever a pod is moving, because its values are read directly.
        /// </summary>
        public void ReleasePod()
        {
            foreach (Ventosa tv in _podsList)
            {
                if (tv.Moving)
                {
                    tv.XPod = _possiblePod.XPod;
                    tv.Posizione = _possiblePod.Posizione;
                    tv.Angolo = _possiblePod.Angolo;
                    tv.Moving = false;

                    // The pod's current list is deleted before UpdatePod calls pod.MakeList.
                    if(tv.List != 0)
                        OpenGL.glDeleteLists(tv.List, 1);

                    UpdatePod(tv);
                    ResetPossiblePodPosition();

                    break;
                }
            }
        }

        /// <summary>
        /// Recolours every placed pod and rebuilds its list; it is needed after view flags change
        /// because IsPodOverVacuumHole depends on them.
        /// </summary>
        public void UpdatePodsList()
        {
            foreach (Ventosa tv in _podsList)
            {
                UpdatePod(tv);
            }
        }

        /// <summary>
        /// Places a new pod from drag-and-drop data: the preview is cleared, the drop point and
        /// angle are snapped, the pod is built with the snapped Y and angle, and it is then
        /// coloured, compiled and added to the list.
        /// </summary>
        public void AddPod(double x, double y, double angle, double anglePod, Banco.VentosaDaD tvdad)
        {
            ResetPossiblePodPosition();

            // Snapping can change x, y and angle; Ventosa receives the snapped y and angle, and x
            // is assigned after construction.
            AttachToGrid(ref x, ref y, ref angle, anglePod, tvdad.vent, tvdad);

            Ventosa pod = new  Ventosa(tvdad.vent, y, angle, tvdad.listIndex, tvdad.type, tvdad.nome, _mod);
            pod.Angolo = angle;
            pod.AngoloVentosa = anglePod;
            pod.XPod = x;
            pod.group = 0;

            UpdatePod(pod);

            _podsList.Add(pod);
        }

        /// <summary>
        /// Builds the preview for an existing pod being moved; it runs the same snapping as AddPod,
        /// but the result is kept only in _possiblePod until ReleasePod copies it over.
        /// </summary>
        public void AddPossiblePodPosition(double x, double y, double angle, double anglePod, Ventosa pod)
        {
            ResetPossiblePodPosition();

            AttachToGrid(ref x, ref y, ref angle, anglePod, pod.parametri, pod);

            _possiblePod = new Ventosa(pod.parametri, y, angle, pod.index, pod.type, pod.nome, _mod);
            _possiblePod.Angolo = angle;
            _possiblePod.AngoloVentosa = anglePod;
            _possiblePod.XPod = x;
            _possiblePod.group = 0;

            UpdatePod(_possiblePod);
        }

        /// <summary>
        /// Same preview pipeline as the other overload, for a pod that comes from drag-and-drop
        /// data instead of the plane.
        /// </summary>
        public void AddPossiblePodPosition(double x, double y, double angle, double anglePod, Banco.VentosaDaD tvdad)
        {
            ResetPossiblePodPosition();

            AttachToGrid(ref x, ref y, ref angle, anglePod, tvdad.vent, tvdad);

            _possiblePod = new Ventosa(tvdad.vent, y, angle, tvdad.listIndex, tvdad.type, tvdad.nome, _mod);
            _possiblePod.Angolo = angle;
            _possiblePod.AngoloVentosa = anglePod;
            _possiblePod.XPod = x;
            _possiblePod.group = 0;

            UpdatePod(_possiblePod);
        }

        /// <summary>
        /// Frees the preview's display list, when it has one, before dropping the reference; every
        /// preview setter calls this first, so old preview lists are released.
        /// </summary>
        public void ResetPossiblePodPosition()
        {
            if (_possiblePod != null)
            {
                if (_possiblePod.List != 0)
                    OpenGL.glDeleteLists(_possiblePod.List, 1);
            }

            _possiblePod = null;
        }

        /// <summary>
        /// Hit test for the pod under (x, y). Pods at 0, 90, 180 or 270 degrees use an axis-aligned
        /// box of IngombroXBaseVentosa by IngombroYBaseVentosa around XPod and Posizione, with the
        /// borders included; for example, a 40 by 20 box at (100, 50) covers X 80 to 120 and Y 40
        /// to 60. Other angles rotate an lBase by hBase rectangle about the pod centre and
        /// intersect it with a 2 by 2 square around the point.
        /// </summary>
        public Ventosa FindPod(double x, double y)
        {
            double lBase = 0;
            double hBase = 0;

            if (_podsList != null)
            {
                Polygon2D poly1;
                Polygon2D poly2;

                foreach (Ventosa pod in _podsList)
                {
                    // Angles are compared exactly, so 90.0001 takes the rotated-polygon path.
                    if (pod.Angolo == 0.0 || pod.Angolo == 90.0 || pod.Angolo == 180.0 || pod.Angolo == 270.0)
                    {
                        lBase = pod.IngombroXBaseVentosa;
                        hBase = pod.IngombroYBaseVentosa;

                        if (x >= pod.XPod - lBase / 2 &&
                            x <= pod.XPod + lBase / 2 &&
                            y <= pod.Posizione + hBase / 2 &&
                            y >= pod.Posizione - hBase / 2)
                        {
                             return pod;
                        }
                    }
                    else
                    {
                        lBase = pod.lBase;
                        hBase = pod.hBase;

                        Point2D[] points = new Point2D[4];
                        points[0] = new Point2D(pod.XPod + lBase / 2, pod.Posizione + hBase / 2);
                        points[1] = new Point2D(pod.XPod + lBase / 2, pod.Posizione - hBase / 2);
                        points[2] = new Point2D(pod.XPod - lBase / 2, pod.Posizione - hBase / 2);
                        points[3] = new Point2D(pod.XPod - lBase / 2, pod.Posizione + hBase / 2);

                        poly1 = new Polygon2D(points);
                        poly1.Rotate(Angle.DegreesToRadian(pod.Angolo), new Point2D(pod.XPod, pod.Posizione));

                        points = new Point2D[4];
                        points[0] = new Point2D(x + 1, y + 1);
                        points[1] = new Point2D(x + 1, y - 1);
                        points[2] = new Point2D(x - 1, y - 1);
                        points[3] = new Point2D(x - 1, y + 1);

                        poly2 = new Polygon2D(points);

                        if (poly1.IntersectWith(poly2))
                            return pod;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns each placed pod's index in list order and then empties the list; the pods'
        /// display lists are not deleted here.
        /// </summary>
        public List<int> RemovePods()
        {
            List<int> newPodsBench = new List<int>(_podsList.Count);
            if (_podsList != null)
            {
                foreach (Ventosa pod in _podsList)
                {
                    newPodsBench.Add(pod.index);
                }

                _podsList.Clear();
            }

            return newPodsBench;
        }

        /// <summary>
        /// Returns List.Remove's result: true only when the pod was found and removed.
        /// </summary>
        public bool RemovePod(Ventosa pod)
        {
            if (_podsList != null)
                return _podsList.Remove(pod);
            else
                return false;
        }

        /// <summary>
        /// A pod counts as over vacuum when its side's grid is hidden, or when any vacuum hole
        /// centre lies inside its base box with the borders included. For example, a 60 by 40 pod
        /// at (300, 200) spans X 270 to 330 and Y 180 to 220, so a hole at (330, 190) qualifies. A
        /// null pod or holes that were never built give false.
        /// </summary>
        public bool IsPodOverVacuumHole(Ventosa pod)
        {
            if (pod == null || _vacuumHolePoints == null)
                return false;
            else if (!_viewRouterGridTableLeft && pod.XPod <= PlaneXLimitLeft)
                return true;
            else if (!_viewRouterGridTableRight && pod.XPod > PlaneXLimitLeft)
                return true;
            else
            {
                double lBase = pod.IngombroXBaseVentosa;
                double hBase = pod.IngombroYBaseVentosa;

                foreach (Point2D vacuumPoint in _vacuumHolePoints)
                {
                    if (vacuumPoint.X >= pod.XPod - lBase / 2 &&
                        vacuumPoint.X <= pod.XPod + lBase / 2 &&
                        vacuumPoint.Y >= pod.Posizione - hBase / 2 &&
                        vacuumPoint.Y <= pod.Posizione + hBase / 2)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Tests a candidate centre (x, y) rather than the pod's stored position, so AttachToGrid
        /// can try each grid point before it moves the pod; only the pod's size is read from it.
        /// </summary>
        public bool IsPodOverEncumbrances(Ventosa pod, double x, double y)
        {
            double x1, x2;
            double halfEncumbrancesX = _benchData.GlobalBenchParameters.EncumbrancesLength / 2;
            double halfEncumbrancesY = _benchData.GlobalBenchParameters.EncumbrancesWidth / 2;

            if (pod == null || _encumbrancesPoints == null)
                return false;
            else if (!_viewRouterGridTableLeft && x <= PlaneXLimitLeft)
                return true;
            else if (!_viewRouterGridTableRight && x > PlaneXLimitLeft)
                return true;
            else
            {
                double lPod = pod.IngombroXBaseVentosa;
                double hPod = pod.IngombroYBaseVentosa;

                // Intervals overlap inclusively on both axes, so touching edges count. For
                // example, an encumbrance 40 long centred at X 200 spans 180 to 220; a 30 wide pod
                // at X 235 spans 220 to 250 and touches it, while one at X 236 does not.
                foreach (Point2D enCenter in _encumbrancesPoints)
                {
                    x1 = enCenter.X - halfEncumbrancesX;
                    x2 = enCenter.X + halfEncumbrancesX;
                    if (x2 >= x - lPod / 2 && x1 <= x + lPod / 2)
                    {
                        double y1 = enCenter.Y - halfEncumbrancesY;
                        double y2 = enCenter.Y + halfEncumbrancesY;
                        if (y2 >= y - hPod / 2 && y1 <= y + hPod / 2)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Overlap test against the other placed pods using float rectangles from the base sizes;
        /// pods being dragged and the pod itself, by reference, are skipped.
        /// </summary>
        public bool IsPodOverPod(Ventosa pod)
        {
            if (pod == null || _podsList == null)
                return false;
            else
            {
                float lPod = (float)pod.IngombroXBaseVentosa;
                float hPod = (float)pod.IngombroYBaseVentosa;
                System.Drawing.RectangleF r1 = new System.Drawing.RectangleF((float)pod.XPod - lPod / 2, (float)(pod.Posizione - hPod / 2), (float)lPod, (float)hPod);

                float lPod2;
                float hPod2;
                System.Drawing.RectangleF r2;

                foreach (Ventosa checkPod in _podsList)
                {
                    if (!checkPod.Moving && !ReferenceEquals(pod, checkPod))
                    {
                        lPod2 = (float)checkPod.IngombroXBaseVentosa;
                        hPod2 = (float)checkPod.IngombroYBaseVentosa;
                        r2 = new System.Drawing.RectangleF((float)checkPod.XPod - lPod2 / 2, (float)(checkPod.Posizione - hPod2 / 2), (float)lPod2, (float)hPod2);

                        // RectangleF.IntersectsWith needs a positive overlap, so pods whose edges
                        // only touch are not reported, unlike the inclusive encumbrance test.
                        if (r1.IntersectsWith(r2))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Pods over vacuum take the BancoMod colour; all other pods use _podOutsideVacuumColor.
        /// </summary>
        public System.Drawing.Color GetPodColor(Ventosa pod)
        {
            if(IsPodOverVacuumHole(pod))
                return _mod.ColorVent1;
            else
                return _podOutsideVacuumColor;
        }

        /// <summary>
        /// Free base rotation is allowed only on a side whose grid is hidden; on a visible grid
        /// side AttachToGrid forces the angle to a multiple of 90 degrees anyway.
        /// </summary>
        public bool IsBaseRotationEnabled(double x)
        {
            if (x <= PlaneXLimitLeft && _viewRouterGridTableLeft)
            {
                return false;
            }
            else if (x > PlaneXLimitLeft && _viewRouterGridTableRight)
            {  
                return false; 
            }
            else
                return true;
        }
        #endregion

        #region private methodes
        /// <summary>
        /// Pods being dragged are skipped because the preview pod shows them; an overlapping pod
        /// has line stipple turned on while its list is replayed and off again afterwards.
        /// </summary>
        private void DrawPod(Ventosa pod)
        {
            if (pod.Moving)
                return;

            bool isOverPod = false;

            OpenGL.glPushMatrix();

                isOverPod = IsPodOverPod(pod);
                if(isOverPod)
                {
                    OpenGL.glEnable(OpenGL.GL_LINE_STIPPLE);
                    OpenGL.glLineStipple(1, 0x1c47);
                }

                OpenGL.glCallList(pod.List);

                if (isOverPod)
                    OpenGL.glDisable(OpenGL.GL_LINE_STIPPLE);

            OpenGL.glPopMatrix();
        }

        /// <summary>
        /// Builds a temporary Ventosa from the drag-and-drop data only so the encumbrance check has
        /// a pod size, then delegates to the main overload.
        /// </summary>
        private void AttachToGrid(ref double x, ref double y, ref double angle, double anglePod, WorkBed.v2.PodParameters podPars, Banco.VentosaDaD podDaD)
        {
            Ventosa pod = new Ventosa(podDaD.vent, y, angle, podDaD.listIndex, podDaD.type, podDaD.nome, _mod);
            AttachToGrid(ref x, ref y, ref angle, anglePod, podPars, pod); 
        }

        /// <summary>
        /// Snaps a pod position in place. On a side with a hidden grid it only clamps to the table,
        /// without a grid it changes nothing, and otherwise it rounds the angle to a multiple of 90
        /// degrees and moves the pod to the nearest free grid point.
        /// </summary>
        private void AttachToGrid(ref double x, ref double y, ref double angle, double anglePod, WorkBed.v2.PodParameters podPars, Ventosa pod)
        {
            if (x <= PlaneXLimitLeft && !_viewRouterGridTableLeft)
            {
                LimitXYToRouterTable(ref x, ref y, podPars);
            }
            else if (x > PlaneXLimitLeft && !_viewRouterGridTableRight)
            {
                LimitXYToRouterTable(ref x, ref y, podPars);
            }
            else if (_gridPoints == null)
            {
                return;
            }
            else
            {
                double xPosition = x;
                double yPosition = y;
                double halfLength = 0;
                double halfHeight = 0;
                double newAngle;
                bool isOverEncumbrance;


                // Negative angles are first shifted into 0 to 360, and then the first multiple of
                // 90 less than 90 degrees below the angle is taken. For example, -30 becomes 330
                // and snaps to 270, and 135 snaps to 90; an angle of exactly 360 matches no
                // candidate and stays 360.
                if (angle != 0 && angle != 90 && angle != 180 && angle != 270)
                {
                    if (angle < 0)
                        angle = 360 + angle;

                    for (newAngle = 0; newAngle <= 270; newAngle += 90)
                    {
                        if (Math.Abs(angle - newAngle) < 90)
                        {
                            System.Console.WriteLine("Angle correction: angle=" + angle.ToString() + " newAngle=" + newAngle.ToString());
                            angle = newAngle;
                            break;
                        }
                    }
                }

                // At 90 or 270 degrees the base length and height swap, so the half sizes follow
                // the pod's footprint as rotated.
                halfLength = ((angle == 0.0 || angle == 180.0) ? podPars.BaseLength : podPars.BaseHeight) / 2;
                halfHeight = ((angle == 0.0 || angle == 180.0) ? podPars.BaseHeight : podPars.BaseLength) / 2;
                // Moves from the pod centre to the base corner at minus half length and plus half
                // height; that corner is what gets matched to a grid point.
                xPosition -= halfLength;
                yPosition += halfHeight;

                double minor = Double.MaxValue;
                double distance;
                Point2D podPosition = new Point2D(xPosition, yPosition);
                Point2D attachedPosition = podPosition;

                // Picks the grid point nearest the corner by Euclidean distance whose resulting
                // pod centre does not hit an encumbrance; on a tie the earlier point wins. When no
                // point qualifies, attachedPosition stays at the corner, so the result is the
                // original position shifted by VacuumOffset in X and Y.
                foreach (Point2D gridPoint in _gridPoints)
                {
                    distance = Point2D.DistanceFromPoint(podPosition, gridPoint);
                    isOverEncumbrance = IsPodOverEncumbrances(pod, gridPoint.X - podPars.VacuumOffset + halfLength, gridPoint.Y + podPars.VacuumOffset - halfHeight);
                    if (distance < minor && !isOverEncumbrance)
                    {
                        minor = distance;
                        attachedPosition = gridPoint;
                    }
                }


                // Turns the chosen grid point back into a centre, shifted by VacuumOffset. For
                // example, base 120 by 80 at angle 0, VacuumOffset 10 and grid point (300, 500)
                // give x 300-10+60 = 350 and y 500+10-40 = 470.
                x = attachedPosition.X - podPars.VacuumOffset + halfLength;
                y = attachedPosition.Y + podPars.VacuumOffset - halfHeight;
            }
        }

        /// <summary>
        /// Clamps X to between 0 and MField.OffSetX, and clamps Y between 0 and _dimensioneY,
        /// comparing after multiplying by _direction so the same code works when Y runs negative.
        /// For example, with _direction -1 and _dimensioneY -1200, a y of -1500 becomes -1200 and a
        /// y of 30 becomes 0.
        /// </summary>
        private void LimitXYToRouterTable(ref double x, ref double y, WorkBed.v2.PodParameters podPars)
        {
            if (x < 0) 
                x = 0;

            if (x > _battuteCampi[0].MField.OffSetX)
                x = _battuteCampi[0].MField.OffSetX;

            if (y * _direction < 0) 
                y = 0;

            if (y * _direction > _dimensioneY * _direction)
                y = _dimensioneY;
        }

        /// <summary>
        /// Builds the grid only when neither side has rails, both router-table flags are set and
        /// the grid size is positive. Otherwise no grid, hole or encumbrance list is compiled, the
        /// point lists stay as they were, and glCallList on an uncompiled list name draws nothing.
        /// </summary>
        private void MakeGridRouterTable()
        {
            if (_benchData.GlobalBenchParameters.RailsNumber_SA == 0 &&
                _benchData.GlobalBenchParameters.RailsNumber_TR == 0 &&
                _benchData.GlobalBenchParameters.RouterTable_SA &&
                _benchData.GlobalBenchParameters.RouterTable_TR &&
                _benchData.GlobalBenchParameters.RouterTypeTableGridSize > 0)
            {
                // The pitch between grid lines is the grid size plus the vacuum area size, and
                // each line gets a filled band half the vacuum area wide on both sides; for
                // example, 50 plus 10 gives a pitch of 60 with bands 5 wide on each side.
                double vacuumCenterOffset = _benchData.GlobalBenchParameters.GridVacuumAreaSize / 2;
                double gridSize = _benchData.GlobalBenchParameters.RouterTypeTableGridSize +
                    _benchData.GlobalBenchParameters.GridVacuumAreaSize;

                MemorizeGridPoint(vacuumCenterOffset, gridSize);

                // Pass 0 compiles the left list and pass 1 the right list; the right list is
                // closed empty when there is no left spoil board or it covers the full table
                // width, because then no right side exists.
                for (int i = 0; i < 2; i++)
                {
                    if (i == 0)
                        OpenGL.glNewList(_listGridLeft, OpenGL.GL_COMPILE_AND_EXECUTE);
                    else
                    {
                        OpenGL.glNewList(_listGridRight, OpenGL.GL_COMPILE_AND_EXECUTE);
                        if (_benchData.GlobalBenchParameters.LeftSpoilBoardLength == 0 || 
                            _benchData.GlobalBenchParameters.LeftSpoilBoardLength == _battuteCampi[0].MField.OffSetX)
                        {
                            OpenGL.glEndList();
                            break;
                        }
                    }

                    double xmin = _benchData.GlobalBenchParameters.RouterTypeTableGridStartingXOffset_SA;
                    double ymin = _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset * _direction;
                    double xmax = _benchData.GlobalBenchParameters.GridXlimit > 0 ? _benchData.GlobalBenchParameters.GridXlimit : _battuteCampi[0].MField.OffSetX;
                    double ymax;
                    // Without a GridYlimit, the last row is placed a whole number of pitches past
                    // the back offset. For example, _dimensioneY 1000, direction 1, back offset 20
                    // and pitch 60 give n = 16 and a remainder of 20, so ymax = 16*60+20 = 980;
                    // with a zero remainder ymax is _dimensioneY itself.
                    if (_benchData.GlobalBenchParameters.GridYlimit > 0)
                        ymax = _benchData.GlobalBenchParameters.GridYlimit * _direction;
                    else
                    {
                        int nNumberGrid;
                        double remainder;

                        nNumberGrid = (int)((_dimensioneY * _direction - _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset) / gridSize);
                        remainder = _dimensioneY * _direction - _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset - gridSize * nNumberGrid;

                        if (remainder == 0 )
                        {
                            ymax = _dimensioneY;
                        }
                        else
                        {
                            double a = (_dimensioneY * _direction - _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset - remainder);
                            double b = a / gridSize;
                            double c = b * gridSize;
                            ymax = (c + _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset) * _direction;
                        }
                    }

                    // The left pass stops its columns at the dividing X.
                    if (i == 0)
                    {
                        if (PlaneXLimitLeft < xmax)
                            xmax = PlaneXLimitLeft;
                    }

                    if (i == 1)
                    {
                        // The right pass starts at the column at or just below the dividing X. For
                        // example, X offset 15, pitch 60 and limit 1500 give trunc(1485/60)*60+15
                        // = 1455, and the side filter below then skips 1455, so the first column
                        // drawn is 1515.
                        if (PlaneXLimitLeft < xmax)
                            xmin = Math.Truncate((PlaneXLimitLeft - _benchData.GlobalBenchParameters.RouterTypeTableGridStartingXOffset_SA) / gridSize) * gridSize + _benchData.GlobalBenchParameters.RouterTypeTableGridStartingXOffset_SA;
                    }

                    GLUtil.glColor(_routerTypeTableGridColor);
                    // Vertical lines with their vacuum bands; the side filter keeps columns at or
                    // below the limit in the left list and columns above it in the right list.
                    for (double xline = xmin; xline < xmax; xline += gridSize)
                    {
                        if ((i == 0 && xline <= PlaneXLimitLeft) ||
                            (i == 1 && xline > PlaneXLimitLeft))
                        {
                            OpenGL.glBegin(OpenGL.GL_LINES);
                            OpenGL.glVertex3d(xline, ymin, -20);
                            OpenGL.glVertex3d(xline, ymax, -20);
                            OpenGL.glEnd();


                            OpenGL.glBegin(OpenGL.GL_POLYGON);
                            OpenGL.glVertex3d(xline - vacuumCenterOffset, ymin, -20);
                            OpenGL.glVertex3d(xline + vacuumCenterOffset, ymin, -20);
                            OpenGL.glVertex3d(xline + vacuumCenterOffset, ymax, -20);
                            OpenGL.glVertex3d(xline - vacuumCenterOffset, ymax, -20);
                            OpenGL.glEnd();
                        }
                    }

                    // Horizontal rows step by pitch in the _direction sign and span this pass's
                    // xmin to xmax.
                    for (double yline = ymin; yline * _direction <= ymax * _direction; yline += gridSize * _direction)
                    {
                        OpenGL.glBegin(OpenGL.GL_LINES);
                        OpenGL.glVertex3d(xmin, yline, -20);
                        OpenGL.glVertex3d(xmax, yline, -20);
                        OpenGL.glEnd();


                        OpenGL.glBegin(OpenGL.GL_POLYGON);
                        OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                        OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                        OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                        OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                        OpenGL.glEnd();
                    }

                    // The upper Y range is saved because the lower block changes ymin and ymax,
                    // and the right-hand block needs the original values back.
                    double upperYmin = ymin;
                    double upperYmax = ymax;

                    //-- linea orizzontale inferiore
                    if (_benchData.GlobalBenchParameters.GridYlimit > 0)
                    {
                        // The lower block runs upward from _dimensioneY plus the front offset and
                        // stops before minus GridYlimit; these values are not multiplied by
                        // _direction, so the loops draw only when the start lies below that end.
                        ymin = _dimensioneY+ _benchData.GlobalBenchParameters.RouterTypeTableGridStartingFrontYOffset;
                        ymax = - _benchData.GlobalBenchParameters.GridYlimit;

                        for (double xline = xmin; xline < xmax; xline += gridSize)
                        {
                            OpenGL.glBegin(OpenGL.GL_LINES);
                            OpenGL.glVertex3d(xline, ymin, -20);
                            OpenGL.glVertex3d(xline, ymax, -20);
                            OpenGL.glEnd();

                            OpenGL.glBegin(OpenGL.GL_POLYGON);
                            OpenGL.glVertex3d(xline - vacuumCenterOffset, ymin, -20);
                            OpenGL.glVertex3d(xline + vacuumCenterOffset, ymin, -20);
                            OpenGL.glVertex3d(xline + vacuumCenterOffset, ymax, -20);
                            OpenGL.glVertex3d(xline - vacuumCenterOffset, ymax, -20);
                            OpenGL.glEnd();
                        }

                        for (double yline = ymin; yline < ymax; yline += gridSize)
                        {
                            OpenGL.glBegin(OpenGL.GL_LINES);
                            OpenGL.glVertex3d(xmin, yline, -20);
                            OpenGL.glVertex3d(xmax, yline, -20);
                            OpenGL.glEnd();

                            OpenGL.glBegin(OpenGL.GL_POLYGON);
                            OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                            OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                            OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                            OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                            OpenGL.glEnd();
                        }
                    }

                    //-- linea verticale destra
                    if (_benchData.GlobalBenchParameters.GridXlimit > 0)
                    {
                        // The right-hand block counts columns leftward from MField.OffSetX minus
                        // the right-side starting offset and stops before GridXlimit.
                        xmin = _battuteCampi[0].MField.OffSetX - _benchData.GlobalBenchParameters.RouterTypeTableGridStartingXOffset_TR;
                        xmax = _benchData.GlobalBenchParameters.GridXlimit;
                        ymin = upperYmin;
                        ymax = upperYmax;

                        // In the left pass, when the block crosses the dividing X, the start moves
                        // to the first column at or left of it. For example, start 2985, pitch 60
                        // and limit 1500 give 1485.
                        if (i == 0 && xmax > PlaneXLimitLeft)
                        {
                            for (double xline = xmin; xline > xmax; xline -= gridSize)
                            {
                                if (xline <= PlaneXLimitLeft)
                                {
                                    xmin = xline;
                                    break;
                                }
                            }
                        }

                        // In the right pass xmax ends as the smallest column still right of the
                        // dividing X, and the loops below stop before it. With the same numbers
                        // xmax is 1545, so the columns drawn run from 2985 down to 1605.
                        if (i == 1 && PlaneXLimitLeft < xmax)
                        {
                            for (double xline = xmin; xline > xmax; xline -= gridSize)
                            {
                                if (xline > PlaneXLimitLeft)
                                {
                                    xmax = xline;
                                }
                            }
                        }

                        for (double xline = xmin; xline > xmax; xline -= gridSize)
                        {
                            OpenGL.glBegin(OpenGL.GL_LINES);
                            OpenGL.glVertex3d(xline, ymin, -20);
                            OpenGL.glVertex3d(xline, ymax, -20);
                            OpenGL.glEnd();

                            OpenGL.glBegin(OpenGL.GL_POLYGON);
                            OpenGL.glVertex3d(xline - vacuumCenterOffset, ymin, -20);
                            OpenGL.glVertex3d(xline + vacuumCenterOffset, ymin, -20);
                            OpenGL.glVertex3d(xline + vacuumCenterOffset, ymax, -20);
                            OpenGL.glVertex3d(xline - vacuumCenterOffset, ymax, -20);
                            OpenGL.glEnd();
                        }

                        for (double yline = ymin; yline * _direction <= ymax * _direction; yline += gridSize * _direction)
                        {
                            OpenGL.glBegin(OpenGL.GL_LINES);
                            OpenGL.glVertex3d(xmin, yline, -20);
                            OpenGL.glVertex3d(xmax, yline, -20);
                            OpenGL.glEnd();

                            OpenGL.glBegin(OpenGL.GL_POLYGON);
                            OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                            OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                            OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                            OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                            OpenGL.glEnd();
                        }

                        //-- linea orizzontale inferiore
                        if (_benchData.GlobalBenchParameters.GridYlimit > 0)
                        {
                            ymin = _dimensioneY+ _benchData.GlobalBenchParameters.RouterTypeTableGridStartingFrontYOffset;
                            ymax = -_benchData.GlobalBenchParameters.GridYlimit;

                            for (double xline = xmin; xline > xmax; xline -= gridSize)
                            {
                                OpenGL.glBegin(OpenGL.GL_LINES);
                                OpenGL.glVertex3d(xline, ymin, -20);
                                OpenGL.glVertex3d(xline, ymax, -20);
                                OpenGL.glEnd();

                                OpenGL.glBegin(OpenGL.GL_POLYGON);
                                OpenGL.glVertex3d(xline - vacuumCenterOffset, ymin, -20);
                                OpenGL.glVertex3d(xline + vacuumCenterOffset, ymin, -20);
                                OpenGL.glVertex3d(xline + vacuumCenterOffset, ymax, -20);
                                OpenGL.glVertex3d(xline - vacuumCenterOffset, ymax, -20);
                                OpenGL.glEnd();
                            }

                            for (double yline = ymin; yline < ymax; yline += gridSize)
                            {
                                OpenGL.glBegin(OpenGL.GL_LINES);
                                OpenGL.glVertex3d(xmin, yline, -20);
                                OpenGL.glVertex3d(xmax, yline, -20);
                                OpenGL.glEnd();

                                OpenGL.glBegin(OpenGL.GL_POLYGON);
                                OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                                OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline + vacuumCenterOffset, -20);
                                OpenGL.glVertex3d(xmax + vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                                OpenGL.glVertex3d(xmin - vacuumCenterOffset, yline - vacuumCenterOffset, -20);
                                OpenGL.glEnd();
                            }
                        }
                    }

                    OpenGL.glEndList();
                }

                // Holes go into the left list until the first one whose X lies beyond the dividing
                // X; the list then switches to the right list once and never back. This split is
                // correct only if the X positions are in ascending order.
                bool overPLX = false;
                OpenGL.glNewList(_listVacuumHolesLeft, OpenGL.GL_COMPILE_AND_EXECUTE);
                GLUtil.glColor(_vacuumHoleColor);
                // Rebuilt from scratch on each call; the positions stored match the drawn centres,
                // with the Y sign already applied.
                _vacuumHolePoints = new List<Point2D>();

                for (int x = 0; x < _benchData.GlobalBenchParameters.VacuumHoleCountInX; x++)
                {
                    for (int y = 0; y < _benchData.GlobalBenchParameters.VacuumHoleCountInY; y++)
                    {
                        if (_benchData.GlobalBenchParameters.VacuumHoleXPosition[x] > PlaneXLimitLeft && !overPLX)
                        {
                            OpenGL.glEndList();
                            OpenGL.glNewList(_listVacuumHolesRight, OpenGL.GL_COMPILE_AND_EXECUTE);
                            GLUtil.glColor(_vacuumHoleColor);
                            overPLX = true;
                        }

                        MakeVacuumHole(_benchData.GlobalBenchParameters.VacuumHoleXPosition[x],
                            _benchData.GlobalBenchParameters.VacuumHoleYPosition[y] * _direction,
                            _benchData.GlobalBenchParameters.VacuumHoleSize);

                        _vacuumHolePoints.Add(new Point2D(_benchData.GlobalBenchParameters.VacuumHoleXPosition[x],
                            _benchData.GlobalBenchParameters.VacuumHoleYPosition[y] * _direction));
                    }
                }

                OpenGL.glEndList();

                // Encumbrances use the same single left-to-right switch as the holes, so their X
                // positions also need ascending order.
                overPLX = false;
                OpenGL.glNewList(_listEncumrancesLeft, OpenGL.GL_COMPILE_AND_EXECUTE);
                GLUtil.glColor(_encumbrancesColor);
                _encumbrancesPoints = new List<Point2D>();

                for (int x = 0; x < _benchData.GlobalBenchParameters.EncumbrancesCountInX; x++)
                {
                    for (int y = 0; y < _benchData.GlobalBenchParameters.EncumbrancesCountInY; y++)
                    {
                        if (_benchData.GlobalBenchParameters.EncumbrancesXPosition[x] > PlaneXLimitLeft && !overPLX)
                        {
                            OpenGL.glEndList();
                            OpenGL.glNewList(_listEncumrancesRight, OpenGL.GL_COMPILE_AND_EXECUTE);
                            GLUtil.glColor(_encumbrancesColor);
                            overPLX = true;
                        }

                        MakeEncumbrances(_benchData.GlobalBenchParameters.EncumbrancesXPosition[x],
                            _benchData.GlobalBenchParameters.EncumbrancesYPosition[y] * _direction,
                            _benchData.GlobalBenchParameters.EncumbrancesLength,
                            _benchData.GlobalBenchParameters.EncumbrancesWidth);

                        _encumbrancesPoints.Add(new Point2D(
                            _benchData.GlobalBenchParameters.EncumbrancesXPosition[x],
                            _benchData.GlobalBenchParameters.EncumbrancesYPosition[y] * _direction));
                    }
                }

                OpenGL.glEndList();

            }
        }

        /// <summary>
        /// Closed filled rectangle centred on the position, at z -5, while holes sit at -10 and the
        /// grid at -20, so the three layers stay at separate depths; the fifth vertex repeats the
        /// first.
        /// </summary>
        private void MakeEncumbrances(double xPos, double yPos, double length, double width)
        {
            double lengthHalf = length / 2;
            double widthHalf = width / 2;

            OpenGL.glBegin(OpenGL.GL_POLYGON);
            OpenGL.glVertex3d(xPos - lengthHalf, yPos - widthHalf, -5);
            OpenGL.glVertex3d(xPos - lengthHalf, yPos + widthHalf, -5);
            OpenGL.glVertex3d(xPos + lengthHalf, yPos + widthHalf, -5);
            OpenGL.glVertex3d(xPos + lengthHalf, yPos - widthHalf, -5);
            OpenGL.glVertex3d(xPos - lengthHalf, yPos - widthHalf, -5);
            OpenGL.glEnd();
        }

        /// <summary>
        /// Approximates the hole circle with VACUUMHOLE_SEGMENTS vertices at radius diameter/2
        /// around (x, y), at z -10.
        /// </summary>
        private void MakeVacuumHole(double x, double y, double diameter)
        {
            OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
            for (int i = 0; i < VACUUMHOLE_SEGMENTS; i++)
            {
                OpenGL.glVertex3d(
                            Math.Cos(2 * Math.PI * i / VACUUMHOLE_SEGMENTS) * diameter / 2 + x,
                            Math.Sin(2 * Math.PI * i / VACUUMHOLE_SEGMENTS) * diameter / 2 + y, -10);
            }
            OpenGL.glEnd();
        }

        /// <summary>
        /// Recolours the pod by vacuum coverage and rebuilds its display list; it runs after every
        /// change of position or view flags.
        /// </summary>
        private void UpdatePod(Ventosa pod)
        {
            pod.Colore = GetPodColor(pod);
            pod.MakeList();
        }

        /// <summary>
        /// Uses a strict less-than, so a pod exactly on the dividing X is re-snapped with the right
        /// side instead.
        /// </summary>
        private void AttachLeftGridTablePodToGrid()
        {
            foreach (Ventosa pod in _podsList)
            {
                if (pod.XPod < PlaneXLimitLeft)
                {
                    AttachPodToGrid(pod);
                }
            }
        }

        private void AttachRightGridTablePodToGrid()
        {
            foreach (Ventosa pod in _podsList)
            {
                if (pod.XPod >= PlaneXLimitLeft)
                {
                    AttachPodToGrid(pod);
                }
            }
        }

        /// <summary>
        /// Properties cannot be passed by ref, so the position and angle are copied to locals,
        /// snapped, and written back before the rebuild.
        /// </summary>
        private void AttachPodToGrid(Ventosa pod)
        {
            double x = pod.XPod;
            double y = pod.Posizione;
            double angle = pod.Angolo;

            AttachToGrid(ref x, ref y, ref angle, pod.AngoloVentosa, pod.parametri, pod);

            pod.XPod = x;
            pod.Posizione = y;
            pod.Angolo = angle;

            UpdatePod(pod);
        }

        /// <summary>
        /// Fills _gridPoints with the lower-left anchor of each grid cell: first one row of columns
        /// at ymin, then copies of that row's X values for every further row. The left block spans
        /// the full width up to GridXlimit or MField.OffSetX and is not split at the dividing X.
        /// </summary>
        private void MemorizeGridPoint(double vacCent, double gridSize)
        {
            _gridPoints = new List<Point2D>();
            int leftCount = 0;
            int rightCount = 0;

            double xmin, ymin, xmax, ymax;
            double xline;
            double yline;
            int pass;
            int j;

            //-- griglia sinistra
            xmin = _benchData.GlobalBenchParameters.RouterTypeTableGridStartingXOffset_SA;
            ymin = _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset * _direction;

            xmax = _benchData.GlobalBenchParameters.GridXlimit > 0 ? _benchData.GlobalBenchParameters.GridXlimit : _battuteCampi[0].MField.OffSetX;
            ymax = _benchData.GlobalBenchParameters.GridYlimit > 0 ? _benchData.GlobalBenchParameters.GridYlimit * _direction : _dimensioneY;

            //-- crea i punti del gruppo di righe sinistra
            for (xline = xmin; xline < xmax; xline += gridSize)
            {
                _gridPoints.Add(new Point2D(xline, ymin));
            }
            // Number of columns in the first row; the copy loops reuse these first entries as
            // their X template.
            leftCount = _gridPoints.Count;

            //-- duplica il gruppo di righe sinistra a tutte le altre righe della griglia
            pass = 0;
            // Pass 0 is skipped because the first row is already stored; the rows run up to ymax
            // inclusive.
            for (yline = ymin; yline * _direction <= ymax * _direction; yline += gridSize * _direction)
            {
                if (pass > 0)
                {
                    for (j = 0; j < leftCount; j++)
                    {
                        _gridPoints.Add(new Point2D(_gridPoints[j].X, yline));
                    }
                }
                pass++;
            }

            //-- linea orizzontale inferiore
            if (_benchData.GlobalBenchParameters.GridYlimit > 0)
            {
                // The lower block starts at _dimensioneY without the front offset used in the
                // drawing code and repeats the left column template.
                ymin = _dimensioneY;
                ymax = -_benchData.GlobalBenchParameters.GridYlimit;

                for (yline = ymin; yline < ymax; yline += gridSize)
                {
                    for (j = 0; j < leftCount; j++)
                    {
                        _gridPoints.Add(new Point2D(_gridPoints[j].X, yline));
                    }
                }
            }

            //-- griglia destra
            if (_benchData.GlobalBenchParameters.GridXlimit > 0)
            {
                // The right block counts columns leftward from MField.OffSetX minus the right-side
                // offset and stops before GridXlimit; its entries start at index rightCount.
                xmin = _battuteCampi[0].MField.OffSetX - _benchData.GlobalBenchParameters.RouterTypeTableGridStartingXOffset_TR;
                ymin = _benchData.GlobalBenchParameters.RouterTypeTableGridStartingBackYOffset * _direction;

                xmax = _benchData.GlobalBenchParameters.GridXlimit;
                ymax = _benchData.GlobalBenchParameters.GridYlimit > 0 ? _benchData.GlobalBenchParameters.GridYlimit * _direction : _dimensioneY;

                //-- crea i punti del gruppo di righe destra
                rightCount = _gridPoints.Count;
                for (xline = xmin; xline > xmax; xline -= gridSize)
                {
                    _gridPoints.Add(new Point2D(xline, ymin));
                }

                //-- duplica il gruppo di righe destra a tutte le altre righe della griglia
                pass = 0;
                leftCount = _gridPoints.Count - rightCount;
                // Here the rows stop before ymax, while the left block above includes ymax.
                for (yline = ymin; yline * _direction < ymax * _direction; yline += gridSize * _direction)
                {
                    if (pass > 0)
                    {
                        for (j = 0; j < leftCount; j++)
                        {
                            _gridPoints.Add(new Point2D(_gridPoints[rightCount + j].X, yline));
                        }
                    }
                    pass++;
                }

                //-- linea orizzontale inferiore
                if (_benchData.GlobalBenchParameters.GridYlimit > 0)
                {
                    ymin = _dimensioneY;
                    ymax = -_benchData.GlobalBenchParameters.GridYlimit;

                    for (yline = ymin; yline < ymax; yline += gridSize)
                    {
                        for (j = 0; j < leftCount; j++)
                        {
                            _gridPoints.Add(new Point2D(_gridPoints[rightCount + j].X, yline));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
