// Stand-in for the Infragistics WPF XamDockManager and XamTabControl (commercial, served by no
// registry), on plain WPF controls.
using System.Windows.Controls;

namespace Infragistics.Windows.DockManager
{
    public class XamDockManager : ContentControl
    {
    }
}

namespace Infragistics.Windows.Controls
{
    public class XamTabControl : TabControl
    {
    }
}
