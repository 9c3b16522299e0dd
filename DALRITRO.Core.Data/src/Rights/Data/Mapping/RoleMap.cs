/*
 * Maps the Role entity to the _SWC_T_Role table with FluentNHibernate, along with its project
 * roles, categories and rights collections.
 */
namespace DALRITRO.Core.Rights.Data.Mapping
{
    using FluentNHibernate.Mapping;

    public class RoleMap : ClassMap<Role>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RoleMap" /> class.
        /// </summary>
        public RoleMap()
        {
            this.Table("_SWC_T_Role");
            this.BatchSize(50);
            this.Id(x => x.Id);
            // CommitCounter is the optimistic concurrency version, which NHibernate checks and
            // increments on update; Version is mapped as a separate plain column.
            this.Version(x => x.CommitCounter);
            this.Map(x => x.ObjectState);
            this.Map(x => x.Revision);
            this.Map(x => x.Version);
            this.Map(x => x.CreatedAt);
            this.Map(x => x.CreatedBy);
            this.Map(x => x.ModifiedAt);
            this.Map(x => x.ModifiedBy);
            this.Map(x => x.Class);
            this.Map(x => x.MaxVersion);
            this.Map(x => x.VersionKind);
            this.Map(x => x.IsActiveVersion);
            this.Map(x => x.Grouping).Column("Grouping");
            // A length of 100000 allows descriptions well beyond NHibernate's default string
            // length of 255.
            this.Map(x => x.Description).Column("Description").Length(100000);
            this.Map(x => x.Name).Column("Name");
            // Inverse means the project role side owns HasAssignedRole_fk, so changing this
            // collection alone writes nothing.
            this.HasMany(x => x.ProjectRoles).KeyColumn("HasAssignedRole_fk").Inverse().BatchSize(50);
            // Not inverse, so the role side itself sets CategoriesedByObject_id when saving.
            this.HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none").BatchSize(50);
            this.HasManyToMany(x => x.Rights).Table("_SWC_A_HasRoleRights").ParentKeyColumn("OwningRoles_fk").ChildKeyColumn("Rights_fk").BatchSize(50);
        }
    }
}
