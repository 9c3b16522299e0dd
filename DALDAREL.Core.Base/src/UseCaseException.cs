using System;
using System.Collections.Generic;
using System.Runtime.Serialization;



namespace DALDAREL.Core.Base
{
	/// <summary>
	/// Exception class used by the use case model.
	/// The exception type will be translated by the System Language Service if available.
	/// </summary>
	[Serializable]
	public class UseCaseException : FrameworkException
	{
		#region Serialization

		public UseCaseException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		#region Constructors

		public UseCaseException(ExceptionType exceptionType)
			: this(exceptionType, null, null)
		{
		}

		public UseCaseException(ExceptionType exceptionType, Dictionary<string, string> properties)
			: this(exceptionType, properties, null)
		{
		}

		public UseCaseException(ExceptionType exceptionType, Exception innerException)
			: this(exceptionType, null, innerException)
		{
		}

		public UseCaseException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException)
			: base(exceptionType.ToString(), properties, innerException)
		{

		}

		#endregion

		#region Nested Types

		//IMPORTANT: You have to sync this list with the system language entries.

		public enum ExceptionType
		{
			/// <summary>
			/// The tag in $[...] is filled from the property of the same name.
			/// </summary>
			[EnumValueDescription("Channel type $[channelTypeParameterName] does not support any topologies. \nPlease assign a topology to the channel type.", new[] {"channelTypeParameterName"}, IsSystemException = false)]
			ChannelTypeSupportsNoTopology
		}
		#endregion
	}
}
