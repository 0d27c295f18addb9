/*
 * A named X/Y/Z offset and area record, which SemaParameters matches as a file-name prefix.
 */
using Microsoft.VisualBasic;

namespace Bratelix.Services.v2
{
    public class SemaOffsets
    {
        public string Name;
        public double OffsetX;
        public double OffsetY;
        public double OffsetZ;
        public int Area;
    }
}
