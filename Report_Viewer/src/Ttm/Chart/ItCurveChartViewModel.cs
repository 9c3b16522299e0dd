/*
 * Holds the points of one It-curve chart in an observable collection that a view can bind to.
 * Replacing the whole collection raises a change notification, while item changes reach the view
 * through the collection itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ProductCalculation.Charts;

namespace Report_Viewer.Calculation.Ttm.Chart
{
    public class ItCurveChartViewModel : WorkspaceViewModel
    {
        /// <summary>
        /// charts data
        /// </summary>
        ObservableCollection<LoadProfileChartItem> _itCurveChartList;

        public ItCurveChartViewModel()
        {
            ItCurveChartList = new ObservableCollection<LoadProfileChartItem>();
        }

        public ItCurveChartViewModel(List<LoadProfileChartItem> dataList)
        {

            // With a null list the property stays null instead of empty, unlike the parameterless
            // constructor, so a binding gets no collection.
            if (dataList != null)
            {
                ItCurveChartList = new ObservableCollection<LoadProfileChartItem>(dataList);
            }
        }

        public ObservableCollection<LoadProfileChartItem> ItCurveChartList
        {
            get
            {
                return _itCurveChartList;
            }
            set
            {
                _itCurveChartList = value;
                OnPropertyChanged("ItCurveChartList");
            }
        }
    }
}
