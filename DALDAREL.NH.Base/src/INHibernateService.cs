/*
 * Contract of the data service that loads, saves, deletes and synchronizes objects over an
 * NHibernate session. Methods typed DT work on business objects and those typed PT on persistent
 * objects; GetObjects takes both, the persistent type PT and the business type DT it returns.
 * Loads take an IActivation that bounds which associations are filled, and an optional
 * QueryDefinition that filters them. Raw SQL runs through ExecuteQuery and ExecuteNonQuery with
 * SQLParameter lists, and GetSession exposes the session itself.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;

namespace DALDAREL.NH.Base
{
	/// <summary>
	/// NHibernateService interface
	/// </summary>
	public interface INHibernateService
    {
		List<DT> ActivateObjects<DT>(List<DT> obj, IActivation activation) where DT : class, IBusinessObject;

        List<DT> GetObjects<DT, PT>(IActivation activation) where DT : class, IBusinessObject where PT : class, IPersistentObject;

        List<DT> GetObjects<DT, PT>(IActivation activation, QueryDefinition queryDefinition) where DT : class, IBusinessObject where PT : class, IPersistentObject;

        void UpdateObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject;

        void DeleteObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject;

        void SaveAndCommitObjects(List<IBusinessObject> boObjects, bool isImportMode);

        void ForceDeleteAll<PT>() where PT : class, IPersistentObject;

		List<PT> GetDataObjects<PT>(IActivation activation, QueryDefinition queryDefinition) where PT : class, IPersistentObject;

		void SaveDataObjects(List<IPersistentObject> objects, bool resetRevision, bool isServerSideSave);

		List<IPersistentObject> Synchronize(List<IPersistentObject> persistentObjects, List<IPersistentObject> logEntries, List<IPersistentObject> forceObjects, int lastRevision);

		List<DT> ExecuteQuery<DT>(string sqlStatement, List<SQLParameter> parameters);

		void ExecuteNonQuery(string sqlStatement, List<SQLParameter> parameters);
 
		ISynchSettings GetSynchSettings();

		ISession GetSession();

		List<IPersistentObject> GetDataObjects(Type entityType, IActivation activation, QueryDefinition queryDefinition);
    }
}
