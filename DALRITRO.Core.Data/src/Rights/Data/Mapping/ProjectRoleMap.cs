/*
 * Fluent NHibernate mapping of ProjectRole. It maps the common persistent columns, a plain
 * ProjectId column, a polymorphic project reference, a role foreign key and two many-to-many
 * member sets.
 */
using FluentNHibernate.Mapping;
using DALRITRO.Core.Data.Mapping;

namespace DALRITRO.Core.Rights.Data.Mapping
{
    public class ProjectRoleMap: ClassMap<ProjectRole>
    {
        public ProjectRoleMap()
        {
            Table("_SWC_T_ProjectRole");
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
            Map(x => x.ProjectId).Column("ProjectId");
			// Project can point to entities of different types, so an any-reference stores both
			// the entity type name and its identifier in two columns, each held as a string.
			ReferencesAny(x => x.Project)
							.EntityTypeColumn("HasAssignedProjectObject_type")
							.EntityIdentifierColumn("HasAssignedProjectObject_id")
							.IdentityType<string>()
							.MetaType<string>();
							
			References(x => x.Role).Column("HasAssignedRole_fk");
			// Users and Groups each use their own association table, keyed from the project role
			// side by __NoNameTargetEnd___fk.
			HasManyToMany(x => x.Users).Table("_SWC_A_HasProjectRoleMembers").ParentKeyColumn("__NoNameTargetEnd___fk").ChildKeyColumn("Users_fk") .BatchSize(50);
			HasManyToMany(x => x.Groups).Table("_SWC_A_HasProjectRoleGroups").ParentKeyColumn("__NoNameTargetEnd___fk").ChildKeyColumn("Groups_fk") .BatchSize(50);
		}
	}
}
