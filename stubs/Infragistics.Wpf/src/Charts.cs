// Stand-in for the Infragistics WPF XamDataChart (commercial, served by no registry), on plain WPF
// controls: the chart, axis and series types and the properties the views set or read.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public class XamDataChart : Control
    {
        public XamDataChart()
        {
            Loaded += (sender, e) => RefreshCompleted?.Invoke(this, EventArgs.Empty);
        }

        public ObservableCollection<Axis> Axes { get; } = new ObservableCollection<Axis>();
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        /// <summary>
        /// Raised when the chart has drawn its series.
        /// </summary>
        public event EventHandler RefreshCompleted;
    }

    public abstract class Axis : Control
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(Axis));

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }

    public abstract class NumericAxisBase : Axis
    {
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register("MinimumValue", typeof(double), typeof(NumericAxisBase), new PropertyMetadata(double.NaN));
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(double), typeof(NumericAxisBase), new PropertyMetadata(double.NaN));

        public double MinimumValue
        {
            get { return (double)GetValue(MinimumValueProperty); }
            set { SetValue(MinimumValueProperty, value); }
        }

        public double MaximumValue
        {
            get { return (double)GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }
    }

    public class NumericXAxis : NumericAxisBase
    {
    }

    public class NumericYAxis : NumericAxisBase
    {
    }

    public class CategoryYAxis : Axis
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(CategoryYAxis));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Label format, e.g. "{Name}" for the Name of each item.
        /// </summary>
        public object Label { get; set; }

        public AxisLabelSettings LabelSettings { get; set; }
    }

    public enum AxisLabelsLocation
    {
        OutsideLeft,
        OutsideRight
    }

    public class AxisLabelSettings
    {
        public AxisLabelsLocation Location { get; set; }
    }

    /// <summary>
    /// A series of the chart; this stand-in draws nothing, so RootCanvas stays empty.
    /// </summary>
    public abstract class Series : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Series));
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register("XAxis", typeof(Axis), typeof(Series));
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register("YAxis", typeof(Axis), typeof(Series));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Axis XAxis
        {
            get { return (Axis)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        public Axis YAxis
        {
            get { return (Axis)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }

        public Canvas RootCanvas { get; } = new Canvas();
    }

    public abstract class HorizontalAnchoredCategorySeries : Series
    {
    }

    public abstract class VerticalAnchoredCategorySeries : Series
    {
    }

    public abstract class HorizontalRangeCategorySeries : Series
    {
    }

    public abstract class FinancialSeries : Series
    {
    }

    public abstract class ScatterBase : Series
    {
        public string XMemberPath { get; set; }
        public string YMemberPath { get; set; }
    }

    public class BarSeries : VerticalAnchoredCategorySeries
    {
        public string ValueMemberPath { get; set; }
    }

    public class ScatterLineSeries : ScatterBase
    {
    }

    /// <summary>
    /// A line across the chart at Value on Axis.
    /// </summary>
    public class ValueOverlay : Series
    {
        public static readonly DependencyProperty AxisProperty = DependencyProperty.Register("Axis", typeof(Axis), typeof(ValueOverlay));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(ValueOverlay));

        public Axis Axis
        {
            get { return (Axis)GetValue(AxisProperty); }
            set { SetValue(AxisProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
