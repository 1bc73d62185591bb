// Stand-in for the DataReports report engine (placeholder, filled in by the printing part).
namespace DataReports
{
    public class dbATReport { }
}
namespace DataReports.Viewer
{
    public class PrintViewer : System.Windows.Forms.Control { }
}
namespace DataReports.Design
{
    public class LayoutChangedArgs : System.EventArgs { }
}
namespace DataReports.Design.UserDesigner
{
    public class EndUserDesigner : System.Windows.Forms.Control { }
}
