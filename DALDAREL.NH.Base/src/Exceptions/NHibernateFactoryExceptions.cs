/*
 * Thrown by the factory's service lookup when no service is registered for a company, or when the
 * user isn't assigned to it.
 */
using System;

namespace DALDAREL.NH.Base.Exceptions
{
    [Serializable]
    public class NHibernateFactoryCompanyNotFoundException : Exception
    {
        public NHibernateFactoryCompanyNotFoundException(string message) : base(message)
        { }
    }

    [Serializable]
    public class NHibernateFactoryUserNotFoundException : Exception
    {
        public NHibernateFactoryUserNotFoundException(string message) : base(message)
        { }
    }
}
