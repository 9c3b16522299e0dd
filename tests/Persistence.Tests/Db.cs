/*
 * Shared setup for the persistence tests. The static constructor runs once: it creates a temp
 * directory, sets the user "tester" and offline mode, initializes ServiceManager and registers the
 * NH service on a new SQLite file whose schema is created from the mapping assemblies. Config and
 * Open let tests make further NHibernateServiceImp instances on other files without registering
 * them.
 */
using System;
using System.IO;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using DALDAREL.NH.Services;
using DALRITRO.Core.Data.Extensions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Persistence.Tests
{
    /// <summary>
    /// One ServiceManager with the NH service registered offline on a SQLite file made here
    /// (schema created from the maps); further services on own files are made directly.
    /// </summary>
    static class Db
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "Persistence.Tests." + Guid.NewGuid().ToString("N"));
        public static readonly string MainFile;

        static Db()
        {
            Directory.CreateDirectory(Dir);
            // The directory is deleted when the AppDomain unloads; any error during the delete is
            // ignored.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(Dir, true); } catch (Exception) { } };
            // The user is set before registration; JobTests expects CreatedBy to be "tester".
            DALDARELEnvironment.Environment.CurrentUser = "tester";
            DALDARELEnvironment.Environment.OfflineMode = true;
            ServiceManager.Instance.Initialize();
            MainFile = NewFile();
            ServiceManager.Instance.RegisterService(Config(MainFile, DBInitModeEnum.CreateSchema));
        }

        /// <summary>
        /// Empty on purpose: calling it triggers the static constructor before any test uses the
        /// service.
        /// </summary>
        public static void Init() { }

        /// <summary>
        /// A GUID name gives each call a fresh, not yet existing file.
        /// </summary>
        public static string NewFile() => Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".db");

        public static NHibernateServiceConfig Config(string file, DBInitModeEnum mode) => new NHibernateServiceConfig
        {
            DataSource = file,
            DBInitMode = mode,
            RegisterOnStartup = true,
            Assemblies = new[] { "SC.Core.Data", "SC.Documents.Domain" },
            StorageExtension = typeof(SCCoreStorageExtension).AssemblyQualifiedName,
            SynchExtension = typeof(SCCoreSynchExtension).AssemblyQualifiedName,
            VersionInfoExtension = typeof(SCCoreVersionInfoExtension).AssemblyQualifiedName,
        };

        public static NHibernateServiceImp Open(string file, DBInitModeEnum mode)
        {
            // Initialized directly rather than registered, so the facades keep using MainFile.
            var imp = new NHibernateServiceImp();
            imp.Initialize(Config(file, mode));
            return imp;
        }
    }
}
