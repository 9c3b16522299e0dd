/*
 * Wraps one standard channel definition for a read-only view, passing edits through to that
 * definition and raising change notifications. The constructor builds the It-curve chart from the
 * channel's own points in OrderIndex order. SetMaster swaps the chart for the master's curve and
 * re-announces the displayed properties. A channel without a master counts as master, which drives
 * the visibility flags, and the repetition inputs show only while the simulation mode is the
 * enum's default.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.Ttm.Chart;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public class ChannelViewModel : AbstractChannelViewModel
    {
        /// <summary>
        /// The definition behind every property; setters write into it directly.
        /// </summary>
        private readonly SCPChannelDTO _channel;
        /// <summary>
        /// Starts empty, so SharedCurrentPathsVisibility is Collapsed until channels are added or
        /// the collection is replaced.
        /// </summary>
        private ObservableCollection<AbstractChannelViewModel> sharedCurrentPaths = new ObservableCollection<AbstractChannelViewModel>();
        private RelayCommand _removeAsScpCommand;

        public ChannelViewModel(SCPChannelDTO scpChannelDTO)
        {
            IsReadOnly = true;
            _channel = scpChannelDTO;
            // Read once; ChannelIdentifier has no setter afterwards.
            ChannelIdentifier = _channel.Identifier;
            // Starts empty, so ParallelsVisibility is Collapsed until channels are added.
            ParallelChannels = new ObservableCollection<ParallelChannelViewModel>();
            // Points are sorted by OrderIndex before PrepareDataForChart converts them into chart
            // items.
            var itCurvePointsList = _channel.ItCurve.OrderBy(x => x.OrderIndex).ToList().PrepareDataForChart();
            ItCurveChart = new ItCurveChartViewModel(itCurvePointsList);
        }

        /// <summary>
        /// Master is assigned before UpdateProperties so the announced visibility flags read the
        /// new value. The chart then shows the master's curve in place of this channel's own. The
        /// master must not be null, because its definition is read.
        /// </summary>
        public override void SetMaster(AbstractChannelViewModel master)
        {
            Master = master;
            var itCurvePointsList = master.ChannelDefinition.ItCurve.OrderBy(x => x.OrderIndex).ToList().PrepareDataForChart();
            ItCurveChart = new ItCurveChartViewModel(itCurvePointsList);
            UpdateProperties();
        }

        public override string ProductId { get => _channel.ProductInfo.Id; }

        public ItCurveChartViewModel ItCurveChart { get; set; }

        public override SCPChannelDTO ChannelDefinition => _channel;

        public override int ChannelNumber => _channel.ChannelNumber;

        /// <summary>
        /// Fixed label, the same for every instance and independent of the definition.
        /// </summary>
        public string ChannelType => "STD";

        public string ChannelIdentifier { get; }

        public string ChannelName => _channel.ChannelName;

        public string ProductName => _channel.ProductInfo.Name;

        public Visibility IsMasterScpVisibility => IsMasterSCP.BoolToVisibilityConverter();

        public Visibility IsMasterScpHiddenVisibility => IsMasterSCP.BoolToVisibilityCollapsedConverter();

        public Visibility IsSecondaryScpVisibility => (!IsMasterSCP).BoolToVisibilityConverter();

        /// <summary>
        /// True until SetMaster assigns a master.
        /// </summary>
        public override bool IsMasterSCP => Master == null;

        /// <summary>
        /// Same as IsMasterSCP; no separate invalid state is checked.
        /// </summary>
        public override bool IsMasterOrInvalid => IsMasterSCP;

        public override string SubProductChannelType => _channel.OriginalChannelInformation.SubProductTypeToString();

        public override AbstractChannelViewModel Master { get; protected set; }

        public override string Alias => _channel.Alias;

        /// <summary>
        /// These setters write to the definition and notify only their own property name.
        /// </summary>
        public int Repetition
        {
            get => _channel.Repetition;
            set
            {
                _channel.Repetition = value;
                OnPropertyChanged("Repetition");
            }
        }

        public int ExtendTime
        {
            get => _channel.ExtendTime;
            set
            {
                _channel.ExtendTime = value;
                OnPropertyChanged("ExtendTime");
            }
        }

        public double Pause
        {
            get => _channel.Pause;
            set
            {
                _channel.Pause = value;
                OnPropertyChanged("Pause");
            }
        }

        /// <summary>
        /// Read straight from the definition; nothing here computes it.
        /// </summary>
        public double Duration => _channel.Duration;

        public double StartDelay
        {
            get => _channel.StartDelay;
            set
            {
                _channel.StartDelay = value;
                OnPropertyChanged("StartDelay");
            }
        }

        /// <summary>
        /// Visible only when at least one channel shares this current path.
        /// </summary>
        public Visibility SharedCurrentPathsVisibility => SharedCurrentPaths.Any() ? Visibility.Visible : Visibility.Collapsed;

        public override ObservableCollection<AbstractChannelViewModel> SharedCurrentPaths
        {
            get { return sharedCurrentPaths; }
            set
            {
                sharedCurrentPaths = value;
                OnPropertyChanged("SharedCurrentPaths");
            }
        }

        public Visibility ParallelsVisibility => ParallelChannels.Any() ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// A non-default simulation mode collapses the repetition inputs; the Hidden variant below
        /// keeps their layout space instead.
        /// </summary>
        public Visibility RepetitionVisibility => _channel.CalculationDTO.SimulationMode != default(SimulationMode) ? Visibility.Collapsed : Visibility.Visible;

        public Visibility RepetitionHiddenVisibility => _channel.CalculationDTO.SimulationMode != default(SimulationMode) ? Visibility.Hidden : Visibility.Visible;

        /// <summary>
        /// Opposite of RepetitionVisibility: with a non-default simulation mode, Repetition is
        /// Collapsed and Extend is Visible.
        /// </summary>
        public Visibility ExtendVisibility => RepetitionVisibility != Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;

        public ObservableCollection<ParallelChannelViewModel> ParallelChannels { get; set; }

        /// <summary>
        /// Re-announces everything a master assignment can affect, so bound views refresh all of it
        /// together.
        /// </summary>
        private void UpdateProperties()
        {
            OnPropertyChanged("Alias");
            OnPropertyChanged("ProductName");
            OnPropertyChanged("SubProductChannelType");
            OnPropertyChanged("ParallelChannels");
            OnPropertyChanged("ParallelsVisibility");
            OnPropertyChanged("ChannelIdentifier");
            OnPropertyChanged("ChannelName");
            OnPropertyChanged("ChannelNumber");
            OnPropertyChanged("ItCurveChart");
            OnPropertyChanged("IsMasterScpVisibility");
            OnPropertyChanged("IsMasterOrInvalid");
            OnPropertyChanged("IsMasterScpHiddenVisibility");
            OnPropertyChanged("IsSecondaryScpVisibility");
            OnPropertyChanged("ExtendVisibility");
            OnPropertyChanged("RepetitionVisibility");
            OnPropertyChanged("RepetitionHiddenVisibility");
            OnPropertyChanged("ProductId");
        }
    }
}
