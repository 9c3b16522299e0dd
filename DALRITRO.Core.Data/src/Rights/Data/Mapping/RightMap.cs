/*
 * Fluent NHibernate mapping of Right. It maps the common persistent columns, its own system key,
 * grouping and synchronization flag, and four collections loaded in batches of 50.
 */
using FluentNHibernate.Mapping;
using DALRITRO.Core.Data.Mapping;

namespace DALRITRO.Core.Rights.Data.Mapping
{
    public class RightMap: ClassMap<Right>
    {
        public RightMap()
        {
            Table("_SWC_T_Right");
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
            Map(x => x.SystemKey);
            Map(x => x.IsSynchronized);
			Map(x => x.Grouping).Column("Grouping");
            Map(x => x.Description).Column("Description").Length(100000);
            Map(x => x.Name).Column("Name");
			// GrandedAccessRight is a one-to-many keyed by HasGrandedAccessRight_fk in the granted
			// access right table, the same column that GrandedAccessRightMap maps for its Right
			// reference.
			HasMany(x => x.GrandedAccessRight).KeyColumn("HasGrandedAccessRight_fk")
			     .BatchSize(50);
			HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none") .BatchSize(50);
			// OwningGroups and OwningRoles are inverse, so NHibernate writes no rows to
			// _SWC_A_HasRight or _SWC_A_HasRoleRights from this side; editing only these lists on
			// a Right does not store the link.
			HasManyToMany(x => x.OwningGroups).Table("_SWC_A_HasRight").ParentKeyColumn("Rights_fk").ChildKeyColumn("OwningGroups_fk").Inverse() .BatchSize(50);
			HasManyToMany(x => x.OwningRoles).Table("_SWC_A_HasRoleRights").ParentKeyColumn("Rights_fk").ChildKeyColumn("OwningRoles_fk").Inverse() .BatchSize(50);
		}
	}
}
