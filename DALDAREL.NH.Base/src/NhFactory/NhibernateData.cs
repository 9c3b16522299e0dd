/*
 * Pairs a data service with the users allowed to use it, each mapped to the time of their last
 * successful lookup.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.NH.Base.NhFactory
{
    [Serializable]
    public class NhibernateData
    {
        public NhibernateData()
        { }

        public NhibernateData(string userName, INHibernateService nHibernateService)
        {
            Username = new Dictionary<string, DateTime> { { userName, SystemTime.Now() } };
            this.NHibernateService = nHibernateService;
        }

        public Dictionary<string, DateTime> Username { get; set; }

        public INHibernateService NHibernateService { get; set; }

        public bool ContainsKey(string username)
        {
            if (!Username.ContainsKey(username))
                return false;

            // A hit overwrites the user's time with SystemTime.Now, so the map records the last
            // access; a miss changes nothing.
            Username[username] = SystemTime.Now();
            return true;
        }
    }
}
