namespace DALRITRO.Core.Rights.Domain
{
    /// <summary>
    /// Enumeration Representing the AccessRightEnum
    /// </summary>
    public enum AccessRightEnum
    {
		///<summary>
        /// None
        ///</summary>
		VIEW,
		///<summary>
        /// None
        ///</summary>
		MODIFY,
		///<summary>
        /// None
        ///</summary>
		EXECUTE,
    }

	
}
