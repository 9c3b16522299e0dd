/*
 * Persistent named right with a grouping and a string system key. It holds three collections: the
 * granted access rights that fall under it, and the user groups and roles that own it.
 */
using System;
using System.Collections.Generic;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.Right")]
    public class Right : NamedObject
    {
        #region Properties

        public virtual GroupingEnum Grouping { get; set; }
        public virtual string SystemKey { get; set; }

        /// <summary>
        /// The GrandedAccessRights that fall under this right.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasGrandedAccessRight")]
        public virtual IList<GrandedAccessRight> GrandedAccessRight
        {
            get { return _grandedAccessRight; }
            set { _grandedAccessRight = value; }
        }

        /// <summary>
        /// OwningGroups and OwningRoles are the other ends of UserGroup.Rights and Role.Rights.
        /// They are mapped inverse, so adding to them here does not by itself store the link.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasRight")]
        public virtual IList<UserGroup> OwningGroups
        {
            get { return _owningGroups; }
            set { _owningGroups = value; }
        }

        [DALDAREL.NH.Base.AssociationName("HasRoleRights")]
        public virtual IList<Role> OwningRoles
        {
            get { return _owningRoles; }
            set { _owningRoles = value; }
        }

        #endregion

        #region fields

        /// <summary>
        /// Each list starts empty, so a new right can be filled before it is saved without null
        /// checks.
        /// </summary>
        private IList<GrandedAccessRight> _grandedAccessRight = new List<GrandedAccessRight>();
        private IList<UserGroup> _owningGroups = new List<UserGroup>();
        private IList<Role> _owningRoles = new List<Role>();

        #endregion
    }
}
