/*
 * Declares the presentation event that asks for a TTM simulation, carrying the selected channel
 * number.
 */
namespace Report_Viewer.Calculation.Events
{
    internal class OpenTtmSimulationEvent : AbstractPresentationEvent<int>
    {
        public override void Publish(int selectedChannel)
        {
            base.Publish(selectedChannel);
        }
    }
}
