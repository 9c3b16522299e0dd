/*
 * Chooses which reusable mouse operation handles input over a cell pane. Outside edit mode, a
 * double left click without modifiers enters edit mode, and a right press opens the cell context
 * menu. Otherwise a point within the far edges of the last laid-out column and row starts cell
 * selection. Any other point returns null.
 */
using Infragistics.Controls.Core;
using Infragistics.Controls.Grids.Core;
using Infragistics.Controls.Primitives;
using Infragistics.Documents.Excel;
using Infragistics.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Infragistics.Controls.Grids.Core
{
    internal class SpreadsheetPaneInteractionManager : SpreadsheetInteractionManager<SpreadsheetPane>
    {
        private SpreadsheetEnterEditModeOperation _editModeOperation;
        private SpreadsheetCellSelectionOperation _selectionOperation;
        private SpreadsheetCellContextMenuOperation _contextMenuOperation;

        internal SpreadsheetPaneInteractionManager(SpreadsheetPane pane, ISpreadsheetInteractionManagerOwner owner) : base(pane, owner)
        {
            _editModeOperation = new SpreadsheetEnterEditModeOperation();
            _selectionOperation = new SpreadsheetCellSelectionOperation();
            _contextMenuOperation = new SpreadsheetCellContextMenuOperation();
        }

        internal override Spreadsheet Control
        {
            get
            {
                return this.View.Selection.Spreadsheet;
            }
        }

        internal override SpreadsheetMouseOperation<SpreadsheetPane> GetMouseOperation(InputProxy proxy)
        {
            // This test runs first, so a double left click is never treated as the start of a
            // selection.
            if (!(this.Control != null && this.Control.IsInEditMode) && proxy.IsInputContactPressed() && proxy.GetChangeType() == InputContactChangeType.MouseLeftButton && proxy.GetModifierKeys() == ModifierKeys.None && proxy.GetInputClickCount() == 2)
            {
                return _editModeOperation;
            }

            if (proxy.IsInputContactPressed() && proxy.GetChangeType() == InputContactChangeType.MouseRightButton)
            {
                return _contextMenuOperation;
            }

            var relativePoint = proxy.GetRelativePoint();

            var pane = this.View;

            var rowScrollRegion = pane.RowScrollRegion;

            if (rowScrollRegion.ItemPositions.Count > 0)
            {
                var colScrollRegion = pane.ColumnScrollRegion;

                if (colScrollRegion.ItemPositions.Count > 0)
                {
                    // The far edges of the last items are multiplied by each region's zoom level
                    // before being compared with the pointer. For example, an offset of 300 at
                    // zoom 1.5 becomes 450.
                    var endPoint = new Point(
                        colScrollRegion.GetRelativeOffset(colScrollRegion.ItemPositions.Last(), false, true) * colScrollRegion.ZoomLevel,
                        rowScrollRegion.GetRelativeOffset(rowScrollRegion.ItemPositions.Last(), false, true) * rowScrollRegion.ZoomLevel);

                    if (relativePoint.X <= endPoint.X && relativePoint.Y <= endPoint.Y)
                    {
                        return _selectionOperation;
                    }
                }
            }

            // Reached when either region has no laid-out items or the point lies past the last row
            // or column.
            return null;
        }
    }
}
