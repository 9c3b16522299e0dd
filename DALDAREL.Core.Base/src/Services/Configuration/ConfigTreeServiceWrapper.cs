using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.Services.Configuration
{
    /// <summary>
    /// Wrapper object for the <see cref="ConfigTreeServiceImp"/>
    /// </summary>
    public class ConfigTreeServiceWrapper : AbstractServiceWrapper<ConfigTreeServiceImp>, IConfigTreeService
    {
        #region || IConfigTreeService Members

        /// <summary>
        /// Gets the configuration tree
        /// </summary>
        public ConfigTree Tree
        {
            // Returns the imp's tree instance itself; this line makes no copy.
            get { return Imp.Tree; }
        }

        #endregion
    }
}
