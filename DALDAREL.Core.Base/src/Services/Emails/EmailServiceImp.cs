using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.Emails
{
	/// <summary>
	/// A email service that can be used to send out 
	/// mass emails. The configuration for this service is done
	/// by using the protected virtual <see cref="ProvideEmailSettings"/> method.
	/// In addition to that a derived class can implement a constructor that
	/// accepts a EmailServiceConfig object to do the config based initialisation
	/// by its own. It then needs to overwrite the <see cref="SetConfiguration"/> and the
	/// <see cref="ProvideEmailSettings"/> method and initialize the service accordingly.
	/// With that it allows maximum implementation flexibility.
	/// </summary>
	[ServiceType("DALDAREL.Core.Base.Services.Emails.EmailService")]
	[ServiceImpConfig("DALDAREL.Core.Base.Services.Emails.EmailServiceConfig")]
	public class EmailServiceImp : AbstractServiceImp, IEmailService
	{
		#region || Private Fields ...
		private EmailServiceConfig _emailConfig;
		#endregion

		#region || Public Methods ( Lifecycle of service ) ...
		/// <summary>
		/// Is called when service is initialized
		/// </summary>
		/// <param name="config"><see cref="ServiceConfig"/> with which this service was configured</param>
		public override void OnInitialize(ServiceConfig config)
		{
			try
			{
				_emailConfig = config as EmailServiceConfig;
				SetConfiguration(_emailConfig);
			}
			catch(Exception e)
			{
                throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
			}
		}
		#endregion

		#region || Protected Methods ...

		/// <summary>
		/// Provides the settings that shall be used to send the e-mail
		/// </summary>
		/// <param name="smtpServer">SMTP-Server that will be used</param>
		/// <param name="smtpPort">SMTP-Port that will be used</param>
		/// <param name="username">SMTP-Username that will be used</param>
		/// <param name="password">SMTP-Password that will be used</param>
		/// <param name="encryption">SMTP-Server encryption that will be used</param>
		/// <param name="senderEmailAddress">The e-mail address of the sender</param>
		/// <param name="senderDisplayname">The display name of the sender</param>
		protected virtual void ProvideEmailSettings(out string smtpServer,
			out int smtpPort,
			out string username,
			out string password,
			out SMTPServerEncryptionEnum encryption,
			out string senderEmailAddress,
			out string senderDisplayname)
		{
			throw new NotImplementedException("Should only be called in EmailServiceImp");
		}
		#endregion

		#region || IEmailService Members ...
		/// <summary>
		/// Sends the specified message to all recipients in the specified list
		/// </summary>
		/// <param name="message">E-Mail that should be sent</param>
		/// <param name="fromAddress">Sender</param>
		/// <param name="targetAddressList">List of recipients</param>
		/// <returns>List of wrong/outdated recipient addresses</returns>
		public virtual List<string> SendMessage(EmailMessage message, MailAddress fromAddress, List<MailAddress> targetAddressList)
		{
			string smtpServer;
			int smtpPort;
			string username;
			string password;
			SMTPServerEncryptionEnum encryption;
			string senderEmailAddress;
			string senderDisplayname;
			ProvideEmailSettings(out smtpServer, out smtpPort, out username, out password, out encryption, out senderEmailAddress, out senderDisplayname);

			List<string> badAddressList = new List<string>();

			// Do some general checking on the setting
			if (String.IsNullOrEmpty(smtpServer))
				throw new EmailServiceException(EmailServiceException.ExceptionType.MissingSMTPServer);
			if ((smtpPort <= 0) || (smtpPort >= 65534))
				throw new EmailServiceException(EmailServiceException.ExceptionType.MissingSMTPPort);

			SmtpClient smtpClient = new SmtpClient(smtpServer, smtpPort);
			if (encryption == SMTPServerEncryptionEnum.SSL || encryption == SMTPServerEncryptionEnum.TSL)
				smtpClient.EnableSsl = true;
			else if (encryption == SMTPServerEncryptionEnum.None)
				smtpClient.EnableSsl = false;

			// Authentication
			if (!String.IsNullOrEmpty(username))
				smtpClient.Credentials = new System.Net.NetworkCredential(username, password);

			MailAddress  sender = fromAddress;
			if (sender == null)
			{
				if (String.IsNullOrEmpty(senderEmailAddress))
					throw new EmailServiceException(EmailServiceException.ExceptionType.MissingSenderEmail);
				sender = new MailAddress(senderEmailAddress, senderDisplayname);
			}

			foreach (MailAddress address in targetAddressList)
			{
				MailMessage mail = new MailMessage(sender, address);
				mail.Subject = message.Subject;
				mail.Body = message.Text;
				try
				{
					smtpClient.Send(mail);
				}
				catch (Exception e)
				{
					badAddressList.Add(address.Address);
					ReportUtility.Report(new EmailServiceException(EmailServiceException.ExceptionType.GeneralError, e));
				}
			}

			return badAddressList;
		}

		/// <summary>
		/// Sets the <see cref="EmailServiceConfig"/> that shall be used
		/// </summary>
		/// <param name="config"></param>
		public virtual void SetConfiguration(EmailServiceConfig config)
		{
            // Here it is only meant as a marker in derived 
            // implementation. Only in derived class a implementation
            // is needed
		}

		/// <summary>
		/// Resets the current <see cref="EmailServiceConfig"/> which has been set by
		/// SetConfiguration()
		/// </summary>
		public virtual void ResetConfiguration()
		{
			if (_emailConfig != null)
			{
				SetConfiguration(_emailConfig);
			}
		}
		#endregion
	}
}
