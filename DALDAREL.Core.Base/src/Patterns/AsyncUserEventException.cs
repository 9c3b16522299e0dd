/*
 * Exception for failures in asynchronous user event dispatch, identified by an ExceptionType
 * value. Every constructor except the serialization one ends in the three-argument form, which
 * passes the value's name (for example "InvokeFailed") to FrameworkException as the identifier,
 * along with the optional properties and inner exception. The EnumValueDescription text on each
 * value holds its message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base.Patterns;

namespace DALDAREL.Core.Base.Patterns {
    [Serializable]
    public class AsyncUserEventException : FrameworkException {

        /// <summary>
        /// Lets the Serializable exception be rebuilt on deserialization.
        /// </summary>
        public AsyncUserEventException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public enum ExceptionType {
            [EnumValueDescription("A general asynchron user event error occurred.")]
            GeneralError,
            [EnumValueDescription("Invoke of an asynchron user event failed.")]
            InvokeFailed,
            [EnumValueDescription("Event arguments of an asynchron user event cannot be null.")]
            EventArgsNull
        }

        public AsyncUserEventException(ExceptionType exceptionType) : this(exceptionType, null, null) {
        }

        public AsyncUserEventException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null)
        {
        }

        public AsyncUserEventException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) {
        }

        public AsyncUserEventException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
            : base(exceptionType.ToString(), properties, innerException) {  
        }
    }
}
