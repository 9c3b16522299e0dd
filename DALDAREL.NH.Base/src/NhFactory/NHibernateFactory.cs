/*
 * Resolves the data service for a user and company from a static registry keyed by company name
 * and shared by all instances. The parameterless lookups read the current user context. Under
 * LockObject they then check that the company is registered and the user is listed for it, and
 * NhibernateData.ContainsKey also refreshes that user's timestamp. A missing company or user
 * raises one of the two factory exceptions instead of returning null.
 */
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base.Exceptions;

namespace DALDAREL.NH.Base.NhFactory
{
    public class NHibernateFactory : INHibernateFactory
    {
        /// <summary>
        /// Registry keyed by company name; the lookup below reads it only while holding LockObject.
        /// </summary>
        public static IDictionary<string, NhibernateData> SessionDictionary { get; } = new Dictionary<string, NhibernateData>();

        public static INHibernateService MainNHibernateService { get; private set; }

        public static INHibernateService CredentialNHibernateService { get; private set; }

        public static INHibernateService ExternalCredentialNHibernateService
        { get; set; }

        public INHibernateService GetService()
        {
            return GetNHibernateService();
        }

        public static INHibernateService GetNHibernateService()
        {
            var userContext = UserContext.GetCurrentUserContext();
            return GetNHibernateService(userContext.User, userContext.CompanyName);
        }

        public void SetCredentialNHibernateService(INHibernateService nHibernateService)
        {
             
        }

        public void SetMainNHibernateService(INHibernateService nHibernateService)
        {
            MainNHibernateService = nHibernateService;
        }

        public void SetExternalCredentialNHibernateService(INHibernateService nHibernateService)
        {
             
        }

        public static readonly object LockObject = new object();
        internal static INHibernateService GetNHibernateService(string username, string companyName)
        {
            // The lock also covers the timestamp write inside ContainsKey, which changes a plain
            // Dictionary.
            lock (LockObject)
            {
                NhibernateData nhibernateData;
                if (!SessionDictionary.TryGetValue(companyName, out nhibernateData))
                    throw new NHibernateFactoryCompanyNotFoundException("No Service found for this company");

                if (!nhibernateData.Username.ContainsKey(username))
                    throw new NHibernateFactoryUserNotFoundException("User is not assigned to Company!");

                return nhibernateData.NHibernateService;
            }
        }
    }
}
