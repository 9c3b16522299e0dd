/*
 * Domain wrapper for a named role with a grouping level, the project assignments that use it and
 * the rights it holds. A new Role gets the default name "New Role" from NamedObject. The Grouping
 * value passes through the base class's named store, and both lists are wrapped lazily on first
 * read and then cached in fields.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.Role
    /// </summary>
    [Serializable]
    public class Role : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public Role() : this(new DALRITRO.Core.Rights.Data.Role(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public Role(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Same GroupingEnum as Right.Grouping; no code here requires a role's rights to share its
        /// grouping.
        /// </summary>
        public GroupingEnum Grouping
        {
            get
            {
				return GetPropertyValue<GroupingEnum>("Grouping");
            }
            set
            {
				SetPropertyValue<GroupingEnum>("Grouping", value);
            }
        }

		private PersistableList<DALRITRO.Core.Rights.Domain.ProjectRole, DALRITRO.Core.Rights.Data.ProjectRole, DALRITRO.Core.Rights.Data.Role> _projectRoles;

		public PersistableList<DALRITRO.Core.Rights.Domain.ProjectRole, DALRITRO.Core.Rights.Data.ProjectRole, DALRITRO.Core.Rights.Data.Role> ProjectRoles 
		{ 
			get 
			{
				// Wraps the base list under "ProjectRoles"; each ProjectRole refers back through
				// its Role property, a separate key on that side.
				if (_projectRoles == null)
					_projectRoles = new PersistableList<DALRITRO.Core.Rights.Domain.ProjectRole, DALRITRO.Core.Rights.Data.ProjectRole, DALRITRO.Core.Rights.Data.Role>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.ProjectRole>>("ProjectRoles"), this, "ProjectRoles");
				return _projectRoles;
			}
		}

		private PersistableList<DALRITRO.Core.Rights.Domain.Right, DALRITRO.Core.Rights.Data.Right, DALRITRO.Core.Rights.Data.Role> _rights;

		public PersistableList<DALRITRO.Core.Rights.Domain.Right, DALRITRO.Core.Rights.Data.Right, DALRITRO.Core.Rights.Data.Role> Rights 
		{ 
			get 
			{
				// Same lazy wrapper for Rights; Right.OwningRoles is the list on the other side.
				if (_rights == null)
					_rights = new PersistableList<DALRITRO.Core.Rights.Domain.Right, DALRITRO.Core.Rights.Data.Right, DALRITRO.Core.Rights.Data.Role>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.Right>>("Rights"), this, "Rights");
				return _rights;
			}
		}
    }
}
