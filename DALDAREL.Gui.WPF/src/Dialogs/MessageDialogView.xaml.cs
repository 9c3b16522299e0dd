/*
 * Code-behind of the message dialog view; it only loads the XAML.
 */
using System.Windows.Controls;

namespace DALDAREL.Gui.WPF.Dialogs
{
    public partial class MessageDialogView : UserControl
    {
        public MessageDialogView()
        {
            InitializeComponent();
        }
    }
}
