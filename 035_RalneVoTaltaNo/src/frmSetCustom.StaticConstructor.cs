/*
 * Calls RuntimeSupport.Loader.Initialize once, before the form class frmSetCustom is first used.
 */
using RalneVo.CadGeos;
using RalneVo.CadLibrary;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using RalneVo.CadPiece;

namespace RalneVo.TaltaNo
{
  public partial class frmSetCustom : Form
  {
    /// <summary>
    /// The runtime runs this once per application domain, before the first instance or static
    /// member access.
    /// </summary>
    static frmSetCustom()
    {
      RuntimeSupport.Loader.Initialize();
    }
  }
}
