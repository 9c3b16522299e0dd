using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation
{
    /// <summary>
    /// Interaction logic for ChannelWiringCalcView.xaml
    /// </summary>
    public partial class ChannelWiringCalcView : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ChannelWiringCalcView class.
        /// </summary>
        public ChannelWiringCalcView()
        {
            // Loads the XAML-defined layout. It must run before any named element is used.
            InitializeComponent();
        }
        #endregion
    }
}
