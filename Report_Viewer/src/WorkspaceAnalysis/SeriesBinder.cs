/*
 * Generates the series of a XamDataChart from a bound collection, one series per item, each built
 * from a DataTemplate. Setting SeriesBinder's attached BindingInfo on a chart makes that chart the
 * SeriesBindingInfo's Owner and binds the chart's DataContext into ContextBridge, whose callback
 * copies the value into the info's OuterContext. SeriesBindingInfo rebuilds the chart's Series
 * whenever Owner, ItemsSource or SeriesTemplate changes, and it follows collection change events
 * to add, insert or remove single series. Each generated series and its axes get a
 * SeriesDataContext that holds the item, the chart and the outer context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;
using Data = System.Windows.Data;
using Infragistics.Controls.Charts;


namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    public class SeriesBinder : DependencyObject
    {
        #region DP ContextBridge
        /// <summary>
        /// Relays a bridged value into the current SeriesBindingInfo's OuterContext whenever that
        /// value changes. Before BindingInfo is set, GetBindingInfo returns null and the value is
        /// only stored.
        /// </summary>
        public static DependencyProperty ContextBridgeProperty = DependencyProperty.RegisterAttached("ContextBridge", typeof(object), typeof(SeriesBinder), new PropertyMetadata(null, (o, e) =>
        {
            var bi = GetBindingInfo(o);
            if (bi != null) bi.OuterContext = e.NewValue;
        }));

        public static void SetBindingInfo(DependencyObject target, SeriesBindingInfo info) { target.SetValue(BindingInfoProperty, info); }

        public static SeriesBindingInfo GetBindingInfo(DependencyObject target) { return (target.GetValue(BindingInfoProperty) as SeriesBindingInfo); }

        public static void SetContextBridge(DependencyObject target, object context) { target.SetValue(ContextBridgeProperty, context); }

        public static object GetContextBridge(DependencyObject target) { return (target.GetValue(ContextBridgeProperty)); }
        #endregion //DP ContextBridge

        #region DP BindingInfo
        /// <summary>
        /// Only XamDataChart targets are wired; on other objects the value is just stored. Clearing
        /// the old info's Owner runs its OnOwnerChanged with no chart, so the old info leaves the
        /// chart's series alone.
        /// </summary>
        public static DependencyProperty BindingInfoProperty = DependencyProperty.RegisterAttached("BindingInfo", typeof(SeriesBindingInfo), typeof(SeriesBinder), new PropertyMetadata(null, (o, e) =>
        {
            if (o is XamDataChart)
            {
                var bi = e.OldValue as SeriesBindingInfo;
                if (bi != null && bi.Owner != null)
                    bi.Owner = null;
                // The empty Binding ties ContextBridge to the chart's own DataContext, so later
                // DataContext changes reach the new info through the ContextBridge callback.
                if (e.NewValue != null)
                {
                    (o as XamDataChart).SetBinding(ContextBridgeProperty, new Binding());
                    (e.NewValue as SeriesBindingInfo).Owner = o as XamDataChart;
                    // If setting the binding left the bridged value unchanged, for example when a
                    // second BindingInfo is set on the same chart, no callback runs, so the
                    // current value is copied here directly.
                    if (GetContextBridge(o) != null)
                        (e.NewValue as SeriesBindingInfo).OuterContext = GetContextBridge(o);
                }
            }
        }));
        #endregion //DP BindingInfo
    }

    public class SeriesBindingInfo : FrameworkElement
    {
        #region DP Owner
        /// <summary>
        /// Setting Owner rebuilds the series on the new chart. Setting it to null detaches the info
        /// but leaves the previous chart's series in place.
        /// </summary>
        public static DependencyProperty OwnerProperty = DependencyProperty.Register("Owner", typeof(XamDataChart), typeof(SeriesBindingInfo), new PropertyMetadata(null, (o, e) =>
        {
            (o as SeriesBindingInfo).OnOwnerChanged(e);
        }));

        public XamDataChart Owner
        {
            get { return (XamDataChart)GetValue(OwnerProperty); }
            set { SetValue(OwnerProperty, value); }
        }
        #endregion Owner

        #region DP ItemsSource
        public static DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(SeriesBindingInfo), new PropertyMetadata(null, (o, e) =>
        {
            (o as SeriesBindingInfo).OnItemsSourceChanged(e);
        }));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Clear runs before the old source is unsubscribed and the new one is read, so series from
        /// the previous source do not remain. A new source that does not raise collection change
        /// events is read once, and its later changes are not followed.
        /// </summary>
        protected void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            Clear();
            if (e.OldValue != null)
                UnRegCollection(e.OldValue as IEnumerable);
            if (e.NewValue != null)
            {
                RegCollection(e.NewValue as IEnumerable);
                UpdateFromCollection(e.NewValue as IEnumerable);
            }
        }
        #endregion //ItemsSource

        #region DP SeriesTemplate
        public static DependencyProperty SeriesTemplateProperty = DependencyProperty.Register("SeriesTemplate", typeof(DataTemplate), typeof(SeriesBindingInfo), new PropertyMetadata(null, (o, e) =>
        {
            (o as SeriesBindingInfo).OnSeriesTemplateChanged(e);
        }));

        public DataTemplate SeriesTemplate
        {
            get { return (DataTemplate)GetValue(SeriesTemplateProperty); }
            set { SetValue(SeriesTemplateProperty, value); }
        }

        /// <summary>
        /// Existing series were made from the old template, so all of them are discarded and
        /// regenerated from the current ItemsSource.
        /// </summary>
        protected void OnSeriesTemplateChanged(DependencyPropertyChangedEventArgs e)
        {
            Clear();
            UpdateFromCollection(ItemsSource);
        }
        #endregion SeriesTemplate

        #region DP OuterContext
        /// <summary>
        /// Holds the chart's DataContext. This element's DataContext and every SeriesDataContext
        /// are bound to it, so a change here reaches every generated series.
        /// </summary>
        public static DependencyProperty OuterContextProperty = DependencyProperty.Register("OuterContext", typeof(object), typeof(SeriesBindingInfo), new PropertyMetadata(null, (o, e) =>
        {
        }));

        public object OuterContext
        {
            get { return this.GetValue(OuterContextProperty); }
            set { this.SetValue(OuterContextProperty, value); }
        }
        #endregion //OuterContext

        private void OnOwnerChanged(DependencyPropertyChangedEventArgs e)
        {
            // Makes this element's DataContext follow OuterContext; the binding is set again on
            // every Owner change.
            SetBinding(DataContextProperty, new Binding("OuterContext") { Source = this });
            Clear();
            UpdateFromCollection(ItemsSource);
        }

        private void Clear()
        {
            // Removes every series on the chart, not only the ones this object generated.
            if (Owner == null) return;
            Owner.Series.Clear();
        }

        private void UpdateFromCollection(IEnumerable collection)
        {
            if (collection == null) return;
            foreach (var item in collection) AddItem(item);
        }

        private void AddItem(object item)
        {
            // Without a template or a chart no series are created, so items are silently ignored.
            if (SeriesTemplate == null || Owner == null) return;
            // Series are appended, so after a full rebuild their order matches the order in which
            // the collection enumerates.
            var series = CreateSeries(item);
            if (series != null) Owner.Series.Add(series);
        }

        private void InsertItem(object item, int index)
        {
            // Unlike AddItem, this does not check Owner. Its only caller is the collection-change
            // handler, which returns early when Owner is null.
            if (SeriesTemplate == null) return;
            var series = CreateSeries(item);
            // The collection index is used directly as a position in Series, which assumes that
            // series and items line up one to one.
            if (series != null) Owner.Series.Insert(index, series);
        }

        private void RemoveItem(object item)
        {
            if (SeriesTemplate == null) return;
            // The matching series is found by reference equality between SeriesDataContext.Item
            // and the removed item. Only the first match is removed, so with duplicate items the
            // earliest matching series goes.
            for (var i = 0; i < Owner.Series.Count; i++)
            {
                var odc = Owner.Series[i].DataContext as SeriesDataContext;
                if (odc != null && odc.Item == item)
                {
                    Owner.Series.RemoveAt(i);
                    return;
                }
            }
        }

        private Series CreateSeries(object item)
        {
            // LoadContent builds new content on each call, so every item gets its own series.
            // Content that is not a Series yields null, and no series is added.
            var series = SeriesTemplate.LoadContent() as Series;
            if (series != null)
            {
                var ctx = new SeriesDataContext { Item = item, Owner = Owner };
                // A binding is used rather than a copied value, so each series' OuterContext stays
                // current when the chart's DataContext changes later.
                BindingOperations.SetBinding(ctx, SeriesDataContext.OuterContextProperty, new Binding("OuterContext") { Source = this } );
                series.DataContext = ctx;
                Axis xAxis = null, yAxis = null;
                // Each axis the series refers to gets this series' context and is added to the
                // chart's Axes once. An axis that several series share ends up with the context of
                // the last series created.
                GetAxes(series, ref xAxis, ref yAxis);
                if (xAxis != null) UpdateAxis(ctx, xAxis);
                if (yAxis != null) UpdateAxis(ctx, yAxis);
            }
            return (series);
        }

        private void UpdateAxis(SeriesDataContext context, Axis axis)
        {
            axis.DataContext = context;
            if (!Owner.Axes.Contains(axis)) Owner.Axes.Add(axis);
        }

        private void GetAxes(Series series, ref Axis xAxis, ref Axis yAxis)
        {
            // This block has no return, so the later type checks still run for this series. A
            // series of none of these types leaves both axes null, and no axis is registered for
            // it.
            if (series is HorizontalAnchoredCategorySeries)
            {
                xAxis = (series as HorizontalAnchoredCategorySeries).XAxis;
                yAxis = (series as HorizontalAnchoredCategorySeries).YAxis;
            }
            if (series is VerticalAnchoredCategorySeries)
            {
                xAxis = (series as VerticalAnchoredCategorySeries).XAxis;
                yAxis = (series as VerticalAnchoredCategorySeries).YAxis;
                return;
            }
            if (series is HorizontalRangeCategorySeries)
            {
                xAxis = (series as HorizontalRangeCategorySeries).XAxis;
                yAxis = (series as HorizontalRangeCategorySeries).YAxis;
                return;
            }
            if (series is FinancialSeries)
            {
                xAxis = (series as FinancialSeries).XAxis;
                yAxis = (series as FinancialSeries).YAxis;
                return;
            }
            if (series is ScatterBase)
            {
                xAxis = (series as ScatterBase).XAxis;
                yAxis = (series as ScatterBase).YAxis;
            }
        }

        private void RegCollection(IEnumerable collection)
        {
            // Only collections that implement INotifyCollectionChanged are followed.
            // OnItemsSourceChanged removes the handler when the source is replaced, so a discarded
            // collection no longer changes the chart.
            if (collection is INotifyCollectionChanged)
                (collection as INotifyCollectionChanged).CollectionChanged += SeriesBindingInfo_CollectionChanged;
        }

        private void UnRegCollection(IEnumerable collection)
        {
            if (collection is INotifyCollectionChanged)
                (collection as INotifyCollectionChanged).CollectionChanged -= SeriesBindingInfo_CollectionChanged;
        }

        private void SeriesBindingInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Owner == null) return;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Added items' series are appended at the end rather than placed at
                    // NewStartingIndex.
                    foreach (var item in e.NewItems) AddItem(item);
                    break;
                case NotifyCollectionChangedAction.Move:
                    foreach (var item in e.OldItems) RemoveItem(item);
                    var mIndex = e.NewStartingIndex;
                    foreach (var item in e.NewItems) InsertItem(item, mIndex++);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems) RemoveItem(item);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Replacing B at index 1 in [A, B, C] removes B's series and inserts the new
                    // one at position 1, which gives [A, new, C].
                    foreach (var item in e.OldItems) RemoveItem(item);
                    var rIndex = e.NewStartingIndex;
                    foreach (var item in e.NewItems) InsertItem(item, rIndex++);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset carries no item lists, so the whole series set is rebuilt from
                    // ItemsSource.
                    Clear();
                    UpdateFromCollection(ItemsSource);
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Serves as the DataContext for each generated series and its axes. Item is the collection
    /// element the series was built from, Owner is the chart, and OuterContext stays bound to the
    /// SeriesBindingInfo's OuterContext. RemoveItem finds a series through its Item.
    /// </summary>
    public class SeriesDataContext : DependencyObject
    {
        #region DP Item
        public static DependencyProperty ItemProperty = DependencyProperty.Register("Item", typeof(object), typeof(SeriesDataContext), new PropertyMetadata(null, (o, e) =>
        {
        }));

        public object Item
        {
            get{return GetValue(ItemProperty);}
            set{SetValue(ItemProperty, value);}
        }
        #endregion //Item

        #region DP OuterContext
        public static DependencyProperty OuterContextProperty = DependencyProperty.Register("OuterContext", typeof(object), typeof(SeriesDataContext), new PropertyMetadata(null, (o, e) =>
        {
        }));

        public object OuterContext
        {
            get { return GetValue(OuterContextProperty); }
            set { SetValue(OuterContextProperty, value); }
        }
        #endregion //OuterContext

        #region DP Owner
        public static DependencyProperty OwnerProperty = DependencyProperty.Register("Owner", typeof(XamDataChart), typeof(SeriesDataContext), new PropertyMetadata(null, (o, e) =>
        {
        }));

        public XamDataChart Owner
        {
             get { return (XamDataChart)GetValue(OwnerProperty); }
             set { SetValue(OwnerProperty, value); }
        }
        #endregion Owner
    }
}
