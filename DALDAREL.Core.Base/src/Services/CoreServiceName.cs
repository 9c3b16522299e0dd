namespace DALDAREL.Core.Base.Services
{
    /// <summary>
    /// Enumeration containing the names of the CoreServices
    /// </summary>
    public enum CoreServiceName
    {
        /// <summary>
        /// Names of the core services.
        /// </summary>
        StandardReporter,
        ObjectCreator,
        ConfigTree,
        CommandExecution,
        StringResource,
        StringParser,
    }
}
