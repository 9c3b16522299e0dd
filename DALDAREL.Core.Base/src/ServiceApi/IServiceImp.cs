namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Interface that defines the behavior for a service implementation.
    /// </summary>
	public interface IServiceImp
	{
        #region Public Properties
        /// <summary>
        /// Information about the service. Holds informative properties to present in administation UI, and in the Service Lookup.
        /// </summary>
        ServiceInfo Info { get; }
	    #endregion
	}
}
