/*
 * Connects a pane's row and column scroll regions to the touch scrolling base class, which works
 * in pixels while the regions scroll in item units. The constructor gives the base one scroll info
 * per axis, or null when a region is absent, each with a callback that returns the first visible
 * item's extent in zoomed pixels. The max and value properties convert item units to pixels times
 * zoom on read, and convert back on write. State changes turn pixel-level scrolling on while
 * dragging and off when dragging ends, and close the open menu after a glide.
 */
using Infragistics.Controls.Primitives;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Grids.Core
{
    internal class SpreadsheetTouchScrollHelper : ScrollInfoTouchHelper
    {
        private SpreadsheetRowScrollRegion _rowScrollRegion;
        private SpreadsheetColumnScrollRegion _columnScrollRegion;

        internal SpreadsheetTouchScrollHelper(SpreadsheetRowScrollRegion rowScrollRegion, SpreadsheetColumnScrollRegion columnScrollRegion) :
            base(columnScrollRegion == null ? null : Tuple.Create<ScrollInfo, ScrollType, Func<double>>(columnScrollRegion.ScrollInfo, ScrollType.Scroll, () => { return GetTouchFirstItemExtent(columnScrollRegion); }),
            rowScrollRegion == null ? null : Tuple.Create<ScrollInfo, ScrollType, Func<double>>(rowScrollRegion.ScrollInfo, ScrollType.Scroll, () => { return GetTouchFirstItemExtent(rowScrollRegion); }))
        {
            _rowScrollRegion = rowScrollRegion;
            _columnScrollRegion = columnScrollRegion;
        }

        /// <summary>
        /// Frozen or missing regions cannot scroll, so the mode comes from the axes that remain: no
        /// axis gives None, only columns gives Horizontal, and only rows gives Vertical.
        /// </summary>
        public override TouchScrollMode GetScrollModeFromPoint(Point point, UIElement elementDirectlyOver)
        {
            if (_rowScrollRegion == null || _rowScrollRegion.IsFrozen)
            {
                if (_columnScrollRegion == null || _columnScrollRegion.IsFrozen)
                    return TouchScrollMode.None;
                return TouchScrollMode.Horizontal;
            }
            else if (_columnScrollRegion == null || _columnScrollRegion.IsFrozen)
            {
                return TouchScrollMode.Vertical;
            }
            return TouchScrollMode.Both;
        }

        public override double HorizontalMax
        {
            get
            {
                if (_columnScrollRegion == null)
                    return 0;

                // The end of the last item, in item units, is the full horizontal extent before
                // conversion.
                double max = _columnScrollRegion.GetItemPosition(_columnScrollRegion.MaxItemIndex).End;
                if(_columnScrollRegion != null)
                {
                    // Item units are truncated to long, converted to pixels, then scaled by zoom;
                    // for example, 1000 converted pixels at zoom 1.5 gives 1500.
                    max = _columnScrollRegion.ConvertItemUnitsToPixels((long)max) * _columnScrollRegion.ZoomLevel;
                }
                return max;
            }
        }

        public override double HorizontalValue
        {
            get
            {
                // The base stores item units, so the getter converts them to zoomed pixels on the
                // same scale as HorizontalMax.
                double value = base.HorizontalValue;
                if (_columnScrollRegion != null)
                {
                    value = _columnScrollRegion.ConvertItemUnitsToPixels((long)value) * _columnScrollRegion.ZoomLevel;
                }
                return value;
            }
            set
            {
                if (_columnScrollRegion != null)
                {
                    // Reverses the getter by dividing out zoom first, so 1500 at zoom 1.5 becomes
                    // 1000 unzoomed pixels before conversion to item units.
                    value = _columnScrollRegion.ConvertPixelsToItemUnits(value / _columnScrollRegion.ZoomLevel);
                }
                base.HorizontalValue = value;
            }
        }

		public override void OnStateChanged(TouchState newState, TouchState oldState)
		{
			if (oldState == TouchState.Gliding)
			{
                // Use the active scrollregion to clear the menus.
                SpreadsheetScrollRegion scrollRegion = _columnScrollRegion ?? (SpreadsheetScrollRegion)_rowScrollRegion;
                // The column region is preferred and the row region is used only when there is no
                // column region; with neither, no menu is closed.
                if (scrollRegion != null)
                {
                    SpreadsheetSelection activeSelection = scrollRegion.ActiveSelection;
                    if (null != activeSelection)
                        activeSelection.Spreadsheet.ViewResolved.CloseMenu();
                }
			}

			if (oldState != newState)
			{
				// A change out of Dragging exits pixel-level scrolling on both regions, and only a
				// change into Dragging from another state enters it.
				if (oldState == TouchState.Dragging)
				{
                    if (_rowScrollRegion != null)
                        _rowScrollRegion.ScrollInfo.ExitPixelLevelScrolling();
                    if (_columnScrollRegion != null)
                        _columnScrollRegion.ScrollInfo.ExitPixelLevelScrolling();
				}
				else if (newState == TouchState.Dragging)
				{
                    if (_rowScrollRegion != null)
                        _rowScrollRegion.ScrollInfo.EnterPixelLevelScrolling();
                    if (_columnScrollRegion != null)
                        _columnScrollRegion.ScrollInfo.EnterPixelLevelScrolling();
				}
			}

			// The base handler runs last, after the regions' scrolling mode has already been
			// switched.
			base.OnStateChanged(newState, oldState);
		}
        public override double VerticalMax
        {
            get
            {
                if (_rowScrollRegion == null)
                    return 0;

                double max = _rowScrollRegion.GetItemPosition(_rowScrollRegion.MaxItemIndex).End;
                if (_rowScrollRegion != null)
                {
                    max = _rowScrollRegion.ConvertItemUnitsToPixels((long)max) * _rowScrollRegion.ZoomLevel;
                }
                return max;
            }
        }

        public override double VerticalValue
        {
            get
            {
                double value = base.VerticalValue;
                if (_rowScrollRegion != null)
                {
                    value = _rowScrollRegion.ConvertItemUnitsToPixels((long)value) * _rowScrollRegion.ZoomLevel;
                }
                return value;
            }
            set
            {
                if (_rowScrollRegion != null)
                {
                    value = _rowScrollRegion.ConvertPixelsToItemUnits(value / _rowScrollRegion.ZoomLevel);
                }
                base.VerticalValue = value;
            }
        }

		#region GetTouchFirstItemExtent

		/// <summary>
		/// Gives the base the size of the region's first visible item, converted from item units to
		/// pixels and scaled by zoom.
		/// </summary>
		private static double GetTouchFirstItemExtent(SpreadsheetScrollRegion scrollRegion)
		{
			int firstItemExtent = scrollRegion.GetItemPosition(scrollRegion.StartIndex).Extent;
			return scrollRegion.ConvertItemUnitsToPixels(firstItemExtent) * scrollRegion.ZoomLevel;
		}

		#endregion //GetTouchFirstItemExtent
    }
}
