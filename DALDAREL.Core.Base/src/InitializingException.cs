/*
 * Exception raised by the initialization lifecycle, carrying one of the ExceptionType values below
 * as its message so that reporting can look up a text for each case.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base
{
	/// <summary>
	/// Exception class used by the Initable object model.
	/// The exception type will be translated by the System Language Service if available.
	/// </summary>
	[Serializable]
	public class InitializingException : FrameworkException
	{
		#region Serialization

		/// <summary>
		/// Used when deserializing; the base constructor restores the property dictionary written
		/// by GetObjectData.
		/// </summary>
		public InitializingException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region Constructors

		public InitializingException(ExceptionType exceptionType)
			: this(exceptionType, null, null)
		{
		}

		public InitializingException(ExceptionType exceptionType, Dictionary<string, string> properties)
			: this(exceptionType, properties, null)
		{
		}

		public InitializingException(ExceptionType exceptionType, Exception innerException)
			: this(exceptionType, null, innerException)
		{
		}

		/// <summary>
		/// All overloads end here. The enum name becomes the message and so the EType, which gives
		/// the ReportId exception:InitializingException:NeedsConfiguration for NeedsConfiguration.
		/// </summary>
		public InitializingException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
			: base(exceptionType.ToString(), properties, innerException)
		{

		}

		#endregion

		#region Nested Types

		//IMPORTANT: You have to sync this list with the system language entries.

		public enum ExceptionType
		{
			/// <summary>
			/// Empty arrays mean no replacement tags, and this constructor form marks the value as
			/// a system exception.
			/// </summary>
			[EnumValueDescription("A general initialization error occurred.", new string[] { })]
			GeneralError,

			[EnumValueDescription("An error occurred during initialization.", new string[] { })]
			InitializingError,

			[EnumValueDescription("Configuration is missing.", new string[] { })]
			NeedsConfiguration,

			[EnumValueDescription("Wrong configuration.", new string[] { })]
			WrongConfiguration,

			[EnumValueDescription("Not initialized.", new string[] { })]
			NotInitialized,

			[EnumValueDescription("Already initialized.", new string[] { })]
			AlreadyInitialized,

			/// <summary>
			/// This is the only entry in this list that passes false, so it is not flagged as a
			/// system exception.
			/// </summary>
			[EnumValueDescription("Application version not up to date. Please update to current version.", new string[] { }, false)]
			ApplicationVersionError
		}

		#endregion
	}
}
