/*
 * Factory contract returning the data service to use.
 */
namespace DALDAREL.NH.Base.NhFactory
{
    public interface INHibernateFactory
    {
        INHibernateService GetService();
    }
}
