/*
 * Code-behind for the bulb load mask view; the constructor only loads the XAML-defined layout via
 * InitializeComponent.
 */
using DALRITRO.Core.WPF.Views;


namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    /// <summary>
    /// Interaktionslogik für BulbLoadMaskView.xaml
    /// </summary>
    public partial class BulbLoadMaskView : RightUserControlBase
    {
        public BulbLoadMaskView()
        {
            InitializeComponent();
        }
    }
}
