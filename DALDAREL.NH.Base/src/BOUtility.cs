using System.Collections.Generic;
using DALDAREL.Core.Base.Environment;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.NhFactory;
using DALDAREL.NH.Base.Query;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Reads business objects through the NH service of the context: the local service offline,
    /// the user's company service online (as LocalTransactionContext.Commit saves them).
    /// </summary>
    public class BOUtility
    {
        public static BOUtility Instance { get; } = new BOUtility();

        public List<DT> GetObjects<DT, PT>(IActivation activation) where DT : class, IBusinessObject where PT : class, IPersistentObject
        {
            return GetObjects<DT, PT>(activation, null);
        }

        public List<DT> GetObjects<DT, PT>(IActivation activation, QueryDefinition queryDefinition) where DT : class, IBusinessObject where PT : class, IPersistentObject
        {
            INHibernateService service = DALDARELEnvironment.Environment.OfflineMode ? new NHibernateService() : NHibernateFactory.GetNHibernateService();
            return service.GetObjects<DT, PT>(activation, queryDefinition);
        }
    }
}
