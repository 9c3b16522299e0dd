/*
 * Authorization error whose ExceptionType values each carry a description template. The
 * constructors hand the value's name, optional properties and an optional inner exception to
 * FrameworkException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALRITRO.Services.Authorization
{
    [Serializable]
    public class AuthorizationServiceException : FrameworkException
    {
        /// <summary>
        /// Deserialization constructor for the Serializable type.
        /// </summary>
        public AuthorizationServiceException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #region Overrides

        public enum ExceptionType
        {
            [EnumValueDescription("A general AuthorizationService error occurred")]
            GeneralError,
            [EnumValueDescription("Access denied.", new string[] { }, false)]
            AccessDenied,
            [EnumValueDescription("User not found.", new string[] { }, false)]
            UserNotFound,
            [EnumValueDescription("More than one user found", new string[] { }, false)]
            MoreThanOneUserFound,
            /// <summary>
            /// The $[name] placeholder matches the listed property "name", which CreateRightObjects
            /// fills with the unknown type name.
            /// </summary>
            [EnumValueDescription("RightObjectType does not exist: $[name]", new string[] { "name" }, false)]
            RightObjectTypeDoesNotExist,
            [EnumValueDescription("User is not authorized to $[action]!", new string[] { "action" }, false)]
            NotAuthorized
        }
        #endregion

        public AuthorizationServiceException(ExceptionType exceptionType) : this(exceptionType, null, null) { }

        public AuthorizationServiceException(ExceptionType exceptionType, Dictionary<String, String> properties) : this(exceptionType, properties, null) { }

        public AuthorizationServiceException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }

        /// <summary>
        /// The shorter constructors chain here, passing null for what they omit. The enum member's
        /// name, e.g. "UserNotFound", becomes the string passed to the base class.
        /// </summary>
        public AuthorizationServiceException(ExceptionType exceptionType, Dictionary<String, String> properties, Exception innerException)
            : base(exceptionType.ToString(), properties, innerException) { }
    }
}
