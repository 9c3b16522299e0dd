/*
 * NHibernate mapping of LogEntry onto _SWC_T_LogEntry. It maps the common persistent columns and
 * the change fields. It stores an any-reference to the changed object as a string id plus a type
 * string. It adds a foreign key to the acting user and the inherited Categories collection.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class LogEntryMap : ClassMap<LogEntry>
    {
        public LogEntryMap()
        {
    		Table("_SWC_T_LogEntry");
    		BatchSize(50);

            Id(x => x.Id);

            // CommitCounter is the optimistic-locking version, so an update made from a stale copy
            // fails instead of overwriting newer data.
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

			Map(x => x.ChangeRevision).Column("ChangeRevision");
			Map(x => x.ChangeTime).Column("ChangeTime");
			Map(x => x.ChangeType).Column("ChangeType");
			Map(x => x.Name).Column("Name");
			Map(x => x.UserName).Column("UserName");
			Map(x => x.Value).Column("Value").Length(100000);

			// n:1
			ReferencesAny(x => x.ChangedObject)
				.EntityIdentifierColumn("ChangedObject_id")
				.EntityTypeColumn("ChangedObject_type")
				.IdentityType<System.String>()
				.MetaType<string>();

			// n:1
			References(x => x.User)
				.Column("ChangeByUser_fk");

			// N->N
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);
		}
    }
}
