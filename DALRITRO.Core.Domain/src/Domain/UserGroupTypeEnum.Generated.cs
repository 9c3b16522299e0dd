namespace DALRITRO.Core.Domain
{
    /// <summary>
    /// Enumeration Representing the UserGroupTypeEnum
    /// </summary>
    public enum UserGroupTypeEnum
    {
		///<summary>
        /// None
        ///</summary>
		Standard,
		///<summary>
        /// None
        ///</summary>
		Administrator,
		///<summary>
        /// None
        ///</summary>
		Visitor,
		///<summary>
        /// None
        ///</summary>
		Guest,
		///<summary>
        /// None
        ///</summary>
		Customer,
    }

	
}
