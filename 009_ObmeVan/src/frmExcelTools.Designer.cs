using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ObmeVan
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmExcelTools : System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExcelTools));
			this.ExportTools = new System.Windows.Forms.Button();
			this.ImportTools = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//ExportTools
			//
			this.ExportTools.Location = new System.Drawing.Point(12, 12);
			this.ExportTools.Name = "ExportTools";
			this.ExportTools.Size = new System.Drawing.Size(265, 38);
			this.ExportTools.TabIndex = 0;
			this.ExportTools.Text = "Export tools";
			this.ExportTools.UseVisualStyleBackColor = true;
			//
			//ImportTools
			//
			this.ImportTools.Location = new System.Drawing.Point(12, 56);
			this.ImportTools.Name = "ImportTools";
			this.ImportTools.Size = new System.Drawing.Size(265, 38);
			this.ImportTools.TabIndex = 1;
			this.ImportTools.Text = "Import tools";
			this.ImportTools.UseVisualStyleBackColor = true;
			//
			//frmExcelTools
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(294, 105);
			this.Controls.Add(this.ImportTools);
			this.Controls.Add(this.ExportTools);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExcelTools";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Excel Tools";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		internal virtual Button ExportTools
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ExportTools;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = ExportTools_Click;
				if (_ExportTools != null)
				{
					_ExportTools.Click -= eventHandler;
				}

				_ExportTools = value;
				if (_ExportTools != null)
				{
					_ExportTools.Click += eventHandler;
				}
			}
		}
		private Button _ExportTools;

		internal virtual Button ImportTools
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ImportTools;
			}
			[System.Diagnostics.DebuggerNonUserCode()]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = ImportTools_Click;
				if (_ImportTools != null)
				{
					_ImportTools.Click -= eventHandler;
				}

				_ImportTools = value;
				if (_ImportTools != null)
				{
					_ImportTools.Click += eventHandler;
				}
			}
		}
		private Button _ImportTools;
	}
}
