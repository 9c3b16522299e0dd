/*
 * Bridge kinds; their numbers follow declaration order, so DALDAREL is 0.
 */
using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums
{

    public enum BridgeTypes
    {
        [EnumMember]     DALDAREL,
        [EnumMember]     HSS,
        [EnumMember]     Bipolar,
        [EnumMember]     Monopolar
    }

}
