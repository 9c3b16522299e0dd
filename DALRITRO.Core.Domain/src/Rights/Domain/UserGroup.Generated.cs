/*
 * Domain wrapper for a user group. It is built on Category, so a group also has CategoryObjects,
 * SubCategories and a ParentCategory and can form a tree. It adds an admin flag, a group type, and
 * lists of member users and granted rights. Values go through the base class's named store, and
 * each list is wrapped once on first read. A new group starts with the default name "New
 * UserGroup".
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.UserGroup
    /// </summary>
    [Serializable]
    public class UserGroup : Category
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public UserGroup() : this(new DALRITRO.Core.Rights.Data.UserGroup(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public UserGroup(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// IsAdmin and Type are stored separately; setting Type to Administrator does not change
        /// IsAdmin in this class.
        /// </summary>
        public bool IsAdmin
        {
            get
            {
				return GetPropertyValue<bool>("IsAdmin");
            }
            set
            {
				SetPropertyValue<bool>("IsAdmin", value);
            }
        }
        public UserGroupTypeEnum Type
        {
            get
            {
				return GetPropertyValue<UserGroupTypeEnum>("Type");
            }
            set
            {
				SetPropertyValue<UserGroupTypeEnum>("Type", value);
            }
        }

		private PersistableList<DALRITRO.Core.Domain.User, DALRITRO.Core.Data.User, DALRITRO.Core.Rights.Data.UserGroup> _users;

		public PersistableList<DALRITRO.Core.Domain.User, DALRITRO.Core.Data.User, DALRITRO.Core.Rights.Data.UserGroup> Users 
		{ 
			get 
			{
				// Built from the base list under "Users" with this group as owner; User.Groups is
				// the list on the user side.
				if (_users == null)
					_users = new PersistableList<DALRITRO.Core.Domain.User, DALRITRO.Core.Data.User, DALRITRO.Core.Rights.Data.UserGroup>(GetPropertyValue<IList<DALRITRO.Core.Data.User>>("Users"), this, "Users");
				return _users;
			}
		}

		private PersistableList<DALRITRO.Core.Rights.Domain.Right, DALRITRO.Core.Rights.Data.Right, DALRITRO.Core.Rights.Data.UserGroup> _rights;

		public PersistableList<DALRITRO.Core.Rights.Domain.Right, DALRITRO.Core.Rights.Data.Right, DALRITRO.Core.Rights.Data.UserGroup> Rights 
		{ 
			get 
			{
				// Same pattern for Rights; Right.OwningGroups holds the other side.
				if (_rights == null)
					_rights = new PersistableList<DALRITRO.Core.Rights.Domain.Right, DALRITRO.Core.Rights.Data.Right, DALRITRO.Core.Rights.Data.UserGroup>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.Right>>("Rights"), this, "Rights");
				return _rights;
			}
		}
    }
}
