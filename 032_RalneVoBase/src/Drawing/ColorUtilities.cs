/*
 * Static helpers that invert a color's R, G and B channels or reduce the color to a weighted gray.
 */
using System.Drawing;

namespace RalneVo.Base.Drawing
{
    public static class ColorUtilities
    {
        #region - public methods -

        /// <summary>
        /// Alpha is kept; e.g. (255, 10, 200, 255) gives (255, 245, 55, 0).
        /// </summary>
        public static Color GetComplemantary(Color originalColor)
        {
            int rComplementaryValue = 255 - originalColor.R;
            int gComplementaryValue = 255 - originalColor.G;
            int bComplementaryValue = 255 - originalColor.B;

            Color complementaryColor = Color.FromArgb(originalColor.A, rComplementaryValue, gComplementaryValue, bComplementaryValue);

            return complementaryColor;
        }

        /// <summary>
        /// The weights sum to 1, so the gray stays within 0..255. The int cast truncates: e.g.
        /// (100, 200, 50) gives 153.5, hence 153. The result is opaque whatever the input alpha.
        /// </summary>
        public static Color TransformToBW(Color originalColor)
        {
            // covert color to gray scale: http://support.microsoft.com/kb/315791

            int GSval = (int)(originalColor.R*0.30 + originalColor.G*0.59 + originalColor.B*0.11);

            // Equal parts of Red, Green, and Blue make up Grayscale color
            return Color.FromArgb(GSval, GSval, GSval);
        }

        #endregion

    }

}
