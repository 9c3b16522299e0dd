using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using NHibernate;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Every member forwards straight to Imp with its arguments unchanged. There are no checks of
    /// its own, so null handling and exceptions are those of the implementation.
    /// </summary>
    public class NHibernateServiceWrapper : AbstractServiceWrapper<INHibernateService>, INHibernateService
    {
        /// <summary>
        /// These methods implement INHibernateService implicitly, so their generic constraints must
        /// match the interface's exactly or the class will not compile.
        /// </summary>
        public List<DT> ActivateObjects<DT>(List<DT> objectList, IActivation activation) where DT : class, IBusinessObject
        {
            return Imp.ActivateObjects(objectList, activation);
        }

        public void UpdateObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject
        {
            Imp.UpdateObjects(objectList);
        }

        public void DeleteObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject
        {
            Imp.DeleteObjects(objectList);
        }

        public void SaveAndCommitObjects(List<IBusinessObject> boObjects, bool isImportMode)
        {
            Imp.SaveAndCommitObjects(boObjects, isImportMode);
        }

        public List<DT> GetObjects<DT, PT>(IActivation activation)
            where DT : class, IBusinessObject
            where PT : class, IPersistentObject
        {
            return Imp.GetObjects<DT, PT>(activation);
        }

        public List<DT> GetObjects<DT, PT>(IActivation activation, QueryDefinition queryDefinition)
            where DT : class, IBusinessObject
            where PT : class, IPersistentObject
        {
            return Imp.GetObjects<DT, PT>(activation, queryDefinition);
        }

        public void ForceDeleteAll<PT>() where PT : class, IPersistentObject
        {
            Imp.ForceDeleteAll<PT>();
        }

        public List<PT> GetDataObjects<PT>(IActivation activation, QueryDefinition queryDefinition)
            where PT : class, IPersistentObject
        {
            return Imp.GetDataObjects<PT>(activation, queryDefinition);
        }


        /// <summary>
        /// resetRevision and isServerSideSave are passed on in this order; swapping them compiles
        /// without error, since both are bool.
        /// </summary>
        public void SaveDataObjects(List<IPersistentObject> objects, bool resetRevision, bool isServerSideSave)
        {
            Imp.SaveDataObjects(objects, resetRevision, isServerSideSave);
        }

        public List<IPersistentObject> Synchronize(List<IPersistentObject> persistentObjects, List<IPersistentObject> logEntries, List<IPersistentObject> forceObjects, int lastRevision)
        {
            return Imp.Synchronize(persistentObjects, logEntries, forceObjects, lastRevision);
        }

        public List<DT> ExecuteQuery<DT>(string sqlStatement, List<SQLParameter> parameters)
        {
            return Imp.ExecuteQuery<DT>(sqlStatement, parameters);
        }

        public void ExecuteNonQuery(string sqlStatement, List<SQLParameter> parameters)
        {
            Imp.ExecuteNonQuery(sqlStatement, parameters);
        }

        public ISynchSettings GetSynchSettings()
        {
            return Imp.GetSynchSettings();
        }

        /// <summary>
        /// Hands out the implementation's session as is; this wrapper neither opens nor disposes
        /// it.
        /// </summary>
        public ISession GetSession()
        {
            return Imp.GetSession();
        }

        /// <summary>
        /// Gets a data object (instead of a business object) of an arbitrary entity type with the session provided by NHIbernateService
        /// </summary>
        /// <param name="entityType">The type of the entity to load</param>
        /// <param name="activation">defines the object graph to load</param>
        /// <param name="queryDefinition"></param>
        /// <returns></returns>
        public List<IPersistentObject> GetDataObjects(Type entityType, IActivation activation, QueryDefinition queryDefinition)
        {
            // Non-generic overload for when the entity type is known only at runtime.
            return Imp.GetDataObjects(entityType, activation, queryDefinition);
        }
    }
}
