/*
 * Exception for authentication failures, carrying a reason from the nested ExceptionType enum plus
 * optional string properties and an inner exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALRITRO.Services.Authentication
{
	[Serializable]
	public class AuthenticationServiceException : FrameworkException
	{
        #region Constructor

		/// <summary>
		/// Deserialization constructor, needed so the Serializable exception can be rebuilt from a
		/// SerializationInfo.
		/// </summary>
		public AuthenticationServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The shorter constructors chain into the four-argument one and pass null for whatever
		/// they omit.
		/// </summary>
		public AuthenticationServiceException(ExceptionType exceptionType): this(exceptionType, null, null)
        {
        }

		public AuthenticationServiceException(ExceptionType exceptionType, Dictionary<string, string> properties): this(exceptionType, properties, null)
		{
		}

		public AuthenticationServiceException(ExceptionType exceptionType, Exception innerException): this(exceptionType, null, innerException)
		{
		}

		/// <summary>
		/// The enum member's name is the string handed to the base class, so WrongUserPassword is
		/// passed as "WrongUserPassword"; renaming a member changes that string.
		/// </summary>
		public AuthenticationServiceException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException): base(exceptionType.ToString(), properties, innerException)
		{
		}

        #endregion

        /// <summary>
        /// AuthenticationServiceImp raises WrongUserPassword, MoreThanOneUserFound, NotActivated
        /// and GeneralError, but neither UserAlreadyExists nor AuthenticationFailed.
        /// </summary>
        public enum ExceptionType
        {
           	[EnumValueDescription("A general AuthenticationService error occurred")]
			GeneralError,

			[EnumValueDescription("Wrong username or password.", new string[] { }, false)]
			WrongUserPassword,

			[EnumValueDescription("More than one user found", new string[] { }, false)]
			MoreThanOneUserFound,

			[EnumValueDescription("User already exists", new string[] { }, false)]
			UserAlreadyExists,
			
			[EnumValueDescription("User account is not activated", new string[] { }, false)]
			NotActivated,

			[EnumValueDescription("User authentication via OpenID service failed!", new string[] { }, false)]
			AuthenticationFailed
		}
    }
}
