using System;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Emails
{
	/// <summary>
	/// <see cref="ServiceConfig"/> for the <see cref="EmailService"/>
	/// </summary>
	[Serializable]
	public class EmailServiceConfig : ServiceConfig 
	{
		#region || Private Constants ...
		/// <summary>
		/// These strings are the keys under which values are stored in the serializable config.
		/// Renaming one leaves values already stored under the old name unread.
		/// </summary>
		private const string KEY_SMTPSERVER = "SMTPServer";
		private const string KEY_SMTPPORT = "SMTPPort";
		private const string KEY_ENCRYPTION = "Encryption";
		private const string KEY_USERNAME = "Username";
		private const string KEY_PASSWORD = "Password";
		private const string KEY_SENDEREMAILADDRESS = "SenderEmailaddress";
		private const string KEY_SENDERDISPLAYNAME = "SenderDisplayname";
		#endregion

		#region || Constructors ...
		/// <summary>
		/// Constructor
		/// </summary>
		public EmailServiceConfig() 
		{
			// Full type names tie this config to the email wrapper, facade and imp. Renaming or
			// moving any of those classes changes these values.
			this.ServiceClass = typeof(EmailServiceWrapper).FullName;
			this.ServiceName = typeof(EmailService).FullName;
			this.ImplementationClass = typeof(EmailServiceImp).FullName;
		}
		#endregion

		#region || Protected Methods ...
		/// <summary>
		/// Defines the default values for the config
		/// </summary>
		/// <param name="key">Key that identifies a special config value</param>
		/// <returns>The value of the specified config item</returns>
		protected override object GetDefaultValue(string key)
        {
            // Defaults for the email keys. Any other key falls through to the base config's
            // defaults.
            switch (key)
            {
				case KEY_SMTPSERVER:
					return null;
				// The SMTPPort getter unboxes to int, so this default must be a boxed int. A null
				// default would make the getter throw.
				case KEY_SMTPPORT:
					return 0;
				// The Encryption getter unboxes to SMTPServerEncryptionEnum, so this default must
				// be an enum value, not null.
				case KEY_ENCRYPTION:
					return SMTPServerEncryptionEnum.None;
				case KEY_USERNAME:
					return null;
				case KEY_PASSWORD:
					return null;
				case KEY_SENDEREMAILADDRESS:
					return null;
				case KEY_SENDERDISPLAYNAME:
					return null;
				default:
                    return base.GetDefaultValue(key);
            }
        }
		#endregion

		#region || Public Properties ...
		/// <summary>
		/// Gets/Sets the SMTP-Server
		/// </summary>
		public string SMTPServer
		{
			get { return (string)this[KEY_SMTPSERVER]; }
			set { this[KEY_SMTPSERVER] = value; }
		}

		/// <summary>
		/// Gets/Sets the SMTP-Port
		/// </summary>
		public int SMTPPort
		{
			get { return (int)this[KEY_SMTPPORT]; }
			set { this[KEY_SMTPPORT] = value; }
		}

		/// <summary>
		/// Gets/Sets the encryption
		/// </summary>
		public SMTPServerEncryptionEnum Encryption
		{
			get { return (SMTPServerEncryptionEnum)this[KEY_ENCRYPTION]; }
			set { this[KEY_ENCRYPTION] = value; }
		}

		/// <summary>
		/// Gets/Sets the SMTP-Server username
		/// </summary>
		public string Username
		{
			get { return (string)this[KEY_USERNAME]; }
			set { this[KEY_USERNAME] = value; }
		}

		/// <summary>
		/// Gets/Sets the SMTP-Server password
		/// </summary>
		public string Password
		{
			get { return (string)this[KEY_PASSWORD]; }
			set { this[KEY_PASSWORD] = value; }
		}

		/// <summary>
		/// Gets/Sets the sender e-mail address
		/// </summary>
		public string SenderEmailaddress
		{
			get { return (string)this[KEY_SENDEREMAILADDRESS]; }
			set { this[KEY_SENDEREMAILADDRESS] = value; }
		}

		/// <summary>
		/// Gets/Sets the sender display name
		/// </summary>
		public string SenderDisplayname
		{
			get { return (string)this[KEY_SENDERDISPLAYNAME]; }
			set { this[KEY_SENDERDISPLAYNAME] = value; }
		}
		#endregion
	}
}
