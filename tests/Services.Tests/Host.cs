/*
 * Starts the shared service host once per test run. The static constructor creates a temp folder,
 * switches the environment to offline mode, registers the NHibernate, authentication,
 * authorization and e-mail services, installs a Unity-backed IoC container, maps the company to an
 * NH session entry, and finally seeds the users, groups and rights. Test classes call Host.Init
 * only to trigger that static constructor. The assembly attribute turns off parallel tests because
 * the host, the user context and the session dictionary are all static and shared.
 */
using System;
using System.IO;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.Security;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Emails;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.NhFactory;
using DALDAREL.NH.Base.TransactionContext;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Interfaces;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Services.Authentication;
using DALRITRO.Services.Authorization;
using Unity;
using Unity.Resolution;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Services.Tests
{
    /// <summary>
    /// ServicesTests joins this named collection.
    /// </summary>
    [CollectionDefinition("Services")]
    public class ServicesCollection { }

    /// <summary>
    /// Starts the services as a host program does: ServiceManager with the NH service (offline, on a
    /// SQLite file made here), authentication, authorization and the DALRITRO e-mail service; an IoC
    /// container handing out the rights query service; the users, groups and rights of the tests.
    /// </summary>
    static class Host
    {
        /// <summary>
        /// Every seeded user gets Password; Company is both the key into SessionDictionary and the
        /// company set in the user context.
        /// </summary>
        public const string Password = "s3cret", Company = "C1";
        /// <summary>
        /// A unique folder per run gives each run its own SQLite file.
        /// </summary>
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "Services.Tests." + Guid.NewGuid().ToString("N"));

        static Host()
        {
            Directory.CreateDirectory(Dir);
            // The folder is deleted when the AppDomain unloads; errors are swallowed so a file
            // that is still open cannot fail the unload.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { Directory.Delete(Dir, true); } catch (Exception) { } };
            DALDARELEnvironment.Environment.CurrentUser = "host";
            DALDARELEnvironment.Environment.OfflineMode = true;
            ServiceManager.Instance.Initialize();
            ServiceManager.Instance.RegisterService(new NHibernateServiceConfig
            {
                DataSource = Path.Combine(Dir, "services.db"),
                DBInitMode = DBInitModeEnum.CreateSchema,
                Assemblies = new[] { "SC.Core.Data" },
            });
            ServiceManager.Instance.RegisterService(new AuthenticationServiceConfig());
            ServiceManager.Instance.RegisterService(new AuthorizationServiceConfig());
            ServiceManager.Instance.RegisterService(new EmailServiceConfig { ImplementationClass = typeof(DALRITRO.Services.Emails.EmailServiceImp).FullName });

            var unity = new UnityContainer();
            unity.RegisterInstance<INHibernateService>(new NHibernateService());
            // Registered without a lifetime manager, RightsQueryService is resolved as a new
            // instance on each request.
            unity.RegisterType<IRightsQueryService, RightsQueryService>();
            IocEnvironment.Create(new Container(unity));
            // the server side finds the NH service of the user's company
            NHibernateFactory.SessionDictionary[Company] = new NhibernateData("host", new NHibernateService());
            // Seeding runs last, because it needs the NH service and the transaction context set
            // up above.
            Seed();
        }

        /// <summary>
        /// The empty body is enough: the first call runs the static constructor, and later calls do
        /// nothing.
        /// </summary>
        public static void Init() { }

        /// <summary>Sets the user of the call context (and of the company) as a login would.</summary>
        public static void As(string user)
        {
            UserContext.SetUserOfCurrentContext(user, Company);
            // This also records the user, with the current time, in the Username dictionary of the
            // company's session entry.
            NHibernateFactory.SessionDictionary[Company].Username[user] = DateTime.Now;
        }

        static void Seed()
        {
            using (var tx = new Transaction())
            {
                var admin = NewUser("admin"); var member = NewUser("member"); var plain = NewUser("plain");
                // "inactive" is marked IsInactive and joins no group.
                var visitor = NewUser("visitor"); var guest = NewUser("guest"); NewUser("inactive").IsInactive = true;
                Group(UserGroupTypeEnum.Administrator, admin);
                Group(UserGroupTypeEnum.Visitor, visitor);
                Group(UserGroupTypeEnum.Guest, guest);
                // Seed data for the rights checks: member's Standard group holds KEY_GROUP;
                // KEY_NONE belongs to no group or role; the Reviewer role holds KEY_ROLE and is
                // given to plain directly in P1 and to the Standard group in P2.
                var standard = Group(UserGroupTypeEnum.Standard, member);
                standard.Rights.Add(new Right { SystemKey = "KEY_GROUP" });
                new Right { SystemKey = "KEY_NONE" };
                var role = new Role { Name = "Reviewer" };
                role.Rights.Add(new Right { SystemKey = "KEY_ROLE" });
                var byUser = new ProjectRole { ProjectId = "P1", Role = role };
                byUser.Users.Add(plain);
                var byGroup = new ProjectRole { ProjectId = "P2", Role = role };
                byGroup.Groups.Add(standard);
                tx.Commit();
            }
        }

        static User NewUser(string name)
        {
            var salt = EncryptionProvider.GenerateSalt();
            // Each user gets its own salt, and the stored hash is of the shared Password with that
            // salt.
            return new User { Username = name, Name = name, Email = name + "@example.com", PasswordSalt = salt, PasswordHash = EncryptionProvider.GenerateHash(Password, salt) };
        }

        static UserGroup Group(UserGroupTypeEnum type, User user)
        {
            var group = new UserGroup { Name = type.ToString(), Type = type };
            group.Users.Add(user);
            return group;
        }

        /// <summary>The host's container over Unity; the NH service given is handed to the constructor.</summary>
        class Container : IIocContainer
        {
            readonly IUnityContainer _unity;
            public Container(IUnityContainer unity) { _unity = unity; }
            public T Resolve<T>() => _unity.Resolve<T>();
            /// <summary>
            /// DependencyOverride replaces the INHibernateService dependency for this resolve only,
            /// so the object gets the given service instead of the registered instance.
            /// </summary>
            public T ResolveNhibernateUsingService<T>(object nHibernateService) =>
                _unity.Resolve<T>(new DependencyOverride<INHibernateService>(nHibernateService));
        }
    }
}
