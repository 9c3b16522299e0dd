using Infragistics.Controls.Grids;

namespace DALDAREL.Gui.WPF.Views
{
    /// <summary>
    /// The grid the views use.
    /// </summary>
    public class XamGridBase : XamGrid
    {
    }
}
