namespace DALRITRO.Core.Data
{
    /// <summary>
    /// Describes what kind of change has been made within a ChangeSet
    /// </summary>
    public enum ChangeTypeEnum
    {
        /// <summary>
        /// Object was Created
        /// </summary>
        ObjectCreated,

        /// <summary>
        /// Object was Deleted
        /// </summary>
        ObjectDeleted,

        /// <summary>
        /// Object was Force Deleted
        /// </summary>
        ObjectForceDeleted,

        /// <summary>
        /// Object was Associated
        /// </summary>
        AssociationAdded,

        /// <summary>
        /// Association was Removed
        /// </summary>
        AssociationRemoved,

        /// <summary>
        /// Object was Changed
        /// </summary>
        PropertyChanged
    }
}
