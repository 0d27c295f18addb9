/*
 * Holds a color, its channel-wise complement and a grayscale version of each, and keeps all four
 * consistent. The constructor and the FirstColor setter derive the rest from the first color, and
 * the SecondColor setter derives them from the second, both through ColorUtilities. Inverting
 * twice returns the original (255 - (255 - x) = x), so setting either color leaves the pair
 * complementary.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.Base.Drawing {
    public class ComplementaryColorPair
    {
        #region - private member declaration -

        private Color firstColor;
        private Color secondColor;
        private Color greyScaleFirstColor;
        private Color greyScaleSecondColor;

        #endregion

        #region - public properties -

        public Color FirstColor
        {
            get
            {
                return firstColor;
            }
            set
            {
                // Color equality also compares name state, so Color.Red and an unnamed color with
                // the same ARGB count as different, and the recomputation simply runs.
                if (value == firstColor)
                    return;

                SetFirstColor(value);
            }
        }

        public Color SecondColor
        {
            get
            {
                return secondColor;
            }
            set
            {
                if (value == secondColor)
                    return;

                SetSecondColor(value);
            }
        }

        public Color GreyScaleFirstColor
        {
            get
            {
                return greyScaleFirstColor;
            }
        }

        public Color GreyScaleSecondColor
        {
            get
            {
                return greyScaleSecondColor;
            }
        }

        #endregion

        public ComplementaryColorPair(Color firstColor)
        {
            SetFirstColor(firstColor);
        }

        /// <summary>
        /// The second color must be derived before the grays, since greyScaleSecondColor is taken
        /// from it; e.g. first (10, 20, 30) gives second (245, 235, 225).
        /// </summary>
        private void SetFirstColor(Color firstColor)
        {
            this.firstColor = firstColor;
            this.secondColor = ColorUtilities.GetComplemantary(this.firstColor);
            this.greyScaleFirstColor = ColorUtilities.TransformToBW(this.firstColor);
            this.greyScaleSecondColor = ColorUtilities.TransformToBW(this.secondColor);
        }

        /// <summary>
        /// Mirror of SetFirstColor, with the second color as the source.
        /// </summary>
        private void SetSecondColor(Color secondColor)
        {
            this.secondColor = secondColor;
            this.greyScaleSecondColor = ColorUtilities.TransformToBW(this.secondColor);
            this.firstColor = ColorUtilities.GetComplemantary(this.secondColor);
            this.greyScaleFirstColor = ColorUtilities.TransformToBW(this.firstColor);
        }

        public override string ToString()
        {
            string fc = "first = " + firstColor.ToString();
            string sc = "second = " + secondColor.ToString();

            return fc + ", " + sc + "+ greyed versions...";
        }
    }

}
