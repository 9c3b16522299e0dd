namespace Report_Viewer.Calculation.Events
{
    /// <summary>
    /// Contains SimulationButtonEvent to change on and of in the Setup.
    /// </summary>
    /// <seealso cref="Report_Viewer.Calculation.Events.AbstractPresentationEvent{System.Boolean}" />
    internal class SimulationButtonEvent : AbstractPresentationEvent<bool>
    {
        /// <summary>
        /// Publishes an event with the specified payload to all subscribers registered
        /// with the event aggregator for this event type.
        /// </summary>
        /// <param name="isButtonEnabled">The payload to publish with the event.</param>
        public override void Publish(bool isButtonEnabled)
        {
            // Exceptions thrown by subscribers are caught in the base class and shown as an error
            // dialog. Publish does not rethrow them.
            base.Publish(isButtonEnabled);
        }
    }
}
