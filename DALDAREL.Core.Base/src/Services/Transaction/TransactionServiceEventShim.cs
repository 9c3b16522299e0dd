/*
 * Relays commit notifications across remoting to Commit subscribers; returning null from
 * InitializeLifetimeService keeps the object from lease expiry.
 */
using System;

namespace DALDAREL.Core.Base.Services.Transaction
{
	[Serializable]
	public class TransactionServiceEventShim : MarshalByRefObject
	{
		public event CommitEventHandler Commit;
		public event RollBackEventHandler Rollback;

	    public void OnCommit(TransactionClass tc)
	    {
	        if (Commit != null)
	            Commit(tc);
	    }

		public override object InitializeLifetimeService()
		{
			return null;
		}
		
	}
}
