/*
 * Builds and maintains the spreadsheet's context menus for any menu item type T. Subclasses supply
 * T through the abstract factory and accessor methods. CreateMenuItems picks a fixed layout for
 * each menu area and builds it from command items, separators and Insert/Delete sub-menus whose
 * children are created together with their parent sub-menu kind. The GetDefaultCaption overloads
 * turn a command or sub-menu kind into a resource key and look up its text. InitializeItems walks
 * the item tree with one snapshot of the spreadsheet state and sets each command item's enabled
 * and visible flags. VerifyMenuSeparatorVisibility works only from the visibility already on the
 * items, so it reflects InitializeItems only when it is called after it.
 */
using System.Collections.Generic;
using Infragistics.Core;
using Infragistics.Documents.Excel;
using System.Linq;
using Infragistics.Collections;

namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// T is limited to reference types so that default(T) is null, which the null checks in
    /// VerifyMenuSeparatorVisibility depend on.
    /// </summary>
    internal abstract class SpreadsheetMenuBuilder<T> where T:class
    {
        /// <summary>
        /// Spreadsheet whose state, command availability and Allow flags decide whether each item
        /// is enabled and visible.
        /// </summary>
        protected readonly Spreadsheet Spreadsheet;

        internal SpreadsheetMenuBuilder(Spreadsheet spreadsheet)
        {
            this.Spreadsheet = spreadsheet;
        }

        /// <summary>
        /// Returns the child items of a sub-menu, or null for a leaf; both recursive walks stop at
        /// null.
        /// </summary>
        protected abstract IEnumerable<T> GetSubItems(T item);

        /// <summary>
        /// Returns null for items that carry no command, such as separators, and
        /// InitializeItemsImpl then leaves their enabled and visible flags untouched.
        /// </summary>
        protected abstract SpreadsheetCommandType? GetAction(T item);

        /// <summary>
        /// The base version ignores the parent and makes the same item as a top-level command.
        /// Overrides receive the parent sub-menu kind, which the two-argument GetDefaultCaption
        /// needs to build its key.
        /// </summary>
        protected virtual T CreateChildItem(SpreadsheetCommandType action, SpreadsheetContextMenuSubItem parent)
        {
            return this.CreateItem(action);
        }

        protected abstract T CreateItem(SpreadsheetCommandType action);

        protected abstract T CreateSeparator();

        protected abstract T CreateSubItem(SpreadsheetContextMenuSubItem subItemType, T[] childItems);

        /// <summary>
        /// Builds the key "MenuItem_{parent}_{part}". For example, InsertRows under InsertCells
        /// gives "MenuItem_InsertCells_Row", and DeleteCellsShiftUp under DeleteCells gives
        /// "MenuItem_DeleteCells_ShiftUp". Insert and delete of rows share the part "Row" (and
        /// columns share "Column"), so only the parent part tells them apart.
        /// </summary>
        protected virtual string GetDefaultCaption(SpreadsheetCommandType command, SpreadsheetContextMenuSubItem parent)
        {
            var parentString = parent == SpreadsheetContextMenuSubItem.Unknown || parent == SpreadsheetContextMenuSubItem.DeleteCells ? parent.ToString() : parent.ToString();
            
            string commandString;
            switch (command)
            {
                case SpreadsheetCommandType.InsertCellsShiftDown:
                    commandString = "ShiftDown";
                    break;
                case SpreadsheetCommandType.InsertCellsShiftRight:
                    commandString = "ShiftRight";
                    break;
                case SpreadsheetCommandType.DeleteColumns:
                case SpreadsheetCommandType.InsertColumns:
                    commandString = "Column";
                    break;
                case SpreadsheetCommandType.DeleteRows:
                case SpreadsheetCommandType.InsertRows:
                    commandString = "Row";
                    break;
                case SpreadsheetCommandType.DeleteCellsShiftUp:
                    commandString = "ShiftUp";
                    break;
                case SpreadsheetCommandType.DeleteCellsShiftLeft:
                    commandString = "ShiftLeft";
                    break;
                default:
                    commandString = command.ToString();
                    break;
            }
            return GetResourceString("MenuItem_" + parentString + "_" + commandString);
        }

        /// <summary>
        /// Caption key for a top-level command. The default is "MenuItem_" plus the enum name, so
        /// Cut gives "MenuItem_Cut". The row and column versions of Hide and Unhide share one key,
        /// while the two AutoFit commands get separate "_Columns" and "_Rows" keys.
        /// </summary>
        protected virtual string GetDefaultCaption(SpreadsheetCommandType command)
        {
            string caption;
            switch (command)
            {
                case SpreadsheetCommandType.InsertNewWorksheets: caption = "MenuItem_InsertWorksheets"; break;
                case SpreadsheetCommandType.HideColumns: case SpreadsheetCommandType.HideRows: caption = "MenuItem_Hide"; break;
                case SpreadsheetCommandType.UnhideColumns: case SpreadsheetCommandType.UnhideRows: caption = "MenuItem_Unhide"; break;
                case SpreadsheetCommandType.AutoFitColumnWidth: caption = "MenuItem_AutoFit_Columns"; break;
                case SpreadsheetCommandType.AutoFitRowHeight: caption = "MenuItem_AutoFit_Rows"; break;
                default: caption = "MenuItem_" + command.ToString(); break;
            }
            return GetResourceString(caption);
        }

        /// <summary>
        /// Every caption lookup in this class goes through this single call to
        /// SpreadsheetUtilities.
        /// </summary>
        private static string GetResourceString(string resourceKey)
        {
            return SpreadsheetUtilities.GetResourceString(resourceKey);
        }

        /// <summary>
        /// Caption for a sub-menu header: InsertCells gives "MenuItem_Insert" and DeleteCells gives
        /// "MenuItem_Delete"; any other kind falls to the default key.
        /// </summary>
        protected virtual string GetDefaultCaption(SpreadsheetContextMenuSubItem subItemType)
        {
            string caption;
            switch (subItemType)
            {
                case SpreadsheetContextMenuSubItem.InsertCells: caption = "MenuItem_Insert"; break;
                case SpreadsheetContextMenuSubItem.DeleteCells: caption = "MenuItem_Delete"; break;
                default: caption = ""; break;
            }
            return GetResourceString(caption);
        }

        /// <summary>
        /// Returns a new array on every call, and the array order is the display order. Only the
        /// Cell area nests sub-menus. The Column, Row and SelectAllButton areas use plain
        /// InsertCells and DeleteCells command items instead. Areas not listed return null.
        /// </summary>
        public T[] CreateMenuItems(SpreadsheetContextMenuArea area)
        {
            switch (area)
            {
                case SpreadsheetContextMenuArea.Cell:
                    // The child arrays are built first so that CreateSubItem receives finished
                    // children for the Insert and Delete sub-menus.
                    T[] insertItems = new T[] {
                        this.CreateChildItem(SpreadsheetCommandType.InsertCellsShiftRight, SpreadsheetContextMenuSubItem.InsertCells),
                        this.CreateChildItem(SpreadsheetCommandType.InsertCellsShiftDown, SpreadsheetContextMenuSubItem.InsertCells),
                        this.CreateChildItem(SpreadsheetCommandType.InsertRows, SpreadsheetContextMenuSubItem.InsertCells),
                        this.CreateChildItem(SpreadsheetCommandType.InsertColumns, SpreadsheetContextMenuSubItem.InsertCells),
                    };
                    var deleteItems = new T[] {
                        this.CreateChildItem(SpreadsheetCommandType.DeleteCellsShiftLeft, SpreadsheetContextMenuSubItem.DeleteCells),
                        this.CreateChildItem(SpreadsheetCommandType.DeleteCellsShiftUp, SpreadsheetContextMenuSubItem.DeleteCells),
                        this.CreateChildItem(SpreadsheetCommandType.DeleteRows, SpreadsheetContextMenuSubItem.DeleteCells),
                        this.CreateChildItem(SpreadsheetCommandType.DeleteColumns, SpreadsheetContextMenuSubItem.DeleteCells),
                    };

                    return new T[] {
                        this.CreateItem(SpreadsheetCommandType.Cut),
                        this.CreateItem(SpreadsheetCommandType.Copy),
                        this.CreateItem(SpreadsheetCommandType.Paste),
                        this.CreateSeparator(),
                        this.CreateSubItem(SpreadsheetContextMenuSubItem.InsertCells, insertItems),
                        this.CreateSubItem(SpreadsheetContextMenuSubItem.DeleteCells, deleteItems),
                        this.CreateItem(SpreadsheetCommandType.ClearContents),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.OpenHyperlink),
                        this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks),
                    };

                case SpreadsheetContextMenuArea.Column:
                    return new T[] {
                        this.CreateItem(SpreadsheetCommandType.Cut),
                        this.CreateItem(SpreadsheetCommandType.Copy),
                        this.CreateItem(SpreadsheetCommandType.Paste),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.InsertCells),
                        this.CreateItem(SpreadsheetCommandType.DeleteCells),
                        this.CreateItem(SpreadsheetCommandType.ClearContents),
                        this.CreateSeparator(),

                        this.CreateItem(SpreadsheetCommandType.HideColumns),
                        this.CreateItem(SpreadsheetCommandType.UnhideColumns),
                        this.CreateItem(SpreadsheetCommandType.AutoFitColumnWidth),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks),
                    };

                // Both editor areas share the same clipboard-only menu.
                case SpreadsheetContextMenuArea.FormulaBarEditor:
                case SpreadsheetContextMenuArea.InPlaceEditor:
                    return new T[] {
                        this.CreateItem(SpreadsheetCommandType.Cut),
                        this.CreateItem(SpreadsheetCommandType.Copy),
                        this.CreateItem(SpreadsheetCommandType.Paste),
                    };

                case SpreadsheetContextMenuArea.Row:
                    return new T[] {
                        this.CreateItem(SpreadsheetCommandType.Cut),
                        this.CreateItem(SpreadsheetCommandType.Copy),
                        this.CreateItem(SpreadsheetCommandType.Paste),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.InsertCells),
                        this.CreateItem(SpreadsheetCommandType.DeleteCells),
                        this.CreateItem(SpreadsheetCommandType.ClearContents),
                        this.CreateSeparator(),

                        this.CreateItem(SpreadsheetCommandType.HideRows),
                        this.CreateItem(SpreadsheetCommandType.UnhideRows),
                        this.CreateItem(SpreadsheetCommandType.AutoFitRowHeight),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks),
                    };

                case SpreadsheetContextMenuArea.SelectAllButton:
                    return new T[] {
                        this.CreateItem(SpreadsheetCommandType.Cut),
                        this.CreateItem(SpreadsheetCommandType.Copy),
                        this.CreateItem(SpreadsheetCommandType.Paste),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.InsertCells),
                        this.CreateItem(SpreadsheetCommandType.DeleteCells),
                        this.CreateItem(SpreadsheetCommandType.ClearContents),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks),
                    };

                case SpreadsheetContextMenuArea.Tab:
                    return new T[] {
                        this.CreateItem(SpreadsheetCommandType.InsertNewWorksheets),
                        this.CreateItem(SpreadsheetCommandType.DeleteWorksheets),
                        this.CreateItem(SpreadsheetCommandType.RenameWorksheet),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.SelectAllWorksheets),
                        this.CreateSeparator(),
                        this.CreateItem(SpreadsheetCommandType.UnselectWorksheets),
                    };

                // Callers must handle null for any area without a layout.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Takes one state snapshot with LongValue.All() and hands it down to every item and nested
        /// level. Each CanExecuteCommand call therefore judges against the same state instead of
        /// querying the spreadsheet again per item.
        /// </summary>
        public void InitializeItems(IEnumerable<T> items)
        {
            var currentState = this.Spreadsheet.GetCurrentState(LongValue.All(), null);
            this.InitializeItemsImpl(items, currentState);
        }

        private void InitializeItemsImpl(IEnumerable<T> items, LongValue currentState)
        {
            foreach (var item in items)
            {
                var commandType = this.GetAction(item);

                if (commandType != null)
                {
                    // The result always becomes the enabled flag; visibility is decided separately
                    // below.
                    var canExecute = this.Spreadsheet.CanExecuteCommand(commandType.Value, null, currentState, true);

                    // Visibility defaults to true. Adding and deleting worksheets follow the
                    // spreadsheet's Allow flags whatever canExecute says. The hyperlink and
                    // UnselectWorksheets items are hidden outright when they cannot run, instead
                    // of only being disabled.
                    bool isVisible = true;
                    switch (commandType.Value)
                    {
                        case SpreadsheetCommandType.InsertNewWorksheets:
                        case SpreadsheetCommandType.AddNewWorksheet:
                            isVisible = this.Spreadsheet.AllowAddWorksheet;
                            break;
                        case SpreadsheetCommandType.DeleteWorksheets:
                            isVisible = this.Spreadsheet.AllowDeleteWorksheet;
                            break;
                        case SpreadsheetCommandType.OpenHyperlink:
                        case SpreadsheetCommandType.UnselectWorksheets:
                        case SpreadsheetCommandType.RemoveHyperlinks:
                            isVisible = canExecute;
                            break;
                        default:
                            break;
                    }
                    
                    this.SetIsEnabled(item, canExecute);
                    this.SetIsVisible(item, isVisible);
                }

                // Children are visited even when the item itself has no command, so sub-menu
                // headers still get their children initialized.
                var subitems = this.GetSubItems(item);

                if (subitems != null)
                    InitializeItemsImpl(subitems, currentState);
            }
        }

        protected abstract bool GetIsEnabled(T item);

        protected abstract void SetIsEnabled(T item, bool isEnabled);

        protected abstract bool GetIsVisible(T item);

        protected abstract void SetIsVisible(T item, bool isVisible);

        /// <summary>
        /// Adjusts separator visibility after items have been hidden. visibleSeparator is the
        /// separator waiting to be kept or dropped, and lastVisibleItem is a visible non-separator
        /// seen since the last visible separator. Trace [Cut, Sep1, HiddenItem, Sep2, Paste]: Sep1
        /// becomes pending; at Sep2 the pending Sep1 is hidden and Sep2 becomes pending; Paste
        /// confirms Sep2. The result is Cut, Sep2, Paste. A separator still pending at the end is
        /// hidden.
        /// </summary>
        public void VerifyMenuSeparatorVisibility(IEnumerable<T> items)
        {
            T lastVisibleItem = default(T);
            T visibleSeparator = default(T);

            foreach (var item in items)
            {
                var isSeparator = this.IsSeparator(item);

                if (!this.GetIsVisible(item))
                {
                    // A hidden separator becomes a candidate for showing again only if a visible
                    // item precedes it and no separator is already pending.
                    if (isSeparator && lastVisibleItem != null && visibleSeparator == null)
                        visibleSeparator = item;
                }
                else if (isSeparator)
                {
                    // A second visible separator with no visible item in between replaces the
                    // pending one, so a run of separators collapses to its last member.
                    if (visibleSeparator != null && this.GetIsVisible(visibleSeparator))
                        this.SetIsVisible(visibleSeparator, false);

                    visibleSeparator = item;
                    lastVisibleItem = default(T);
                }
                else
                {
                    // A visible item confirms the pending separator, showing it again if it had
                    // been hidden.
                    if (visibleSeparator != null && !this.GetIsVisible(visibleSeparator))
                        this.SetIsVisible(visibleSeparator, true);

                    visibleSeparator = default(T);
                    lastVisibleItem = item;
                    // Only visible items are descended into, and each sub-menu keeps its own local
                    // tracking state, so separators never pair across menu levels.
                    var subitems = this.GetSubItems(item);

                    if (subitems != null)
                        this.VerifyMenuSeparatorVisibility(subitems);
                }
            }

            // A separator left pending here has no visible item after it, so it is hidden.
            if (visibleSeparator != null)
                this.SetIsVisible(visibleSeparator, false);
        }

        protected abstract bool IsSeparator(T item);
    }
}
