namespace BaseCode6
{
    internal class dlgRptToolbar : baseDlg
    {
    }
}
