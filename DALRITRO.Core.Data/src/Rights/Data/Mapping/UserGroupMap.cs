namespace DALRITRO.Core.Rights.Data.Mapping
{
    using FluentNHibernate.Mapping;

    /// <summary>
    /// The user group map.
    /// </summary>
    public class UserGroupMap : SubclassMap<UserGroup>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupMap" /> class.
        /// </summary>
        public UserGroupMap()
        {
            // Subclass rows join the base table by shared key.
            this.Table("_SWC_T_UserGroup");
            this.Map(x => x.IsAdmin).Column("IsAdmin");
            this.Map(x => x.IsSynchronized);
            this.Map(x => x.Type).Column("Type");
            // Membership rows live in _SWC_A_HasMember, keyed by group then user.
            this.HasManyToMany(x => x.Users).Table("_SWC_A_HasMember").ParentKeyColumn("Groups_fk").ChildKeyColumn("Users_fk").BatchSize(50);
            // Group rights use _SWC_A_HasRight, a separate table from role rights.
            this.HasManyToMany(x => x.Rights).Table("_SWC_A_HasRight").ParentKeyColumn("OwningGroups_fk").ChildKeyColumn("Rights_fk").BatchSize(50);
        }
    }
}
