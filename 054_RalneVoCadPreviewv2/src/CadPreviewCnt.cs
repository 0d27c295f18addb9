/*
 * Builds the user control's whole interface in code: a toolbar of image buttons and a CadPanelDraw
 * panel named GLPreview that fills the space the toolbar leaves. InitComp first creates every
 * item, then suspends layout, sets each item's properties, adds the items to the strip in display
 * order, and adds the panel and strip to the control before resuming layout. All toolbar clicks go
 * to the single handler toolBar_ItemClicked, and panel errors go to GLPreview_GLErrors. The
 * starting state is set entirely here: the toolbar and the command buttons from idSepCmd1 through
 * idProfile_Single start hidden, and five buttons start checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace RalneVo.CadPreview.v2
{
	public partial class CadPreviewCnt : System.Windows.Forms.UserControl
	{

		#region Code InitComp

		/// <summary>
		/// Sets up the child controls in a fixed order: construct, suspend layout, configure, add,
		/// resume. Each call creates new instances and adds them to Controls, so the method builds
		/// the interface from scratch rather than updating an existing one.
		/// </summary>
		private void InitComp()
		{ 
			// The manager reads resources keyed to the CadPreviewCnt type. Only idViewTrim3d and
			// idStart take their images from it, by key; every other button uses the project-wide
			// Properties.Resources. ResourceManager.GetObject returns null for a missing key, so
			// the cast then yields a button with no image rather than an exception.
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(CadPreviewCnt));
			// Every item is constructed before any property is set, so the AddRange call further
			// down can refer to all of them in one array.
			this.ToolBar = new System.Windows.Forms.ToolStrip();
			this.idViewDraw = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.idView3D = new System.Windows.Forms.ToolStripButton();
			this.idViewXY1 = new System.Windows.Forms.ToolStripButton();
			this.idViewXY2 = new System.Windows.Forms.ToolStripButton();
			this.idViewXY3 = new System.Windows.Forms.ToolStripButton();
			this.idViewXY4 = new System.Windows.Forms.ToolStripButton();
			this.idViewXY5 = new System.Windows.Forms.ToolStripButton();
			this.idViewXY6 = new System.Windows.Forms.ToolStripButton();
			this.idViewBox = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.idViewGrid = new System.Windows.Forms.ToolStripButton();
			this.idViewPoint = new System.Windows.Forms.ToolStripButton();
			this.idViewArrow = new System.Windows.Forms.ToolStripButton();
			this.idViewZ3d = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.idViewFiNone = new System.Windows.Forms.ToolStripButton();
			this.idViewFiEmpty = new System.Windows.Forms.ToolStripButton();
			this.idViewFi = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.idViewTrim3d = new System.Windows.Forms.ToolStripButton();
			this.idViewTrimF = new System.Windows.Forms.ToolStripButton();
			this.idViewTrimP = new System.Windows.Forms.ToolStripButton();
			this.idViewTrimL = new System.Windows.Forms.ToolStripButton();
			this.idModelFill = new System.Windows.Forms.ToolStripButton();
			this.idSepCmd1 = new System.Windows.Forms.ToolStripSeparator();
			this.idStart = new System.Windows.Forms.ToolStripButton();
			this.idStop = new System.Windows.Forms.ToolStripButton();
			this.idEnd = new System.Windows.Forms.ToolStripButton();
			this.idSepCmd2 = new System.Windows.Forms.ToolStripSeparator();
			this.idSpeedDef = new System.Windows.Forms.ToolStripButton();
			this.idSpeedDown = new System.Windows.Forms.ToolStripButton();
			this.idSpeedUp = new System.Windows.Forms.ToolStripButton();
			this.idShowCursor = new System.Windows.Forms.ToolStripButton();
			this.idProfile_Single = new System.Windows.Forms.ToolStripButton();
			// The drawing panel is created together with the toolbar, so both exist before either
			// is configured or added to Controls.
			this.GLPreview = new RalneVo.CadPanelDraw.v2.CadPanelDraw();
			// Layout is suspended on both the strip and the control so that the many size and
			// visibility changes below cause no intermediate layout passes. These calls pair with
			// the ResumeLayout calls at the end of the method.
			this.ToolBar.SuspendLayout();
			this.SuspendLayout();
			//
			// Toolstrip
			//
			this.ToolBar.AutoSize = false;
			// Hiding the grip removes the drag handle, so the strip stays docked where the control
			// places it.
			this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			// ImageScalingSize only affects items whose ImageScaling is SizeToFit, which is the
			// default. Every view button from idViewDraw to idViewTrimL sets ImageScaling to None
			// and keeps its image's own size. From idModelFill onward the property is left at its
			// default, so those images are scaled to 30x30.
			this.ToolBar.ImageScalingSize = new System.Drawing.Size(30, 30);
			// The order of this array is the left-to-right order on the strip. The separators
			// split it into groups: draw; camera views and box; overlay toggles; the three
			// filament buttons; the clip buttons and idModelFill; then the normally hidden command
			// buttons.
			this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					 this.idViewDraw,
																					 this.toolStripSeparator2,
																					 this.toolStripSeparator1,
																					 this.idView3D,
																					 this.idViewXY1,
																					 this.idViewXY2,
																					 this.idViewXY3,
																					 this.idViewXY4,
																					 this.idViewXY5,
																					 this.idViewXY6,
																					 this.idViewBox,
																					 this.toolStripSeparator3,
																					 this.idViewGrid,
																					 this.idViewPoint,
																					 this.idViewArrow,
																					 this.idViewZ3d,
																					 this.toolStripSeparator4,
																					 this.idViewFiNone,
																					 this.idViewFiEmpty,
																					 this.idViewFi,
																					 this.toolStripSeparator5,
																					 this.idViewTrim3d,
																					 this.idViewTrimF,
																					 this.idViewTrimP,
																					 this.idViewTrimL,
																					 this.idModelFill,
																					 this.idSepCmd1,
																					 this.idStart,
																					 this.idStop,
																					 this.idEnd,
																					 this.idSepCmd2,
																					 this.idSpeedDef,
																					 this.idSpeedDown,
																					 this.idSpeedUp,
																					 this.idShowCursor,
																					 this.idProfile_Single});
			// With AutoSize off, the strip keeps the height of 32 set here instead of sizing to
			// its items. A ToolStrip docks at the top by default, so its width follows the parent
			// and the 983 width only matters while it is undocked.
			this.ToolBar.Location = new System.Drawing.Point(0, 0);
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.Size = new System.Drawing.Size(983, 32);
			this.ToolBar.Stretch = true;
			this.ToolBar.TabIndex = 3;
			this.ToolBar.Text = "Toolbar One";
			// The strip starts invisible. A hidden docked control takes up no space, so GLPreview
			// fills the whole control until something sets Visible to true.
			this.ToolBar.Visible = false;
			// One handler serves every item on the strip.
			// ToolStripItemClickedEventArgs.ClickedItem tells the handler which button was
			// pressed, so renaming or replacing a button field affects that dispatch.
			this.ToolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBar_ItemClicked);
			//
			// idViewDraw
			//
			this.idViewDraw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// The image comes from the strongly typed project resources, looked up by the property
			// named idViewDraw.
			this.idViewDraw.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewDraw));
			this.idViewDraw.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			// Pixels of exactly this color are drawn transparent. The same color is used on every
			// button so the icons can share one background key.
			this.idViewDraw.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewDraw.Name = "idViewDraw";
			this.idViewDraw.Size = new System.Drawing.Size(28, 29);
			// With DisplayStyle set to Image the Text is never drawn. Because ToolTipText is set,
			// the tooltip shows that instead of the Text.
			this.idViewDraw.Text = "toolStripButton1";
			this.idViewDraw.ToolTipText = "Draw on Work Plane";
			//
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 32);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 32);
			//
			// idView3D
			//
			this.idView3D.Checked = true;
			this.idView3D.CheckState = System.Windows.Forms.CheckState.Checked;
			this.idView3D.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idView3D.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idView3D));
			this.idView3D.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idView3D.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idView3D.Name = "idView3D";
			this.idView3D.Size = new System.Drawing.Size(28, 29);
			this.idView3D.Text = "toolStripButton2";
			this.idView3D.ToolTipText = "3D Reset";
			//
			// idViewXY1
			//
			this.idViewXY1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewXY1.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewXY1));
			this.idViewXY1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewXY1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewXY1.Name = "idViewXY1";
			this.idViewXY1.Size = new System.Drawing.Size(28, 29);
			this.idViewXY1.Text = "toolStripButton1";
			// All six XY buttons carry the same tooltip, so users can tell them apart only by
			// their images, and code only by the field or Name.
			this.idViewXY1.ToolTipText = "Set XY Plane";
			//
			// idViewXY2
			//
			this.idViewXY2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewXY2.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewXY2));
			this.idViewXY2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewXY2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewXY2.Name = "idViewXY2";
			this.idViewXY2.Size = new System.Drawing.Size(28, 29);
			this.idViewXY2.Text = "toolStripButton2";
			this.idViewXY2.ToolTipText = "Set XY Plane";
			//
			// idViewXY3
			//
			this.idViewXY3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewXY3.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewXY3));
			this.idViewXY3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewXY3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewXY3.Name = "idViewXY3";
			this.idViewXY3.Size = new System.Drawing.Size(28, 29);
			this.idViewXY3.Text = "toolStripButton3";
			this.idViewXY3.ToolTipText = "Set XY Plane";
			//
			// idViewXY4
			//
			this.idViewXY4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewXY4.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewXY4));
			this.idViewXY4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewXY4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewXY4.Name = "idViewXY4";
			this.idViewXY4.Size = new System.Drawing.Size(28, 29);
			this.idViewXY4.Text = "toolStripButton1";
			this.idViewXY4.ToolTipText = "Set XY Plane";
			//
			// idViewXY5
			//
			this.idViewXY5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewXY5.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewXY5));
			this.idViewXY5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewXY5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewXY5.Name = "idViewXY5";
			this.idViewXY5.Size = new System.Drawing.Size(28, 29);
			this.idViewXY5.Text = "toolStripButton1";
			this.idViewXY5.ToolTipText = "Set XY Plane";
			//
			// idViewXY6
			//
			this.idViewXY6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewXY6.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewXY6));
			this.idViewXY6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewXY6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewXY6.Name = "idViewXY6";
			this.idViewXY6.Size = new System.Drawing.Size(28, 29);
			this.idViewXY6.Text = "toolStripButton1";
			this.idViewXY6.ToolTipText = "Set XY Plane";
			//
			// idViewBox
			//
			this.idViewBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewBox.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewBox));
			this.idViewBox.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewBox.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewBox.Name = "idViewBox";
			this.idViewBox.Size = new System.Drawing.Size(28, 29);
			this.idViewBox.Text = "toolStripButton3";
			// idViewBox ends the camera group; separator3 follows it in the item array.
			this.idViewBox.ToolTipText = "Workpiece Box";
			//
			// toolStripSeparator3
			//
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 32);
			//
			// idViewGrid
			//
			this.idViewGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewGrid.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewGrid));
			this.idViewGrid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewGrid.Name = "idViewGrid";
			this.idViewGrid.Size = new System.Drawing.Size(28, 29);
			// No ToolTipText is set here. ToolStripButton has AutoToolTip on by default, so
			// hovering shows the Text value as the tooltip.
			this.idViewGrid.Text = "toolStripButton1";
			//
			// idViewPoint
			//
			this.idViewPoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewPoint.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewPoint));
			this.idViewPoint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewPoint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewPoint.Name = "idViewPoint";
			this.idViewPoint.Size = new System.Drawing.Size(28, 29);
			this.idViewPoint.Text = "toolStripButton2";
			// idViewPoint, idViewArrow and idViewZ3d start unchecked, unlike idView3D in the group
			// before them.
			this.idViewPoint.ToolTipText = "Show / Hide Point Lathe";
			//
			// idViewArrow
			//
			this.idViewArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewArrow.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewArrow));
			this.idViewArrow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewArrow.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewArrow.Name = "idViewArrow";
			this.idViewArrow.Size = new System.Drawing.Size(28, 29);
			this.idViewArrow.Text = "toolStripButton1";
			this.idViewArrow.ToolTipText = "Show / Hide Arrow Vector";
			//
			// idViewZ3d
			//
			this.idViewZ3d.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewZ3d.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewZ3d));
			this.idViewZ3d.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewZ3d.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewZ3d.Name = "idViewZ3d";
			this.idViewZ3d.Size = new System.Drawing.Size(28, 29);
			this.idViewZ3d.Text = "toolStripButton3";
			this.idViewZ3d.ToolTipText = "Show / Hide Z Comprension";
			//
			// toolStripSeparator4
			//
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 32);
			//
			// idViewFiNone
			//
			this.idViewFiNone.Checked = true;
			this.idViewFiNone.CheckState = System.Windows.Forms.CheckState.Checked;
			this.idViewFiNone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewFiNone.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewFiNone));
			this.idViewFiNone.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewFiNone.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewFiNone.Name = "idViewFiNone";
			this.idViewFiNone.Size = new System.Drawing.Size(28, 29);
			this.idViewFiNone.Text = "toolStripButton1";
			this.idViewFiNone.ToolTipText = "Filament None";
			//
			// idViewFiEmpty
			//
			this.idViewFiEmpty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewFiEmpty.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewFiEmpty));
			this.idViewFiEmpty.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewFiEmpty.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewFiEmpty.Name = "idViewFiEmpty";
			this.idViewFiEmpty.Size = new System.Drawing.Size(28, 29);
			this.idViewFiEmpty.Text = "toolStripButton2";
			this.idViewFiEmpty.ToolTipText = "Show / Hide Filament Empty";
			//
			// idViewFi
			//
			this.idViewFi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewFi.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewFi));
			this.idViewFi.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewFi.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewFi.Name = "idViewFi";
			this.idViewFi.Size = new System.Drawing.Size(28, 29);
			this.idViewFi.Text = "toolStripButton3";
			this.idViewFi.ToolTipText = "Show / Hide Filament Path ";
			//
			// toolStripSeparator5
			//
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 32);
			//
			// idViewTrim3d
			//
			this.idViewTrim3d.Checked = true;
			this.idViewTrim3d.CheckState = System.Windows.Forms.CheckState.Checked;
			this.idViewTrim3d.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// This image is read from the control's own resources under the key
			// "idViewTrim3d.Image", not from Properties.Resources. Renaming the button does not
			// rename that key.
			this.idViewTrim3d.Image = (System.Drawing.Image)(resources.GetObject("idViewTrim3d.Image"));
			this.idViewTrim3d.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewTrim3d.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewTrim3d.Name = "idViewTrim3d";
			this.idViewTrim3d.Size = new System.Drawing.Size(28, 29);
			this.idViewTrim3d.Text = "toolStripButton1";
			this.idViewTrim3d.ToolTipText = "3D Clip On ";
			//
			// idViewTrimF
			//
			this.idViewTrimF.Checked = true;
			this.idViewTrimF.CheckState = System.Windows.Forms.CheckState.Checked;
			this.idViewTrimF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewTrimF.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewTrimF));
			this.idViewTrimF.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewTrimF.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewTrimF.Name = "idViewTrimF";
			this.idViewTrimF.Size = new System.Drawing.Size(28, 29);
			this.idViewTrimF.Text = "toolStripButton1";
			this.idViewTrimF.ToolTipText = "Near Clip On ";
			//
			// idViewTrimP
			//
			this.idViewTrimP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewTrimP.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewTrimP));
			this.idViewTrimP.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewTrimP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewTrimP.Name = "idViewTrimP";
			this.idViewTrimP.Size = new System.Drawing.Size(28, 29);
			this.idViewTrimP.Text = "toolStripButton2";
			this.idViewTrimP.ToolTipText = "Near Perpendicular Clip On ";
			//
			// idViewTrimL
			//
			this.idViewTrimL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idViewTrimL.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewTrimL));
			this.idViewTrimL.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.idViewTrimL.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idViewTrimL.Name = "idViewTrimL";
			this.idViewTrimL.Size = new System.Drawing.Size(28, 29);
			this.idViewTrimL.Text = "toolStripButton3";
			this.idViewTrimL.ToolTipText = "Near Lathe Clip On ";
			//
			// idModelFill
			//
			this.idModelFill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// The resource used is idViewModelS, whose name differs from the field name. No
			// ImageScaling is set, so the image is fitted to the strip's 30x30 scaling size, and
			// the button is 34 wide instead of 28.
			this.idModelFill.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewModelS));
			this.idModelFill.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idModelFill.Name = "idModelFill";
			this.idModelFill.Size = new System.Drawing.Size(34, 29);
			// Text and ToolTipText match, so the tooltip is the same whichever of the two is read.
			this.idModelFill.Text = "Model Wire Preview";
			this.idModelFill.ToolTipText = "Model Wire Preview";
			//
			// idSepCmd1
			//
			this.idSepCmd1.Name = "idSepCmd1";
			this.idSepCmd1.Size = new System.Drawing.Size(6, 32);
			this.idSepCmd1.Visible = false;
			//
			// idStart
			//
			this.idStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// Like idViewTrim3d, this image is read by key from the control's own resources; a
			// missing key leaves the button without an image.
			this.idStart.Image = (System.Drawing.Image)(resources.GetObject("idStart.Image"));
			this.idStart.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idStart.Name = "idStart";
			this.idStart.Size = new System.Drawing.Size(34, 29);
			this.idStart.Text = "Avvio Simulazione";
			// idStart starts hidden but enabled, so making it visible is enough for it to be
			// usable.
			this.idStart.Visible = false;
			//
			// idStop
			//
			this.idStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// idStop is both disabled and hidden. Showing it alone is not enough to make it
			// clickable; Enabled must also be set to true.
			this.idStop.Enabled = false;
			// The image comes from the resource named isStop.
			this.idStop.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.isStop));
			this.idStop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idStop.Name = "idStop";
			this.idStop.Size = new System.Drawing.Size(34, 29);
			this.idStop.Text = "Pausa Simulazione";
			this.idStop.ToolTipText = "Pausa Simulazione";
			this.idStop.Visible = false;
			//
			// idEnd
			//
			this.idEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// idEnd starts disabled and hidden in the same way as idStop, so it needs both Visible
			// and Enabled set before it can be clicked.
			this.idEnd.Enabled = false;
			this.idEnd.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idEnd));
			this.idEnd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idEnd.Name = "idEnd";
			this.idEnd.Size = new System.Drawing.Size(34, 29);
			this.idEnd.Text = "Restart Simulazione";
			this.idEnd.Visible = false;
			//
			// idSepCmd2
			//
			this.idSepCmd2.Name = "idSepCmd2";
			// The second command separator also starts hidden. It divides idEnd from the speed
			// buttons once they are shown.
			this.idSepCmd2.Size = new System.Drawing.Size(6, 32);
			this.idSepCmd2.Visible = false;
			//
			// idSpeedDef
			//
			this.idSpeedDef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// None of the three speed buttons sets ToolTipText, so with the default AutoToolTip
			// their tooltips fall back to the Text values.
			this.idSpeedDef.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idSpeedDef));
			this.idSpeedDef.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idSpeedDef.Name = "idSpeedDef";
			this.idSpeedDef.Size = new System.Drawing.Size(34, 29);
			this.idSpeedDef.Text = "Velocita di Simulazione";
			// All three speed buttons start hidden and enabled.
			this.idSpeedDef.Visible = false;
			//
			// idSpeedDown
			//
			this.idSpeedDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idSpeedDown.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idSpeedDown));
			this.idSpeedDown.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idSpeedDown.Name = "idSpeedDown";
			this.idSpeedDown.Size = new System.Drawing.Size(34, 29);
			this.idSpeedDown.Text = "Rallenta Simulazione";
			this.idSpeedDown.Visible = false;
			//
			// idSpeedUp
			//
			this.idSpeedUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idSpeedUp.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idSpeedUp));
			this.idSpeedUp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idSpeedUp.Name = "idSpeedUp";
			this.idSpeedUp.Size = new System.Drawing.Size(34, 29);
			this.idSpeedUp.Text = "Accelera Simulazione";
			this.idSpeedUp.Visible = false;
			//
			// idShowCursor
			//
			this.idShowCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			// The cursor button starts with the idViewCursor_on image; any change of image for
			// another state has to be made in code.
			this.idShowCursor.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idViewCursor_on));
			this.idShowCursor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idShowCursor.Name = "idShowCursor";
			this.idShowCursor.Size = new System.Drawing.Size(34, 29);
			this.idShowCursor.Text = "Mostra Cursore";
			this.idShowCursor.Visible = false;
			//
			// idProfile_Single
			//
			this.idProfile_Single.Checked = true;
			this.idProfile_Single.CheckState = System.Windows.Forms.CheckState.Checked;
			this.idProfile_Single.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.idProfile_Single.Image = ((System.Drawing.Image)(global::RalneVo.CadPreview.v2.Properties.Resources.idWorkProfile));
			this.idProfile_Single.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.idProfile_Single.Name = "idProfile_Single";
			this.idProfile_Single.Size = new System.Drawing.Size(34, 29);
			this.idProfile_Single.Text = "toolStripButton1";
			this.idProfile_Single.ToolTipText = "Show Single Profile ";
			this.idProfile_Single.Visible = false;
			//
			// GLPreview
			//
			this.GLPreview.AccumBits = ((byte)(0));
			this.GLPreview.AirWork3D = true;
			this.GLPreview.AirWorkDot = true;
			this.GLPreview.AutoCheckErrors = false;
			this.GLPreview.AutoFinish = false;
			// AutoMakeCurrent, AutoSwapBuffers, AutoFinish and AutoCheckErrors are all set to
			// false on the panel.
			this.GLPreview.AutoMakeCurrent = false;
			this.GLPreview.AutoSwapBuffers = false;
			// A new Font object is created for AxisFont on each run of this method.
			this.GLPreview.AxisFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.GLPreview.BackColor = System.Drawing.Color.Black;
			this.GLPreview.BackPattern = null;
			this.GLPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.GLPreview.CausesValidation = false;
			this.GLPreview.ColorBits = ((byte)(32));
			this.GLPreview.DebugPathName = null;
			this.GLPreview.DepthBits = ((byte)(32));
			// DiameterPoint, DlStroke3D and MinLenghLineForExtremePoint are doubles, hence the D
			// suffixes on these literals.
			this.GLPreview.DiameterPoint = 2.5D;
			this.GLPreview.DlStroke3D = 1D;
			// Fill docking gives the panel whatever area remains after the docked toolbar. When
			// the toolbar is hidden, that area is the whole control.
			this.GLPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GLPreview.EnableDirZ3D = true;
			this.GLPreview.EnableProfileZ3D = true;
			this.GLPreview.EnableSetupZ3D = true;
			this.GLPreview.EnableToolPath = false;
			this.GLPreview.GlError = false;
			this.GLPreview.Location = new System.Drawing.Point(0, 0);
			this.GLPreview.Margin = new System.Windows.Forms.Padding(4);
			// MeasureUnit is a short, so the literal zero is cast to match the property type.
			this.GLPreview.MeasureUnit = ((short)(0));
			this.GLPreview.MinLenghLineForExtremePoint = 5D;
			this.GLPreview.ModelAlfa = false;
			this.GLPreview.Name = "GLPreview";
			this.GLPreview.PanelPattern = null;
			this.GLPreview.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.GLPreview.SelectFacePattern = null;
			// This size matches the control's size, but Dock Fill overrides it once layout runs.
			this.GLPreview.Size = new System.Drawing.Size(456, 256);
			this.GLPreview.StencilBits = ((byte)(0));
			this.GLPreview.TabIndex = 0;
			this.GLPreview.TCError = false;
			this.GLPreview.TextureStyle = false;
			this.GLPreview.TriadAxis = true;
			// Errors raised by the panel go to this control's GLPreview_GLErrors handler through
			// the panel's own delegate type GlErrorsEventHeader.
			this.GLPreview.GLErrors += new RalneVo.CadPanelDraw.v2.CadPanelDraw.GlErrorsEventHeader(this.GLPreview_GLErrors);
			//
			// CadPreviewCnt
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// Docking is applied in reverse index order, so the toolbar at index 1 is docked at
			// the top first and the panel at index 0 then fills the rest. If the two Add calls
			// were swapped, the Fill panel would be laid out first and take the whole area, and
			// the toolbar would overlap it.
			this.Controls.Add(this.GLPreview);
			this.Controls.Add(this.ToolBar);
			this.Name = "CadPreviewCnt";
			this.Size = new System.Drawing.Size(456, 256);
			// The strip resumes without an immediate layout, and PerformLayout then runs one
			// layout pass over all its items now that their sizes and visibility are set.
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			// The control resumes with false, so no layout runs here. The pending docking of the
			// panel and toolbar happens on the next layout pass instead.
			this.ResumeLayout(false);	
		}

		
		#endregion 

	}
}
