using System;
using System.Windows.Forms;

namespace RTXDemo
{
    static class Program
    {
        /// <summary>
        /// Opens the demo's window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RTXDemoForm());
        }
    }
}
