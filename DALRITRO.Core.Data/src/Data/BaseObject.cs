/*
 * Root persistent class giving each derived entity a list of CategoryObject link rows that tie it
 * to categories.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.BaseObject")]
    public class BaseObject : AbstractPersistentObject
    {

        /// <summary>
        /// Starts empty, so a new object can take links before it is saved; the setter replaces the
        /// whole list.
        /// </summary>
        private IList<CategoryObject> _categories = new List<CategoryObject>();

        /// <summary>
        /// Contains entries that associates this table with Category.
        /// </summary>
        [AssociationName("CategoriesedByObject")]
        public virtual IList<CategoryObject> Categories
        {
            get { return _categories; }
            set { _categories = value; }
        }

    }
}
