using System;
using System.IO;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Blob;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.StringParser;
using Xunit;

namespace DALDAREL.Core.Base.Tests
{
    public class Commands
    {
        /// <summary>
        /// Log is static and only ever appended to; the expected strings assume it is empty when
        /// each run starts.
        /// </summary>
        public static string Log = "";
        public void Mark() { Log += "mark;"; }
        public void Add(string text) { Log += text + ";"; }
        /// <summary>
        /// Cancel is expected to end a command chain without the exception escaping
        /// ExecuteCommands.
        /// </summary>
        public void Cancel() { throw new CommandExecutionException(CommandExecutionException.ExceptionType.Cancel); }
    }

    public class EnvironmentTests
    {
        /// <summary>
        /// Commands are resolved by the full type name plus the method name.
        /// </summary>
        static CommandConfig Command(string method) =>
            new CommandConfig { CommandClass = typeof(Commands).FullName, CommandMethod = method };

        [Fact]
        public void StartReadsAddInsRegistersServicesAndRunsStartUpCommands()
        {
            var blob = new BlobServiceConfig { ServiceName = "Blob", ServiceClass = typeof(BlobServiceWrapper).FullName,
                ImplementationClass = typeof(BlobServiceImp).FullName, BlobStore = Env.NewDir() };
            var domain = Env.Create(Env.Tree("/InitialServices/Blob", blob), Env.Tree("/StartUpCommands/Mark", Command("Mark")));
            var result = Env.Run(domain, () =>
            {
                DALDARELEnvironment.Environment.Start();
                var blobId = new ServiceIdentification(typeof(BlobServiceWrapper).FullName, null);
                var up = ServiceManager.Instance.GetService(blobId) != null && new StringParserService().Parse("a") == "a";
                DALDARELEnvironment.Environment.Stop();
                // After Stop, the blob lookup must fail with ServiceNotFound, not return the
                // stopped service.
                Env.Put(Commands.Log + up + ";" + Env.Error(() => ServiceManager.Instance.GetService(blobId)));
            });
            Assert.Equal("mark;True;ServiceNotFound", result);
        }

        [Fact]
        public void ConfiguredCommandsRunWithArgumentsAndCancelStopsTheChain()
        {
            var domain = Env.Create(Env.Tree("/Cmd/Add", Command("Add"),
                "/Chain/1", Command("Mark"), "/Chain/2", Command("Cancel"), "/Chain/3", Command("Mark")));
            var result = Env.Run(domain, () =>
            {
                ServiceManager.Instance.Initialize();
                var commands = new CommandExecutionService();
                commands.ExecuteCommand("/Cmd/Add", new object[] { "hello" });
                commands.ExecuteCommands("/Chain");
                // An unknown command path reports TreePathNotFound.
                Env.Put(Commands.Log + Env.Error(() => commands.ExecuteCommand("/Cmd/Missing")));
            });
            Assert.Equal("hello;mark;TreePathNotFound", result);
        }
    }
}
