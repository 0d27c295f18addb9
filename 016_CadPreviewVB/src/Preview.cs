/*
 * Wraps a CadPreview control inside a COM-visible Windows Forms user control and re-exposes its
 * settings and operations in types a COM client can pass: enum settings become short codes, colors
 * become OLE color integers, and on/off enums become bool. The constructor creates the inner
 * control and docks it to fill this control, and every later property or method reads or writes
 * that single instance. Most methods return early when the inner control is null, and the pan and
 * zoom methods also require EnableDrawing. Compute and the VisibleChanged handler keep both
 * controls shown.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using RalneVo.CadPreview.v2;
using RalneVo.CadPanelDraw.v2;

namespace CadPreviewVB
{
    [ComVisible(true)]
    [ProgId("CadPreviewVB.Preview")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class Preview : System.Windows.Forms.UserControl
    {

#region Property

        /// <summary>
        /// DefaultValue only tells the designer and property grid which value counts as unchanged;
        /// it does not set the starting value, which comes from the inner control.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public short DockToolBar {
            // Maps the inner dock enum to a short code: 1 top, 2 left, 3 bottom, 4 right; any
            // other enum value also reads back as 1.
            get {
                switch ( myPreview.DockToolBar ) {
                    case enDockStyle.enLeft:
                        return (2);
                    case enDockStyle.enBottom:
                        return (3);
                    case enDockStyle.enRight:
                        return (4);
                    case enDockStyle.enTop:
                    default:
                        return (1);
                }
            }
            // Accepts only codes 1 to 4; any other value, such as 0 or 5, matches no case and
            // leaves the current docking as it was, so reading the property back returns the
            // previous code.
            set {
                switch ( value ) {
                    case 2:
                        myPreview.DockToolBar = enDockStyle.enLeft;
                        break;
                    case 3:
                        myPreview.DockToolBar = enDockStyle.enBottom;
                        break;
                    case 4:
                        myPreview.DockToolBar = enDockStyle.enRight;
                        break;
                    case 1:
                        myPreview.DockToolBar = enDockStyle.enTop;
                        break;
                }
            }
	    }

        /// <summary>
        /// Codes are 0 for enMode2D_XY, 1 for enMode2D_3D and 2 for enMode3D; the getter reports
        /// any other enum value as 2, the same code as the declared default.
        /// </summary>
        [System.ComponentModel.DefaultValue(2)]
        public short ViewMode {
            get {
                switch ( myPreview.ViewMode ) {
                    case enViewMode.enMode2D_XY:
                        return (0);
                    case enViewMode.enMode2D_3D:
                        return (1);
                    case enViewMode.enMode3D:
                    default:
                        return (2);
                }
            }
            // Codes outside 0 to 2 fall through the switch without assigning, so the view mode
            // stays unchanged.
            set {
                switch ( value ) {
                    case 0:
                        myPreview.ViewMode = enViewMode.enMode2D_XY;
                        break;
                    case 1:
                        myPreview.ViewMode = enViewMode.enMode2D_3D;
                        break;
                    case 2:
                        myPreview.ViewMode = enViewMode.enMode3D;
                        break;
                }
            }
	    }


        /// <summary>
        /// Equals the designer default declared on ViewSide; ViewSide passes its short through to
        /// the inner control without any mapping, so this value reaches it as is.
        /// </summary>
        public const short NOSIDE = -1;

        [System.ComponentModel.DefaultValue((short)(-1))]
        public short ViewSide {
            get {
                return (myPreview.ViewSide);
            }
            set {
                myPreview.ViewSide = value;
            }
	    }

        [System.ComponentModel.DefaultValue(0)]
        public short TrimType {
            // The codes do not follow the order of the enum cases: 1 maps to enDecrease and 2 to
            // enIncrease, so a client that writes 2 gets enIncrease and reads 2 back; any unknown
            // enum value reads as 0, the same as enAutomatic.
            get {
                switch ( myPreview.TrimType ) {
                    case enTrim.enAutomatic:
                        return (0);
                    case enTrim.enIncrease:
                        return (2);
                    case enTrim.enDecrease:
                        return (1);
                    default:
                        return (0);
                }
            }
            // Out-of-range codes are dropped rather than rejected, leaving the trim mode untouched
            // and raising no error to the COM caller.
            set {
                switch ( value ) {
                    case 0:
                        myPreview.TrimType = enTrim.enAutomatic;
                        break;
                    case 1:
                        myPreview.TrimType = enTrim.enDecrease;
                        break;
                    case 2:
                        myPreview.TrimType = enTrim.enIncrease;
                        break;
                }
            }
	    }

        [System.ComponentModel.DefaultValue((short)0)]
        public short ViewDepthTool {
            // 0, 1 and 2 map to enNormal, enBack and enFrontBack in that order; any other enum
            // value reads back as 0.
            get {
                switch ( myPreview.ViewDepthTool ) {
                    case enDepthTool.enNormal:
                        return (0);
                    case enDepthTool.enBack:
                        return (1);
                    case enDepthTool.enFrontBack:
                        return (2);
                    default:
                        return (0);
                }
            }
            // As in the other short-coded setters, a value with no matching case is ignored
            // silently.
            set {
                switch ( value ) {
                    case 0:
                        myPreview.ViewDepthTool = enDepthTool.enNormal;
                        break;
                    case 1:
                        myPreview.ViewDepthTool = enDepthTool.enBack;
                        break;
                    case 2:
                        myPreview.ViewDepthTool = enDepthTool.enFrontBack;
                        break;
                }
            }
	    }

        /// <summary>
        /// Numeric values pass straight through in both directions; this wrapper does no range
        /// check of its own.
        /// </summary>
        [System.ComponentModel.DefaultValue(50d)]
        public double BorderSpace {
            get {
                return (myPreview.BorderSpace);
            }
            set {
                myPreview.BorderSpace = value;
            }
	    }

        [System.ComponentModel.DefaultValue(25d)]
        public double BorderEspance {
            get {
                return (myPreview.BorderEspance);
            }
            set {
                myPreview.BorderEspance = value;
            }
	    }

        /// <summary>
        /// Like BorderSpace, this property and the next two pass doubles unchanged; their
        /// DefaultValue numbers only mark what the designer treats as unchanged.
        /// </summary>
        [System.ComponentModel.DefaultValue(10d)]
        public double LenghtArrow {
            get {
                return (myPreview.LenghtArrow);
            }
            set {
                myPreview.LenghtArrow = value;
            }
	    }

        [System.ComponentModel.DefaultValue(5d)]
        public double MinLenghLineForArrow {
            get {
                return (myPreview.MinLenghLineForArrow);
            }
            set {
                myPreview.MinLenghLineForArrow = value;
            }
	    }

        [System.ComponentModel.DefaultValue(5d)]
        public double DiameterPoint {
            get {
                return (myPreview.DiameterPoint);
            }
            set {
                myPreview.DiameterPoint = value;
            }
	    }

        /// <summary>
        /// Declared as int so COM clients can pass an OLE color: the getter converts the inner
        /// Color with ColorTranslator.ToOle, which packs it as 0x00BBGGRR, so Color.Red reads as
        /// 255 (0x0000FF); the setter reverses it with FromOle, so writing 255 sets red.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "LightGray")]
        public int BackColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.BackColor));
            }
            set {
                myPreview.BackColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        /// <summary>
        /// Same OLE round trip as BackColor; a system color converts to a value with the high bit
        /// set instead of plain RGB, and FromOle turns that value back into the same system color.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Yellow")]
        public int PanelColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.PanelColor));
            }
            set {
                myPreview.PanelColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Cyan")]
        public int SelectFaceColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.SelectFaceColor));
            }
            set {
                myPreview.SelectFaceColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Orange")]
        public int Costructor3DColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.Costructor3DColor));
            }
            set {
                myPreview.Costructor3DColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Black")]
        public int AreaFillColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.AreaFillColor));
            }
            set {
                myPreview.AreaFillColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Gray")]
        public int AirColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.AirColor));
            }
            set {
                myPreview.AirColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        /// <summary>
        /// PointColor and SetupColor share the default Blue but map to different inner properties,
        /// so changing one leaves the other as it was.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Blue")]
        public int PointColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.PointColor));
            }
            set {
                myPreview.PointColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Blue")]
        public int SetupColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.SetupColor));
            }
            set {
                myPreview.SetupColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Red")]
        public int ProfileColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.ProfileColor));
            }
            set {
                myPreview.ProfileColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Red")]
        public int ExtraColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.ExtraColor));
            }
            set {
                myPreview.ExtraColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Green")]
        public int CostructoColor {
            get {
                return (System.Drawing.ColorTranslator.ToOle(myPreview.CostructoColor));
            }
            set {
                myPreview.CostructoColor = System.Drawing.ColorTranslator.FromOle(value);
            }
	    }

        /// <summary>
        /// Plain bool pass-through: here the inner control takes a bool directly, whereas the bool
        /// properties from LowDetails onward convert to an on/off enum.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowToolBar {
            get {
                return (myPreview.ShowToolBar);
            }
            set {
                myPreview.ShowToolBar = value;
            }
	    }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableDrawing {
            get {
                return (myPreview.EnableDrawing);
            }
            set {
                myPreview.EnableDrawing = value;
            }
	    }

        /// <summary>
        /// Browsable(false) hides this from the property grid only; it stays public, so code and
        /// COM clients can still read and set it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool EnableValidVersion {
            get {
                return (myPreview.EnableValidVersion);
            }
            set {
                myPreview.EnableValidVersion = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool EnablePieceIntersect {
            get {
                return (myPreview.EnablePieceIntersect);
            }
            set {
                myPreview.EnablePieceIntersect = value;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool LowDetails {
            // Returns true only for enMyOn; any other state of the inner enum reads as false, so
            // the two-way mapping is exact only for the two named values.
            get {
                if (myPreview.LowDetails == enOnOff.enMyOn)
                    return ( true );
                else
                    return (false );
            }
            // Maps true to enMyOn and false to enMyOff; every bool property from here down to
            // PrgViewCostructor uses this same getter and setter pattern.
            set {
                myPreview.LowDetails = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }

	    }

        [System.ComponentModel.DefaultValue(true)]
        public bool ViewEspanceHorizzontal {
            get {
                if (myPreview.ViewEspanceHorizzontal == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.ViewEspanceHorizzontal = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool ViewArrow {
            get {
                if (myPreview.ViewArrow == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.ViewArrow = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool ViewPoint {
            get {
                if (myPreview.ViewPoint == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.ViewPoint = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool ViewCostructor3D {
            get {
                if (myPreview.ViewCostructor3D == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.ViewCostructor3D = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool ViewPYY {
            get {
                if (myPreview.ViewPYY == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.ViewPYY = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool ViewGrid {
            get {
                if (myPreview.ViewGrid == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.ViewGrid = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(true)]
        public bool AirWorkDot {
            get {
                if (myPreview.AirWorkDot == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.AirWorkDot = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(true)]
        public bool AirWork3D {
            get {
                if (myPreview.AirWork3D == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.AirWork3D = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableDisplayList {
            get {
                if (myPreview.EnableDisplayList == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.EnableDisplayList = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }

	    }

        [System.ComponentModel.DefaultValue(true)]
        public bool TriadAxis {
            get {
                if (myPreview.TriadAxis == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.TriadAxis = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool TriadAxisFace3D {
            get {
                if (myPreview.TriadAxisFace3D == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.TriadAxisFace3D = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }
	
        [System.ComponentModel.DefaultValue(false)]
        public bool Draw3DReduce {
            get {
                if (myPreview.Draw3DReduce == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.Draw3DReduce = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }
	
        [System.ComponentModel.DefaultValue(false)]
        public bool PrgPanelColor {
            get {
                if (myPreview.PrgPanelColor == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.PrgPanelColor = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        [System.ComponentModel.DefaultValue(false)]
        public bool PrgViewCostructor {
            get {
                if (myPreview.PrgViewCostructor == enOnOff.enMyOn)
                    return (true);
                else
                    return (false);
            }
            set {
                myPreview.PrgViewCostructor = (value) ? enOnOff.enMyOn : enOnOff.enMyOff;
            }
	    }

        /// <summary>
        /// Strings pass through unchanged in both directions; the wrapper does not check for null,
        /// and the designer default is the empty string.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string PanelPattern {
            get {
                return (myPreview.PanelPattern);
            }
            set {
                myPreview.PanelPattern = value;
            }
	    }

        [System.ComponentModel.DefaultValue("")]
        public string SelectFacePattern {
            get {
                return (myPreview.SelectFacePattern);
            }
            set {
                myPreview.SelectFacePattern = value;
            }
	    }

#endregion

#region Methods

        public void LoadStatus()
        {
            // Returns quietly when there is no inner control; the constructor always creates one,
            // so the field is only null after the finalizer has cleared it.
            if (null == myPreview)
                return;
            myPreview.LoadStatus();
        }

        /// <summary>
        /// Overload that hands an explicit path to the inner control; the parameterless form leaves
        /// the location entirely to the inner control.
        /// </summary>
        public void LoadStatus(string PathName)
        {
            if (null == myPreview)
                return;
            myPreview.LoadStatus(PathName);
        }

        public void SaveStatus(string PathName)
        {
            if (null == myPreview)
                return;
            myPreview.SaveStatus(PathName);
        }

        public void Redraw()
        {
            if (null == myPreview)
                return;
            myPreview.Redraw();
        }

        public void Clear()
        {
            if (null == myPreview)
                return;
            myPreview.Clear();
        }

        /// <summary>
        /// Passes the three angles in X, Y, Z order with no unit conversion or validation in this
        /// wrapper.
        /// </summary>
        public void SetAngleViewDef(double DefAngleX, double DefAngleY, double DefAngleZ)
        {
            if (null == myPreview)
                return;
            myPreview.SetAngleViewDef(DefAngleX, DefAngleY, DefAngleZ);
        }

        public void SetAngleRotorner(double AngleX, double AngleY, double AngleZ)
        {
            if (null == myPreview)
                return;
            myPreview.SetAngleRotorner(AngleX, AngleY, AngleZ); 
        }

        public void GetAngleRotorner(
            out double AngleX, out double AngleY, out double AngleZ)
        { 
            // Out parameters must be assigned on every path, so all three are zeroed first; with
            // no inner control the caller gets 0, 0, 0, otherwise the inner call overwrites them.
            AngleX = AngleY = AngleZ = 0.0;
            if (null == myPreview)
                return;
            myPreview.GetAngleRotorner( out AngleX, out AngleY, out AngleZ ); 
        }
        
        /// <summary>
        /// FaceNumber and AutoRot are passed through unchanged; this wrapper gives them no meaning
        /// of its own.
        /// </summary>
        public  void ViewXYFace( short FaceNumber, int AutoRot)
        { 
            if (null == myPreview)
                return;
            myPreview.ViewXYFace(FaceNumber, AutoRot); 
        }

        public void GridMode(double OriginX, double OriginY, double StepX, double StepY)
        { 
            if (null == myPreview)
                return;
            myPreview.GridMode(OriginX, OriginY, StepX, StepY); 
        }

        public void Pan()
        { 
            if (null == myPreview)
                return;
            // Pan and the zoom methods act only while EnableDrawing is true; that property reads
            // the inner control's flag, so setting EnableDrawing to false turns these calls into
            // silent no-ops.
            if ( EnableDrawing )
                myPreview.Pan(); 
        }

        public void ZoomAll()
        {
            if (null == myPreview)
                return;
            if ( EnableDrawing )
                myPreview.ZoomAll(); 
        }

        public void ZoomWin()
        {
            if (null == myPreview)
                return;

            // Same guard as Pan: with drawing disabled the window zoom is skipped and the caller
            // gets no indication.
            if (EnableDrawing)
                myPreview.ZoomWin(); 
        }

        public void ZoomPrevious()
        {
            if (null == myPreview)
                return;
            if ( EnableDrawing )
                myPreview.ZoomPrevious(); 
        }

        public void ZoomExtends()
        {
            if (null == myPreview)
                return;
            if (EnableDrawing)
                myPreview.ZoomExtends(); 
        }

        /// <summary>
        /// Both setting strings go to the inner control unchanged; how they are interpreted is
        /// decided there.
        /// </summary>
        public  void InitMode(string szSetting, string szSettingRun)
        { 
            if (null == myPreview)
                return;
            myPreview.InitMode(szSetting, szSettingRun); 
        }

        public void UpdateAll( string newFolder, string newMachine )
        {
            if (null == myPreview)
                return;
            myPreview.UpdateAll(newFolder, newMachine); 
        }


        /// <summary>
        /// Every input is a string, so a COM client can pass it without marshalling structures;
        /// Error is by reference so the inner call can write text back into the caller's variable.
        /// </summary>
        public  short Compute( string PathFile, string ModeExe, string Dims, string VarsO, string VarsV, string VarsR, 
            string CstSpec, string CstOpti, string  CstLink, string CstInfo, string Esclude, ref string Error )
        { 
            // Returns 1 without computing when no inner control exists.
            if (null == myPreview)
                return (1); 

            // Ensures both controls are shown before computing: if the inner one is hidden both
            // are made visible, otherwise this control alone is shown if it is hidden.
            if (myPreview.Visible == false) {
                myPreview.Visible = true;
                this.Visible = true;
            }
            else if (this.Visible == false) {
                    this.Visible = true;
            }
                
            // The short result of the inner Compute is returned as is.
            return (myPreview.Compute( PathFile,ModeExe, Dims, VarsO, VarsV, VarsR, CstSpec, CstOpti, CstLink,CstInfo, Esclude, ref Error )); 
        }

        public short ReadDataField( string  PathFile,
            ref string  Setting,
            ref string Descr, ref string  ModeExe, ref string Dims,
            ref string  VarsO, ref string  VarsV, ref string  VarsR,
            ref string  CstSpec, ref string  CstOpti, ref string  CstLink, ref string CstInfo,
            ref string  Error)
        {
            // Every argument after PathFile is by reference, so whatever the inner call assigns
            // replaces the caller's strings; the short result is returned unchanged.
            return (myPreview.ReadDataField(  PathFile, ref Setting, ref Descr, ref ModeExe, ref Dims,
                ref VarsO, ref VarsV, ref VarsR, ref CstSpec, ref CstOpti, ref CstLink, ref CstInfo, ref Error));
        }

#endregion 
        /// <summary>
        /// Order matters: InitializeComponent first sets size, scaling and the Load and
        /// VisibleChanged handlers, then the inner control is created and added as the single
        /// child.
        /// </summary>
        public Preview()
        {
            InitializeComponent();

            myPreview = new CadPreview();
            // Adding it to Controls makes this control its parent, so it is drawn inside this
            // control and disposed along with it when the base Dispose runs with disposing true.
            Controls.Add( myPreview );
            myPreview.Visible = true;

            // DockStyle.Fill makes the inner control take the whole client area and follow every
            // later resize of this control.
            myPreview.Dock = System.Windows.Forms.DockStyle.Fill;

        }

        ~Preview()
        {
            // Runs only when the object is collected without an explicit Dispose; passing false
            // skips the components container and only calls the base, after which the inner
            // control reference is dropped.
            Dispose( false );
            myPreview = null;
        }

        /// <summary>
        /// Load handler wired in InitializeComponent; it does nothing.
        /// </summary>
        private void Preview_Load(object sender, System.EventArgs e)
        {
        }

        private void Preview_VisibleChanged(object sender, System.EventArgs e)
        {
            // Keeps the control shown: any change that hides it sets Visible back to true, which
            // raises VisibleChanged again with Visible true, so the check stops after one round.
            if ( this.Visible == false)
                this.Visible = true;
        }
    }
}
