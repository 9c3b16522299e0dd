/*
 * Exception for resource containers and lookups, keyed by its ExceptionType enum. The shorter
 * constructors delegate to the four-argument one, which passes the enum member's name, an optional
 * property map and an optional inner exception to FrameworkException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using DALDAREL.Core.Base.Reporting;

namespace DALDAREL.Core.Base.Services.Resources
{
	[Serializable()]
	public class ResourceException : FrameworkException
	{
		public enum ExceptionType
		{
			[EnumValueDescription("A general resource error occurred.", new string[] { })]
			GeneralError,
			/// <summary>
			/// Thrown by ResourceContainer.Get; the description has no placeholders, so the missing
			/// key is not part of the message.
			/// </summary>
			[EnumValueDescription("Resource key could not be found.", new string[] { })]
			ResourceKeyNotFound,
			/// <summary>
			/// Thrown by the ResourceContainer constructor for a null culture or an empty file
			/// prefix.
			/// </summary>
			[EnumValueDescription("A parameter for a resource container is missing.", new string[] { })]
			ContainerMissingParameter,
		}

		//Must be implemented for serializing purposes
		public ResourceException(SerializationInfo info, StreamingContext context)
			: base(info, context) { }

		public ResourceException(ExceptionType exceptionType)
			: this(exceptionType, null, null) { }

		public ResourceException(ExceptionType exceptionType, Dictionary<string, string> properties)
			: this(exceptionType, properties, null) { }

		public ResourceException(ExceptionType exceptionType, Exception innerException)
			: this(exceptionType, null, innerException) { }

		public ResourceException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
			: base(exceptionType.ToString(), properties, innerException) { }
	}
}
