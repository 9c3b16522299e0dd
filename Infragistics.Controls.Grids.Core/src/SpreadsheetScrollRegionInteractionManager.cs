/*
 * Hit-tests the pointer against the boundaries of a row or column header region to choose a
 * reusable operation. A right press opens the header context menu. When resizing is allowed
 * outside edit mode, a point near a boundary resizes the adjacent item or unhides a hidden one; a
 * double left click turns both into auto-size. Elsewhere the pointer selects headers with hot
 * tracking. IndexToResize is set on the shared operation just before it is returned.
 */
using System;
using Infragistics.Collections;
using Infragistics.Controls.Core;
using Infragistics.Controls.Grids.Core;
using Infragistics.Controls.Primitives;
using Infragistics.Documents.Excel;
using System.Linq;
namespace Infragistics.Controls.Grids.Core
{
    internal class SpreadsheetScrollRegionInteractionManager : SpreadsheetInteractionManager<SpreadsheetScrollRegion>
    {
        private SpreadsheetHeaderSelectionOperation _selectionOperation;
        private SpreadsheetHeaderResizeOperation _resizeOperation;
        private SpreadsheetHeaderResizeOperation _unhideOperation;
        private SpreadsheetHeaderResizeOperation _autoSizeOperation;
        private SpreadsheetHeaderContextMenuOperation _contextMenuOperation;

        internal SpreadsheetScrollRegionInteractionManager(SpreadsheetScrollRegion scrollRegion, ISpreadsheetInteractionManagerOwner owner) : base(scrollRegion, owner)
        {
            _selectionOperation = new SpreadsheetHeaderSelectionOperation();
            _resizeOperation = new SpreadsheetHeaderResizeOperation(SpreadsheetHeaderResizeType.Resize);
            _unhideOperation = new SpreadsheetHeaderResizeOperation(SpreadsheetHeaderResizeType.Unhide);
            _autoSizeOperation = new SpreadsheetHeaderResizeOperation(SpreadsheetHeaderResizeType.AutoSize);
            _contextMenuOperation = new SpreadsheetHeaderContextMenuOperation();
        }

        internal override Spreadsheet Control
        {
            get
            {
                return this.View.ActiveSelection.Spreadsheet;
            }
        }

        internal override SpreadsheetMouseOperation<SpreadsheetScrollRegion> GetMouseOperation(InputProxy proxy)
        {
            var relativePoint = proxy.GetRelativePoint();
            var region = this.View;
            var isRowHeader = region is SpreadsheetRowScrollRegion;

            // Only the coordinate along the header axis matters: Y for row headers and X for
            // column headers.
            double point = isRowHeader ? relativePoint.Y : relativePoint.X;
            // Consecutive boundaries positions[i-1] and positions[i] enclose the item
            // ItemPositions[i-1], which is how the loop below maps spans to indexes.
            double[] positions = region.GetRelativeItemPositions(true, false);
            // Width of the hit zone just after a leading boundary (left) and just before a
            // trailing boundary (right).
            double leftHitThreshold = 8;
            double rightHitThreshold = 7;

            var spreadsheet = this.Control;
            bool isInEditMode = spreadsheet != null && spreadsheet.IsInEditMode;

            bool allowResize = spreadsheet.CanResizeHeader(isRowHeader);
            var unhideOperation = _unhideOperation;
            var resizeOperation = _resizeOperation;

            // Swapping in the auto-size operation keeps the same hit-testing, so a double click on
            // a resize or unhide zone auto-sizes instead.
            if (!isInEditMode && proxy.IsInputContactPressed() && proxy.GetChangeType() == InputContactChangeType.MouseLeftButton && proxy.GetInputClickCount() == 2)
            {
                resizeOperation = _autoSizeOperation;
                unhideOperation = _autoSizeOperation;
            }

            if (proxy.IsInputContactPressed() && proxy.GetChangeType() == InputContactChangeType.MouseRightButton)
            {
                return _contextMenuOperation;
            }

            // With no boundaries and no previous visible item, a press near the start unhides from
            // MaxItemIndex. When a previous visible item exists, control falls through to the
            // trailing check.
            if (positions.Length == 0)
            {

                int? prevIndex = region.PreviousVisibleItemIndex;
                if (prevIndex == null)
                {
                    if (allowResize && point < rightHitThreshold)
                    {
                        unhideOperation.IndexToResize = region.MaxItemIndex;
                        return unhideOperation;
                    }
                    else
                    {
                       return null;
                    }
                }
            }

            // The first boundary beyond the point identifies the item under the pointer.
            for (int i = 1; i < positions.Length; i++)
            {
                if (point < positions[i])
                {
                    double forwardDistance = positions[i] - point;
                    double backwardDistance = point - positions[i - 1];
                    double indexSize = positions[i] - positions[i - 1];

                    // For items narrower than 30, each zone shrinks to a quarter of the width with
                    // a minimum of 1. For example, a width of 20 gives zones of 5, and a width of
                    // 2 gives 1.
                    if (indexSize < 30d)
                    {
                        leftHitThreshold = Math.Max(indexSize * 0.25, 1);
                        rightHitThreshold = Math.Max(indexSize * 0.25, 1);
                    }

                    if (allowResize && !isInEditMode)
                    {
                        // Near the leading boundary: if a hidden item lies just before, that index
                        // is unhidden; otherwise the previous item is resized. At the first item
                        // (i == 1) there is no previous item in view, so control falls through to
                        // selection.
                        if (backwardDistance < leftHitThreshold)
                        {
                            if (region.IsPreviousItemHidden(i - 1, false))
                            {
                                // Unhide
                                unhideOperation.IndexToResize = region.ItemPositions[i - 1].Index - 1;
                                return unhideOperation;
                            }
                            else if (i != 1)
                            {
                                resizeOperation.IndexToResize = region.ItemPositions[i - 2].Index;
                                return resizeOperation;
                            }
                        }
                        else if (forwardDistance < rightHitThreshold)
                        {
                            // Near the trailing boundary, the item under the pointer itself is
                            // resized.
                            resizeOperation.IndexToResize = region.ItemPositions[i - 1].Index;
                            return resizeOperation;
                        }
                    }

                    // The hot-tracked header is set only while the pointer is over the owner, and
                    // cleared otherwise.
                    if (this.Owner.IsMouseOver())
                        _selectionOperation.HotTrackedItemIndex = region.ItemPositions[i - 1].Index;
                    else
                        _selectionOperation.HotTrackedItemIndex = null;
                    return _selectionOperation;
                }
            }
            
            // The point is out the headers row/column
            if (allowResize && !isInEditMode)
            {
                // Past the last header with no next visible item, a trailing run of hidden items
                // (the last shown index is below MaxItemIndex) is unhidden from MaxItemIndex.
                var next = region.NextVisibleItemIndex;
                if (next == null)
                {
                    if (region.ItemPositions.Any() && region.ItemPositions.Last().Index < region.MaxItemIndex)
                    {
                        unhideOperation.IndexToResize = region.MaxItemIndex;
                        return unhideOperation;
                    }
                }
            }

            return null;
        }
    }
}
