/*
 * Holds one piece's file name, its three dimensions, an X/Y works offset and its lists of works
 * and DXF lines, and can hand out a copy of that record.
 */
using Microsoft.VisualBasic;
using System.Collections.Generic;

using System.Windows.Forms;



namespace Bratelix.Services.v2
{
    internal class DxfPieceDimensions
    {
        public string FileName;
        public double Length;
        public double Width;
        public double Thickness;
        public double OffsetWorksX;
        public double OffsetWorksY;
        public List<object> Works;
        public List<DxfLine> Lines;

        /// <summary>
        /// The scalar fields are copied, but Works and Lines are assigned by reference, so the copy
        /// and the original share the same two lists.
        /// </summary>
        public object GetCopy()
        {
            var Pce = new DxfPieceDimensions();
            Pce.FileName = FileName;
            Pce.Length = Length;
            Pce.Width = Width;
            Pce.Thickness = Thickness;
            Pce.OffsetWorksX = OffsetWorksX;
            Pce.OffsetWorksY = OffsetWorksY;
            Pce.Works = Works;
            Pce.Lines = Lines;
            return Pce;
        }
    }
}
