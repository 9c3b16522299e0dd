using System.Runtime.Serialization;
using ProtoBuf;

namespace ReportViewerRTOs.Enums
{
    /// <summary>
    /// the status for a result in the reporting
    /// </summary>
    public enum ResultStatus
    {
        /// <summary>
        /// The integer values follow declaration order. None is 0, while ResultRTO sets Ok
        /// explicitly.
        /// </summary>
        [EnumMember]  None,
        [EnumMember]  Ok,
        [EnumMember]  Warn,
        [EnumMember]  Error
    }
}
