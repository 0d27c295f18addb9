/*
 * Shows a logo image loaded from disk, shrunk to fit a given box while keeping its aspect ratio.
 * Initialize checks the path first and stops early when Initializable is false. Otherwise it sizes
 * the control, loads a private copy of the file, and scales it down through
 * ResizeImageRatioFriendly only when it is too large. It then swaps the copy into the picture box
 * and disposes the image it replaced. Dispose also releases the image still being shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
namespace ISOCNC.Controls
{
    public sealed class BuilderLogo : UserControl
    {
        #region || FIELDS ||
        private System.ComponentModel.IContainer components;
        private PictureBox LogoPictureBox;
        #endregion
        #region || PROPERTIES ||
        public bool Initializable { get; set; }
        #endregion
        #region || CONSTRUCTOR ||
        public BuilderLogo(bool forInitialization)
        {
            // Starts true, so Initialize loads an image until a caller sets this to false.
            this.Initializable = true;
            this.InitializeComponent();
        }
        #endregion
        #region || METHODS ||
        /// <summary>
        /// Reads the logo image from the given path and
        /// renders it on the Logo picturebox if
        /// Initializable property value is True!
        /// </summary>
        public void Initialize(string path, int width, int height)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(
                      "Image path cannot be empty/null!");
            }
            else if (!File.Exists(path))
            {
                throw new FileNotFoundException(
                    "Image not found under: "
                    + path
                    + ".\nPlease supply an existing Image and try again!");
            }
            // The path checks above run first, so a bad path throws even when loading is switched
            // off.
            if (!Initializable)
            {
                return;
            }
            
            // The picture box is anchored on all four sides, so it grows or shrinks with the
            // control.
            Height = height;
            Width = width;
            Image image;
            // Copying into a new Bitmap and disposing the file-backed one releases the file, which
            // GDI+ keeps locked while that bitmap lives.
            using (Bitmap fileImage = new Bitmap(path))
            {
                image = new Bitmap(fileImage);
            }
            // Images that fit in both directions keep their own size; the CenterImage mode centers
            // them.
            if (height < image.Size.Height || width < image.Size.Width)
            {
                image = ResizeImageRatioFriendly( image, width, height );
            }
            // The old image is disposed only after the box points at the new one, so the box never
            // holds a disposed image.
            Image oldImage = LogoPictureBox.Image;
            LogoPictureBox.Image = image;
            LogoPictureBox.InitialImage = image;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
        
        /// <summary>
        /// Fits to the width first, then to the height if needed. Example: 200x200 into 150x40
        /// gives a height of 150, which is over 40, so the result is 40x40. A 400x100 image into
        /// the same box becomes 150x37 after integer division.
        /// </summary>
        private Image ResizeImageRatioFriendly(Image originalImage, long width, long height)
        {
            // Two half-turns leave the pixels unchanged, but RotateFlip drops any embedded
            // thumbnail. GetThumbnailImage therefore scales the full image instead.
            originalImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            originalImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            int newwidth = (int)width; // set the width u wish
            int newheight = (originalImage.Height * newwidth) / originalImage.Width;
            if (newheight > height) // check if the newheight is higher than your max height
            {
                newwidth = (originalImage.Width * (int)height) / originalImage.Height; // set the width u wish
                newheight = (int)height;
            }
            Image newImage = originalImage.GetThumbnailImage(newwidth, newheight, null, new IntPtr());
            // Disposes the image passed in, so callers must use only the returned one.
            originalImage.Dispose();
            return newImage; // this gives you the proper size
        }
        
        #region || PREVENT NESTING HEAVEN ||
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The image is disposed here explicitly because disposing a PictureBox does not
            // dispose its Image.
            if (disposing && LogoPictureBox != null && LogoPictureBox.Image != null)
            {
                LogoPictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region || COMPONENT DESIGNER GENERATED CODE ||
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoPictureBox.Location = new System.Drawing.Point(3, 0);
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.Size = new System.Drawing.Size(143, 38);
            this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.LogoPictureBox.TabIndex = 0;
            this.LogoPictureBox.TabStop = false;
            // 
            // BuilderLogo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LogoPictureBox);
            this.Name = "BuilderLogo";
            this.Size = new System.Drawing.Size(149, 41);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
