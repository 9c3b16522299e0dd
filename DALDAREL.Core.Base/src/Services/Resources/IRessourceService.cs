#region

using System.Globalization;

#endregion

namespace DALDAREL.Core.Base.Services.Resources {
    /// <summary>
    /// The resource service interface.
    /// Used to load
    /// resources according to a given culture.
    /// </summary>
    public interface IRessourceService {
        /// <summary>
        /// By giving a culture we want to load the resources.
        /// </summary>
        /// <param name="cultureInfo">
        /// The requested culture info.
        /// </param>
        void LoadResources(CultureInfo cultureInfo);
    }
}
