/*
 * Domain wrapper for a kind of right object, grouping the RightObject instances of that kind and
 * the AccessRight entries that apply to it. It holds no scalar values beyond those of NamedObject,
 * so a new instance starts named "New RightObjectType". Both lists are fetched by name from the
 * base class and wrapped once, on first read.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.RightObjectType
    /// </summary>
    [Serializable]
    public class RightObjectType : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public RightObjectType() : this(new DALRITRO.Core.Rights.Data.RightObjectType(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public RightObjectType(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}

		/// <summary>
		/// Null until RightObjects is read; each RightObject points back through its own
		/// RightObjectType property, stored under a separate key.
		/// </summary>
		private PersistableList<DALRITRO.Core.Rights.Domain.RightObject, DALRITRO.Core.Rights.Data.RightObject, DALRITRO.Core.Rights.Data.RightObjectType> _rightObjects;

		public PersistableList<DALRITRO.Core.Rights.Domain.RightObject, DALRITRO.Core.Rights.Data.RightObject, DALRITRO.Core.Rights.Data.RightObjectType> RightObjects 
		{ 
			get 
			{
				if (_rightObjects == null)
					_rightObjects = new PersistableList<DALRITRO.Core.Rights.Domain.RightObject, DALRITRO.Core.Rights.Data.RightObject, DALRITRO.Core.Rights.Data.RightObjectType>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.RightObject>>("RightObjects"), this, "RightObjects");
				return _rightObjects;
			}
		}

		private PersistableList<DALRITRO.Core.Rights.Domain.AccessRight, DALRITRO.Core.Rights.Data.AccessRight, DALRITRO.Core.Rights.Data.RightObjectType> _accessRights;

		public PersistableList<DALRITRO.Core.Rights.Domain.AccessRight, DALRITRO.Core.Rights.Data.AccessRight, DALRITRO.Core.Rights.Data.RightObjectType> AccessRights 
		{ 
			get 
			{
				// Built from the base list under "AccessRights" with this type as owner; the
				// cached wrapper is returned on every later read.
				if (_accessRights == null)
					_accessRights = new PersistableList<DALRITRO.Core.Rights.Domain.AccessRight, DALRITRO.Core.Rights.Data.AccessRight, DALRITRO.Core.Rights.Data.RightObjectType>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.AccessRight>>("AccessRights"), this, "AccessRights");
				return _accessRights;
			}
		}
    }
}
