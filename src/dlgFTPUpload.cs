namespace BaseCode6
{
    internal class dlgFTPUpload : baseDlg
    {
    }
}
