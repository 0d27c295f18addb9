using System.Windows.Forms;

using RalneVo.CadTecno2;
using RalneVo.CadLibrary2.Geometry;
using RalneVo.CadGeos2;
using RalneVo.CadSquare;

namespace RalneVo.TaltaNo
{
    public partial class frmGeoPnt : Form
    {
    }
}
