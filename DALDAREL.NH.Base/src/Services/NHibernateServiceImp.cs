/*
 * Implements the NHibernate service. OnInitialize must run first, because it builds the
 * configuration and session factory that every other method uses. It then applies the schema mode
 * and, when asked, checks the per-assembly version rows. Reads open a manual-flush session, AND
 * the QueryDefinition's elements into one criteria, and unproxy and activate each result before
 * the session closes. Writes run through InTransaction, one session and database transaction per
 * call, and stamp objects with the current system revision from the synch extension, which
 * SaveAndCommitObjects and server-side saves then count up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Tool.hbm2ddl;
using ICriterion = NHibernate.Criterion.ICriterion;
using Junction = NHibernate.Criterion.Junction;
using Order = NHibernate.Criterion.Order;
using Restrictions = NHibernate.Criterion.Restrictions;

namespace DALDAREL.NH.Services
{
    /// <summary>
    /// The NHibernate service: one session factory built from NHibernateServiceConfig (server type,
    /// connection, Fluent mapping assemblies, schema mode, extensions); each call works in its own
    /// session. Reads turn the QueryDefinition into criteria and load the associations the
    /// activation asks for; the objects are returned detached.
    /// </summary>
    public class NHibernateServiceImp : AbstractServiceImp, INHibernateService
    {
        /// <summary>
        /// Null until OnInitialize has run; every method that opens a session depends on it.
        /// </summary>
        private ISessionFactory sessionFactory;
        /// <summary>
        /// Kept after the session factory is built, for the schema tools and for the table names in
        /// HasMappedTables.
        /// </summary>
        private NHibernate.Cfg.Configuration configuration;
        /// <summary>
        /// Null when the config names no type; the ?. calls then save without any hook.
        /// </summary>
        private IStorageExtension storageExtension;
        /// <summary>
        /// When null, GetSynchSettings returns null, so saves use revision 0 and nothing is counted
        /// up.
        /// </summary>
        private ISynchExtension synchExtension;

        public override void OnInitialize(ServiceConfig config)
        {
            // Throws InvalidCastException if the config is not an NHibernateServiceConfig.
            var nhConfig = (NHibernateServiceConfig)config;
            storageExtension = CreateExtension<IStorageExtension>(nhConfig.StorageExtension);
            synchExtension = CreateExtension<ISynchExtension>(nhConfig.SynchExtension);
            var versionInfoExtension = CreateExtension<IVersionInfoExtension>(nhConfig.VersionInfoExtension);

            // An entry naming an existing file is loaded from that path; any other entry is taken
            // as an assembly name. The same list feeds the mappings and the version check.
            var assemblies = nhConfig.Assemblies.Select(a => File.Exists(a) ? Assembly.LoadFrom(a) : Assembly.Load(a)).ToList();
            configuration = Fluently.Configure()
                .Database(GetDatabaseConfiguration(nhConfig))
                .Mappings(m => assemblies.ForEach(a => m.FluentMappings.AddFromAssembly(a)))
                .BuildConfiguration();
            // Must precede InitSchema and CheckDBVersion, since HasMappedTables and GetDataObjects
            // open sessions from it.
            sessionFactory = configuration.BuildSessionFactory();

            // created tells CheckDBVersion whether missing version rows may be inserted rather
            // than rejected.
            bool created = InitSchema(nhConfig.DBInitMode);
            if (nhConfig.CheckDBVersion && versionInfoExtension != null)
                CheckDBVersion(versionInfoExtension.GetVersionInfoType(), assemblies, created);
        }

        private static IPersistenceConfigurer GetDatabaseConfiguration(NHibernateServiceConfig config)
        {
            // Only MSSQLServer2005 is handled specially; every other server type goes to SQLite
            // with DataSource as its data source.
            if (config.ServerType == ServerTypeEnum.MSSQLServer2005)
            {
                return MsSqlConfiguration.MsSql2005.DefaultSchema(config.Schema).ConnectionString(c =>
                {
                    var builder = c.Server(config.DataSource).Database(config.Database);
                    // An empty user name selects integrated Windows authentication, and Password
                    // is then not used.
                    if (string.IsNullOrEmpty(config.Username))
                        builder.TrustedConnection();
                    else
                        builder.Username(config.Username).Password(config.Password);
                });
            }
            // The connection string builder escapes the value, so a path with special characters
            // still yields one valid Data Source entry.
            return SQLiteConfiguration.Standard.ConnectionString(new DbConnectionStringBuilder { { "Data Source", config.DataSource } }.ConnectionString);
        }

        private static T CreateExtension<T>(string typeName) where T : class
        {
            // Type.GetType with throwOnError true throws for an unknown type name. The type needs
            // a public parameterless constructor, and the cast fails if it does not implement T.
            return string.IsNullOrEmpty(typeName) ? null : (T)Activator.CreateInstance(Type.GetType(typeName, true));
        }

        /// <summary>
        /// Applies the DBInitMode; returns true when the schema was created.
        /// </summary>
        private bool InitSchema(DBInitModeEnum mode)
        {
            switch (mode)
            {
                case DBInitModeEnum.CheckSchema:
                    new SchemaValidator(configuration).Validate();
                    return false;
                case DBInitModeEnum.CreateSchema:
                    // Create(false, true) runs the script against the database without writing it
                    // out.
                    new SchemaExport(configuration).Create(false, true);
                    return true;
                case DBInitModeEnum.UpdateSchema:
                    // Must be read before SchemaUpdate runs, because the tables exist afterwards.
                    // Example: on an empty database this is true, so CheckDBVersion inserts the
                    // version rows.
                    bool isNew = !HasMappedTables();
                    new SchemaUpdate(configuration).Execute(false, true);
                    return isNew;
                case DBInitModeEnum.CheckAndCreateSchema:
                case DBInitModeEnum.CheckAndUpdateSchema:
                    // Only a failed validation falls through to update or create by recursion;
                    // other exceptions propagate. The recursive result is returned, so created is
                    // reported correctly.
                    try
                    {
                        new SchemaValidator(configuration).Validate();
                        return false;
                    }
                    catch (SchemaValidationException)
                    {
                        if (mode == DBInitModeEnum.CheckAndUpdateSchema)
                            return InitSchema(DBInitModeEnum.UpdateSchema);
                        return InitSchema(DBInitModeEnum.CreateSchema);
                    }
                default:
                    // Any other mode leaves the schema alone; CheckDBVersion then finds no row,
                    // sees a null dbVersion and throws WrongDBVersion.
                    return false;
            }
        }

        /// <summary>
        /// Whether the database already holds a table of the mappings.
        /// </summary>
        private bool HasMappedTables()
        {
            using (var session = sessionFactory.OpenSession())
            {
                // Uses ADO.NET schema metadata and compares names ignoring case; a single mapped
                // table found is enough.
                var tables = session.Connection.GetSchema("Tables").Rows.Cast<DataRow>().Select(r => (string)r["TABLE_NAME"]).ToList();
                return configuration.ClassMappings.Any(m => tables.Contains(m.Table.Name, StringComparer.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Each mapping assembly has a version row (Name = assembly name, VersionString = assembly
        /// version). A new schema gets the rows; otherwise they must match.
        /// </summary>
        private void CheckDBVersion(Type versionInfoType, List<Assembly> assemblies, bool created)
        {
            // Reads all rows of the version type with no query, so rows in state Deleted are left
            // out.
            var rows = GetDataObjects(versionInfoType, new ActivationFilter(), null);
            var toSave = new List<IPersistentObject>();
            foreach (var assembly in assemblies)
            {
                string name = assembly.GetName().Name, version = assembly.GetName().Version.ToString();
                // versionInfoType must have string properties named Name and VersionString; they
                // are reached by reflection.
                var row = rows.FirstOrDefault(r => (string)versionInfoType.GetProperty("Name").GetValue(r, null) == name);
                // Rows are created only for a schema just created. In any other case a missing row
                // gives a null dbVersion and the check below throws.
                if (row == null && created)
                {
                    row = (IPersistentObject)Activator.CreateInstance(versionInfoType);
                    versionInfoType.GetProperty("Name").SetValue(row, name, null);
                    versionInfoType.GetProperty("VersionString").SetValue(row, version, null);
                    toSave.Add(row);
                    continue;
                }
                string dbVersion = row == null ? null : (string)versionInfoType.GetProperty("VersionString").GetValue(row, null);
                if (dbVersion != version)
                    throw new NHibernateServiceException(NHibernateServiceException.ExceptionType.WrongDBVersion,
                        new Dictionary<string, string> { { "name", name }, { "dbVersion", dbVersion }, { "version", version } });
            }
            // Rows are saved only after the loop, so a mismatch for any assembly stops the save of
            // all of them. Neither the revision nor the system revision changes.
            if (toSave.Count > 0)
                SaveDataObjects(toSave, false, false);
        }

        private ISession OpenReadSession()
        {
            var session = sessionFactory.OpenSession();
            // Manual flush keeps changes made while loading, such as the proxies Activate
            // replaces, from being written back.
            session.FlushMode = FlushMode.Manual;
            return session;
        }

        public ISession GetSession()
        {
            // The caller owns the returned session and must dispose it.
            return sessionFactory.OpenSession();
        }

        /// <summary>
        /// Runs the work in a new session and commits its database transaction.
        /// </summary>
        private void InTransaction(Action<ISession> work)
        {
            using (var session = sessionFactory.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                // If the work throws, Commit is skipped, disposing the uncommitted transaction
                // rolls it back, and the exception propagates.
                work(session);
                transaction.Commit();
            }
        }

        #region reading

        public List<DT> GetObjects<DT, PT>(IActivation activation) where DT : class, IBusinessObject where PT : class, IPersistentObject
        {
            return GetObjects<DT, PT>(activation, null);
        }

        public List<DT> GetObjects<DT, PT>(IActivation activation, QueryDefinition queryDefinition) where DT : class, IBusinessObject where PT : class, IPersistentObject
        {
            // Each data object is wrapped by BusinessTypeHelper.CreateBO; the cast fails if the
            // wrapper is not a DT.
            return GetDataObjects(typeof(PT), activation, queryDefinition).Select(p => (DT)BusinessTypeHelper.CreateBO(p)).ToList();
        }

        public List<PT> GetDataObjects<PT>(IActivation activation, QueryDefinition queryDefinition) where PT : class, IPersistentObject
        {
            return GetDataObjects(typeof(PT), activation, queryDefinition).Cast<PT>().ToList();
        }

        public List<IPersistentObject> GetDataObjects(Type entityType, IActivation activation, QueryDefinition queryDefinition)
        {
            using (var session = OpenReadSession())
            {
                var criteria = session.CreateCriteria(entityType);
                // A null definition means no filters, ordering or paging.
                var query = queryDefinition ?? new QueryDefinition();
                var conjunction = Restrictions.Conjunction();
                // Top-level elements are ANDed together; the empty prefix makes names refer to the
                // root entity.
                AddQueryElements(criteria, conjunction, query.SubQueryElements, "");
                if (!query.EnableObjectStateDeleted)
                    conjunction.Add(Restrictions.Not(Restrictions.Eq("ObjectState", State.Deleted)));
                criteria.Add(conjunction);

                var result = new List<IPersistentObject>();
                // Shared by all results, so an object reachable from several results is activated
                // once and cycles end.
                var activated = new HashSet<object>();
                foreach (var item in criteria.List())
                {
                    // Results may be proxies; initializing and unwrapping them lets callers use
                    // the real object after the session closes.
                    var persistentObject = (IPersistentObject)Unproxy(session, item);
                    Activate(session, persistentObject, activation, activated);
                    result.Add(persistentObject);
                }
                return result;
            }
        }

        public List<DT> ActivateObjects<DT>(List<DT> objectList, IActivation activation) where DT : class, IBusinessObject
        {
            using (var session = OpenReadSession())
            {
                var activated = new HashSet<object>();
                foreach (var businessObject in objectList)
                {
                    var persistentObject = businessObject.PersistentObject;
                    // Objects in a deleted state cannot be activated; the check runs before any
                    // loading.
                    if (persistentObject.ObjectState == State.Deleted || persistentObject.ObjectState == State.CreatedDeleted)
                        throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.ActivatingDeletedObject);
                    if (persistentObject.ObjectState == State.ForceDeleted || persistentObject.ObjectState == State.CreatedForceDeleted)
                        throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.ActivatingForceDeletedObject);
                    // Created objects have no row yet, so only stored ones are reattached.
                    // LockMode.None attaches without a database check, which lets their lazy
                    // associations load.
                    if (persistentObject.ObjectState != State.Created)
                        session.Lock(persistentObject, LockMode.None);
                    Activate(session, persistentObject, activation, activated);
                    BusinessTypeHelper.ClearBOAssocProperties(businessObject);
                }
            }
            return objectList;
        }

        /// <summary>
        /// Loads the associations the activation names, level by level; unloaded ones stay lazy and
        /// report PropertyNotActivated when read later.
        /// </summary>
        private static void Activate(ISession session, object persistentObject, IActivation activation, HashSet<object> activated)
        {
            // Stops on a null activation, when the level says no, or when the object was already
            // visited (Add returns false).
            if (activation == null || persistentObject == null || !activation.ShouldActivateLevel() || !activated.Add(persistentObject))
                return;
            foreach (var property in BusinessTypeHelper.GetAssociationProperties(persistentObject.GetType(), typeof(IPersistentObject)))
            {
                if (!activation.ShouldActivateProperty(property))
                    continue;
                // The next level is computed per property and passed to everything loaded through
                // it.
                var next = activation.GetNextActivationLevel(property);
                var value = property.GetValue(persistentObject, null);
                if (value is IEnumerable)
                {
                    // The whole collection is loaded first, then each element is activated at the
                    // next level.
                    NHibernateUtil.Initialize(value);
                    foreach (var item in (IEnumerable)value)
                        Activate(session, item, next, activated);
                }
                else if (value != null)
                {
                    var real = Unproxy(session, value);
                    // The proxy on the property is swapped for the loaded object, so the detached
                    // object holds the real instance.
                    if (!ReferenceEquals(real, value))
                        property.SetValue(persistentObject, real, null);
                    Activate(session, real, next, activated);
                }
            }
        }

        private static object Unproxy(ISession session, object value)
        {
            NHibernateUtil.Initialize(value);
            // For a proxy this returns its loaded target; the Initialize call before it ensures
            // the target has been fetched.
            return session.GetSessionImplementation().PersistenceContext.Unproxy(value);
        }

        private static void AddQueryElements(ICriteria criteria, Junction junction, IEnumerable<IQueryElement> elements, string prefix)
        {
            foreach (var element in elements)
            {
                switch (element)
                {
                    case PropertyExpression property:
                        junction.Add(GetCriterion(property, prefix));
                        break;
                    case AssociationExpression association:
                        // Example: PropertyName "Order.Customer" with no alias joins prefix +
                        // "Order.Customer" as "Order_Customer", and inner names get the prefix
                        // "Order_Customer.".
                        string alias = association.Alias ?? association.PropertyName.Replace('.', '_');
                        criteria.CreateAlias(prefix + association.PropertyName, alias, GetJoinType(association.JoinType));
                        // with an alias given, the names inside are written with that alias ("R.Id")
                        AddQueryElements(criteria, junction, association.SubQueryElements, association.Alias == null ? alias + "." : "");
                        break;
                    case AndExpression and:
                        // Sub-junctions keep the current prefix; Not wraps a conjunction, so Not
                        // over [a, b] means NOT (a AND b).
                        junction.Add(AddSubJunction(criteria, Restrictions.Conjunction(), and.SubQueryElements, prefix));
                        break;
                    case OrExpression or:
                        junction.Add(AddSubJunction(criteria, Restrictions.Disjunction(), or.SubQueryElements, prefix));
                        break;
                    case NotExpression not:
                        junction.Add(Restrictions.Not(AddSubJunction(criteria, Restrictions.Conjunction(), not.SubQueryElements, prefix)));
                        break;
                    case OrderByExpression orderBy:
                        // Ordering and paging apply to the whole criteria, wherever they appear
                        // among the nested elements.
                        criteria.AddOrder(orderBy.Ascending ? Order.Asc(prefix + orderBy.PropertyName) : Order.Desc(prefix + orderBy.PropertyName));
                        break;
                    case FirstResultExpression firstResult:
                        criteria.SetFirstResult(firstResult.FirstResultIndex);
                        break;
                    case MaxResultsExpression maxResults:
                        criteria.SetMaxResults(maxResults.MaxResults);
                        break;
                }
            }
        }

        private static Junction AddSubJunction(ICriteria criteria, Junction junction, IEnumerable<IQueryElement> elements, string prefix)
        {
            AddQueryElements(criteria, junction, elements, prefix);
            return junction;
        }

        private static ICriterion GetCriterion(PropertyExpression expression, string prefix)
        {
            string name = prefix + expression.PropertyName;
            object value = expression.Value;
            switch (expression.QueryOperator)
            {
                case QueryOperatorEnum.Equal:
                    // SQL "= NULL" matches nothing, so a null value becomes IS NULL, and for
                    // NotEqual IS NOT NULL.
                    return value == null ? Restrictions.IsNull(name) : Restrictions.Eq(name, value);
                case QueryOperatorEnum.NotEqual:
                    return value == null ? Restrictions.IsNotNull(name) : Restrictions.Not(Restrictions.Eq(name, value));
                case QueryOperatorEnum.Like:
                    return Restrictions.Like(name, value);
                case QueryOperatorEnum.Greater:
                    return Restrictions.Gt(name, value);
                case QueryOperatorEnum.GreaterOrEqual:
                    return Restrictions.Ge(name, value);
                case QueryOperatorEnum.Less:
                    return Restrictions.Lt(name, value);
                case QueryOperatorEnum.LessOrEqual:
                    return Restrictions.Le(name, value);
                case QueryOperatorEnum.PropertiesEqual:
                    // Here the value is a second property name, prefixed the same way, so two
                    // columns are compared.
                    return Restrictions.EqProperty(name, prefix + value);
                default:
                    // Every other operator is treated as In; the value must be enumerable, and
                    // each element becomes one listed value.
                    return Restrictions.In(name, ((IEnumerable)value).Cast<object>().ToArray());
            }
        }

        private static JoinType GetJoinType(AssociationJoinTypeEnum joinType)
        {
            switch (joinType)
            {
                case AssociationJoinTypeEnum.LeftOuterJoin:
                    return JoinType.LeftOuterJoin;
                case AssociationJoinTypeEnum.RightOuterJoin:
                    return JoinType.RightOuterJoin;
                case AssociationJoinTypeEnum.FullJoin:
                    return JoinType.FullJoin;
                case AssociationJoinTypeEnum.None:
                    return JoinType.None;
                default:
                    // Any unlisted join type becomes an inner join.
                    return JoinType.InnerJoin;
            }
        }

        #endregion

        #region writing

        /// <summary>
        /// Saves the objects of a committed transaction in one database transaction: created ones are
        /// inserted, changed and deleted ones updated (a deleted object keeps its row with state
        /// Deleted), force-deleted ones removed. All share one revision and save time; the storage
        /// extension hears of each insert and update, and the system revision is then counted up.
        /// </summary>
        public void SaveAndCommitObjects(List<IBusinessObject> boObjects, bool isImportMode)
        {
            var settings = GetSynchSettings();
            // Read once, so every object of the commit gets the same revision; 0 when there are no
            // settings.
            int revision = settings == null ? 0 : settings.CurrentSystemRevision;
            DateTime now = DateTime.Now;
            string user = UserContext.GetUserOfCurrentContext();
            // Captures the states before the loop changes them. A persistent object listed twice
            // makes ToDictionary throw before any database work.
            var states = boObjects.ToDictionary(bo => bo.PersistentObject, bo => bo.PersistentObject.ObjectState);
            try
            {
                InTransaction(session =>
                {
                    foreach (var entry in states)
                    {
                        var persistentObject = entry.Key;
                        switch (entry.Value)
                        {
                            case State.Created:
                                persistentObject.CreatedAt = persistentObject.ModifiedAt = now;
                                persistentObject.CreatedBy = persistentObject.ModifiedBy = user;
                                persistentObject.Revision = revision;
                                // The state is set before Save, so the stored row carries
                                // Unchanged.
                                persistentObject.ObjectState = State.Unchanged;
                                session.Save(persistentObject);
                                storageExtension?.OnCreateObject(session, persistentObject, isImportMode, revision, now);
                                break;
                            case State.Changed:
                            case State.Deleted:
                                persistentObject.ModifiedAt = now;
                                persistentObject.ModifiedBy = user;
                                persistentObject.Revision = revision;
                                // Deleted objects keep their state, so their row stays in place
                                // and reads filter it out.
                                if (entry.Value == State.Changed)
                                    persistentObject.ObjectState = State.Unchanged;
                                session.Update(persistentObject);
                                storageExtension?.OnUpdateObject(session, persistentObject, isImportMode, revision, now);
                                break;
                            case State.ForceDeleted:
                                session.Delete(persistentObject);
                                break;
                        }
                    }
                    // Runs inside the same transaction, so the revision advances only if the
                    // objects are committed.
                    CountUpRevision(session, settings, revision);
                });
            }
            catch
            {
                // Restores the captured states after a failure so the same objects can be
                // committed again; the stamped times, users and revision are not restored.
                foreach (var entry in states)
                    entry.Key.ObjectState = entry.Value;
                throw;
            }
            // Changes are cleared only after a successful commit.
            foreach (var persistentObject in states.Keys)
                persistentObject.ClearChanges();
        }

        private static void CountUpRevision(ISession session, ISynchSettings settings, int revision)
        {
            // Settings that are not persistent objects are not counted up. Example: revision 7 is
            // stamped on the objects and the settings move to 8.
            if (!(settings is IPersistentObject))
                return;
            settings.CurrentSystemRevision = revision + 1;
            session.Merge(settings);
        }

        public void UpdateObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject
        {
            // Always saves in non-import mode.
            SaveAndCommitObjects(objectList.Cast<IBusinessObject>().ToList(), false);
        }

        /// <summary>
        /// Removes the objects' rows at once, outside any local transaction.
        /// </summary>
        public void DeleteObjects<DT>(List<DT> objectList) where DT : class, IBusinessObject
        {
            InTransaction(session =>
            {
                foreach (var businessObject in objectList)
                    session.Delete(businessObject.PersistentObject);
            });
        }

        public void ForceDeleteAll<PT>() where PT : class, IPersistentObject
        {
            InTransaction(session =>
            {
                // Loads every row of PT into the session, including those in state Deleted, then
                // deletes each one.
                foreach (var item in session.CreateCriteria(typeof(PT)).List())
                    session.Delete(item);
            });
        }

        /// <summary>
        /// Stores data objects as they are (inserted or merged by id). resetRevision gives them the
        /// current system revision; a server-side save counts the system revision up.
        /// </summary>
        public void SaveDataObjects(List<IPersistentObject> objects, bool resetRevision, bool isServerSideSave)
        {
            var settings = GetSynchSettings();
            int revision = settings == null ? 0 : settings.CurrentSystemRevision;
            InTransaction(session =>
            {
                foreach (var persistentObject in objects)
                {
                    // Without resetRevision each object keeps the Revision it arrived with.
                    if (resetRevision)
                        persistentObject.Revision = revision;
                    // Merge inserts or updates by id; the passed objects themselves stay detached.
                    session.Merge(persistentObject);
                }
                if (isServerSideSave)
                    CountUpRevision(session, settings, revision);
            });
        }

        /// <summary>
        /// Returns the stored objects changed since lastRevision that the caller did not send, then
        /// stores the sent objects and log entries (server side) and removes the force-deleted ones.
        /// </summary>
        public List<IPersistentObject> Synchronize(List<IPersistentObject> persistentObjects, List<IPersistentObject> logEntries, List<IPersistentObject> forceObjects, int lastRevision)
        {
            // Covers all three lists, so nothing the caller sent comes back to it.
            var sentIds = new HashSet<string>(persistentObjects.Concat(logEntries).Concat(forceObjects).Select(o => o.Id));
            var result = new List<IPersistentObject>();
            // Distinct keeps one entry per class when several metadata entries map the same class.
            foreach (var entityType in sessionFactory.GetAllClassMetadata().Values.Select(m => m.MappedClass).Distinct())
            {
                // Example: lastRevision 5 selects rows with Revision 6 or higher.
                var query = new QueryDefinition().Add(new PropertyExpression("Revision", QueryOperatorEnum.Greater, lastRevision));
                // A criteria on a base class also returns subclass rows; keeping only the exact
                // class returns each object once, when its own class is queried.
                result.AddRange(GetDataObjects(entityType, new SynchActivation(), query).Where(o => !sentIds.Contains(o.Id) && o.GetType() == entityType));
            }
            // Runs after the read, so the objects just sent are not read back. They get the
            // current system revision, which is then counted up.
            SaveDataObjects(persistentObjects.Concat(logEntries).ToList(), true, true);
            InTransaction(session =>
            {
                // Runs as a separate transaction; ids with no stored row are skipped.
                foreach (var stored in forceObjects.Select(o => session.Get(o.GetType(), o.Id)).Where(o => o != null))
                    session.Delete(stored);
            });
            return result;
        }

        #endregion

        #region SQL

        public List<DT> ExecuteQuery<DT>(string sqlStatement, List<SQLParameter> parameters)
        {
            using (var session = OpenReadSession())
            {
                var query = CreateSQLQuery(session, sqlStatement, parameters);
                // A mapped DT makes rows bind to entities. Otherwise scalar results go through
                // Convert.ChangeType, e.g. a long count becomes an int.
                if (sessionFactory.GetClassMetadata(typeof(DT)) != null)
                    query.AddEntity(typeof(DT));
                return query.List().Cast<object>().Select(o => o is DT ? (DT)o : (DT)Convert.ChangeType(o, typeof(DT))).ToList();
            }
        }

        public void ExecuteNonQuery(string sqlStatement, List<SQLParameter> parameters)
        {
            // Runs in its own transaction; the affected row count is discarded.
            InTransaction(session => CreateSQLQuery(session, sqlStatement, parameters).ExecuteUpdate());
        }

        private static ISQLQuery CreateSQLQuery(ISession session, string sqlStatement, List<SQLParameter> parameters)
        {
            var query = session.CreateSQLQuery(sqlStatement);
            // Null parameters are allowed; each parameter binds by name.
            foreach (var parameter in parameters ?? new List<SQLParameter>())
                query.SetParameter(parameter.Name, parameter.Value);
            return query;
        }

        #endregion

        public ISynchSettings GetSynchSettings()
        {
            // Returns null when no synch extension is configured.
            return synchExtension?.GetSynchSettings(this);
        }
    }
}
