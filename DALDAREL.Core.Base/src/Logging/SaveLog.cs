/*
 * Static logging wrappers that look up a log4net logger for the given type on every call and
 * forward the message at the chosen level. An exception raised by the lookup or the logging call
 * is caught and handed to ReportUtility, wrapped in an EnvironmentException, instead of reaching
 * the caller. The methods differ in argument order: Debug and the two fixed-argument DebugFormat
 * overloads take the type last, while the rest take it first, so check which overload a call binds
 * to.
 */
using System;
using DALDAREL.Core.Base.Environment;
using DALDAREL.Core.Base.ExtensionMethods;
using DALDAREL.Core.Base.Utilities;
using log4net;

namespace DALDAREL.Core.Base.Logging {

    public static class SaveLog {

        public static void Debug(object message, Type type) {
            try  {
                ILog log = LogManager.GetLogger(type);
                log.Debug(message);
            }catch(Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        /// <summary>
        /// The property formatting comes from the LogExtension.DebugDump extension; this wrapper
        /// adds only the logger lookup and the exception catch.
        /// </summary>
        public static void DebugDump(Type type, string message, object obj) {
            try  {
                ILog log = LogManager.GetLogger(type);
                log.DebugDump(message, obj);
            }catch(Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        /// <summary>
        /// Calls the one-argument extension, which re-enters the three-argument DebugDump above
        /// with an empty message.
        /// </summary>
        public static void DebugDump(Type type, object obj) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.DebugDump(obj);
            }
            catch (Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }


        /// <summary>
        /// Both fixed arguments are handed to log4net's DebugFormat, so DebugFormat("{0}-{1}", 1,
        /// 2, type) logs 1-2.
        /// </summary>
        public static void DebugFormat(string format, object arg0, object arg1, Type type) 
        {
            try  {
                ILog log = LogManager.GetLogger(type);
                log.DebugFormat(format, arg0, arg1);
            }catch(Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        public static void DebugFormat(string format, object arg0, Type type) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.DebugFormat(format, arg0);
            }
            catch (Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        /// <summary>
        /// The params array becomes the format arguments; DebugFormat(type, "{0}/{1}", a, b) fills
        /// both placeholders.
        /// </summary>
        public static void DebugFormat(Type type, string format, params object[] args) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.DebugFormat(format, args);
            }
            catch (Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        public static void Error(Type type, object message) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.Error(message);
            }
            catch (Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        public static void Info(Type type, object message) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.Info(message);
            }catch(Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        public static void Warn(Type type, object message) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.Warn(message);
            }
            catch (Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }

        /// <summary>
        /// Same pattern as the params DebugFormat, written at warning level.
        /// </summary>
        public static void WarnFormat(Type type, string format, params object[] args) {
            try {
                ILog log = LogManager.GetLogger(type);
                log.WarnFormat(format, args);
            }
            catch (Exception e) {
                ReportUtility.Report(new EnvironmentException(EnvironmentException.ExceptionType.StartupError, e));
            }
        }
    }
}
