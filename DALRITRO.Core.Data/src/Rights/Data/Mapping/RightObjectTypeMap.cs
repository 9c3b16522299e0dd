/*
 * Fluent NHibernate mapping of RightObjectType. It maps the common persistent columns, name and
 * description, and three collections loaded in batches of 50.
 */
using FluentNHibernate.Mapping;
using DALRITRO.Core.Data.Mapping;

namespace DALRITRO.Core.Rights.Data.Mapping
{
    public class RightObjectTypeMap: ClassMap<RightObjectType>
    {
        public RightObjectTypeMap()
        {
            Table("_SWC_T_RightObjectType");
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
            Map(x => x.Description).Column("Description").Length(100000);
            Map(x => x.Name).Column("Name");
			// RightObjects are found through HasRightObjectType_fk in the right object table,
			// matching the association name on RightObject.RightObjectType.
			HasMany(x => x.RightObjects).KeyColumn("HasRightObjectType_fk")
			     .BatchSize(50);
			HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none") .BatchSize(50);
			// AccessRights uses _SWC_A_HasAccessRight and is not inverse, so rows in that table
			// are written from this side.
			HasManyToMany(x => x.AccessRights).Table("_SWC_A_HasAccessRight").ParentKeyColumn("__NoNameTargetEnd___fk").ChildKeyColumn("AccessRights_fk") .BatchSize(50);
		}
	}
}
