namespace ReportViewerRTOs.Enums 
{
    /// <summary>
    /// the group level for report results, necessary for paging and paragraph grouping
    /// </summary>
    public enum ResultGroupLevel
    {
        /// <summary>
        /// Values rise with scope from Channel to Project. None (0) means no grouping.
        /// </summary>
        None = 0,
        Channel = 1,
        Product = 2,
        Project = 3
    }
}
