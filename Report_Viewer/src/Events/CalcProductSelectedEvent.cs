using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Events
{
	/// <seealso cref="Report_Viewer.Calculation.Events.AbstractPresentationEvent{SC.BRIRARA.EasyAPE.QueryServices.DTOs.CalcProductDTO}" />
	internal class CalcProductSelectedEvent : AbstractPresentationEvent<CalcProductDTO>
	{

	    /// <summary>
        /// Publishes an event with the specified data to all subscribers registered
        /// with the event aggregator for this event type.
        /// </summary>
        /// <param name="calcProduct">The payload to publish with the event.</param>
        public override void Publish(CalcProductDTO calcProduct)
        {
            // A null product is forwarded to subscribers as is. Any exception it causes ends up in
            // the base class dialog.
            base.Publish(calcProduct);
        }
    }
}
