/*
 * Tests the core services, each inside its own configured domain. Every test builds a config tree
 * with Env, runs a body there after ServiceManager.Instance.Initialize, and passes a string or
 * number to Env.Put; the assertion then checks that value. The body calls service facades
 * (TransactionService, BlobService, EmailService, StringResourceService) once a ServiceConfig has
 * registered them. Registration happens either at startup from /InitialServices or later at
 * runtime, locally or from another domain over a TCP channel. ListSink and LocalEmailServiceImp
 * are named by type in the configs, so reports and mail can be observed without outside systems.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.ContextProvider;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Blob;
using DALDAREL.Core.Base.Services.Emails;
using DALDAREL.Core.Base.Services.Reporting;
using DALDAREL.Core.Base.Services.Resources;
using DALDAREL.Core.Base.Services.StringParser;
using DALDAREL.Core.Base.Services.Transaction;
using DALDAREL.Core.Base.Utilities;
using Tests.Shared;
using Xunit;

namespace DALDAREL.Core.Base.Tests
{
    /// <summary>
    /// Report sink that the report service loads by its full type name from a ReportSinkConfig; it
    /// keeps every reportable it receives so a test can count them.
    /// </summary>
    public class ListSink : AbstractReportSink
    {
        /// <summary>
        /// Static because the report service creates the sink instance from the type name, so the
        /// test never holds a reference to it; items reported earlier in the same domain stay in
        /// the list.
        /// </summary>
        public static List<IReportable> Seen = new List<IReportable>();
        public override void Report(IReportable reportable) { Seen.Add(reportable); }
        /// <summary>
        /// The sink needs no settings, so the config is ignored.
        /// </summary>
        public override void Initialize(ReportSinkConfig config) { }
    }

    /// <summary>Gives the SMTP settings the way a host does, by overriding ProvideEmailSettings.</summary>
    public class LocalEmailServiceImp : EmailServiceImp
    {
        /// <summary>
        /// The port comes from the domain data "smtp", which MailReachesLocalSmtpListener sets to
        /// the SmtpSink port before running. There are no credentials and no encryption, to match
        /// the plain local listener.
        /// </summary>
        protected override void ProvideEmailSettings(out string smtpServer, out int smtpPort, out string username, out string password,
            out SMTPServerEncryptionEnum encryption, out string senderEmailAddress, out string senderDisplayname)
        {
            smtpServer = "127.0.0.1";
            smtpPort = (int)Env.Get("smtp");
            username = password = null;
            encryption = SMTPServerEncryptionEnum.None;
            senderEmailAddress = "app@example.org";
            senderDisplayname = "App";
        }
    }

    public class ServiceTests
    {
        /// <summary>
        /// Transaction service config named "Transactions"; Local keeps it in its own domain,
        /// Remote offers it to other domains over the host's channels.
        /// </summary>
        static ServiceConfig Transactions(ServiceConfig.Visiblity visibility) =>
            new ServiceConfig("Transactions", typeof(TransactionServiceWrapper), typeof(TransactionServiceImp), false, visibility);

        [Fact]
        public void RegisteredServiceIsReachedThroughItsFacade()
        {
            // Env.Create() without a tree starts a domain with no services configured.
            var result = Env.Run(Env.Create(), () =>
            {
                ServiceManager.Instance.Initialize();
                UserContext.SetUserOfCurrentContext("anna");
                // Before registration the facade call fails; Env.Error yields the error kind,
                // expected to be "ServiceNotFound".
                var before = Env.Error(() => new TransactionService().CreateTransaction(CreationType.PARENT));
                // Registering at runtime makes the same facade work without initializing again.
                ServiceManager.Instance.RegisterService(Transactions(ServiceConfig.Visiblity.Local));
                // A non-empty transaction id shows that the call reached TransactionServiceImp.
                Env.Put(before + ";" + !string.IsNullOrEmpty(new TransactionService().CreateTransaction(CreationType.PARENT)));
            });
            Assert.Equal("ServiceNotFound;True", result);
        }

        [Fact]
        public void ServiceOfAnotherDomainIsReachedOverTcpRemoting()
        {
            // Port 0 lets the OS pick a free port. The listener is stopped at once so that the
            // host's TCP channel can bind the port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var channel = new ConnectionPoint { Channel = ConnectionPoint.ChannelType.TCPChannel, Private_IPAddress = "127.0.0.1", Private_Port = port };
            var host = Env.Create(Env.Tree(
                "/ApplicationConfiguration", new ApplicationConfig { ApplicationName = "Host", IsServiceHost = true, ApplicationVersion = "1.2", Channels = new List<ConnectionPoint> { channel } },
                "/InitialServices/Transactions", Transactions(ServiceConfig.Visiblity.Remote)));
            // Initializing the host opens its TCP channel on that port and registers Transactions
            // as Remote.
            Env.Run(host, () => ServiceManager.Instance.Initialize());

            // The client's channel has no port of its own; the entry point tells it where the host
            // listens.
            var client = Env.Create(Env.Tree("/ApplicationConfiguration", new ApplicationConfig
            {
                ApplicationName = "Client", ApplicationVersion = "1.3",
                Channels = new List<ConnectionPoint> { new ConnectionPoint { Channel = ConnectionPoint.ChannelType.TCPChannel, Private_IPAddress = "127.0.0.1" } },
                EntryPoints = new List<EntryPoint> { new EntryPoint { Host = "127.0.0.1", Port = port } }
            }));
            var result = Env.Run(client, () =>
            {
                ServiceManager.Instance.Initialize();
                // RegisterEntryPoints, called after Initialize, connects to the listed host so its
                // remote services can be reached through facades in this domain.
                ServiceManager.Instance.RegisterEntryPoints();
                UserContext.SetUserOfCurrentContext("anna");
                var tx = new TransactionService();
                // The transaction id is bound to the current context, so the following
                // AddTransactionObject joins it; a count of 1 shows that the object reached the
                // host's transaction.
                UserContext.SetTransactionOfCurrentContext(tx.CreateTransaction(CreationType.PARENT));
                tx.AddTransactionObject("doc");
                Env.Put(tx.CountObjectsInTx);
            });
            Assert.Equal(1, result);
        }

        [Fact]
        public void StringResourcesFallBackToInvariantAndParserReplacesTokens()
        {
            var dir = Env.NewDir();
            // Only the invariant file exists. Key "hello" maps to a text containing a $[name]
            // token; "broken line" has no semicolon.
            File.WriteAllText(Path.Combine(dir, "StringResources.csv"), "hello;Hallo $[name]\nbroken line\n");
            var domain = Env.Create(Env.Tree("/StandardServices/StringResourceService", new StringResourceServiceConfig { Directory = dir }));
            var result = Env.Run(domain, () =>
            {
                // de-DE has no file of its own, so lookups fall back to the invariant
                // StringResources.csv.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                ServiceManager.Instance.Initialize();
                var parser = new StringParserService();
                parser.Properties["APP"] = "Viewer";
                parser.Properties["mode"] = "read";
                // Trace: $[RES:hello] becomes "Hallo $[name]", the per-call dictionary turns
                // $[name] into "Welt", and $[APP] and $[mode] come from Properties, giving "Hallo
                // Welt / Viewer / read".
                var parsed = parser.Parse("$[RES:hello] / $[APP] / $[mode]", new Dictionary<string, string> { { "name", "Welt" } });
                // A replacement that contains its own token is inserted once and not expanded
                // again, giving "<$[x]>" instead of looping.
                var selfReference = parser.Parse("$[x]", new Dictionary<string, string> { { "x", "<$[x]>" } });
                // A missing key returns a marker text that includes the key, rather than throwing.
                Env.Put(parsed + ";" + selfReference + ";" + new StringResourceService().GetString("broken line"));
            });
            Assert.Equal("Hallo Welt / Viewer / read;<$[x]>;***Resource not found***   ('broken line')", result);
        }

        [Fact]
        public void ReportedExceptionReachesConfiguredSinkAndLog()
        {
            var config = new StandardReportServiceConfig();
            config.ReportSinks.Add(new ReportSinkConfig { ReportSinkClass = typeof(ListSink).FullName });
            var domain = Env.Create(Env.Tree("/StandardServices/StandardReportService", config));
            var result = Env.Run(domain, () =>
            {
                // A MemoryAppender set up through BasicConfigurator collects log events, so the
                // test can see that the report was also logged.
                var log = new log4net.Appender.MemoryAppender();
                log4net.Config.BasicConfigurator.Configure(log);
                ServiceManager.Instance.Initialize();
                // The standard report service hands the report to each configured sink. The
                // expected "1;1" means one exception reached ListSink and one log event mentions
                // ConfigKeyNotFound.
                ReportUtility.Report(new ConfigurationException(ConfigurationException.ExceptionType.ConfigKeyNotFound));
                Env.Put(ListSink.Seen.OfType<ConfigurationException>().Count() + ";" +
                        log.GetEvents().Count(e => e.RenderedMessage.Contains("ConfigKeyNotFound")));
            });
            Assert.Equal("1;1", result);
        }

        [Fact]
        public void BlobIsStoredReadBackAndDeleted()
        {
            var store = Env.NewDir();
            var domain = Env.Create(Env.Tree("/InitialServices/Blob", new BlobServiceConfig { ServiceName = "Blob",
                ServiceClass = typeof(BlobServiceWrapper).FullName, ImplementationClass = typeof(BlobServiceImp).FullName, BlobStore = store }));
            var result = Env.Run(domain, () =>
            {
                ServiceManager.Instance.Initialize();
                var blobs = new BlobService();
                // UploadAll returns an id whose UserSuffix keeps the given file name, here
                // "a.txt".
                var id = blobs.UploadAll(Encoding.UTF8.GetBytes("content"), "a.txt");
                var text = Encoding.UTF8.GetString(blobs.ReadBlob(id));
                blobs.DeleteBlob(id);
                // After DeleteBlob, reading the same id fails with GeneralError.
                Env.Put(text + ";" + id.UserSuffix + ";" + Env.Error(() => blobs.ReadBlob(id)));
            });
            Assert.Equal("content;a.txt;GeneralError", result);
            // The delete also removes the stored file, so nothing is left under BlobStore.
            Assert.Empty(Directory.GetFiles(store, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void TransactionProviderCommitsAndRollsBack()
        {
            var domain = Env.Create(Env.Tree("/InitialServices/Transactions", Transactions(ServiceConfig.Visiblity.Local)));
            var result = Env.Run(domain, () =>
            {
                ServiceManager.Instance.Initialize();
                UserContext.SetUserOfCurrentContext("anna");
                var tx = new TransactionService();
                // Both providers use the one registered transaction service; AttachForModify makes
                // a provider's transaction current for the facade calls that follow.
                TransactionProvider first = new TransactionProvider(), second = new TransactionProvider();
                first.AttachForModify();
                tx.AddTransactionObject("doc");
                second.AttachForModify();
                // While first's transaction holds "doc", adding it under second fails with
                // ObjectInOtherTransaction.
                var held = Env.Error(() => tx.AddTransactionObject("doc"));
                // Committing first releases "doc", so second can then add it.
                first.Commit();
                second.AttachForModify();
                tx.AddTransactionObject("doc");
                var count = second.CountObjectsInTx;
                second.Rollback();
                // After the rollback no user objects remain and neither provider keeps a
                // TransactionId, so the expected tail is "0;none".
                Env.Put(held + ";" + count + ";" + tx.GetUserObjects().Count + ";" + (first.TransactionId ?? second.TransactionId ?? "none"));
            });
            Assert.Equal("ObjectInOtherTransaction;1;0;none", result);
        }

        [Fact]
        public void MailReachesLocalSmtpListener()
        {
            // SmtpSink listens on a local port and records the protocol lines it receives.
            using (var sink = new SmtpSink())
            {
                var config = new EmailServiceConfig { ServiceName = "Mail", ServiceClass = typeof(EmailServiceWrapper).FullName,
                    ImplementationClass = typeof(LocalEmailServiceImp).FullName };
                var domain = Env.Create(Env.Tree("/InitialServices/Mail", config));
                domain.SetData("smtp", sink.Port);
                var result = Env.Run(domain, () =>
                {
                    ServiceManager.Instance.Initialize();
                    // The returned collection is expected to be empty, while the sink shows the
                    // recipient and subject lines.
                    var bad = new EmailService().SendMessage(new EmailMessage("Report ready", "See attachment"), null,
                        new List<MailAddress> { new MailAddress("reader@example.org") });
                    Env.Put(bad.Count);
                });
                Assert.Equal(0, result);
                Assert.Contains("RCPT TO:<reader@example.org>", sink.Lines);
                Assert.Contains("Subject: Report ready", sink.Lines);
            }
        }
    }
}
