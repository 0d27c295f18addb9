using System.Windows.Forms;

namespace Bratelix.FlashMotors.v2.My
{
    /// <summary>The My objects the library's files use: the mouse of the computer.</summary>
    internal static class MyProject
    {
        internal static readonly MyComputer Computer = new MyComputer();
    }

    internal sealed class MyComputer
    {
        internal readonly MyMouse Mouse = new MyMouse();
    }

    internal sealed class MyMouse
    {
        internal bool ButtonsSwapped
        {
            get { return SystemInformation.MouseButtonsSwapped; }
        }
    }
}
