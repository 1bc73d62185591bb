using System;
using System.Windows.Forms;

namespace BaseCode6
{
    internal static class Program
    {
        /// <summary>
        /// Clipboard.SetImage in the chart control needs this single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(My.MyProject.Forms.fMain);
        }
    }
}
