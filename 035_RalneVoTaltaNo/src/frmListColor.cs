/*
 * A colour picker that lists every static Color property as a node, drawn with a wide left border
 * in that colour. Colore is both the preselection passed in and the result; Load selects the node
 * whose colour equals it. Enter or a double-click writes the node's colour back and closes with
 * OK; Escape, or Enter with no node selected, closes with the Cancel set in the constructor.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
namespace RalneVo.TaltaNo
{
	public class frmListColor : Form
	{
		
		public frmListColor()
		{
			// Color.Empty matches no listed colour, so unless the caller sets Colore, node 0 is
			// selected.
			Colore = Color.Empty;
			InitializeComponent();
			this.Load += this.frmListColor_Load;
			this.KeyDown += this.frmListColor_KeyDown;
			this.treeColor.NodeDoubleClick += this.treeColor_NodeDoubleClick;
			this.DialogResult = DialogResult.Cancel;
		}
		private bool IsLoad;
		public Color Colore { get; set; }
		
		private void frmListColor_Load(object sender, System.EventArgs e)
		{
			this.treeColor.BeginUpdate();
			this.treeColor.Nodes.Clear();
			int i = 0;
			int j = 0;
			// Static with DeclaredOnly limits the list to Color's own named colours; the type-name
			// test skips static properties that are not of type Color.
			PropertyInfo[] arPInfo = typeof(Color).GetProperties(BindingFlags.Public|BindingFlags.Static|BindingFlags.DeclaredOnly);
			foreach(PropertyInfo pInfo in arPInfo) {
				if(string.IsNullOrEmpty(pInfo.PropertyType.Name) == false && pInfo.PropertyType.Name == "Color") {
					Node Node1 = new Node(pInfo.Name);
					Node1.Style = new ElementStyle();
					Node1.Style.BorderLeft = eStyleBorderType.Solid;
					Node1.Style.BorderLeftWidth = 30;
					// Color equality also compares whether a colour is named, so a Colore built
					// with FromArgb(255, 0, 0) does not equal FromName("Red"), and the selection
					// falls back to node 0.
					Color ColMy = Color.FromName(pInfo.Name);
					Node1.Style.BorderLeftColor = Color.FromName(pInfo.Name);
					this.treeColor.Nodes.Add(Node1);
					// j counts only the nodes added, so i is the tree index of the last match.
					if(ColMy == Colore) i = j;
					j++;
				}
				}
			this.treeColor.SelectedIndex = i;
			this.treeColor.EndUpdate();
			IsLoad = true;
		}
		private void frmListColor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(!IsLoad) return;
			if(e.KeyCode == Keys.Escape){
				Close();
			}else if(e.KeyCode == Keys.Enter){
				if(this.treeColor.SelectedNode != null){
					// The node text is the property name, so FromName rebuilds the same named
					// colour.
					Colore = Color.FromName(this.treeColor.SelectedNode.Text);
					this.DialogResult = DialogResult.OK;
				}
				Close();
			}
		}
		
		private void treeColor_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
		{
			if(!IsLoad) return;
			Colore = Color.FromName(e.Node.Text.Trim());
			this.DialogResult = DialogResult.OK;
			Close();
		}
		
		private System.ComponentModel.IContainer components;
		private DevComponents.AdvTree.AdvTree treeColor;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.ElementStyle elementStyle2;
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.treeColor = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.treeColor)).BeginInit();
			this.SuspendLayout();
			// 
			// treeColor
			// 
			this.treeColor.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.treeColor.AllowDrop = true;
			this.treeColor.BackColor = System.Drawing.SystemColors.Window;
			this.treeColor.BackgroundStyle.Class = "TreeBorderKey";
			this.treeColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treeColor.ColumnsVisible = false;
			this.treeColor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeColor.DragDropEnabled = false;
			this.treeColor.DragDropNodeCopyEnabled = false;
			this.treeColor.GridColumnLines = false;
			this.treeColor.HScrollBarVisible = false;
			this.treeColor.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
			this.treeColor.Location = new System.Drawing.Point(0, 0);
			this.treeColor.MinimumSize = new System.Drawing.Size(100, 100);
			this.treeColor.Name = "treeColor";
			this.treeColor.NodesConnector = this.nodeConnector1;
			this.treeColor.NodeStyle = this.elementStyle1;
			this.treeColor.PathSeparator = ";";
			this.treeColor.Size = new System.Drawing.Size(215, 210);
			this.treeColor.Styles.Add(this.elementStyle1);
			this.treeColor.Styles.Add(this.elementStyle2);
			this.treeColor.TabIndex = 1;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.Class = "";
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			this.elementStyle2.Class = "";
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = "elementStyle2";
			// 
			// frmListColor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(215, 210);
			this.ControlBox = false;
			this.Controls.Add(this.treeColor);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmListColor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			((System.ComponentModel.ISupportInitialize)(this.treeColor)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
