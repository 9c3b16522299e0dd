/*
 * Internal model of one spreadsheet pane: it pairs a row and a column scroll region with a
 * selection and holds the render data that drawing layers read, such as cell values, gridline pen,
 * background and active-cell state. Most setters raise a property change under the property's
 * name, which is how views learn to redraw. The constructor attaches a private listener to both
 * scroll regions, so changes to their StartIndex or EndIndex surface as a VisibleRange change.
 * OnCreated runs last and builds the touch scroll helper from the two regions.
 */
using System;
using Infragistics.Controls.Primitives;
using Infragistics.Collections;
using Infragistics.Documents.Excel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Grids.Core;

namespace Infragistics.Controls.Grids.Core
{
	[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    internal partial class SpreadsheetPane : PropertyChangeNotifierExtended
    {

		#region Base class overrides

		#region CreateExternalObject
        internal Infragistics.Controls.Grids.SpreadsheetPane ExternalObject;
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		internal virtual Infragistics.Controls.Grids.SpreadsheetPane CreateExternalObject()
		{
			// A new public wrapper is created on every call and notified once with an empty
			// property name before it is returned.
			Infragistics.Controls.Grids.SpreadsheetPane result = new Infragistics.Controls.Grids.SpreadsheetPane(this);
			result.OnImplementation_PropertyChanged(string.Empty);

			return result;
		}
		#endregion // CreateExternalObject 
		#endregion // Base class overrides

		#region Members
		/// <summary>
		/// Null until OnCreated runs at the end of the constructor.
		/// </summary>
		private Infragistics.Controls.Primitives.ScrollInfoTouchHelper _scrollTouchHelper;
		internal Infragistics.Controls.Primitives.ScrollInfoTouchHelper TouchHelper { get { return this._scrollTouchHelper; } }
        private readonly SpreadsheetColumnScrollRegion _columnScrollRegion;

        private readonly SpreadsheetRowScrollRegion _rowScrollRegion;

		private ObservableCollectionExtended<SpreadsheetCellValueInfo> _cellValuesInternal;
		/// <summary>
		/// Starts true; it is only read and written through SuppressSelectionChanged, whose setter
		/// raises no change notification.
		/// </summary>
		private bool _suppressSelectionChanged = true;
		private MDList<SpreadsheetCellValueInfo> _cellValueArray;
		private MDList<WorksheetHyperlink> _hyperlinkArray;
		private MDBitArray _invalidCellArray;
		private SpreadsheetCellRenderInfoArray _cellFillArray;
		private SpreadsheetGridLinePen _gridlinePen;
		private SpreadsheetImageBackground _background;
		private readonly SpreadsheetSelection _selection;
		private ObservableCollectionExtended<SpreadsheetShape> _shapesInternal;
        private bool _hideActiveCellContent;
		internal readonly ISpreadsheetPaneOwner Owner;

        /// <summary>
        /// Held weakly, so the pane does not keep its panel alive.
        /// </summary>
        private WeakReference _panel;

		/// <summary>
		/// Changes to it are announced under the name CellTextArrangeVersion, not the field's name.
		/// </summary>
		private int _cellTextLayoutVersion;

		/// <summary>
		/// Routes property changes from the scroll regions to OnPrivateSubObjectPropertyChanged.
		/// </summary>
		private IPropertyChangeListener _listener;
		#endregion // Members

		#region Constructor
		/// <summary>
		/// The owner is validated first. The selection factory runs before Owner and the scroll
		/// regions are assigned, so it must not rely on any of them.
		/// </summary>
		internal SpreadsheetPane(SpreadsheetRowScrollRegion rowScrollRegion, SpreadsheetColumnScrollRegion columnScrollRegion, Func<SpreadsheetPane, SpreadsheetSelection> selectionFactory, ISpreadsheetPaneOwner owner)
		{
			CoreUtilities.ValidateNotNull(owner, "owner");

			this._listener = new PropertyChangeListener<SpreadsheetPane>(this, OnPrivateSubObjectPropertyChanged, false);

			SpreadsheetSelection selection = selectionFactory(this);
			this.Owner = owner;

			// The scroll regions are registered with _listener, whereas the two collections and
			// the selection below are registered with the pane itself.
			PropertyChangeListenerList.ManageListenerHelper<SpreadsheetRowScrollRegion>(ref this._rowScrollRegion,
				rowScrollRegion, this._listener, true);

			PropertyChangeListenerList.ManageListenerHelper<SpreadsheetColumnScrollRegion>(ref this._columnScrollRegion,
				columnScrollRegion, this._listener, true);

			PropertyChangeListenerList.ManageListenerHelper<ObservableCollectionExtended<SpreadsheetCellValueInfo>>(ref this._cellValuesInternal,
				new ObservableCollectionExtended<SpreadsheetCellValueInfo>(), this, false);

			PropertyChangeListenerList.ManageListenerHelper<ObservableCollectionExtended<SpreadsheetShape>>(ref this._shapesInternal,
				new ObservableCollectionExtended<SpreadsheetShape>(), this, false);

            PropertyChangeListenerList.ManageListenerHelper<SpreadsheetSelection>(ref this._selection, 
				selection, this, true);
            
			// Must stay last, because the touch helper needs both scroll regions to be assigned.
			this.OnCreated();
		}

		#endregion 

		#region public members
		
		#region ColumnScrollRegion
		public SpreadsheetColumnScrollRegion ColumnScrollRegion
        {
            get
            {
                return this._columnScrollRegion;
            }
        }
		#endregion //ColumnScrollRegion
		
		#region RowScrollRegion
        public SpreadsheetRowScrollRegion RowScrollRegion
        {
            get
            {
                return this._rowScrollRegion;
            }
        }
		#endregion //RowScrollRegion

		#region Selection
		public SpreadsheetSelection Selection 
        {
            get
            {
                return this._selection;
            }
        }

		#endregion // Selection
        #endregion //public members

		
		#region Internal members

		#region ActiveSelection
		/// <summary>
		/// Comes from the row scroll region, not from this pane's own Selection.
		/// </summary>
		internal SpreadsheetSelection ActiveSelection
		{
			get { return this.RowScrollRegion.ActiveSelection; }
		}
		#endregion // ActiveSelection		




		#region Background
		internal SpreadsheetImageBackground Background
		{
			get { return _background; }
			set
			{
				if (_background != value)
				{
					_background = value;
					this.OnPropertyChanged("Background");
				}
			}
		}
		#endregion // Background

		#region CellTextLayoutVersion
		internal int CellTextArrangeVersion
		{
			get
			{
				return this._cellTextLayoutVersion;
			}
			set
			{
				if (this._cellTextLayoutVersion != value)
				{
					this._cellTextLayoutVersion = value;
					this.OnPropertyChanged("CellTextArrangeVersion");
				}
			}
		}
		#endregion // CellTextLayoutVersion

		#region CellValueArray
		internal MDList<SpreadsheetCellValueInfo> CellValueArray
		{
			get { return _cellValueArray; }
			set
			{
				// Raises the notification on every assignment, so reassigning the same array still
				// notifies listeners.
				_cellValueArray = value;
				this.OnPropertyChanged("CellValueArray");
			}
		}
		#endregion // CellValueArray

		#region CellValuesInternal
		internal ObservableCollectionExtended<SpreadsheetCellValueInfo> CellValuesInternal
		{
			get { return _cellValuesInternal; }
		}

		#endregion // CellValuesInternal

		#region GridlinePen
		internal SpreadsheetGridLinePen GridlinePen
		{
			get { return _gridlinePen; }
			set
			{
				if (_gridlinePen != value)
				{
					_gridlinePen = value;
					this.OnPropertyChanged("GridlinePen");
				}
			}
		}
		#endregion // GridlinePen

		#region HideActiveCellContent
        internal bool HideActiveCellContent
        {
            get
            {
                return this._hideActiveCellContent;
            }
            set
            {
                if (this._hideActiveCellContent != value)
                {
                    this._hideActiveCellContent = value;
                    this.OnPropertyChanged("HideActiveCellContent");
                }
            }
        }
		#endregion // HideActiveCellContent

		#region Panel
		internal object Panel
		{
			// Reads the current target of the weak reference.
			get { return CoreUtilities.GetWeakReferenceTargetSafe(this._panel); }

			set
			{
				// Compares against the current live target; assigning null drops the weak
				// reference entirely.
				if (value != this.Panel)
				{
					this._panel = value == null ? null : new WeakReference(value);
					this.OnPropertyChanged("Panel");
				}
			}
		}
		#endregion // Panel

		#region Selection

        internal bool SuppressSelectionChanged
        {
            get
            {
                return this._suppressSelectionChanged;
            }
            set
            {
                this._suppressSelectionChanged = value;
            }
        }

		#endregion // Selection

		#region VisibleRange
        public SpreadsheetCellRange VisibleRange
        {
            get
            {
                // Recomputed on each read. For example, rows 10 to 40 and columns 2 to 8 give
                // first row 10, first column 2, last row 40 and last column 8.
                return new SpreadsheetCellRange(this._rowScrollRegion.StartIndex, this._columnScrollRegion.StartIndex, this._rowScrollRegion.EndIndex, this._columnScrollRegion.EndIndex);
            }
        }
		#endregion // VisibleRange

		#endregion // Internal members

        #region Private methods

		#region OnCreated

		private void OnCreated()
		{
			this._scrollTouchHelper = new SpreadsheetTouchScrollHelper(this._rowScrollRegion, this._columnScrollRegion);
		}
		#endregion

		#region OnPrivateSubObjectPropertyChanged

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "extraInfo")]
		private static void OnPrivateSubObjectPropertyChanged(SpreadsheetPane pane, object sender, string property, object extraInfo)
		{
			// Static trampoline that matches the listener's callback signature, which passes the
			// pane as its first argument.
			pane.OnPrivateSubObjectPropertyChanged(sender, property, extraInfo);
		}

		private void OnPrivateSubObjectPropertyChanged(object sender, string property, object extraInfo)
		{
			// A null property name matches no case and is ignored.
			switch (property ?? "")
			{
				case "StartIndex":
				case "EndIndex":
					// Only this pane's own scroll regions trigger the VisibleRange notification;
					// other senders that report the same names are ignored.
					if (sender == this.RowScrollRegion || sender == this.ColumnScrollRegion)
						this.OnPropertyChanged("VisibleRange");
					break;
			}
		}
		#endregion // OnPrivateSubObjectPropertyChanged

        #endregion //Private methods
    }
}
