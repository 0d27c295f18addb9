/*
 * Shows a customer logo from the CUSTOM folder under TpaIni.GetDirCadConfig(). The static
 * constructor fixes the path once: logocust.bmp if it exists, otherwise the logocust.png path
 * whether or not that file exists. Each instance loads the image, hides the picture and shows a
 * message if either side exceeds 256 pixels, otherwise puts it into the image list and sizes the
 * picture box and control to it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using System.IO;
namespace RalneVo.WSC.v2
{
	public class LogoCustom : System.Windows.Forms.UserControl
	{
		//Custom logo file path
		private static string _logoFile;
        private static bool  _pngLoaded;
		private System.Windows.Forms.PictureBox logoCustomer;
		private System.Windows.Forms.ImageList imgListLogoCustomer;
		/// <summary>
		///  Custom logo file path
		/// </summary>
		static LogoCustom()
		{
            _pngLoaded = false;
            if (File.Exists(TpaIni.GetDirCadConfig() + "\\CUSTOM\\logocust.bmp"))
            {
                _logoFile = TpaIni.GetDirCadConfig() + "\\CUSTOM\\logocust.bmp";
            }
            else
            {
                _logoFile = TpaIni.GetDirCadConfig() + "\\CUSTOM\\logocust.png";
                // Means the PNG path was chosen, not that an image was loaded; it picks the
                // transparency key.
                _pngLoaded = true;
            }
			_logoFile = (_logoFile.StartsWith("\\\\") ? "\\" : "") + _logoFile.Replace("\\\\","\\");
		}
		public LogoCustom():base()
		{
            // This call is required by the Windows Form Designer.
            InitializeComponent();

			if(File.Exists(_logoFile))
			{
                Image  img = Image.FromFile(_logoFile);
                Size s = img.Size;
				// For example 300x100 is rejected because the width exceeds 256, while 256x256 is
				// accepted.
				if(s.Width>256 || img.Size.Height>256)
				{
					logoCustomer.Visible = false;
					MessageBox.Show("Custom Logo Size is out of bound (256x256 pixel). File " + _logoFile + " must be resize.");
					img.Dispose();
					return;
				}
				// Set before adding, since the image list stores images at its ImageSize and the
				// 147x45 designer size would stretch the logo.
				imgListLogoCustomer.ImageSize = img.Size;
                if (_pngLoaded)
                {
                    imgListLogoCustomer.Images.Add(img, Color.Transparent);
                }
                else
                {
                    imgListLogoCustomer.Images.Add(img,Color.White);
                }
				logoCustomer.Image = imgListLogoCustomer.Images[0];
				logoCustomer.Size = img.Size;
				img.Dispose();
				this.Width = logoCustomer.Left + logoCustomer.Width;
				this.Height = logoCustomer.Top + logoCustomer.Height;
			}
			else
			{
				logoCustomer.Visible = false; 
			}
		}
		public static string LogoFile{get{return _logoFile;}}
        
        
		
		public static bool ExistLogoCustom
		{
			get
			{
				// Checked at each call, since LogoFile may name a PNG that does not exist.
				return File.Exists(_logoFile);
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
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.logoCustomer = new System.Windows.Forms.PictureBox();
			this.imgListLogoCustomer = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.logoCustomer)).BeginInit();
			this.SuspendLayout();
			// 
			// logoCustomer
			// 
			this.logoCustomer.Location = new System.Drawing.Point(0, 0);
			this.logoCustomer.Name = "logoCustomer";
			this.logoCustomer.Size = new System.Drawing.Size(147, 45);
			this.logoCustomer.TabIndex = 1;
			this.logoCustomer.TabStop = false;
			// 
			// imgListLogoCustomer
			// 
			this.imgListLogoCustomer.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListLogoCustomer.ImageSize = new System.Drawing.Size(147, 45);
			this.imgListLogoCustomer.TransparentColor = System.Drawing.Color.White;
			// 
			// LogoCustom
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.logoCustomer);
			this.Name = "LogoCustom";
			this.Size = new System.Drawing.Size(149, 45);
			((System.ComponentModel.ISupportInitialize)(this.logoCustomer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
