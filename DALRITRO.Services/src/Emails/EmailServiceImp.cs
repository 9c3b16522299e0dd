/*
 * Supplies SMTP settings to the base email service from SystemSetting rows in the EMAIL category.
 * Each call to ProvideEmailSettings reads those rows afresh through GetEmailSettings, which maps
 * the known keys onto a SystemSettingsDTO. The DTO fields are then copied into the out parameters,
 * with port and encryption parsed from text.
 */
using System;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.Activation;
using DALRITRO.Core.Domain;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace DALRITRO.Services.Emails
{
	[ServiceTypeAttribute("DALDAREL.Core.Base.Services.Emails.EmailService")]
	[ServiceImpConfigAttribute("DALDAREL.Core.Base.Services.Emails.EmailServiceConfig")]
	public class EmailServiceImp : DALDAREL.Core.Base.Services.Emails.EmailServiceImp
	{
		#region Implementation of BaseServiceImp

		public override void OnInitialize(ServiceConfig config)
		{
			// Any failure in base initialisation is rethrown as an InitializingException of type
			// GeneralError, with the original as inner exception.
			try
			{
				base.OnInitialize(config);
				ResetConfiguration();
			}
			catch (Exception Ex)
			{
				throw new DALDAREL.Core.Base.InitializingException(DALDAREL.Core.Base.InitializingException.ExceptionType.GeneralError, Ex);
			}
		}

		/// <summary>
		/// Settings are read on every ProvideEmailSettings call, so no stored state needs resetting
		/// here.
		/// </summary>
		public override void ResetConfiguration()
		{
                        
		}

		#endregion

		protected override void ProvideEmailSettings(out string smtpServer, out int smtpPort, out string username, 
			out string password, out DALDAREL.Core.Base.Services.Emails.SMTPServerEncryptionEnum encryption, out string senderEmailAddress, out string senderDisplayname)
		{
			var systemsettings = GetEmailSettings();

			smtpServer = systemsettings.SmtpServer;
			username = systemsettings.Username;
			password = systemsettings.Password;
			senderEmailAddress = systemsettings.SenderEmailAddress;
			senderDisplayname = systemsettings.SenderDisplayName;

			// A missing or non-numeric port leaves smtpPort at 0: "587" gives 587, while null or
			// "abc" gives 0.
			int.TryParse(systemsettings.SmtpPort, out smtpPort);
			// An encryption name that does not match leaves encryption at the enum's zero value;
			// the match is case-sensitive.
			Enum.TryParse(systemsettings.Encryption, out encryption);
		}

		#region private methods

		private SystemSettingsDTO GetEmailSettings()
		{
			// retrieve data via NHibernate
			ActivationFilter activationfilter = new ActivationFilter();
			QueryDefinition query = new QueryDefinition().Add(new PropertyExpression("SettingCategory", QueryOperatorEnum.Equal, EmailSystemSettingConstants.SETTING_CATEGORY_EMAIL));
			var systemsettings = BOUtility.Instance.GetObjects<SystemSetting, Core.Data.SystemSetting>(activationfilter, query);

			// hand over DTO
			var result = new SystemSettingsDTO();
			// Rows with unknown keys are ignored, and a missing key leaves its DTO field at its
			// initial value; if a key appears twice, the row processed last wins.
			foreach (var setting in systemsettings)
			{
				switch (setting.SettingKey)
				{
					case EmailSystemSettingConstants.SETTING_KEY_SMTPSERVER:
						result.SmtpServer = setting.SettingValue;
						break;

					case EmailSystemSettingConstants.SETTING_KEY_SMTPPORT:
						result.SmtpPort = setting.SettingValue;
						break;

					case EmailSystemSettingConstants.SETTING_KEY_USERNAME:
						result.Username = setting.SettingValue;
						break;

					case EmailSystemSettingConstants.SETTING_KEY_PASSWORD:
						result.Password = setting.SettingValue;
						break;

					case EmailSystemSettingConstants.SETTING_KEY_ENCRYPTION:
						result.Encryption = setting.SettingValue;
						break;

					case EmailSystemSettingConstants.SETTING_KEY_SENDEREMAILADDRESS:
						result.SenderEmailAddress = setting.SettingValue;
						break;

					case EmailSystemSettingConstants.SETTING_KEY_SENDERDISPLAYNAME:
						result.SenderDisplayName = setting.SettingValue;
						break;

                    case EmailSystemSettingConstants.SETTING_KEY_TARGETEMAILADRESS:
					    result.TargetEmailAddress = setting.SettingValue;
					    break;
				}
			}
			return result;
		}

        #endregion
    }
}
