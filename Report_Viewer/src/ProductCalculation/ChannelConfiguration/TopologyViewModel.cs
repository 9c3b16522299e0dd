/*
 * Holds a Topology value together with the workspace view model that shows it; both are set once
 * in the constructor and cannot change afterwards.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALDAREL.Gui.WPF.ViewModels;


namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration
{
    public class TopologyViewModel : WorkspaceViewModel
    {
        public TopologyViewModel(Topology topology, WorkspaceViewModel topologyView)
        {
            Topology = topology;
            TopologyView = topologyView;
        }

        public WorkspaceViewModel TopologyView { get; }

        public Topology Topology { get; }
    }
}
