/*
 * Domain wrapper linking a Role to a project, with direct Users and Groups lists. It derives from
 * AbstractBusinessObject rather than NamedObject, so it has no Name and no default name on
 * creation. Values are read and written by name through the base class. Each list is wrapped
 * lazily on first read and then kept in a field.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.ProjectRole
    /// </summary>
    [Serializable]
    public class ProjectRole : AbstractBusinessObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public ProjectRole() : this(new DALRITRO.Core.Rights.Data.ProjectRole(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public ProjectRole(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// ProjectId and Project are kept under separate keys; setting one does not update the
        /// other in this class.
        /// </summary>
        public string ProjectId
        {
            get
            {
				return GetPropertyValue<string>("ProjectId");
            }
            set
            {
				SetPropertyValue<string>("ProjectId", value);
            }
        }
        /// <summary>
        /// Typed as NamedObject, so any NamedObject subclass can be assigned; the base store
        /// returns it as that type.
        /// </summary>
        public DALRITRO.Core.Domain.NamedObject Project
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Domain.NamedObject>("Project");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Domain.NamedObject>("Project", value);
            }
        }
        public DALRITRO.Core.Rights.Domain.Role Role
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Rights.Domain.Role>("Role");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Rights.Domain.Role>("Role", value);
            }
        }

		/// <summary>
		/// Null until Users is first read; after that it holds the only wrapper this object hands
		/// out.
		/// </summary>
		private PersistableList<DALRITRO.Core.Domain.User, DALRITRO.Core.Data.User, DALRITRO.Core.Rights.Data.ProjectRole> _users;

		public PersistableList<DALRITRO.Core.Domain.User, DALRITRO.Core.Data.User, DALRITRO.Core.Rights.Data.ProjectRole> Users 
		{ 
			get 
			{
				if (_users == null)
					_users = new PersistableList<DALRITRO.Core.Domain.User, DALRITRO.Core.Data.User, DALRITRO.Core.Rights.Data.ProjectRole>(GetPropertyValue<IList<DALRITRO.Core.Data.User>>("Users"), this, "Users");
				return _users;
			}
		}

		private PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Rights.Data.ProjectRole> _groups;

		public PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Rights.Data.ProjectRole> Groups 
		{ 
			get 
			{
				// Wraps the base list under "Groups" with this role assignment as owner; later
				// reads skip the base and return the cached wrapper.
				if (_groups == null)
					_groups = new PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Rights.Data.ProjectRole>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.UserGroup>>("Groups"), this, "Groups");
				return _groups;
			}
		}
    }
}
