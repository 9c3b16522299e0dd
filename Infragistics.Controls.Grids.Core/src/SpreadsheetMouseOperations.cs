/*
 * Provides the base for mouse gestures on the spreadsheet: a state machine, pointer capture, and
 * auto-scrolling while dragging past the layer bounds. OnMouseDown moves to Starting and asks the
 * override. The operation becomes Started and takes capture only if the override accepts, the
 * contact is still pressed and the state is still Starting. OnMouseUp runs its override only from
 * Started, and OnCaptureLost cancels. The generic subclass binds to a view through Initialize and
 * stops its timers on NotStarted, Ending and Cancelling. While captured, mouse moves drive
 * per-axis ScrollTimers that run faster the farther the pointer is outside the bounds. Each tick
 * scrolls one step and replays the last move.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Infragistics;
using Infragistics.Controls;
using Infragistics.Controls.Primitives;
using Infragistics.Documents.Excel;
using Infragistics.Collections;
using System.Linq;
using Infragistics.Controls.Core;

namespace Infragistics.Controls.Grids.Core
{
    internal abstract class SpreadsheetMouseOperation : PropertyChangeNotifierExtended
    {
        /// <summary>
        /// Current step of the gesture; it changes only through the private setter of CurrentState.
        /// </summary>
        private MouseOperationState _currentState;
        private SpreadsheetToolTipContext _tooltip;

        protected abstract void OnCurrentStateChanged(MouseOperationState oldState, MouseOperationState newState);

        /// <summary>
        /// Notifications fire only on a real change: OnCurrentStateChanged runs first, then
        /// PropertyChanged, so subclass cleanup such as stopping timers happens before listeners
        /// react.
        /// </summary>
        public MouseOperationState CurrentState
        {
            get
            {
                return _currentState;
            }
            private set
            {
                if (_currentState != value)
                {
                    var oldState = _currentState;
                    _currentState = value;
                    this.OnCurrentStateChanged(oldState, value);
                    this.OnPropertyChanged("CurrentState");
                }
            }
        }

        internal Action<SpreadsheetTransactionOperation, bool, Action> ExecuteInTransaction { get; set; }

        public SpreadsheetToolTipContext ToolTip
        {
            get
            {
                return _tooltip;
            }
            protected set
            {
                if (_tooltip != value)
                {
                    _tooltip = value;
                    this.OnPropertyChanged("ToolTip");
                }
            }
        }

        protected abstract bool OnMouseDownOverride(InputProxy input);

        protected abstract void OnMouseUpOverride(InputProxy input);

        /// <summary>
        /// An active gesture passes through Cancelling so that subclasses see the cancel before it
        /// returns to NotStarted. An operation already Ending is left alone.
        /// </summary>
        internal void OnCaptureLost()
        {
            if (this.CurrentState == MouseOperationState.Started || this.CurrentState == MouseOperationState.Starting)
            {
                this.CurrentState = MouseOperationState.Cancelling;
                this.CurrentState = MouseOperationState.NotStarted;
            }
        }

        /// <summary>
        /// Any capture still held is released before the new gesture starts.
        /// </summary>
        internal void OnMouseDown(InputProxy input)
        {
            if (input.HasCapture())
                input.EndCapture();

            this.CurrentState = MouseOperationState.Starting;

            // The state check rejects the gesture if the state left Starting while the override
            // ran, even when the override returned true.
            if (this.OnMouseDownOverride(input) && input.IsInputContactPressed() && this.CurrentState == MouseOperationState.Starting)
            {
                this.CurrentState = MouseOperationState.Started;

                if (!input.HasCapture())
                    input.StartCapture();
            }
            else
            {
                // The reset happens only if the state is still Starting, so a state set in the
                // meantime is not overwritten.
                if (this.CurrentState == MouseOperationState.Starting)
                    this.CurrentState = MouseOperationState.NotStarted;
            }
        }

        internal virtual void OnMouseEnter(InputProxy input)
        {
             
        }

        internal virtual void OnMouseLeave(InputProxy input)
        {
             
        }

        protected internal virtual void OnMouseMove(InputProxy input)
        {
             
        }

        /// <summary>
        /// Ignored unless the gesture was Started. Ending is set before the override runs, which
        /// stops auto-scroll timers in the generic subclass, and capture is released before the
        /// override sees the release.
        /// </summary>
        internal void OnMouseUp(InputProxy input)
        {
            if (this.CurrentState == MouseOperationState.Started)
            {
                this.CurrentState = MouseOperationState.Ending;

                if (input.HasCapture())
                    input.EndCapture();

                this.OnMouseUpOverride(input);
                this.CurrentState = MouseOperationState.NotStarted;
            }
        }

        /// <summary>
        /// By default a new mouse down cancels whatever operation is in progress and continues.
        /// </summary>
        internal virtual MouseDownInProgressResult OnPreMouseDown(InputProxy proxy)
        {
            return MouseDownInProgressResult.CancelOperationAndContinue;
        }
    }

    internal abstract class SpreadsheetMouseOperation<T> : SpreadsheetMouseOperation
        where T:class
    {
        public abstract SpreadsheetColumnScrollRegion ColumnScrollRegion { get; }

        public abstract SpreadsheetCursor Cursor { get; }

        public abstract SpreadsheetRowScrollRegion RowScrollRegion { get; }

        /// <summary>
        /// Timers stop whenever the gesture is idle, ending or cancelling, so no auto-scroll
        /// outlives a drag.
        /// </summary>
        protected override void OnCurrentStateChanged(MouseOperationState oldState, MouseOperationState newState)
        {
            switch (newState)
            {
                case MouseOperationState.NotStarted:
                case MouseOperationState.Ending:
                case MouseOperationState.Cancelling:
                    this.StopTimers();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Auto-scroll is updated only while captured. Each axis is compared with its own pair of
        /// layer bounds and uses its own Allow flag.
        /// </summary>
        protected internal override void OnMouseMove(InputProxy input)
        {
            if (input.HasCapture())
            {
                var point = input.GetRelativePoint();
                this.UpdateScrollTimer(ref _colScrollTimer, this.ColumnScrollRegion, point.X, _bounds.Left, _bounds.Right, this.AllowScrollColumns);
                this.UpdateScrollTimer(ref _rowScrollTimer, this.RowScrollRegion, point.Y, _bounds.Top, _bounds.Bottom, this.AllowScrollRows);

                // The proxy is kept only while some timer runs, so that ticks can replay the move;
                // otherwise it is dropped.
                if ((_rowScrollTimer != null && _rowScrollTimer.IsEnabled) || (_colScrollTimer != null && _colScrollTimer.IsEnabled))
                    _lastMoveProxy = input;
                else
                    _lastMoveProxy = null;
            }
            else
            {
                _lastMoveProxy = null;
            }
        }

        /// <summary>
        /// Interval = ((116 + 2 - d) / 118)^3 * 500 ms, with the distance d clamped to 0..116. For
        /// example, d = 0 gives 500 ms, d = 58 gives about 65.7 ms, and d = 116 gives about 0.002
        /// ms, which the int cast in UpdateScrollTimer truncates to 0.
        /// </summary>
        private double CalculateTimerInterval(double offset)
        {
            double maxTime = 500;
            double power = 3;
            double autoscrollThreshold = 2;

            offset = Math.Min(MaxScrollDistance, Math.Abs(offset));

            var time = Math.Pow((MaxScrollDistance + autoscrollThreshold - offset) / (MaxScrollDistance + autoscrollThreshold), power) * maxTime;
            return time;
        }

        /// <summary>
        /// Distance outside the bounds beyond which auto-scroll speed stops increasing.
        /// </summary>
        private const int MaxScrollDistance = 116;

        /// <summary>
        /// Control bounds relative to the layer, as passed to Initialize.
        /// </summary>
        internal Rect ControlBounds
        {
            get
            {
                return _controlBounds;
            }
        }

        /// <summary>
        /// Layer bounds that the pointer position is compared against to decide whether to
        /// auto-scroll.
        /// </summary>
        private Rect _bounds;
        private Rect _controlBounds;
        private InputProxy _lastMoveProxy;

        /// <summary>
        /// The column region is used when present and the row region otherwise, only to reach the
        /// shared pane owner. Replaying the move through the virtual OnMouseMove lets derived
        /// operations react to the new scroll position and recomputes both timers.
        /// </summary>
        private void OnScrollTimerTick()
        {
            var scrollRegion = this.ColumnScrollRegion ?? (SpreadsheetScrollRegion)this.RowScrollRegion;

            if (scrollRegion != null)
                scrollRegion.SheetPaneOwner.VerifyScrollPositions();

            if (_lastMoveProxy != null)
                this.OnMouseMove(_lastMoveProxy);
        }

        protected abstract bool AllowScrollColumns { get; }

        protected abstract bool AllowScrollRows { get; }

        /// <summary>
        /// The reference is cleared, so the next qualifying move creates a fresh timer.
        /// </summary>
        private void StopTimer(ref ScrollTimer timer)
        {
            if (timer != null)
                timer.StopTimer();

            timer = null;
        }

        private void StopTimers()
        {
            _lastMoveProxy = null;
            StopTimer(ref _rowScrollTimer);
            StopTimer(ref _colScrollTimer);
        }

        /// <summary>
        /// Starts, adjusts or stops one axis's timer. With bounds 0..400: a position of 430 scrolls
        /// forward at distance 30, a position of -10 scrolls backward at distance 10, and a
        /// position of 200 stops the timer. A position exactly on the end bound counts as forward
        /// with distance 0.
        /// </summary>
        private void UpdateScrollTimer(ref ScrollTimer timer, SpreadsheetScrollRegion scrollRegion, double mousePos, double boundsStart, double boundsEnd, bool allowScroll)
        {
            if (scrollRegion == null || !allowScroll)
            {
                // A missing region or a disallowed axis discards the timer entirely.
                this.StopTimer(ref timer);
                return;
            }

            if (timer == null)
                timer = new ScrollTimer(this.OnScrollTimerTick);

            bool increase = (mousePos >= boundsEnd);

            if (!increase && (mousePos >= boundsStart))
            {
                // Inside the bounds the timer is only stopped, so the instance is reused if the
                // pointer leaves again.
                timer.StopTimer();
                return;
            }

            double distance = 0;

            if (increase)
                distance = mousePos - boundsEnd;
            else
                distance = boundsStart - mousePos;

            double interval = this.CalculateTimerInterval(distance);
            timer.StartTimer(scrollRegion, increase, (int)Math.Abs(interval));
        }

        private ScrollTimer _rowScrollTimer;
        private ScrollTimer _colScrollTimer;

        /// <summary>
        /// Wraps a PlatformTimer created on first start. Each tick scrolls the region by one normal
        /// step in the stored direction and then runs the after-scroll action.
        /// </summary>
        private class ScrollTimer
        {
            private Action _afterScrollAction;

            internal ScrollTimer(Action afterScrollAction)
            {
                _afterScrollAction = afterScrollAction;
            }

            internal bool IsEnabled
            {
                get
                {
                    return _timer != null && _timer.IsEnabled;
                }
            }

            internal void StartTimer(SpreadsheetScrollRegion scrollRegion, bool increase, int intervalInMs)
            {
                _increase = increase;
                _scrollRegion = scrollRegion;

                if (_timer == null)
                {
                    _timer = new PlatformTimer();
                    _timer.Tick += new EventHandler<EventArgs>(OnTimerTick);
                }

                // If the timer is already running, only the interval changes and it is not
                // restarted; the direction and region were already replaced above.
                if (!_timer.IsEnabled)
                {
                    _timer.Interval = intervalInMs;
                    _timer.Start();
                }
                else
                {
                    _timer.Interval = intervalInMs;
                }
            }

            internal void StopTimer()
            {
                if (_timer != null)
                    _timer.Stop();
            }

            private SpreadsheetScrollRegion _scrollRegion;
            private PlatformTimer _timer;
            private bool _increase;

            private void OnTimerTick(object sender, EventArgs e)
            {
                _scrollRegion.ScrollInfo.Scroll(_increase ? ScrollInfoAmount.NormalForward : ScrollInfoAmount.NormalBackward);
                _afterScrollAction.Invoke();
            }
        }

        private T _view;

        public T View
        {
            get
            {
                return _view;
            }
        }

        /// <summary>
        /// Bounds are stored before the callbacks, so OnAttached sees the new values. Passing a
        /// null view releases the previous view, which stops the timers.
        /// </summary>
        internal void Initialize(T view, Rect layerBounds, Rect controlBoundsRelativeToLayer)
        {
            T old = _view;
            _view = view;
            _controlBounds = controlBoundsRelativeToLayer;
            _bounds = layerBounds;

            if (_view == null)
            {
                this.OnReleased(old);
            }
            else
            {
                this.OnAttached(view);
            }
        }

        /// <summary>
        /// Fills in whichever scroll region is missing from the other region's adjacent one and
        /// returns false if both are missing or no pane matches them. If the owner refuses
        /// activation, the result is true only when some pane is already active and either region
        /// is frozen.
        /// </summary>
        protected bool ActivatePane()
        {
            SpreadsheetRowScrollRegion rowScrollRegion = this.RowScrollRegion;
            SpreadsheetColumnScrollRegion columnScrollRegion = this.ColumnScrollRegion;

            if (rowScrollRegion == null)
            {
                if (columnScrollRegion == null)
                {
                    return false;
                }
                else
                {
                    rowScrollRegion = columnScrollRegion.AdjacentRowColumn as SpreadsheetRowScrollRegion;
                }
            }
            else if (columnScrollRegion == null)
            {
                columnScrollRegion = rowScrollRegion.AdjacentRowColumn as SpreadsheetColumnScrollRegion;
            }

            ISpreadsheetPaneOwner owner = rowScrollRegion.SheetPaneOwner;
            SpreadsheetPane pane = owner.GetPane(rowScrollRegion, columnScrollRegion);
            if (pane == null)
                return false;

            if (!owner.CanActivatePane(pane))
            {
                return (owner.ActivePane != null && (rowScrollRegion.IsFrozen || columnScrollRegion.IsFrozen));
            }

            return owner.ActivatePane(pane);
        }

        protected virtual void OnAttached(T newView)
        {
        }

        /// <summary>
        /// Overrides that skip the base call leave auto-scroll timers running.
        /// </summary>
        protected virtual void OnReleased(T oldView)
        {
            this.StopTimers();
        }
    }

    /// <summary>
    /// Both regions come from the attached pane, so View must be set before they are read.
    /// </summary>
    internal abstract class SpreadsheetPaneMouseOperation : SpreadsheetMouseOperation<SpreadsheetPane>
    {
        public override SpreadsheetColumnScrollRegion ColumnScrollRegion
        {
            get { return this.View.ColumnScrollRegion; }
        }

        public override SpreadsheetRowScrollRegion RowScrollRegion
        {
            get { return this.View.RowScrollRegion; }
        }
    }

    /// <summary>
    /// The view is a single header region, so the property for the other axis is null.
    /// UpdateScrollTimer then stops that axis, and only one axis auto-scrolls.
    /// </summary>
    internal abstract class SpreadsheetHeaderMouseOperation : SpreadsheetMouseOperation<SpreadsheetScrollRegion>
    {
        public override SpreadsheetColumnScrollRegion ColumnScrollRegion
        {
            get { return this.View as SpreadsheetColumnScrollRegion; }
        }

        public override SpreadsheetRowScrollRegion RowScrollRegion
        {
            get { return this.View as SpreadsheetRowScrollRegion; }
        }

        protected bool IsRowHeader
        {
            get { return this.View != null && this.View.IsRowHeader; }
        }
    }
}
