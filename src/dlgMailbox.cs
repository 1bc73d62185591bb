namespace BaseCode6
{
    internal class dlgMailbox : baseDlg
    {
    }
}
