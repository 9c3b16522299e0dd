using System.Windows.Controls;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.Bom
{
    /// <summary>
    /// Interaction logic for BomView.xaml
    /// </summary>
    public partial class BomView : UserControl
    {
        public BomView()
        {
            // Loads the XAML-defined layout.
            InitializeComponent();
        }
    }
}
