/*
 * Fixed-size modal dialog with a single text box for arguments and OK/Cancel buttons. The buttons
 * carry DialogResult values and are set as AcceptButton and CancelButton, so Enter and Escape
 * close the dialog. Callers read the typed text from the args field after ShowDialog returns.
 */
namespace RalneVo.WSC.v2
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

	/// <summary>
	/// Descrizione di riepilogo per ArgsForm.
	/// </summary>
	public class ArgsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Ok;
		/// <summary>
		/// Internal rather than private, so code in the same assembly can read the entered text
		/// once the dialog has closed.
		/// </summary>
		internal System.Windows.Forms.TextBox args;
		private System.Windows.Forms.Label label1;
        /// <summary> 
    	/// Variabile di progettazione necessaria.
    	/// </summary>
    	private System.ComponentModel.Container components = null;

        public ArgsForm()
		{
			//
			// Necessaria per il supporto di Progettazione Windows Form
			//
			InitializeComponent();
		}

	

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The designer container is released only on an explicit Dispose, not when disposing
            // is false on the finalizer path.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione.  Il contenuto del metodo
		/// non può essere modificato utilizzando l'editor di codice.
		/// </summary>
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
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.args);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArgsForm";
			this.Text = "ArgsForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
