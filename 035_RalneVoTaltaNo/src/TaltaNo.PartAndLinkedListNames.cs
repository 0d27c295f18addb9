namespace RalneVo.TaltaNo
{
	/// <summary>035's names: the part of the piece a type/wrap/execute call addresses (027's nMode and
	/// bValidate shorts). Chosen: MACRO 1 (validate the macro part), VIRTUAL 0 (the type with its levels, no
	/// validation); the engine stand-in does not tell them apart.</summary>
	internal static class CAD_PART
	{
		internal const short VIRTUAL = 0;
		internal const short MACRO = 1;
	}

	public partial class ctrlData
	{
		/// <summary>The folder of the works' thumbnail images under the (custom) config folder, searched by
		/// CadUtily.FindImageFile (chosen name: no file of the suite names it).</summary>
		private static readonly string CAD_THUMB_DIR = "Thumbs" + System.IO.Path.DirectorySeparatorChar;
	}

	/// <summary>035's names: CommonSet.actLinkedList as CadPezzo.IsInLinkedList answers it; 0 = the actual line
	/// is in no linked list (then the setup/end menu items stay hidden).</summary>
	internal enum enumActLinkedListFore { enumActDefault = 0 }

	/// <summary>035's names: the state ctrlDraw hands to FormMain.SetAllStatusFree round a line change:
	/// busy (wait cursor) before, free after.</summary>
	internal enum enStatusLinkedListFore : short { statusPre = 0, statusFore = 1 }
}
