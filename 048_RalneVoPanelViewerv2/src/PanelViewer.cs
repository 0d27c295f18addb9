using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using RalneVo.CsGL.OpenGL;
using RalneVo.OpenGLViewport.v2;
using RalneVo.ClassLibraries;
namespace RalneVo.PanelViewer.v2
{
	/// <summary>
	/// User control that manages an OpenGL three-dimensional rendering of a
	/// panel and its workings. OpenGL technology allows to visualize a small
	/// number of drawing actions compared to traditional windows graphics, on
	/// devices with few memory; especially workings in "3D view" vertical face,
	/// solid moving, drilling and milling profile are slow. Its capability is to
	/// create graphic display lists that contain a group of commands and where
	/// OpenGL server can save them for a good performance. Also its capability is
	/// to increase the visualization speed.
	/// </summary>
	public class PanelViewer : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage General;
		private System.Windows.Forms.TabPage Face;
		private System.Windows.Forms.TabPage threeD;
		private System.Windows.Forms.ImageList nodeImgList;
        private RalneVo.OpenGLViewport.v2.OpenGLViewport GeneralViewport;
        private RalneVo.OpenGLViewport.v2.OpenGLViewport treDViewport;
		private System.Windows.Forms.Splitter hSplit;
		private System.Windows.Forms.Splitter vSplit;
        private RalneVo.OpenGLViewport.v2.OpenGLViewport faceView;
        private RalneVo.OpenGLViewport.v2.OpenGLViewport threeDView;
		private System.Windows.Forms.TreeView FaceList;
		private bool design;
		private double scaleHeight;
		private double scaleWidth;
		private bool faceListAutoSelect;
		private bool ignoreFaceSelect;
		private string baseFaceName;
		private string fictitiousFaceName;
		private string faceName1;
		private string faceName2;
		private string faceName3;
		private string faceName4;
		private string faceName5;
		private string faceName6;
		private string tabGeneralViewCaption;
		private string tab3DViewCaption;
		private string tabSingleFaceViewCaption;
		private EditorModel model;
		private FaceVModel3d faceModel3d;
		private FaceVModel2d faceModel2d;
		private Pan3DModel model3d;
		private int enableGraphicsCounter;	// count nested graphics enable/disable calls
		private bool redraw = true;
		private bool viewGeneralView = true;
		private bool view3D = true;
		private bool viewSingleFace = true;
		private bool dispEnable = true;
		private double hSplitPerc;
		private double vSplitPerc;
        private TabPage tp0;
        private TabPage tp1;
        private TabPage tp2;
		private string programName = "";	// nome del programma corrente
		private ModelData data = new ModelData();
		/// <summary>
		/// Initializes a new instance of the PanelViewer class.
		/// </summary>
		public PanelViewer()
		{
			if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime) TpaLicense.Validate("RalneVo.PanelViewer.v2");
			// Questa chiamata e' richiesta da Progettazione Windows.
			InitializeComponent();
			// The three pages are kept in fields because the View* setters remove them from the
			// tab control and later add them back.
			tp0 = tab.TabPages[0];
			tp1 = tab.TabPages[1];
			tp2 = tab.TabPages[2];

			// resize routine for Face View
			tp1.Resize += new EventHandler(tp1_Resize);
			
			// General view allocation
			GeneralViewport.GrabContext();
			model = new EditorModel(data);
			this.GeneralViewport.Model = model;
			model.notify += new Notify(NotifyPos);

			// 3D view allocation
			this.threeDView.GrabContext();
			this.faceModel3d = new FaceVModel3d(data);
			this.threeDView.Model = this.faceModel3d;

			// Face single view allocation
			this.faceView.GrabContext();
			this.faceModel2d = new FaceVModel2d(data);
			this.faceView.Model = this.faceModel2d;
			this.faceModel2d.notify += new Notify(NotifyPos);

			// allocating face list node
			this.FaceList.Font = this.Font;
			// The two root nodes must exist before the BaseFaceName and FictitiousFaceName setters
			// are used, because those setters write to Nodes[0] and Nodes[1].
			TreeNode nodo = new TreeNode(this.BaseFaceName);
			nodo.Tag = -1;
			nodo.ImageIndex = 7;
			nodo.SelectedImageIndex = 7;
			this.FaceList.Nodes.Add(nodo);
			nodo = new TreeNode(this.FictitiousFaceName);
			nodo.Tag = -1;
			nodo.ImageIndex = 7;
			nodo.SelectedImageIndex = 7;
			this.FaceList.Nodes.Add(nodo);

			// 3D Allocation
			this.treDViewport.GrabContext();
			this.model3d = new Pan3DModel(data);
			this.treDViewport.Model = this.model3d;
			this.model3d.info += new Pan3DModel.InfoLav(model3d_info);
			this.model3d.Initialize();
			this.model3d.MouseMode = Model.MouseModeEnum.arrow;
			
			// Retrieving splitting percentages
			GeneralViewport.GrabContext();
			this.hSplitPerc = (double)(this.hSplit.SplitPosition)/(double)(this.hSplit.Parent.Width);
			// The divider position is stored as a fraction of the page width, so it can be
			// reapplied on resize. For example, 349 over 696 gives about 0.50.
			this.vSplitPerc = (double)(this.vSplit.SplitPosition)/(double)(this.vSplit.Parent.Width);

			if (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) design = false;
			else design = true;
		}

		/// <summary>
		/// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)components.Dispose();

            // The viewports are disposed explicitly and set to null, so a second Dispose call
            // skips them.
            if (this.GeneralViewport != null) { this.GeneralViewport.Dispose(); this.GeneralViewport = null; }
            if (this.treDViewport != null) { this.treDViewport.Dispose(); this.treDViewport = null; }
            if (this.faceView != null) { this.faceView.Dispose(); this.faceView = null; }
			if (this.threeDView != null) { this.threeDView.Dispose(); this.threeDView = null; }
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelViewer));
            this.tab = new System.Windows.Forms.TabControl();
            this.General = new System.Windows.Forms.TabPage();
            this.GeneralViewport = new RalneVo.OpenGLViewport.v2.OpenGLViewport();
            this.Face = new System.Windows.Forms.TabPage();
            this.FaceList = new System.Windows.Forms.TreeView();
            this.nodeImgList = new System.Windows.Forms.ImageList(this.components);
            this.hSplit = new System.Windows.Forms.Splitter();
            this.threeDView = new RalneVo.OpenGLViewport.v2.OpenGLViewport();
            this.vSplit = new System.Windows.Forms.Splitter();
            this.faceView = new RalneVo.OpenGLViewport.v2.OpenGLViewport();
            this.threeD = new System.Windows.Forms.TabPage();
            this.treDViewport = new RalneVo.OpenGLViewport.v2.OpenGLViewport();
            this.tab.SuspendLayout();
            this.General.SuspendLayout();
            this.Face.SuspendLayout();
            this.threeD.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab
            // 
            this.tab.Controls.Add(this.General);
            this.tab.Controls.Add(this.Face);
            this.tab.Controls.Add(this.threeD);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(704, 264);
            this.tab.TabIndex = 1;
            this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            // 
            // General
            // 
            this.General.Controls.Add(this.GeneralViewport);
            this.General.Location = new System.Drawing.Point(4, 22);
            this.General.Name = "General";
            this.General.Size = new System.Drawing.Size(696, 238);
            this.General.TabIndex = 0;
            // 
            // GeneralViewport
            // 
            this.GeneralViewport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralViewport.Location = new System.Drawing.Point(0, 0);
            this.GeneralViewport.Model = null;
            this.GeneralViewport.Name = "GeneralViewport";
            this.GeneralViewport.Size = new System.Drawing.Size(696, 238);
            this.GeneralViewport.TabIndex = 0;
            this.GeneralViewport.DoubleClick += new System.EventHandler(this.GeneralViewport_DoubleClick);
            this.GeneralViewport.Click += new System.EventHandler(this.GeneralViewport_Click);
            // 
            // Face
            // 
            this.Face.Controls.Add(this.FaceList);
            this.Face.Controls.Add(this.hSplit);
            this.Face.Controls.Add(this.threeDView);
            this.Face.Controls.Add(this.vSplit);
            this.Face.Controls.Add(this.faceView);
            this.Face.Location = new System.Drawing.Point(4, 22);
            this.Face.Name = "Face";
            this.Face.Size = new System.Drawing.Size(696, 238);
            this.Face.TabIndex = 1;
            // 
            // FaceList
            // 
            this.FaceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FaceList.HideSelection = false;
            this.FaceList.ImageIndex = 7;
            this.FaceList.ImageList = this.nodeImgList;
            this.FaceList.Location = new System.Drawing.Point(0, 115);
            this.FaceList.Name = "FaceList";
            this.FaceList.SelectedImageIndex = 0;
            this.FaceList.Size = new System.Drawing.Size(349, 123);
            this.FaceList.TabIndex = 4;
            this.FaceList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FaceList_AfterSelect);
            // 
            // nodeImgList
            // 
            this.nodeImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("nodeImgList.ImageStream")));
            this.nodeImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.nodeImgList.Images.SetKeyName(0, "");
            this.nodeImgList.Images.SetKeyName(1, "");
            this.nodeImgList.Images.SetKeyName(2, "");
            this.nodeImgList.Images.SetKeyName(3, "");
            this.nodeImgList.Images.SetKeyName(4, "");
            this.nodeImgList.Images.SetKeyName(5, "");
            this.nodeImgList.Images.SetKeyName(6, "");
            this.nodeImgList.Images.SetKeyName(7, "");
            // 
            // hSplit
            // 
            this.hSplit.Dock = System.Windows.Forms.DockStyle.Top;
            this.hSplit.Location = new System.Drawing.Point(0, 112);
            this.hSplit.Name = "hSplit";
            this.hSplit.Size = new System.Drawing.Size(349, 3);
            this.hSplit.TabIndex = 3;
            this.hSplit.TabStop = false;
            this.hSplit.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.hSplit_SplitterMoved);
            // 
            // threeDView
            // 
            this.threeDView.Dock = System.Windows.Forms.DockStyle.Top;
            this.threeDView.Location = new System.Drawing.Point(0, 0);
            this.threeDView.Model = null;
            this.threeDView.Name = "threeDView";
            this.threeDView.Size = new System.Drawing.Size(349, 112);
            this.threeDView.TabIndex = 2;
            this.threeDView.Text = "openGLViewport1";
            // 
            // vSplit
            // 
            this.vSplit.Dock = System.Windows.Forms.DockStyle.Right;
            this.vSplit.Location = new System.Drawing.Point(349, 0);
            this.vSplit.Name = "vSplit";
            this.vSplit.Size = new System.Drawing.Size(3, 238);
            this.vSplit.TabIndex = 1;
            this.vSplit.TabStop = false;
            this.vSplit.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.vSplit_SplitterMoved);
            // 
            // faceView
            // 
            this.faceView.Dock = System.Windows.Forms.DockStyle.Right;
            this.faceView.Location = new System.Drawing.Point(352, 0);
            this.faceView.Model = null;
            this.faceView.Name = "faceView";
            this.faceView.Size = new System.Drawing.Size(344, 238);
            this.faceView.TabIndex = 0;
            this.faceView.Text = "openGLViewport1";
            this.faceView.DoubleClick += new System.EventHandler(this.faceView_DoubleClick);
            this.faceView.Click += new System.EventHandler(this.faceView_Click);
            // 
            // threeD
            // 
            this.threeD.Controls.Add(this.treDViewport);
            this.threeD.Location = new System.Drawing.Point(4, 22);
            this.threeD.Name = "threeD";
            this.threeD.Size = new System.Drawing.Size(696, 238);
            this.threeD.TabIndex = 2;
            // 
            // treDViewport
            // 
            this.treDViewport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDViewport.Location = new System.Drawing.Point(0, 0);
            this.treDViewport.Model = null;
            this.treDViewport.Name = "treDViewport";
            this.treDViewport.Size = new System.Drawing.Size(696, 238);
            this.treDViewport.TabIndex = 0;
            this.treDViewport.Text = "treDViewport";
            this.treDViewport.DoubleClick += new System.EventHandler(this.treDViewport_DoubleClick);
            // 
            // PanelViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "PanelViewer";
            this.Size = new System.Drawing.Size(704, 264);
            this.Load += new System.EventHandler(this.PanelViewer_Load);
            this.tab.ResumeLayout(false);
            this.General.ResumeLayout(false);
            this.Face.ResumeLayout(false);
            this.threeD.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Model colors
		/// <summary>
		/// Background color.
		/// </summary>
		[Description("Background color"), Category("Colors")]
		public System.Drawing.Color BkColor
		{
			set
			{
				this.data.bkColor = value;

				// Each model is re-initialised under its own viewport's context. The caller's
				// context is then restored.
				OpenGLContext prec = OpenGLContext.Current;
				GeneralViewport.GrabContext();
				model.Initialize();

				threeDView.GrabContext();
				faceModel3d.Initialize();

				faceView.GrabContext();
				faceModel2d.Initialize();

				treDViewport.GrabContext();
				model3d.Initialize();
				OpenGLContext.Current = prec;
			}
			get{return(this.data.bkColor);}
		}

		/// <summary>
        /// Panel color.
		/// </summary>
		[Category("Colors"), Description("Panel color")]
		public System.Drawing.Color PanelColor
		{
			set
			{
				this.data.panelColor = value;
			}
			get{return(this.data.panelColor);}
		}

		/// <summary>
        /// Drilling color.
		/// </summary>
		[Description("Drilling color"), Category("Colors")]
		public System.Drawing.Color DrillColor
		{
			set
			{
				this.data.drillColor = value;
			}
			get{return(this.data.drillColor);}
		}

		/// <summary>
        /// Router color.
		/// </summary>
		[Category("Colors"), Description("Router color")]
		public System.Drawing.Color RouterColor
		{
			set
			{
				this.data.routerColor = value;
			}
			get{return(this.data.routerColor);}
		}

		/// <summary>
        /// Saw color.
		/// </summary>
		[Category("Colors"), Description("Saw color")]
		public System.Drawing.Color SawColor
		{
			set
			{
				this.data.sawColor = value;
			}
			get{return(this.data.sawColor);}
		}

		/// <summary>
		/// Insert color.
		/// </summary>
		[Category("Colors"), Description("Insert color")]
		public System.Drawing.Color InsertColor
		{
			set
			{
				this.data.insertColor = value;
			}
			get{return(this.data.insertColor);}
		}

		/// <summary>
        /// Measure color.
		/// </summary>
		[Description("Measure color"), Category("Colors")]
		public System.Drawing.Color MeasureColor
		{
			set
			{
				this.data.measureColor = value;
			}
			get{return(this.data.measureColor);}
		}

		/// <summary>
        /// Rapid color.
		/// </summary>
		[Description("Rapid color"), Category("Colors")]
		public System.Drawing.Color RapidColor
		{
			set
			{
				this.data.rapidColor = value;
			}
			get{return(this.data.rapidColor);}
		}

		/// <summary>
        /// Origin color.
		/// </summary>
		[Category("Colors"), Description("Origin color")]
		public System.Drawing.Color OriginColor
		{
			set
			{
				this.data.originColor = value;
			}
			get{return(this.data.originColor);}
		}

		/// <summary>
        /// Selected working color.
		/// </summary>
		[Category("Colors"), Description("Selected working color")]
		public System.Drawing.Color ModifyColor
		{
			set
			{
				this.data.modifyColor = value;
			}
			get{return(this.data.modifyColor);}
		}

		/// <summary>
        /// Selected face color.
		/// </summary>
		[Category("Colors"), Description("Selected face color")]
		public System.Drawing.Color SelectedFaceColor
		{
			set
			{
				this.data.selectedFaceColor = value;
			}
			get{return(this.data.selectedFaceColor);}
		}

		/// <summary>
        /// Selected face color in 3D view.
		/// </summary>
		[Category("Colors"), Description("Selected face color in 3D view")]
		public System.Drawing.Color SelectedFace3DColor
		{
			set
			{
				this.data.selectedFace3DColor = value;
			}
			get{return(this.data.selectedFace3DColor);}
		}

		/// <summary>
        /// Fictitious face color in 3D view.
		/// </summary>
		[Description("Fictitious face color in 3D view"), Category("Colors")]
		public System.Drawing.Color FictitiousFace3DColor
		{
			set
			{
				this.data.fictitiousFace3DColor = value;
			}
			get{return(this.data.fictitiousFace3DColor);}
		}

		/// <summary>
        /// Face color.
		/// </summary>
		[Category("Colors"), Description("Face color")]
		public System.Drawing.Color DeselectedFaceColor
		{
			set
			{
				this.data.deselectedFaceColor = value;
			}
			get{return(this.data.deselectedFaceColor);}
		}

		/// <summary>
        /// RF color.
		/// </summary>
		[Description("RF color"), Category("Colors")]
		public System.Drawing.Color RfColor
		{
			set
			{
				this.data.rfColor = value;
			}
			get{return(this.data.rfColor);}
		}

		/// <summary>
        /// Construction color.
		/// </summary>
		[Description("Construction color"), Category("Colors")]
		public System.Drawing.Color ConstructionColor
		{
			set
			{
				this.data.constructionColor = value;
			}
			get{return(this.data.constructionColor);}
		}
		#endregion

		#region Quality parameters
		/// <summary>
		/// With this property, it is possible to set the minimum number of segments in curve discretization.
		/// </summary>
		public short MinCircleSegments
		{
			set
			{
				this.data.minCircleSegments = value;
			}
			get{return((short)(this.data.minCircleSegments));}
		}

		/// <summary>
		/// Gets or sets the accuracy in discretization of spline profiles.
		/// </summary>
		public double CurveResolution
		{
			set
			{
				this.data.curveResolution = (float)value;
			}
			get{return(this.data.curveResolution);}
		}
		#endregion

		#region Model dimensions
		/// <summary>
		/// Distance of fictitious faces from base face border.
		/// </summary>
		public double FacesDistance
		{
			set
			{
				this.data.facesDistance = (float)value;
			}
			get{return(this.data.facesDistance);}
		}

		/// <summary>
		/// Space between base face and plane border, used when base face is zoomed.
		/// </summary>
		public double BorderSpace
		{
			set
			{
				this.data.borderSpace = (float)value;
			}
			get{return(this.data.borderSpace);}
		}

		/// <summary>
        /// Workings origin size, useful for icons displaying.
		/// </summary>
		public double OriginSize
		{
			set
			{
				this.data.originSize = (float)value;
			}
			get{return(this.data.originSize);}
		}

		/// <summary>
        /// If greater than zero, then PanelViewer ignores drilling diameter given in AddWorkins methods and uses this value.
		/// </summary>
		public double FixedDrillDiameter
		{
			set
			{
				this.data.fixedDrillDiameter = (float)value;
			}
			get{return(this.data.fixedDrillDiameter);}
		}

		/// <summary>
		/// If greater than zero, then PanelViewer ignores tool diameter given in AddWorkSetup(Arc/Linear) methods and uses this value.
		/// </summary>
		public double FixedSetupDiameter
		{
			set
			{
				this.data.fixedSetupDiameter = (float)value;
			}
			get{return(this.data.fixedSetupDiameter);}
		}

		/// <summary>
		/// If greater than zero, then PanelViewer ignores blade thickness given in AddWorkSaw methods and uses this value.
		/// </summary>
		public double FixedSawThickness
		{
			set
			{
				this.data.fixedSawThicknessDiameter = (float)value;
			}
			get{return(this.data.fixedSawThicknessDiameter);}
		}
		#endregion

		#region Tab pages and panels sizes
		/// <summary>
        /// Tab pages horizontal split percent.
		/// </summary>
		public double HorizontalSplitPerc
		{
			set{this.hSplitPerc = value;}
			get{return(this.hSplitPerc);}
		}

		/// <summary>
        /// Tab pages vertical split percent.
		/// </summary>
		public double VerticalSplitPerc
		{
			set{this.vSplitPerc = value;}
			get{return(this.vSplitPerc);}
		}

		/// <summary>
		/// Scale height.
		/// </summary>
		public double ScaleHeight
		{
			set
			{
				this.scaleHeight = value;
			}
			get{return(this.scaleHeight);}
		}

		/// <summary>
        /// Scale width.
		/// </summary>
		public double ScaleWidth
		{
			set
			{
				this.scaleWidth = value;
			}
			get{return(this.scaleWidth);}
		}
		#endregion

		#region Showing paramters
		/// <summary>
        /// If true, face 2 is drawn.
		/// </summary>
		public bool ViewFace2
		{
			set
			{
				// The piece list, the view and the face tree are rebuilt only when the value
				// actually changes.
				if (this.data.viewFace2 != value)
				{
					this.data.viewFace2 = value;
					OpenGLContext prec = OpenGLContext.Current;
					GeneralViewport.GrabContext();
					model.MakePieceList();
					model.ViewPiece();
					AddFaceListNodes();
					OpenGLContext.Current = prec;
				}
			}
			get{return(this.data.viewFace2);}
		}

		/// <summary>
        /// If true, general view page is displayed.
		/// </summary>
		public bool ViewGeneralView
		{
			set
			{
				if (this.design == false)
				{
					// At design time only the flag is stored, and the tab pages stay as the
					// designer built them.
					this.tab.SuspendLayout();
					TabPage prec = this.tab.SelectedTab;
					if (value)
					{
						if (!this.viewGeneralView)
						{
							// Pages are rebuilt in the fixed order general, single face, 3D, so
							// re-showing one does not append it at the end.
							this.tab.TabPages.Clear();
							this.tab.TabPages.Add(this.tp0);
							if (this.ViewSingleFace) this.tab.TabPages.Add(this.tp1);
							if (this.View3D) this.tab.TabPages.Add(this.tp2);
							// If no page was selected because all were hidden, the re-shown page
							// becomes selected.
							if (prec == null) prec = this.tp0;
						}
					}
					else
					{
						if (this.viewGeneralView)
						{
							this.tab.TabPages.Remove(this.tp0);
							// If the removed page was the selected one, the first remaining page
							// is selected. With none left, SelectedTab becomes null.
							if (prec == this.tp0)
							{
								if (this.tab.TabPages.Count > 0) prec = this.tab.TabPages[0];
								else prec = null;
							}
						}
					}
					this.tab.SelectedTab = prec;
					this.tab.ResumeLayout();
				}
				// The flag changes after the pages are rebuilt, because the rebuild reads the
				// other two flags and compares against this old value.
				this.viewGeneralView = value;
			}
			get{return(this.viewGeneralView);}
		}

		/// <summary>
        /// If true, 3D view page is displayed.
		/// </summary>
		public bool View3D
		{
			set
			{
				if (this.design == false)
				{
					this.tab.SuspendLayout();
					TabPage prec = this.tab.SelectedTab;
					if (value)
					{
						if (!this.view3D)
						{
							this.tab.TabPages.Clear();
							if (this.ViewGeneralView) this.tab.TabPages.Add(this.tp0);
							if (this.ViewSingleFace) this.tab.TabPages.Add(this.tp1);
							this.tab.TabPages.Add(this.tp2);
							if (prec == null) prec = this.tp2;
						}
					}
					else
					{
						if (this.view3D)
						{
							this.tab.TabPages.Remove(this.tp2);
							if (prec == this.tp2)
							{
								if (this.tab.TabPages.Count > 0) prec = this.tab.TabPages[0];
								else prec = null;
							}
						}
					}
					this.tab.SelectedTab = prec;
					this.tab.ResumeLayout();
				}
				this.view3D = value;
			}
			get{return(this.view3D);}
		}

		/// <summary>
		/// If true, "single face view" page is displayed.
		/// </summary>
		public bool ViewSingleFace
		{
			set
			{
				if (this.design == false)
				{
					this.tab.SuspendLayout();
					TabPage prec = this.tab.SelectedTab;
					if (value)
					{
						if (!this.viewSingleFace)
						{
							this.tab.TabPages.Clear();
							if (this.ViewGeneralView) this.tab.TabPages.Add(this.tp0);
							this.tab.TabPages.Add(this.tp1);
							if (this.View3D) this.tab.TabPages.Add(this.tp2);
							if (prec == null) prec = this.tp1;
						}
					}
					else
					{
						if (this.viewSingleFace)
						{
							this.tab.TabPages.Remove(this.tp1);
							if (prec == this.tp1)
							{
								if (this.tab.TabPages.Count > 0) prec = this.tab.TabPages[0];
								else prec = null;
							}
						}
					}
					this.tab.SelectedTab = prec;
					this.tab.ResumeLayout();
				}
				this.viewSingleFace = value;
			}
			get{return(this.viewSingleFace);}
		}

		/// <summary>
		/// If true, set tool 2 appearance if drilling has diameter greater than 15 mm.
		/// </summary>
		public bool ShowDrillByDiameter
		{
			set
			{
				this.data.showDrillByDiameter = value;
			}
			get{return(this.data.showDrillByDiameter);}
		}

		/// <summary>
        /// If true, set tool 2 appearance if arc or segment has diameter greater than 16 mm.
		/// </summary>
		public bool ShowSetupByDiameter
		{
			set
			{
				this.data.showSetupByDiameter = value;
			}
			get{return(this.data.showSetupByDiameter);}
		}

		/// <summary>
        /// If true, set profile by diameter appearance if arc or line has diameter greater than 16 mm.
		/// </summary>
		public bool ShowInterpolationByDiameter
		{
			set
			{
				this.data.showInterpolationByDiameter = value;
			}
			get{return(this.data.showInterpolationByDiameter);}
		}

		/// <summary>
        /// If true, view is updated after each modification.
		/// </summary>
		public bool AutoRedraw
		{
			set
			{
				this.redraw = value;
			}
			get{return(this.redraw);}
		}
		#endregion

		#region Captions
		/// <summary>
        /// "Fictitious faces" directory name (useful for translations).
		/// </summary>
		[Category("Captions"), Description("Fictitious face name")]
		public string FictitiousFaceName
		{
			set
			{
				this.fictitiousFaceName = value;
				this.FaceList.Nodes[1].Text = this.fictitiousFaceName;
			}
			get{return(this.fictitiousFaceName);}
		}

		/// <summary>
        /// Base face name.
		/// </summary>
		[Category("Captions"), Description("Base face name")]
		public string BaseFaceName
		{
			set
			{
				this.baseFaceName = value;
				this.FaceList.Nodes[0].Text = this.baseFaceName;
			}
			get{return(this.baseFaceName);}
		}

		/// <summary>
		/// Top face name.
		/// </summary>
		[Category("Captions"), Description("Top face name")]
		public string FaceName1
		{
			set{this.faceName1 = value;}
			get{return(this.faceName1);}
		}

		/// <summary>
		/// Bottom face name.
		/// </summary>
		[Category("Captions"), Description("Bottom face name")]
		public string FaceName2
		{
			set{this.faceName2 = value;}
			get{return(this.faceName2);}
		}

		/// <summary>
        /// Front face name.
		/// </summary>
		[Category("Captions"), Description("Front face name")]
		public string FaceName3
		{
			set{this.faceName3 = value;}
			get{return(this.faceName3);}
		}

		/// <summary>
        /// Right face name.
		/// </summary>
		[Category("Captions"), Description("Right face name")]
		public string FaceName4
		{
			set{this.faceName4 = value;}
			get{return(this.faceName4);}
		}

		/// <summary>
		/// Back face name.
		/// </summary>
		[Category("Captions"), Description("Back face name")]
		public string FaceName5
		{
			set{this.faceName5 = value;}
			get{return(this.faceName5);}
		}

		/// <summary>
		/// Left face name.
		/// </summary>
		[Category("Captions"), Description("Left face name")]
		public string FaceName6
		{
			set{this.faceName6 = value;}
			get{return(this.faceName6);}
		}

		/// <summary>
		/// Tab general view caption.
		/// </summary>
		[Category("Captions"), Description("Tab general view caption")]
		public string TabGeneralViewCaption
		{
			set
			{
				this.tabGeneralViewCaption = value;
				this.tp0.Text = value;
			}
			get{return(this.tabGeneralViewCaption);}
		}

		/// <summary>
        /// Tab 3DView caption.
		/// </summary>
		[Description("Tab 3DView caption"), Category("Captions")]
		public string Tab3DViewCaption
		{
			set
			{
				this.tab3DViewCaption = value;
				this.tp2.Text = value;
			}
			get{return(this.tab3DViewCaption);}
		}
			
		/// <summary>
        /// Tab single face view caption.
		/// </summary>
		[Description("Tab single face view caption"), Category("Captions")]
		public string TabSingleFaceViewCaption
		{
			set
			{
				this.tabSingleFaceViewCaption = value;
				this.tp1.Text = value;
			}
			get{return(this.tabSingleFaceViewCaption);}
		}
		#endregion

		#region Misc.
		/// <summary>
        /// Retreives current selected tab, and return 0, 1, 2 (respectively General View, Face View and 3D View).
		/// </summary>
		public int SelectedTab
		{
			get	{
					int tabNum = -1;
					if (this.tab.SelectedTab != null)
					{
						string tabName = this.tab.SelectedTab.Text;
						// The page is identified by its caption. If two captions are equal, the
						// first match in this order wins. A page whose caption matches none of
						// them gives -1.
						if (tabName == this.tabGeneralViewCaption) tabNum = 0;
						else if (tabName == this.tabSingleFaceViewCaption) tabNum = 1;
						else if (tabName == this.tab3DViewCaption) tabNum = 2;
					}
					return(tabNum);
				}
		}

		/// <summary>
		/// If false, workings display lists are not made, useful for batch processing when there is no visualization.
		/// </summary>
		public bool DisplayListsBuildEnabled
		{
			set{this.dispEnable = value;}
			get{return(this.dispEnable);}
		}

		/// <summary>
        /// Display hole paths (slower).
		/// </summary>
		public bool ShowPathOnFace
		{
			set
			{
				this.data.showPath = value;
			}
			get{return(this.data.showPath);}
		}

		/// <summary>
        /// Program name that includes a couple of splines (5 axis).
		/// </summary>
		public string ProgramName
		{
			get{return(this.programName);}
			set
			{
				string oldPname = this.programName;
				this.programName = value;
				// Only face index 0 is looked at for splines, so a program change never rebuilds
				// splines held on any other face. Nothing is rebuilt when the name is unchanged or
				// the 3D page is hidden.
				if ((oldPname != this.programName) && (this.view3D == true) && (this.data.faces[0] as FaceWorkings).splines.Count > 0)
				{
					// Keep the caller's redraw state so graphics are re-enabled only when they
					// were enabled on entry. This stops the method from undoing an outer
					// DisableGraphics.
					bool precRedraw = this.redraw;
					if (this.redraw) this.DisableGraphics();
					System.Collections.ArrayList al = new System.Collections.ArrayList();
					FaceWorkings fw = this.data.faces[0] as FaceWorkings;
					// Copy the splines first: the second loop removes and re-adds each spline on
					// fw.splines, which would change the collection while it was being enumerated.
					foreach(Spline5Axis spline in fw.splines)	// creation of list that links just created working with cloned by RemoveWork method
					{
						spline.programName = this.programName;
						al.Add(spline);
					}
					foreach (Spline5Axis spline in al)
					{
						// Each spline is removed from every view and then added again with the new
						// program name. This makes the 3D display list be rebuilt from that name.
						this.RemoveWork(1, spline.primaryKey, spline.secondaryKey);
						fw.splines.Add(spline);
						this.AddWorkingToFace(fw, spline);
						// display lists creation if this request has arrived
						if(this.dispEnable)
						{
							OpenGLContext precOgl = OpenGLContext.Current;
							this.treDViewport.GrabContext();
							this.model3d.CreateSplineList(spline);
							OpenGLContext.Current = precOgl;
						}
					}
					if(precRedraw)
					{
						this.EnableGraphics();
						this.autoRedraw();
					}
				}
			}
		}

		/// <summary>
        /// Panel dimensions unit, for its display and for database.
		/// </summary>
		public RalneVo.ClassLibraries.measureUnit PanelUnit
		{
			get
			{
				return(this.data.panelUnit);
			}
			set
			{
				this.data.panelUnit = value;
			}
		}
		#endregion

		#region Events
		public event CoordMouseMoveEventHandler CoordMouseMove;
		public event ClickEventHandler Click;
		public event DblClickEventHandler DblClick;
		public event LeftMouseButtonDownEventHandler LeftMouseButtonDown;
		public event MouseDownEventHandler MouseDown;
		public event MouseUpEventHandler MouseUp;
		public event OnGeneralViewSelectEventHandler OnGeneralViewSelect;
		public event On3DViewSelectEventHandler On3DViewSelect;
		public event OnFacesViewSelectEventHandler OnFacesViewSelect;
		public event OnSelectFaceEventHandler OnSelectFace;
		public event OnSelectWorkIn3dViewEventHandler OnSelectWorkIn3dView;
		#endregion

		#region Private methods
		//******************//
		// Private methods  //
		//******************//

		/// <summary>
		/// Form load: 
        /// - initialize the 3D view colors
        /// - create the face list nodes
		/// </summary>
		private void PanelViewer_Load(object sender, System.EventArgs e)
		{
			// initialize pan3D static variables
			Pan3DModel.pieceColor = this.data.panelColor;
			// These are static on Pan3DModel, so they are shared by every instance. They are
			// copied only at load, so color changes made later do not reach these fields.
			Pan3DModel.drillProfileColor = this.data.drillColor;
			Pan3DModel.millingEndColor = this.data.routerColor;
			Pan3DModel.millABProfileColor = this.data.routerColor;
			Pan3DModel.millingColor = this.data.routerColor;
			Pan3DModel.millProfileColor = this.data.routerColor;
			Pan3DModel.sawProfileColor = this.data.sawColor;
			Pan3DModel.selectionColor = this.data.modifyColor;
			Pan3DModel.movementColor = this.data.rapidColor;
			Pan3DModel.constructionColor = this.data.constructionColor;
			Pan3DModel.rfColor = this.data.rfColor;
			Pan3DModel.showProfiles = false;
			Pan3DModel.showMillingEnds = true;
			Pan3DModel.showMilling = true;

			// The face tree children are built at load, after the host has had the chance to set
			// the face names.
			this.AddFaceListNodes();
		}

		/// <summary>
		/// SelectedIndexChanged Tab: raises the selection event of the page and redraws.
		/// </summary>
		private void tab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.tab.SelectedIndex != -1)
			{
				// Pages are identified by caption, because hidden pages are removed and the
				// indexes shift.
				if (this.tab.TabPages[this.tab.SelectedIndex].Text == this.TabGeneralViewCaption)
				{
					if (this.OnGeneralViewSelect != null) this.OnGeneralViewSelect();
				}
				else if (this.tab.TabPages[this.tab.SelectedIndex].Text == this.TabSingleFaceViewCaption)
				{
					if (this.OnFacesViewSelect != null) this.OnFacesViewSelect();
				}
				else if (this.tab.TabPages[this.tab.SelectedIndex].Text == this.Tab3DViewCaption)
				{
					// the 3D view needs its context grabbed before being shown
					this.treDViewport.GrabContext();

					if (this.On3DViewSelect != null) this.On3DViewSelect();
				}
				this.autoRedraw();
			}
		}

		/// <summary>
		/// vertical splitter move
		/// </summary>
		private void vSplit_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Parent.Width is 0 when the page has not been laid out, and the ratio then becomes
			// infinite or NaN.
			this.vSplitPerc = (double)(this.vSplit.SplitPosition)/(double)(this.vSplit.Parent.Width);
		}

		/// <summary>
		/// horizontal splitter move
		/// </summary>
		private void hSplit_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			this.hSplitPerc = (double)(this.hSplit.SplitPosition)/(double)(this.hSplit.Parent.Width);
		}

		/// <summary>
        /// double click on 3D viewer in 3D view page
		/// </summary>
		private void treDViewport_DoubleClick(object sender, System.EventArgs e)
		{
			if ((ModifierKeys & Keys.Control) != Keys.Control)
				if (this.DblClick != null) this.DblClick();
		}

		/// <summary>
        /// click on 2D up viewer in general view page
		/// </summary>
		private void GeneralViewport_Click(object sender, System.EventArgs e)
		{
			if (this.Click != null) this.Click();
		}
		
		/// <summary>
        /// double click on 2D up viewer in general view page
		/// </summary>
		private void GeneralViewport_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.DblClick != null) this.DblClick();
		}

		/// <summary>
		/// selected face changed
		/// </summary>
		private void FaceList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			int selectedFace = -1;
			// Every node carries an int Tag. Both root nodes use -1, which means no face.
			if (e.Node != null)selectedFace = (int)e.Node.Tag;

			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;

			this.model.selectedFace = selectedFace;
			this.GeneralViewport.GrabContext();
			this.model.MakePieceList();

			this.faceModel3d.selectedFace = selectedFace;
			this.faceModel2d.selectedFace = selectedFace;
			this.faceView.GrabContext();
			this.faceModel2d.ViewPiece();

			this.model3d.selectedFace = selectedFace;
			// The 3D model only stores the face number, so no context switch is made for it. The
			// previous context is restored before redrawing.
			OpenGLContext.Current = pc;
			this.autoRedraw();
			// raising the appropriate event
			if (this.OnSelectFace != null && !this.faceListAutoSelect)
			{
				this.ignoreFaceSelect = true;
				this.OnSelectFace(selectedFace);
				// ignoreFaceSelect stays set while the host handles OnSelectFace, so a SelectFace
				// call made from inside the handler is ignored. Without it, the tree selection
				// would re-enter.
				this.ignoreFaceSelect = false;
			}
		}

		/// <summary>
        /// click on 2D view page (up) in face view
		/// </summary>
		private void faceView_Click(object sender, System.EventArgs e)
		{
			if (this.Click != null) this.Click();
		}

		/// <summary>
		/// double click on 2D view page (up)
		/// </summary>
		private void faceView_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.DblClick != null) this.DblClick();
		}

		/// <summary>
		/// resize routine for Face View
		/// </summary>
		private void tp1_Resize(object sender, System.EventArgs e)
		{
			// Skipped at zero width, so a collapsed page does not move the splitters to 0.
			if (this.hSplit.Parent.Width != 0)this.hSplit.SplitPosition = (int)(this.hSplitPerc*this.hSplit.Parent.Width);
			if (this.vSplit.Parent.Width != 0)this.vSplit.SplitPosition = (int)(this.vSplitPerc*this.vSplit.Parent.Width);
		}

		/// <summary>
        /// Routine for viewing panel after a refresh.
		/// </summary>
		private void autoRedraw()
		{
			// Every public change ends here. With redraw false, the caller must call Redraw or
			// EnableGraphics to see the result.
			if (this.redraw)this.Redraw();
		}

		/// <summary>
        /// Adds a Working to Fworking of face (fw) passed.
        /// </summary>
        /// <param name="fw">Working face.</param>
        /// <param name="wk">Working to add.</param>
		private void AddWorkingToFace(FaceWorkings fw, Working wk)
		{
			// Workings are grouped by primary key. The first working for a key creates its group,
			// and later ones sharing that key are appended to it.
			KeyWorkingPair kwp = fw.allworks[wk.primaryKey] as KeyWorkingPair;
			if (kwp == null)
			{
				kwp = new KeyWorkingPair();
				kwp.key = wk.primaryKey;
				kwp.workings = new WorkingArrayList();
				kwp.workings.Add(wk);
				fw.allworks.Add(kwp.key, kwp);
			}
			else
			{
				kwp.workings.Add(wk);
			}
		}

		/// <summary>
		/// Create tree nodes.
		/// </summary>
		private void AddFaceListNodes()
		{
			// The base face children are rebuilt from scratch, so a change of ViewFace2 or of face
			// names shows up here. Tags are the face numbers 1 to 6, and face 2 is added only when
			// ViewFace2 is true.
			FaceList.Nodes[0].Nodes.Clear();
			TreeNode nodo = new TreeNode(FaceName1);
			nodo.Tag = 1;
			nodo.ImageIndex = 0;
			nodo.SelectedImageIndex = 0;
			FaceList.Nodes[0].Nodes.Add(nodo);
			if(ViewFace2)
			{
				nodo = new TreeNode(FaceName2);
				nodo.Tag = 2;
				nodo.ImageIndex = 1;
				nodo.SelectedImageIndex = 1;
				FaceList.Nodes[0].Nodes.Add(nodo);
			}
			nodo = new TreeNode(FaceName3);
			nodo.Tag = 3;
			nodo.ImageIndex = 2;
			nodo.SelectedImageIndex = 2;
			FaceList.Nodes[0].Nodes.Add(nodo);
			nodo = new TreeNode(FaceName4);
			nodo.Tag = 4;
			nodo.ImageIndex = 3;
			nodo.SelectedImageIndex = 3;
			FaceList.Nodes[0].Nodes.Add(nodo);
			nodo = new TreeNode(FaceName5);
			nodo.Tag = 5;
			nodo.ImageIndex = 4;
			nodo.SelectedImageIndex = 4;
			FaceList.Nodes[0].Nodes.Add(nodo);
			nodo = new TreeNode(FaceName6);
			nodo.Tag = 6;
			nodo.ImageIndex = 5;
			nodo.SelectedImageIndex = 5;
			FaceList.Nodes[0].Nodes.Add(nodo);
			FaceList.Nodes[0].Expand();
		}
		
		/// <summary>
        /// Routine lanciata dal 3D al passaggio sopra un lavorazione con il mouse, comunica il supporto di lavorazione al client.
		/// </summary>
		/// <param name="wk">Working under the mouse, or null.</param>
		private void model3d_info(Working wk)
		{
			if (this.OnSelectWorkIn3dView != null)
				if (wk != null)
					this.OnSelectWorkIn3dView(wk.faccia, wk.primaryKey, wk.secondaryKey);
				else this.OnSelectWorkIn3dView(-1, -1, -1);
		}

		/// <summary>
		/// NotifyPos event routine that sends a position from 2D views.
		/// </summary>
		/// <param name="x">x position.</param>
		/// <param name="y">y position.</param>
		/// <param name="e">Passes the status of the mouse..</param>
		private	void NotifyPos(double x, double y, MouseEventArgs e, int type)
		{
			// Buttons are reported as 1 for left, 2 for right, 4 for middle and 0 for any other
			// button.
			int buttons = 0;
			switch(e.Button)
			{
				case MouseButtons.Left:
					buttons = 1;
					//se premono il mouse può essere un single click oppure l'inizio di una richiesta di selezione rettangolare
					if(LeftMouseButtonDown != null)LeftMouseButtonDown(x, y);
					break;
				case MouseButtons.Middle:
					buttons = 4;
					break;
				case MouseButtons.Right:
					buttons = 2;
					break;
			}
			// The type values mean 0 for a move, 1 for a button release and 2 for a button press.
			switch(type)
			{
				case 0:
					if (this.CoordMouseMove != null) this.CoordMouseMove(x, y);
					break;
				case 1:
					if (this.MouseUp != null) this.MouseUp(buttons, x, y);
					break;
				case 2:
					if (this.MouseDown != null) this.MouseDown(buttons, x, y);
					break;
			}
		}
		#endregion

		#region Public methods
		//*****************//
		// Public methods  //
		//*****************//

		/// <summary>
        /// Creates display lists of a face working.
		/// </summary>
		/// <param name="face">Face to refresh.</param>
		public void BuildDisplayLists(int face)
		{
			FaceWorkings faceWorks = null;
			foreach(FaceWorkings fw in this.data.faces)
			{
				if (fw.face == face)
				{
					faceWorks = fw;
					break;
				}
			}
			if (faceWorks == null)return;

			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;


			// Rebuilds the lists only for the pages that are enabled. Splines exist only in the 3D
			// model. An unknown face number returns before any context is touched.
			if (this.viewGeneralView)
			{
				this.GeneralViewport.GrabContext();
				foreach (Drilling drill in faceWorks.drillings) this.model.CreateDrillingList(drill);
				foreach (Insert insert in faceWorks.insertions) this.model.CreateInsertList(insert);
				foreach (Setup setup in faceWorks.setups) this.model.CreateSetupList(setup);
				foreach (Arc arc in faceWorks.helics) this.model.CreateArcList(arc);
				foreach (Linear linear in faceWorks.linears) this.model.CreateLinearList(linear);
				foreach (Saw saw in faceWorks.saws) this.model.CreateSawList(saw);
			}

			if (this.viewSingleFace)
			{
				this.faceView.GrabContext();
				foreach (Drilling drill in faceWorks.drillings) this.faceModel2d.CreateDrillingList(drill);
				foreach (Insert insert in faceWorks.insertions) this.faceModel2d.CreateInsertList(insert);
				foreach (Setup setup in faceWorks.setups) this.faceModel2d.CreateSetupList(setup);
				foreach (Arc arc in faceWorks.helics) this.faceModel2d.CreateArcList(arc);
				foreach (Linear linear in faceWorks.linears) this.faceModel2d.CreateLinearList(linear);
				foreach (Saw saw in faceWorks.saws) this.faceModel2d.CreateSawList(saw);
			}

			if (this.view3D)
			{
				this.treDViewport.GrabContext();
				foreach (Drilling drill in faceWorks.drillings) this.model3d.CreateDrillingList(drill);
				foreach (Insert insert in faceWorks.insertions) this.model3d.CreateInsertList(insert);
				foreach (Setup setup in faceWorks.setups) this.model3d.CreateSetupList(setup);
				foreach (Arc arc in faceWorks.helics) this.model3d.CreateArcList(arc);
				foreach (Linear linear in faceWorks.linears) this.model3d.CreateLinearList(linear);
				foreach (Saw saw in faceWorks.saws) this.model3d.CreateSawList(saw);
				foreach (Spline5Axis spline in faceWorks.splines) this.model3d.CreateSplineList(spline);
			}

			// restore the original context
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
        /// Disables automatic redraw; calls can be nested.
		/// </summary>
		public void DisableGraphics()
		{
			this.redraw = false;
			// Calls nest. Each DisableGraphics must be matched by an EnableGraphics before
			// automatic redraw resumes.
			this.enableGraphicsCounter++;
		}

		/// <summary>
        /// Enables automatic redraw again when every DisableGraphics call has been matched.
		/// </summary>
		public void EnableGraphics()
		{
			this.enableGraphicsCounter--;
			// Extra EnableGraphics calls are clamped at zero, so an unmatched call re-enables
			// redraw but cannot leave the counter negative.
			if (this.enableGraphicsCounter < 0) this.enableGraphicsCounter = 0;
			if (this.enableGraphicsCounter == 0)
			{
				this.redraw = true;
				this.autoRedraw();
			}
		}

		/// <summary>
		/// Initialize panel with the dimensions passed.
		/// </summary>
		/// <param name="Lenght">Panel lenght.</param>
		/// <param name="Width">Panel width.</param>
		/// <param name="Thickness">Panel thickness.</param>
		public void PanelDimensions(double Lenght, double Width, double Thickness)
		{
			this.data.larghezza = (float)Lenght;
			this.data.altezza = (float)Width;
			this.data.spessore = (float)Thickness;
			// The control is enabled once dimensions are set.
			this.Enabled = true;
			OpenGLContext pc = OpenGLContext.Current;
			this.GeneralViewport.GrabContext();
			this.model.MakeBaseFace();
			this.model.MakePieceList();
			this.model.ViewPiece();
			this.threeDView.GrabContext();
			this.faceModel3d.make3DPezzoList();
			this.faceModel3d.makeBaseFacesLists();
			this.faceModel3d.ViewPiece();
			this.faceView.GrabContext();
			this.faceModel2d.MakeList();
			this.faceModel2d.CreateBaseLists();
			this.faceModel2d.ViewPiece();
			this.treDViewport.GrabContext();
			// The whole scene is rebuilt for the new dimensions, each model under its own
			// viewport's context.
			this.model3d.BuildDisplayLists();
			this.model3d.ShowIso();
			this.model3d.ShowAll();
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
		
		/// <summary>
        /// Returns panel face containing the point passed (X, Y).
		/// </summary>
		/// <param name="x">x coordinate.</param>
		/// <param name="y">y coordinate.</param>
		public int PointInFace(double x, double y)	// returns face containing (x, y) point and -1 if point is not in panel face
		{
			if (this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				// Layout of the unfolded view, as the tests below encode it, with L = larghezza, W
				// = altezza, T = spessore and D = facesDistance. Face 1 is the L x W base at the
				// origin, face 3 is a strip T high that sits D below it, and face 2 lies below
				// face 3. Face 5 sits D above the base, face 4 D to its right and face 6 D to its
				// left. For example, with L=600, W=400, T=18 and D=50, face 3 spans y in (-68,
				// -50) and face 2 spans y in (-518, -118). All bounds are strict, so a point
				// exactly on an edge or in a gap returns -1.
				if ((x > 0) && (x < data.larghezza) && (y > 0) && (y < data.altezza))
					return 1;
				else if ((x > 0) && (x < data.larghezza) && (y > -data.facesDistance*2-data.spessore-data.altezza) && (y < -data.facesDistance*2-data.spessore) && (data.viewFace2))
					return 2;
				else if ((x > 0) && (x < data.larghezza) && (y > -data.facesDistance-data.spessore) && (y < -data.facesDistance))
					return 3;
				else if ((x > data.larghezza+data.facesDistance) && (x < data.larghezza+data.facesDistance+data.spessore) && (y > 0) && (y < data.altezza))
					return 4;
				else if ((x > 0) && (x < data.larghezza) && (y > data.altezza+data.facesDistance) && (y < data.altezza+data.facesDistance+data.spessore))
					return 5;
				else if ((x > -data.facesDistance-data.spessore) && (x < -data.facesDistance) && (y > 0) && (y < data.altezza))
					return 6;
				else
					return -1;
			}
			// In the single face page, the result is the face currently selected there, whatever
			// (x, y) is. Any other page gives -1.
			if (this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
			{
				return(this.faceModel2d.selectedFace);
			}
			else
				return -1;
		}
		
		/// <summary>
        /// Returns the relative position of (X, Y) in DefaultFace if point is not in panel face.
        /// </summary>
        /// <param name="DefaultFace">Face to return.</param>
        /// <param name="X">x coordinate.</param>
        /// <param name="Y">y coordinate.</param>
		public double[] RelativeFacePoint(int DefaultFace, double X, double Y)
		{
			int face = PointInFace(X, Y);
			double[] pos = new double[2];
			if (this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				// A point that falls outside every face is mapped as if it belonged to
				// DefaultFace.
				if (face == -1) face = DefaultFace;
				switch(face)
				{
					case 1:
						pos[0] = X;
						pos[1] = Y;
						break;
					case 2:
						pos[0] = X;
						// Shifts the point back by the offset of face 2 in the unfolded layout.
						// With W=400, T=18 and D=50, y=-500 becomes -500+100+400+18 = 18.
						pos[1] = Y + data.facesDistance*2 + data.altezza + data.spessore;
						break;
					case 3:
						pos[0] = X;
						// With T=18 and D=50, y=-60 becomes -60+50+18 = 8, measured from the lower
						// edge of the face 3 strip.
						pos[1] = Y + data.facesDistance + data.spessore;
						break;
					case 4:
						// Faces 4 and 6 are laid out sideways, so X and Y swap roles. For face 4
						// with L=600, D=50 and T=18, X=660 gives pos[1] = -(660-668) = 8.
						pos[0] = Y;
						pos[1] = -(X - data.larghezza - data.facesDistance - data.spessore);
						break;
					case 5:
						pos[0] = X;
						// Face 5 is mirrored in y. With W=400, D=50 and T=18, Y=460 gives
						// -(460-468) = 8.
						pos[1] = -(Y - data.altezza - data.facesDistance - data.spessore);
						break;
					case 6:
						pos[0] = Y;
						// With T=18 and D=50, X=-60 gives -60+18+50 = 8.
						pos[1] = X + data.spessore + data.facesDistance;
						break;
				}
			}
			else
			{
				// Outside the general page, coordinates are already relative to the face and pass
				// through unchanged.
				pos[0] = X;
				pos[1] = Y;
			}
			return(pos);
		}

		/// <summary>
		/// Performs the rendering of 2d or 3d graphics on a panel.
		/// </summary>
		public void Redraw()
		{
			// store the current context because we are going to change it...
			if (this.tab.SelectedTab != null)
			{
				OpenGLContext pc = OpenGLContext.Current;
				if(this.tab.SelectedTab.Text == this.TabGeneralViewCaption)	this.GeneralViewport.Redraw();
				else if(this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
				{
					this.threeDView.Redraw();
					this.faceView.Redraw();
				}
				else if(this.tab.SelectedTab.Text == this.Tab3DViewCaption)	this.treDViewport.Redraw();
				// restore the original context
				OpenGLContext.Current = pc;
			}
		}

		/// <summary>
        /// Add a drilling to the face passed.
        /// </summary>
        /// <param name="Face">Face number.</param>
        /// <param name="x">Position x.</param>
        /// <param name="y">Position y.</param>
        /// <param name="z">Position z.</param>
        /// <param name="Diameter">Tool diameter.</param>
        /// <param name="IPrimaryKey">Work key.</param>
        /// <param name="ISecondaryKey">Operation key.</param>
        /// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkDrill(int Face, double x,
			double y, double z, double Diameter, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			// A Face number not present in data.faces adds nothing and gives no error.
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Drilling drill = new Drilling(Face, x, y, z, Diameter, IPrimaryKey,
						ISecondaryKey, construction);
					face.drillings.Add(drill);
					this.AddWorkingToFace(face, drill);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					// Lists are built only for pages currently shown. A page hidden at this point
					// gets no list for this working.
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateDrillingList(drill);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateDrillingList(drill);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateDrillingList(drill);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add an inserting to the face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="InsertType">Insert type.</param>
		/// <param name="x">Position x.</param>
		/// <param name="y">Position y.</param>
		/// <param name="z">Position z.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkInsert(int Face, int InsertType, double x,
			double y, double z, double Diameter, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Insert insert = new Insert(Face, InsertType, x, y, z, Diameter, IPrimaryKey,
						ISecondaryKey, construction);
					face.insertions.Add(insert);
					this.AddWorkingToFace(face, insert);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;
					
					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateInsertList(insert);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateInsertList(insert);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateInsertList(insert);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a setup to the face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="x">Position x.</param>
		/// <param name="y">Position y.</param>
		/// <param name="z">Position z.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkSetup(int Face, double x,
			double y, double z, double Diameter, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Setup setup = new Setup(Face, x, y, z, Diameter,
						IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					// Without explicit angles, the setup takes the face orientation computed when
					// the face was defined.
					setup.alpha = face.orthoAlpha;
					setup.beta = face.orthoBeta;
					face.setups.Add(setup);
					this.AddWorkingToFace(face, setup);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateSetupList(setup);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateSetupList(setup);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSetupList(setup);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a setup to the face passed with alpha and beta angles.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="x">Position x.</param>
		/// <param name="y">Position y.</param>
		/// <param name="z">Position z.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="alpha">Alpha angle.</param>
		/// <param name="beta">Beta angle.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkSetup(int Face, double x, double y, double z,
			double Diameter, double alpha, double beta, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Setup setup = new Setup(Face, x, y, z, Diameter,
						IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					setup.alpha = alpha;
					setup.beta = beta;
					// Marks that the angles were given explicitly rather than taken from the face.
					setup.oriented = true;
					face.setups.Add(setup);
					this.AddWorkingToFace(face, setup);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateSetupList(setup);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateSetupList(setup);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSetupList(setup);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a saw to the face passed (beta angle is automatically calculated).
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="Thickness">Blade thickness.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkSaw(int Face, double xi, double yi, double zi,
			double xf, double yf, double zf, double Thickness,
			int IPrimaryKey, int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Saw saw = new Saw(Face, xi, yi, zi, xf, yf, zf, Thickness,
						IPrimaryKey, ISecondaryKey, construction);
					// Blade direction in the face plane, in degrees in (-180, 180]. A cut from
					// (0,0) to (0,100) gives 90. When start and end coincide, the result is 0.
					saw.alpha = Math.Atan2(yf-yi, xf-xi)*180/Math.PI;
					// In this overload the blade is tilted 90 degrees from the face's own normal
					// angle, so it stands square to the face.
					saw.beta = face.orthoBeta + 90;
					face.saws.Add(saw);
					this.AddWorkingToFace(face, saw);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateSawList(saw);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateSawList(saw);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSawList(saw);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a saw to the face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="Thickness">Blade thickness.</param>
		/// <param name="Diameter">Blade diameter.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkSaw(int Face, double xi, double yi, double zi,
			double xf, double yf, double zf, double Thickness, double Diameter,
			int IPrimaryKey, int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Saw saw = new Saw(Face, xi, yi, zi, xf, yf, zf, Thickness,
						IPrimaryKey, ISecondaryKey, construction);
					// Diameter is converted to a radius here. A 300 blade gives r = 150.
					saw.r = Diameter / 2;
					saw.alpha = Math.Atan2(yf-yi, xf-xi)*180/Math.PI;
					saw.beta = face.orthoBeta + 90;
					face.saws.Add(saw);
					this.AddWorkingToFace(face, saw);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateSawList(saw);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateSawList(saw);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSawList(saw);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a saw to the face passed with beta angle.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="Thickness">Blade thickness.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		/// <param name="beta">Beta angle.</param>
		public void AddWorkSaw(int Face, double xi, double yi, double zi, double xf,
			double yf, double zf, double Thickness, int IPrimaryKey, int ISecondaryKey,
			bool construction, double beta)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Saw saw = new Saw(Face, xi, yi, zi, xf, yf, zf, Thickness,
						IPrimaryKey, ISecondaryKey, construction);
					saw.alpha = Math.Atan2(yf-yi, xf-xi)*180/Math.PI;
					saw.beta = beta;
					face.saws.Add(saw);
					this.AddWorkingToFace(face, saw);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateSawList(saw);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateSawList(saw);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSawList(saw);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a saw to the face passed with beta angle and blade diameter.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="Thickness">Blade thickness.</param>
		/// <param name="Diameter">Blade diameter.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		/// <param name="beta">Beta angle.</param>
		public void AddWorkSaw(int Face, double xi, double yi, double zi,
			double xf, double yf, double zf, double Thickness, double Diameter,
			int IPrimaryKey, int ISecondaryKey, bool construction, double beta)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Saw saw = new Saw(Face, xi, yi, zi, xf, yf, zf, Thickness,
						IPrimaryKey, ISecondaryKey, construction);
					saw.r = Diameter/2;
					saw.alpha = Math.Atan2(yf-yi, xf-xi)*180/Math.PI;
					saw.beta = beta;
					face.saws.Add(saw);
					this.AddWorkingToFace(face, saw);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateSawList(saw);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateSawList(saw);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSawList(saw);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a profile milling to the face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkLinear(int Face, double xi, double yi, double zi,
			double xf, double yf, double zf, double Diameter, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Linear linear = new Linear(Face, xi, yi, zi, xf, yf, zf,
						Diameter, IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					linear.alpha = face.orthoAlpha;
					linear.beta = face.orthoBeta;
					face.linears.Add(linear);
					this.AddWorkingToFace(face, linear);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateLinearList(linear);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateLinearList(linear);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateLinearList(linear);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add a profile milling to the face passed with alpha and beta angles.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="alpha">Alpha angle.</param>
		/// <param name="beta">Beta angle.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkLinear(int Face, double xi, double yi, double zi, double xf,
			double yf, double zf, double Diameter, double alpha, double beta, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Linear linear = new Linear(Face, xi, yi, zi, xf, yf, zf,
						Diameter, IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					linear.alpha = alpha;
					linear.beta = beta;
					face.linears.Add(linear);
					this.AddWorkingToFace(face, linear);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateLinearList(linear);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateLinearList(linear);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateLinearList(linear);
					}

					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add an arc to the face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="xc">Center position x.</param>
		/// <param name="yc">Center position y.</param>
		/// <param name="zc">Center position z.</param>
		/// <param name="Direction">If true, direction is clockwise.</param>
		/// <param name="piano">Plane interpolation.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="Circle">If true, arc is a circle.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkArc(int Face, double xi, double yi, double zi, double xf,
			double yf, double zf, double xc, double yc, double zc, bool Direction,
			short piano, double Diameter, bool Circle, int IPrimaryKey,
			int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Arc arc = new Arc(Face, xi, yi, zi, xf, yf, zf, xc, yc, zc, Direction,
						piano, Diameter, Circle, IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					arc.alpha = face.orthoAlpha;
					arc.beta = face.orthoBeta;
					face.helics.Add(arc);
					this.AddWorkingToFace(face, arc);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateArcList(arc);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateArcList(arc);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateArcList(arc);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add an arc to the face passed with alpha and beta angles.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="xi">Initial position x.</param>
		/// <param name="yi">Initial position y.</param>
		/// <param name="zi">Initial position z.</param>
		/// <param name="xf">Final position x.</param>
		/// <param name="yf">Final position y.</param>
		/// <param name="zf">Final position z.</param>
		/// <param name="xc">Center position x.</param>
		/// <param name="yc">Center position y.</param>
		/// <param name="zc">Center position z.</param>
		/// <param name="alpha">Alpha angle.</param>
		/// <param name="beta">Beta angle.</param>
		/// <param name="Direction">If true, direction is clockwise.</param>
		/// <param name="piano">Plane interpolation.</param>
		/// <param name="Diameter">Tool diameter.</param>
		/// <param name="Circle">If true, arc is a circle.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddWorkArc(int Face, double xi, double yi, double zi, double xf,
			double yf, double zf, double xc, double yc, double zc, double alpha,
			double beta, bool Direction, short piano, double Diameter, bool Circle,
			int IPrimaryKey, int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Arc arc = new Arc(Face, xi, yi, zi, xf, yf, zf, xc, yc, zc, Direction,
						piano, Diameter, Circle, IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					arc.alpha = alpha;
					arc.beta = beta;
					face.helics.Add(arc);
					this.AddWorkingToFace(face, arc);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					if (this.viewGeneralView)
					{
						this.GeneralViewport.GrabContext();
						this.model.CreateArcList(arc);
					}
					if (this.viewSingleFace)
					{
						this.faceView.GrabContext();
						this.faceModel2d.CreateArcList(arc);
					}
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateArcList(arc);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Add an five axis spline to the face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="splineNumber">Spine number.</param>
		/// <param name="offsetX">Relative initial position x.</param>
		/// <param name="offsetY">Relative initial position y.</param>
		/// <param name="offsetZ">Relative initial position z.</param>
		/// <param name="diameter">Tool diameter.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		/// <param name="construction">If true, working is considered as constructive.</param>
		public void AddSpline5Axis(int Face, int splineNumber, double offsetX, double offsetY, double offsetZ, double diameter, int IPrimaryKey, int ISecondaryKey, bool construction)
		{
			FaceWorkings face;
			for(int i=0;i<this.data.faces.Count;i++)
			{
				face = (FaceWorkings)this.data.faces[i];
				if (face.face == Face)
				{
					Spline5Axis spline = new Spline5Axis(Face, splineNumber, offsetX, offsetY, offsetZ, diameter, IPrimaryKey, ISecondaryKey, construction, this.ShowInterpolationByDiameter);
					spline.programName = this.programName;
					face.splines.Add(spline);
					this.AddWorkingToFace(face, spline);
					// display lists creation if this request has arrived
					if(!this.dispEnable)break;

					// store the current context because we are going to change it...
					OpenGLContext pc = OpenGLContext.Current;
					// Splines are drawn only in the 3D page, so no 2D list is made.
					if (this.view3D)
					{
						this.treDViewport.GrabContext();
						this.model3d.CreateSplineList(spline);
					}
						
					// restore the original context
					OpenGLContext.Current = pc;
					this.autoRedraw();
					break;
				}
			}
		}

		/// <summary>
		/// Remove all workings.
		/// </summary>
		public void Clear()
		{
			this.RemoveAllWorks();
		}

		/// <summary>
		/// Remove all worksings.
		/// </summary>
		public void RemoveAllWorks()
		{
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			// The 3D and single face models are cleared only when their page is shown, while the
			// general model is always cleared.
			if(this.view3D)
			{
				this.treDViewport.GrabContext();
				this.model3d.Clear();
			}
			if(this.viewSingleFace)
			{
				this.faceView.GrabContext();
				this.faceModel2d.Clear();
			}
			this.GeneralViewport.GrabContext();
			this.model.ClearWorks();
			// restore the original context
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
		
		/// <summary>
		/// Remove all workings in face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		public void RemoveWorksByFace(int Face)
		{
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			if(this.viewSingleFace)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ClearFace(Face);
			}
			if(this.view3D)
			{
				this.treDViewport.GrabContext();
				this.model3d.ClearFace(Face);
			}
			this.GeneralViewport.GrabContext();
			this.model.ClearFace(Face);
			// restore the original context
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
		/// Remove all workings in face passed with passed 1Key in full grid.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		public void RemoveWork1Key(int Face, int IPrimaryKey)
		{
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			if(this.viewSingleFace)
			{
				this.faceView.GrabContext();
				this.faceModel2d.Clear1Key(Face, IPrimaryKey);
			}
			if(this.view3D)
			{
				this.treDViewport.GrabContext();
				this.model3d.Clear1Key(Face, IPrimaryKey);
			}
			this.GeneralViewport.GrabContext();
			this.model.Clear1Key(Face, IPrimaryKey);
			// restore the original context
			OpenGLContext.Current = pc;
			// Display lists are cleared from every model first, and then the stored workings are
			// dropped from the shared data.
			this.data.DeleteWorkings();
			this.autoRedraw();
		}

		/// <summary>
		/// Remove all workings with the passed operation key.
		/// </summary>
		/// <param name="secKey">Operation key.</param>
		public void RemoveAllWorks2Key(int secKey)
		{
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			if(this.viewSingleFace)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ClearAll2Key(secKey);
			}
			if(this.view3D)
			{
				this.treDViewport.GrabContext();
				this.model3d.ClearAll2Key(secKey);
			}
			this.GeneralViewport.GrabContext();
			this.model.ClearAll2Key(secKey);
			// restore the original context
			OpenGLContext.Current = pc;
			this.data.DeleteWorkings();
			this.autoRedraw();
		}

		/// <summary>
		/// Remove all workings in face passed with 1Key array in full grid.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="arr">One key array.</param>
		public void RemoveArrayWork1Key(int Face, int[] arr)
		{
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			if(this.viewSingleFace)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ClearArr1Key(Face, arr);
			}
			if(this.view3D)
			{
				this.treDViewport.GrabContext();
				this.model3d.ClearArr1Key(Face, arr);
			}
			this.GeneralViewport.GrabContext();
			this.model.ClearArr1Key(Face, arr);
			// restore the original context
			OpenGLContext.Current = pc;
			this.data.DeleteWorkings();
			this.autoRedraw();
		}
		
		/// <summary>
		/// Remove a working to display lists of face passed .
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		/// <param name="ISecondaryKey">Operation key.</param>
		public void RemoveWork(int Face, int IPrimaryKey, int ISecondaryKey)
		{
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			if(this.viewSingleFace)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ClearWork(Face, IPrimaryKey, ISecondaryKey);
			}
			if(this.view3D)
			{
				this.treDViewport.GrabContext();
				this.model3d.ClearWork(Face, IPrimaryKey, ISecondaryKey);
			}
			this.GeneralViewport.GrabContext();
			this.model.ClearWork(Face, IPrimaryKey, ISecondaryKey);
			// restore the original context
			OpenGLContext.Current = pc;
			this.data.DeleteWorkings();
			this.autoRedraw();
		}

		
		/// <summary>
        /// Selects all workings in all faces.
		/// </summary>
		public void SelectAllWorks()
		{
			this.model.SelectAll();
			this.autoRedraw();
		}
		
		/// <summary>
        /// Selects all workings in face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		public void SelectWorksByFace(int Face)
		{
			this.model.SelectFace(Face);
			this.autoRedraw();
		}

		/// <summary>
        /// Selects a working with 1Key in full grid.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		public void SelectWork1Key(int Face, int IPrimaryKey)
		{
			this.model.Select1Key(Face, IPrimaryKey);
			this.autoRedraw();
		}
		
		/// <summary>
		/// Selects a working of face passed with 1Key array in full grid.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="arr">One key array.</param>
		public void SelectArrayWork1Key(int Face, int[] arr)
		{
			this.model.SelectArr1Key(Face, arr);
			this.autoRedraw();
		}
		
		/// <summary>
		/// Selects a working with at least one or void 2 keys in face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="IPrimaryKey">one key.</param>
		/// <param name="ISecondaryKey">two key.</param>
		public void SelectWork(int Face, int IPrimaryKey, int ISecondaryKey)
		{
			this.model.SelectWork(Face, IPrimaryKey, ISecondaryKey);
			this.autoRedraw();
		}

		/// <summary>
		/// Select a face and the related nodes.
		/// </summary>
		/// <param name="Face">Face number.</param>
		public void SelectFace(int Face)
		{
			if(!this.ignoreFaceSelect)
			{
				OpenGLContext pc = OpenGLContext.Current;

				this.GeneralViewport.GrabContext();
				this.model.selectedFace = Face;
				this.model.MakePieceList();
				this.faceModel3d.selectedFace = Face;
				this.faceModel2d.selectedFace = Face;
				// Assigning SelectedNode fires AfterSelect synchronously. The flag keeps that
				// handler from echoing OnSelectFace back to the host.
				this.faceListAutoSelect = true;
				if (Face == -1)
				{
					this.FaceList.SelectedNode = this.FaceList.Nodes[0];
				}
				else if (Face > 0 && Face <= 6)
				{
					// When face 2 is hidden, its node is missing and later children shift up by
					// one. For example, face 4 is then at index 2 instead of 3.
					if(!this.data.viewFace2 && Face > 2)
					{
						this.FaceList.SelectedNode = this.FaceList.Nodes[0].Nodes[Face-2];
					}
					else
					{
						this.FaceList.SelectedNode = this.FaceList.Nodes[0].Nodes[Face-1];
					}
				}
				else
				{
					// Fictitious faces are matched to tree nodes by name, so the first node with
					// the same text wins. An unknown face number leaves the selection unchanged.
					string facename = "";
					foreach (FaceWorkings fw in this.data.faces)
					{
						if (fw.face == Face) facename = fw.name;
					}
					foreach (TreeNode nodo in this.FaceList.Nodes[1].Nodes)
					{
						if (facename == nodo.Text)
						{
							this.FaceList.SelectedNode = nodo;
							break;
						}
					}
				}
				this.faceListAutoSelect = false;
				this.model3d.selectedFace = Face;
				OpenGLContext.Current = pc;
				this.autoRedraw();
			}
		}
		
		/// <summary>
		/// Deselect face and relative nodes.
		/// </summary>
		public void DeselectFace()
		{
			this.model.selectedFace = -1;
			this.faceModel3d.selectedFace = -1;
			this.faceModel2d.selectedFace = -1;
			// Same suppression as in SelectFace: moving the tree selection back to the root must
			// not raise OnSelectFace.
			this.faceListAutoSelect = true;
			this.FaceList.SelectedNode = this.FaceList.Nodes[0];
			this.faceListAutoSelect = false;
			this.model3d.selectedFace = -1;

			OpenGLContext pc = OpenGLContext.Current;
			this.GeneralViewport.GrabContext();
			this.model.MakePieceList();
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
		/// Deselect all workings.
		/// </summary>
		public void DeselectAllWorks()
		{
			this.model.DeselectAll();
			this.autoRedraw();
		}
		
		/// <summary>
		/// Deselect all workings in face.
		/// </summary>
		/// <param name="Face">Face number.</param>
		public void DeselectWorksByFace(int Face)
		{
			this.model.DeselectFace(Face);
			this.autoRedraw();
		}

		/// <summary>
        /// Deselect working with 1 key in full grid.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="IPrimaryKey">Work key.</param>
		public void DeselectWork1Key(int Face, int IPrimaryKey)
		{
			this.model.Deselect1Key(Face, IPrimaryKey);
			this.autoRedraw();
		}
		
		/// <summary>
		/// Deselect workings of face passed with 1Key array in full grid.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="arr">One key array.</param>
		public void DeselectArrWork1Key(int Face, int[] arr)
		{
			this.model.DeselectArr1Key(Face, arr);
			this.autoRedraw();
		}
		
		/// <summary>
		/// Deselect working with at least one or cannot be null 2 keys in face passed.
		/// </summary>
		/// <param name="Face">Face number.</param>
		/// <param name="IPrimaryKey">one key.</param>
		/// <param name="ISecondaryKey">two key.</param>
		public void DeselectWork(int Face, int IPrimaryKey, int ISecondaryKey)
		{
			this.model.DeselectWork(Face, IPrimaryKey, ISecondaryKey);
			this.autoRedraw();
		}
		
		/// <summary>
		/// Zoom to the extents of the current view.
		/// </summary>
		public void ZoomExtends()
		{
			OpenGLContext pc = OpenGLContext.Current;
			if(this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				this.GeneralViewport.GrabContext();
				this.model.ViewPieceExt();
			}
			else if(this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ViewPieceExt();
			}
			else if(this.tab.SelectedTab.Text == this.tab3DViewCaption)
			{
				this.treDViewport.GrabContext();
				this.model3d.ShowAll();
			}
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
		
		/// <summary>
		/// Zoom all scene.
		/// </summary>
		public void ZoomAll()
		{
			OpenGLContext pc = OpenGLContext.Current;
			if(this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				this.GeneralViewport.GrabContext();
				this.model.ViewPiece();
			}
			else if(this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ViewPiece();
			}
			else if(this.tab.SelectedTab.Text == this.tab3DViewCaption)
			{
				this.treDViewport.GrabContext();
				this.model3d.ShowAll();
				// In 3D the zoom-to-fit is followed by one zoom out, which leaves a margin around
				// the piece.
				this.model3d.ZoomOut();
			}
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
		/// Zoom by input rectangle.
		/// </summary>
		public void ZoomWindow()
		{
			// This only arms the zoom window mode for the next mouse drag. No redraw is needed
			// here.
			this.model3d.MouseMode = Model.MouseModeEnum.zoomWindow;
			this.GeneralViewport.Cursor = System.Windows.Forms.Cursors.Default;
			this.faceModel2d.MouseMode = Model.MouseModeEnum.zoomWindow;
			this.faceView.Cursor = System.Windows.Forms.Cursors.Default;
			this.model.MouseMode = Model.MouseModeEnum.zoomWindow;
			this.treDViewport.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Zoom view automaticly stored.
		/// </summary>
		public void ZoomPrevious()
		{
			OpenGLContext pc = OpenGLContext.Current;
			if(this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				this.GeneralViewport.GrabContext();
				// The 3D page has no stored view history, so there it does nothing but redraw.
				this.model.popView();
			}
			else if(this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
			{
				this.faceView.GrabContext();
				this.faceModel2d.popView();
			}
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
		
		/// <summary>
		/// Zoom In for the current view.
		/// </summary>
		public void ZoomIn()
		{
			OpenGLContext pc = OpenGLContext.Current;
			if(this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				this.GeneralViewport.GrabContext();
				this.model.ZoomIn();
			}
			else if(this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ZoomIn();
			}
			else if(this.tab.SelectedTab.Text == this.Tab3DViewCaption)
			{
				this.treDViewport.GrabContext();
				this.model3d.ZoomIn();
			}
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
		
		/// <summary>
		/// Zoom Out for the current view.
		/// </summary>
		public void ZoomOut()
		{
			OpenGLContext pc = OpenGLContext.Current;
			if(this.tab.SelectedTab.Text == this.TabGeneralViewCaption)
			{
				this.GeneralViewport.GrabContext();
				this.model.ZoomOut();
			}
			else if(this.tab.SelectedTab.Text == this.TabSingleFaceViewCaption)
			{
				this.faceView.GrabContext();
				this.faceModel2d.ZoomOut();
			}
			else if(this.tab.SelectedTab.Text == this.Tab3DViewCaption)
			{
				this.treDViewport.GrabContext();
				this.model3d.ZoomOut();
			}
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
		
		/// <summary>
        /// Activates the 3D zoom, this remains active until you abort the action.
		/// </summary>
		/// <param name="Active">Usefull to activate/deactivate zoom.</param>
		public void Zoom3D(bool Active)
		{
			if (Active) this.model3d.MouseMode = Model.MouseModeEnum.zoom;
			else this.model3d.MouseMode = Model.MouseModeEnum.arrow;
		}
		
		/// <summary>
        /// Activate 3D rotate, remains active until you abort action.
		/// </summary>
		/// <param name="Active">Usefull to activate/deactivate rotation routine.</param>
		public void Rotate3d(bool Active)
		{
			if (Active)
			{
				this.model3d.MouseMode = Model.MouseModeEnum.rotate;
				this.treDViewport.Cursor = System.Windows.Forms.Cursors.SizeAll;
			}
			else
			{
				this.model3d.MouseMode = Model.MouseModeEnum.arrow;
				this.treDViewport.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
        /// Pans the current view, remains active until you abort panning.
		/// </summary>
		/// <param name="Active">Useful to activate/deactivate pan scene.</param>
		public void ActivePan(bool Active)
		{
			if (Active)
			{
				this.model.MouseMode = Model.MouseModeEnum.pan;
				this.GeneralViewport.Cursor = System.Windows.Forms.Cursors.Hand;
				this.faceModel2d.MouseMode = Model.MouseModeEnum.pan;
				this.faceView.Cursor = System.Windows.Forms.Cursors.Hand;
				this.model3d.MouseMode = Model.MouseModeEnum.pan;
				this.treDViewport.Cursor = System.Windows.Forms.Cursors.Hand;
			}
			else
			{
				this.model.MouseMode = Model.MouseModeEnum.arrow;
				this.GeneralViewport.Cursor = System.Windows.Forms.Cursors.Default;
				this.faceModel2d.MouseMode = Model.MouseModeEnum.arrow;
				this.faceView.Cursor = System.Windows.Forms.Cursors.Default;
				this.model3d.MouseMode = Model.MouseModeEnum.arrow;
				this.treDViewport.Cursor = System.Windows.Forms.Cursors.Default;
			}
			this.autoRedraw();
		}

		/// <summary>
        /// Begins a rectangular selection, when rectangle is drawn, this selection can be ended.
		/// </summary>
		public void BeginRectSelection()
		{
			// This only sets the flag, and the rectangle itself is drawn by the mouse handling.
			this.data.selRect = true;
		}
		
		/// <summary>
		/// Align 3D scene faces to specificated faceView.
		/// </summary>
		/// <param name="face">View faceView.</param>
		public void AlignToFaceIn3D(int face)
		{
			OpenGLContext pc = OpenGLContext.Current;
			this.treDViewport.GrabContext();
			this.model3d.AlignToFace(face);
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
		/// Align object to vertical main face (Always FacesView[1] if FacesView[2] is not definited), and display isometrial faceView in 3D view.
		/// </summary>
		public void ShowIsoIn3D()
		{
			OpenGLContext pc = OpenGLContext.Current;
			this.treDViewport.GrabContext();
			this.model3d.ShowIso();
			this.model3d.ShowAll();
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
		/// Displays only specificated faceView working (-1 for all inserted and 0 for only piece).
		/// </summary>
		/// <param name="face">Face number.</param>
		public void ShowOnlyFaceWorksIn3D(int face)
		{
			OpenGLContext pc = OpenGLContext.Current;
			this.treDViewport.GrabContext();
			// Per the summary, -1 shows all faces and 0 shows the piece only.
			this.model3d.showOnlyFace = face;
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}

		/// <summary>
		/// Add a fictitious faceView to object.
		/// </summary>
		/// <param name="nFace">Faceview number.</param>
		/// <param name="Name">Faceview name.</param>
		/// <param name="xP1">x position of first reference faceView's point.</param>
		/// <param name="yP1">y position of first reference faceView's point.</param>
		/// <param name="zP1">z position of first reference faceView's point.</param>
		/// <param name="xP2">x position of second reference faceView's point.</param>
		/// <param name="yP2">y position of second reference faceView's point.</param>
		/// <param name="zP2">z position of second reference faceView's point.</param>
		/// <param name="xP3">x position of three reference faceView's point.</param>
		/// <param name="yP3">y position of three reference faceView's point.</param>
		/// <param name="zP3">z position of three first reference faceView's point.</param>
		/// <param name="LeftHand">If true, faceView is viewt over left, else viewt under right.</param>
		public void AddFictiuosFace(int nFace, string Name, double xP1, double yP1, double zP1, double xP2,
			double yP2, double zP2, double xP3, double yP3, double zP3, bool LeftHand)
		{
			double a, b, c, d;
			FaceWorkings face = new FaceWorkings(nFace, Name);
			face.p0[0] = xP1;	face.p0[1] = yP1;	face.p0[2] = zP1;
			face.p1[0] = xP2;	face.p1[1] = yP2;	face.p1[2] = zP2;
			face.p2[0] = xP3;	face.p2[1] = yP3;	face.p2[2] = zP3;
			face.leftHand = LeftHand;
					
			// (a, b, c) is the negated cross product of P3-P1 and P2-P1, which is a normal to the
			// face plane. For P1=(0,0,0), P2=(1,0,0) and P3=(0,1,0) it gives (0,0,1).
			a = -((yP3 - yP1)*(zP2 - zP1) - (zP3 - zP1)*(yP2 - yP1));
			b = -((zP3 - zP1)*(xP2 - xP1) - (xP3 - xP1)*(zP2 - zP1));
			c = -((xP3 - xP1)*(yP2 - yP1) - (yP3 - yP1)*(xP2 - xP1));
			// If the three points are collinear or coincide, d is 0 and the normal becomes NaN,
			// and so do both angles.
			d = Math.Sqrt(Math.Pow(a, 2) + Math.Pow(b, 2) + Math.Pow(c, 2));
			a /= d;
			b /= d;
			c /= d;
			// LeftHand flips the normal, so the face is seen from the opposite side.
			if (LeftHand) {a = -a;b = -b;c = -c;}
			// The orientation is given in degrees. alpha is the normal's direction in the XY plane
			// plus 180, which gives a range of (0, 360]. beta is the angle from +Z, which lies in
			// [0, 180]. For the normal (0,0,1), alpha = atan2(0,0)+180 = 180 and beta = 0. With
			// LeftHand the normal becomes (0,0,-1) and beta becomes 180.
			face.orthoAlpha = Math.Atan2(b, a)*180/Math.PI + 180;
			face.orthoBeta = Math.Acos(c)*180/Math.PI;
			// The face is stored before its display lists are built, so the models can find it in
			// data.faces.
			this.data.faces.Add(face);
			// store the current context because we are going to change it...
			OpenGLContext pc = OpenGLContext.Current;
			this.threeDView.GrabContext();
			this.faceModel3d.makeFictitiusLists(face, xP1, yP1, zP1, xP2, yP2, zP2, xP3, yP3, zP3);
			this.faceView.GrabContext();
			this.faceModel2d.makeFictitiousList(face);
			this.treDViewport.GrabContext();
			this.model3d.AddFace(face);
					
			TreeNode nodo = new TreeNode(Name);
			nodo.Tag = face.face;
			nodo.ImageIndex = 6;
			nodo.SelectedImageIndex = 6;
			// Fictitious faces are listed under the second root node, tagged with their face
			// number so that a selection there reports that number.
			this.FaceList.Nodes[1].Nodes.Add(nodo);
			this.FaceList.Nodes[1].Expand();

			// restore the original context
			OpenGLContext.Current = pc;
			this.autoRedraw();
		}
	
		/// <summary>
		/// Remove all fictitious faces.
		/// </summary>
		public void RemoveFictitiousFaces()
		{
			FaceWorkings fw;
			// i advances only when nothing is removed, because RemoveAt shifts the next face into
			// slot i.
			for(int i=0; i<this.data.faces.Count;)
			{
				fw = (FaceWorkings)this.data.faces[i];
				if (fw.isBase == false)
				{
					this.data.faces.RemoveAt(i);
					// Each model frees its own lists for the removed face while its own viewport's
					// context is current.
					OpenGLContext pc = OpenGLContext.Current;
					this.threeDView.GrabContext();
					this.faceModel3d.clearFictitiusLists(fw);
					this.faceView.GrabContext();
					this.faceModel2d.clearFictitiousList(fw);
					this.treDViewport.GrabContext();
					this.model3d.clearFictitiousList(fw);
					OpenGLContext.Current = pc;
				}
				else
				{
					i++;
				}
			}
			// The tree is cleared once at the end, after all faces are gone.
			this.FaceList.Nodes[1].Nodes.Clear();
			this.autoRedraw();
		}

		/// <summary>
        /// Changes face name passed.
		/// </summary>
		/// <param name="face">face number.</param>
		/// <param name="name">New name.</param>
		public void SetFaceName(int face, string name)
		{
			// break leaves only the inner loop, so the other root node is still searched. Every
			// node with that tag is renamed.
			foreach (TreeNode nodoroot in this.FaceList.Nodes)
				foreach (TreeNode nodoface in nodoroot.Nodes)
					if ((int)nodoface.Tag == face)
					{
						nodoface.Text = name;
						break;
					}
		}
		#endregion
	}
}
