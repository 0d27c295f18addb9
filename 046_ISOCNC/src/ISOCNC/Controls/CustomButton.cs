using System;
using System.Drawing;
using System.Windows.Forms;

namespace ISOCNC.Controls {
    using RalneVo.Base.RCPControls.Buttons;

    using RalneVo.Base.AccessLevelManagement;
    using static ISOCNC.ConfigXML.ISOCNCConfigFile;

    /// <summary>The View utilized to define (execute) the available Work Methods
    /// in the User Interface.</summary>
    public class CustomButton : RCPImageButton
    {
        protected static class DebugInfo { internal static Boolean IsInitialized = true; }

        /// <summary>Contains the currently supported button attributes.</summary>
        protected static class ButtonAttributes
        {
            internal static Size DefaultSize = new Size(80, 80);
            internal static Size MaxImageSize = new Size(64, 64);
            internal static Padding DefaultPadding = new Padding(1);

            /// <summary>Check if the Image fits within the ButtonArea</summary>
            internal static Boolean IsWithinLimit(Image image)
            {
                // Both sides must be strictly below 64, so a picture of exactly 64 by 64, or one
                // that is 64 wide, is treated as over the limit and redrawn.
                return (image.Size.Width < ButtonAttributes.MaxImageSize.Width)
                    && (image.Size.Height < ButtonAttributes.MaxImageSize.Height);
            }

            /// <summary>Scale the Image to fit into the ButtonArea</summary>
            /// <remarks>
            /// Note that the final image is scaled to always keep the Size attribute 
            /// assigned to the ButtonArea. This implies that the final image might be heavily destorted
            /// if it is not quadratic; from its original aspect ratio.
            /// </remarks>
            internal static Image ResizeImage(Image image)
            {
                // The result is always exactly MaxImageSize, 64 by 64, whatever the source aspect
                // ratio; a 128 by 32 picture is stretched to a square.
                Image finalImage = new Bitmap(ButtonAttributes.MaxImageSize.Width, ButtonAttributes.MaxImageSize.Height);
                using (Graphics graphics = System.Drawing.Graphics.FromImage(finalImage))
                {
                    // Drawing into the fixed target rectangle is what does the scaling.
                    graphics.DrawImage(image, 0, 0, ButtonAttributes.MaxImageSize.Width, ButtonAttributes.MaxImageSize.Height);
                }
                return finalImage;
            }
        }

        String FilePath_;
        AccessLevel ShowAccessLevel_;
        Boolean Hidden_;

        /// <summary>Load the Bitmap or Icon to the ToolButton.</summary>
        Image LoadImage(String imageFile, String iso)
        {
            // The order of fallbacks is the configured picture, then the icon associated with the
            // program file, then the default application icon, so the button never ends up without
            // an image.
            Image finalImage = null; Boolean failed = false;
            if(imageFile != null) {
                try
                {
                    finalImage = new Bitmap(imageFile);
                    if (!ButtonAttributes.IsWithinLimit(finalImage))
                    {
                        using (Image original = finalImage)
                        {
                            finalImage = ButtonAttributes.ResizeImage(original);
                        }
                    }
                }
                catch
                {
                    // An unreadable or missing picture file makes the Bitmap constructor throw,
                    // and this moves loading on to the file icon instead.
                    failed = true;
                }
            } else {
                failed = true;
            }
            if(failed) {
                try
                {
                    // This throws when the program file path is null or does not exist, which
                    // lands in the default icon below.
                    using (Icon icon = Icon.ExtractAssociatedIcon(iso))
                    {
                        finalImage = icon.ToBitmap();
                    }
                }
                catch
                {
                    finalImage = SystemIcons.Application.ToBitmap();
                }
            }
            return finalImage;
        }

        /// <param name="buttonConfiguration">App. level XML defintions of the buttons</param>
        public CustomButton(CustomButtonData buttonConfiguration)
        {
            FilePath_ = buttonConfiguration.FilePath;
            ShowAccessLevel_ = buttonConfiguration.ShowAccessLevel;
            Hidden_ = buttonConfiguration.Hidden;
            // The program file path doubles as the source of the fallback icon.
            Image = LoadImage(buttonConfiguration.ImageFilePath, buttonConfiguration.FilePath);
            Size = ButtonAttributes.DefaultSize;
        }


        /// <summary>Names of Related Isocnc files to Execute.</summary>
        public String FilePath
        {
            get { return FilePath_; }
        }

        public Boolean IsVisible(AccessLevel accessLevel)
        {
            // Hidden takes precedence over any access level; otherwise the button shows only when
            // the user's level is at least the configured one.
            return Hidden_ ? false : accessLevel >= ShowAccessLevel_;
        }

        /// <returns>this.ToString</returns>
        public override String ToString()
        {
            return "Path:" + FilePath_ + ", Visible:" + ShowAccessLevel_ + ", Hidden:" + Hidden_;
        }
    }
}
