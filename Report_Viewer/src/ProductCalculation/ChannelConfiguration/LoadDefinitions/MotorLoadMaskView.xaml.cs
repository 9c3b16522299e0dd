/*
 * Code-behind for the motor load mask view, which only loads its XAML-defined content in the
 * constructor.
 */
using DALRITRO.Core.WPF.Views;
using System.Windows.Controls;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public partial class MotorLoadMaskView : RightUserControlBase
    {
        public MotorLoadMaskView()
        {
            InitializeComponent();
        }
    }
}
