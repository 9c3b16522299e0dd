using System.Collections.Generic;
using System.Net.Mail;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

namespace DALDAREL.Core.Base.Services.Emails
{
    /// <summary>
    /// A email service that can be used to send out mass emails
    /// </summary>
    public class EmailService : AbstractServiceFacade, IEmailService
    {
        #region || Constructors ...
        /// <summary>
        /// Constructor
        /// </summary>
        public EmailService() :
            base(new ServiceIdentification(typeof(EmailServiceWrapper).FullName, null))
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        ///<param name="serviceId">The <see cref="DALDAREL.Core.Base.ServiceApi.ServiceIdentification"/> that identifies the service that should be used</param>
        public EmailService(ServiceIdentification serviceId) : base(serviceId)
        { }
        #endregion

        #region || IEmailService Members ...
        /// <summary>
        /// Sends the specified message to all recipients in the specified list
        /// </summary>
        /// <param name="message">E-Mail that should be sent</param>
        /// <param name="fromAddress">Sender</param>
        /// <param name="targetAddressList">List of recipients</param>
        /// <returns>List of wrong/outdated recipient addresses</returns>
        public List<string> SendMessage(EmailMessage message, MailAddress fromAddress, List<MailAddress> targetAddressList)
        {
           // Returns the rejected recipient addresses. A null result passes through the cast,
           // while any other non-List<string> result throws.
           return (List<string>)ExecuteMethod(
               "SendMessage",
               new Argument(typeof(EmailMessage), message),
               new Argument(typeof(MailAddress), fromAddress),
               new Argument(typeof(List<MailAddress>), targetAddressList));
        }

        /// <summary>
        /// Sets the <see cref="EmailServiceConfig"/> that shall be used
        /// </summary>
        /// <param name="config"></param>
        public void SetConfiguration(EmailServiceConfig config)
        {
            // The argument type is declared explicitly as EmailServiceConfig, so the call names
            // the same signature whatever value is passed.
            ExecuteMethod("SetConfiguration", new Argument(typeof(EmailServiceConfig), config));
        }

        /// <summary>
        /// Resets the current <see cref="EmailServiceConfig"/> which has been set by
        /// SetConfiguration()
        /// </summary>
        public void ResetConfiguration()
        {
            // No arguments are passed, matching the parameterless ResetConfiguration on the
            // interface.
            ExecuteMethod("ResetConfiguration");
        }
        #endregion
    }
}
