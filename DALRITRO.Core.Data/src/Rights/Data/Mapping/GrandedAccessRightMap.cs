/*
 * Fluent NHibernate mapping of GrandedAccessRight, with the common persistent columns and
 * CommitCounter as the NHibernate version.
 */
using FluentNHibernate.Mapping;

namespace DALRITRO.Core.Rights.Data.Mapping
{
    public class GrandedAccessRightMap: ClassMap<GrandedAccessRight>
    {
        public GrandedAccessRightMap()
        {
            Table("_SWC_T_GrandedAccessRight");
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
			// Each reference is a many-to-one foreign key. HasGrandedAccessRight_fk is also the
			// key column that RightMap uses for its GrandedAccessRight collection, so both ends
			// share one column.
			References(x => x.AccessRight).Column("GrandsAccessRight_fk");
			References(x => x.RightObject).Column("HasRightObject_fk");
			References(x => x.Right).Column("HasGrandedAccessRight_fk");
        }
    }
}
