/*
 * A titled group of button view models; DialogWindow lists the groups a WorkspaceViewModel returns
 * from GetButtonGroups.
 */
using System.Collections.Generic;

namespace DALDAREL.Gui.WPF.ViewModels
{
    public class ButtonGroupViewModel
    {
        public ButtonGroupViewModel(string header, List<ButtonViewModel> buttons)
        {
            Header = header;
            Buttons = buttons;
        }

        public string Header { get; }
        public List<ButtonViewModel> Buttons { get; }
    }
}
