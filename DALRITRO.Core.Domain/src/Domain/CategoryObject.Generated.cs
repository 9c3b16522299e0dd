using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.CategoryObject
    /// </summary>
    [Serializable]
    public class CategoryObject : AbstractBusinessObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public CategoryObject() : this(new DALRITRO.Core.Data.CategoryObject(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public CategoryObject(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Object side of the link between an object and a category.
        /// </summary>
        public DALRITRO.Core.Domain.BaseObject Object
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Domain.BaseObject>("Object");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Domain.BaseObject>("Object", value);
            }
        }
        /// <summary>
        /// Category side of the link. Together with Object, each CategoryObject records one
        /// membership of an object in a category.
        /// </summary>
        public DALRITRO.Core.Domain.Category Category
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Domain.Category>("Category");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Domain.Category>("Category", value);
            }
        }
    }
}
