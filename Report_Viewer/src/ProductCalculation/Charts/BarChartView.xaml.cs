/*
 * Code-behind for the bar chart view. After each chart refresh, it repaints the drawn bars one by
 * one with the colours of the view model's items.
 */
using System;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Report_Viewer;
using Report_Viewer.Calculation.ProductCalculation.Charts;

namespace Report_Viewer.Calculation.ProductCalculation.Charts
{
    public partial class BarChartView : UserControl
    {
        public BarChartView()
        {
            InitializeComponent();
        }

        public BarChartViewModel ViewModel => this.DataContext as BarChartViewModel;




        private void BarChart_OnRefreshCompleted(object sender, EventArgs e)
        {
            // Without a DataContext the ViewModel property would be null, so nothing is painted.
            if (this.DataContext == null)
                return;
            var seriesCollection = ((XamDataChart)sender).Series;

            // i counts the bars painted so far and j walks every child of the first series'
            // canvas. The loop ends when either runs out, so surplus items or surplus shapes stay
            // as they are.
            for (int i = 0, j = 0; i < ViewModel.GetBarChartItemsCount() && j < seriesCollection[0].RootCanvas.Children.Count; j++)
            {
                // Only Rectangle children count as bars, and skipping any other child leaves i
                // unchanged, so the n-th rectangle gets the n-th item's colour.
                if (!(seriesCollection[0].RootCanvas.Children[j] is System.Windows.Shapes.Rectangle)) continue;
                ((System.Windows.Shapes.Rectangle)seriesCollection[0].RootCanvas.Children[j]).Fill = ViewModel.GetBrushOfBar(i);
                ++i;

            }

        }

    }
}
