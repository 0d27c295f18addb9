using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo 
{
    public partial class frmPrTools : Form
	{
    }
}
