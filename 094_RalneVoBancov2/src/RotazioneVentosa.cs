/*
 * A small dialog for picking an angle from -180 to 180 degrees, in 0.1 steps by default, that
 * applies every change at once through Banco.RotateVentosa or Banco.RotateBase. The constructor
 * loads the current angle while a Tag marker keeps the change handler quiet. After that, each edit
 * calls the chosen rotate method, and a refused rotation puts the spinner back to the last
 * accepted angle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalneVo.Banco.v2
{
	/// <summary>
	/// Dialog to set the rotation angle of a suction cup or of its base.
	/// </summary>
	public class RotazioneVentosa : System.Windows.Forms.Form
	{
        private Banco _banco;
        private System.Windows.Forms.Button Ok;
        private System.Windows.Forms.NumericUpDown gradeUpDown;
        /// <summary>
        /// Last angle Banco accepted; the handler restores it when a rotation is refused.
        /// </summary>
        private decimal _precValue = 0;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool _rotatePod = false;

        public RotazioneVentosa(Banco banco, double increment, double actualValue, bool rotatePod)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            _banco = banco;
            _rotatePod = rotatePod;
            if (_banco.mod != null && _banco.mod.ventContext != null)
            {
                _precValue = (decimal)actualValue;

                // Zero or negative increments keep the designer step of 0.1.
                if (increment > 0)                    
                    this.gradeUpDown.Increment = (decimal)increment;       
             
                // While Tag is "OFF", gradeUpDown_ValueChanged returns early, so loading the
                // initial value does not rotate anything.
                gradeUpDown.Tag = "OFF";
                gradeUpDown.Value = _precValue;
                gradeUpDown.Tag = null;

            }
		}

        /// <summary>
        /// Only closes the dialog; rotations were already applied as the value changed.
        /// </summary>
        private void Ok_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
            this.Ok = new System.Windows.Forms.Button();
            this.gradeUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.gradeUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // Ok
            // 
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(6, 33);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(95, 23);
            this.Ok.TabIndex = 11;
            this.Ok.Text = "!50";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // gradeUpDown
            // 
            this.gradeUpDown.DecimalPlaces = 1;
            this.gradeUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.gradeUpDown.Location = new System.Drawing.Point(6, 7);
            this.gradeUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.gradeUpDown.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.gradeUpDown.Name = "gradeUpDown";
            this.gradeUpDown.Size = new System.Drawing.Size(95, 20);
            this.gradeUpDown.TabIndex = 13;
            this.gradeUpDown.ValueChanged += new System.EventHandler(this.gradeUpDown_ValueChanged);
            // 
            // RotazioneVentosa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 60);
            this.ControlBox = false;
            this.Controls.Add(this.gradeUpDown);
            this.Controls.Add(this.Ok);
            this.Name = "RotazioneVentosa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "°";
            ((System.ComponentModel.ISupportInitialize)(this.gradeUpDown)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void gradeUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (gradeUpDown.Tag != null && (string)gradeUpDown.Tag == "OFF")
                return;

            if (_rotatePod)
            {
                if (!_banco.RotateVentosa((double)gradeUpDown.Value))
                {
                    // Resetting Value raises ValueChanged again, so the old angle is sent once
                    // more: for example, 10.0 to 10.1 refused, then RotateVentosa(10.0).
                    gradeUpDown.Value = _precValue;                    
                }
                else
                    _precValue = gradeUpDown.Value;
            }
            else
            {
                if (!_banco.RotateBase( (double)gradeUpDown.Value))
                {
                    gradeUpDown.Value = _precValue;
                }
                else
                    _precValue = gradeUpDown.Value;
            }

        }
    }
}
