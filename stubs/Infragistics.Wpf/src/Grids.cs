// Stand-in for the Infragistics WPF grids XamGrid and XamDataGrid (commercial, served by no
// registry), on the plain WPF DataGrid: each raises its "entering edit mode" event, which may cancel the edit.
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Controls.Grids
{
    public class BeginEditingCellEventArgs : CancelEventArgs
    {
    }

    public class XamGrid : DataGrid
    {
        public event EventHandler<BeginEditingCellEventArgs> CellEnteringEditMode;

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            var args = new BeginEditingCellEventArgs();
            CellEnteringEditMode?.Invoke(this, args);
            e.Cancel = args.Cancel;
            base.OnBeginningEdit(e);
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class EditModeStartingEventArgs : CancelEventArgs
    {
    }
}

namespace Infragistics.Windows.DataPresenter
{
    public class XamDataGrid : DataGrid
    {
        public event EventHandler<EditModeStartingEventArgs> EditModeStarting;

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            var args = new EditModeStartingEventArgs();
            EditModeStarting?.Invoke(this, args);
            e.Cancel = args.Cancel;
            base.OnBeginningEdit(e);
        }
    }
}
