/*
 * Bindable list of load profile points for a chart. Built from a list, it orders the points by
 * OrderIndex; built without arguments, it starts empty.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DALDAREL.Gui.WPF.ViewModels;
using System.Linq;
namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class LoadProfileChartViewModel : WorkspaceViewModel
    {
        public LoadProfileChartViewModel()
        {
            LoadProfileChartDataList = new ObservableCollection<LoadProfileChartItem>();
        }

        public LoadProfileChartViewModel(List<LoadProfileChartItem> dataList)
        {
            // A null list leaves LoadProfileChartDataList null, unlike the parameterless
            // constructor. OrderBy is stable, so points with equal OrderIndex keep their input
            // order, e.g. indexes 2, 1, 1 come out as the two 1s in their original order, then 2.
            if (dataList != null)
            {
                LoadProfileChartDataList =
                    new ObservableCollection<LoadProfileChartItem>(dataList.OrderBy(x => x.OrderIndex));
            }
        }


        private ObservableCollection<LoadProfileChartItem> loadProfileChartDataList;
        public ObservableCollection<LoadProfileChartItem> LoadProfileChartDataList
        {
            get { return loadProfileChartDataList; }
            set
            {
                loadProfileChartDataList = value;
                OnPropertyChanged("LoadProfileChartDataList");
            }
        }

    }
}
