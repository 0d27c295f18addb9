using System;
using System.Windows.Forms;

namespace WscBenchMark
{
    static class Program
    {
        /// <summary>
        /// The verdict Form1 leaves on its second button click: 0 every check passed, 1 one failed.
        /// </summary>
        public static int retVal;

        /// <summary>
        /// Opens the check window with the command line ("/s", then "/64bit" or "/32bit") and
        /// returns its verdict as the exit code.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
            return retVal;
        }
    }
}
