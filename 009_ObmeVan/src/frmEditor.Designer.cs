using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Fireball.Windows.Forms;

namespace ObmeVan
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	internal partial class frmEditor : System.Windows.Forms.Form
	{
		public frmEditor() : base()
		{
			Load += new System.EventHandler(frmEditor_Load);
			this.Disposed += new System.EventHandler(frmEditor_Disposed);
			codePlc = false;
			sStringToShow = "";
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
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
			this.components = new System.ComponentModel.Container();
			var e = new Fireball.Windows.Forms.LineMarginRender();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor));
			this.SyntaxDocument = new Fireball.Syntax.SyntaxDocument(this.components);
			this.Ok = new System.Windows.Forms.Button();
			this.TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.CodeEditorControl = new Fireball.Windows.Forms.CodeEditorControl();
			this.CheckUserCode = new System.Windows.Forms.RadioButton();
			this.CheckTechCode = new System.Windows.Forms.RadioButton();
			this.chBratelixLog = new System.Windows.Forms.RadioButton();
			this.TableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			//
			//SyntaxDocument
			//
			this.SyntaxDocument.Lines = new string[] {""};
			this.SyntaxDocument.MaxUndoBufferSize = 1000;
			this.SyntaxDocument.Modified = false;
			this.SyntaxDocument.UndoStep = 0;
			//
			//Ok
			//
			this.Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.Ok.Location = new System.Drawing.Point(511, 345);
			this.Ok.Margin = new System.Windows.Forms.Padding(2);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(114, 28);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "Ok";
			this.Ok.UseVisualStyleBackColor = true;
			//
			//TableLayoutPanel
			//
			this.TableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.TableLayoutPanel.ColumnCount = 1;
			this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 97.76119f));
			this.TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.238806f));
			this.TableLayoutPanel.Controls.Add(this.CodeEditorControl, 0, 0);
			this.TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.TableLayoutPanel.Name = "TableLayoutPanel";
			this.TableLayoutPanel.RowCount = 1;
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50f));
			this.TableLayoutPanel.Size = new System.Drawing.Size(625, 340);
			this.TableLayoutPanel.TabIndex = 3;
			//
			//CodeEditorControl
			//
			this.CodeEditorControl.ActiveView = Fireball.Windows.Forms.CodeEditor.ActiveView.BottomRight;
			this.CodeEditorControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.CodeEditorControl.AutoListPosition = null;
			this.CodeEditorControl.AutoListSelectedText = "a123";
			this.CodeEditorControl.AutoListVisible = false;
			this.CodeEditorControl.CopyAsRTF = false;
			this.CodeEditorControl.Document = this.SyntaxDocument;
			this.CodeEditorControl.HighLightActiveLine = true;
			this.CodeEditorControl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.CodeEditorControl.InfoTipCount = 1;
			this.CodeEditorControl.InfoTipPosition = null;
			this.CodeEditorControl.InfoTipSelectedIndex = 1;
			this.CodeEditorControl.InfoTipVisible = false;
			e.Bounds = new System.Drawing.Rectangle(19, 0, 19, 16);
			this.CodeEditorControl.LineMarginRender = e;
			this.CodeEditorControl.Location = new System.Drawing.Point(2, 2);
			this.CodeEditorControl.LockCursorUpdate = false;
			this.CodeEditorControl.Margin = new System.Windows.Forms.Padding(2);
			this.CodeEditorControl.Name = "CodeEditorControl";
			this.CodeEditorControl.Saved = false;
			this.CodeEditorControl.ShowScopeIndicator = false;
			this.CodeEditorControl.Size = new System.Drawing.Size(621, 336);
			this.CodeEditorControl.SmoothScroll = true;
			this.CodeEditorControl.SplitviewH = -4;
			this.CodeEditorControl.SplitviewV = -4;
			this.CodeEditorControl.TabGuideColor = Color.FromArgb(244, 243, 234);
			this.CodeEditorControl.TabIndex = 2;
			this.CodeEditorControl.WhitespaceColor = System.Drawing.SystemColors.ControlDark;
			//
			//CheckUserCode
			//
			this.CheckUserCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.CheckUserCode.AutoSize = true;
			this.CheckUserCode.Checked = true;
			this.CheckUserCode.Location = new System.Drawing.Point(12, 356);
			this.CheckUserCode.Name = "CheckUserCode";
			this.CheckUserCode.Size = new System.Drawing.Size(75, 17);
			this.CheckUserCode.TabIndex = 4;
			this.CheckUserCode.TabStop = true;
			this.CheckUserCode.Text = "User Code";
			this.CheckUserCode.UseVisualStyleBackColor = true;
			//
			//CheckTechCode
			//
			this.CheckTechCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.CheckTechCode.AutoSize = true;
			this.CheckTechCode.Location = new System.Drawing.Point(166, 356);
			this.CheckTechCode.Name = "CheckTechCode";
			this.CheckTechCode.Size = new System.Drawing.Size(78, 17);
			this.CheckTechCode.TabIndex = 5;
			this.CheckTechCode.Text = "Tech Code";
			this.CheckTechCode.UseVisualStyleBackColor = true;
			//
			//chBratelixLog
			//
			this.chBratelixLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.chBratelixLog.AutoSize = true;
			this.chBratelixLog.Location = new System.Drawing.Point(301, 356);
			this.chBratelixLog.Name = "chBratelixLog";
			this.chBratelixLog.Size = new System.Drawing.Size(85, 17);
			this.chBratelixLog.TabIndex = 6;
			this.chBratelixLog.Text = "PLC Log File";
			this.chBratelixLog.UseVisualStyleBackColor = true;
			this.chBratelixLog.Visible = false;
			//
			//frmEditor
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(626, 380);
			this.Controls.Add(this.chBratelixLog);
			this.Controls.Add(this.CheckTechCode);
			this.Controls.Add(this.CheckUserCode);
			this.Controls.Add(this.TableLayoutPanel);
			this.Controls.Add(this.Ok);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "frmEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Fld Script Editor";
			this.TopMost = true;
			this.TableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal virtual Fireball.Syntax.SyntaxDocument SyntaxDocument
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _SyntaxDocument;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_SyntaxDocument = value;
			}
		}
		private Fireball.Syntax.SyntaxDocument _SyntaxDocument;

		internal virtual Button Ok
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _Ok;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = Ok_Click;
				if (_Ok != null)
				{
					_Ok.Click -= eventHandler;
				}
				_Ok = value;
				if (_Ok != null)
				{
					_Ok.Click += eventHandler;
				}
			}
		}
		private Button _Ok;

		internal virtual TableLayoutPanel TableLayoutPanel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _TableLayoutPanel;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_TableLayoutPanel = value;
			}
		}
		private TableLayoutPanel _TableLayoutPanel;

		internal virtual CodeEditorControl CodeEditorControl
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _CodeEditorControl;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_CodeEditorControl = value;
			}
		}
		private CodeEditorControl _CodeEditorControl;

		internal virtual RadioButton CheckUserCode
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _CheckUserCode;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = CheckUserCode_CheckedChanged;
				if (_CheckUserCode != null)
				{
					_CheckUserCode.CheckedChanged -= eventHandler;
				}
				_CheckUserCode = value;
				if (_CheckUserCode != null)
				{
					_CheckUserCode.CheckedChanged += eventHandler;
				}
			}
		}
		private RadioButton _CheckUserCode;

		internal virtual RadioButton CheckTechCode
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _CheckTechCode;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = CheckTechCode_CheckedChanged;
				if (_CheckTechCode != null)
				{
					_CheckTechCode.CheckedChanged -= eventHandler;
				}
				_CheckTechCode = value;
				if (_CheckTechCode != null)
				{
					_CheckTechCode.CheckedChanged += eventHandler;
				}
			}
		}
		private RadioButton _CheckTechCode;

		internal virtual RadioButton chBratelixLog
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _chBratelixLog;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler eventHandler = chBratelixLog_CheckedChanged;
				EventHandler eventHandler1 = chBratelixLog_Click;
				if (_chBratelixLog != null)
				{
					_chBratelixLog.CheckedChanged -= eventHandler;
					_chBratelixLog.Click -= eventHandler1;
				}
				_chBratelixLog = value;
				if (_chBratelixLog != null)
				{
					_chBratelixLog.CheckedChanged += eventHandler;
					_chBratelixLog.Click += eventHandler1;
				}
			}
		}
		private RadioButton _chBratelixLog;
	}
}
