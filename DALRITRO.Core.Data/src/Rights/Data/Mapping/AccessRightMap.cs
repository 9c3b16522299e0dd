/*
 * Fluent NHibernate mapping of AccessRight to its table. It maps the common persistent object
 * columns, uses CommitCounter as the optimistic version, and loads in batches of 50.
 */
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Rights.Data.Mapping
{
    public class AccessRightMap: ClassMap<AccessRight>
    {
        public AccessRightMap()
        {
            Table("_SWC_T_AccessRight");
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
			Map(x => x.SystemKey).Column("SystemKey");
            Map(x => x.Description).Column("Description").Length(100000);
            Map(x => x.Name).Column("Name");
			// Categories are joined through CategoriesedByObject_id, the same key column used by
			// the Right and RightObjectType maps, with the foreign key constraint name set to
			// none.
			HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none") .BatchSize(50);
        }
    }
}
