/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Report_Viewer.Calculation
{
    /// <summary>
    /// Interaction logic for CalcWorkspaceDetailsView.xaml
    /// </summary>
    public partial class CalcWorkspaceDetailsView : UserControl
    {
        public CalcWorkspaceDetailsView()
        {
            InitializeComponent();
        }
    }
}
