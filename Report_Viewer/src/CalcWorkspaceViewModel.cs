/*
 * Hosts a calculation workspace tab made of four child view models created by the factory: product
 * calculation, workspace details, loadlist manager and project details. When a project selection
 * event arrives, it puts the product calculation and loadlist views into read-only mode, loads
 * that project, renames the tab and switches to tab index 1. Refresh runs the base refresh and
 * then refreshes the details child. Closing the tab detaches the children and this view model's
 * own handler from the shared aggregator.
 */
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.LoadlistManager;
using Report_Viewer.Calculation.ProductCalculation;
using Report_Viewer.Calculation.Services;
using System.Windows;
using Report_Viewer.Calculation.WorkspaceAnalysis;

namespace Report_Viewer.Calculation
{
    public class CalcWorkspaceViewModel : WorkspaceViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly string _workspaceName;
        private int _selectedTabIndex;

        public CalcWorkspaceViewModel(string workspaceName, string workspaceId, IEventAggregator aggregator, IDialogUtility dialogUtility, IViewModelFactory factory)
        {
            _eventAggregator = aggregator;

            DisplayName = _workspaceName = workspaceName;
            RoleAttachedObjectId = workspaceId;

            ProductCalculationViewModel = factory.CreateProductCalculationViewModel("Calculation", true);
            CalcWorkspaceDetailsViewModel = factory.CreateCalcWorkspaceDetailsViewModel(workspaceId);
            LoadlistManagerViewModel = factory.CreateLoadlistManagerViewModel();
            CalcProjectDetailsViewModel = factory.CreateCalcProjectDetailsViewModel();

            // The subscription is made only after all four children exist, so the handler never
            // meets an unset child.
            _eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Subscribe(OnCalcProjectSelectionChanged);
        }

        public void OnBusyIndicator(string content)
        {
            // A null or empty text clears the busy state and its text. Any other text turns the
            // busy state on and shows that text.
            if (string.IsNullOrEmpty(content))
            {
                IsBusy = false;
                BusyContent = string.Empty;
            }
            else
            {
                IsBusy = true;
                BusyContent = content;
            }
        }

        private void OnCalcProjectSelectionChanged(CalcProjectSelectionPayload calcProject)
        {
            // For workspace "WS1" and project "P1", the title becomes "WS1 - P1". DisplayName and
            // ProjectName are set without notifying, so the notifications follow by hand.
            // ProjectTabVisibility is included because it is derived from ProjectName.
            DisplayName = _workspaceName + " - " + calcProject.ProjectName;
            ProjectName = calcProject.ProjectName;
            ProductCalculationViewModel.SetReadOnlyState(true);
            ProductCalculationViewModel.LoadProjects(calcProject.ProjectId);
            LoadlistManagerViewModel.IsReadOnly = true;
            OnPropertyChanged("DisplayName");
            OnPropertyChanged("ProjectName");
            OnPropertyChanged("ProjectTabVisibility");
            // Every selection switches to tab index 1, even when the user is on another tab.
            SelectedTabIndex = 1;
        }

        public Visibility ProjectTabVisibility
        {
            get
            {
                // The tab stays collapsed until a project with a non-empty name has been selected.
                if (!string.IsNullOrEmpty(ProjectName))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public string ProjectName { get; private set; }

        public IEventAggregator EventAggregator => _eventAggregator;

        private void Unsubscribe()
        {
            // Detaches the children and then this view model's own handler, so the aggregator
            // stops delivering events to a closed tab.
            ProductCalculationViewModel.UnsubscribeEvents();
            CalcProjectDetailsViewModel.Unsubscribe();
            LoadlistManagerViewModel.Unsubscribe();
            _eventAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Unsubscribe(OnCalcProjectSelectionChanged);
        }

        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        public ProductCalculationViewModel ProductCalculationViewModel { get; set; }

        public CalcWorkspaceDetailsViewModel CalcWorkspaceDetailsViewModel { get; set; }

        public CalcProjectDetailsViewModel CalcProjectDetailsViewModel { get; set; }

        public LoadlistManagerViewModel LoadlistManagerViewModel { get; set; }

        public override void Refresh(bool isInitialRefresh, object argument)
        {
            base.Refresh(isInitialRefresh, argument);
            CalcWorkspaceDetailsViewModel.Refresh();
        }

        protected override void OnRequestClose()
        {
            // Subscriptions are removed before the base close logic runs.
            Unsubscribe();
            base.OnRequestClose();
        }
    }
}
