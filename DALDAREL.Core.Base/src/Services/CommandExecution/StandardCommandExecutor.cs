/*
 * Creates a command object by class name through the object creation service and calls a named
 * public method on it by reflection. Empty names are reported and ignored. Failures reach the
 * caller as a CommandExecutionException of type InvokeError, except a Cancel raised by the command
 * itself and framework exceptions, which pass through.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DALDAREL.Core.Base.Services.ObjectCreation;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// A standardized implementation of the <see cref="ICommandExecutor"/> interface
    /// </summary>
    public class StandardCommandExecutor : ICommandExecutor
    {
        #region || Private Fields ...
        private readonly ObjectCreationService _objCreator = new ObjectCreationService();
        #endregion

        #region || ICommandExecutor Members ...
        /// <summary>
        /// <see cref="ICommandExecutor.InvokeMethod"/>
        /// </summary>
        /// <param name="commandClass">Name of the class, that contains the method</param>
        /// <param name="commandMethod">Name of the method which should be invoked</param>
        /// <param name="args">Arguments for the method that should be invoked</param>
        public virtual void InvokeMethod(string commandClass, string commandMethod, object[] args)
        {
            try
            {
                // A missing name is reported to the user as an error, but the call returns
                // normally, so a command chain goes on.
                if (String.IsNullOrEmpty(commandClass) || String.IsNullOrEmpty(commandMethod))
                {
                    var report = new StandardReportServiceReport(StandardReportServiceReport.ReportID.MissingCommandArgs, Base.Reporting.ReportType.Error, Base.Reporting.ReportLevel.User);
                    ReportUtility.Report(report);
                    return;
                }

                object objCommand = _objCreator.CreateObject(commandClass);
                if (objCommand != null)
                {
                    Type commandType = objCommand.GetType();
                    // GetMethod(string) finds only public methods and throws
                    // AmbiguousMatchException for overloaded names, which the general catch below
                    // turns into InvokeError.
                    MethodInfo cMethodInfo = commandType.GetMethod(commandMethod);
                    // When the object or the method cannot be found, nothing is invoked and the
                    // call returns normally.
                    if (cMethodInfo != null)
                    {
                        // Exceptions thrown inside the command arrive wrapped in a
                        // TargetInvocationException.
                        cMethodInfo.Invoke(objCommand, args);
                    }
                }
            }
            catch (TargetInvocationException te)
            {
                var fe = te.InnerException as CommandExecutionException;
                // A Cancel from the command is unwrapped and rethrown as is, so ExecuteCommands
                // can recognise it. Anything else becomes InvokeError, with method and class as
                // message properties and the original exception as the inner exception.
                if ((fe == null) || (fe.EType != CommandExecutionException.ExceptionType.Cancel.ToString()))
                {
                    var properties = new Dictionary<string, string> { { "method", commandMethod }, { "class", commandClass } };
                    throw new CommandExecutionException(CommandExecutionException.ExceptionType.InvokeError, properties, te);
                }
                else
                    throw fe;
            }
            catch (FrameworkException fe)
            {
                // Framework exceptions raised outside the invoked command are reported and then
                // rethrown unchanged.
                ReportUtility.Report(fe);
                throw;
            }
            catch (Exception e)
            {
                // Any other failure, including reflection errors, is wrapped in the same way as a
                // failed invocation.
                var properties = new Dictionary<string, string> { { "method", commandMethod }, { "class", commandClass } };
                throw new CommandExecutionException(CommandExecutionException.ExceptionType.InvokeError, properties, e);
            }
        }
        #endregion
    }
}
