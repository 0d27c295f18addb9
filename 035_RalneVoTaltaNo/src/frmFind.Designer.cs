using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadOpti.v2;
namespace RalneVo.TaltaNo
{
	public partial class frmFind : Form
	{
		#region Definizioni

		private enum REPLACE_MODE : short
		{
			REPLACE_WORK = 0,
			REPLACE_PAR,
			REPLACE_PROP,
			REPLACE_VAR
		};
		#endregion
	}
}
