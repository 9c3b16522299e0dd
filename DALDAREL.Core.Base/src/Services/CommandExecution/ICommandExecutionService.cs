namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// Interface that defines the behavior of the command execution service.
    /// </summary>
    public interface ICommandExecutionService
    {
        /// <summary>
        /// Runs the commands found under the given path.
        /// </summary>
        void ExecuteCommands(string commandsPath);
        void ExecuteCommand(string commandPath);
        /// <summary>
        /// The args are passed on to the invoked command.
        /// </summary>
        void ExecuteCommand(string commandPath, object[] args);
    }
}
