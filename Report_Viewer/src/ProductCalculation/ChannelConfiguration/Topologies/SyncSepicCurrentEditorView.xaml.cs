/*
 * Declares the view for the SyncSepic current topology editor, derived from RightUserControlBase.
 * Its constructor only calls InitializeComponent to build the content declared in the matching
 * XAML.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.Core.WPF.Views;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using DALDAREL.Gui.WPF.Dialogs;
using System.Windows.Controls;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies
{
    /// <summary>
    /// Interaction logic for SyncSepicCurrentEditorView.xaml
    /// </summary>
    public partial class SyncSepicCurrentEditorView : RightUserControlBase
    {
        public SyncSepicCurrentEditorView() {
            InitializeComponent();
        }
    }
}
