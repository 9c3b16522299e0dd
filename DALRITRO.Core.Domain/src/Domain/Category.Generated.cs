/*
 * Domain wrapper for a category that can be arranged in a tree and attached to objects. Its only
 * fields are cached list wrappers. Each scalar or reference value is read and written by name
 * through the base class's GetPropertyValue and SetPropertyValue. Each collection is wrapped once,
 * on first access.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.Category
    /// </summary>
    [Serializable]
    public class Category : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public Category() : this(new DALRITRO.Core.Data.Category(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public Category(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}

		/// <summary>
		/// Null until CategoryObjects is first read; after that it holds the one wrapper this
		/// object hands out.
		/// </summary>
		private PersistableList<DALRITRO.Core.Domain.CategoryObject, DALRITRO.Core.Data.CategoryObject, DALRITRO.Core.Data.Category> _categoryObjects;

		public PersistableList<DALRITRO.Core.Domain.CategoryObject, DALRITRO.Core.Data.CategoryObject, DALRITRO.Core.Data.Category> CategoryObjects 
		{ 
			get 
			{
				// The first read builds the wrapper from the list the base returns for the key
				// "CategoryObjects", passing this object as owner and the key again; every later
				// read returns that same instance without going back to the base.
				if (_categoryObjects == null)
					_categoryObjects = new PersistableList<DALRITRO.Core.Domain.CategoryObject, DALRITRO.Core.Data.CategoryObject, DALRITRO.Core.Data.Category>(GetPropertyValue<IList<DALRITRO.Core.Data.CategoryObject>>("CategoryObjects"), this, "CategoryObjects");
				return _categoryObjects;
			}
		}

		private PersistableList<DALRITRO.Core.Domain.Category, DALRITRO.Core.Data.Category, DALRITRO.Core.Data.Category> _subCategories;

		public PersistableList<DALRITRO.Core.Domain.Category, DALRITRO.Core.Data.Category, DALRITRO.Core.Data.Category> SubCategories 
		{ 
			get 
			{
				// Same lazy pattern as CategoryObjects; the element and owner types are both
				// Category, so a category's children are categories.
				if (_subCategories == null)
					_subCategories = new PersistableList<DALRITRO.Core.Domain.Category, DALRITRO.Core.Data.Category, DALRITRO.Core.Data.Category>(GetPropertyValue<IList<DALRITRO.Core.Data.Category>>("SubCategories"), this, "SubCategories");
				return _subCategories;
			}
		}
        /// <summary>
        /// Parent link of the tree, passed straight to the base store by name; nothing in this
        /// class relates it to SubCategories.
        /// </summary>
        public Category ParentCategory
        {
            get
            {
				return GetPropertyValue<Category>("ParentCategory");
            }
            set
            {
				SetPropertyValue<Category>("ParentCategory", value);
            }
        }
    }
}
