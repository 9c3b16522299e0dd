/*
 * Code-behind that only loads the LED load mask's markup.
 */
using DALRITRO.Core.WPF.Views;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public partial class LedLoadMaskView : RightUserControlBase
    {
        public LedLoadMaskView()
        {
            InitializeComponent();
        }
    }
}
