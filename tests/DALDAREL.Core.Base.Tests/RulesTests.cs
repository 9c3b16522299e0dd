using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Security;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Utilities;
using Xunit;

namespace DALDAREL.Core.Base.Tests
{
    public class RulesTests
    {
        [Fact]
        public void ConfigTreeIsBuiltSavedLoadedAndMerged()
        {
            var tree = Env.Tree("/Menu/c", new CommandConfig(), "/Menu/a", null, "/Menu/b", null);
            var other = Env.Tree("/Menu", null, "/Tools/x", new ApplicationConfig { ApplicationName = "tool" });
            var result = Env.Run(Env.Create(tree, other), () =>
            {
                ServiceManager.Instance.Initialize();
                var loaded = new ConfigTreeService().Tree;
                var children = loaded.GetNode("/Menu").SortedChildNodes.Cast<ConfigTreeNode>().Select(n => n.ID);
                Env.Put(string.Join(",", children) + ";" + ((ApplicationConfig)loaded.GetNode("/Tools/x").Config).ApplicationName
                    + ";" + (loaded.GetNode("/Menu/c").Config is CommandConfig));
            });
            Assert.Equal("c,a,b;tool;True", result);
        }

        [Fact]
        public void RenamedNodeIsReKeyedAndASiblingsIdIsRefused()
        {
            var menu = new ConfigTreeNode("Menu");
            ConfigTreeNode a = new ConfigTreeNode("a"), b = new ConfigTreeNode("b");
            menu.AddChildNode(a);
            menu.AddChildNode(b);

            a.ID = "c";
            Assert.Throws<ArgumentException>(() => a.ID = "b");

            Assert.Equal("c", a.ID);
            Assert.Same(a, menu.ChildNodeIndex["c"]);
            Assert.Same(b, menu.ChildNodeIndex["b"]);
        }

        [Fact]
        public void TypesOfAClassAreItsSubclassesAndItselfOnlyWhenAskedFor()
        {
            var result = Env.Run(Env.Create(), () =>
            {
                ServiceManager.Instance.Initialize();
                var service = new ObjectCreationService();
                string Names(bool includeRequestedType) =>
                    string.Join(",", service.GetTypesOf(typeof(ServiceApiException).FullName, includeRequestedType).Select(t => t.Name).OrderBy(n => n));
                Env.Put(Names(true) + ";" + Names(false));
            });
            Assert.Equal("ServiceApiException,ServiceNotFoundException;ServiceNotFoundException", result);
        }

        [Theory]
        [InlineData("/Menu/x", "TreePathNotFound")]
        [InlineData("", "TreePathIncorrect")]
        [InlineData("Menu", "TreePathIncorrect")]
        public void MissingOrBadConfigPathThrows(string path, string error)
        {
            var tree = Env.Tree("/Menu/a", null);
            Assert.Equal(error, Env.Error(() => tree.GetNode(path)));
            Assert.False(path.StartsWith("/") && tree.HasNode(path));
        }

        [Fact]
        public void MissingConfigKeyThrowsAndUnknownServiceIsNotFound()
        {
            Assert.Equal("ConfigKeyNotFound", Env.Error(() => new AbstractConfig().GetValue("x")));
            Assert.Equal("ServiceNotFound", Env.Error(() => ServiceManager.Instance.GetService(new ServiceIdentification("No.Such.Wrapper", null))));
        }

        [Fact]
        public void TransactionIsKeptPerCallContextAndMissingOneIsNull()
        {
            UserContext.SetUserOfCurrentContext("anna");
            UserContext.SetTransactionOfCurrentContext("tx1");
            var thread = new System.Threading.Thread(() =>
            {
                UserContext.SetCurrentUserContext(new UserContext("bob"));
                UserContext.SetTransactionOfCurrentContext("tx2");
            });
            thread.Start();
            thread.Join();
            Assert.Equal("tx1", UserContext.GetTransactionOfCurrentContext());
            UserContext.Clear();
            Assert.Null(UserContext.GetTransactionOfCurrentContext());
        }

        [Fact]
        public void RelativePathsResolveAgainstTheAssemblyFolder()
        {
            var result = Env.Run(Env.Create(), () => Env.Put(FilePathUtility.GetCorrectPath("res") + ";" + FilePathUtility.GetCorrectPath("/abs/x")));
            Assert.Equal(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res") + ";/abs/x", result);
        }

        [Fact]
        public void VersionCheckNeedsSameMajorAndNoOlderMinor()
        {
            var domain = Env.Create(Env.Tree("/ApplicationConfiguration", new ApplicationConfig { ApplicationVersion = "2.3" }));
            var result = Env.Run(domain, () =>
            {
                ServiceManager.Instance.Initialize();
                var versions = new[] { "2.3", "2.5.1", "2.2", "3.3", null };
                Env.Put(string.Join(",", versions.Select(v => Env.Error(() => ServiceManager.Instance.IsConnectable(v == null ? null : new Version(v))))));
            });
            Assert.Equal(",,ServerVersionNotCompatible,ServerVersionNotCompatible,MissingClientVersion", result);
        }

        [Fact]
        public void HashesAreRepeatableAndDependOnPasswordAndSalt()
        {
            Assert.Equal("1691536254716129106186623711312080194108156208216157", SHA1_Hasher.GetSHA1HashData("abc"));
            var secure = new SecureString();
            foreach (var c in "abc") secure.AppendChar(c);
            var salt = EncryptionProvider.GenerateSalt();
            var hash = EncryptionProvider.GenerateHash("secret", salt);
            Assert.Equal(hash, EncryptionProvider.GenerateHash("secret", salt));
            Assert.Equal(EncryptionProvider.GenerateHash("abc", salt), EncryptionProvider.GenerateHash(secure, salt));
            Assert.NotEqual(hash, EncryptionProvider.GenerateHash("Secret", salt));
            Assert.NotEqual(hash, EncryptionProvider.GenerateHash("secret", EncryptionProvider.GenerateSalt()));
            Assert.Throws<Exception>(() => EncryptionProvider.GenerateHash("secret", new byte[0]));
        }
    }
}
