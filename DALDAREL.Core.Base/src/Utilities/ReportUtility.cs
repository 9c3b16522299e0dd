/*
 * Central reporting path: Report writes the reportable to the log4net log at a level chosen by its
 * ReportType, then hands it to a lazily created StandardReportService. Failures in either step are
 * caught rather than passed to the caller. Service failures become a log warning, while logging
 * failures are themselves reported as StartupError environment exceptions. Framework exceptions
 * are logged with the current user and their full error text, and other reportables with their
 * report text only.
 */
using System;
using System.Reflection;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.Services.Reporting;
using DALDAREL.Core.Base.ServiceApi;
using log4net;

namespace DALDAREL.Core.Base.Utilities
{
    public static class ReportUtility
    {
        /// <summary>
        /// The logger is named after this class.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static StandardReportService _reportService;

        private static StandardReportService ReportService
        {
            get
            {
                if (_reportService == null)
                {
                    // A failed construction is swallowed and leaves the field null, so each later
                    // access tries again.
                    try
                    {
                        _reportService = new StandardReportService();
                    }
                    catch (Exception)
                    {
                        // Exceptions will not be rethrown.
                    }
                }
                return _reportService;
            }
        }

        /// <summary>
        /// Reports the specified reportable.
        /// </summary>
        /// <param name="reportable">Object of a type which implements IReportable.</param>
        public static void Report(IReportable reportable)
        {
            // Logging comes first, so the entry is written even when the report service is missing
            // or fails.
            LogReportable(reportable);
            try
            {
                // With no service created, this call throws a NullReferenceException, which ends
                // up as the warning below.
                ReportService.Report(reportable);
            }
            catch (Exception)
            {
                Log.Warn("Exception when calling ReportService. Exception is not rethrown. ");
            }
        }

        private static void LogReportable(IReportable reportable)
        {
            string message = GetMessage(reportable);

            switch (reportable.ReportType)
            {
                case ReportType.Information:
                    try
                    {
                        Log.Info(message);
                    }
                    catch (Exception exc)
                    {
                        // A logging failure goes back through Report, which logs and forwards that
                        // new exception in turn.
                        Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, exc));
                    }
                    break;
                case ReportType.Warning:
                    try
                    {
                        Log.Warn(message);
                    }
                    catch (Exception exc)
                    {
                        Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, exc));
                    }
                    break;
                case ReportType.Error:
                    try
                    {
                        Log.Error(message);
                    }
                    catch (Exception exc)
                    {
                        Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, exc));
                    }
                    break;
                // An unrecognised ReportType writes two warnings: one naming the type, then the
                // message itself.
                default:
                    try
                    {
                        Log.WarnFormat("Unknown ReportType: {0}! Message is logged as warning ...",
                                       reportable.ReportType);
                    }
                    catch (Exception exc)
                    {
                        Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, exc));
                    }
                    try
                    {
                        Log.Warn(message);
                    }
                    catch (Exception exc)
                    {
                        Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, exc));
                    }
                    break;
            }
        }

        private static string GetMessage(IReportable reportable)
        {
            var fwException = reportable as FrameworkException;
            if (fwException == null)
            {
                return reportable.GetReportText();
            }
            var ui = UserContext.GetCurrentUserContext();

            // Only framework exceptions get this prefix, for example (No User): followed by the
            // complete error text with stack trace and inner exception.
            string userPrefix;
            if (ui == null)
                userPrefix = "(No User)";
            else
                userPrefix = "User " + ui.User;

            return userPrefix + ": " + fwException.GetCompleteErrorText();
        }
    }
}
