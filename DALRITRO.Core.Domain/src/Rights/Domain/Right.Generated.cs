/*
 * Domain wrapper for a named right with a grouping level and a system key, plus the access grants
 * under it and the groups and roles that own it. Scalar values pass through the base class's named
 * store. Each of the three lists is wrapped once, on first read, with this right as owner and the
 * property name as key. Because it derives from NamedObject, a new Right starts with the name "New
 * Right".
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.Right
    /// </summary>
    [Serializable]
    public class Right : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public Right() : this(new DALRITRO.Core.Rights.Data.Right(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public Right(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// One of the GroupingEnum values System, Workspace or Project, stored as is; no rule here
        /// ties it to a role's Grouping.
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
        /// <summary>
        /// A string key, unlike AccessRight.SystemKey, which is an AccessRightEnum; the two
        /// properties have unrelated types.
        /// </summary>
        public string SystemKey
        {
            get
            {
				return GetPropertyValue<string>("SystemKey");
            }
            set
            {
				SetPropertyValue<string>("SystemKey", value);
            }
        }

		/// <summary>
		/// The field and property keep the singular name GrandedAccessRight although they hold a
		/// list, and the key string passed to the base is that same singular name.
		/// </summary>
		private PersistableList<DALRITRO.Core.Rights.Domain.GrandedAccessRight, DALRITRO.Core.Rights.Data.GrandedAccessRight, DALRITRO.Core.Rights.Data.Right> _grandedAccessRight;

		public PersistableList<DALRITRO.Core.Rights.Domain.GrandedAccessRight, DALRITRO.Core.Rights.Data.GrandedAccessRight, DALRITRO.Core.Rights.Data.Right> GrandedAccessRight 
		{ 
			get 
			{
				if (_grandedAccessRight == null)
					_grandedAccessRight = new PersistableList<DALRITRO.Core.Rights.Domain.GrandedAccessRight, DALRITRO.Core.Rights.Data.GrandedAccessRight, DALRITRO.Core.Rights.Data.Right>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.GrandedAccessRight>>("GrandedAccessRight"), this, "GrandedAccessRight");
				return _grandedAccessRight;
			}
		}

		/// <summary>
		/// OwningGroups and OwningRoles follow the same cache-on-first-read pattern; the Rights
		/// list of each element type is a distinct property on the other side.
		/// </summary>
		private PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Rights.Data.Right> _owningGroups;

		public PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Rights.Data.Right> OwningGroups 
		{ 
			get 
			{
				if (_owningGroups == null)
					_owningGroups = new PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Rights.Data.Right>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.UserGroup>>("OwningGroups"), this, "OwningGroups");
				return _owningGroups;
			}
		}

		private PersistableList<DALRITRO.Core.Rights.Domain.Role, DALRITRO.Core.Rights.Data.Role, DALRITRO.Core.Rights.Data.Right> _owningRoles;

		public PersistableList<DALRITRO.Core.Rights.Domain.Role, DALRITRO.Core.Rights.Data.Role, DALRITRO.Core.Rights.Data.Right> OwningRoles 
		{ 
			get 
			{
				if (_owningRoles == null)
					_owningRoles = new PersistableList<DALRITRO.Core.Rights.Domain.Role, DALRITRO.Core.Rights.Data.Role, DALRITRO.Core.Rights.Data.Right>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.Role>>("OwningRoles"), this, "OwningRoles");
				return _owningRoles;
			}
		}
    }
}
