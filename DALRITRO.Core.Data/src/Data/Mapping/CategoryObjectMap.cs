/*
 * NHibernate mapping of CategoryObject onto _SWC_T_CategoryObject. Object is an any-reference
 * stored as a string id plus a type string, so it can point at a row of any table. Every entity
 * map keys its Categories collection on that same CategoriesedByObject_id column.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class CategoryObjectMap : ClassMap<CategoryObject>
    {
        public CategoryObjectMap()
        {
    		Table("_SWC_T_CategoryObject");
    		BatchSize(50);

            Id(x => x.Id);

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

			// n:1
			ReferencesAny(x => x.Object)
				.EntityIdentifierColumn("CategoriesedByObject_id")
				.EntityTypeColumn("CategoriesedByObject_type")
				.IdentityType<System.String>()
				.MetaType<string>();

			// n:1
			References(x => x.Category)
				.Column("Categorieses_fk");
		}
    }
}
