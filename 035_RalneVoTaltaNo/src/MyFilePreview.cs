/*
 * Previews a piece file in a small tool window. Each time the form is activated, it loads the file
 * named by PreviewFileName into the shared CommonSet.mAuxPiece and can override the piece's
 * dimensions or run variables on it before computing. It then shows the description, the formatted
 * dimensions and a drawing in the ctrlDraw control, which is bound to model slot 1. Once the piece
 * is drawn, a 15-second timer hides the form, and deactivation stops the timer and clears the
 * drawing. A user close becomes a hide that sets UserClosed, while any other close releases the
 * drawing and reinitializes model slot 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;

namespace RalneVo.TaltaNo
{
    public class MyFilePreview : System.Windows.Forms.Form
    {
        /// <summary>
        /// Prefixes the window title, so NumRow 3 with name "A" gives "3 - A".
        /// </summary>
        internal short NumRow = 1;
        short actLevel;
        CommonSet.SETPRGSET_SET actSetting;
        /// <summary>
        /// When zero, no CMPOPZ option is added at load; otherwise it goes either into the open
        /// options or to the deferred Compute call.
        /// </summary>
        internal long _bModoCompute = 0;
        /// <summary>
        /// When true, the values in prgDim are written into the piece after loading, and
        /// computation is deferred.
        /// </summary>
        internal bool _setDim = false;
        /// <summary>
        /// Holds the requested dimensions and is then overwritten with the dimensions read back, so
        /// it always ends holding the last displayed values.
        /// </summary>
        internal CAD_PNT3D prgDim;
        /// <summary>
        /// A non-empty value is run on the loaded piece as variables and, like _setDim, defers
        /// computation.
        /// </summary>
        internal string stVars = "";
        string previewFileName = "";
        string textFileName = "";
        bool userClosed = false;

        private System.ComponentModel.IContainer components;
        private ctrlDraw pbxPreview;
        private System.Windows.Forms.Label lblDescr;
        private System.Windows.Forms.Label lblDims;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Only stores the values; they reach the piece on the next ValidateFileName, and only if
        /// _setDim is true.
        /// </summary>
        internal void DimsSet(double dimL, double dimH, double dimS)
        {
            prgDim.PntSet(dimL, dimH, dimS);
        }
        internal string PreviewFileName
        {
            set
            {
                previewFileName = value;
            }
            get
            {
                return previewFileName;
            }
        }

        internal string TextFileName
        {
            set
            {
                textFileName = value;
            }
            get
            {
                return textFileName;
            }
        }

        /// <summary>
        /// Restituisce True se Utente ha chiuso il preveiw
        /// </summary>
        internal bool UserClosed
        {
            set
            {
                userClosed = value;
            }
            get
            {
                return userClosed;
            }
        }

        public MyFilePreview ()
        {
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();

            // Model slot 0 here is replaced by slot 1 in the Load handler, before the control is
            // initialized.
            pbxPreview.AttivaModel = 0;
            pbxPreview.AttivaPiece = 1;
            pbxPreview.IsOuterControl = true;
            pbxPreview.EnableMatchModel = false;
            pbxPreview.EnableMenu = false;
            pbxPreview.TabsVisible = false;
            // 15000 ms gives a 15-second auto-hide; ValidateFileName starts the timer only after a
            // successful draw.
            timer1.Interval = 15000;
            timer1.Enabled = false;

            this.Load += new System.EventHandler(this.MyFilePreview_Load);
            this.Activated += new System.EventHandler(this.MyFilePreview_Activated);
            this.Deactivate += new System.EventHandler(this.MyFilePreview_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyFilePreview_FormClosing);
        }

        /// <summary>
        /// Binds the control to model slot 1 and resets that model before initializing the control
        /// in piece-drawing mode.
        /// </summary>
        private void MyFilePreview_Load(object sender, System.EventArgs e)
        {
            pbxPreview.AttivaPiece = 1;
            pbxPreview.IsOuterControl = true;
            pbxPreview.AttivaModel = 1;
            CommonSet.mModelPrg[1].Initialize(false);
            pbxPreview.Initialize(false, false, ctrlDraw.MODE_DRAW.DRAW_PIECE);
            pbxPreview.locPanel.EnableInternalRotate3D = true;
            pbxPreview.locPanel.EnableInternalZoomKey = true;
            pbxPreview.locPanel.ViewLogo = false;
            this.UserClosed = false;
        }

        /// <summary>
        /// Every activation reloads and redraws, so the caller sets PreviewFileName and then
        /// activates the form to show a new piece.
        /// </summary>
        void MyFilePreview_Activated(object sender, System.EventArgs e)
        {
            this.UserClosed = false;
            ValidateFileName();
        }

        void MyFilePreview_Deactivate(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            pbxPreview.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_NONE);
        }

        void MyFilePreview_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The close is cancelled and the form only hidden, so the instance is reused; with the
            // name cleared, an activation before a new name is set fails the file check and hides
            // again.
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                PreviewFileName = "";
                this.UserClosed = true;
                try
                {
                    if (this.Visible)
                        this.Hide();
                    e.Cancel = true;
                }
                catch
                {
                }
            }
            else
            {
                // For any other reason the close proceeds, and the drawing and model slot 1 are
                // released first.
                this.UserClosed = false;
                pbxPreview.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_NONE);
                CommonSet.mModelPrg[1].Initialize(true);
            }
        }

        /// <summary>
        /// Visualizza il pzzo indicato nella property PreviewFileName
        /// </summary>
        internal void ValidateFileName()
        {
            // Stopping the timer first keeps a tick left over from the previous piece from hiding
            // the new one.
            timer1.Enabled = false;

            this.Text = "";
            lblDescr.Text = "";
            lblDims.Text = "Quote : ";
            pbxPreview.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_NONE);
            CommonSet.mModelPrg[1].Initialize(true);

            // -1 marks an empty or missing file so that FileLoad is skipped; any nonzero result
            // hides the form with the labels left cleared.
            Int16 retE=0;
            if (string.IsNullOrEmpty(PreviewFileName) || (!File.Exists(PreviewFileName)))
                retE=-1;

            // prepara pezzo aux
            CommonSet.mAuxPiece.FileClose();
            actLevel = CommonSet.CurrentPasswordLevel;
            CommonSet.mAuxPiece.PieceLevel = actLevel;
            Int16 codE = 0;
            // Example: with _setDim false, stVars empty and _bModoCompute 2, the options are
            // "UTENTE=S, CMPOPZ=2"; with _setDim true they are "UTENTE=N", and Compute runs after
            // the overrides.
            bool bcompute = true;
            if (_setDim || !string.IsNullOrEmpty(stVars))
                bcompute = false;
            string openOption = "UTENTE=" + (bcompute ? "S" : "N");
            if (bcompute && (_bModoCompute != 0))
                openOption = openOption + ", CMPOPZ=" + _bModoCompute.ToString();
            if (retE == 0)
                retE = CommonSet.mAuxPiece.FileLoad(PreviewFileName, openOption); 
            if (retE!=0)
            {
                if (this.Visible)
                    this.Hide();
                return;
            }
            if (_setDim)
            {
                CommonSet.mAuxPiece.SetDims(-1, prgDim.x, prgDim.y, prgDim.z);
            }
            if (!string.IsNullOrEmpty(stVars))
            {
                CommonSet.mAuxPiece.PieceRunVars(CAD_PIECESECT.ST_NULL, stVars, 0, 1, 1);   
            }
            if (!bcompute)
                CommonSet.mAuxPiece.Compute(_bModoCompute, 0, "");
            if (!string.IsNullOrEmpty(TextFileName))
                this.Text = NumRow.ToString() + " - " + TextFileName;
            else
                this.Text = NumRow.ToString() + " - " + PreviewFileName;
            // A nonzero codE appends the level error marker to the dimensions label.
            CommonSet.mAuxPiece.GetDims(ref codE, ref prgDim.x, ref prgDim.y, ref prgDim.z);
            lblDescr.Text = CommonSet.mAuxPiece.PieceDescr;
            lblDims.Text = "Quote : " + CommonSet.FormattaQuota(prgDim.x, 2, false) + "x" +
                                        CommonSet.FormattaQuota(prgDim.y, 2, false) + "x" +
                                        CommonSet.FormattaQuota(prgDim.z, 2, false) +
                    (codE == 0 ? "" : " *ERRORE LIVELLO* ");

            CommonSet.ReadSectSpecPiece(false, ref actSetting);
            // actGradd is forced to 1 whatever the stored section setting holds.
            actSetting.actGradd = 1;
            pbxPreview.InitFromPiece(false, actSetting);
            pbxPreview.locPanel.SetAngleRotorner(0, 0, 0, 0);
            pbxPreview.DrawPiece(true, true, true, 
                (CommonSet.mDrawPiece ? CadPanelDraw.v2.enViewMode.VIEW_WIDTH :
                    CadPanelDraw.v2.enViewMode.VIEW_HEIGHT)
                , true);
            // The shared aux piece is closed once drawing is done, and the drawing stays in the
            // control.
            CommonSet.mAuxPiece.FileClose();
            timer1.Enabled = true;

        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // While hidden the tick does nothing, and the timer keeps running until the next
            // ValidateFileName or Deactivate.
            if (!this.Visible)
                return;
            timer1.Enabled = false;
            pbxPreview.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_NONE);
            this.Hide();
        }

        /// <summary>
        /// Disposes the container that owns timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The drawing fills the client area above two bottom-docked labels, and the window is
        /// limited to sizes between 250x16 and 550x550.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDescr = new System.Windows.Forms.Label();
            this.lblDims = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pbxPreview = new ctrlDraw();
            this.SuspendLayout();
            // 
            // lblDescr
            // 
            this.lblDescr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescr.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDescr.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblDescr.Location = new System.Drawing.Point(0, 313);
            this.lblDescr.Name = "lblDescr";
            this.lblDescr.Size = new System.Drawing.Size(454, 45);
            this.lblDescr.TabIndex = 2;
            // 
            // lblDims
            // 
            this.lblDims.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDims.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDims.Location = new System.Drawing.Point(0, 358);
            this.lblDims.Name = "lblDims";
            this.lblDims.Size = new System.Drawing.Size(454, 21);
            this.lblDims.TabIndex = 23;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pbxPreview
            // 
            this.pbxPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxPreview.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F);
            this.pbxPreview.Location = new System.Drawing.Point(0, 0);
            this.pbxPreview.Name = "pbxPreview";
            this.pbxPreview.Size = new System.Drawing.Size(454, 313);
            this.pbxPreview.TabIndex = 1;
            // 
            // MyFilePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 379);
            this.Controls.Add(this.pbxPreview);
            this.Controls.Add(this.lblDescr);
            this.Controls.Add(this.lblDims);
            this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(550, 550);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 16);
            this.Name = "MyFilePreview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
    }
}
