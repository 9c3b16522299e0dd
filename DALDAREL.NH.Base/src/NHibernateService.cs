using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using log4net;
using NHibernate;

namespace DALDAREL.NH.Base
{
    public class NHibernateService : AbstractServiceFacade, INHibernateService
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NHibernateService()
            : base(new ServiceIdentification(typeof(NHibernateServiceWrapper).FullName, null))
        {
        }

        public NHibernateService(ServiceIdentification serviceID)
            : base(serviceID)
        {
        }

        public List<DT> ActivateObjects<DT>(List<DT> objectList, IActivation activation) where DT : class, IBusinessObject
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                return ((NHibernateServiceWrapper)GetWrapper(false)).ActivateObjects(objectList, activation);
            }
            finally
            {
                watch.Stop();

                Log.Debug("NHibernateService ActivateObjects<" + typeof(DT).Name + "> executed in " +
                            watch.ElapsedMilliseconds + " ms.");
            }
        }


        public void UpdateObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject
        {
            ((NHibernateServiceWrapper)GetWrapper(false)).UpdateObjects(objectList);
        }

        public void DeleteObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject
        {
            ((NHibernateServiceWrapper)GetWrapper(false)).DeleteObjects(objectList);
        }

        public void SaveAndCommitObjects(List<IBusinessObject> boObjects, bool isImportMode)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                ((NHibernateServiceWrapper)GetWrapper(false)).SaveAndCommitObjects(boObjects, isImportMode);
            }
            finally
            {
                watch.Stop();
                var count = boObjects != null ? boObjects.Count.ToString() : "(null)";

                Log.Debug("NHibernateService SaveAndCommitObjects (" + count + " objects) executed in " +
                            watch.ElapsedMilliseconds + " ms.");
            }
        }

        public List<DT> GetObjects<DT, PT>(IActivation activation, QueryDefinition queryDefinition)
            where DT : class, IBusinessObject
            where PT : class, IPersistentObject
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                return ((NHibernateServiceWrapper)GetWrapper(false)).GetObjects<DT, PT>(activation, queryDefinition);
            }
            finally
            {
                watch.Stop();

                Log.Debug("NHibernateService GetObjects<" + typeof(DT).Name + "> executed in " +
                            watch.ElapsedMilliseconds + " ms.");
            }
        }

        public List<DT> GetObjects<DT, PT>(IActivation activation)
            where DT : class, IBusinessObject
            where PT : class, IPersistentObject
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            try
            {
                return ((NHibernateServiceWrapper)GetWrapper(false)).GetObjects<DT, PT>(activation);
            }
            finally
            {
                watch.Stop();

                Log.Debug("NHibernateService GetObjects<" + typeof(DT).Name + "> executed in " +
                            watch.ElapsedMilliseconds + " ms.");
            }
        }

        public void ForceDeleteAll<PT>() where PT : class, IPersistentObject
        {
            ((NHibernateServiceWrapper)GetWrapper(false)).ForceDeleteAll<PT>();
        }

        public List<PT> GetDataObjects<PT>(IActivation activation, QueryDefinition queryDefinition)
            where PT : class, IPersistentObject
        {
            return ((NHibernateServiceWrapper)GetWrapper(false)).GetDataObjects<PT>(activation, queryDefinition);
        }

        public void SaveDataObjects(List<IPersistentObject> objects, bool resetRevision, bool isServerSideSave)
        {
            ((NHibernateServiceWrapper)GetWrapper(false)).SaveDataObjects(objects, resetRevision, isServerSideSave);
        }

        public List<IPersistentObject> Synchronize(List<IPersistentObject> persistentObjects, List<IPersistentObject> logEntries, List<IPersistentObject> forceObjects, int lastRevision)
        {
            return ((NHibernateServiceWrapper)GetWrapper(false)).Synchronize(persistentObjects, logEntries, forceObjects, lastRevision);
        }

        public List<DT> ExecuteQuery<DT>(string sqlStatement, List<SQLParameter> parameters)
        {
            return ((NHibernateServiceWrapper)GetWrapper(false)).ExecuteQuery<DT>(sqlStatement, parameters);
        }

        public void ExecuteNonQuery(string sqlStatement, List<SQLParameter> parameters)
        {
            ((NHibernateServiceWrapper)GetWrapper(false)).ExecuteNonQuery(sqlStatement, parameters);
        }

        public ISynchSettings GetSynchSettings()
        {
            return ((NHibernateServiceWrapper)GetWrapper(false)).GetSynchSettings();
        }

        public ISession GetSession()
        {
            return ((NHibernateServiceWrapper)GetWrapper(false)).GetSession();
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
            return ((NHibernateServiceWrapper)GetWrapper(false)).GetDataObjects(entityType, activation, queryDefinition);
        }
    }
}
