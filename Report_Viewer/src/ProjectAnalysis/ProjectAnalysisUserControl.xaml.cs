/*
 * Code-behind that only loads the control's XAML layout; it has no logic of its own.
 */
using System.Windows.Controls;
namespace Report_Viewer.Calculation.ProjectAnalysis
{
    public partial class ProjectAnalysisUserControl : UserControl
    {
        public ProjectAnalysisUserControl()
        {
            InitializeComponent();
        }
    }
}
