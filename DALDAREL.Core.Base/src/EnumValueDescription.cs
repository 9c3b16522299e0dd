using System;

namespace DALDAREL.Core.Base
{
	/// <summary>
	/// Describes an enum value with a text and the tags that can be replaced in it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumValueDescription : Attribute
	{
		/// <summary>
		/// This overload marks the value as a system exception by default.
		/// </summary>
		public EnumValueDescription(string description, params string[] replacementTags)
		{
			Description = description;
			ReplacementTags = replacementTags;
			IsSystemException = true;
		}

		public EnumValueDescription(string description, string[] replacementTags, bool isSystemException)
		{
			Description = description;
			ReplacementTags = replacementTags;
			IsSystemException = isSystemException;
		}

		/// <summary>
		/// Description of the enum value.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Tags which can be replaced in the description.
		/// </summary>
		public string[] ReplacementTags { get; set; }

		/// <summary>
		/// False marks a message meant for the user rather than a system fault, as
		/// ApplicationVersionError and ChannelTypeSupportsNoTopology set it.
		/// </summary>
		public bool IsSystemException { get; set; }
	}
}
