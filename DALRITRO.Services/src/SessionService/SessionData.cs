/*
 * Per-session record of user and company names and a time that starts as the creation time and is
 * refreshed by SessionService on each lookup.
 */
using System;

namespace DALRITRO.Services.SessionService
{
	[Serializable]
	public class SessionData
	{
		public SessionData()
		{
            
		}
			
		public SessionData(string userName, string companyName)
		{
			Username = userName;
			CompanyName = companyName;
			TimeStamp = DALDAREL.Core.Base.Utilities.SystemTime.Now();
		}

		public string Username { get; set; }

		public string CompanyName { get; set; }

		public DateTime TimeStamp { get; set; }
	}

}
