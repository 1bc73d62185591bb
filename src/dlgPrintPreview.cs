namespace BaseCode6
{
    internal class dlgPrintPreview : baseDlg
    {
    }
}
