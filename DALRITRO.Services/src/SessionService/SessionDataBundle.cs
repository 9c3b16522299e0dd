/*
 * Pairs a session id with its SessionData so that SessionService can export and reload the whole
 * session table as a list.
 */
using System;

namespace DALRITRO.Services.SessionService
{
	[Serializable]
	public class SessionDataBundle
	{
		public SessionDataBundle()
		{
			
		}

		public SessionDataBundle(string sessionId, SessionData sessionData)
		{
			SessionData = sessionData;
			SessionId = sessionId;
		}

		public SessionData SessionData { get; set; }

		public string SessionId { get; set; }
	}
}
