/*
 * A fixed-size dialog with one text box, a label and OK/Cancel buttons; Enter and Escape close it
 * with DialogResult OK or Cancel through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalneVo.WSC.v2
{
	public class ArgsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Ok;
		/// <summary>
		/// Internal so other code in the assembly can preset or read the typed text around showing
		/// the dialog.
		/// </summary>
		internal System.Windows.Forms.TextBox args;
		private System.Windows.Forms.Label label1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			this.Cancel = new System.Windows.Forms.Button();
			this.Ok = new System.Windows.Forms.Button();
			this.args = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(359, 38);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 7;
			this.Cancel.Text = "!1001";
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(279, 38);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(75, 23);
			this.Ok.TabIndex = 6;
			this.Ok.Text = "!1000";
			// 
			// args
			// 
			this.args.Location = new System.Drawing.Point(103, 6);
			this.args.Name = "args";
			this.args.Size = new System.Drawing.Size(336, 20);
			this.args.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "!5500";
			// 
			// ArgsForm
			// 
			this.AcceptButton = this.Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(446, 66);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Cancel,
																		  this.Ok,
																		  this.args,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArgsForm";
			this.Text = "ArgsForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		public ArgsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	}
}
