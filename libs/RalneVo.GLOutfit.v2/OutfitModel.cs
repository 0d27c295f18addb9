// The suite's outfit model library (RalneVo.GLOutfit.v2), with only what the tree's files use:
// a spindle of an outfit and its number.
namespace RalneVo.GLOutfit.v2
{
    public class OutfitModel
    {
        public class Spindle
        {
            /// <summary>The spindle's tool-change number.</summary>
            public int Number;
        }
    }
}
