/*
 * NHibernate mapping of SystemSetting onto _SWC_T_SystemSetting. It maps the common persistent
 * columns, the category, key and value strings, and the inherited name and description. The
 * Categories collection is keyed by CategoriesedByObject_id with no foreign key.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class SystemSettingMap : ClassMap<SystemSetting>
    {
        public SystemSettingMap()
        {
    		Table("_SWC_T_SystemSetting");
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

			Map(x => x.SettingCategory).Column("SettingCategory");
			Map(x => x.SettingKey).Column("SettingKey");
			Map(x => x.SettingValue).Column("SettingValue");
			// The 100000 length makes schema generation give Description a large text column;
			// SettingValue keeps the default string length.
			Map(x => x.Description).Column("Description").Length(100000);
			Map(x => x.Name).Column("Name");

			// N->N
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);
		}
    }
}
