namespace Report_Viewer.Calculation.Events
{
	/// <seealso cref="Report_Viewer.Calculation.Events.AbstractPresentationEvent{System.Int32}" />
	internal class CalcProductChannelSelectedEvent : AbstractPresentationEvent<int>
    {
        /// <summary>
        /// Publishes an event with the specified data to all subscribers registered
        /// with the event aggregator for this event type.
        /// </summary>
        /// <param name="channelNumber">The payload to publish with the event.</param>
        public override void Publish(int channelNumber)
        {
            // The channel number is passed on as given, without a range check.
            base.Publish(channelNumber);
        }
    }
}
