namespace BaseCode6
{
    internal class ctrlCharts : System.Windows.Forms.UserControl
    {
    }
}
