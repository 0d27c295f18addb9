/*
 * Wraps a DecimalNumericKeyboard in the form's containerPanel and turns it into a modal-style
 * dialog. The keyboard's Confirm and Cancel events become a DialogResult of OK or Cancel, and the
 * form is then disposed. Callers set InitialValue before showing the form and read Value
 * afterwards. Key presses on the form are handed to the keyboard so that Backspace and the numpad
 * decimal key work.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls.Keyboards
{
	public class DecimalKeyboardForm : RCPForm
	{
		#region components
		private System.ComponentModel.IContainer components;
		#endregion
		#region widgets
		private DecimalNumericKeyboard decimalNumericKeyboard;
		#endregion
		#region properties

		public double Value {
			// Reads straight from the embedded keyboard, so it returns whatever the keyboard last
			// parsed from its text.
			get { return decimalNumericKeyboard.Value; }
		}

		public double InitialValue {
			// Write-only. InitializeComponent sets the keyboard's InitialValue to 0, so a caller
			// must set this after construction to override it.
			set { decimalNumericKeyboard.InitialValue = value; }
		}

		#endregion

		#region ctor/dtor
		public DecimalKeyboardForm()
		{
			InitializeComponent();
			// Subscribed after InitializeComponent because that is where the keyboard field is
			// created.
			decimalNumericKeyboard.Confirm += new BaseNumericKeyboard<Double>.ConfirmEventHandler( decimalNumericKeyboard_Confirm );
			decimalNumericKeyboard.Cancel += new BaseNumericKeyboard<Double>.CancelEventHandler( decimalNumericKeyboard_Cancel );
		}
		#endregion

		void decimalNumericKeyboard_Confirm( object sender, EventArgs ea ) {
			DialogResult = DialogResult.OK;
			Dispose();
		}

		/// <summary>
		/// Unlike Confirm, this calls Close explicitly before disposing.
		/// </summary>
		void decimalNumericKeyboard_Cancel( object sender, EventArgs ea ) {
			DialogResult = DialogResult.Cancel;
            Close();
			Dispose();
		}

		private void DecimalKeyboardForm_KeyDown( object sender, KeyEventArgs e ) {
			// The form's KeyDown is wired in InitializeComponent, so key presses reach the
			// keyboard's own handler.
			decimalNumericKeyboard.DecimalNumericKeyboard_KeyDown( sender, e );
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
			this.decimalNumericKeyboard = new DecimalNumericKeyboard();
			this.containerPanel.SuspendLayout();
			this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.containerPanel.Controls.Add(this.decimalNumericKeyboard);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Size = new System.Drawing.Size(254, 310);
            // 
            // decimalNumericKeyboard
            // 
            this.decimalNumericKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.decimalNumericKeyboard.InitialValue = 0;
            this.decimalNumericKeyboard.Location = new System.Drawing.Point(3, 3);
            this.decimalNumericKeyboard.Name = "decimalNumericKeyboard";
            this.decimalNumericKeyboard.Size = new System.Drawing.Size(254, 367);
            this.decimalNumericKeyboard.TabIndex = 0;
            // 
            // DecimalKeyboardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.KeyDown += new KeyEventHandler(this.DecimalKeyboardForm_KeyDown);
            this.ClientSize = new System.Drawing.Size(268, 359);
            this.Name = "DecimalKeyboardForm";
            this.containerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
