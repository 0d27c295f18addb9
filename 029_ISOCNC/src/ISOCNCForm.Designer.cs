using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base.VectorAlgebra;

using RalneVo.Base;

using RalneVo.Base.Compiler;

using RalneVo.Base.RCPControls.Buttons;

using RalneVo.Base.ScintillaNET;

using RalneVo.SplashAbout.v2;

using RalneVo.Base.AlbatrosOLEInterface;

using ISOCNC.Param;

using ISOCNC.ConfigXML;
using ISOCNC.ISO;


using ISOCNC.ISOFileManagement;
using RalneVo.HandWheel;
using ISOCNC.Controls;

using RalneVo.Base.RCPControls;

///////////////////////////////////////////////////////////////////////////////
namespace ISOCNC
{
    ///////////////////////////////////////////////////////////////////////////
    public partial class ISOCNCForm : Form
    {
        ///////////////////////////////////////////////////////////////////////

        #region Windows Form Designer generated code

        /////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Pending>")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISOCNCForm));
            this.TopPanel = new System.Windows.Forms.Panel();
            this.TopFillPanel = new System.Windows.Forms.Panel();
            this.albatrosToolbar = new ISOCNC.Controls.Albatros.AlbatrosToolbar();
            this.customButtonsToolbarPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.customButtonsToolbar = new ISOCNC.Controls.CustomButtonsToolbar();
            this.TopLeftPanel = new System.Windows.Forms.Panel();
            this.ssesmsButtonsPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.pendingButtonPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.btnPending = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.stepButtonPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.btnStep = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.sseButtonsPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.btnStart = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btnStop = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.btnEnd = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.setPointButtonPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.btnSetPoint = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.TopRightPanel = new System.Windows.Forms.Panel();
            this.prinefenLogoPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.pbPrinefenLogo = new System.Windows.Forms.PictureBox();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.RightBottomPanel = new System.Windows.Forms.Panel();
            this.builderLogoPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.RightFillPanel = new System.Windows.Forms.Panel();
            this.selectorsTolbarPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.selectorsToolbar2 = new ISOCNC.Controls.SelectorsToolbar();
            this.selectorsToolbar = new ISOCNC.Controls.SelectorsToolbar();
            this.FillPanel = new System.Windows.Forms.Panel();
            this.FillFillPanel = new System.Windows.Forms.Panel();
            this.FillFillFillPanel = new System.Windows.Forms.Panel();
            this.multiFunctionsAreaPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.multiFunctionsTab = new RalneVo.Base.RCPControls.RCPTabControl();
            this.FillFillBottomPanel = new System.Windows.Forms.Panel();
            this.alarmsHandlerBarPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.alarmsHandlerBar = new ISOCNC.Controls.AlarmsHandlerBar();
            this.FillBottomPanel = new System.Windows.Forms.Panel();
            this.FillBottomFillPanel = new System.Windows.Forms.Panel();
            this.machineStatusVisualizerPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.machineStatusVisualizer = new ISOCNC.Controls.MachineStatusVisualizer();
            this.FillBottomLeftPanel = new System.Windows.Forms.Panel();
            this.coordinatesVisualizerPanel = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.coordinatesVisualizer = new ISOCNC.Controls.CoordinatesVisualizer();

            this.TopPanel.SuspendLayout();
            this.TopFillPanel.SuspendLayout();
            this.customButtonsToolbarPanel.SuspendLayout();
            this.TopLeftPanel.SuspendLayout();
            this.ssesmsButtonsPanel.SuspendLayout();
            this.pendingButtonPanel.SuspendLayout();
            this.stepButtonPanel.SuspendLayout();
            this.sseButtonsPanel.SuspendLayout();
            this.setPointButtonPanel.SuspendLayout();
            this.TopRightPanel.SuspendLayout();
            this.prinefenLogoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrinefenLogo)).BeginInit();
            this.RightPanel.SuspendLayout();
            this.RightBottomPanel.SuspendLayout();
            this.RightFillPanel.SuspendLayout();
            this.selectorsTolbarPanel.SuspendLayout();
            this.FillPanel.SuspendLayout();
            this.FillFillPanel.SuspendLayout();
            this.FillFillFillPanel.SuspendLayout();
            this.multiFunctionsAreaPanel.SuspendLayout();
            this.FillFillBottomPanel.SuspendLayout();
            this.alarmsHandlerBarPanel.SuspendLayout();
            this.FillBottomPanel.SuspendLayout();
            this.FillBottomFillPanel.SuspendLayout();
            this.machineStatusVisualizerPanel.SuspendLayout();
            this.FillBottomLeftPanel.SuspendLayout();
            this.coordinatesVisualizerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopPanel
            // 
            this.TopPanel.BackColor = System.Drawing.Color.Transparent;
            this.TopPanel.Controls.Add(this.TopFillPanel);
            this.TopPanel.Controls.Add(this.TopLeftPanel);
            this.TopPanel.Controls.Add(this.TopRightPanel);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(1284, 90);
            this.TopPanel.TabIndex = 0;
            // 
            // TopFillPanel
            // 
            this.TopFillPanel.Controls.Add(this.customButtonsToolbarPanel);
            this.TopFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopFillPanel.Location = new System.Drawing.Point(556, 0);
            this.TopFillPanel.Name = "TopFillPanel";
            this.TopFillPanel.Size = new System.Drawing.Size(593, 90);
            this.TopFillPanel.TabIndex = 2;
            // 
            // albatrosToolbar
            // 
            this.albatrosToolbar.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.albatrosToolbar.Location = new System.Drawing.Point(2, 0);
            this.albatrosToolbar.Margin = new System.Windows.Forms.Padding(0);
            this.albatrosToolbar.Name = "albatrosToolbar";
            this.albatrosToolbar.Size = new System.Drawing.Size(183, 88);
            this.albatrosToolbar.TabIndex = 1;
            this.albatrosToolbar.UpdateAccessLevel = false;
            // 
            // customButtonsToolbarPanel
            // 
            this.customButtonsToolbarPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.customButtonsToolbarPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.customButtonsToolbarPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.customButtonsToolbarPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.customButtonsToolbarPanel.Controls.Add(this.customButtonsToolbar);
            this.customButtonsToolbarPanel.Location = new System.Drawing.Point(2, 0);
            this.customButtonsToolbarPanel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.customButtonsToolbarPanel.Name = "customButtonsToolbarPanel";
            this.customButtonsToolbarPanel.Size = new System.Drawing.Size(589, 88);
            this.customButtonsToolbarPanel.TabIndex = 1;
            // 
            // customButtonsToolbar
            // 
            this.customButtonsToolbar.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.customButtonsToolbar.Initializable = true;
            this.customButtonsToolbar.Location = new System.Drawing.Point(3, 3);
            this.customButtonsToolbar.Name = "customButtonsToolbar";
            this.customButtonsToolbar.Size = new System.Drawing.Size(578, 81);
            this.customButtonsToolbar.TabIndex = 0;
            this.customButtonsToolbar.UpdateAccessLevel = false;
            // 
            // TopLeftPanel
            // 
            this.TopLeftPanel.BackColor = System.Drawing.Color.Transparent;
            this.TopLeftPanel.Controls.Add(this.ssesmsButtonsPanel);
            this.TopLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.TopLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.TopLeftPanel.Name = "TopLeftPanel";
            this.TopLeftPanel.Size = new System.Drawing.Size(556, 90);
            this.TopLeftPanel.TabIndex = 1;
            // 
            // ssesmsButtonsPanel
            // 
            this.ssesmsButtonsPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.ssesmsButtonsPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.ssesmsButtonsPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.ssesmsButtonsPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.ssesmsButtonsPanel.Controls.Add(this.pendingButtonPanel);
            this.ssesmsButtonsPanel.Controls.Add(this.stepButtonPanel);
            this.ssesmsButtonsPanel.Controls.Add(this.sseButtonsPanel);
            this.ssesmsButtonsPanel.Controls.Add(this.setPointButtonPanel);
            this.ssesmsButtonsPanel.Location = new System.Drawing.Point(0, 0);
            this.ssesmsButtonsPanel.Margin = new System.Windows.Forms.Padding(2);
            this.ssesmsButtonsPanel.Name = "ssesmsButtonsPanel";
            this.ssesmsButtonsPanel.Padding = new System.Windows.Forms.Padding(2);
            this.ssesmsButtonsPanel.Size = new System.Drawing.Size(554, 88);
            this.ssesmsButtonsPanel.TabIndex = 0;
            // 
            // pendingButtonPanel
            // 
            this.pendingButtonPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.pendingButtonPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.pendingButtonPanel.Controls.Add(this.btnPending);
            this.pendingButtonPanel.Location = new System.Drawing.Point(466, 2);
            this.pendingButtonPanel.Margin = new System.Windows.Forms.Padding(2);
            this.pendingButtonPanel.Name = "pendingButtonPanel";
            this.pendingButtonPanel.Padding = new System.Windows.Forms.Padding(2);
            this.pendingButtonPanel.RoundedCornerRadiusOfCurvature = 5;
            this.pendingButtonPanel.Size = new System.Drawing.Size(84, 84);
            this.pendingButtonPanel.TabIndex = 8;
            // 
            // btnPending
            // 
            this.btnPending.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.btnPending.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnPending.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.btnPending.Enabled = false;
            this.btnPending.Image = global::ISOCNC.Properties.Resources.sfera32verde;
            this.btnPending.Location = new System.Drawing.Point(2, 2);
            this.btnPending.Name = "btnPending";
            this.btnPending.Padding = new System.Windows.Forms.Padding(2);
            this.btnPending.PressedButtonImageReductionFactor = 0.9D;
            this.btnPending.ReleasedButtonImageReductionFactor = 9D;
            this.btnPending.Size = new System.Drawing.Size(80, 80);
            this.btnPending.TabIndex = 0;
            // 
            // stepButtonPanel
            // 
            this.stepButtonPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.stepButtonPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.stepButtonPanel.Controls.Add(this.btnStep);
            this.stepButtonPanel.Location = new System.Drawing.Point(349, 2);
            this.stepButtonPanel.Margin = new System.Windows.Forms.Padding(2);
            this.stepButtonPanel.Name = "stepButtonPanel";
            this.stepButtonPanel.Padding = new System.Windows.Forms.Padding(2);
            this.stepButtonPanel.RoundedCornerRadiusOfCurvature = 5;
            this.stepButtonPanel.Size = new System.Drawing.Size(84, 84);
            this.stepButtonPanel.TabIndex = 7;
            // 
            // btnStep
            // 
            this.btnStep.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.btnStep.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnStep.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.btnStep.Enabled = false;
            this.btnStep.Image = global::ISOCNC.Properties.Resources.step;
            this.btnStep.Location = new System.Drawing.Point(2, 2);
            this.btnStep.Name = "btnStep";
            this.btnStep.Padding = new System.Windows.Forms.Padding(2);
            this.btnStep.PressedButtonImageReductionFactor = 0.9D;
            this.btnStep.ReleasedButtonImageReductionFactor = 9D;
            this.btnStep.Size = new System.Drawing.Size(80, 80);
            this.btnStep.TabIndex = 0;
            // 
            // sseButtonsPanel
            // 
            this.sseButtonsPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.sseButtonsPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.sseButtonsPanel.Controls.Add(this.btnStart);
            this.sseButtonsPanel.Controls.Add(this.btnStop);
            this.sseButtonsPanel.Controls.Add(this.btnEnd);
            this.sseButtonsPanel.Location = new System.Drawing.Point(93, 2);
            this.sseButtonsPanel.Margin = new System.Windows.Forms.Padding(2);
            this.sseButtonsPanel.Name = "sseButtonsPanel";
            this.sseButtonsPanel.Padding = new System.Windows.Forms.Padding(2);
            this.sseButtonsPanel.RoundedCornerRadiusOfCurvature = 5;
            this.sseButtonsPanel.Size = new System.Drawing.Size(252, 84);
            this.sseButtonsPanel.TabIndex = 5;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
            this.btnStart.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnStart.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.btnStart.Enabled = false;
            this.btnStart.Image = ((System.Drawing.Image)(resources.GetObject("btnStart.Image")));
            this.btnStart.Location = new System.Drawing.Point(2, 2);
            this.btnStart.Margin = new System.Windows.Forms.Padding(2);
            this.btnStart.Name = "btnStart";
            this.btnStart.Padding = new System.Windows.Forms.Padding(2);
            this.btnStart.PressedButtonImageReductionFactor = 0.9D;
            this.btnStart.ReleasedButtonImageReductionFactor = 9D;
            this.btnStart.Size = new System.Drawing.Size(80, 80);
            this.btnStart.TabIndex = 1;
            // 
            // btnStop
            // 
            this.btnStop.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnStop.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.btnStop.Enabled = false;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new System.Drawing.Point(86, 2);
            this.btnStop.Margin = new System.Windows.Forms.Padding(2);
            this.btnStop.Name = "btnStop";
            this.btnStop.Padding = new System.Windows.Forms.Padding(2);
            this.btnStop.PressedButtonImageReductionFactor = 0.9D;
            this.btnStop.ReleasedButtonImageReductionFactor = 9D;
            this.btnStop.Size = new System.Drawing.Size(80, 80);
            this.btnStop.TabIndex = 2;
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.btnEnd.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnEnd.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.btnEnd.Enabled = false;
            this.btnEnd.Image = ((System.Drawing.Image)(resources.GetObject("btnEnd.Image")));
            this.btnEnd.Location = new System.Drawing.Point(170, 2);
            this.btnEnd.Margin = new System.Windows.Forms.Padding(2);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Padding = new System.Windows.Forms.Padding(2);
            this.btnEnd.PressedButtonImageReductionFactor = 0.9D;
            this.btnEnd.ReleasedButtonImageReductionFactor = 9D;
            this.btnEnd.Size = new System.Drawing.Size(80, 80);
            this.btnEnd.TabIndex = 3;
            // 
            // setPointButtonPanel
            // 
            this.setPointButtonPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.setPointButtonPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.setPointButtonPanel.Controls.Add(this.btnSetPoint);
            this.setPointButtonPanel.Location = new System.Drawing.Point(5, 2);
            this.setPointButtonPanel.Margin = new System.Windows.Forms.Padding(2);
            this.setPointButtonPanel.Name = "setPointButtonPanel";
            this.setPointButtonPanel.Padding = new System.Windows.Forms.Padding(2);
            this.setPointButtonPanel.RoundedCornerRadiusOfCurvature = 5;
            this.setPointButtonPanel.Size = new System.Drawing.Size(84, 84);
            this.setPointButtonPanel.TabIndex = 4;
            // 
            // btnSetPoint
            // 
            this.btnSetPoint.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.btnSetPoint.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnSetPoint.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.btnSetPoint.Enabled = false;
            this.btnSetPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnSetPoint.Image")));
            this.btnSetPoint.Location = new System.Drawing.Point(2, 2);
            this.btnSetPoint.Name = "btnSetPoint";
            this.btnSetPoint.Padding = new System.Windows.Forms.Padding(2);
            this.btnSetPoint.PressedButtonImageReductionFactor = 0.9D;
            this.btnSetPoint.ReleasedButtonImageReductionFactor = 9D;
            this.btnSetPoint.Size = new System.Drawing.Size(80, 80);
            this.btnSetPoint.TabIndex = 0;
            // 
            // TopRightPanel
            // 
            this.TopRightPanel.BackColor = System.Drawing.Color.Transparent;
            this.TopRightPanel.Controls.Add(this.albatrosToolbar);
            this.TopRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.TopRightPanel.Location = new System.Drawing.Point(1100, 0);
            this.TopRightPanel.Name = "TopRightPanel";
            this.TopRightPanel.Size = new System.Drawing.Size(187, 90);
            this.TopRightPanel.TabIndex = 0;
            // 
            // prinefenLogoPanel
            // 
            this.prinefenLogoPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.prinefenLogoPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.prinefenLogoPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.prinefenLogoPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.prinefenLogoPanel.Controls.Add(this.pbPrinefenLogo);
            this.prinefenLogoPanel.Location = new System.Drawing.Point(2, 0);
            this.prinefenLogoPanel.Margin = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.prinefenLogoPanel.Name = "prinefenLogoPanel";
            this.prinefenLogoPanel.Size = new System.Drawing.Size(154, 88);
            this.prinefenLogoPanel.TabIndex = 1;
            // 
            // pbPrinefenLogo
            // 
            this.pbPrinefenLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbPrinefenLogo.Image = global::ISOCNC.Properties.Resources.LogoTpa3;
            this.pbPrinefenLogo.InitialImage = global::ISOCNC.Properties.Resources.LogoTpa3;
            this.pbPrinefenLogo.Location = new System.Drawing.Point(41, 10);
            this.pbPrinefenLogo.Margin = new System.Windows.Forms.Padding(41, 10, 3, 3);
            this.pbPrinefenLogo.Name = "pbPrinefenLogo";
            this.pbPrinefenLogo.Size = new System.Drawing.Size(72, 68);
            this.pbPrinefenLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbPrinefenLogo.TabIndex = 0;
            this.pbPrinefenLogo.TabStop = false;
            // 
            // RightPanel
            // 
            this.RightPanel.BackColor = System.Drawing.Color.Transparent;
            this.RightPanel.Controls.Add(this.RightBottomPanel);
            this.RightPanel.Controls.Add(this.RightFillPanel);
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightPanel.Location = new System.Drawing.Point(1127, 90);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(157, 795);
            this.RightPanel.TabIndex = 1;
            // 
            // RightBottomPanel
            // 
            this.RightBottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.RightBottomPanel.Controls.Add(this.builderLogoPanel);
            this.RightBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.RightBottomPanel.Location = new System.Drawing.Point(0, 745);
            this.RightBottomPanel.Name = "RightBottomPanel";
            this.RightBottomPanel.Size = new System.Drawing.Size(157, 50);
            this.RightBottomPanel.TabIndex = 1;
            // 
            // builderLogoPanel
            // 
            this.builderLogoPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.builderLogoPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.builderLogoPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.builderLogoPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.builderLogoPanel.Location = new System.Drawing.Point(2, 2);
            this.builderLogoPanel.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.builderLogoPanel.Name = "builderLogoPanel";
            this.builderLogoPanel.Size = new System.Drawing.Size(155, 47);
            this.builderLogoPanel.TabIndex = 1;
            // 
            // RightFillPanel
            // 
            this.RightFillPanel.BackColor = System.Drawing.Color.Transparent;
            this.RightFillPanel.Controls.Add(this.selectorsTolbarPanel);
            this.RightFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightFillPanel.Location = new System.Drawing.Point(0, 0);
            this.RightFillPanel.Name = "RightFillPanel";
            this.RightFillPanel.Size = new System.Drawing.Size(157, 795);
            this.RightFillPanel.TabIndex = 0;
            // 
            // selectorsTolbarPanel
            // 
            this.selectorsTolbarPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.selectorsTolbarPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.selectorsTolbarPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.selectorsTolbarPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.selectorsTolbarPanel.Controls.Add(this.selectorsToolbar2);
            this.selectorsTolbarPanel.Controls.Add(this.selectorsToolbar);
            this.selectorsTolbarPanel.Location = new System.Drawing.Point(2, 2);
            this.selectorsTolbarPanel.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.selectorsTolbarPanel.Name = "selectorsTolbarPanel";
            this.selectorsTolbarPanel.Size = new System.Drawing.Size(154, 741);
            this.selectorsTolbarPanel.TabIndex = 2;
            // 
            // selectorsToolbar2
            // 
            this.selectorsToolbar2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.selectorsToolbar2.Initializable = true;
            this.selectorsToolbar2.Location = new System.Drawing.Point(84, 4);
            this.selectorsToolbar2.Name = "selectorsToolbar2";
            this.selectorsToolbar2.Size = new System.Drawing.Size(67, 733);
            this.selectorsToolbar2.TabIndex = 1;
            this.selectorsToolbar2.UpdateAccessLevel = false;
            this.selectorsToolbar2.Visible = false;
            // 
            // selectorsToolbar
            // 
            this.selectorsToolbar.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.selectorsToolbar.Initializable = true;
            this.selectorsToolbar.Location = new System.Drawing.Point(3, 4);
            this.selectorsToolbar.Name = "selectorsToolbar";
            this.selectorsToolbar.Size = new System.Drawing.Size(75, 733);
            this.selectorsToolbar.TabIndex = 0;
            this.selectorsToolbar.UpdateAccessLevel = false;
            // 
            // FillPanel
            // 
            this.FillPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillPanel.Controls.Add(this.FillFillPanel);
            this.FillPanel.Controls.Add(this.FillBottomPanel);
            this.FillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FillPanel.Location = new System.Drawing.Point(0, 90);
            this.FillPanel.Name = "FillPanel";
            this.FillPanel.Size = new System.Drawing.Size(1127, 795);
            this.FillPanel.TabIndex = 2;
            // 
            // FillFillPanel
            // 
            this.FillFillPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillFillPanel.Controls.Add(this.FillFillFillPanel);
            this.FillFillPanel.Controls.Add(this.FillFillBottomPanel);
            this.FillFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FillFillPanel.Location = new System.Drawing.Point(0, 0);
            this.FillFillPanel.Name = "FillFillPanel";
            this.FillFillPanel.Size = new System.Drawing.Size(1127, 593);
            this.FillFillPanel.TabIndex = 1;
            // 
            // FillFillFillPanel
            // 
            this.FillFillFillPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillFillFillPanel.Controls.Add(this.multiFunctionsAreaPanel);
            this.FillFillFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FillFillFillPanel.Location = new System.Drawing.Point(0, 0);
            this.FillFillFillPanel.Name = "FillFillFillPanel";
            this.FillFillFillPanel.Size = new System.Drawing.Size(1127, 531);
            this.FillFillFillPanel.TabIndex = 1;
            // 
            // multiFunctionsAreaPanel
            // 
            this.multiFunctionsAreaPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.multiFunctionsAreaPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.multiFunctionsAreaPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.multiFunctionsAreaPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.multiFunctionsAreaPanel.Controls.Add(this.multiFunctionsTab);
            this.multiFunctionsAreaPanel.Location = new System.Drawing.Point(0, 2);
            this.multiFunctionsAreaPanel.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.multiFunctionsAreaPanel.Name = "multiFunctionsAreaPanel";
            this.multiFunctionsAreaPanel.Size = new System.Drawing.Size(1125, 527);
            this.multiFunctionsAreaPanel.TabIndex = 1;
            // 
            // multiFunctionsTab
            // 
            this.multiFunctionsTab.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.multiFunctionsTab.HeaderHeight = 68;
            this.multiFunctionsTab.HeaderType = RalneVo.Base.RCPControls.RCPTabControl.TabHeaderType.Bottom;
            this.multiFunctionsTab.HeaderWidth = 87;
            this.multiFunctionsTab.Location = new System.Drawing.Point(3, 4);
            this.multiFunctionsTab.Name = "multiFunctionsTab";
            this.multiFunctionsTab.PrimaryActiveColor = System.Drawing.Color.LightGray;
            this.multiFunctionsTab.PrimaryInactiveColor = System.Drawing.Color.SteelBlue;
            this.multiFunctionsTab.SecondaryActiveColor = System.Drawing.Color.LightGray;
            this.multiFunctionsTab.SecondaryInactiveColor = System.Drawing.Color.DarkGray;
            this.multiFunctionsTab.Size = new System.Drawing.Size(1115, 519);
            this.multiFunctionsTab.TabIndex = 0;
            this.multiFunctionsTab.TabsCount = ((ushort)(4));
            // 
            // FillFillBottomPanel
            // 
            this.FillFillBottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillFillBottomPanel.Controls.Add(this.alarmsHandlerBarPanel);
            this.FillFillBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FillFillBottomPanel.Location = new System.Drawing.Point(0, 531);
            this.FillFillBottomPanel.Name = "FillFillBottomPanel";
            this.FillFillBottomPanel.Size = new System.Drawing.Size(1127, 62);
            this.FillFillBottomPanel.TabIndex = 0;
            // 
            // alarmsHandlerBarPanel
            // 
            this.alarmsHandlerBarPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.alarmsHandlerBarPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.alarmsHandlerBarPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.alarmsHandlerBarPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.alarmsHandlerBarPanel.Controls.Add(this.alarmsHandlerBar);
            this.alarmsHandlerBarPanel.Location = new System.Drawing.Point(0, 2);
            this.alarmsHandlerBarPanel.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.alarmsHandlerBarPanel.Name = "alarmsHandlerBarPanel";
            this.alarmsHandlerBarPanel.Size = new System.Drawing.Size(1125, 58);
            this.alarmsHandlerBarPanel.TabIndex = 1;
            // 
            // alarmsHandlerBar
            // 
            this.alarmsHandlerBar.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.alarmsHandlerBar.Initializable = true;
            this.alarmsHandlerBar.Location = new System.Drawing.Point(6, 4);
            this.alarmsHandlerBar.Mode = ISOCNC.Controls.AlarmsHandlerBar.VisualizationMode.Normal;
            this.alarmsHandlerBar.Name = "alarmsHandlerBar";
            this.alarmsHandlerBar.Padding = new System.Windows.Forms.Padding(2);
            this.alarmsHandlerBar.Size = new System.Drawing.Size(1112, 50);
            this.alarmsHandlerBar.TabIndex = 0;
            // 
            // FillBottomPanel
            // 
            this.FillBottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillBottomPanel.Controls.Add(this.FillBottomFillPanel);
            this.FillBottomPanel.Controls.Add(this.FillBottomLeftPanel);
            this.FillBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FillBottomPanel.Location = new System.Drawing.Point(0, 593);
            this.FillBottomPanel.Name = "FillBottomPanel";
            this.FillBottomPanel.Size = new System.Drawing.Size(1127, 202);
            this.FillBottomPanel.TabIndex = 0;
            // 
            // FillBottomFillPanel
            // 
            this.FillBottomFillPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillBottomFillPanel.Controls.Add(this.machineStatusVisualizerPanel);
            this.FillBottomFillPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FillBottomFillPanel.Location = new System.Drawing.Point(507, 0);
            this.FillBottomFillPanel.Name = "FillBottomFillPanel";
            this.FillBottomFillPanel.Size = new System.Drawing.Size(620, 202);
            this.FillBottomFillPanel.TabIndex = 1;
            // 
            // machineStatusVisualizerPanel
            // 
            this.machineStatusVisualizerPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.machineStatusVisualizerPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.machineStatusVisualizerPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.machineStatusVisualizerPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.machineStatusVisualizerPanel.Controls.Add(this.machineStatusVisualizer);
            this.machineStatusVisualizerPanel.Location = new System.Drawing.Point(2, 2);
            this.machineStatusVisualizerPanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.machineStatusVisualizerPanel.Name = "machineStatusVisualizerPanel";
            this.machineStatusVisualizerPanel.Size = new System.Drawing.Size(616, 199);
            this.machineStatusVisualizerPanel.TabIndex = 1;
            // 
            // machineStatusVisualizer
            // 
            this.machineStatusVisualizer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.machineStatusVisualizer.BackColor = System.Drawing.Color.Transparent;
            this.machineStatusVisualizer.Initializable = true;
            this.machineStatusVisualizer.Location = new System.Drawing.Point(6, 2);
            this.machineStatusVisualizer.Margin = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.machineStatusVisualizer.Name = "machineStatusVisualizer";
            this.machineStatusVisualizer.RegistersIndexValue = "0";
            this.machineStatusVisualizer.Size = new System.Drawing.Size(603, 195);
            this.machineStatusVisualizer.TabIndex = 0;
            // 
            // FillBottomLeftPanel
            // 
            this.FillBottomLeftPanel.BackColor = System.Drawing.Color.Transparent;
            this.FillBottomLeftPanel.Controls.Add(this.coordinatesVisualizerPanel);
            this.FillBottomLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.FillBottomLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.FillBottomLeftPanel.Name = "FillBottomLeftPanel";
            this.FillBottomLeftPanel.Size = new System.Drawing.Size(507, 202);
            this.FillBottomLeftPanel.TabIndex = 0;
            // 
            // coordinatesVisualizerPanel
            // 
            this.coordinatesVisualizerPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.coordinatesVisualizerPanel.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(179)))), ((int)(((byte)(224)))));
            this.coordinatesVisualizerPanel.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(163)))), ((int)(((byte)(218)))));
            this.coordinatesVisualizerPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.coordinatesVisualizerPanel.Controls.Add(this.coordinatesVisualizer);
            this.coordinatesVisualizerPanel.Location = new System.Drawing.Point(0, 2);
            this.coordinatesVisualizerPanel.Margin = new System.Windows.Forms.Padding(0, 2, 2, 0);
            this.coordinatesVisualizerPanel.Name = "coordinatesVisualizerPanel";
            this.coordinatesVisualizerPanel.Size = new System.Drawing.Size(505, 199);
            this.coordinatesVisualizerPanel.TabIndex = 1;
            // 
            // coordinatesVisualizer
            // 
            this.coordinatesVisualizer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.coordinatesVisualizer.BackColor = System.Drawing.Color.Transparent;
            this.coordinatesVisualizer.Initializable = true;
            this.coordinatesVisualizer.Location = new System.Drawing.Point(6, 2);
            this.coordinatesVisualizer.Margin = new System.Windows.Forms.Padding(6, 2, 6, 2);
            this.coordinatesVisualizer.Name = "coordinatesVisualizer";
            this.coordinatesVisualizer.Size = new System.Drawing.Size(492, 195);
            this.coordinatesVisualizer.TabIndex = 0;
            // 
            // ISOCNCForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(234)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(1284, 885);
            this.Controls.Add(this.FillPanel);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.TopPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.IsMdiContainer = true;
            this.Load += new System.EventHandler(this.ISOCNCForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ISOCNCForm_FormClosing);
            this.TopPanel.ResumeLayout(false);
            this.TopFillPanel.ResumeLayout(false);
            this.customButtonsToolbarPanel.ResumeLayout(false);
            this.TopLeftPanel.ResumeLayout(false);
            this.ssesmsButtonsPanel.ResumeLayout(false);
            this.pendingButtonPanel.ResumeLayout(false);
            this.stepButtonPanel.ResumeLayout(false);
            this.sseButtonsPanel.ResumeLayout(false);
            this.setPointButtonPanel.ResumeLayout(false);
            this.TopRightPanel.ResumeLayout(false);
            this.prinefenLogoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPrinefenLogo)).EndInit();
            this.RightPanel.ResumeLayout(false);
            this.RightBottomPanel.ResumeLayout(false);
            this.RightFillPanel.ResumeLayout(false);
            this.selectorsTolbarPanel.ResumeLayout(false);
            this.FillPanel.ResumeLayout(false);
            this.FillFillPanel.ResumeLayout(false);
            this.FillFillFillPanel.ResumeLayout(false);
            this.multiFunctionsAreaPanel.ResumeLayout(false);
            this.FillFillBottomPanel.ResumeLayout(false);
            this.alarmsHandlerBarPanel.ResumeLayout(false);
            this.FillBottomPanel.ResumeLayout(false);
            this.FillBottomFillPanel.ResumeLayout(false);
            this.machineStatusVisualizerPanel.ResumeLayout(false);
            this.FillBottomLeftPanel.ResumeLayout(false);
            this.coordinatesVisualizerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        ///////////////////////////////////////////////////////////////////////
    }
    ///////////////////////////////////////////////////////////////////////////
}
///////////////////////////////////////////////////////////////////////////////
