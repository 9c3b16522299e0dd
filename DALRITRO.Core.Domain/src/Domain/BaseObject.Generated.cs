using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.BaseObject
    /// </summary>
    [Serializable]
    public class BaseObject : AbstractBusinessObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public BaseObject() : this(new DALRITRO.Core.Data.BaseObject(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public BaseObject(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}

		/// <summary>
		/// Cached wrapper over the stored Categories collection; stays null until the Categories
		/// getter first runs.
		/// </summary>
		private PersistableList<DALRITRO.Core.Domain.CategoryObject, DALRITRO.Core.Data.CategoryObject, DALRITRO.Core.Data.BaseObject> _categories;

		/// <summary>
		/// Category links of this object as CategoryObject entries. The same list instance is
		/// returned on every call, so changes made through it are seen by every later caller.
		/// </summary>
		public PersistableList<DALRITRO.Core.Domain.CategoryObject, DALRITRO.Core.Data.CategoryObject, DALRITRO.Core.Data.BaseObject> Categories 
		{ 
			get 
			{
				// Lazy creation: the stored list is read and wrapped only once, on first access.
				// Later reads reuse the wrapper, which is passed this object and the property name
				// "Categories".
				if (_categories == null)
					_categories = new PersistableList<DALRITRO.Core.Domain.CategoryObject, DALRITRO.Core.Data.CategoryObject, DALRITRO.Core.Data.BaseObject>(GetPropertyValue<IList<DALRITRO.Core.Data.CategoryObject>>("Categories"), this, "Categories");
				return _categories;
			}
		}
    }
}
