using System;
using System.Windows.Forms;

namespace FlashNest
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmNesting());
        }
    }
}
