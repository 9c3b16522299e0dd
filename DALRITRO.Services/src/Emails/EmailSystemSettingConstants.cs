/*
 * Category and key strings that identify email rows among the system settings; EmailServiceImp
 * filters by the category and switches on several of the keys.
 */
namespace DALRITRO.Services.Emails
{
    public class EmailSystemSettingConstants
	{
		public const string SETTING_CATEGORY_EMAIL = "EMAIL";
		/// <summary>
		/// The keys are matched in a C# switch, which compares strings exactly and
		/// case-sensitively, so stored keys must match these literally.
		/// </summary>
		public const string SETTING_KEY_SMTPSERVER = "__SMTPServer";
		public const string SETTING_KEY_SMTPPORT = "__SMTPPort";
		public const string SETTING_KEY_USERNAME = "__Username";
		public const string SETTING_KEY_PASSWORD = "__Password";
		public const string SETTING_KEY_ENCRYPTION = "__Encryption";
		public const string SETTING_KEY_SENDEREMAILADDRESS = "__SenderEmailaddress";
		public const string SETTING_KEY_SENDERDISPLAYNAME = "__SenderDisplayname";
        public const string SETTING_KEY_Disclaimer = "__Disclaimer";
        public const string SETTING_KEY_BrowserUrl = "__BrowserUrl";
        public const string SETTING_KEY_TARGETEMAILADRESS = "__TargetEmailaddress";
	}
}
