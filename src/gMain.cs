using System.Windows.Forms;

namespace BaseCode6
{
    /// <summary>
    /// The program's main window, for the dialogs that borrow its icon (objTbl's worksheets).
    /// </summary>
    internal static class gMain
    {
        internal static Form gMainDlg
        {
            get { return My.MyProject.Forms.fMain; }
        }
    }
}
