namespace RalneVo.TaltaNo
{
	/// <summary>035's names (C7j): the part of the piece a type/wrap/execute call addresses (027's nMode and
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
}
