/*
 * Exception for configuration tree problems, extending ConfigurationException with its own enum of
 * error kinds. Every constructor ends in the last one, which passes the enum member's name as the
 * exception id to ConfigurationException's protected string-id constructor, together with the
 * optional properties and inner exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.Configuration
{
    [Serializable]
    public class ConfigTreeException : ConfigurationException
    {
        #region class TreeException ENUMS
        public enum ExceptionType
        {
            [EnumValueDescription("A general config tree error occurred.")]
            GeneralError,
            /// <summary>
            /// The description names "path" as its property, which the path exception subclasses
            /// fill with the offending path.
            /// </summary>
            [EnumValueDescription("Incorrect configuration path: $[path].", "path")]
            TreePathIncorrect,
            [EnumValueDescription("Configuration path '$[path]' not found.", "path")]
            TreePathNotFound,
        }
        #endregion

        #region Ctor/Dtor
        /// <summary>
        /// Serialization constructor, forwarding to the base.
        /// </summary>
        public ConfigTreeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public ConfigTreeException(ExceptionType exceptionType)
            : this(exceptionType, null, null)
        { }
        public ConfigTreeException(ExceptionType exceptionType,
                                   Dictionary<string, string> properties)
            : this(exceptionType, properties, null)
        { }
        public ConfigTreeException(ExceptionType exceptionType, Exception innerException)
            : this(exceptionType, null, innerException)
        { }
        public ConfigTreeException(ExceptionType exceptionType,
                                   Dictionary<string, string> properties,
                                   Exception innerException)
            : base(exceptionType.ToString(), properties, innerException)
        { }

        #endregion
    }
}
