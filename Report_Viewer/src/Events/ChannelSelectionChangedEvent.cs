/*
 * Declares the presentation event for a changed channel selection; its payload carries only the
 * channel number.
 */
namespace Report_Viewer.Calculation.Events
{
    internal class ChannelSelectionChangedEvent : AbstractPresentationEvent<ChannelSelectionPayload>
    {
        public override void Publish(ChannelSelectionPayload payload)
        {
            base.Publish(payload);
        }
    }

    public class ChannelSelectionPayload
    {
        public ChannelSelectionPayload(int channelNumber)
        {
            ChannelNumber = channelNumber;
        }
        public int ChannelNumber { get; set; }
        /// <summary>
        /// Used for diagnostics; channel 3 gives "ChannelSelectionPayload: ChannelNumber=3".
        /// </summary>
        public override string ToString()
        {
            return GetType().Name + ": ChannelNumber=" + ChannelNumber;
        }
    }
}
