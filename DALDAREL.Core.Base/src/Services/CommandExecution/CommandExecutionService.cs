using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// <see cref="ICommandExecutionService"/> facade object
    /// </summary>
    public class CommandExecutionService : AbstractServiceFacade, ICommandExecutionService
    {
        #region || Constructors ...
        /// <summary>
        /// Constructor
        /// </summary>
        public CommandExecutionService() :
            base(new ServiceIdentification(typeof(CommandExecutionServiceWrapper).FullName, null))
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serviceId">The <see cref="ServiceIdentification"/> that identifies the service that should be used</param>
        public CommandExecutionService(ServiceIdentification serviceId)  : base(serviceId)
        { }
        #endregion

        #region || ICommandExecutionService Members ...
        #region || Methods ...
        /// <summary>
        /// Executes all child nodes of the specified path
        /// </summary>
        /// <param name="commandsPath">Path of commands that should be executed</param>
        public void ExecuteCommands(string commandsPath)
        {
            // The method name and argument types given here select the target member. They must
            // stay in step with the ICommandExecutionService signature.
            ExecuteMethod("ExecuteCommands", new Argument(typeof(string), commandsPath));            
        }

        /// <summary>
        /// Executes the specified command
        /// </summary>
        /// <param name="commandPath">Path of command that should be executed</param>
        public void ExecuteCommand(string commandPath)
        {
            ExecuteMethod("ExecuteCommand", new Argument(typeof(string), commandPath));
        }

        /// <summary>
        /// Executes the specified command
        /// </summary>
        /// <param name="commandPath">Path of command that should be executed</param>
        /// <param name="args">Arguments that should be passed to the command</param>
        public void ExecuteCommand(string commandPath, object[] args)
        {
            // Two arguments, the second declared as object[], distinguish this overload from the
            // single-argument "ExecuteCommand" call above.
            ExecuteMethod("ExecuteCommand", 
                new Argument(typeof(string), commandPath),
                new Argument(typeof(object[]), args));            
        }
        #endregion
        #endregion
    }
}
