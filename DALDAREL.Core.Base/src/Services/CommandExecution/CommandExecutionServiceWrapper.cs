using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// Wrapper object for the <see cref="CommandExecutionServiceImp"/>
    /// </summary>
    public class CommandExecutionServiceWrapper : AbstractServiceWrapper<CommandExecutionServiceImp>, ICommandExecutionService
    {
        #region || ICommandExecutionService Members ...
        #region || Methods ...
        /// <summary>
        /// Executes all child nodes of the specified path
        /// </summary>
        /// <param name="commandsPath">Path of commands that should be executed</param>
        public void ExecuteCommands(string commandsPath)
        {
            // Plain pass-through with no catch. Exceptions from the imp, including
            // CommandExecutionException with type Cancel, reach the caller unchanged.
            Imp.ExecuteCommands(commandsPath);
        }

        /// <summary>
        /// Executes the specified command
        /// </summary>
        /// <param name="commandPath">Path of command that should be executed</param>
        public void ExecuteCommand(string commandPath)
        {
            // Same pass-through for the argumentless single-command form. The imp invokes the
            // command with null arguments.
            Imp.ExecuteCommand(commandPath);
        }

        /// <summary>
        /// Executes the specified command
        /// </summary>
        /// <param name="commandPath">Path of command that should be executed</param>
        /// <param name="args">Arguments that should be passed to the command</param>
        public void ExecuteCommand(string commandPath, object[] args)
        {
            Imp.ExecuteCommand(commandPath, args);
        }
        #endregion
        #endregion
    }
}
