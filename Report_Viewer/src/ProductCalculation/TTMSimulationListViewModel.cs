/*
 * View model for a dialog that lets the user pick one simulation item from a list and reports
 * whether that choice was confirmed. The list and the selected item are exposed as properties that
 * raise change notifications. The open command can run only while an item is selected. Both
 * commands set DialogResult and then call Close, so after the dialog closes the caller reads Ok or
 * Cancel from DialogResult.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;

namespace Report_Viewer.Calculation.ProductCalculation
{
    public class TTMSimulationListViewModel : WorkspaceViewModel, IDialogResultProvider
    {
        private List<TtmSimulationItemViewModel> _ttmSimulations;
        private TtmSimulationItemViewModel _selectedSimulation;
        private RelayCommand _openCommand;
        private RelayCommand _cancelCommand;
        public List<TtmSimulationItemViewModel> TTMSimulations
        {
            get { return _ttmSimulations; }
            set
            {
                _ttmSimulations = value;
                OnPropertyChanged("TTMSimulations");
            }
        }

        public TtmSimulationItemViewModel SelectedSimulation
        {
            get { return _selectedSimulation; }
            set
            {
                _selectedSimulation = value;
                OnPropertyChanged("SelectedSimulation");
            }
        }

        public ICommand OpenCommand
        {
            get
            {
                // The command is created on first access and cached, so the toolbar button and any
                // XAML binding share one instance. The second delegate keeps the command disabled
                // while SelectedSimulation is null.
                return _openCommand ?? (_openCommand =
                           new RelayCommand(param => Ok(), param => SelectedSimulation != null));
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(param => Cancel())); }
        }

        /// <summary>
        /// Keeps the enum's default value until Ok or Cancel runs; only the private setter changes
        /// it.
        /// </summary>
        public DialogResultEnum DialogResult { get; private set; }

        public TTMSimulationListViewModel(List<TtmSimulationItemViewModel> ttmSimulations)
        {
            _ttmSimulations = ttmSimulations;
        }

        private void Ok()
        {
            // The result is assigned before Close, so it already holds Ok when the close starts.
            DialogResult = DialogResultEnum.Ok;
            Close();
        }

        private void Cancel()
        {
            DialogResult = DialogResultEnum.Cancel;
            Close();
        }
        /// <summary>
        /// Builds one "Actions" group with two buttons. "Show Simulation" uses OpenCommand and so
        /// follows its selection rule, and "Cancel" uses CancelCommand. The icons are pack URIs
        /// into the Report-Viewer assembly's resources.
        /// </summary>
        public override List<ButtonGroupViewModel> GetButtonGroups()
        {
            return new List<ButtonGroupViewModel>
            {
                new ButtonGroupViewModel("Actions", new List<ButtonViewModel>{
                    new ButtonViewModel(OpenCommand, "/Report-Viewer;component/Resources/Ok64.png", "Show Simulation", Visibility.Visible),
                    new ButtonViewModel(CancelCommand, "/Report-Viewer;component/Resources/Delete64.png", "Cancel", Visibility.Visible) })
            };
        }
    }
}
