/*
 * Small dialog for rotating the selected suction cup, or the base, of a Banco by degrees. Each
 * change in the spinner is applied right away, and if the rotation is refused the spinner goes
 * back to the last accepted angle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Banco3D.v2
{
	/// <summary>
	/// Summary description for RotazioneVentosa.
	/// </summary>
	public class RotazioneVentosa : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.NumericUpDown gradeUpDown;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Last angle that Banco accepted. The spinner falls back to it when a rotation is refused.
		/// </summary>
		private decimal _precValue = 0;
		/// <summary>
		/// True sends changes to RotateVentosa, false to RotateBase.
		/// </summary>
		private bool _rotatePod = false;
		private Banco _banco;

		public RotazioneVentosa(Banco banco, double increment, double actualValue, bool rotatePod)
		{
			InitializeComponent(); 
			_banco = banco;
			_rotatePod = rotatePod;
			if(_banco.ventosaSelezionata!=null)
			{
				_precValue = (decimal)actualValue;
				if(increment>0)gradeUpDown.Increment = (decimal)increment;
				// The "OFF" tag makes the handler ignore this programmatic Value set, so opening
				// the dialog rotates nothing.
				gradeUpDown.Tag = "OFF";
				gradeUpDown.Value = _precValue;
				gradeUpDown.Tag = null;
			}
		}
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
			this.gradeUpDown.Increment = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.gradeUpDown.Location = new System.Drawing.Point(6, 7);
			this.gradeUpDown.Maximum = new System.Decimal(new int[] {
																	   180,
																	   0,
																	   0,
																	   0});
			this.gradeUpDown.Minimum = new System.Decimal(new int[] {
																		180,
																		0,
																		0,
																		-2147483648});
			this.gradeUpDown.Name = "gradeUpDown";
			this.gradeUpDown.Size = new System.Drawing.Size(95, 20);
			this.gradeUpDown.TabIndex = 13;
			this.gradeUpDown.ValueChanged += new System.EventHandler(gradeUpDown_ValueChanged);
			// 
			// RotazioneVentosa
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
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

		private void Ok_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is OK, so closing reports OK.
			Close();
		}

		private void gradeUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if(gradeUpDown.Tag!=null && (string)gradeUpDown.Tag=="OFF")return;
			if(_rotatePod)
			{
				// Resetting the spinner after a refusal raises this handler again, which
				// re-applies the previous angle.
				if (!_banco.RotateVentosa((double)gradeUpDown.Value))
				{
					gradeUpDown.Value = _precValue;
				}
				else
					_precValue = gradeUpDown.Value;

			}
			else
			{

				if (!_banco.RotateBase((double)gradeUpDown.Value))
				{
					gradeUpDown.Value = _precValue;
				}
				else
					_precValue = gradeUpDown.Value;
			}
		}


	}
}
