/*
 * Holds a snapshot of one project overview for display: the constructor copies the name, customer,
 * module, checkout state, users and id from a CalcProjectOverviewDTO. Plain property setters raise
 * no change notification, so callers use SetName, SetModule and SetCustomer to update a value and
 * refresh bindings.
 */
using DALDAREL.Gui.WPF.ViewModels;

using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation
{
    public class CalcWorkspaceDetailsItemViewModel : WorkspaceViewModel
    {
        public string Name { get; set; }

        /// <summary>
        /// The constructor leaves Id unset; the DTO's id is kept in the read-only field that GetId
        /// returns.
        /// </summary>
        public string Id { get; set; }
        public string CustomerName
        {
            get;
            set;
        }

        public string Module
        {
            get;
            set;
        }

        public bool IsCheckedOut { get; set; }

        public UserDTO CheckOutUser { get; set; }

        public UserDTO Owner { get; set; }

        private readonly string _calcProjectDTOId;

        public CalcWorkspaceDetailsItemViewModel(CalcProjectOverviewDTO calcProjectOverviewDTO)
        {
            Name = calcProjectOverviewDTO.Name;
            CustomerName = calcProjectOverviewDTO.CustomerName;
            Module = calcProjectOverviewDTO.Module;
            _calcProjectDTOId = calcProjectOverviewDTO.Id;
            IsCheckedOut = calcProjectOverviewDTO.IsCheckedOut;
            CheckOutUser = calcProjectOverviewDTO.CheckOutUser;
            Owner = calcProjectOverviewDTO.Owner;
        }

        public string GetId()
        {
            return _calcProjectDTOId;
        }

        public void SetName(string newName)
        {
            Name = newName;
            OnPropertyChanged(nameof(Name));
        }

        public void SetModule(string module)
        {
            Module = module;
            OnPropertyChanged(nameof(Module));
        }

        public void SetCustomer(string customerName)
        {
            CustomerName = customerName;
            OnPropertyChanged(nameof(CustomerName));
        }
    }
}
