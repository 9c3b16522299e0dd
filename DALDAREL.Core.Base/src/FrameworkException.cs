using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base.Reporting;
using System.Security.Permissions;
using DALDAREL.Core.Base.Services.StringParser;

namespace DALDAREL.Core.Base
{
	/// <summary>
	/// Base class for all exceptions implemented in the framework. This class uses an exeption type 
	/// which defines the type of the exception. The type can be translated with the System Language Service.
	/// </summary>
	[Serializable]
	public abstract class FrameworkException : ApplicationException, IReportable
	{
		protected Dictionary<string, string> properties;
		private const string KEY_PROPERTIES = "ExceptionProperties";

		#region Serialization

		protected FrameworkException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			properties = new Dictionary<string, string>();
			// The stored array is never null when written by GetObjectData, because that writes an
			// empty array when there are no properties.
			var props = (ExceptionProperty[])info.GetValue(KEY_PROPERTIES, typeof(ExceptionProperty[]));
			foreach (var prop in props)
			{
				// Add throws on a repeated key, so a stream holding duplicate keys fails to
				// deserialize.
				properties.Add(prop.Key, prop.Value);
			}
		}

		#endregion

		#region Constructors

		protected FrameworkException(string exceptionId)
			: this(exceptionId, null, null)
		{
		}

		protected FrameworkException(string exceptionId, Exception innerException)
			: this(exceptionId, null, innerException)
		{
		}

		protected FrameworkException(string exceptionId, Dictionary<string, string> properties)
			: this(exceptionId, properties, null)
		{
		}

		protected FrameworkException(string exceptionId, Dictionary<string, string> properties, Exception innerException)
			: base(exceptionId, innerException)
		{
			// The properties may stay null here; the Properties getter creates the dictionary when
			// first asked.
			this.properties = properties;
		}

		#endregion

		#region Public Member

		#region IReportable

		public ReportType ReportType
		{
			get { return ReportType.Error;}
		}

		public ReportLevel ReportLevel
		{
			get { return ReportLevel.User;}
		}

		#endregion

		public Dictionary<string, string> Properties
		{
			get { return properties ?? (properties = new Dictionary<string, string>()); }
		}

		/// <summary>
		/// The report id will be used by the standard report service to find messages in the SystemLanguage by the report id.
		/// </summary>
		/// <value>The report id as a string.</value>
		public string ReportId 
		{
			// Example: an InitializingException of type NotInitialized gets the id
			// "exception:InitializingException:NotInitialized", which must match the language
			// entry.
			get { return "exception:" + GetType().Name + ":" + EType; }
		}

		/// <summary>
		/// The type of the exception. The type string is used as the ReportId.
		/// </summary>
		public virtual string EType
		{
			// For the enum-based subclasses Message holds the enum name, so EType equals that
			// name.
			get { return Message; }
		}

		#endregion

		#region Public Methods

		public virtual string GetCompleteErrorText()
		{
            string text = GetReportText();
			text += "\r\n===============================================================";
			text = text + "\r\n" + StackTrace;
			if (InnerException != null)
			{
				text += "\r\n---------------------------------------------------------------";
				var inner = InnerException as FrameworkException;
				if (inner != null)
					text = text + "\r\n" + inner.GetReportText();
				text = text + "\r\n" + InnerException;
				text += "\r\n---------------------------------------------------------------";
			}
			text += "\r\n===============================================================";
			return text;
		}

		/// <summary>
		/// Formats the exception according to the language service and the properties.
		/// </summary>
		/// <returns>Formatted string.</returns>
		public string GetReportText()
		{
			string message;
			try
			{
				var stringParserService = new StringParserService();
				// The id is wrapped as $[...] so the parser can replace it with the language text,
				// filling the tags from Properties.
				message = stringParserService.Parse("$[" + ReportId + "]", Properties);
			}
			catch (Exception newException)
			{
				// Translation failures never escape; the text falls back to the bare id, plus the
				// cause's message unless that cause is itself a framework exception.
				message = "Report error [" + ReportId + "].";
				if (!(newException is FrameworkException))
					message = message + "\r\n" + newException.Message;
			}
			return message;
		}

		#endregion

		#region Base class override

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			ExceptionProperty[] props;
			if (properties != null)
			{
				int i = 0;
				// Dictionaries are not serializable here, so the pairs are copied into an array of
				// ExceptionProperty.
				props = new ExceptionProperty[properties.Count];
				foreach (var prop in properties)
				{
					props[i] = new ExceptionProperty(prop.Key, prop.Value);
					i++;
				}
			}
			else
			{
				// An empty array is written instead of null so the deserializing constructor can
				// always iterate it.
				props = new ExceptionProperty[0];
			}
			info.AddValue(KEY_PROPERTIES, props);
		}
		#endregion

		#region Nested

		public enum ExceptionType
		{
			[EnumValueDescription("A general error occurred.", new string[]{})]
			GeneralError
		}

		#endregion

	}
}
