using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.Services.Emails
{
	/// <summary>
	/// <see cref="FrameworkException"/> class for the <see cref="EmailService"/>
	/// </summary>
	[Serializable]
	public class EmailServiceException : FrameworkException
	{
        #region || ExceptionType enum ...
        /// <summary>
        /// The <see cref="EmailService"/> related exception types
        /// </summary>
        public enum ExceptionType 
        {
            /// <summary>
            /// GeneralError is pinned to 0 so it is the enum's default value, and the rest follow
            /// as 1, 2 and 3. Exceptions are identified by the value's ToString() name passed to
            /// the base, so renaming a value changes the identifier callers compare against.
            /// </summary>
            [EnumValueDescription("A general EmailService error occurred")]
            GeneralError = 0,
			/// <summary>
			/// These descriptions carry no placeholders, so these types need no properties
			/// dictionary.
			/// </summary>
			[EnumValueDescription("Missing sender email address")]
			MissingSenderEmail,
			[EnumValueDescription("Missing SMTP Server")]
			MissingSMTPServer,
			[EnumValueDescription("Missing SMTP Port")]
			MissingSMTPPort
        }
        #endregion

        #region || Constructors ...
        /// <summary>
        /// Constructor to support the serialization infrastructure
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> for serialization purposes</param>
        /// <param name="context">The <see cref="StreamingContext"/> for serialization purposes</param>
        public EmailServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        public EmailServiceException(ExceptionType exceptionType) : 
            this(exceptionType, null, null)
        {}

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// and a <see cref="Dictionary{String, String}"/> with property names and their related values
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        /// <param name="properties">Properties related to the exception</param>
        public EmailServiceException(ExceptionType exceptionType, Dictionary<string, string> properties) :
            this(exceptionType, properties, null)
        { }

        /// <summary>
        /// Construcotr to create an exception with the given type
        /// and the <see cref="Exception"/> that caused this exception
        /// </summary>
        /// <param name="exceptionType">The <see cref="ExceptionType"/> that defines the exception</param>
        /// <param name="innerException">The <see cref="Exception"/> that caused this excetion</param>
        public EmailServiceException(ExceptionType exceptionType, Exception innerException) :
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
        public EmailServiceException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) :
            base(exceptionType.ToString(), properties, innerException)
        { }
        #endregion
    }
}
