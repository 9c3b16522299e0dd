using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums 
{
    /// <summary>
    /// defines the release states (workspace status)
    /// </summary>
    public enum ReleaseState
    {
        /// <summary>
        /// Values are explicit and rise through the release lifecycle from Draft (0) to Archived
        /// (3).
        /// </summary>
        [EnumMember]  Draft = 0,
        [EnumMember]  Signing = 1,
        [EnumMember]  Released = 2,
        [EnumMember]  Archived = 3
    }
}
