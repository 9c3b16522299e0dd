/*
 * Holds the ordered points and cycle count of a current-over-time curve. It builds a chart view
 * model that repeats the curve once per cycle and computes the curve's RMS current through
 * ItCurveCalculation. DrawChart rebuilds the chart and then raises CalculatedEvent;
 * ElectronicLoadMaskViewModel listens to that event to switch curve-based load calculation on or
 * off.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Windows.DataPresenter;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Win32;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System.Windows.Input;

namespace Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions
{
    public class ItCurveViewModel : WorkspaceViewModel
    {
        private int _itCurveCycles;
        private ObservableCollection<ItCurveValueDTO> _itCurveValues;
        private LoadProfileChartViewModel loadProfileChartViewModel;
        private RelayCommand _openFileCommand;
        private RelayCommand _refreshChart;
        private ItCurveValueDTO _selectedItCurveValue;

        public ItCurveViewModel()
        {
        }

        /// <summary>
        /// itCurve must not be null, because OrderBy throws on null. An empty curve leaves
        /// LoadProfileChartViewModel null until DrawChart runs.
        /// </summary>
        public ItCurveViewModel(IEnumerable<ItCurveValueDTO> itCurve, int cycles, bool isReadOnly)
        {
            this.ItCurveValues = new ObservableCollection<ItCurveValueDTO>(itCurve.OrderBy(x => x.OrderIndex));
            this._itCurveCycles = cycles;
            if (this._itCurveValues != null && this._itCurveValues.Count > 0)
            {
                InitializeChart();
            }
            
            this.DeletedItCurveValueDtos = new List<ItCurveValueDTO>();
            IsReadOnly = isReadOnly;
        }

        public LoadProfileChartViewModel LoadProfileChartViewModel
        {
            get { return loadProfileChartViewModel; }
            set
            {
                loadProfileChartViewModel = value;
                OnPropertyChanged("LoadProfileChartViewModel");
            }
        }


        public ItCurveValueDTO SelectedItCurveValue
        {
            get
            {
                return this._selectedItCurveValue;
            }
            set
            {
                this._selectedItCurveValue = value;
                OnPropertyChanged("SelectedItCurveValue");
            }
        }

        public ObservableCollection<ItCurveValueDTO> ItCurveValues
        {
            get
            {
                return this._itCurveValues;
            }
            set
            {
                this._itCurveValues = value;
                OnPropertyChanged("ItCurveValues");
            }
        }

        public int ItCurveCycles
        {
            get
            {
                return this._itCurveCycles;
            }
            // Setting the cycle count redraws the chart and raises CalculatedEvent, but it raises
            // no PropertyChanged for ItCurveCycles.
            set
            {
                this._itCurveCycles = value;
                this.DrawChart();
            }
        }

        public List<ItCurveValueDTO> DeletedItCurveValueDtos { get; set; }

        

        public ICommand OpenFileCommand
        {
            get
            {
                return this._openFileCommand ?? (this._openFileCommand = new RelayCommand(param => this.OnOpenFile()));
            }
        }
        public ICommand RefreshChartCommand
        {
            get
            {
                // The refresh command can run only while the curve has at least one point.
                return this._refreshChart ?? (this._refreshChart = new RelayCommand(param => this.DrawChart(), param => this._itCurveValues != null && this._itCurveValues.Count > 0));
            }
        }

        /// <summary>
        /// Worked example: points at 0, 5 and 10 ms with 2 cycles give times 0, 5, 10 and then 10,
        /// 15, 20. Each cycle starts where the previous one ended. Zero cycles give an empty list.
        /// </summary>
        private List<LoadProfileChartItem> PrepareDataForChart(List<ItCurveValueDTO> list)
        {
            var resultList = new List<LoadProfileChartItem>();

            double absolutTime = 0;
            double lastTime = 0;
            
            for(var c = 0; c < this.ItCurveCycles; c++)          
            { 
            
                foreach(var it in list)
                {
                    // The chart index continues across cycles: cycle c adds c·list.Count to each
                    // point's OrderIndex.
                    resultList.Add(new LoadProfileChartItem(it.Ampere, it.AbsoluteMilliSeconds + absolutTime, c * list.Count + it.OrderIndex));
                    lastTime = it.AbsoluteMilliSeconds + absolutTime;
                }

                absolutTime = lastTime;
            }          
           

            return resultList;
        }

        private void OnOpenFile()
        {
          
        }

        public void InitializeChart()
        {
            this.LoadProfileChartViewModel =
                    new LoadProfileChartViewModel(PrepareDataForChart(ItCurveValues.OrderBy(x => x.OrderIndex).ToList()));

        }

        /// <summary>
        /// Ordering matters: the chart is rebuilt before listeners are told, and listeners then
        /// read the current points.
        /// </summary>
        public void DrawChart()
        {
            InitializeChart();

            CalculatedEvent?.Invoke(this, new EventArgs());
        }

        public event EventHandler CalculatedEvent;

        /// <summary>
        /// The effective (RMS) current of the curve.
        /// </summary>
        public PhysicalQuantity CalculateItCurve()
        {
            // An empty collection yields 0 A. The calculation sorts the points by OrderIndex
            // itself.
            return new ItCurveCalculation().CalculateEffectiveOfItCurve(ItCurveValues);
        }

    }
}
