/*
 * Supplies synchronization settings for a given data service.
 */
namespace DALDAREL.NH.Base
{
	public interface ISynchExtension
	{
		ISynchSettings GetSynchSettings(INHibernateService nhService);
	}
}
