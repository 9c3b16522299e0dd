using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.Services.Configuration
{
    /// <summary>
    /// Interface that defines the behavior for the config tree returned by the service.
    /// </summary>
    public interface IConfigTreeService
    {
        /// <summary>
        /// Gets the config tree. Do not change the tree!
        /// </summary>
        ConfigTree Tree { get; }
    }
}
