/*
 * A small modal dialog for choosing a horizontal direction (0 or 1) and an origin quadrant (0 to
 * 3). A caller may preset both through SistemaForm; Load then applies the current values to the
 * radio buttons and quadrant images. Toggling a direction button changes only the quadrant images,
 * leaving the quadrant choice alone. OK reads the buttons back into DirX and QuadXY and reports
 * DialogResult.OK. Closing any other way keeps the Cancel result and the values last set.
 */
namespace RalneVo.TaltaNo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    using System.Windows.Forms;

    /// <summary>
    /// Summary description for frmGeoAdd.
    /// </summary>
    public class frmGeoAdd : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton opzDirX1;
        private System.Windows.Forms.RadioButton opzDirX0;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton opzXY0;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.RadioButton opzXY3;
        private System.Windows.Forms.RadioButton opzXY2;
        private System.Windows.Forms.RadioButton opzXY1;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        /// <summary>
        /// Stays false until Load has finished, so the direction handlers ignore the Checked
        /// changes that SistemaForm makes while the form is being set up.
        /// </summary>
        private bool isLoad;

        // razionalizzazone delle proprietà
        /// <summary>
        /// direzione ascissa degli oggetti (0 o 1)
        /// </summary>
        public short DirX { get; private set; }

        /// <summary>
        /// Quadrante origine per vertice a quota 0 e al lato, Y alta e X sinistra
        /// 0 = origine in basso a sinistra
        /// 1 = origine in alto a sinistra
        /// 2 = origine in basso a destra
        /// 3 = origine in alto a destra
        /// </summary>
        public short QuadXY { get; private set; }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;

        /// <summary>
        /// Costruttore della classe frmGeoAdd
        /// </summary>
        public frmGeoAdd()
        {
            // Layout direction comes from shared settings and is set before the controls are
            // built.
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //--Gestione dell'evento Apertura form
            this.Load += new System.EventHandler(this.FrmGeoAdd_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGeoAdd_FormClosing);

            //--Assegnazione dell'evento ai pulsanti bottone
            cmdOk.Click += new EventHandler(CmdOk_Click);
            cmdCancel.Click += new EventHandler(CmdCancel_Click);
            // These handlers are attached after InitializeComponent, so the designer's Checked =
            // true on opzDirX0 does not fire them.
            opzDirX0.CheckedChanged += new EventHandler(OpzDirX0_CheckedChanged);
            opzDirX1.CheckedChanged += new EventHandler(OpzDirX1_CheckedChanged);
            // settaggio dei valori di default
            this.DialogResult = DialogResult.Cancel;
            isLoad = false;
            this.DirX = 0;
            this.QuadXY = 0;
        }

        /// <summary>
        /// Evento Load del form
        /// </summary>
        /// <param name="sender">Oggetto mittente dell'evento</param>
        /// <param name="e">Dati dell'evento</param>
        private void FrmGeoAdd_Load(object sender, System.EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            CommonSet.ApplySuperTooltip(this, superTooltip1);
            // Applies whatever DirX and QuadXY hold now, either the defaults or values from an
            // earlier SistemaForm call.
            this.SistemaForm(this.DirX, this.QuadXY);
            this.isLoad = true;
        }

        /// <summary>
        /// Evento FormClosing del form
        /// </summary>
        /// <param name="sender">Oggetto mittente dell'evento</param>
        /// <param name="e">Dati dell'evento</param>
        private void FrmGeoAdd_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // superTooltip1 was not created with the components container, so Dispose would not
            // release it; it is disposed here instead.
            this.superTooltip1.Dispose();
        }

        /// <summary>
        /// Metodo pubblico per configurare la form con le impostazioni ricevute
        /// </summary>
        /// <param name="nDirX">Indice della direzione orizzontale del geostruttura, valori 0,1 o -1 per non settarlo</param>
        /// <param name="nQuadXY">Quadrante di riferimento per coordinate 0,0, valori 0..3 (ignorato se nDirX vale -1)</param>
        public void SistemaForm(short nDirX, short nQuadXY)
        {
            // A negative nDirX means "refresh images only". Any positive value becomes 1, so nDirX
            // = 5 gives DirX = 1. The quadrant passes through CommonSet.TestRange with bounds 0
            // and 3.
            if (nDirX >= 0)
            {
                this.DirX = (short)((nDirX > 0) ? 1 : 0);
                this.QuadXY = (short)CommonSet.TestRange(nQuadXY, 0, 3);
            }

            // immagini dei quadranti secondo la direzione
            this.opzXY0.Image = this.imageList1.Images[((this.DirX == 0) ? "Dir0" : "Dir1") + "_T1"];
            // Keys are the direction prefix plus T1..T4, matching imageList1's key names. For
            // example, DirX = 1 gives opzXY2 the image "Dir1_T3".
            this.opzXY1.Image = this.imageList1.Images[((this.DirX == 0) ? "Dir0" : "Dir1") + "_T2"];
            this.opzXY2.Image = this.imageList1.Images[((this.DirX == 0) ? "Dir0" : "Dir1") + "_T3"];
            this.opzXY3.Image = this.imageList1.Images[((this.DirX == 0) ? "Dir0" : "Dir1") + "_T4"];

            // With -1, the buttons are not touched, so the user's current quadrant choice survives
            // a direction change.
            if (nDirX < 0) return;

            // Setting Checked raises the direction handlers. Before Load completes they return at
            // once; afterwards they only call back with -1, which does not reach this point, so
            // there is no loop.
            this.opzDirX0.Checked = (this.DirX == 0);
            this.opzDirX1.Checked = (this.DirX > 0);

            this.opzXY0.Checked = (this.QuadXY == 0);
            this.opzXY1.Checked = (this.QuadXY == 1);
            this.opzXY2.Checked = (this.QuadXY == 2);
            this.opzXY3.Checked = (this.QuadXY == 3);

        }

        /// <summary>
        /// Evento click del pulsante Ok
        /// </summary>
        /// <param name="sender">Oggetto mittente dell'evento</param>
        /// <param name="e">Dati dell'evento</param>
        private void CmdOk_Click(object sender, EventArgs e)
        {
            // The result comes from the controls, not the properties. DirX is 0 only when opzDirX0
            // is checked. QuadXY takes the first checked of buttons 1 to 3, otherwise 0.
            this.DirX = (short)((this.opzDirX0.Checked) ? 0 : 1);

            this.QuadXY = 0;
            if (opzXY1.Checked) this.QuadXY = 1;
            else if (opzXY2.Checked) this.QuadXY = 2;
            else if (opzXY3.Checked) this.QuadXY = 3;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Evento click del pulsante Cancella
        /// </summary>
        /// <param name="sender">Oggetto mittente dell'evento</param>
        /// <param name="e">Dati dell'evento</param>
        private void CmdCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is still Cancel here, so DirX and QuadXY keep the values they had
            // before the dialog opened.
            this.Close();
        }

        /// <summary>
        /// Evento cambio dell'opzione DirX0
        /// </summary>
        /// <param name="sender">Oggetto mittente dell'evento</param>
        /// <param name="e">Dati dell'evento</param>
        private void OpzDirX0_CheckedChanged(object sender, EventArgs e)
        {
            // One click raises both direction handlers, one for the button being unchecked and one
            // for the button being checked. Both derive the same DirX, so the images are refreshed
            // twice with the same result.
            if (!this.isLoad) return;
            this.DirX = (short)((this.opzDirX0.Checked) ? 0 : 1);
            // The QuadXY argument is ignored because nDirX is -1.
            this.SistemaForm(-1, this.QuadXY);
        }
        /// <summary>
        /// Evento cambio dell'opzione DirX1
        /// </summary>
        /// <param name="sender">Oggetto mittente dell'evento</param>
        /// <param name="e">Dati dell'evento</param>
        private void OpzDirX1_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.isLoad) return;
            this.DirX = (short)((this.opzDirX1.Checked) ? 1 : 0);
            this.SistemaForm(-1, this.QuadXY);
        }

        /// <summary>
        /// Release the resources
        /// </summary>
        /// <param name="disposing">True to also release the managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // This releases imageList1, which was created with this container.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region codice di inizializzazione della form

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeoAdd));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.opzDirX1 = new System.Windows.Forms.RadioButton();
            this.opzDirX0 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.opzXY3 = new System.Windows.Forms.RadioButton();
            this.opzXY2 = new System.Windows.Forms.RadioButton();
            this.opzXY1 = new System.Windows.Forms.RadioButton();
            this.opzXY0 = new System.Windows.Forms.RadioButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.opzDirX1);
            this.groupBox1.Controls.Add(this.opzDirX0);
            this.groupBox1.Location = new System.Drawing.Point(15, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(55, 109);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // opzDirX1
            // 
            this.opzDirX1.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzDirX1.AutoSize = true;
            this.opzDirX1.Image = ((System.Drawing.Image)(resources.GetObject("opzDirX1.Image")));
            this.opzDirX1.Location = new System.Drawing.Point(6, 10);
            this.opzDirX1.Name = "opzDirX1";
            this.opzDirX1.Size = new System.Drawing.Size(41, 41);
            this.opzDirX1.TabIndex = 0;
            this.opzDirX1.Tag = "Up";
            this.opzDirX1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzDirX1.UseVisualStyleBackColor = true;
            // 
            // opzDirX0
            // 
            this.opzDirX0.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzDirX0.AutoSize = true;
            this.opzDirX0.Checked = true;
            this.opzDirX0.Image = ((System.Drawing.Image)(resources.GetObject("opzDirX0.Image")));
            this.opzDirX0.Location = new System.Drawing.Point(6, 57);
            this.opzDirX0.Name = "opzDirX0";
            this.opzDirX0.Size = new System.Drawing.Size(41, 41);
            this.opzDirX0.TabIndex = 1;
            this.opzDirX0.TabStop = true;
            this.opzDirX0.Tag = "Dwn";
            this.opzDirX0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzDirX0.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.opzXY3);
            this.groupBox2.Controls.Add(this.opzXY2);
            this.groupBox2.Controls.Add(this.opzXY1);
            this.groupBox2.Controls.Add(this.opzXY0);
            this.groupBox2.Location = new System.Drawing.Point(76, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(97, 109);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // opzXY3
            // 
            this.opzXY3.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzXY3.AutoSize = true;
            this.opzXY3.Image = ((System.Drawing.Image)(resources.GetObject("opzXY3.Image")));
            this.opzXY3.Location = new System.Drawing.Point(53, 10);
            this.opzXY3.Name = "opzXY3";
            this.opzXY3.Size = new System.Drawing.Size(41, 41);
            this.opzXY3.TabIndex = 1;
            this.opzXY3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzXY3.UseVisualStyleBackColor = true;
            // 
            // opzXY2
            // 
            this.opzXY2.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzXY2.AutoSize = true;
            this.opzXY2.Image = ((System.Drawing.Image)(resources.GetObject("opzXY2.Image")));
            this.opzXY2.Location = new System.Drawing.Point(53, 57);
            this.opzXY2.Name = "opzXY2";
            this.opzXY2.Size = new System.Drawing.Size(41, 41);
            this.opzXY2.TabIndex = 3;
            this.opzXY2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzXY2.UseVisualStyleBackColor = true;
            // 
            // opzXY1
            // 
            this.opzXY1.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzXY1.AutoSize = true;
            this.opzXY1.Image = ((System.Drawing.Image)(resources.GetObject("opzXY1.Image")));
            this.opzXY1.Location = new System.Drawing.Point(6, 10);
            this.opzXY1.Name = "opzXY1";
            this.opzXY1.Size = new System.Drawing.Size(41, 41);
            this.opzXY1.TabIndex = 0;
            this.opzXY1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzXY1.UseVisualStyleBackColor = true;
            // 
            // opzXY0
            // 
            this.opzXY0.Appearance = System.Windows.Forms.Appearance.Button;
            this.opzXY0.AutoSize = true;
            this.opzXY0.Checked = true;
            this.opzXY0.Image = ((System.Drawing.Image)(resources.GetObject("opzXY0.Image")));
            this.opzXY0.Location = new System.Drawing.Point(6, 57);
            this.opzXY0.Name = "opzXY0";
            this.opzXY0.Size = new System.Drawing.Size(41, 41);
            this.opzXY0.TabIndex = 2;
            this.opzXY0.TabStop = true;
            this.opzXY0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzXY0.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Dir0_T1");
            this.imageList1.Images.SetKeyName(1, "Dir0_T2");
            this.imageList1.Images.SetKeyName(2, "Dir0_T3");
            this.imageList1.Images.SetKeyName(3, "Dir0_T4");
            this.imageList1.Images.SetKeyName(4, "Dir1_T1");
            this.imageList1.Images.SetKeyName(5, "Dir1_T2");
            this.imageList1.Images.SetKeyName(6, "Dir1_T3");
            this.imageList1.Images.SetKeyName(7, "Dir1_T4");
            this.imageList1.Images.SetKeyName(8, "Notset");
            this.imageList1.Images.SetKeyName(9, "Up");
            // 
            // cmdOk
            // 
            this.cmdOk.Image = Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(1, 117);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(92, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(95, 117);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(92, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // frmGeoAdd
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(189, 144);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGeoAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Task New Geom & Add";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
