// Written for 039 (the nesting options it loads from FldFlashNest.xml and defaults): no file
// of the tree held it. XML-serialised as it stands.
namespace Bratelix.Algoritmic.v2
{
    public class clNestingOptions
    {
        /// <summary>Opacity of the nesting preview, per cent.</summary>
        public int iOpacityPreview;
        public int iPackType;
        public int iRectTrys;
        public int iThicknessTrace;
        /// <summary>Colours as ARGB values.</summary>
        public int cBackgroundNestingColor;
        public int cHolesColor;
        public int cRoutingColor;
        public int cBladesColor;
        public int cFillColor;
        public double ExtPannelMeasure;
        public double DefaultLSlugs;
        public double DefaultHSlugs;
        /// <summary>Order of the work kinds in a nested panel.</summary>
        public float HolesSequence;
        public float ExternalMillingSequence;
        public float InternalMillingSequence;
        public float NoNestingMillingSequence;
    }
}
