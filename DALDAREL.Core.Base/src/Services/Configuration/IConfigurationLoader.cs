using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.Services.Configuration
{
    /// <summary>
    /// Interface that defines the behavior for a configuration loader.
    /// </summary>
    public interface IConfigurationLoader
    {
        /// <summary>
        /// Loads configurationtress
        /// </summary>
        void LoadConfigurationTree(ref ConfigTree tree);
    }
}
