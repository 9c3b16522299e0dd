using System.Runtime.Serialization;
using ProtoBuf;

namespace ReportViewerRTOs.Enums
{
    /// <summary>
    /// the color state of the result (calculation result)
    /// </summary>
    public enum CalculationResultState
    {
        /// <summary>
        /// Values are explicit, so stored integers stay stable. Ok has the highest value and
        /// Inactive the lowest.
        /// </summary>
        [EnumMember]  Inactive = 0,
        [EnumMember]  Error = 1,
        [EnumMember]  Warning = 2,
        [EnumMember]  Ok = 3
    }
}
