/*
 * Runs commands that are stored as nodes of the configuration tree. Each public method reports
 * which path it is executing, looks the node up through the config tree facade and hands it to
 * Execute. Execute reads the node's CommandConfig and passes the class and method names to the
 * shared executor, which invokes them by reflection. ExecuteCommands runs the child nodes of a
 * path and treats a Cancel-typed CommandExecutionException as a normal end of the chain. The
 * single-command methods let every exception reach the caller.
 */
using DALDAREL.Core.Base.Configuration;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Configuration;
using DALDAREL.Core.Base.Services.CommandExecution.Reports;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
	/// <summary>
	///<see cref="ICommandExecutionService"/> imp  class
	///</summary>
	[ServiceType("DALDAREL.Core.Base.Services.CommandExecution.CommandExecutionService")]
    [ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
    public class CommandExecutionServiceImp : AbstractServiceImp, ICommandExecutionService
	{
		#region || Private Members ...
		/// <summary>
		/// Tree is fetched through this facade on every execution call rather than being cached in
		/// this class.
		/// </summary>
		private readonly ConfigTreeService _configTreeService = new ConfigTreeService();
		/// <summary>
		/// One executor instance is shared by all executions of this service.
		/// </summary>
		private readonly StandardCommandExecutor _standardCommandExecutor = new StandardCommandExecutor();
		#endregion

		#region || C O N S T R U C T O R S ...
		/// <summary>
		/// Construcotr
		/// </summary>
		public CommandExecutionServiceImp() {}
        #endregion

        #region || ICommandExecutionService Members ...
        #region || Methods ...
        /// <summary>
        /// Executes all child nodes of the specified path
        /// </summary>
        /// <param name="commandsPath">Path of commands that should be executed</param>
        public void ExecuteCommands(string commandsPath)
		{
			// The report is made before the lookup, so it appears even when the lookup or
			// execution then fails.
			CommandExecutionReport report = new CommandExecutionReport(CommandExecutionReport.ReportID.ExecutingCommands, commandsPath, ReportType.Information, ReportLevel.System);
			ReportUtility.Report(report);

            ConfigTreeNode root = _configTreeService.Tree.GetNode(commandsPath);

            try
            {
                // Children run one after another in SortedChildNodes order; because the catch lies
                // outside the loop, an exception from one child stops all the remaining children.
                foreach (ConfigTreeNode node in root.SortedChildNodes)
			{
				Execute(node, null);
			}
            }
            catch (CommandExecutionException e)
            {
                // Cancel ends the chain quietly: later nodes are skipped and no exception leaves
                // this method. Every other exception type is rethrown unchanged.
                if (e.EType != CommandExecutionException.ExceptionType.Cancel.ToString()) throw;
            }
        }

		/// <summary>
        /// Executes the specified command
        /// </summary>
        /// <param name="commandPath">Path of command that should be executed</param>
        public void ExecuteCommand(string commandPath)
		{
			CommandExecutionReport report = new CommandExecutionReport(CommandExecutionReport.ReportID.ExecutingCommand, commandPath, ReportType.Information, ReportLevel.System);
			ReportUtility.Report(report);

            ConfigTreeNode node = _configTreeService.Tree.GetNode(commandPath);
			// With null args only a method without parameters can be invoked; a Cancel exception
			// is not caught here and reaches the caller.
			Execute(node, null);
		}

		/// <summary>
        /// Executes the specified command
        /// </summary>
        /// <param name="commandPath">Path of command that should be executed</param>
        /// <param name="args">Arguments that should be passed to the command</param>
        public void ExecuteCommand(string commandPath, object[] args)
		{
			CommandExecutionReport report = new CommandExecutionReport(CommandExecutionReport.ReportID.ExecutingCommand, commandPath, ReportType.Information, ReportLevel.System);
			ReportUtility.Report(report);

			ConfigTreeNode node = _configTreeService.Tree.GetNode(commandPath);
			// args is passed unchanged to the reflective call, so its length and types must match
			// the target method's parameters.
			Execute(node, args);
		}
		#endregion
		#endregion

		#region || Private Methods ...
		private void Execute(ConfigTreeNode commandNode, object[] args)
		{
			// A node whose Config is not a CommandConfig is only reported and skipped, so
			// ExecuteCommands continues with the next child.
			CommandConfig config = commandNode.Config as CommandConfig;
			if (config != null)
			{
				_standardCommandExecutor.InvokeMethod(config.CommandClass, config.CommandMethod, args);
	        }
			else
			{
				CommandExecutionReport report = new CommandExecutionReport(CommandExecutionReport.ReportID.NodeHasNoCommandConfig, ReportType.Information, ReportLevel.System);
				ReportUtility.Report(report);
			}
		}
		#endregion
	}
}
