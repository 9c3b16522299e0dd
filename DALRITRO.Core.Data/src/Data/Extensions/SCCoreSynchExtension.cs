/*
 * Supplies the synchronization settings, which are expected to be at most one record fetched
 * through the NHibernate service with an activation filter.
 */
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Services;

namespace DALRITRO.Core.Data.Extensions
{
	public class SCCoreSynchExtension : ISynchExtension
	{
		public ISynchSettings GetSynchSettings(INHibernateService nhService)
		{
			List<SynchSettings> lSettings = nhService.GetDataObjects<SynchSettings>(new ActivationFilter(), null);

			if (lSettings.Count > 1)
				throw new NHibernateServiceException(NHibernateServiceException.ExceptionType.TooManySynchSettings);
			else if (lSettings.Count == 0)
			{
				// With no stored record, a new default is returned with current revision 1 and
				// last synch revision 0; this code does not save it.
				return new SynchSettings()
				{
					CurrentSystemRevision = 1,
					LastSynchRevision = 0
				};
			}
			else
				return lSettings[0];
		}
	}
}
