/*
 * NHibernate mapping of UserFavorite onto _SWC_T_UserFavorite. It maps the common persistent
 * columns, the home flag, two long text fields, and the name and description. It adds a
 * FavoriteByUser_fk foreign key to the owning user and the Categories collection.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class UserFavoriteMap : ClassMap<UserFavorite>
    {
        public UserFavoriteMap()
        {
    		Table("_SWC_T_UserFavorite");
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

			Map(x => x.IsHomeFavorite).Column("IsHomeFavorite");
			// ObjectData, PresentationData and Description all get length 100000, so their columns
			// are sized for long text rather than the default string length.
			Map(x => x.ObjectData).Column("ObjectData").Length(100000);
			Map(x => x.PresentationData).Column("PresentationData").Length(100000);
			Map(x => x.Description).Column("Description").Length(100000);
			Map(x => x.Name).Column("Name");

			// n:1
			References(x => x.User)
				.Column("FavoriteByUser_fk");

			// N->N
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);
		}
    }
}
