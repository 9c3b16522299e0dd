/*
 * Declares the value sets and contracts used across a spreadsheet control. This namespace holds
 * public enums, and the Core namespace holds internal enums plus the interfaces that a view, a
 * pane owner, an interaction owner and a graphics surface implement. Several public enums here
 * repeat an internal Core enum member for member, with the same numeric values, so a value moves
 * between the pair by a plain cast. The 64-bit state flags also appear split into a low 32-bit
 * enum and a high enum. The high enum holds the long's bits 32 and up, shifted down by 32.
 */
namespace Infragistics.Controls.Grids {
	
	using System;

	/// <summary>
	/// Values are explicit, 0 through 6, and match the internal Core enum of the same name member
	/// for member. Column, Row and Cell also equal the three members of the internal selection
	/// context menu area, so casting those values keeps their meaning.
	/// </summary>
	public enum SpreadsheetContextMenuArea
	{
		Column = 0,
		Row = 1,
		Cell = 2,
		Tab = 3,
		InPlaceEditor = 4,
		FormulaBarEditor = 5,
		SelectAllButton = 6,
	}



	/// <summary>
	/// Explicit values 0 to 3 equal those of the internal Core enum of the same name, so a
	/// conversion between the two is a plain cast. A default instance is ShowPrompt, because it is
	/// the zero member.
	/// </summary>
	public enum SpreadsheetEditModeValidationErrorAction
	{
		ShowPrompt = 0,
		StayInEditMode = 1,
		RevertChange = 2,
		AcceptChange = 3,
	}



	/// <summary>
	/// Implicit values run Down 0, Right 1, Up 2 and Left 3, which matches the internal Core enum
	/// of the same name. They do not match the internal Direction enum, where Left is 0 and Down is
	/// 3, so a cast to Direction would turn Down into Left.
	/// </summary>
	public enum SpreadsheetEnterKeyNavigationDirection
	{
		Down,
		Right,
		Up,
		Left,
	}


	/// <summary>
	/// Each member is one bit in a 64-bit mask, so states combine with | and are tested with &amp;.
	/// Bits 0 through 34 are used, which is why the base type is long: IsRenamingWorksheet and the
	/// members after it would not fit in an int. All is ~0L, which sets all 64 bits, including the
	/// 29 bits that no member names.
	/// </summary>
	[Flags()]
	public enum SpreadsheetStates : long
	{
		HasWorkbook = (1L << 0),
		HasWorksheet = (1L << 1),
		HasMultiplePanes = (1L << 2),
		HasFrozenPanes = (1L << 3),
		HasScrollLock = (1L << 4),
		IsInEndMode = (1L << 5),
		IsInNormalSelectionMode = (1L << 6),
		IsInExtendedSelectionMode = (1L << 7),
		IsInAddToSelectionMode = (1L << 8),
		IsInEditMode = (1L << 9),
		CanUndo = (1L << 10),
		CanRedo = (1L << 11),
		EnterKeyNavigation = (1L << 12),
		IsPreviousWorksheetTabOutOfView = (1L << 13),
		IsNextWorksheetTabOutOfView = (1L << 14),
		HasRowScrollRegionSplit = (1L << 15),
		HasColumnScrollRegionSplit = (1L << 16),
		HasMultipleSelectedWorksheets = (1L << 17),
		HasRowsSelected = (1L << 18),
		HasColumnsSelected = (1L << 19),
		IsWorkbookProtected = (1L << 20),
		IsWorksheetProtected = (1L << 21),
		IsNavigatingUnlockedCellsOnly = (1L << 22),
		IsFormatCellsProtected = (1L << 23),
		IsFormatColumnsProtected = (1L << 24),
		IsFormatRowsProtected = (1L << 25),
		IsInsertColumnsProtected = (1L << 26),
		IsInsertRowsProtected = (1L << 27),
		IsDeleteColumnsProtected = (1L << 28),
		IsDeleteRowsProtected = (1L << 29),
		ArrowKeysNavigateWithinCell = (1L << 30),
		/// <summary>
		/// IsInNameBox is bit 31, the highest bit an int can hold, so in the low 32-bit split enum
		/// it becomes the int's sign bit.
		/// </summary>
		IsInNameBox = (1L << 31),
		/// <summary>
		/// From here on the bits lie above 31. The high split enum in Core stores these three
		/// shifted down by 32, so AddWorksheet, 1L &lt;&lt; 33 here, becomes 1 &lt;&lt; 1 there.
		/// </summary>
		IsRenamingWorksheet = (1L << 32),
		AddWorksheet = (1L << 33),
		DeleteWorksheet = (1L << 34),
		All = ~0L,
	}



	/// <summary>
	/// Each trigger's number is written out, 0 through 27 with no gaps, so the numbers do not
	/// depend on declaration order. The stated int base is the same as the default.
	/// </summary>
	public enum SpreadsheetUserPromptTrigger : int
	{
		ClearCellContentError = 0,
		FormulaParseError = 1,
		EditError = 2,
		InvalidWorksheetName = 3,
		ConflictingWorksheetName = 4,
		DeletingWorksheets = 5,
		InvalidCommandForOverlappingSelections = 6,
		InvalidCommandForMultipleSelections = 7,
		InvalidCommandForMixedCellSelections = 8,
		InvalidNameBoxValue = 9,
		PasteCellRangeSize = 10,
		PasteMultipleSourceAndTargetRanges = 11,
		PasteInvalidSourceRanges = 12,
		PasteInvalidSheetCount = 13,
		PasteError = 14,
		PasteIntersectsMergedCells = 15,
		IntersectsMergedCells = 16,
		CopyInvalidRanges = 17,
		General = 18,
		TableChangeWithMultipleSelectedSheets = 19,
		InvalidHyperlinkAddress = 20,
		InvalidHyperlinkReference = 21,
		InvalidProtectedWorksheetChange = 22,
		NoSingleAllowedEditRange = 23,
		InvalidArrayFormulaLockedState = 24,
		ChangePartOfDataTable = 25,
		DeletingLockedColumnCells = 26,
		DeletingLockedRowCells = 27,
	}
}
namespace Infragistics.Controls.Grids.Core {
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Windows;
	using System.Windows.Media;
	using Infragistics;
	using Infragistics.Controls.Grids;
	using Infragistics.Controls.Grids.Primitives;
	using Infragistics.Documents.Excel;
	using Point = System.Windows.Point;
	using Color = System.Windows.Media.Color;


	/// <summary>
	/// Members take implicit values from declaration order, starting at 0 with CellSelectionFill.
	/// Moving or inserting a member renumbers every member after it, which matters wherever these
	/// ids are kept or passed as numbers.
	/// </summary>
	[WidgetAttribute()]
	[WidgetNamespaceAttribute("Infragistics.Controls.Grids.Primitives")]
	internal enum SpreadsheetResourceId
	{
		CellSelectionFill,
		CellSelectionInnerBorder,
		CellSelectionOuterBorder,
		CellSelectionDragBorder,
		CellSelectionDragBorderInHeader,
		CellSelectionHandleFill,
		CellSelectionHandleBorder,
		SelectAllBackground,
		SelectAllTriangleFill,
		SelectAllTriangleHotTrackFill,
		SelectAllTriangleSelectedFill,
		RowHeaderBackground,
		RowHeaderSelectedBackground,
		RowHeaderWithSelectedCellsBackground,
		RowHeaderHotTrackBackground,
		RowHeaderForeground,
		RowHeaderSelectedForeground,
		RowHeaderWithSelectedCellsForeground,
		RowHeaderHotTrackForeground,
		RowHeaderBorder,
		RowHeaderSelectedBorder,
		RowHeaderWithSelectedCellsBorder,
		RowHeaderHotTrackBorder,
		RowHeaderHotTrackSelectedForeground,
		ColumnHeaderBackground,
		ColumnHeaderSelectedBackground,
		ColumnHeaderWithSelectedCellsBackground,
		ColumnHeaderHotTrackBackground,
		ColumnHeaderForeground,
		ColumnHeaderSelectedForeground,
		ColumnHeaderWithSelectedCellsForeground,
		ColumnHeaderHotTrackForeground,
		ColumnHeaderHotTrackSelectedForeground,
		ColumnHeaderBorder,
		ColumnHeaderSelectedBorder,
		ColumnHeaderWithSelectedCellsBorder,
		ColumnHeaderHotTrackBorder,
		MultiSelectActiveCellBorder,
		AutomaticGridline,
		ResizeColumnLine,
		ResizeRowLine,
		TabItemActiveForeground,
		TabItemActiveBackground,
		TabItemSelectedForeground,
		TabItemSelectedBackground,
		TabItemHotTrackForeground,
		TabItemHotTrackBackground,
		TabItemBackground,
		TabItemForeground,
		SelectedTabHighlight,
		TabAreaBackground,
		TabAreaBorder,
		AddSheetButtonForeground,
		AddSheetButtonDisabledForeground,
		AddSheetButtonHotTrackForeground,
		TabScrollButtonForeground,
		TabScrollButtonDisabledForeground,
		TabScrollButtonHotTrackForeground,
		TabAreaSplitterForeground,
		TabDropIndicatorTemplate,
		SheetPaneSplitterBackground,
		SheetPaneSplitterPreview,
		ToolTipTemplate,
		InputMessageBorder,
		InputMessageBackground,
		InputMessageForeground,
		InvalidDataBorder,
	}
	/// <summary>
	/// Unmerge is 0, so a default instance means unmerge rather than any of the three merge forms.
	/// </summary>
	internal enum SpreadsheetCellMergeOperation
	{
		Unmerge,
		Merge,
		MergeAcross,
		MergeAndCenter,
	}


	/// <summary>
	/// Implicit values run 0 to 3 in declaration order, so ClippedValue is the default.
	/// </summary>
	[WidgetAttribute()]
	[WidgetNamespaceAttribute("Infragistics.Controls.Grids.Primitives")]
	internal enum SpreadsheetToolTipType
	{
		ClippedValue,
		InvalidDateTime,
		HyperlinkDefault,
		Hyperlink,
	}
	/// <summary>
	/// Implicit values follow declaration order, from ActivatePreviousPane at 0 upward, so
	/// reordering or inserting members changes the number of every later command. Any stored or
	/// transmitted numeric command value is tied to this exact order.
	/// </summary>
	[WFWidgetAttribute("UltraSpreadsheetAction")]
	[WidgetAttribute()]
	[System.Runtime.CompilerServices.ClientNameAttribute("SpreadsheetAction")]
	internal enum SpreadsheetCommandType
	{
		ActivatePreviousPane,
		ActivateNextPane,
		CellInSelectionRight,
		CellInSelectionLeft,
		CellInSelectionAbove,
		CellInSelectionBelow,
		CellRight,
		CellLeft,
		CellAbove,
		CellBelow,
		CellWithDataLeft,
		CellWithDataRight,
		CellWithDataAbove,
		CellWithDataBelow,
		EdgeCellWithDataLeft,
		EdgeCellWithDataRight,
		EdgeCellWithDataAbove,
		EdgeCellWithDataBelow,
		CellPageBelow,
		CellPageAbove,
		CellPageRight,
		CellPageLeft,
		ScrollLeft,
		ScrollRight,
		ScrollUp,
		ScrollDown,
		ScrollPageLeft,
		ScrollPageRight,
		ScrollPageAbove,
		ScrollPageBelow,
		FirstCellInRow,
		FirstCellInView,
		FirstCellInWorksheet,
		FirstScrollableCellInRow,
		FirstScrollableCellInWorksheet,
		LastCellInView,
		EnterEndMode,
		ExitEndMode,
		LastUsedCell,
		LastUsedCellInRow,
		SelectCurrentRegion,
		SelectCellRight,
		SelectCellLeft,
		SelectCellAbove,
		SelectCellBelow,
		SelectCellWithDataLeft,
		SelectCellWithDataRight,
		SelectCellWithDataAbove,
		SelectCellWithDataBelow,
		SelectEdgeCellWithDataLeft,
		SelectEdgeCellWithDataRight,
		SelectEdgeCellWithDataAbove,
		SelectEdgeCellWithDataBelow,
		SelectCellPageBelow,
		SelectCellPageAbove,
		SelectCellPageRight,
		SelectCellPageLeft,
		SelectFirstCellInRow,
		SelectFirstCellInView,
		SelectFirstCellInWorksheet,
		SelectFirstScrollableCellInRow,
		SelectFirstScrollableCellInWorksheet,
		SelectLastCellInView,
		SelectLastUsedCell,
		SelectLastUsedCellInRow,
		SelectRows,
		SelectColumns,
		SelectAllCells,
		SwitchToNormalSelectionMode,
		SwitchToExtendSelectionMode,
		SwitchToAddToSelectionMode,
		FirstCellInViewWithinSelection,
		LastCellInViewWithinSelection,
		EnterEditMode,
		EnterEditModeAndClearValue,
		ExitEditModeAndUpdateActiveCell,
		ExitEditModeAndUpdateSelectedCells,
		ExitEditModeAndCreateArrayFormula,
		ExitEditModeAndDiscardChanges,
		ClearContents,
		SelectCurrentArray,
		CellInNextSelectionRange,
		CellInPreviousSelectionRange,
		SelectVisibleCellsOnly,
		SelectActiveCellOnly,
		Redo,
		Undo,
		EnterKeyNavigation,
		ShiftEnterKeyNavigation,
		HideColumns,
		UnhideColumns,
		HideRows,
		UnhideRows,
		AutoFitRowHeight,
		AutoFitColumnWidth,
		MergeCellsAcross,
		MergeCells,
		MergeCellsAndCenter,
		UnmergeCells,
		AddNewWorksheet,
		InsertNewWorksheets,
		ActivateNextWorksheet,
		ActivatePreviousWorksheet,
		ActivateAndSelectNextWorksheet,
		ActivateAndSelectPreviousWorksheet,
		ScrollNextWorksheet,
		ScrollPreviousWorksheet,
		ScrollToFirstWorksheet,
		ScrollToLastWorksheet,
		ActivatePreviousOutOfViewWorksheet,
		ActivateNextOutOfViewWorksheet,
		SelectAllWorksheets,
		UnselectWorksheets,
		RenameWorksheet,
		DeleteWorksheets,
		ZoomIn,
		ZoomOut,
		ZoomToSelection,
		ZoomTo100,
		ToggleBold,
		ToggleItalic,
		ToggleStrikeThrough,
		ToggleWrapText,
		IncreaseIndentation,
		DecreaseIndentation,
		IncreaseFontSize,
		DecreaseFontSize,
		AlignHorizontalCenter,
		AlignHorizontalJustify,
		AlignHorizontalLeft,
		AlignHorizontalRight,
		AlignVerticalTop,
		AlignVerticalMiddle,
		AlignVerticalBottom,
		ToggleSplitPanes,
		ToggleFreezePanes,
		FreezeFirstRow,
		FreezeFirstColumn,
		RemoveColumnScrollRegionSplit,
		SnapColumnScrollRegionSplit,
		RemoveRowScrollRegionSplit,
		SnapRowScrollRegionSplit,
		RemoveScrollRegionSplits,
		SnapScrollRegionSplits,
		DeleteRows,
		InsertRows,
		DeleteColumns,
		InsertColumns,
		Cut,
		Copy,
		Paste,
		ToggleCellEditMode,
		InsertCellsShiftRight,
		InsertCellsShiftDown,
		DeleteCellsShiftLeft,
		DeleteCellsShiftUp,
		InsertCells,
		DeleteCells,
		ClearFormats,
		ToggleShowFormulasInCells,
		ToggleUnderline,
		ToggleDoubleUnderline,
		ToggleSuperscript,
		ToggleSubscript,
		OpenHyperlink,
		RemoveHyperlinks,
		ClearHyperlinks,
		FirstUnlockedCell,
		LastUnlockedCell,
		ResetNameBoxWidth,
		CircleInvalidData,
		ClearValidationCircles,
		CancelRenameWorksheet,
		CommitRenameWorksheet,
	}
	/// <summary>
	/// Zero is InPlaceEditor, so a default instance refers to the in-place editor rather than the
	/// formula bar one.
	/// </summary>
	internal enum SpreadsheetCellEditorType
	{
		InPlaceEditor = 0,
		FormularBarEditor = 1,
	}
	/// <summary>
	/// Left is 0, Right 1, Up 2 and Down 3. This order differs from
	/// SpreadsheetEnterKeyNavigationDirection, so values of the two enums must be mapped by name,
	/// not cast.
	/// </summary>
	internal enum Direction
	{
		Left = 0,
		Right = 1,
		Up = 2,
		Down = 3,
	}


	/// <summary>
	/// Same names and values as the public enum of this name. Column, Row and Cell equal the three
	/// members of SpreadsheetSelectionContextMenuArea.
	/// </summary>
	[WidgetAttribute()]
	internal enum SpreadsheetContextMenuArea
	{
		Column = 0,
		Row = 1,
		Cell = 2,
		Tab = 3,
		InPlaceEditor = 4,
		FormulaBarEditor = 5,
		SelectAllButton = 6,
	}
	internal enum SpreadsheetContextMenuSubItem
	{
		InsertCells,
		DeleteCells,
	}
	/// <summary>
	/// Arrow is the zero member, so an unset cursor value reads as Arrow.
	/// </summary>
	internal enum SpreadsheetCursor
	{
		Arrow,
		AutoFill,
		DragCopy,
		DragMove,
		DragSheet,
		ResizeColumn,
		ResizeRow,
		Rotate,
		Rotating,
		SelectColumn,
		SelectMode,
		SelectRow,
		UnhideRow,
		UnhideColumn,
		ResizePaneColumnSplit,
		ResizePaneRowSplit,
		ResizePaneSplitIntersection,
		Hyperlink,
		TabItemSplit,
	}
	/// <summary>
	/// Explicit values 0 to 2, with Resize as the default.
	/// </summary>
	internal enum SpreadsheetHeaderResizeType
	{
		Resize = 0,
		Unhide = 1,
		AutoSize = 2,
	}
	/// <summary>
	/// Fill is 0 and so is the default sizing mode.
	/// </summary>
	internal enum SpreadsheetPaneRowColumnSizingMode
	{
		Fill,
		SizeToItems,
		SizeToExtent,
	}
	/// <summary>
	/// Column 0, Row 1 and Cell 2 line up with the first three members of both
	/// SpreadsheetContextMenuArea enums, so a cast from this enum to either keeps the area. The
	/// reverse cast keeps its meaning only for values up to 2, since Tab and the later areas have
	/// no counterpart here.
	/// </summary>
	internal enum SpreadsheetSelectionContextMenuArea
	{
		Column = 0,
		Row = 1,
		Cell = 2,
	}
	/// <summary>
	/// Identical bit for bit to the public SpreadsheetStates, so a value converts between the two
	/// by a cast. The same bits are also spread over SpreadsheetStatesLow and
	/// SpreadsheetStatesHigh. The lower 32 bits of a state, read as an int, are the low enum's
	/// members, and the bits shifted right by 32 are the high enum's members.
	/// </summary>
	[WFWidgetAttribute("UltraSpreadsheetState")]
	[System.Runtime.CompilerServices.WidgetAttribute]
	[Flags()]
	internal enum SpreadsheetStates : long
	{
		HasWorkbook = (1L << 0),
		HasWorksheet = (1L << 1),
		HasMultiplePanes = (1L << 2),
		HasFrozenPanes = (1L << 3),
		HasScrollLock = (1L << 4),
		IsInEndMode = (1L << 5),
		IsInNormalSelectionMode = (1L << 6),
		IsInExtendedSelectionMode = (1L << 7),
		IsInAddToSelectionMode = (1L << 8),
		IsInEditMode = (1L << 9),
		CanUndo = (1L << 10),
		CanRedo = (1L << 11),
		EnterKeyNavigation = (1L << 12),
		IsPreviousWorksheetTabOutOfView = (1L << 13),
		IsNextWorksheetTabOutOfView = (1L << 14),
		HasRowScrollRegionSplit = (1L << 15),
		HasColumnScrollRegionSplit = (1L << 16),
		HasMultipleSelectedWorksheets = (1L << 17),
		HasRowsSelected = (1L << 18),
		HasColumnsSelected = (1L << 19),
		IsWorkbookProtected = (1L << 20),
		IsWorksheetProtected = (1L << 21),
		IsNavigatingUnlockedCellsOnly = (1L << 22),
		IsFormatCellsProtected = (1L << 23),
		IsFormatColumnsProtected = (1L << 24),
		IsFormatRowsProtected = (1L << 25),
		IsInsertColumnsProtected = (1L << 26),
		IsInsertRowsProtected = (1L << 27),
		IsDeleteColumnsProtected = (1L << 28),
		IsDeleteRowsProtected = (1L << 29),
		ArrowKeysNavigateWithinCell = (1L << 30),
		IsInNameBox = (1L << 31),
		IsRenamingWorksheet = (1L << 32),
		AddWorksheet = (1L << 33),
		DeleteWorksheet = (1L << 34),
		/// <summary>
		/// ~0L sets all 64 bits, so All &amp; x equals x for any state x, including bits above 34.
		/// </summary>
		All = ~0L,
	}
	/// <summary>
	/// Holds bits 0 through 31 of SpreadsheetStates in an int, with each member at the same bit as
	/// its namesake there. The states above bit 31 are held in SpreadsheetStatesHigh instead.
	/// </summary>
	[Flags()]
	internal enum SpreadsheetStatesLow
	{
		HasWorkbook = (1 << 0),
		HasWorksheet = (1 << 1),
		HasMultiplePanes = (1 << 2),
		HasFrozenPanes = (1 << 3),
		HasScrollLock = (1 << 4),
		IsInEndMode = (1 << 5),
		IsInNormalSelectionMode = (1 << 6),
		IsInExtendedSelectionMode = (1 << 7),
		IsInAddToSelectionMode = (1 << 8),
		IsInEditMode = (1 << 9),
		CanUndo = (1 << 10),
		CanRedo = (1 << 11),
		EnterKeyNavigation = (1 << 12),
		IsPreviousWorksheetTabOutOfView = (1 << 13),
		IsNextWorksheetTabOutOfView = (1 << 14),
		HasRowScrollRegionSplit = (1 << 15),
		HasColumnScrollRegionSplit = (1 << 16),
		HasMultipleSelectedWorksheets = (1 << 17),
		HasRowsSelected = (1 << 18),
		HasColumnsSelected = (1 << 19),
		IsWorkbookProtected = (1 << 20),
		IsWorksheetProtected = (1 << 21),
		IsNavigatingUnlockedCellsOnly = (1 << 22),
		IsFormatCellsProtected = (1 << 23),
		IsFormatColumnsProtected = (1 << 24),
		IsFormatRowsProtected = (1 << 25),
		IsInsertColumnsProtected = (1 << 26),
		IsInsertRowsProtected = (1 << 27),
		IsDeleteColumnsProtected = (1 << 28),
		IsDeleteRowsProtected = (1 << 29),
		ArrowKeysNavigateWithinCell = (1 << 30),
		/// <summary>
		/// Bit 31 is the int's sign bit. 1u &lt;&lt; 31 is 2147483648 as a uint, which exceeds
		/// int.MaxValue, so the constant cast needs unchecked and yields int.MinValue, -2147483648.
		/// </summary>
		IsInNameBox = unchecked((int)(1u << 31)),
		All = 0,
	}
	/// <summary>
	/// Holds the long state bits 32 to 34 shifted down by 32. IsRenamingWorksheet at 1 &lt;&lt; 0
	/// stands for 1L &lt;&lt; 32 in SpreadsheetStates, AddWorksheet at 1 &lt;&lt; 1 for 1L &lt;&lt;
	/// 33, and DeleteWorksheet at 1 &lt;&lt; 2 for 1L &lt;&lt; 34.
	/// </summary>
	[Flags()]
	internal enum SpreadsheetStatesHigh
	{
		IsRenamingWorksheet = (1 << 0),
		AddWorksheet = (1 << 1),
		DeleteWorksheet = (1 << 2),
		All = 0,
	}
	/// <summary>
	/// Numbering starts at 0 here, apart from SpreadsheetCommandType. A cast between an action and
	/// a command with a similar name, such as AddNewSheet and AddNewWorksheet, therefore does not
	/// keep the meaning.
	/// </summary>
	internal enum SheetTabAction
	{
		AddNewSheet,
		InsertNewSheets,
		ScrollFirst,
		ScrollLast,
		ScrollPrevious,
		ScrollNext,
		ActivatePreviousOutOfView,
		ActivateNextOutOfView,
		ActivateNext,
		ActivatePrevious,
		ActivateAndSelectNext,
		ActivateAndSelectPrevious,
		SelectAllSheets,
		UnselectSheets,
		DeleteWorksheets,
	}
	/// <summary>
	/// Explicit values 0 to 2, with RowSplitter as the default.
	/// </summary>
	internal enum PaneSplitterType
	{
		RowSplitter = 0,
		ColumnSplitter = 1,
		SplitterIntersection = 2,
	}
	/// <summary>
	/// Implicit values come from declaration order, starting with EditCell at 0. Inserting a member
	/// shifts the numbers of all the members after it.
	/// </summary>
	internal enum SpreadsheetTransactionOperation
	{
		EditCell,
		ClearCellContents,
		ResizeRow,
		ResizeColumn,
		MergeCells,
		Zoom,
		Bold,
		Italic,
		Strikethrough,
		WrapText,
		FormatCells,
		FontSize,
		JustifyAlignment,
		LeftAlignment,
		RightAlignment,
		CenterAlignment,
		TopAlignment,
		BottomAlignment,
		MiddleAlignment,
		Font,
		Underline,
		Borders,
		Delete,
		InsertCells,
		InsertRows,
		InsertColumns,
		Paste,
		Cut,
		ClearCellFormats,
		RemoveHyperlinks,
		ClearHyperlinks,
		Hyperlink,
	}
	/// <summary>
	/// DiscardChanges is 0, so a default instance names the discard action rather than any of the
	/// update actions.
	/// </summary>
	internal enum SpreadsheetCellExitModeAction
	{
		DiscardChanges,
		UpdateActiveCell,
		UpdateSelectedCells,
		CreateArrayFormula,
	}
	/// <summary>
	/// Describes when the active cell text location needs to be updated
	/// </summary>
	internal enum SpreadsheetActiveCellUpdateMode
	{
		/// <summary>
		/// Update the active cell position synchronously, which can be expensive
		/// in one-way databinding scenarios in Silverlight
		/// </summary>
		Synchronous,
		/// <summary>
		/// Update the active cell position asynchronously, useful for
		/// one-way databinding scenarios in Silverlight
		/// </summary>
		Asynchronous,
	}
	/// <summary>
	/// Determines how the arrow keys are handled while in edit mode
	/// </summary>
	[WidgetAttribute()]
	internal enum SpreadsheetCellEditMode
	{
		/// <summary>
		/// The active cell is not in edit mode
		/// </summary>
		NotInEditMode = 0,
		/// <summary>
		/// The arrow keys move to the cell in the direction of the arrow
		/// </summary>
		ArrowKeysNavigateBetweenCells = 1,
		/// <summary>
		/// The arrow keys move the caret position within the cell value
		/// </summary>
		ArrowKeysNavigateInCell = 2,
	}
	internal interface ISpreadsheetView
	{
		SpreadsheetRenderCache CreateRenderCache();
		bool HasKeyboardFocusWithin { get; }
		bool IsInNameBox { get; }
		bool IsScrollLockToggled { get; }
		SpreadsheetActiveCellUpdateMode UpdateEditorValueMode { get; }
		void AddCellTextLocations(Dictionary<SpreadsheetCell, Rect>
		cellTextLocations, SpreadsheetPane pane);
		void CloseMenu();
		SpreadsheetCellEditManager CreateCellEditManager();
		SpreadsheetTabEditManager CreateTabEditManager();
		bool Focus();
		SpreadsheetAreaLayoutManager GetLayoutManager();
		void NotifyCanExecuteChanged();
		void OnDataObjectPasting(WorkbookDataObjectPastingEventArgs args);
		void OnHasPendingChangeNotification();
		void OnNameBoxValueChanged();
		void OnNameBoxWidthChanged();
		void OnSheetManagerChanged(SpreadsheetPaneManager oldValue, SpreadsheetPaneManager newValue);
		void OnStateVerified();
		void RemeasureRootPanel();
		bool ShouldIncludeClipboardFormat(IDataObject dataObject, string dataFormat);
		bool ShouldCopyToClipboard(IDataObject dataObject, bool isDragDrop);
		void ShowSelectAllContextMenu(object context, Point relativePoint);
		/// <summary>
		/// The three ShowContextMenu overloads are told apart by parameter types: a pane with a
		/// selection area, a scroll region, or a sheet tab. Each one carries its own
		/// ClientNameAttribute name.
		/// </summary>
		[System.Runtime.CompilerServices.ClientNameAttribute("ShowPaneContextMenu")]
		void ShowContextMenu(SpreadsheetPane pane, SpreadsheetSelectionContextMenuArea
		area, Point relativePoint);
		[System.Runtime.CompilerServices.ClientNameAttribute("ShowHeaderContextMenu")]
		void ShowContextMenu(SpreadsheetScrollRegion scrollRegion, Point relativePoint);
		[System.Runtime.CompilerServices.ClientNameAttribute("ShowTabContextMenu")]
		void ShowContextMenu(SpreadsheetTabInfo tab, Point point);
		MessageBoxResult ShowMessageBox(string message, string caption, MessageBoxButton
		buttons, MessageBoxImage icon, MessageBoxResult defaultResult);
		bool UsesLogicalPixels { get; }
		void VerifyLayout();
	}
	/// <summary>
	/// Asks only for the worksheet an undo unit belongs to.
	/// </summary>
	internal interface IWorksheetUndoUnit
	{
		Worksheet Worksheet { get; }
	}
	internal interface ISpreadsheetPaneOwner
	{
		SpreadsheetPane ActivePane { get; }
		bool ActivatePane(SpreadsheetPane pane);
		bool CanActivatePane(SpreadsheetPane pane);
		bool CanSelect(SpreadsheetCell cell);
		bool CanSelect(SpreadsheetCellRange range);
		SpreadsheetCellRange ExtendRangeForMergedCells(SpreadsheetCellRange range);
		SpreadsheetCellRange GetCellRange(SpreadsheetCell cell);
		SpreadsheetPane GetPane(SpreadsheetRowScrollRegion rowScrollRegion, SpreadsheetColumnScrollRegion
		columnScrollRegion);
		/// <summary>
		/// Both ranges are nullable Range&lt;int&gt; values, so a caller may pass null for either
		/// axis; what null means is left to the implementer.
		/// </summary>
		void ScrollRangeIntoView(SpreadsheetPane pane, Range<int>? rowRange, Range<int>?
		columnRange);
		void VerifyScrollPositions();
		SpreadsheetOwnerState SpreadsheetOwnerState { get; }
		SpreadsheetRenderCache RenderCache { get; }
	}
	internal interface ISpreadsheetInteractionManagerOwner
	{
		void FocusControlIfNeeded();
		Rect GetRelativeSpreadsheetControlBounds();
		Size GetLayerContainerSize();
		void HideToolTip();
		bool IsMouseOver();
		bool IsToolTipAllowed();
		void OnCursorChanged(SpreadsheetCursor cursor);
		void ShowToolTip(SpreadsheetToolTipContext tooltip);
	}
	/// <summary>
	/// Normal is 0 and the default. The five states are plain values with no Flags attribute, so a
	/// header takes exactly one of them, and IsHotTrackedSelected is a value of its own rather than
	/// a bitwise combination.
	/// </summary>
	internal enum SpreadsheetHeaderState
	{
		Normal,
		HasCellsWithSelection,
		IsSelected,
		IsHotTracked,
		IsHotTrackedSelected,
	}
	internal enum SpreadsheetCellNavigationType
	{
		VisibleCells,
		VisibleCellsWithData,
		EdgeVisibleCellsWithData,
	}
	/// <summary>
	/// Normal is 0, ExtendSelection 1 and AddToSelection 2. These match by name the three selection
	/// mode bits of SpreadsheetStates (bits 6, 7 and 8), but the numbers differ, so a conversion
	/// needs a mapping, not a cast.
	/// </summary>
	[WidgetAttribute()]
	internal enum SpreadsheetCellSelectionMode
	{
		Normal,
		ExtendSelection,
		AddToSelection,
	}
	internal interface ISpreadsheetEditorValue
	{
		IGFormattedTextDocument CreateDocument();
		string UnformattedText { get; }
		WorksheetCellFormatData EditCellFormat { get; }
	}
	/// <summary>
	/// Flags with None at 0, so results combine. For example, StayedInEditMode | FailedValidation
	/// is 3, and adding CanceledFailedValidation gives 7. Test a result with &amp; rather than ==.
	/// </summary>
	[Flags()]
	internal enum SpreadsheetExitEditModeResults
	{
		None = 0,
		StayedInEditMode = 1,
		FailedValidation = 2,
		CanceledFailedValidation = 4,
	}
	/// <summary>
	/// Same names and explicit values, 0 to 3, as the public enum of this name.
	/// </summary>
	[WidgetAttribute()]
	internal enum SpreadsheetEditModeValidationErrorAction
	{
		ShowPrompt = 0,
		StayInEditMode = 1,
		RevertChange = 2,
		AcceptChange = 3,
	}


	/// <summary>
	/// Implicit values match the public enum of this name, from Down 0 to Left 3.
	/// </summary>
	[WidgetAttribute()]
	internal enum SpreadsheetEnterKeyNavigationDirection
	{
		Down,
		Right,
		Up,
		Left,
	}
	/// <summary>
	/// Error is 0, so a default or unassigned instance reads as Error, not Success.
	/// </summary>
	internal enum SpreadsheetOperationResult
	{
		Error,
		Cancelled,
		Success,
	}
	/// <summary>
	/// Explicit values 0 to 2, so CancelOperationAndContinue is the default.
	/// </summary>
	internal enum MouseDownInProgressResult
	{
		CancelOperationAndContinue = 0,
		CancelOperationAndSkip = 1,
		IgnoreMouseDown = 2,
	}
	/// <summary>
	/// NotStarted is the zero member and the default state.
	/// </summary>
	internal enum MouseOperationState
	{
		NotStarted,
		Starting,
		Started,
		Ending,
		Cancelling,
	}
	/// <summary>
	/// The values 1 to 128 each name one edge, inside line or diagonal. OutsideBorder 0xf is
	/// Left|Top|Right|Bottom (1+2+4+8), InsideBorder 0x30 is InsideHorizontal|InsideVertical
	/// (16+32), and AllBorder 0x3f is their union. Neither diagonal bit, 64 or 128, is part of
	/// AllBorder.
	/// </summary>
	[Flags()]
	[WidgetAttribute()]
	internal enum SpreadsheetCellRangeBorders
	{
		LeftBorder = 1,
		TopBorder = 2,
		RightBorder = 4,
		BottomBorder = 8,
		InsideHorizontal = 16,
		InsideVertical = 32,
		DiagonalDown = 64,
		DiagonalUp = 128,
		OutsideBorder = 0xf,
		InsideBorder = 0x30,
		AllBorder = 0x3f,
	}
	/// <summary>
	/// Stored as a byte. Both is 3, the same number as TopLeftToBottomRight | BottomLeftToTopRight
	/// (1 | 2), although the enum carries no Flags attribute.
	/// </summary>
	internal enum CellDiagonalBorder : byte
	{
		None = 0,
		TopLeftToBottomRight,
		BottomLeftToTopRight,
		Both,
	}
	internal interface ISpreadsheetEditInfo
	{
		Workbook Workbook { get; }
		bool IsFixedDecimalEnabled { get; }
		int FixedDecimalPlaceCount { get; }
	}
	/// <summary>
	/// General is 0 and the default, and Custom is last at 10.
	/// </summary>
	internal enum ExcelCellFormatCategory
	{
		General,
		Number,
		Currency,
		Accounting,
		Date,
		Time,
		Percentage,
		Fraction,
		Scientific,
		Text,
		Custom,
	}
	/// <summary>
	/// Bit 0 is unused, because the first member is 1 &lt;&lt; 1. All is the union of the eight
	/// members, 2 + 4 + 8 + 16 + 32 + 64 + 128 + 256 = 510.
	/// </summary>
	[Flags()]
	internal enum IGFormattedTextSettingsFlags
	{
		Font = 1 << 1,
		Bold = 1 << 2,
		Height = 1 << 3,
		Italic = 1 << 4,
		StrikeThrough = 1 << 5,
		SuperSubScript = 1 << 6,
		Foreground = 1 << 7,
		Underline = 1 << 8,
		All = Font | Bold | Height | Italic | StrikeThrough | SuperSubScript | Foreground | Underline,
	}
	/// <summary>
	/// None is 0, and the rest count up by one in declaration order, from Hair at 1 to Thick at 14.
	/// </summary>
	internal enum CellBorderPen
	{
		None = 0,
		Hair,
		DashDotDot,
		DashDot,
		Dotted,
		Dashed,
		Thin,
		MediumDashDotDot,
		SlantedDashDotInner,
		SlantedDashDotOuter,
		SlantedDashDotDiagonal,
		MediumDashDot,
		MediumDashed,
		Medium,
		Thick,
	}
	/// <summary>
	/// DrawLine has four overloads that differ in how the pen is given: a border pen with a
	/// resource id, a border pen with a color, a width with a color, or a grid line pen. Each one
	/// takes a dpiFactor and the two end points.
	/// </summary>
	internal interface ISpreadsheetGraphics
	{
		double GetFarPixelAdjustment(Infragistics.PixelConverter dpi);
		void FillRectangle(CellFill fill, double x, double y, double width, double height);
		void FillRectangle(SpreadsheetResourceId id, double x, double y, double width, double height);
		void DrawLine(CellBorderPen pen,
			SpreadsheetResourceId id, double dpiFactor,
			double x1, double y1, double x2, double y2);
		void DrawLine(CellBorderPen pen, Color color, double dpiFactor,
			double x1, double y1, double x2, double y2);
		void DrawLine(double penWidth, Color color, double dpiFactor,
			double x1, double y1, double x2, double y2);
		void DrawLine(SpreadsheetGridLinePen gridLinePen, double dpiFactor,
			double x1, double y1, double x2, double y2);
		void DrawRectangle(CellBorderPen pen,
			SpreadsheetResourceId id, double dpiFactor,
			double x, double y, double width, double height);
		/// <summary>
		/// This FillRectangle overload adds an inner clip rectangle after the outer one, each given
		/// as x, y, width and height.
		/// </summary>
		void FillRectangle(SpreadsheetResourceId id,
			double x, double y, double width, double height,
			double innerClipX, double innerClipY,
			double innerClipWidth, double innerClipHeight);
		void DrawEllipse(double penWidth, SpreadsheetResourceId id,
			double dpiFactor, double x, double y,
			double width, double height);
		/// <summary>
		/// The image overload takes rootOffsetX and rootOffsetY besides the target rectangle.
		/// </summary>
		void FillRectangle(SpreadsheetImageBackground image,
		double x, double y, double width, double height,
		double rootOffsetX, double rootOffsetY);
	}


	internal interface IShapeLayer
	{
		bool HasVisibleShapes { get; }
		void Invalidate();
	}
}
