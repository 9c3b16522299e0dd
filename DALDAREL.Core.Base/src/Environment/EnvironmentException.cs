/*
 * Exception raised by the environment. DALDARELEnvironment wraps failures in Start and in Stop as
 * StartupError, and it reports unhandled app-domain exceptions that are not already framework
 * exceptions as UnhandledError. Each constructor except the deserializing one ends in the
 * three-argument form, which passes the enum member name, such as "StartupError", as the
 * identifier to FrameworkException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base.Environment
{
    /// <summary>
    /// Environment exception
    /// </summary>
    [Serializable()]
    public class EnvironmentException : FrameworkException
    {
        /// <summary>
        /// Each member's attribute carries the user-facing text; only the member name travels as
        /// the identifier.
        /// </summary>
        public enum ExceptionType
        {
            [EnumValueDescription(" general environment error occurred.")]
            GeneralError,
            [EnumValueDescription("An error occurred during startup.")]
            StartupError,
            [EnumValueDescription("An unhandled error occured.")]
            UnhandledError
        }

        public EnvironmentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public EnvironmentException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public EnvironmentException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public EnvironmentException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public EnvironmentException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }
    }
}
