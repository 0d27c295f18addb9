using System.Drawing;

namespace RalneVo.CadPreview.v2.Properties
{
	/// <summary>The toolbar images CadPreviewCnt reads (the generated class is not in the tree; the images are blank placeholders).</summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("RalneVo.CadPreview.v2.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static Bitmap idEnd { get { return (Bitmap)ResourceManager.GetObject("idEnd"); } }
		internal static Bitmap idSpeedDef { get { return (Bitmap)ResourceManager.GetObject("idSpeedDef"); } }
		internal static Bitmap idSpeedDown { get { return (Bitmap)ResourceManager.GetObject("idSpeedDown"); } }
		internal static Bitmap idSpeedUp { get { return (Bitmap)ResourceManager.GetObject("idSpeedUp"); } }
		internal static Bitmap idView3D { get { return (Bitmap)ResourceManager.GetObject("idView3D"); } }
		internal static Bitmap idViewArrow { get { return (Bitmap)ResourceManager.GetObject("idViewArrow"); } }
		internal static Bitmap idViewBox { get { return (Bitmap)ResourceManager.GetObject("idViewBox"); } }
		internal static Bitmap idViewCursor_on { get { return (Bitmap)ResourceManager.GetObject("idViewCursor_on"); } }
		internal static Bitmap idViewDraw { get { return (Bitmap)ResourceManager.GetObject("idViewDraw"); } }
		internal static Bitmap idViewFi { get { return (Bitmap)ResourceManager.GetObject("idViewFi"); } }
		internal static Bitmap idViewFiEmpty { get { return (Bitmap)ResourceManager.GetObject("idViewFiEmpty"); } }
		internal static Bitmap idViewFiNone { get { return (Bitmap)ResourceManager.GetObject("idViewFiNone"); } }
		internal static Bitmap idViewGrid { get { return (Bitmap)ResourceManager.GetObject("idViewGrid"); } }
		internal static Bitmap idViewModelS { get { return (Bitmap)ResourceManager.GetObject("idViewModelS"); } }
		internal static Bitmap idViewPoint { get { return (Bitmap)ResourceManager.GetObject("idViewPoint"); } }
		internal static Bitmap idViewTrimF { get { return (Bitmap)ResourceManager.GetObject("idViewTrimF"); } }
		internal static Bitmap idViewTrimL { get { return (Bitmap)ResourceManager.GetObject("idViewTrimL"); } }
		internal static Bitmap idViewTrimP { get { return (Bitmap)ResourceManager.GetObject("idViewTrimP"); } }
		internal static Bitmap idViewXY1 { get { return (Bitmap)ResourceManager.GetObject("idViewXY1"); } }
		internal static Bitmap idViewXY2 { get { return (Bitmap)ResourceManager.GetObject("idViewXY2"); } }
		internal static Bitmap idViewXY3 { get { return (Bitmap)ResourceManager.GetObject("idViewXY3"); } }
		internal static Bitmap idViewXY4 { get { return (Bitmap)ResourceManager.GetObject("idViewXY4"); } }
		internal static Bitmap idViewXY5 { get { return (Bitmap)ResourceManager.GetObject("idViewXY5"); } }
		internal static Bitmap idViewXY6 { get { return (Bitmap)ResourceManager.GetObject("idViewXY6"); } }
		internal static Bitmap idViewZ3d { get { return (Bitmap)ResourceManager.GetObject("idViewZ3d"); } }
		internal static Bitmap idWorkProfile { get { return (Bitmap)ResourceManager.GetObject("idWorkProfile"); } }
		internal static Bitmap isStop { get { return (Bitmap)ResourceManager.GetObject("isStop"); } }
	}
}
