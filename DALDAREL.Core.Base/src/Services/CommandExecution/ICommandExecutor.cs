namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// Interface that specifies the behavior for a command executor.
    /// </summary>
    public interface ICommandExecutor
    {
        /// <summary>
        /// The class and method are named as strings and resolved when called.
        /// </summary>
        void InvokeMethod(string commandClass, string commandMethod, object[] args);
    }
}
