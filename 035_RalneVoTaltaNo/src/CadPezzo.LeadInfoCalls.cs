using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	// The piece engine of this version has no call for the lead-in/lead-out and linked-side
	// types of the active operation: the callers keep the defaults they set before the call.
	internal static class CadPezzoLeadInfo
	{
		internal static short GeoInfoLav(this CadPezzo p, ref enTipoLav nType, ref enTipoLav nTypePre, ref enTipoLav nTypePost, ref short nPre, ref short nPost) { return 0; }
		internal static short GeoCrfInfoLav(this CadPezzo p, ref short nCrf, ref double dFi, ref enTipoLav nTypeIn, ref enTipoLav nTypeOut) { return 0; }
	}
}
