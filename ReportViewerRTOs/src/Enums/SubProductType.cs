using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums 
{
    /// <summary>
    /// the sub product mapping type (product topologies)
    /// </summary>
    public enum SubProductType
    {
        /// <summary>
        /// OriginalChannel is 0 and so is the default. T1 to T6 follow in order as 1 to 6.
        /// </summary>
        [EnumMember]  OriginalChannel,
        [EnumMember]  T1,
        [EnumMember]  T2,
        [EnumMember]  T3,
        [EnumMember]  T4,
        [EnumMember]  T5,
        [EnumMember]  T6
    }
}
