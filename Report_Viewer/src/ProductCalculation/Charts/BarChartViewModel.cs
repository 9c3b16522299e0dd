/*
 * Bindable view model for one bar chart, built from a BarChartConfiguration. It copies the items
 * into an ObservableCollection and uses the title as DisplayName. BarChartView asks it for the bar
 * count, and for a brush per bar index, whenever it repaints the drawn bars after a refresh.
 */
using System.Windows.Media;
using DALDAREL.Gui.WPF.ViewModels;
using System.Collections.ObjectModel;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public class BarChartViewModel : WorkspaceViewModel
    {

        public BarChartViewModel()
        {
            BarChartItems =
                new ObservableCollection<BarChartItem>();
        }


        public BarChartViewModel(BarChartConfiguration barChartConfiguration)
        {
            // A new collection is filled from the configuration's list, so adding to or removing
            // from that list afterwards does not change the chart.
            BarChartItems = new ObservableCollection<BarChartItem>(barChartConfiguration.BarChartItems);
            YAxisCaption = barChartConfiguration.YAxis;
            XAxisCaption = barChartConfiguration.XAxis;
            DisplayName = barChartConfiguration.Title;
        }

        private ObservableCollection<BarChartItem> barChartItems;

        public ObservableCollection<BarChartItem> BarChartItems
        {
            get { return barChartItems; }
            set
            {
                barChartItems = value;
                OnPropertyChanged("BarChartItems");
            }
        }


        public string YAxisCaption { get; private set; }

        public string XAxisCaption { get; private set; }

        /// <summary>
        /// Each call returns a new solid brush of the item's colour. A null collection, or an index
        /// equal to or beyond Count, yields black, e.g. with three items, index 3 paints black.
        /// </summary>
        public Brush GetBrushOfBar(int index)
        {
            if (BarChartItems != null && index < BarChartItems.Count)
            {
                return new SolidColorBrush(BarChartItems[index].Color);
            }
            else
            {
                return Brushes.Black;
            }
        }

        /// <summary>
        /// Yields 0 when the collection was set to null, so BarChartView's loop simply runs no
        /// steps.
        /// </summary>
        public int GetBarChartItemsCount()
        {
            if (BarChartItems != null)
            {
                return BarChartItems.Count;
            }
            else
            {
                return 0;
            }
        }
    }
}
