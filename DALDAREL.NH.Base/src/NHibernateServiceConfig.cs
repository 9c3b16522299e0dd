using System;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Serializable, so every value stored under these keys must be serializable too.
    /// </summary>
    [Serializable]
    public class NHibernateServiceConfig : ServiceConfig
    {
        /// <summary>
        /// Each key names an entry reached through the base indexer. GetDefaultValue switches on
        /// these same constants, so a renamed key needs both places kept in step.
        /// </summary>
        private const string KeyServertype = "ServerType";
        private const string KeyDatasource = "DataSourceName";
        private const string KeyDatabase = "DatabaseName";
        private const string KeyAssemblies = "Assemblies";
        private const string KeyDbInitMode = "DBInitMode";
        private const string KeyStorageExtension = "StorageExtension";
        private const string KeySynchExtension = "SynchExtension";
        private const string KeyVersioninfoExtension = "VersionInfoExtension";
        private const string KeyCheckDbVersion = "CheckDBVersion";
        private const string KeyUsername = "Username";
        private const string KeyPassword = "Password";
        private const string KeySchema = "Schema";

        public NHibernateServiceConfig() : base()
        {
            // ServiceName and ServiceClass come from typeof, so renaming those types updates them.
            // ImplementationClass is a plain string and must be edited by hand if that type moves.
            ServiceName = typeof(NHibernateService).FullName;
            ServiceClass = typeof(NHibernateServiceWrapper).FullName;
            ImplementationClass = "DALDAREL.NH.Services.NHibernateServiceImp";
        }

        /// <summary>
        /// KeySchema has no case here and goes to the base; the Schema getter supplies "dbo"
        /// itself.
        /// </summary>
        protected override object GetDefaultValue(string key)
        {
            switch (key)
            {
                case KeyDatasource:
                    return null;
                case KeyDatabase:
                    return null;
                case KeyAssemblies:
                    // Empty array rather than null, so Assemblies can be enumerated when unset.
                    return new string[0];
                case KeyServertype:
                    // ServerType, DBInitMode and CheckDBVersion unbox their values. Each default
                    // must be a non-null value of exactly that type, or the getter cast throws.
                    return ServerTypeEnum.SQLLite;
                case KeyDbInitMode:
                    return DBInitModeEnum.CheckSchema;
                case KeyStorageExtension:
                    return null;
                case KeySynchExtension:
                    return null;
                case KeyVersioninfoExtension:
                    return null;
                case KeyCheckDbVersion:
                    return true;
                case KeyUsername:
                    return null;
                case KeyPassword:
                    return null;
                default:
                    return base.GetDefaultValue(key);
            }
        }

        /// <summary>
        /// Gets or sets the assemblies.
        /// </summary>
        /// <value>The assemblies.</value>
        public string[] Assemblies
        {
            // Throws InvalidCastException if the entry holds anything other than a string[].
            get { return (string[])this[KeyAssemblies]; }
            set { this[KeyAssemblies] = value; }
        }

        /// <summary>
        /// Gets or sets the DNS to the database server
        /// </summary>
        /// <value>The name of the data source.</value>
        public string DataSource
        {
            get { return (string)this[KeyDatasource]; }
            set { this[KeyDatasource] = value; }
        }

        /// <summary>
        /// Gets or sets the name of the database
        /// </summary>
        /// <value>The name of the database.</value>
        public string Database
        {
            get { return (string)this[KeyDatabase]; }
            set { this[KeyDatabase] = value; }
        }

        /// <summary>
        /// Gets or sets the type of the server.
        /// Must be one of ServerTypeEnum.SQLServer, ServerTypeEnum.SQLLite, ServerTypeEnum.MySQL
        /// </summary>
        /// <value>The type of the server.</value>
        public ServerTypeEnum ServerType
        {
            get { return (ServerTypeEnum)this[KeyServertype]; }
            set { this[KeyServertype] = value; }
        }

        /// <summary>
        /// Gets or sets the database initialisation mode.
        /// </summary>
        /// <value>The DB initialization mode.</value>
        public DBInitModeEnum DBInitMode
        {
            get { return (DBInitModeEnum)this[KeyDbInitMode]; }
            set { this[KeyDbInitMode] = value; }
        }

        /// <summary>
        /// Gets or sets to the storage extension AssemblyQualifiedName.
        /// E.g: "Some.Namespace.GenericRepositoryExtension, SomeAssembly, Version=x.y.z.a, Culture=neutral, PublicKeyToken=abc"
        /// </summary>
        public string StorageExtension
        {
            get { return (string)this[KeyStorageExtension]; }
            set { this[KeyStorageExtension] = value; }
        }

        /// <summary>
        /// Gets or sets to the synch extension AssemblyQualifiedName.
        /// </summary>
        public string SynchExtension
        {
            get { return (string)this[KeySynchExtension]; }
            set { this[KeySynchExtension] = value; }
        }

        /// <summary>
        /// Gets or sets to the version info extension AssemblyQualifiedName.
        /// </summary>
        public string VersionInfoExtension
        {
            get { return (string)this[KeyVersioninfoExtension]; }
            set { this[KeyVersioninfoExtension] = value; }
        }

        /// <summary>
        /// Gets or sets the CheckDBVersion flag
        /// </summary>
        public bool CheckDBVersion
        {
            get { return (bool)this[KeyCheckDbVersion]; }
            set { this[KeyCheckDbVersion] = value; }
        }

        /// <summary>
        /// Gets or sets the db username
        /// </summary>
        public string Username
        {
            get { return (string)this[KeyUsername]; }
            set { this[KeyUsername] = value; }
        }

        /// <summary>
        /// Gets or sets the db password
        /// </summary>
        public string Password
        {
            get { return (string)this[KeyPassword]; }
            set { this[KeyPassword] = value; }
        }

        /// <summary>
        /// Gets or sets the db schema.
        /// </summary>
        /// <value>The schema default is dbo</value>
        public string Schema
        {
            get
            {
                try
                {
                    // Any exception, including a failed cast or a missing key, returns "dbo"
                    // instead.
                    return (string)this[KeySchema];
                }
                catch (Exception)
                {
                    return "dbo";
                }
            }
            set { this[KeySchema] = value; }
        }
    }
}
