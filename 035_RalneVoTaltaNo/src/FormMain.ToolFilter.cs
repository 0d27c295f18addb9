// FormMain.ToolFilterMatch, which the tool commands call and no file of this part declares:
// written from its callers.
using System.Windows.Forms;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	partial class FormMain
	{
		/// <summary>
		/// Chooses the works a tool command applies to: the selected works of the active face when
		/// bSel allows it and some are selected, else the active work when bActive allows it, else
		/// (bAll) every free work of the face. With no work to apply to, the message (or message
		/// 168) is shown when bVerbose, and false is returned. bViewZero lets an empty face pass
		/// when the command works on the piece itself; stFilter, when given, is set as the piece's
		/// match filter first.
		/// </summary>
		internal bool ToolFilterMatch(bool bSel, bool bActive, bool bAll, bool bViewZero, string stMsg, string stFilter,
			ref CAD_SELLAV selLav, bool bVerbose = true)
		{
			if (!string.IsNullOrEmpty(stFilter))
				CommonSet.mCadPiece.SetFilterMatch(stFilter, "", "", "", "");
			if (bSel && CommonSet.mCadPiece.IsSelectedLav(CommonSet.mActualFace) != 0)
				selLav = CAD_SELLAV.ALBLAV_SEL;
			else if (bActive && CommonSet.stcActualLine.numProg > 0)
				selLav = CAD_SELLAV.ALBLAV_ACT;
			else if (bAll && CommonSet.nLavActFace_Free > 0)
				selLav = CAD_SELLAV.ALBLAV_PROG;
			else if (bViewZero && CommonSet.nLavActFace_Free == 0)
				selLav = CAD_SELLAV.ALBLAV_PROG;
			else
			{
				if (bVerbose)
					CommonSet.MessageShow(this, string.IsNullOrEmpty(stMsg) ? CommonSet.LeggiMessaggio(168, false) : stMsg,
						CommonSet.m_stCommandCaption, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
				return false;
			}
			return true;
		}
	}
}
