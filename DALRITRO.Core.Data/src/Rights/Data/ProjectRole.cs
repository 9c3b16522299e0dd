/*
 * Persistent assignment of a Role within a project to sets of users and user groups. The project
 * is kept both as a ProjectId string and as a NamedObject reference.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.ProjectRole")]
    public class ProjectRole : AbstractPersistentObject
    {
        #region Properties

        /// <summary>
        /// ProjectId is mapped to its own column, separate from the identifier column of the
        /// Project reference, and nothing here keeps the two values in step.
        /// </summary>
        public virtual string ProjectId { get; set; }

        [DALDAREL.NH.Base.AssociationName("HasAssignedProjectObject")]
        public virtual NamedObject Project { get; set; }

        [DALDAREL.NH.Base.AssociationName("HasAssignedRole")]
        public virtual Role Role { get; set; }

        [DALDAREL.NH.Base.AssociationName("HasProjectRoleMembers")]
        public virtual IList<User> Users
        {
            get { return _users; }
            set { _users = value; }
        }

        [DALDAREL.NH.Base.AssociationName("HasProjectRoleGroups")]
        public virtual IList<UserGroup> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        #endregion

        #region fields

        /// <summary>
        /// The lists start empty, so a new project role can be filled without null checks;
        /// NHibernate may replace them through the setters when it loads the object.
        /// </summary>
        private IList<User> _users = new List<User>();
        private IList<UserGroup> _groups = new List<UserGroup>();

        #endregion
    }
}
