/*
 * Code-behind for the communication load mask view; its constructor only loads the XAML layout
 * through InitializeComponent, with no other logic.
 */
using DALRITRO.Core.WPF.Views;


namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    /// <summary>
    /// Interaktionslogik für CommunicationLoadMaskView.xaml
    /// </summary>
    public partial class CommunicationLoadMaskView : RightUserControlBase
    {
        public CommunicationLoadMaskView()
        {
            InitializeComponent();
        }
    }
}
