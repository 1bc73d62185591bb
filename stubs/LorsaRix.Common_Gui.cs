// Stand-in for the maker's quick-entry control (LorsaRix.Common_Gui.ctrlQuickEntry) (placeholder, filled in by the business part).
namespace LorsaRix.Common_Gui
{
    public class ctrlQuickEntry : System.Windows.Forms.UserControl { }
}
