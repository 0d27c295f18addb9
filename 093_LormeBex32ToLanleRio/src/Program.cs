using System;
using System.Windows.Forms;

namespace LormeBex32ToLanleRio
{
    static class Program
    {
        /// <summary>
        /// Opens the conversion window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
