using System.Collections.Generic;
using System.Net.Mail;

namespace DALDAREL.Core.Base.Services.Emails
{
    /// <summary>
    /// Interface that defines the behavior for the Email Service.
    /// </summary>
    public interface IEmailService
    {
        #region Methods
        /// <summary>
        /// The sender and the recipients are passed apart from the message itself.
        /// </summary>
        List<string> SendMessage(EmailMessage message, MailAddress fromAddress, List<MailAddress> targetAddressList);
        void SetConfiguration(EmailServiceConfig config);
        void ResetConfiguration();
        #endregion
    }
}
