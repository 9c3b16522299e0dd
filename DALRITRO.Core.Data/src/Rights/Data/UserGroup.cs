using System;
using System.Collections.Generic;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    /// <summary>
    /// A UserGroup represent a set of Users and a set of Rights 
    /// </summary>
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.UserGroup")]
    public class UserGroup : Category
    {

        /// <summary>
        /// The Users that are members of this UserGroup.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasMember")]
        public virtual IList<User> Users
        {
            get { return _users; }
            set { _users = value; }
        }


        /// <summary>
        /// The Rights that this UserGroup grants to its Users.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasRight")]
        public virtual IList<Right> Rights
        {
            get { return _rights; }
            set { _rights = value; }
        }

        /// <summary>
        /// Marks a group as administrative; the meaning is applied outside this class.
        /// </summary>
        public virtual bool IsAdmin { get; set; }


        public virtual UserGroupTypeEnum Type { get; set; }


        #region fields

        /// <summary>
        /// Member and right lists start empty instead of null, so a new group can be filled
        /// directly.
        /// </summary>
        private IList<User> _users = new List<User>();
        private IList<Right> _rights = new List<Right>();
        #endregion
    }
}
