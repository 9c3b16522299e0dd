/*
 * NHibernate mapping of SynchSettings onto _SWC_T_SynchSettings: the common persistent columns,
 * the two revision counters, and the Categories collection keyed by the shared
 * CategoriesedByObject_id column.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class SynchSettingsMap : ClassMap<SynchSettings>
    {
        public SynchSettingsMap()
        {
    		Table("_SWC_T_SynchSettings");
    		// With batch size 50, NHibernate loads up to 50 pending proxies of this class in one
    		// query rather than one query each.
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

			Map(x => x.CurrentSystemRevision).Column("CurrentSystemRevision");
			Map(x => x.LastSynchRevision).Column("LastSynchRevision");

			// N->N
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);
		}
    }
}
