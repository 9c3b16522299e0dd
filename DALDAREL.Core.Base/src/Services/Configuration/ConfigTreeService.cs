using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.Services.Configuration
{
    /// <summary>
    /// Facade object for the <see cref="IConfigTreeService"/>
    /// </summary>
    public class ConfigTreeService : AbstractServiceFacade, IConfigTreeService
    {
        #region || Constructors ...
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigTreeService() :
            base(new ServiceIdentification(typeof(ConfigTreeServiceWrapper).FullName, null))
        { }
        #endregion

        #region || IConfigTreeService Members ...
        /// <summary>
        /// Gets the configuration tree
        /// </summary>
        public ConfigTree Tree
        {
            // The value is fetched through the facade by property name. A null result passes
            // through; a non-ConfigTree result makes the cast throw.
            get { return (ConfigTree)ExecuteGetProperty("Tree"); }
        }
        #endregion
    }
}
