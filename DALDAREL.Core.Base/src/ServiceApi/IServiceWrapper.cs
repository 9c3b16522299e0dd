using System.Xml.Serialization;

namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Enables availability checks for services and contains service information 
    /// </summary>
    public interface IServiceWrapper
    {
        #region Methods
        /// <summary>
        /// Availability check for the wrapped service.
        /// </summary>
        bool IsReachable();
        #endregion
        #region Public Properties
        /// <summary>
        /// Excluded from SOAP XML serialization.
        /// </summary>
        [SoapIgnore]
        ServiceInfo Info { get; }
        #endregion
    }
}
