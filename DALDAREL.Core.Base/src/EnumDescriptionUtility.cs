/*
 * Collects the EnumValueDescription attributes placed on the fields of a nested enum, named by
 * MemberNameEnum, into maps keyed by enum field name. GetTypeEnumDescriptions reads one type,
 * while GetAllTypeEnumDescriptions does the same for every type that ObjectCreationService returns
 * for an IReportable base type, keyed by that type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.Services;
using DALDAREL.Core.Base.Services.ObjectCreation;



namespace DALDAREL.Core.Base
{
	public static class EnumDescriptionUtility
	{
		#region Public Methods

		public static Dictionary<Type, Dictionary<string, EnumValueDescription>> GetAllTypeEnumDescriptions(
			MemberNameEnum enumMemberName, Type baseType)
		{
			var returnValue = new Dictionary<Type, Dictionary<string, EnumValueDescription>>();

			// Only type of IReportable supported as base type.
			if (!typeof(IReportable).IsAssignableFrom(baseType))
				return returnValue;
			
			var service = new ObjectCreationService();
			List<Type> types = service.GetTypesOf(baseType.FullName, true);
			foreach (Type type in types)
			{
				var temp = new Dictionary<string, EnumValueDescription>();
				// The enum member's name is used as the nested type name, so ExceptionType finds,
				// for example, InitializingException.ExceptionType.
				Type nestedType = type.GetNestedType(enumMemberName.ToString(), BindingFlags.Public | BindingFlags.Instance);
				if (nestedType != null && nestedType.IsEnum)
				{
					FieldInfo[] fields = nestedType.GetFields();
					foreach (FieldInfo field in fields)
					{
						// Only the first attribute of a field is kept, and fields without one are
						// left out of the map.
						var attr = field.GetCustomAttributes(typeof (EnumValueDescription), true) as EnumValueDescription[];
						if (attr == null || attr.Length == 0)
						{
							continue;
						}
						temp[field.Name] = attr[0];
					}
				}
				// Every returned type gets an entry, which is empty when it has no matching nested
				// enum or no described fields.
				returnValue[type] = temp;
			}
			return returnValue;
		}

		public static Dictionary<string, EnumValueDescription> GetTypeEnumDescriptions(MemberNameEnum enumMemberName,
		                                                                               Type type)
		{
			var returnValue = new Dictionary<string, EnumValueDescription>();
			Type nestedType = type.GetNestedType(enumMemberName.ToString(), BindingFlags.Public | BindingFlags.Instance);
			if (nestedType != null && nestedType.IsEnum)
			{
				FieldInfo[] fields = nestedType.GetFields();
				foreach (FieldInfo field in fields)
				{
					var attr = field.GetCustomAttributes(typeof(EnumValueDescription), true) as EnumValueDescription[];
					if (attr == null || attr.Length == 0)
					{
						// There is no enum value description.
						continue;
					}
					returnValue[field.Name] = attr[0];
				}
			}
			return returnValue;
		}

		#endregion

		#region Nested

		/// <summary>
		/// These values are used only through ToString as nested type names, so they must match
		/// those names exactly.
		/// </summary>
		public enum MemberNameEnum
		{
			ReportID,
			ExceptionType
		}
		#endregion
	}
}
