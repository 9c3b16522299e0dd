/*
 * NHibernate mapping of User onto _SWC_T_User. It maps the common persistent columns, account and
 * profile fields, the Categories collection, and group membership through the _SWC_A_HasMember
 * join table. Groups is the inverse side, so link rows are written from the UserGroup end, and
 * changes made only to User.Groups are not saved.
 */
using System;
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Data.Mapping
{
    public class UserMap : ClassMap<User>
    {
        public UserMap()
        {
    		Table("_SWC_T_User");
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

			Map(x => x.IsSynchronized);
			Map(x => x.Email).Column("Email");
			Map(x => x.IsSigningUserForCalculationMode).Column("IsSigningUserForCalculationMode");
			Map(x => x.Password).Column("Password");
			Map(x => x.Username).Column("Username");
			Map(x => x.Description).Column("Description").Length(100000);
			Map(x => x.Name).Column("Name");

			// n:m
			HasMany(x => x.Categories)
				.KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none")
				 .BatchSize(50);

			// n:m
			HasManyToMany(x => x.Groups)
				.Table("_SWC_A_HasMember")
				.ParentKeyColumn("Users_fk")
				.ChildKeyColumn("Groups_fk")
				.Inverse()
				 .BatchSize(50);

			Map(x => x.IsInactive).Column("IsInactive");

			// The hash, work factor and salt columns end in an underscore, which hand-written SQL
			// against this table must match.
			Map(x => x.PasswordHash).Column("PasswordHash_");
			Map(x => x.PasswordWorkFactor).Column("PasswordWorkFactor_");
			Map(x => x.PasswordSalt).Column("PasswordSalt_");
		}
    }
}
