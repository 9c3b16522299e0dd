/*
 * Holds one placed SCP instance in a scenario: its position, its instance value and the SCP type
 * it refers to. It raises no change notifications, and renaming writes straight into the shared
 * SCP type object.
 */
using DALDAREL.Gui.WPF.ViewModels;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Ttm
{
    public class ScpInstanceViewModel 
    {
        public ScpInstanceViewModel(SCPInstanceDTO scpInstanceDTO)
        {
            ScpDTO = scpInstanceDTO.Type;
            Index = scpInstanceDTO.Position;
            InstanceValue = scpInstanceDTO.InstanceValue;
            _instanceId = scpInstanceDTO.Id;
        }

        public SCPDTO ScpDTO { get; }

        public int Index { get; set; }

        public string SCPName { get { return ScpDTO?.Name; } set { ScpDTO.Name = value; } }

        public int InstanceValue { get; set; }

        private readonly string _instanceId = "";
    }
}
