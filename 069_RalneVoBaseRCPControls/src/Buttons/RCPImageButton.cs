/*
 * Paints one image, supplied by the caller, centered over the RCPButton background. The image is
 * scaled to fit a box whose width and height are a fraction of the control's size. Setting Image
 * or either reduction factor calls BuildReleasedPressedAndDisabledImages to refresh the per-state
 * image caches. The released and pressed caches point to the caller's image, and the disabled
 * cache is a black-and-white copy that this control owns. When painting, the base background is
 * drawn first, then UpdateDisplayedImage picks the image and factor for the current ButtonState
 * and draws them. Changes to state or to Enabled only trigger a repaint; they leave the cached
 * images as they are.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base;
using RalneVo.Base.Drawing;

namespace RalneVo.Base.RCPControls.Buttons 
{
    /// <remarks>
    /// Pulsante con immagine
    /// </remarks>
	[ToolboxBitmap(typeof(System.Windows.Forms.Button))]
	public class RCPImageButton : RCPButton 
	{
        private static class DebugInfo
        {
            internal static bool General = true;
        }

		/// <summary>
		/// Bounds that AssureWithinLimits applies to both reduction factors. A factor is the share
		/// of the control's width and height that the image may occupy.
		/// </summary>
		private const double MinImageReductionFactor = 0.3;
		private const double MaxImageReductionFactor = 0.9;
		/// <summary>
		/// Kept as strings so the same constants can feed both the DefaultValue attributes of the
		/// factor properties and the field initializers below.
		/// </summary>
		private const string DEFAULT_RELEASEDBUTTON_IMAGEREDUCTIONFACTOR = "0.9";
		private const string DEFAULT_PRESSEDBUTTON_IMAGEREDUCTIONFACTOR = "0.8";
		/// <summary>
		/// Parsed with the invariant culture so that "0.9" is read with '.' as the decimal
		/// separator, whatever the current culture is.
		/// </summary>
		private double releasedButtonImageReductionFactor = Double.Parse(DEFAULT_RELEASEDBUTTON_IMAGEREDUCTIONFACTOR,System.Globalization.CultureInfo.InvariantCulture);
		private double pressedButtonImageReductionFactor = Double.Parse(DEFAULT_PRESSEDBUTTON_IMAGEREDUCTIONFACTOR,System.Globalization.CultureInfo.InvariantCulture);

		/// <summary>
		/// The image as the caller supplied it. The released and pressed caches hold this same
		/// reference, and the control never disposes it.
		/// </summary>
		private Image imageSetByUser;
		/// <summary>
		/// Black-and-white copy made by ImageUtilities.GetBlackAndWhiteOf. Unlike the other caches
		/// it belongs to this control, which disposes it before replacing or clearing it.
		/// </summary>
		private Image disabledButtonImage;
		private Image releasedButtonImage;
		private Image pressedButtonImage;

		#region PROPERTIES

        /// <remarks>
        /// L'immagine da visualizzare sul pulsante.
        /// </remarks>
		[DefaultValue(typeof(Image), "")]
		[Category("Appearance")]
		[Description("L'immagine che viene visualizzata sul controllo.")]
		public Image Image
		{
            get { return imageSetByUser; }
            set
            {
                imageSetByUser = value;
                // Rebuilds every cache, including the black-and-white copy, so the new image is
                // used in all states. A null value clears all three caches instead.
                BuildReleasedPressedAndDisabledImages(ImagesToUpdateMask.ForAllStatuses);
                Invalidate();
            }
		}


        //Return a value is between arguments values
	    private double AssureWithinLimits(double reductionFactorValue)
	    {
	        // Clamps the value into [0.3, 0.9]: 0.1 becomes 0.3, 1.5 becomes 0.9, and 0.75 passes
	        // unchanged.
	        if(reductionFactorValue < MinImageReductionFactor)
	            return MinImageReductionFactor;
	        else if(reductionFactorValue > MaxImageReductionFactor)
	            return MaxImageReductionFactor;
            else
	            return reductionFactorValue;
	    }

        /// <remarks>
        /// La dimensione rilasciata dell'immagine.
        /// </remarks>
		[DefaultValue(typeof(double), DEFAULT_RELEASEDBUTTON_IMAGEREDUCTIONFACTOR)]
		[Category("Appearance")]
		[Description("Fattore di riduzione dell'immagine nello stato Released.")]
		public double ReleasedButtonImageReductionFactor
		{
			get { return releasedButtonImageReductionFactor; }
			set 
			{
				// Out-of-range input is clamped rather than rejected, so reading the property back
				// can return a different value than the one assigned.
				value = AssureWithinLimits(value);
				releasedButtonImageReductionFactor = value; 
				BuildReleasedPressedAndDisabledImages(ImagesToUpdateMask.ForReleasedStatus);
				// The factor is read only at paint time, in UpdateDisplayedImage. A repaint is
				// needed only when the button is currently shown in the state this factor applies
				// to.
				if (base.ButtonState == RCPButtonState.Released)
					Invalidate();
			}
		}


        /// <remarks>
        /// La dimensione premuta dell'immagine.
        /// </remarks>
		[DefaultValue(typeof(double), DEFAULT_PRESSEDBUTTON_IMAGEREDUCTIONFACTOR)]
		[Category("Appearance")]
		[Description("Fattore di riduzione dell'immagine nello stato Pressed.")]
		public double PressedButtonImageReductionFactor
		{
			get { return pressedButtonImageReductionFactor; }
			set 
			{
				value = AssureWithinLimits(value);
				pressedButtonImageReductionFactor = value;
				BuildReleasedPressedAndDisabledImages(ImagesToUpdateMask.ForPressedStatus);
				// Same rule as the released factor: a repaint is needed only if the button is
				// currently pressed.
				if (base.ButtonState == RCPButtonState.Pressed)
					Invalidate();
			}
		}


        /// <remarks>
        /// Lo stato di abilitazione del pulsante.
        /// </remarks>
		[DefaultValue(typeof(bool), "true")]
		[Category("Behaviour")]
		[Description("Stato di abilitazione del pulsante.")]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set 
			{ 
				// Skipping an unchanged value avoids a redundant repaint. Because the property
				// hides the base one with new, code that sets Enabled through an RCPButton or
				// Control reference reaches base.Enabled directly and skips this Invalidate.
				if(value.Equals(base.Enabled))
					return;

				base.Enabled = value;

				Invalidate();
			}
		}



		/// <summary>
		/// Only the setter is overridden, so reads use the base getter. A change repaints so
		/// UpdateDisplayedImage can switch to that state's image and factor.
		/// </summary>
		public override RCPButtonState ButtonState
		{
			set
			{
				if(value.Equals(base.ButtonState))
					return;
		
				base.ButtonState = value;

				Invalidate();
			}
		}

		#endregion PROPERTIES


		#region CONSTRUCTOR

		/// <remarks>
		/// Inizializza una nuova istanza di RCPImageButton.
		/// </remarks>
		public RCPImageButton() 
		{
		}

		#endregion CONSTRUCTOR

		#region IMPLEMENTATION

		/// <summary>
		/// Draws the base background first so the image is drawn on top of it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// centers the image over the button
			UpdateDisplayedImage(e);
		}

		private void UpdateDisplayedImage(PaintEventArgs e)
		{
			Image bsImage;
			int rWidth;
			int rHeight;

			// calculates button state
			if(ButtonState == RCPButtonState.Released)
			{
				// Example: a 100x60 button with factor 0.9 gives a 90x54 box. The int cast
				// truncates, so 0.9 x 75 = 67.5 becomes 67.
				rWidth = (int)(this.Width * releasedButtonImageReductionFactor);
				rHeight = (int)(this.Height * releasedButtonImageReductionFactor);
				bsImage = releasedButtonImage;
			}
			else if(ButtonState == RCPButtonState.Pressed)
			{
				rWidth = (int)(this.Width * pressedButtonImageReductionFactor);
				rHeight = (int)(this.Height * pressedButtonImageReductionFactor);
				bsImage = pressedButtonImage;
			}
			else
			{
                // Any state other than Released or Pressed shows the black-and-white image, sized
                // with the released factor.
                rWidth = (int)(this.Width * releasedButtonImageReductionFactor);
                rHeight = (int)(this.Height * releasedButtonImageReductionFactor);
                bsImage = disabledButtonImage;
			}

			// With no image set, only the background is painted.
			if(bsImage != null)
			{
				// center the image in the button
				Size iSize = ImageUtilities.GetResizedSizeToFixMaxSize(bsImage.Size, new Size(rWidth, rHeight));

				// calculates image position
				int x = (Size.Width - iSize.Width)/2;
				// Centers the resized image. A 100x60 control with a 90x50 image gives x = 5 and y
				// = 5; odd differences round down.
				int y = (Size.Height - iSize.Height)/2;

				// draw image
				e.Graphics.DrawImage(bsImage, x, y, iSize.Width, iSize.Height);
			}
		}

		/// <remarks>
		/// Crea le immagini, 
		/// Released e Pressed sono l'immagine impostata dall'utente, 
		/// Disabled è il Black And White dell'immagine Released.
		/// </remarks>
		/// <param name="imagesToUpdateMask">Specifica quali devono essere creati: Released, Pressed, Disabled.</param>
		private void BuildReleasedPressedAndDisabledImages(ImagesToUpdateMask imagesToUpdateMask)
		{
			// A null image clears the cached images, so nothing from a previous value is painted.
			if (imageSetByUser != null)
			{
                // Each flag is tested separately, so one call can rebuild several caches.
                // ForAllStatuses sets all three bits.
                if ((imagesToUpdateMask & ImagesToUpdateMask.ForReleasedStatus) == ImagesToUpdateMask.ForReleasedStatus)
                {
                    releasedButtonImage = imageSetByUser;
                    if (disabledButtonImage != null)
                        disabledButtonImage.Dispose();
                    // The black-and-white copy is derived from the released image, so it is
                    // regenerated whenever that image is.
                    disabledButtonImage = ImageUtilities.GetBlackAndWhiteOf(releasedButtonImage);
                }


                if ((imagesToUpdateMask & ImagesToUpdateMask.ForPressedStatus) == ImagesToUpdateMask.ForPressedStatus)
                    pressedButtonImage = imageSetByUser;


                // Disabled alone regenerates the copy from the current released image. When
                // Released was also requested, the copy was already built above, and the inner
                // check keeps it from being built twice.
                if ((imagesToUpdateMask & ImagesToUpdateMask.ForDisabledStatus) == ImagesToUpdateMask.ForDisabledStatus)
                    if ((imagesToUpdateMask & ImagesToUpdateMask.ForReleasedStatus) != ImagesToUpdateMask.ForReleasedStatus)
                    {
                        if (disabledButtonImage != null)
                            disabledButtonImage.Dispose();
                        disabledButtonImage = ImageUtilities.GetBlackAndWhiteOf(releasedButtonImage);
                    }
			}
			else
			{
				// Only the black-and-white copy is disposed, because the released and pressed
				// caches merely referenced the caller's image.
				if (disabledButtonImage != null)
					disabledButtonImage.Dispose();
				disabledButtonImage = null;
				releasedButtonImage = null;
				pressedButtonImage = null;
			}
		}

		#endregion IMPLEMENTATION

        /// <remarks>
        /// Serialize in string
        /// </remarks>
        /// <returns>Serialized string</returns>
        public override string ToString()
        {
            // Appends a fixed marker to the base text, giving "<base text>: IMAGE".
            return base.ToString() + ": IMAGE";
        }

        /// <remarks>
        /// Specifica le immagini da creare.
        /// </remarks>
        [Flags]
        private enum ImagesToUpdateMask
        {
            None = 0,
            ForReleasedStatus = 0x1,
            ForPressedStatus = 0x2,
            ForDisabledStatus = 0x4,
            /// <summary>
            /// Equals 0x7, the combination used when the image itself changes.
            /// </summary>
            ForAllStatuses = ForReleasedStatus | ForPressedStatus | ForDisabledStatus
        }
	}
}
