using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    /// <summary>
    /// Maps Category to its table. The audit columns and CommitCounter match every other map here.
    /// </summary>
    public class CategoryMap : ClassMap<Category>
    {
        public CategoryMap()
        {
    		Table("_SWC_T_Category");
    		// Loads up to 50 lazy categories in one query instead of one query each.
    		BatchSize(50);

            Id(x => x.Id);

            // Optimistic locking: an update whose CommitCounter no longer matches the row fails
            // instead of overwriting it.
            Version(x => x.CommitCounter);
			
			Map(x => x.ObjectState);
			Map(x => x.Revision);
			Map(x => x.Version);
			Map(x => x.CreatedAt);
			Map(x => x.CreatedBy);
			Map(x => x.ModifiedAt);
			Map(x => x.ModifiedBy);
			Map(x => x.Class);
			Map(x => x.MaxVersion);
			Map(x => x.VersionKind);
			Map(x => x.IsActiveVersion);

			// The large length makes the column hold long text instead of a short string type.
			Map(x => x.Description).Column("Description").Length(100000);
			Map(x => x.Name).Column("Name");

			// 1->N
			HasMany(x => x.CategoryObjects)
				.KeyColumn("Categorieses_fk")
				 .BatchSize(50);

			// 1->N
			HasMany(x => x.SubCategories)
				.KeyColumn("HasSubCategories_fk")
				 .BatchSize(50);

			// N->1
			References(x => x.ParentCategory)
				.Column("HasSubCategories_fk");

			// N->N: keyed by the id column of CategoryObject.Object, which can name a row of any
			// table, so the column gets no foreign key.
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);
		}
    }
}
