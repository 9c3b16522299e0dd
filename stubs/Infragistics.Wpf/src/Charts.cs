// Stand-in for the Infragistics WPF XamDataChart (commercial, served by no registry), on plain WPF
// controls: the chart, axis and series types the views use; it now draws a plain chart (bars,
// polylines, overlay lines, axis titles and labels) into each series' RootCanvas.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Axes and series are logical children (they inherit the DataContext and find names of the
    /// view's namescope); the chart's only visual child is a canvas holding titles, labels and the
    /// series' RootCanvases over the plot area. It redraws on arrange.
    /// </summary>
    public class XamDataChart : Control
    {
        private readonly Canvas surface = new Canvas();
        private readonly List<FrameworkElement> attached = new List<FrameworkElement>();
        private readonly Dictionary<Axis, double[]> ranges = new Dictionary<Axis, double[]>();

        public XamDataChart()
        {
            Template = null;
            AddVisualChild(surface);
            Axes.CollectionChanged += (sender, e) => SyncChildren();
            Series.CollectionChanged += (sender, e) => SyncChildren();
        }

        public ObservableCollection<Axis> Axes { get; } = new ObservableCollection<Axis>();
        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        /// <summary>
        /// Raised when the chart has drawn its series.
        /// </summary>
        public event EventHandler RefreshCompleted;

        protected override IEnumerator LogicalChildren => attached.ToList().GetEnumerator();

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index) => surface;

        protected override Size MeasureOverride(Size constraint)
        {
            surface.Measure(constraint);
            return new Size(double.IsInfinity(constraint.Width) ? 300 : constraint.Width,
                            double.IsInfinity(constraint.Height) ? 200 : constraint.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Draw(finalSize);
            surface.Measure(finalSize);
            surface.Arrange(new Rect(finalSize));
            RefreshCompleted?.Invoke(this, EventArgs.Empty);
            return finalSize;
        }

        /// <summary>
        /// Schedules a redraw on the next layout pass.
        /// </summary>
        internal void Refresh() => InvalidateArrange();

        /// <summary>
        /// Brings the logical children in line with Axes and Series (Clear raises Reset without old
        /// items, so the attached list is compared instead).
        /// </summary>
        private void SyncChildren()
        {
            var current = Axes.Cast<FrameworkElement>().Concat(Series).Where(c => c != null).Distinct().ToList();
            foreach (var old in attached.Except(current).ToList())
            {
                RemoveLogicalChild(old);
                attached.Remove(old);
                if (old is Series s && s.Chart == this) s.Chart = null;
                if (old is Axis a && a.Chart == this) a.Chart = null;
            }
            foreach (var child in current.Except(attached).ToList())
            {
                AddLogicalChild(child);
                attached.Add(child);
            }
            foreach (var s in Series.Where(s => s != null)) s.Chart = this;
            foreach (var a in Axes.Where(a => a != null)) a.Chart = this;
            Refresh();
        }

        private void Draw(Size size)
        {
            surface.Children.Clear();
            var series = Series.Where(s => s != null).ToList();
            var axes = Axes.Concat(series.SelectMany(s => new[] { s.XAxis, s.YAxis, (s as ValueOverlay)?.Axis }))
                .Where(a => a != null).Distinct().ToList();
            ranges.Clear();
            foreach (var axis in axes)
            {
                axis.Chart = this;
                if (axis is NumericAxisBase numeric) ranges[axis] = Range(numeric, series);
            }

            // Titles and labels first: their sizes give the margins around the plot area.
            var texts = axes.Select(MakeAxisText).ToList();
            double left = 4 + texts.Where(t => t.Side == 1).Sum(t => t.Thickness);
            double right = 8 + texts.Where(t => t.Side == 2).Sum(t => t.Thickness);
            double bottom = 4 + texts.Where(t => t.Side == 0).Sum(t => t.Thickness);
            var plot = new Rect(left, 8, Math.Max(0, size.Width - left - right), Math.Max(0, size.Height - 8 - bottom));
            double l = plot.Left, r = plot.Right, b = plot.Bottom;
            foreach (var t in texts)
            {
                foreach (var label in t.Labels)
                {
                    var ls = label.Value.DesiredSize;
                    if (t.Side == 0) At(label.Value, plot.Left + label.Key * plot.Width - ls.Width / 2, b + 2);
                    else At(label.Value, t.Side == 1 ? l - 4 - ls.Width : r + 4, plot.Bottom - label.Key * plot.Height - ls.Height / 2);
                }
                if (t.Title != null)
                {
                    var ts = t.Title.DesiredSize;
                    if (t.Side == 0) At(t.Title, plot.Left + (plot.Width - ts.Width) / 2, b + t.Thickness - ts.Height);
                    else At(t.Title, t.Side == 1 ? l - t.Thickness : r + t.Thickness - ts.Width, plot.Top + (plot.Height - ts.Height) / 2);
                }
                if (t.Side == 0) b += t.Thickness;
                else if (t.Side == 1) l -= t.Thickness;
                else r += t.Thickness;
            }

            var frame = new Rectangle { Stroke = Brushes.Gray, StrokeThickness = 1, Width = plot.Width, Height = plot.Height };
            surface.Children.Add(frame);
            At(frame, plot.Left, plot.Top);
            foreach (var s in series)
            {
                var canvas = s.RootCanvas;
                (VisualTreeHelper.GetParent(canvas) as Panel)?.Children.Remove(canvas);
                canvas.Children.Clear();
                canvas.Width = plot.Width;
                canvas.Height = plot.Height;
                canvas.ClipToBounds = true;
                surface.Children.Add(canvas);
                At(canvas, plot.Left, plot.Top);
                DrawSeries(s, plot.Width, plot.Height);
            }
        }

        /// <summary>
        /// A bar per item (item 0 in the bottom band), a polyline through the scatter points, or a
        /// line across the plot at the overlay's value.
        /// </summary>
        private void DrawSeries(Series series, double width, double height)
        {
            var items = series.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (series is BarSeries bar && RangeOf(bar.XAxis) is double[] xr)
            {
                var categories = (bar.YAxis as CategoryYAxis)?.ItemsSource?.Cast<object>().Count() ?? items.Count;
                var band = height / Math.Max(1, categories);
                var x0 = X(xr, Math.Max(xr[0], Math.Min(xr[1], 0)), width);
                for (var i = 0; i < items.Count; i++)
                {
                    var value = Value(items[i], bar.ValueMemberPath);
                    var x = double.IsNaN(value) ? x0 : X(xr, value, width);
                    // Every bar has the same fixed colour; the real chart colours each series from
                    // its palette or from the series' own brush.
                    var rect = new Rectangle { Fill = Brushes.SteelBlue, Width = Math.Abs(x - x0), Height = band * 0.8 };
                    series.RootCanvas.Children.Add(rect);
                    At(rect, Math.Min(x, x0), height - (i + 0.9) * band);
                }
            }
            else if (series is ScatterBase scatter && RangeOf(scatter.XAxis) is double[] sx && RangeOf(scatter.YAxis) is double[] sy)
            {
                // The line joins the points in item order in one fixed colour and with no markers;
                // the real scatter line series also draws a marker at each point.
                var line = new Polyline { Stroke = Brushes.SteelBlue, StrokeThickness = 2 };
                foreach (var item in items)
                {
                    double x = Value(item, scatter.XMemberPath), y = Value(item, scatter.YMemberPath);
                    if (!double.IsNaN(x) && !double.IsNaN(y)) line.Points.Add(new Point(X(sx, x, width), Y(sy, y, height)));
                }
                series.RootCanvas.Children.Add(line);
            }
            else if (series is ValueOverlay overlay && RangeOf(overlay.Axis) is double[] vr)
            {
                var line = new Line { Stroke = Brushes.OrangeRed, StrokeThickness = 2, X2 = width };
                if (overlay.Axis is NumericXAxis) { line.X1 = line.X2 = X(vr, overlay.Value, width); line.Y2 = height; }
                else line.Y1 = line.Y2 = Y(vr, overlay.Value, height);
                series.RootCanvas.Children.Add(line);
            }
        }

        /// <summary>
        /// MinimumValue/MaximumValue when set, else the span of the data of the series on the axis
        /// (bars also take in 0, where they start).
        /// </summary>
        private static double[] Range(NumericAxisBase axis, List<Series> series)
        {
            // Without MinimumValue or MaximumValue the range is the exact span of the data, not
            // widened to rounded values as the real chart's automatic axis range is.
            var data = series.SelectMany(s => DataOn(s, axis)).Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            double min = axis.MinimumValue, max = axis.MaximumValue;
            if (double.IsNaN(min)) min = data.Count > 0 ? data.Min() : 0;
            if (double.IsNaN(max)) max = data.Count > 0 ? data.Max() : min + 1;
            return new[] { min, max > min ? max : min + 1 };
        }

        private static IEnumerable<double> DataOn(Series series, Axis axis)
        {
            var items = series.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();
            if (series is BarSeries bar && bar.XAxis == axis) return items.Select(i => Value(i, bar.ValueMemberPath)).Concat(new[] { 0.0 });
            if (series is ScatterBase scatter && (scatter.XAxis == axis || scatter.YAxis == axis))
                return items.Select(i => Value(i, scatter.XAxis == axis ? scatter.XMemberPath : scatter.YMemberPath));
            if (series is ValueOverlay overlay && overlay.Axis == axis) return new[] { overlay.Value };
            return Enumerable.Empty<double>();
        }

        private double[] RangeOf(Axis axis) => axis != null && ranges.TryGetValue(axis, out var range) ? range : null;

        private static double X(double[] range, double value, double width) => (value - range[0]) / (range[1] - range[0]) * width;

        private static double Y(double[] range, double value, double height) => height - (value - range[0]) / (range[1] - range[0]) * height;

        private static void At(UIElement element, double x, double y)
        {
            Canvas.SetLeft(element, x);
            Canvas.SetTop(element, y);
        }

        /// <summary>
        /// Side 0 is below the plot, 1 left of it, 2 right of it; labels are keyed by their
        /// position along the axis (0 to 1 from the minimum).
        /// </summary>
        private class AxisText
        {
            public int Side;
            public double Thickness;
            public TextBlock Title;
            public List<KeyValuePair<double, TextBlock>> Labels = new List<KeyValuePair<double, TextBlock>>();
        }

        private AxisText MakeAxisText(Axis axis)
        {
            var category = axis as CategoryYAxis;
            // Only a CategoryYAxis can put its labels on the right, since no other axis here has
            // LabelSettings; the real axes all take label settings, which can also place labels
            // inside the plot.
            var t = new AxisText { Side = axis is NumericXAxis ? 0 : category?.LabelSettings?.Location == AxisLabelsLocation.OutsideRight ? 2 : 1 };
            t.Title = Text(axis.Title, t.Side != 0);
            if (RangeOf(axis) is double[] range)
            {
                // Always six labels at fifths of the range, formatted to at most three decimals,
                // where the real axes choose their own label interval.
                for (var i = 0; i <= 5; i++)
                    t.Labels.Add(new KeyValuePair<double, TextBlock>(i / 5.0, Text((range[0] + i * (range[1] - range[0]) / 5).ToString("0.###", CultureInfo.CurrentCulture), false)));
            }
            else if (category?.ItemsSource != null)
            {
                var items = category.ItemsSource.Cast<object>().ToList();
                for (var i = 0; i < items.Count; i++)
                    t.Labels.Add(new KeyValuePair<double, TextBlock>((i + 0.5) / items.Count, Text(category.LabelOf(items[i]), false)));
            }
            t.Labels.RemoveAll(label => label.Value == null);
            var title = t.Title?.DesiredSize ?? new Size();
            t.Thickness = t.Side == 0
                ? t.Labels.Select(label => label.Value.DesiredSize.Height).DefaultIfEmpty().Max() + title.Height + 6
                : t.Labels.Select(label => label.Value.DesiredSize.Width).DefaultIfEmpty().Max() + title.Width + 8;
            return t;
        }

        /// <summary>
        /// A measured TextBlock on the surface, rotated for vertical axis titles; null for no text.
        /// </summary>
        private TextBlock Text(object content, bool vertical)
        {
            var text = Convert.ToString(content, CultureInfo.CurrentCulture);
            if (string.IsNullOrEmpty(text)) return null;
            var block = new TextBlock { Text = text };
            if (vertical) block.LayoutTransform = new RotateTransform(-90);
            surface.Children.Add(block);
            block.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return block;
        }

        /// <summary>
        /// Reads a simple dotted property path ("A.B") by reflection; an empty path is the item.
        /// </summary>
        internal static object ReadPath(object item, string path)
        {
            foreach (var part in (path ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                item = item?.GetType().GetProperty(part)?.GetValue(item, null);
            return item;
        }

        internal static double Value(object item, string path)
        {
            var value = ReadPath(item, path);
            try { return value == null ? double.NaN : Convert.ToDouble(value, CultureInfo.InvariantCulture); }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException) { return double.NaN; }
        }

        /// <summary>
        /// Swaps the handler from the old collection to the new one when either notifies changes.
        /// </summary>
        internal static void Watch(DependencyPropertyChangedEventArgs e, EventHandler<NotifyCollectionChangedEventArgs> handler)
        {
            if (e.OldValue is INotifyCollectionChanged oldItems) CollectionChangedEventManager.RemoveHandler(oldItems, handler);
            if (e.NewValue is INotifyCollectionChanged newItems) CollectionChangedEventManager.AddHandler(newItems, handler);
        }
    }

    public abstract class Axis : Control
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(object), typeof(Axis), new PropertyMetadata(null, Changed));

        public object Title
        {
            get { return GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// The chart that holds or last drew this axis; told to redraw when the axis changes.
        /// </summary>
        internal XamDataChart Chart;

        internal static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Axis)d).Chart?.Refresh();

        internal void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Chart?.Refresh();
    }

    public abstract class NumericAxisBase : Axis
    {
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register("MinimumValue", typeof(double), typeof(NumericAxisBase), new PropertyMetadata(double.NaN, Changed));
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(double), typeof(NumericAxisBase), new PropertyMetadata(double.NaN, Changed));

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
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(CategoryYAxis), new PropertyMetadata(null, (d, e) =>
        {
            XamDataChart.Watch(e, ((CategoryYAxis)d).OnItemsChanged);
            Changed(d, e);
        }));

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

        /// <summary>
        /// The label of an item: "{Path}" reads Path from it, no label shows the item itself.
        /// </summary>
        internal object LabelOf(object item)
        {
            // Only a label that is exactly one {Path} is read from each item; any other string
            // shows as it stands for every item, where the real axis fills the braces in a longer
            // format with the item's values.
            var format = Label as string;
            if (format != null && format.Length > 1 && format[0] == '{' && format[format.Length - 1] == '}')
                return XamDataChart.ReadPath(item, format.Substring(1, format.Length - 2));
            return format ?? item;
        }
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
    /// A series of the chart; the chart draws its shapes into RootCanvas on every redraw.
    /// </summary>
    public abstract class Series : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(Series), new PropertyMetadata(null, (d, e) =>
        {
            XamDataChart.Watch(e, ((Series)d).OnItemsChanged);
            Changed(d, e);
        }));
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register("XAxis", typeof(Axis), typeof(Series), new PropertyMetadata(null, Changed));
        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register("YAxis", typeof(Axis), typeof(Series), new PropertyMetadata(null, Changed));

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

        /// <summary>
        /// The chart this series belongs to; told to redraw when the series or its items change.
        /// </summary>
        internal XamDataChart Chart;

        internal static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((Series)d).Chart?.Refresh();

        internal void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Chart?.Refresh();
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
        /// <summary>
        /// These paths, like BarSeries.ValueMemberPath, are plain properties, so changing them
        /// schedules no redraw, unlike the real member paths, which are dependency properties.
        /// </summary>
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
        public static readonly DependencyProperty AxisProperty = DependencyProperty.Register("Axis", typeof(Axis), typeof(ValueOverlay), new PropertyMetadata(null, Changed));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(ValueOverlay), new PropertyMetadata(0.0, Changed));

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
