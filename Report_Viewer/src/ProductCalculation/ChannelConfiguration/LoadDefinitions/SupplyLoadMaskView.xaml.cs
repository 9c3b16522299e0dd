namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    using System.Windows.Controls;
    using DALRITRO.Core.WPF.Views;

    public partial class SupplyLoadMaskView : RightUserControlBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplyLoadMaskView"/> class.
        /// </summary>
        public SupplyLoadMaskView()
        {
            // Builds the supply load mask from its XAML; its values come from the bound view
            // model.
            this.InitializeComponent();
        }

        #endregion
    }
}
