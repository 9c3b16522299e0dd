using System;

namespace DALRITRO.Core.Domain
{
    /// <summary>
    /// Enumeration Representing the ChangeTypeEnum
    /// </summary>
    public enum ChangeTypeEnum
    {
		///<summary>
        /// Persisent Object has been created
        ///</summary>
		ObjectCreated,
		///<summary>
        /// Object has been deleted
        ///</summary>
		ObjectDeleted,
		///<summary>
        /// Object has been forced to be deleted
        ///</summary>
		ObjectForceDeleted,
		///<summary>
        /// An Association has been added
        ///</summary>
		AssociationAdded,
		///<summary>
        /// An Association has been removed
        ///</summary>
		AssociationRemoved,
		///<summary>
        /// A Value of a Property has been changed
        ///</summary>
		PropertyChanged,
    }

	
}
