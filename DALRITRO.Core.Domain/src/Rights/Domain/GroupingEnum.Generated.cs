namespace DALRITRO.Core.Rights.Domain
{
    /// <summary>
    /// Enumeration Representing the GroupingEnum
    /// </summary>
    public enum GroupingEnum
    {
		///<summary>
        /// None
        ///</summary>
		System,
		///<summary>
        /// None
        ///</summary>
		Workspace,
		///<summary>
        /// None
        ///</summary>
		Project,
    }

	
}
