namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    /// <summary>
    /// Supplies configuration flags and three sets of database credentials: credential server,
    /// extern QA credential server and the application database.
    /// </summary>
    public interface IConfigurationManagerExtension
    {
        /// <summary>
        /// Checks if the client is running in internal environment.
        /// </summary>
        /// <returns>true if internal otherwise false.</returns>
        bool IsClientInternal();

        /// <summary>
        /// Reports whether the process runs in debug mode, separately from the internal checks.
        /// </summary>
        bool IsInDebugMode();

        /// <summary>
        /// Gets the datasource parameter of the construction string for the centralized credentials server.
        /// </summary>
        /// <returns>The datasource.</returns>
        string GetCredentialDataSource();

        /// <summary>
        /// Gets the database parameter of the construction string for the centralized credentials server.
        /// </summary>
        /// <returns>The database.</returns>
        string GetCredentialDatabase();

        /// <summary>
        /// Gets the username of the credentials provider database.
        /// </summary>
        /// <returns>The username.</returns>
        string GetCredentialUsername();

        /// <summary>
        /// Gets the password of the credentials provider database.
        /// </summary>
        /// <returns>The password.</returns>
        string GetCredentialPassword();

        /// <summary>
        /// Gets the datasource parameter of the construction string for the centralized credentials server. Used only for
        /// development purpose to access the QA extern DB.
        /// </summary>
        /// <returns>The datasource.</returns>
        string GetExternCredentialDatasource();

        /// <summary>
        /// Gets the database parameter of the construction string for the centralized credentials server. Used only for
        /// development purpose to access the QA extern DB.
        /// </summary>
        /// <returns>The database.</returns>
        string GetExternCredentialDatabase();

        /// <summary>
        /// Gets the username of the credentials provider database. Used only for development purpose to access the QA
        /// extern DB.
        /// </summary>
        /// <returns>The username.</returns>
        string GetExternCredentialUsername();

        /// <summary>
        /// Gets the password of the credentials provider database. Used only for development purpose to access the QA
        /// extern DB.
        /// </summary>
        /// <returns>The password.</returns>
        string GetExternCredentialPassword();

        /// <summary>
        /// Connection parts for the application database, as opposed to the credentials server
        /// above.
        /// </summary>
        string GetDbDatasource();
        string GetDbDatabase();

        string GetDbUsername();

        string GetDbPassword();

        /// <summary>
        /// Checks if the service is running in internal environment.
        /// </summary>
        /// <returns>true if internal otherwise false.</returns>
        bool IsServiceInternal();

        /// <summary>
        /// True when authentication goes through the OpenId service.
        /// </summary>
        bool IsOpenIdServiceUsedForAuthentication();
    }
}
