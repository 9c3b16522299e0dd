using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DALDAREL.Core.Base.Configuration;

// Mono creates AppDomains unsafely from parallel threads (AppDomain.DefaultDomain races), so the
// tests, each making its own domains, run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DALDAREL.Core.Base.Tests
{
    /// <summary>
    /// Each environment runs in its own AppDomain: the ServiceManager is a per-domain singleton, and
    /// the code reads AddInDir through AppSettingsReader from the domain's config file.
    /// </summary>
    static class Env
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "DALDAREL.Core.Base.Tests." + Guid.NewGuid().ToString("N"));

        static Env()
        {
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(Root, true); } catch (IOException) { } };
        }

        public static string NewDir()
        {
            var dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static ConfigTree Tree(params object[] pathsAndConfigs)
        {
            var tree = new ConfigTree();
            for (int i = 0; i < pathsAndConfigs.Length; i += 2)
                tree.CreateAllNodes((string)pathsAndConfigs[i]).Config = (IConfig)pathsAndConfigs[i + 1];
            return tree;
        }

        public static void Save(ConfigTree tree, string file)
        {
            using (var stream = File.Create(file))
                new BinaryFormatter().Serialize(stream, tree);
        }

        /// <summary>Writes the trees as .addin files into a new AddInDir and opens a domain on it.</summary>
        public static AppDomain Create(params ConfigTree[] trees)
        {
            var dir = NewDir();
            for (int i = 0; i < trees.Length; i++)
                Save(trees[i], Path.Combine(dir, i + ".addin"));
            var config = Path.Combine(dir, "app.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"AddInDir\" value=\"" + dir + "\"/></appSettings></configuration>");
            var domain = AppDomain.CreateDomain(Path.GetFileName(dir), null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            domain.SetData("dir", dir);
            return domain;
        }

        /// <summary>Runs the callback in the domain and returns what it gave to Put.</summary>
        public static object Run(AppDomain domain, CrossAppDomainDelegate callback)
        {
            domain.DoCallBack(callback);
            return domain.GetData("r");
        }

        public static void Put(object value) => AppDomain.CurrentDomain.SetData("r", value);

        public static object Get(string key) => AppDomain.CurrentDomain.GetData(key);

        public static string Error(Action action)
        {
            try { action(); return null; }
            catch (FrameworkException e) { return e.EType; }
        }
    }
}
