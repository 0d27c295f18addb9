/*
 * Wraps an IntegerNumericKeyboard in the form's containerPanel. The keyboard's Confirm and Cancel
 * events are mapped to a DialogResult of OK or Cancel, followed by disposal. An initial value can
 * be given to the constructor or set through InitialValue. The form's KeyDown is forwarded so the
 * Backspace key reaches the keyboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls.Keyboards
{
	public class IntegerKeyboardForm : RCPForm
	{
		#region components
		private System.ComponentModel.IContainer components;
		#endregion
		#region widgets
		private IntegerNumericKeyboard integerNumericKeyboard;
		#endregion
		#region properties

		public int Value {
			// Reads the keyboard's current parsed value, typically after the dialog returns OK.
			get { return integerNumericKeyboard.Value; }
		}

		public int InitialValue {
			set { integerNumericKeyboard.InitialValue = value; }
		}

		#endregion
		#region ctor/dtor
		/// <summary>
		/// Chains to the main constructor with 0, so both constructors run the same setup.
		/// </summary>
		public IntegerKeyboardForm() : this(0) {
		}

		public IntegerKeyboardForm(int initialValue) {
			InitializeComponent();
			// Must follow InitializeComponent, which creates the keyboard and sets its
			// InitialValue to 0; setting it earlier would be overwritten.
			InitialValue = initialValue;
			integerNumericKeyboard.Confirm += new BaseNumericKeyboard<int>.ConfirmEventHandler( integerNumericKeyboard_Confirm );
			integerNumericKeyboard.Cancel += new BaseNumericKeyboard<int>.CancelEventHandler( integerNumericKeyboard_Cancel );
		}
		#endregion

		void integerNumericKeyboard_Confirm( object sender, EventArgs ea ) {
			DialogResult = DialogResult.OK;
			Dispose();
		}

		/// <summary>
		/// Close comes before Dispose here, while Confirm relies only on setting DialogResult and
		/// then disposing.
		/// </summary>
		void integerNumericKeyboard_Cancel( object sender, EventArgs ea ) {
			DialogResult = DialogResult.Cancel;
            Close();
			Dispose();
		}

		private void IntegerKeyboardForm_KeyDown( object sender, KeyEventArgs e ) {
			// Only Backspace gets extra handling in the keyboard's KeyDown path; there is no
			// decimal key for integers.
			integerNumericKeyboard.IntegerNumericKeyboard_KeyDown( sender, e );
		}

		#region Dispose
		protected override void Dispose( bool disposing ) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
            this.integerNumericKeyboard = new RalneVo.Base.RCPControls.Keyboards.IntegerNumericKeyboard();
			this.containerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// containerPanel
			// 
            this.containerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.containerPanel.Controls.Add(this.integerNumericKeyboard);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Size = new System.Drawing.Size(254, 310);
            // 
            // integerNumericKeyboard
            // 
            this.integerNumericKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.integerNumericKeyboard.InitialValue = 0;
            this.integerNumericKeyboard.Location = new System.Drawing.Point(3, 3);
            this.integerNumericKeyboard.Name = "integerNumericKeyboard";
            this.integerNumericKeyboard.Size = new System.Drawing.Size(254, 367);
            this.integerNumericKeyboard.TabIndex = 0;
            // 
            // IntegerKeyboardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(268, 359);
            this.Name = "IntegerKeyboardForm";
            this.KeyDown += new KeyEventHandler(this.IntegerKeyboardForm_KeyDown);
            this.containerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion
	}
}
