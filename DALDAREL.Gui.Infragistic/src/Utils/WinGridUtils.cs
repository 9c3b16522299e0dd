/*
 * Converts between rows of an Infragistics grid and the UltraDataRow objects bound to them. One
 * direction reads the grid row's ListObject. The other records the chain of list indexes from the
 * data row up to its root and then walks that path down through the grid's rows and child bands.
 */
using System;
using System.Collections.Generic;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;


namespace DALDAREL.Gui.Infragistic.Utils
{
    public class WinGridUtils
    {
        public static UltraDataRow DataRowFromGridRow(UltraGridRow gridRow)
        {
            if (gridRow == null)
                return null;
            // A row bound to any other kind of object gives null, the same as a null row.
            return gridRow.ListObject as UltraDataRow;
        }
        public static UltraGridRow GridRowFromDataRow(UltraGrid grid, UltraDataRow dataRow)
        {
            if ((dataRow == null) ||
                (grid == null))
                return null;
            // Indexes are gathered child first; for example, a row at index 2 under a root row at
            // index 5 gives [2, 5].
            List<Int32> indexes = new List<Int32>();
            UltraDataRow currDataRow = dataRow;
            while (currDataRow != null)
            {
                indexes.Add(currDataRow.Index);
                currDataRow = currDataRow.ParentRow;
            }
            UltraGridRow currGridRow = null;
            Int32 count = indexes.Count - 1;
            // The list is read backwards: with [2, 5] the root lookup uses 5 on grid.Rows, and the
            // child lookup then uses 2.
            for (Int32 i = count; i >= 0; i--)
            {
                if (i == count)
                    currGridRow = grid.Rows.GetRowWithListIndex(indexes[i]);
                else
                    currGridRow = currGridRow.ChildBands[0].Rows.GetRowWithListIndex(indexes[i]);
            }
            return currGridRow;
        }
    }
}
