/*
 * Declares the presentation event published when the selected calculation project changes, and its
 * payload. The constructor sets only the project id and name. The checkout state, checkout user
 * and owner are left for the publisher to fill in.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Events
{
    internal class CalcProjectSelectionChangedEvent : AbstractPresentationEvent<CalcProjectSelectionPayload>
    {
        public override void Publish(CalcProjectSelectionPayload calcProjectPayload)
        {
            base.Publish(calcProjectPayload);
        }
    }

    public class CalcProjectSelectionPayload
    {
        public CalcProjectSelectionPayload(string id, string name)
        {
            ProjectId = id;
            ProjectName = name;
        }

        public string ProjectId { get; set; }
        public string ProjectName { get; set; }
        /// <summary>
        /// These stay false or null unless set after construction.
        /// </summary>
        public bool IsCheckedOut { get; set; }
        public UserDTO CheckOutUser { get; set; }
        public UserDTO Owner { get; set; }
    }
}
