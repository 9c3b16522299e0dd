/*
 * Declares what every channel view model must supply so channels can be handled alike: the channel
 * definition, its number and text fields, the channels sharing its current path, and a link to a
 * master channel. Master has a protected setter, so outside code assigns it only through
 * SetMaster.
 */
using System.Collections.ObjectModel;
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public abstract class AbstractChannelViewModel : WorkspaceViewModel
    {
        public abstract SCPChannelDTO ChannelDefinition { get; }

        public abstract int ChannelNumber { get; }

        public abstract ObservableCollection<AbstractChannelViewModel> SharedCurrentPaths { get; set; }

        public abstract AbstractChannelViewModel Master { get; protected set; }
        public abstract bool IsMasterSCP { get; }
        public abstract bool IsMasterOrInvalid { get; }
        public abstract string SubProductChannelType { get; }
        public abstract string Alias { get; }
        public abstract string ProductId { get; }
        public abstract void SetMaster(AbstractChannelViewModel master);
    }
}
