/*
 * Hosts a NumericKeyboard in the form's containerPanel and passes its configuration straight
 * through write-only properties. These are the default value, decimal precision, upper and lower
 * limits, and an integer flag. The result comes back through Value as an object, so the caller
 * must cast it. Only the keyboard's Confirm event is subscribed; it sets DialogResult to OK and
 * disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls.Keyboards;

namespace RalneVo.Base.RCPControls.Keyboards
{
	public class NumericKeyboardForm : RCPForm
	{
		#region components
		private System.ComponentModel.IContainer components;
		#endregion
		#region widgets
		private NumericKeyboard numericKeyboard;
		#endregion
		#region properties
		public object DefaultValue {
			set { numericKeyboard.DefaultValue = value; }
		}

		public object Value {
			// Returned as object, so the caller casts it to the numeric type that matches the
			// IsInteger setting.
			get { return numericKeyboard.Value; }
		}

		public int DecimalPrecision {
			set { numericKeyboard.DecimalPrecision = value; }
		}

		public double UpperLimit {
			set { numericKeyboard.UpperLimit = value; }
		}

		public double LowerLimit {
			set { numericKeyboard.LowerLimit = value; }
		}

		public bool IsInteger {
			set { numericKeyboard.IsInteger = value; }
		}
		#endregion
		#region ctor/dtor
		public NumericKeyboardForm() {
			InitializeComponent();
			// Only Confirm is subscribed here; this form has no Cancel handler.
			numericKeyboard.Confirm += new NumericKeyboard.ConfirmEventHandler( numericKeyboard_Confirm );
		}
		#endregion


		void numericKeyboard_Confirm( object sender, EventArgs ea ) {
			DialogResult = DialogResult.OK;
			Dispose();
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit dispose, before the base
			// class releases its own resources.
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
			this.numericKeyboard = new NumericKeyboard();
			this.containerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// containerPanel
			// 
			this.containerPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
			this.containerPanel.Controls.Add( this.numericKeyboard );
			this.containerPanel.Dock = DockStyle.Fill;
			this.containerPanel.Location = new System.Drawing.Point( 0, 0 );
			this.containerPanel.Size = new System.Drawing.Size( 255, 372 );
			// 
			// numericKeyboard
			// 
			this.numericKeyboard.BackColor = System.Drawing.Color.Transparent;
			this.numericKeyboard.Location = new System.Drawing.Point( 3, 3 );
			this.numericKeyboard.Name = "numericKeyboard1";
			this.numericKeyboard.Size = new System.Drawing.Size( 254, 367 );
			this.numericKeyboard.TabIndex = 0;
			// 
			// NumericKeyboardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.ClientSize = new System.Drawing.Size( 269, 421 );
			this.DoubleBuffered = true;
			this.Name = "NumericKeyboardForm";
			this.containerPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
