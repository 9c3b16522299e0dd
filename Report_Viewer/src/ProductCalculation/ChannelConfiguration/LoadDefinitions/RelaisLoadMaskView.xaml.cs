namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    using System.Windows.Controls;
    using DALRITRO.Core.WPF.Views;

    public partial class RelaisLoadMaskView : RightUserControlBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RelaisLoadMaskView"/> class.
        /// </summary>
        public RelaisLoadMaskView()
        {
            // Builds the relay load mask from its XAML; all data comes from the bound view model.
            this.InitializeComponent();
        }

        #endregion
    }
}
