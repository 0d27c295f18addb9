using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace Bratelix.MDE.maintenance
{
	[DesignerGenerated()]
	public partial class frmInputBoxCustom : Form
	{
		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.tbName = new TextBox();
			this.lbText = new Label();
			this.bOK = new Button();
			this.SuspendLayout();
			//
			//tbName
			//
			this.tbName.Location = new Point(25, 56);
			this.tbName.Name = "tbName";
			this.tbName.Size = new Size(490, 20);
			this.tbName.TabIndex = 0;
			//
			//lbText
			//
			this.lbText.AutoSize = true;
			this.lbText.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte("0"));
			this.lbText.Location = new Point(22, 22);
			this.lbText.Name = "lbText";
			this.lbText.Size = new Size(220, 20);
			this.lbText.TabIndex = 1;
			this.lbText.Text = "Please insert a User name";
			//
			//bOK
			//
			this.bOK.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, Conversions.ToByte("0"));
			this.bOK.Location = new Point(440, 106);
			this.bOK.Name = "bOK";
			this.bOK.Size = new Size(75, 40);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			//
			//frmInputBoxCustom
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(148, 180, 205);
			this.ClientSize = new Size(536, 158);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.lbText);
			this.Controls.Add(this.tbName);
			this.Name = "frmInputBoxCustom";
			this.Text = "Administrator account";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[AccessedThroughProperty("tbName")]
		private TextBox _tbName;

		internal virtual TextBox tbName {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tbName; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.tbName_TextChanged;
				if (_tbName != null) {
					_tbName.TextChanged -= eventHandler;
				}
				_tbName = value;
				if (_tbName != null) {
					_tbName.TextChanged += eventHandler;
				}
			}
		}

		[AccessedThroughProperty("lbText")]
		private Label _lbText;

		internal virtual Label lbText {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _lbText; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_lbText = value;
			}
		}
		[AccessedThroughProperty("bOK")]
		private Button _bOK;

		internal virtual Button bOK {
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _bOK; }
			[System.Diagnostics.DebuggerNonUserCode()]
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = this.bOK_Click;
				if (_bOK != null) {
					_bOK.Click -= eventHandler;
				}
				_bOK = value;
				if (_bOK != null) {
					_bOK.Click += eventHandler;
				}
			}
		}
	}
}
