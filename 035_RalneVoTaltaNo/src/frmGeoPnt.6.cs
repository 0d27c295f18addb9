using System.Windows.Forms;

using RalneVo.CadSquare;

namespace RalneVo.TaltaNo
{
    public partial class frmGeoPnt : Form
    {
    }
}
