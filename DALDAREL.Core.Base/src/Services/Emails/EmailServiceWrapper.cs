using System.Collections.Generic;
using System.Net.Mail;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Emails
{
	/// <summary>
	/// Wrapper object for the email service
	/// </summary>
	public class EmailServiceWrapper : AbstractServiceWrapper<IEmailService>, IEmailService
	{
		#region IEmailService Members

		/// <summary>
		/// Sends the specified message to all recipients in the specified list
		/// </summary>
		/// <param name="message">E-Mail that should be sent</param>
		/// <param name="fromAddress">Sender</param>
		/// <param name="targetAddressList">List of recipients</param>
		/// <returns>List of wrong/outdated recipient addresses</returns>
		public List<string> SendMessage(EmailMessage message, MailAddress fromAddress, List<MailAddress> targetAddressList)
		{
			// Imp is typed by the IEmailService interface rather than a concrete imp class. Only
			// interface members are reachable from this wrapper.
			return Imp.SendMessage(message, fromAddress, targetAddressList);
		}

		/// <summary>
		/// Sets the <see cref="EmailServiceConfig"/> that shall be used
		/// </summary>
		/// <param name="config"></param>
		public void SetConfiguration(EmailServiceConfig config)
		{
			// Pass-through with no catch; exceptions from the imp reach the caller unchanged.
			Imp.SetConfiguration(config);
		}

		/// <summary>
		/// Resets the current <see cref="EmailServiceConfig"/> which has been set by
		/// SetConfiguration()
		/// </summary>
		public void ResetConfiguration()
		{
			Imp.ResetConfiguration();
		}
		#endregion
	}
}
