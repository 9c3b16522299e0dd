/*
 * Serializable exception on the generic typed framework base whose ExceptionType has only
 * GeneralError, so every instance carries that type and cases differ only in message and
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class UnexpectedDataException : TypedFrameworkException<UnexpectedDataException.ExceptionType> {
        public UnexpectedDataException(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        public UnexpectedDataException(ExceptionType exceptionType = ExceptionType.GeneralError, string message = null, Exception innerException = null, Dictionary<string, string> properties = null)
            : base(exceptionType, message, innerException, properties) {
        }

        public enum ExceptionType {
            /// <summary>
            /// Unlike the other exception enums here, this member has no description attribute.
            /// </summary>
            GeneralError
        }
    }
}
