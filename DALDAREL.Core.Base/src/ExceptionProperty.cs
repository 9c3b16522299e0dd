using System;
namespace DALDAREL.Core.Base
{
	/// <summary>
	/// This class is necessary to be able to serialize the Properties-Dictionary.
	/// </summary>
	[Serializable]
	public class ExceptionProperty
	{
		/// <summary>
		/// Parameterless constructor so serializers can create the instance before setting Key and
		/// Value.
		/// </summary>
		public ExceptionProperty()
		{
		}

		public ExceptionProperty(string key, string value)
		{
			Key = key;
			Value = value;
		}
		/// <summary>
		/// Key of the Property.
		/// </summary>
		public string Key { get; set; }
		/// <summary>
		/// Value of the Property.
		/// </summary>
		public string Value { get; set; }
	}
}
