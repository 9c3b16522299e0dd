namespace DALDAREL.Core.Base.Services.Resources {
    /// <summary>
    /// Service for retrieving string resources from resource files.
    /// </summary>
    public interface IStringResourceService : IRessourceService {
        /// <summary>
        /// Retrieves the corresponding resource string of the given resource id.
        /// </summary>
        /// <param name="resourceName">
        /// The resource id.
        /// </param>
        /// <returns>
        /// The resource string.
        /// </returns>
        string GetString(string resourceName);

        /// <summary>
        /// Returns the exception/error string from the error message resource file. If not found look in
        /// the common text resource (useful for specific resource)
        /// </summary>
        /// <param name="exceptionId">
        /// The exception id.
        /// </param>
        /// <returns>
        /// The exception string.
        /// </returns>
        string GetExceptionString(string exceptionId);

        /// <summary>
        /// Returns the report task/info string from the report message resource file. If not found
        /// look in the common text resource (useful for specific resource)
        /// </summary>
        /// <param name="reportId">
        /// The report id.
        /// </param>
        /// <returns>
        /// The report string.
        /// </returns>
        string GetReportString(string reportId);
    }
}
