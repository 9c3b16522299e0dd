using System;
using System.Linq;
using Infragistics.Controls.Primitives;
using Infragistics.Collections;
using Infragistics.Documents.Excel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Grids.Core;
using Infragistics.Documents.Excel.Serialization;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace Infragistics.Controls.Grids.Core
{
	[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
	internal partial class SpreadsheetPane : PropertyChangeNotifierExtended
	{
		#region Private/Internal methods

		/// <summary>
		/// The point is relative to the pane's scroll regions. The row comes from the Y offset and
		/// the column from the X offset.
		/// </summary>
		internal SpreadsheetCell GetCellFromRelativePoint(Point pt)
		{
            var rowItemInfo = this.RowScrollRegion.GetItemFromRelativeOffset(pt.Y);
            var columnItemInfo = this.ColumnScrollRegion.GetItemFromRelativeOffset(pt.X);
            return new SpreadsheetCell(rowItemInfo.Index, columnItemInfo.Index);
		}
		#endregion // Private/Internal methods

        #region Public methods

        /// <summary>		
        /// Scrolls a particular cell into view.
        /// </summary>
        /// <seealso cref="SpreadsheetControl.ScrollCellIntoView(SpreadsheetCell)"/>
        /// <seealso cref="ScrollCellIntoView(string)"/>
        public void ScrollCellIntoView(SpreadsheetCell cell)
        {
            // A single cell becomes a range whose first and last row and column are that cell.
            this.ScrollRangeIntoView( new SpreadsheetCellRange(cell.Row, cell.Column ) );
        }

        /// <summary>		
        /// Scrolls a particular cell into view.
        /// </summary>
        /// <param name="cellAddress">e.g. "B12"</param>        
        /// <exception cref="ArgumentException">When parameter 'cellAddress' is invalid.</exception>
        /// <seealso cref="SpreadsheetControl.ScrollCellIntoView(SpreadsheetCell)"/>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
        public void ScrollCellIntoView(string cellAddress)
        {
            this.ScrollCellIntoView(new SpreadsheetCell(cellAddress));
        }

        /// <summary>
        /// Scroll a particular column into view.
        /// </summary>
        /// <param name="index">The column index.</param>
        /// <example>
        /// scrolls the spreadsheet such that F column (the sixth column in excel) is placed immediately after the left-most frozen column(s). If there is no frozen pane the column is scrolled into view at the far-left pixel.
        /// <code>ScrollColumnIntoView(5);</code>
        /// </example>
        /// <exception cref="ArgumentOutOfRangeException">Throws when parameter 'index' is not a valid range.</exception>
        /// <seealso cref="SpreadsheetControl.ScrollColumnIntoView(int, bool)"/>
        public void ScrollColumnIntoView(int index)
        {
			// Only negative indexes are rejected here. Any upper bound is left to the owner.
			var owner = this.Owner;
            if (index < 0)
                throw new ArgumentOutOfRangeException();

            // A null row range scrolls only along columns.
            owner.ScrollRangeIntoView(this, null, new Range<int>(index, index));
        }

        /// <summary>
        /// Scrolls a range of rows or columns into view.
        /// </summary>
        /// <param name="range">Reference to the <see cref="Infragistics.Documents.Excel.SpreadsheetCellRange"/> to be scrolled into view.</param>
        /// <example>
        /// <para>Scrolling a row range into view.</para>
        /// <code>
        /// control.ScrollRangeIntoView(new SpreadsheetCellRange(5,5, 7, SpreadsheetCellRange.MaxColumnIndex));
        /// </code>
        /// <para>Scrolling a column range into view.</para>
        /// <code>
        /// control.ScrollRangeIntoView(new SpreadsheetCellRange(SpreadsheetCellRange.MaxRowIndex, 5, SpreadsheetCellRange.MaxRowIndex, 7));
        /// </code>
        /// </example>
        /// <exception cref="ArgumentException">
        /// Thrown when specified range is invalid.
        /// </exception>
        /// <seealso cref="SpreadsheetControl.ScrollRangeIntoView(Infragistics.Documents.Excel.SpreadsheetCellRange)"/>
        /// <seealso cref="ScrollRangeIntoView(string)"/>
        public void ScrollRangeIntoView(SpreadsheetCellRange range)
        {
            var owner = this.Owner;
            // Both the row and column ranges are passed, so the owner decides how to handle ranges
            // that span every row or every column.
            owner.ScrollRangeIntoView(this, new Range<int>(range.FirstRow, range.LastRow), new Range<int>(range.FirstColumn, range.LastColumn));
        }

        /// <summary>		
        /// Scrolls a row or column range into view.
        /// </summary>
        /// <param name="rangeAddress">The cell range address. e.g. "A1:D1" or "A1:D10"</param>
        /// <exception cref="ArgumentNullException">When parameter 'rangeAddress' is null.</exception>
        /// <exception cref="ArgumentException">When parameter 'rangeAddress' is invalid.</exception>
        /// <seealso cref="SpreadsheetControl.ScrollRangeIntoView(SpreadsheetCellRange)"/>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
        public void ScrollRangeIntoView(string rangeAddress)
        {
            // Parsing errors in the address come from the SpreadsheetCellRange constructor.
            this.ScrollRangeIntoView(new SpreadsheetCellRange(rangeAddress));
        }

        /// <summary>
        /// Scrolls the provided row index into view.
        /// </summary>
        /// <param name="index">The index of the row to scroll into view.</param>
        /// <example>
        /// <para>scrolls the spreadsheet such that 12th row (the row with index 11) is placed immediately after the top-most frozen row(s). If there is no frozen pane the row is scrolled into view at the far-top pixel.</para>
        /// <code>ScrollRowIntoView(11);</code>
        /// </example>
        /// <exception cref="ArgumentOutOfRangeException">Throws when parameter 'index' is not a valid range.</exception>
        /// <seealso cref="SpreadsheetControl.ScrollRowIntoView(int, bool)"/>
        public void ScrollRowIntoView(int index)
        {
			var owner = this.Owner;
            if (index < 0)
                throw new ArgumentOutOfRangeException();

            // A null column range scrolls only along rows.
            owner.ScrollRangeIntoView(this, new Range<int>(index, index), null);
        }
        #endregion //Public methods
    }
}
