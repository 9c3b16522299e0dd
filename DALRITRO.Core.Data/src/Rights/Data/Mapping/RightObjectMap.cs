/*
 * Tells NHibernate how RightObject rows are stored: the shared audit and version columns, an
 * Active flag, text fields, a link to the object's RightObjectType and its categories.
 */
using FluentNHibernate.Mapping;
using DALRITRO.Core.Data.Mapping;

namespace DALRITRO.Core.Rights.Data.Mapping
{
    /// <summary>
    /// Maps protected objects to _SWC_T_RightObject.
    /// </summary>
    public class RightObjectMap: ClassMap<RightObject>
    {
        public RightObjectMap()
        {
            Table("_SWC_T_RightObject");
            BatchSize(50);
            Id(x => x.Id);
            // Each commit bumps CommitCounter, so saving an object loaded before another commit
            // fails instead of overwriting it.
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
            Map(x => x.Active).Column("Active");
			Map(x => x.SystemKey).Column("SystemKey");
            Map(x => x.Description).Column("Description").Length(100000);
            Map(x => x.Name).Column("Name");
			// Column shared with RightObjectTypeMap's HasMany; both must keep this name.
			References(x => x.RightObjectType).Column("HasRightObjectType_fk");
			// Other rights maps key categories by this same CategoriesedByObject_id column, and
			// the constraint name none stops NHibernate from creating a foreign key to just one
			// table.
			HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none") .BatchSize(50);
		}
	}
}
