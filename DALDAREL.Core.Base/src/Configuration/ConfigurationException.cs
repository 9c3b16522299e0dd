/*
 * Exception for configuration key errors, deriving from FrameworkException. Public constructors
 * take an ExceptionType and forward the member's name as the exception id, with optional
 * properties and inner exception. The protected string-id constructor lets subclasses such as
 * ConfigTreeException supply names from their own enums.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.Configuration
{
    [Serializable]
    public class ConfigurationException : FrameworkException
    {
        #region class ConfigurationException ENUMS

        public enum ExceptionType
        {
            [EnumValueDescription("A general configuration error occurred.")]
            GeneralError,
            /// <summary>
            /// Each description names "key" as its property; AbstractConfig supplies that entry
            /// when it throws these kinds.
            /// </summary>
            [EnumValueDescription("Configuration key [$[key]] already exists.", "key")]
            ConfigKeyAlreadyExists,
            [EnumValueDescription("Configuration key [$[key]] not found.", "key")]
            ConfigKeyNotFound
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Serialization constructor, forwarding to the base.
        /// </summary>
        public ConfigurationException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public ConfigurationException(ExceptionType exceptionType)
            : this(exceptionType, null, null) { }
        public ConfigurationException(ExceptionType exceptionType, Dictionary<string, string> properties)
            : this(exceptionType, properties, null) { }
        public ConfigurationException(ExceptionType exceptionType, Exception innerException)
            : this(exceptionType, null, innerException) { }
        public ConfigurationException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
            : this(exceptionType.ToString(), properties, innerException) { }

        /// <summary>
        /// Entry point for ConfigTreeException's constructors, which pass their own enum names.
        /// </summary>
        protected ConfigurationException(string exceptionId, Dictionary<string, string> properties, Exception innerException)
            : base(exceptionId, properties, innerException) { }

        #endregion
    }
}
