/*
 * Serializable script exception built on the generic typed framework exception, which receives the
 * ExceptionType member, an optional message, an inner exception and properties. A single
 * constructor with default arguments replaces the overload set used by the other exceptions here,
 * so new ScriptException() means GeneralError with every other argument null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class ScriptException : TypedFrameworkException<ScriptException.ExceptionType> {
        public ScriptException(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        /// <summary>
        /// Named arguments let a caller skip earlier parameters, for example
        /// ScriptException(ExceptionType.CompilationError, properties: dict) with a "details" entry
        /// in dict.
        /// </summary>
        public ScriptException(ExceptionType exceptionType = ExceptionType.GeneralError, string message = null, Exception innerException = null, Dictionary<string, string> properties = null) : base(exceptionType, message, innerException, properties) {
        }

        public enum ExceptionType {
            [EnumValueDescription("A general error occurred in connection with a script.")]
            GeneralError,

            [EnumValueDescription("Error during compilation. Details: $[details]", "details")]
            CompilationError,
            [EnumValueDescription("Error during instantiation. Details: $[details]", "details")]
            InstantiationError,
            /// <summary>
            /// Its template expects a count property holding the number of classes found.
            /// </summary>
            [EnumValueDescription("Script must have one class. Count: $[count]", "count")]
            MustHaveOneClass,
            [EnumValueDescription("Script is an empty string.")]
            EmptyString,
            [EnumValueDescription("An exception occured during calculation at product level. Exception message: $[message]", "message")]
            ExecuteCalculateProductLevel,
            [EnumValueDescription("An exception occured during calculation at channel level. Exception message: $[message]", "message")]
            ExecuteCalculateChannelLevel
        }
    }

}
