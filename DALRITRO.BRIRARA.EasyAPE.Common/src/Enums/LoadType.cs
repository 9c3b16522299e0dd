/*
 * Load categories marked for data contracts; None is explicitly 0 and the rest count up in order,
 * ending with Communication at 8.
 */
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums
{
	public enum LoadType
	{
        [EnumMember]
		None = 0,
        [EnumMember]
		Ohmic,
        [EnumMember]
		Bulb,
        [EnumMember]
		Motor,
        [EnumMember]
		Relais,
        [EnumMember]
		Led,
        [EnumMember]
		Electronic,
        [EnumMember]
		Supply,
        [EnumMember]
		Communication
	}
}
