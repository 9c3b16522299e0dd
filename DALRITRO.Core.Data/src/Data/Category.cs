/*
 * Persistent category forming a tree through a parent reference and a child list, and holding the
 * CategoryObject rows that attach objects of any entity type to it.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.Category")]
    public class Category : NamedObject
    {


        private IList<CategoryObject> _categoryObjects = new List<CategoryObject>();
        /// <summary>
        /// CategoryMap keys this child list on the same HasSubCategories_fk column as
        /// ParentCategory, so a child's parent and its place in this list come from one value.
        /// </summary>
        private IList<Category> _subCategories = new List<Category>();

        [AssociationName("Categorieses")]
        public virtual IList<CategoryObject> CategoryObjects
        {
            get { return _categoryObjects; }
            set { _categoryObjects = value; }
        }
        /// <summary>
        /// Contains children categories
        /// </summary>
        [AssociationName("HasSubCategories")]
        public virtual IList<Category> SubCategories
        {
            get { return _subCategories; }
            set { _subCategories = value; }
        }
        /// <summary>
        /// Contains parent category
        /// </summary>
        [AssociationName("HasSubCategories")]
        public virtual Category ParentCategory { get; set; }
    }
}
