/*
 * Code-behind for the scenario view; its constructor only loads the control's XAML layout through
 * InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Report_Viewer.Calculation.Ttm
{
    /// <summary>
    /// Interaction logic for ScenarioUserControl.xaml
    /// </summary>
    public partial class ScenarioUserControl : UserControl
    {
        public ScenarioUserControl()
        {
            InitializeComponent();
        }
    }
}
