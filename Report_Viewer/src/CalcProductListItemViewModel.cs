/*
 * Wraps one CalcProductDTO as a list entry, exposing its Name and Id and a channel list built from
 * the DTO's channel wiring definitions. Replacing CalcProduct rebuilds the channels and raises
 * change notifications for Name, Id and Channels.
 */
using System.Collections.ObjectModel;
using System.Linq;

using DALDAREL.Gui.WPF.ViewModels;

using Microsoft.Practices.Prism;

using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation
{
    public class CalcProductListItemViewModel : ViewModelBase
    {
        protected CalcProductDTO calcProduct;

        public CalcProductListItemViewModel(CalcProductDTO calcProduct)
        {
            Channels = new ObservableCollection<ChannelListItemViewModel>();
            CalcProduct = calcProduct;
        }

        public CalcProductDTO CalcProduct
        {
            get
            {
                return calcProduct;
            }
            set
            {
                calcProduct = value;
                // Each channel item gets its number, its name and the owning DTO.
                var ch = calcProduct.ChannelWiringChannelDefinitions.Select(x => new ChannelListItemViewModel(x.ChannelNumber, x.ChannelName, value));
                // Channels is get-only, so it is cleared and refilled in place, and bindings keep
                // the same collection.
                Channels.Clear();
                Channels.AddRange(ch);
                OnPropertyChanged("Name");
                OnPropertyChanged("Id");
                OnPropertyChanged("Channels");
            }
        }

        public string Name => CalcProduct.Name;

        public string Id => CalcProduct.Id;

        public ObservableCollection<ChannelListItemViewModel> Channels { get; }
    }
}
