/*
 * Kinds of electrical load. None is 0 and the default, and Communication, the last member, is 8.
 */
using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums 
{
    public enum LoadType
    {
        [EnumMember]  None,
        [EnumMember]  Ohmic,
        [EnumMember]  Bulb,
        [EnumMember]  Motor,
        [EnumMember]  Relais,
        [EnumMember]  Led,
        [EnumMember]  Electronic,
        [EnumMember]  Supply,
        [EnumMember]  Communication
    }
}
