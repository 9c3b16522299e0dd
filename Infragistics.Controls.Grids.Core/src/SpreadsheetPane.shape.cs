/*
 * Adds the cell fill, hyperlink and invalid-cell arrays and the shape collection to the pane. Each
 * array setter notifies under its property name on every assignment, even when the same instance
 * is set again.
 */
using System.Diagnostics.CodeAnalysis;

using Infragistics.Collections;
using Infragistics.Documents.Excel;

namespace Infragistics.Controls.Grids.Core
{
	internal partial class SpreadsheetPane
	{
		
		#region CellFillArray
		internal SpreadsheetCellRenderInfoArray CellFillArray
		{
			get { return _cellFillArray; }
			set
			{
				_cellFillArray = value;
				this.OnPropertyChanged("CellFillArray");
			}
		}
		#endregion // CellFillArray

		#region HyperlinkArray
		internal MDList<WorksheetHyperlink> HyperlinkArray
		{
			get { return _hyperlinkArray; }
			set
			{
				_hyperlinkArray = value;
				this.OnPropertyChanged("HyperlinkArray");
			}
		}
		#endregion // HyperlinkArray		



		#region InvalidCellArray
		internal MDBitArray InvalidCellArray
		{
			get { return _invalidCellArray; }
			set
			{
				_invalidCellArray = value;
				this.OnPropertyChanged("InvalidCellArray");
			}
		}
		#endregion // InvalidCellArray
        
		#region ShapesInternal
        /// <summary>
        /// Read-only. The collection is created once in the constructor, and
        /// SpreadsheetPaneShapeLayer reads it on each measure pass.
        /// </summary>
        internal ObservableCollectionExtended<SpreadsheetShape> ShapesInternal
        {
            get { return _shapesInternal; }
        }

		#endregion // ShapesInternal
		
		
	}
}
