/*
 * Defines the exception that object creation throws, with one enum value per kind of failure.
 * Every shorter constructor delegates to the four-argument one, which hands the enum member's
 * name, an optional property map and an optional inner exception to FrameworkException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base.Reporting;

namespace DALDAREL.Core.Base.Services.ObjectCreation
{
	[Serializable()]
	public class ObjectCreationException : FrameworkException	
	{
		public enum ExceptionType
		{
			[EnumValueDescription("A general object creation error occurred.", new string[] { })]
			GeneralError, 
			/// <summary>
			/// The $[assemblyName] placeholder in this description matches the key of the
			/// properties dictionary passed with this value.
			/// </summary>
			[EnumValueDescription("Assembly [$[assemblyName]] could not be loaded.", new string[] { "assemblyName" })]
			AssemblyNotLoaded, 
			[EnumValueDescription("Assembly [$[assemblyName]] could not be found.", new string[] { "assemblyName"})]
			AssemblyNotFound, 
			[EnumValueDescription("Object [$[className]] could not be created.", new string[] { "className"})]
			ObjectNotCreated, 
			[EnumValueDescription("Type [$[className]] could not be found.", new string[] { "className"})]
			TypeNotFound
		}

		//Must be implemented for serializing purposes
		public ObjectCreationException(SerializationInfo info, StreamingContext context)
			: base(info, context) {}

		public ObjectCreationException(ExceptionType exceptionType)
			: this(exceptionType, null, null) {}

		public ObjectCreationException(ExceptionType exceptionType, Dictionary<string, string> properties)
			: this(exceptionType, properties, null) {}

		public ObjectCreationException(ExceptionType exceptionType, Exception innerException)
			: this(exceptionType, null, innerException) {}

		/// <summary>
		/// The first base argument is the enum member name, for example "TypeNotFound", and not the
		/// description text.
		/// </summary>
		public ObjectCreationException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
			: base(exceptionType.ToString(), properties, innerException) {}
	}
}
