namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    using DALRITRO.Core.WPF.Views;

    /// <summary>
    /// Interaction logic for CascadedBridgeEditorView.xaml
    /// </summary>
    public partial class CascadedBridgeEditorView : RightUserControlBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CascadedBridgeEditorView"/> class.
        /// </summary>
        public CascadedBridgeEditorView()
        {
            // Builds the cascaded bridge editor from its XAML; the view itself defines no logic of
            // its own.
            this.InitializeComponent();
        }

        #endregion
    }
}
