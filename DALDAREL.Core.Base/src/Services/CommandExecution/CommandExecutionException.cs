using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.Services.CommandExecution
{
    /// <summary>
    /// Exception thrown by the <see cref="CommandExecutionService"/>
    /// </summary>
    [Serializable]
    public class CommandExecutionException : FrameworkException
    {
        #region || ExceptionType enum ...
        /// <summary>
        /// The <see cref="CommandExecutionService"/> related exception types
        /// </summary>
        public enum ExceptionType 
        {
            /// <summary>
            /// Exceptions are identified by the enum value's ToString() name, which is passed to
            /// the base. Renaming a value changes that identifier and breaks the string comparisons
            /// made against it.
            /// </summary>
            [EnumValueDescription("A general command execution error occurred.")]
            GeneralError,
            /// <summary>
            /// The $[method] and $[class] placeholder names match the "method" and "class" keys
            /// that StandardCommandExecutor puts into the properties dictionary. Keep both sides in
            /// step.
            /// </summary>
            [EnumValueDescription("Error invoking command [$[method]] in [$[class]].", "method", "class")]
            InvokeError,
            /// <summary>
            /// Cancel stops a command chain rather than reporting a failure.
            /// StandardCommandExecutor unwraps it and rethrows it instead of turning it into
            /// InvokeError. ExecuteCommands swallows it, so the remaining commands are skipped.
            /// </summary>
            [EnumValueDescription("for cancelling the command chain.")]
            Cancel
        }
        #endregion

        #region || Constructors ...
        /// <summary>
        /// Constructor to support the serialization infrastructure
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for serialization purposes</param>
        /// <param name="context">The <see cref="StreamingContext"/> for serialization purposes</param>
        public CommandExecutionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        public CommandExecutionException(ExceptionType exceptionType) : 
            this(exceptionType, null, null)
        {}

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// and a <see cref="Dictionary{String, String}"/> with property names and their related values
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        /// <param name="properties">Properties related to the exception</param>
        public CommandExecutionException(ExceptionType exceptionType, Dictionary<string, string> properties) :
            this(exceptionType, properties, null)
        { }

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// and the <see cref="Exception"/> that caused this exception
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        /// <param name="innerException">The <see cref="Exception"/> that caused this excetion</param>
        public CommandExecutionException(ExceptionType exceptionType, Exception innerException) :
            this(exceptionType, null, innerException)
        { }

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// and a <see cref="Dictionary{String, String}"/> with property names and their related values
        /// and the <see cref="Exception"/> that caused this exception
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        /// <param name="properties">Properties related to the exception</param>
        /// <param name="innerException">The <see cref="Exception"/> that caused this excetion</param>
        public CommandExecutionException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) :
            base(exceptionType.ToString(), properties, innerException)
        { }
        #endregion
    }
}
