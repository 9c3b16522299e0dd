/*
 * Two enums for a load list item: one for its edit state and one for its wiring state. Both start
 * at None, which is 0 and the default for an unset field.
 */
using System.Runtime.Serialization;
using ProtoBuf;

namespace ReportViewerRTOs.Enums 
{
    /// <summary>
    /// the LoadListItemState of a Hsi/LsiDesignItemRTO
    /// </summary>
    public enum LoadListItemState
    {
        [EnumMember]  None,
        [EnumMember]  Created,
        [EnumMember]  Changed,
        [EnumMember]  Deleted,
        [EnumMember]  ChangedWired,
        [EnumMember]  DeletedWired,
        [EnumMember]  Unchanged
    }

    /// <summary>
    /// the LoadListItemWiringState of a Hsi/LsiDesignItemRTO
    /// </summary>
    public enum LoadListItemWiringState
    {
        /// <summary>
        /// Values follow declaration order, so Uncompleted is 5, and inserting a member above it
        /// would shift its number.
        /// </summary>
        [EnumMember]  None,
        [EnumMember]  NotWired,
        [EnumMember]  Wired,
        [EnumMember]  WiredInconsistend,
        [EnumMember]  WiredDeleted,
        [EnumMember]  Uncompleted
    }
}
