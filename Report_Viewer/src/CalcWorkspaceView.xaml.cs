/*
 * Code-behind for the calculation workspace view; it only builds its XAML components.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation
{
    public partial class CalcWorkspaceView : UserControl
    {
        public CalcWorkspaceView()
        {
            InitializeComponent();
        }
    }
}
