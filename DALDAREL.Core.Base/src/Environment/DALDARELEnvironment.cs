using System;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.CommandExecution;
using DALDAREL.Core.Base.Services.Configuration;
using log4net;

namespace DALDAREL.Core.Base.Environment
{
    /// <summary>
    /// DALDAREL environment
    /// </summary>
    public class DALDARELEnvironment
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void EnvironmentInformationHandler(string info);


        #region private properties / variables / methods

        private static DALDARELEnvironment _environment;
        #endregion

        #region constructors / destructors

        private DALDARELEnvironment()
        {

        }

        #endregion

        #region public properties / variables / methods
        
        /// <summary>
        /// Fired when environment information should be shown.
        /// </summary>
        public event EnvironmentInformationHandler EnvironmentInformation;

        /// <summary>
        /// Starts the DALDAREL environment.
        /// </summary>
        public void Start()
        {
            try
            {
                Log.Debug("Starting ...");


                AppDomain CurrentDomain = AppDomain.CurrentDomain;
                // Subscribes on every call, so calling Start twice reports each unhandled
                // exception twice.
                CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(currentDomain_UnhandledException);

                
                // The service manager must be initialised before the services below are created.
                ServiceManager.Instance.Initialize();

                ServiceIdentification command = new ServiceIdentification("CommandExecutionService");
                
                CommandExecutionService execommand = new CommandExecutionService();
                ConfigTreeService ct = new ConfigTreeService();
                // process startup commands - may throw exceptions ...


                if (ct.Tree.HasNode("/StartUpCommands"))
                    execommand.ExecuteCommands("/StartUpCommands");


                // Startup errors are reported instead of rethrown, so Start always returns
                // normally and this line is simply skipped after a failure.
                Log.Debug("Application is running...");
            }
            catch (FrameworkException ex)
            {
                // Framework exceptions are reported as they are; any other exception is wrapped as
                // StartupError.
                Utilities.ReportUtility.Report(ex);
            }
            catch (Exception ex)
            {
                Utilities.ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, ex));
            }
        }

        /// <summary>
        /// Stops the DALDAREL environment.
        /// </summary>
        public void Stop()
        {
            try
            {
                Log.Debug("Shutting down ...");
                // Shutdown failures are also reported with the StartupError type.
                ServiceManager.Instance.UnInitialize();
                Log.Debug("Shutdown finished.");
            }
            catch (Exception ex)
            {
                Utilities.ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, ex));
            }
        }

        public void ShowEnvironmentInformation(string information)
        {
            if (EnvironmentInformation != null)
                EnvironmentInformation(information);
        }

        /// <summary>
        /// Gives access to the DALDAREL environment.
        /// The DALDAREL environment is created only once.
        /// </summary>
        public static DALDARELEnvironment Environment
        {
            // The lazy creation has no lock, so two threads calling this at the same moment could
            // each get their own instance.
            get { return _environment ?? (_environment = new DALDARELEnvironment()); }
        }

        /// <summary>
        /// Gets/sets the user in the environment.
        /// </summary>
        public string CurrentUser { get; set; }

        /// <summary>
        /// Gets/sets the session in the environment.
        /// </summary>
        public string CurrentSessionId { get; set; }

        /// <summary>
        /// Returns true if the environment runs without a central server.
        /// </summary>
        public bool OfflineMode { get; set; }
        /// <summary>
        /// Returns true if the environment is started internal.
        /// </summary>
        public bool IsClientInternal { get; set; }

        /// <summary>
        /// Email address to report exceptions to (can be left blank)
        /// </summary>
        public string ExceptionReportEmailAddress { get; set; }

        #endregion

        #region events
        void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            FrameworkException fe = e.ExceptionObject as FrameworkException;
            // A non-framework exception is wrapped as UnhandledError. If the thrown object is not
            // an Exception at all, the inner exception is null.
            Utilities.ReportUtility.Report(fe ?? new EnvironmentException(EnvironmentException.ExceptionType.UnhandledError, null, e.ExceptionObject as Exception));
        }
        #endregion
    }
}
