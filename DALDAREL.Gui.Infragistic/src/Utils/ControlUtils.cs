/*
 * Locks whole Windows Forms control trees against editing and switches editing on or off for a
 * single Infragistics grid. SetReadOnlyMode walks every descendant recursively. It sets any public
 * ReadOnly property through reflection and adds locks specific to grids and check editors.
 * AllowUpdateGrid works in either direction on every band of one grid.
 */
using System.Reflection;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

namespace DALDAREL.Gui.Infragistic.Utils
{
    public class ControlUtils
    {
        public static void SetReadOnlyMode(Control topControl)
        {
            foreach (Control control in topControl.Controls)
            {
                // Reflection covers any control type that has a ReadOnly property without naming
                // the type; controls without one only get the checks below.
                PropertyInfo property = control.GetType().GetProperty("ReadOnly");
                if (property != null)
                    property.SetValue(control, true, new object[] { });
                if (control is UltraGrid)
                {
                    ((UltraGrid)control).DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                    foreach (UltraGridBand gridBand in ((UltraGrid)control).DisplayLayout.Bands)
                    {
                        gridBand.Override.AllowUpdate = DefaultableBoolean.False;
                    }
                }
                if (control is UltraCheckEditor)
                    ((UltraCheckEditor)control).Enabled = false;
                // Recursion runs for every child, not just containers, so controls nested in
                // panels or group boxes are reached too.
                ControlUtils.SetReadOnlyMode(control);
            }
        }
        public static void AllowUpdateGrid(UltraGrid grid, DefaultableBoolean allow)
        {
            if (allow == DefaultableBoolean.False)
            {
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            }
            else
            {
                // Enabling always puts a fixed add-new row at the top of the grid, whatever the
                // grid's add-row setting was before.
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
            }

            foreach (UltraGridBand gridBand in grid.DisplayLayout.Bands)
            {
                gridBand.Override.AllowUpdate = allow;
            }        
        }
    }
}
