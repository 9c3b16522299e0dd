/*
 * Bindable wrapper around an SCP type; edits to Name write straight into the wrapped DTO and then
 * raise a change notification.
 */
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm
{
    public class ScpViewModel : WorkspaceViewModel
    {
        private readonly SCPDTO _scpDTO;

        public ScpViewModel(SCPDTO scpDTO) : base()

        {
            _scpDTO = scpDTO;
        }

        public string Name { get { return _scpDTO.Name; } set { _scpDTO.Name = value; OnPropertyChanged(nameof(Name)); } }
    }
}
