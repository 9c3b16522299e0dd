using System;
using DALDAREL.Gui.WPF.Dialogs;
using Microsoft.Practices.Prism.Events;

namespace Report_Viewer.Calculation.Events
{
	/// <summary>
	/// Class is from CompositePresentationEvent.
	/// </summary>
	/// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{T}" />
	public abstract class AbstractPresentationEvent<T> : CompositePresentationEvent<T>
    {
        /// <summary>
        /// Publishes an event with the specified data to all subscribers registered
        /// with the event aggregator for this event type.
        /// </summary>
        /// <param name="payload">The payload to publish with the event.</param>
        public override void Publish(T payload)
        {
            // Subscriber exceptions are turned into a modal error dialog. The caller of Publish
            // never sees them and goes on as if the publish succeeded.
            try
            {
                // If an exception occurs at the Publisher Method, an error message box will appear
                base.Publish(payload);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The stack trace and the exception type are
                // not shown.
                DialogUtility.Instance.Show(ex.Message, @"Error occured");
            }
        }
    }
}
