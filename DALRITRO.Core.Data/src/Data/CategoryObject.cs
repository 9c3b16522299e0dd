/*
 * Link row pairing one category with one object of any persistent type, forming the many-to-many
 * between BaseObject and Category.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.CategoryObject")]
    public class CategoryObject : AbstractPersistentObject
    {
        [AssociationName("CategoriesedByObject")]
        public virtual BaseObject Object { get; set; }
        [AssociationName("Categorieses")]
        public virtual Category Category { get; set; }
    }
}
