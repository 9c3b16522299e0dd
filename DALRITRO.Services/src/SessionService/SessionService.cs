/*
 * Keeps an in-process table of sessions keyed by generated token, shared by every caller through
 * static state. AddSession creates entries, GetUserName and GetCompany look them up, and
 * GetActiveSessions and SetSessions export and replace the table, all serialised on LockObject.
 * ClearAllSessions and the public SessionDictionary property reach the dictionary without that
 * lock.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Core.Base.Utilities;

namespace DALRITRO.Services.SessionService
{
    public static class SessionService
    {
        public static IDictionary<string, SessionData> SessionDictionary { get; } = new Dictionary<string, SessionData>();

        private static readonly object LockObject = new object();

        public static void ClearAllSessions()
        {
            SessionDictionary.Clear();
        }

        public static string GetUserName(string sessionId)
        {
            return GetSessionData(sessionId).Username;
        }

        public static string GetCompany(string sessionId)
        {
            return GetSessionData(sessionId).CompanyName;
        }

        private static SessionData GetSessionData(string sessionId)
        {
            lock (LockObject)
            {
                // An unknown id throws a plain Exception rather than returning null, and a
                // successful lookup moves the session's TimeStamp to the current time.
                if (!SessionDictionary.ContainsKey(sessionId))
                    throw new System.Exception("unknown session id!");

                SessionData sessionData = SessionDictionary[sessionId];
                if (!CheckIfSessionIsActive(sessionData))
                    throw new System.Exception("session timed out!");

                sessionData.TimeStamp = System.DateTime.Now;
                return sessionData;
            }
        }

        /// <summary>
        /// Returns true for every session, so the timed-out branch in GetSessionData and the filter
        /// in GetActiveSessions let all entries through.
        /// </summary>
        private static bool CheckIfSessionIsActive(SessionData sessionData)
        {
            return true;
        }

        public static string AddSession(string userName)
        {
            string token;
            lock (LockObject)
            {
                token = SystemGuid.NewGuid().ToString();
                // Each session created here has an empty company name.
                SessionDictionary.Add(token, new SessionData(userName, string.Empty));
            }

            return token;
        }

        public static void AddSession(string userName, string companyName, string token)
        {
            lock (LockObject)
            {
                // An existing token is left untouched, so the first user and company recorded for
                // it are kept.
                if (!SessionDictionary.ContainsKey(token)) SessionDictionary.Add(token, new SessionData(userName, companyName));
            }
        }

        public static List<SessionDataBundle> GetActiveSessions()
        {
            lock (LockObject)
            {
                // The bundles share the SessionData objects held in the dictionary rather than
                // copies.
                return SessionDictionary.Where(x => CheckIfSessionIsActive(x.Value)).Select(x => new SessionDataBundle(x.Key, x.Value)).ToList();
            }
        }

        public static void SetSessions(List<SessionDataBundle> sessionData)
        {
            lock (LockObject)
            {
                // The table is cleared first, so a duplicate or null SessionId in the list throws
                // partway and leaves only the entries added before it.
                SessionDictionary.Clear();
                foreach (var data in sessionData)
                {
                    SessionDictionary.Add(data.SessionId, data.SessionData);
                }
            }
        }
    }
}
