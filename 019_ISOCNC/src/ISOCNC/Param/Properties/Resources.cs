// The images are blank placeholders (../Resources/blank.png); the two dialog texts are their keys.
using System.Drawing;
using System.Resources;

namespace ISOCNC.Param.Properties
{
    /// <summary>The images and texts of this assembly's screens.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ISOCNC.Param.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static Bitmap Image(string name)
        {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap btn_up { get { return Image("btn_up"); } }
        internal static Bitmap btn_down { get { return Image("btn_down"); } }
        internal static Bitmap btn_left { get { return Image("btn_left"); } }
        internal static Bitmap btn_right { get { return Image("btn_right"); } }
        internal static Bitmap btn_ok { get { return Image("btn_ok"); } }
        internal static Bitmap btn_cancel { get { return Image("btn_cancel"); } }
        internal static Bitmap Undo40 { get { return Image("Undo40"); } }
        internal static Bitmap Refresh { get { return Image("Refresh"); } }
        internal static Bitmap Plus { get { return Image("Plus"); } }
        internal static Bitmap Minus { get { return Image("Minus"); } }
        internal static Bitmap Ok { get { return Image("Ok"); } }
        internal static Bitmap Cut { get { return Image("Cut"); } }
        internal static Bitmap Act { get { return Image("Act"); } }
        internal static Bitmap ArrowUP { get { return Image("ArrowUP"); } }
        internal static Bitmap ArrowDown { get { return Image("ArrowDown"); } }
        internal static Bitmap GreenUp { get { return Image("GreenUp"); } }
        internal static Bitmap RedDown { get { return Image("RedDown"); } }
        internal static Bitmap MisNoUserCoef { get { return Image("MisNoUserCoef"); } }
        internal static Bitmap po() { return Image("po"); }
        internal static Bitmap pr() { return Image("pr"); }
        internal static Bitmap ps() { return Image("ps"); }
        internal static Bitmap pt() { return Image("pt"); }
        internal static Bitmap pv() { return Image("pv"); }
        internal static Bitmap pw() { return Image("pw"); }
        internal static Bitmap py() { return Image("py"); }
        internal static string DIALOG_TOOL_TITLE_WARN { get { return ResourceManager.GetString("DIALOG_TOOL_TITLE_WARN"); } }
        internal static string DIALOG_TOOL_MSG_IMAGEEMPTY { get { return ResourceManager.GetString("DIALOG_TOOL_MSG_IMAGEEMPTY"); } }
    }
}
