/*
 * Wraps one bridge channel definition for a view, writing edits straight into that definition and
 * raising change notifications. The constructor builds the It-curve chart from the channel's own
 * points in OrderIndex order. SetMaster later replaces that chart with the master's points and
 * re-announces most displayed properties. A channel without a master counts as master, which
 * drives several visibility flags, and the repetition inputs are shown only while the simulation
 * mode is the enum's default value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.Ttm.Chart;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm.Scp
{
    public class BridgeViewModel : AbstractChannelViewModel
    {
        /// <summary>
        /// The definition being edited; setters write into it rather than into local fields.
        /// </summary>
        private readonly SCPChannelDTO _bridge;
        /// <summary>
        /// Starts empty, so SharedCurrentPathsVisibility is Collapsed until channels are added or
        /// the collection is replaced.
        /// </summary>
        private ObservableCollection<AbstractChannelViewModel> _sharedCurrentPaths = new ObservableCollection<AbstractChannelViewModel>();

        public BridgeViewModel(SCPChannelDTO channelDefinition)
        {

            _bridge = channelDefinition;
            // Read once here; ChannelIdentifier has no setter, so it keeps this value.
            ChannelIdentifier = _bridge.Identifier;
            ParallelChannels = new ObservableCollection<WorkspaceViewModel>();
            // Only raises the Duration notification; the value itself is read from the definition.
            RefreshDuration();

            // Points are sorted by OrderIndex before PrepareDataForChart turns them into chart
            // items.
            var pointsList = _bridge.ItCurve.OrderBy(x => x.OrderIndex).ToList().PrepareDataForChart();
            ItCurveChart = new ItCurveChartViewModel(pointsList);
        }

        public override string ProductId => _bridge.ProductInfo.Id;

        public override string Alias => _bridge.Alias;

        public ItCurveChartViewModel ItCurveChart { get; set; }

        public override SCPChannelDTO ChannelDefinition => _bridge;

        public BridgeTypes SelectedBridgeType
        {
            get => _bridge.SelectedBridgeType;
            set
            {
                _bridge.SelectedBridgeType = value;
                OnPropertyChanged("SelectedBridgeType");
            }
        }

        /// <summary>
        /// A new list holding Bipolar then Monopolar is built on every read.
        /// </summary>
        public IList<BridgeTypes> BridgeTypes => new List<BridgeTypes> { DALRITRO.BRIRARA.EasyAPE.Common.Enums.BridgeTypes.Bipolar, DALRITRO.BRIRARA.EasyAPE.Common.Enums.BridgeTypes.Monopolar };

        public string ChannelIdentifier { get; }

        public string ChannelName => _bridge.ChannelName;

        public override int ChannelNumber => _bridge.ChannelNumber;

        public string ProductName => _bridge.ProductInfo.Name;

        public int Repetition
        {
            get => _bridge.Repetition;
            set
            {
                _bridge.Repetition = value;
                RefreshDuration();
                OnPropertyChanged("Repetition");
            }
        }

        public int ExtendTime
        {
            get => _bridge.ExtendTime;
            set
            {
                _bridge.ExtendTime = value;
                RefreshDuration();
                OnPropertyChanged("ExtendTime");
            }
        }

        public double Pause
        {
            get => _bridge.Pause;
            set
            {
                _bridge.Pause = value;
                RefreshDuration();
                OnPropertyChanged("Pause");
            }
        }

        /// <summary>
        /// Read-only view of the definition's value; the Repetition, ExtendTime, Pause and
        /// StartDelay setters raise its notification so a binding re-reads it.
        /// </summary>
        public double Duration => _bridge.Duration;

        public double StartDelay
        {
            get => _bridge.StartDelay;
            set
            {
                _bridge.StartDelay = value;
                RefreshDuration();
                OnPropertyChanged("StartDelay");
            }
        }

        public Visibility IsMasterScpVisibility => IsMasterSCP.BoolToVisibilityConverter();

        public Visibility IsMasterScpHiddenVisibility => IsMasterSCP.BoolToVisibilityCollapsedConverter();

        public Visibility IsSecondaryScpVisibility => (!IsMasterSCP).BoolToVisibilityConverter();

        /// <summary>
        /// True until SetMaster assigns a master.
        /// </summary>
        public override bool IsMasterSCP => Master == null;

        /// <summary>
        /// Same as IsMasterSCP here; no separate invalid state is checked.
        /// </summary>
        public override bool IsMasterOrInvalid => IsMasterSCP;

        public override string SubProductChannelType => _bridge.OriginalChannelInformation.SubProductTypeToString();

        public override AbstractChannelViewModel Master { get; protected set; }

        /// <summary>
        /// Master is set first so that the visibility properties announced by UpdateProperties read
        /// the new value. The chart then shows the master's It-curve instead of this channel's own.
        /// The master must not be null, because its definition is read.
        /// </summary>
        public override void SetMaster(AbstractChannelViewModel master)
        {
            Master = master;
            var itCurvePointsList = master.ChannelDefinition.ItCurve.OrderBy(x => x.OrderIndex).ToList().PrepareDataForChart();
            ItCurveChart = new ItCurveChartViewModel(itCurvePointsList);
            UpdateProperties();
        }

        /// <summary>
        /// Visible only when at least one channel shares this current path.
        /// </summary>
        public Visibility SharedCurrentPathsVisibility => SharedCurrentPaths.Any() ? Visibility.Visible : Visibility.Collapsed;

        public override ObservableCollection<AbstractChannelViewModel> SharedCurrentPaths
        {
            get { return _sharedCurrentPaths; }
            set
            {
                _sharedCurrentPaths = value;
                OnPropertyChanged("SharedCurrentPaths");
            }
        }

        /// <summary>
        /// ParallelChannels starts empty in the constructor, so this starts Collapsed.
        /// </summary>
        public Visibility ParallelsVisibility => ParallelChannels.Any() ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Any simulation mode other than the enum's default hides the repetition inputs. Collapsed
        /// frees their layout space, while the Hidden variant below keeps that space.
        /// </summary>
        public Visibility RepetitionVisibility => _bridge.CalculationDTO.SimulationMode != default(SimulationMode) ? Visibility.Collapsed : Visibility.Visible;

        public Visibility RepetitionHiddenVisibility => _bridge.CalculationDTO.SimulationMode != default(SimulationMode) ? Visibility.Hidden : Visibility.Visible;

        /// <summary>
        /// Opposite of RepetitionVisibility: with a non-default simulation mode, Repetition is
        /// Collapsed and Extend is Visible.
        /// </summary>
        public Visibility ExtendVisibility => RepetitionVisibility != Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;

        public ObservableCollection<WorkspaceViewModel> ParallelChannels { get; set; }

        private void RefreshDuration()
        {
            OnPropertyChanged("Duration");
        }

        /// <summary>
        /// Re-announces the properties that may change once a master is assigned, so bound views
        /// refresh all of them together.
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
