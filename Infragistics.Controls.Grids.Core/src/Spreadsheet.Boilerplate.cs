using System;
using System.Windows;
using Infragistics.Documents.Excel;

namespace Infragistics.Controls.Grids.Core
{
	internal partial class Spreadsheet
	{
		#region Methods

		#region Internal Methods

		#region CanExecuteCommand

		/// <summary>
		/// Determines if a command can be executed
		/// </summary>
		internal bool CanExecuteCommand(SpreadsheetCommandType command, object commandParameter, bool canQueryEditManager = true)
		{
			Infragistics.Core.LongValue currentState = this.GetCurrentState(command, commandParameter);
			return this.CanExecuteCommand(command, commandParameter, currentState, canQueryEditManager);
		}

		/// <summary>
		/// Determines if a command can be executed
		/// </summary>
		internal bool CanExecuteCommand(SpreadsheetCommandType command, object commandParameter, Infragistics.Core.LongValue currentState, bool canQueryEditManager = true)
		{
			#region View Components

			// The view-level minimum state is checked first. A command whose required state flags
			// are missing is rejected before any sheet-specific check runs.
			if (!this._commands.DoesMinimumStateMatch((int)command, currentState))
				return false;

			#endregion //View Components

			#region Spreadsheet Components

			switch(command)
			{
				#region MergeCells*, UnmergeCells

				case SpreadsheetCommandType.MergeCells:
				case SpreadsheetCommandType.MergeCellsAcross:
				case SpreadsheetCommandType.MergeCellsAndCenter:
				case SpreadsheetCommandType.UnmergeCells:
					// A null sheet manager skips the sheet-level checks here and below, so only
					// the state, tab-edit and cell-edit checks can reject the command.
					if (this._sheetManager != null && !this._sheetManager.CanPerformMerge())
						return false;

					break;
				#endregion //MergeCells*, UnmergeCells

				#region DeleteWorksheets
				case SpreadsheetCommandType.DeleteWorksheets:
					// At least one visible sheet must remain, so deleting is refused when every
					// visible sheet is selected.
					if (SpreadsheetUtilities.AreAllVisibleSheetsSelected(this.Workbook))
						return false;

					break;
				#endregion //DeleteWorksheets

				#region Paste
				case SpreadsheetCommandType.Paste:
					if (this.IsClipboardEmpty())
						return false;

					break;
				#endregion //Paste

				#region InsertCells, DeleteCells
				case SpreadsheetCommandType.InsertCells:
				case SpreadsheetCommandType.DeleteCells:
					// The same manager check serves both commands. The flag tells it which one is
					// being tested.
					if (this._sheetManager != null && !this._sheetManager.CanInsertOrDeleteCells(command == SpreadsheetCommandType.InsertCells))
						return false;

					break;
				#endregion //InsertCells, DeleteCells

				#region OpenHyperlink
				case SpreadsheetCommandType.OpenHyperlink:
					if (!this.CanOpenHyperlink())
						return false;

					break;
				#endregion //OpenHyperlink

				#region RemoveHyperlinks
				case SpreadsheetCommandType.RemoveHyperlinks:
					if (this._sheetManager != null && !this._sheetManager.CanRemoveHyperlinks(true, null))
						return false;

					break; 
				#endregion //RemoveHyperlinks
			}

			#endregion //Spreadsheet Components

			#region Tab In Edit

			// While a sheet tab is being renamed, undo and redo are blocked so they cannot alter
			// the workbook under the tab editor.
			if (this.TabInEdit != null)
			{
				if (command == SpreadsheetCommandType.Undo || command == SpreadsheetCommandType.Redo)
					return false;
			}

			#endregion //Tab In Edit

			#region Edit Cell

			// The cell editor gets the last word only while a cell is being edited. Callers can
			// pass false to skip it, for example when the editor itself is asking.
			if (canQueryEditManager && this.IsInEditMode && !this._cellEditManager.CanExecuteCommand(command))
				return false;

			#endregion //Edit Cell

			return true;
		}

		#endregion //CanExecuteCommand

		#region CanResizeHeader

		/// <summary>
		/// Determines if the header row or column's size can be changed per the protection settings of the Worksheet.
		/// </summary>
		/// <param name="isRow"></param>
		/// <returns></returns>
		internal bool CanResizeHeader(bool isRow)
		{
			// Without a sheet manager there is no worksheet whose protection could be read, so
			// resizing is refused.
			if (this._sheetManager == null)
				return false;

			// The "!= false" test treats a null (indeterminate) protection result the same as
			// protected, so a mixed selection of protected and unprotected tabs still checks the
			// resize permission.
			if (this._sheetManager.AreSelectedTabsProtected() != false)
			{
				WorksheetProtectionType protectionType = isRow ? WorksheetProtectionType.UseRowHeight : WorksheetProtectionType.UseColumnWidth;
				// Resizing is allowed only when every selected tab permits it. A null (mixed)
				// state or false blocks the resize.
				if (this._sheetManager.GetSelectedTabProtectionState(protectionType) != true)
					return false;
			}

			return true;
		}
		#endregion //CanResizeHeader

		#region CanSelect

		/// <summary>
		/// Determines if the specified range of cells can be selected.
		/// </summary>
		/// <param name="range">The range of cells to check.</param>
		/// <returns>True if the entire range can be selected; false if one or more cells in the range cannot be selected.</returns>
		internal bool CanSelect(SpreadsheetCellRange range)
		{
			// With no sheet manager, nothing can be selected.
			return this._sheetManager != null && this._sheetManager.CanSelect(range);
		}

		/// <summary>
		/// Determines if the specified cell can be selected.
		/// </summary>
		/// <param name="cell">The cell to check.</param>
		/// <returns>True if the cell can be selected; false if the cell cannot be selected.</returns>
		internal bool CanSelect(SpreadsheetCell cell)
		{
			return this._sheetManager != null && this._sheetManager.CanSelect(cell);
		}


		#endregion //CanSelect

		#region CloseMenu

		internal void CloseMenu()
		{
			this._viewResolved.CloseMenu();
		}

		#endregion //CloseMenu

		#region DirtyCanUndoRedoState

		internal void DirtyCanUndoRedoState()
		{
			// Both flags are queued rather than acted on, so several changes in a row lead to one
			// re-evaluation of undo/redo and command availability.
			this.QueueInvalidation(InternalFlags.NotifyCanExecuteChanged | InternalFlags.NeedsCanUndoRedoVerification);
		}

		#endregion //DirtyCanUndoRedoState

		#region EndInit

		internal void EndInit()
		{
			// The initializing flag is cleared before synchronization resumes, so the resumed work
			// does not still see the control as initializing.
			this.SetFlag(InternalFlags.IsInitializing, false);
			this.ResumeSynchronization(true);
		}

		#endregion //EndInit

		#region EndTabRenaming

		internal bool EndTabRenaming(bool cancel, bool force = false, bool skipChangeFocus = false)
		{
			return this._tabEditManager.EndEdit(cancel, force, skipChangeFocus);
		}

		#endregion //EndTabRenaming

		#region EnsureEditorHostIsInitialized
		internal void EnsureEditorHostIsInitialized()
		{
			// The flag is cleared before Initialize runs, so the editor host is set up at most
			// once per request, even if Initialize calls back into this method.
			if (this.GetFlag(InternalFlags.UpdateCellEditorHost))
			{
				this.SetFlag(InternalFlags.UpdateCellEditorHost, false);
				this._cellEditManager.Initialize();
			}
		}
		#endregion //EnsureEditorHostIsInitialized

		#region EnsureIsInView
		internal void EnsureIsInView(SpreadsheetCell cell)
		{
			var pane = this.ActivePane;

			if (pane != null
											// We should not scroll the active cell into view based on the region 
											// in view in a frozen pane. There is no region of the frozen pane 
											// for the active cell since it is a different part of the worksheet.
											&& !pane.VisibleRange.Contains(cell)
											)
				this.BringIntoView(pane, cell, 0.5f, 0.5f, 0.5f, 0.5f);
		}
		#endregion //EnsureIsInView

		#region EnterEditModeForDoubleClick

		internal void EnterEditModeForDoubleClick(Point relativePt, SpreadsheetPane pane)
		{
			// We should check that the pane is still in the sheetmanager. It's possible to not 
			// have any non-pending undos and press delete twice and after pressing delete the 
			// first time the panes are regenerated.
			if (this._sheetManager != null &&
				this._sheetManager.Panes.Contains(pane) &&
				(this._sheetManager.ActivePane == pane || !((ISpreadsheetPaneOwner)this._sheetManager).CanActivatePane(pane)))
			{
				// Converts the on-screen point to unzoomed sheet offsets, since each scroll region
				// maps offsets at zoom level 1. For example, a Y of 300 at a zoom level of 1.5
				// looks up offset 200.
				double r = relativePt.Y / pane.RowScrollRegion.ZoomLevel;
				double c = relativePt.X / pane.ColumnScrollRegion.ZoomLevel;

				WorksheetItemPosition row, col;
				bool foundRow = pane.RowScrollRegion.TryGetItemFromRelativeOffset(r, out row);
				bool foundCol = pane.ColumnScrollRegion.TryGetItemFromRelativeOffset(c, out col);
				// Editing starts only when the click maps to both a row and a column. A click past
				// the last item in either direction does nothing.
				if (foundRow && foundCol)
				{
					var cell = pane.ActiveSelection.ActiveCell;
					// A null value is passed to BeginEdit as the empty-cell flag. The active cell
					// is edited, not the cell under the point, because the hit test above only
					// confirms that the click landed on a row and a column.
					bool currentCellHasEmptyValue = this._sheetManager.GetCellValue(cell) == null;

					if (this._cellEditManager.BeginEdit(cell, currentCellHasEmptyValue, null, false, false))
						this._cellEditManager.PositionCaret(relativePt, true);
				}
			}
		}
		#endregion //EnterEditModeForDoubleClick

		#region ExecuteCommand
		/// <summary>
		/// Executes the specified command with the specified parameter.
		/// </summary>
		/// <param name="command">The command being executed.</param>
		/// <param name="commandParameter">An optional parameter for the command.</param>
		/// <param name="sourceElement">The object that triggered the command execution if known.</param>
		/// <returns>True if the command is handled as part of this operation; false otherwise.</returns>
		internal bool ExecuteCommand(SpreadsheetCommandType command, object commandParameter, object sourceElement)
		{
			Infragistics.Core.LongValue currentState = this.GetCurrentState(command, commandParameter);
			return this.ExecuteCommand(command, commandParameter, sourceElement, currentState);
		}

		#endregion //ExecuteCommand

		#endregion //Internal Methods

		#endregion //Methods
	}
}
