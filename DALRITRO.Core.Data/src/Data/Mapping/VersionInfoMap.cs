/*
 * NHibernate mapping of VersionInfo onto _SWC_T_VersionInfo: the common persistent columns, the
 * version string, the inherited name and description, and the Categories collection.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class VersionInfoMap : ClassMap<VersionInfo>
    {
        public VersionInfoMap()
        {
    		Table("_SWC_T_VersionInfo");
    		BatchSize(50);

            Id(x => x.Id);

            // CommitCounter is NHibernate's concurrency version, while the Version property below
            // is mapped as an ordinary column.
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

			Map(x => x.VersionString).Column("VersionString");
			Map(x => x.Description).Column("Description").Length(100000);
			Map(x => x.Name).Column("Name");

			// N->N
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);
		}
    }
}
