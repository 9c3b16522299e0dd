/*
 * Persistent named role with a grouping, the project roles that assign it, and the rights it
 * holds.
 */
using System;
using System.Collections.Generic;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.Role")]
    public class Role : NamedObject
    {
        #region Properties
        public virtual GroupingEnum Grouping { get; set; }

        /// <summary>
        /// ProjectRoles shares the HasAssignedRole association with ProjectRole.Role, which is the
        /// other end of that link.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasAssignedRole")]
        public virtual IList<ProjectRole> ProjectRoles { 
            get { return _projectRoles; } 
            set { _projectRoles = value; }
        }

        [DALDAREL.NH.Base.AssociationName("HasRoleRights")]
        public virtual IList<Right> Rights
        {
            get { return _rights; }
            set { _rights = value; }
        }

        #endregion

        #region fields

        /// <summary>
        /// Both lists start empty, so a new role needs no null checks before items are added.
        /// </summary>
        private IList<ProjectRole> _projectRoles = new List<ProjectRole>();
        private IList<Right> _rights = new List<Right>();

        #endregion
    }
}
