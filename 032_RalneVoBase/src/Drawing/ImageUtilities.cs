using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.Drawing {

	public static class ImageUtilities {

		#region - public methods -

		/// <summary>
		/// Pixels whose alpha equals that of Color.Transparent, which is 0, are left transparent in
		/// the new bitmap; the input must be a Bitmap.
		/// </summary>
		public static Image GetBlackAndWhiteOf(Image inputImage) {

			Bitmap sourceBitmap = inputImage as Bitmap;
			Bitmap outputBitmap = new Bitmap(inputImage.Width, inputImage.Height);

			for(int x = 0; x < outputBitmap.Width; ++x) {
				for(int y = 0; y < outputBitmap.Height; ++y) {
					System.Drawing.Color sourceBitmapPixelColor = sourceBitmap.GetPixel(x,y);

					if(sourceBitmapPixelColor.A != (Color.Transparent).A) {
						outputBitmap.SetPixel(x, y, ColorUtilities.TransformToBW(sourceBitmapPixelColor));
					}
				}
			}

			return outputBitmap;
		}

        /// <summary>
        /// Shrinks while keeping the aspect ratio, width first and then height, e.g. 400x200 with
        /// max 100x100 gives 100x50; sizes already inside are not enlarged.
        /// </summary>
        public static Size GetResizedSizeToFixMaxSize(Size originalSize, Size maxSize) {
            // make sure that the resizing operation works on a fixed porportion size
            FixedProportionSize fpsz = new FixedProportionSize(originalSize);

            // resize the fixed proportion size, to have it ready to be used with the protected instance
            if(fpsz.Width > maxSize.Width) {
                fpsz.Width = maxSize.Width;
            }
            if(fpsz.Height > maxSize.Height) {
                fpsz.Height = maxSize.Height;
            }

            return new Size(fpsz.Width, fpsz.Height); 
        }

		public static Image GetResizedImageToFitMaxSize(Image originalImage, Size maxSize) {
			// first force to reset the original image
			Image resetImage = (Image)originalImage.Clone();
			// Two half-turns leave the pixels as they were, but make the clone be handled as a
			// fresh image before the thumbnail is taken.
			resetImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
			resetImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

			// make sure that the resizing operation works on a fixed porportion size
			FixedProportionSize fpsz = new FixedProportionSize(resetImage.Size);

			// resize the fixed proportion size, to have it ready to be used with the protected instance
			if(fpsz.Width > maxSize.Width) {
				fpsz.Width = maxSize.Width;
			}
			if(fpsz.Height > maxSize.Height) {
				fpsz.Height = maxSize.Height;
			}

			// The thumbnail has the proportional size computed above, e.g. 400x200 with max
			// 100x100 gives 100x50.
			Image thumbnail = resetImage.GetThumbnailImage(fpsz.Width, fpsz.Height, null, IntPtr.Zero);
			resetImage.Dispose();
			return thumbnail;
		}

		#endregion

	}

}
