/*
 * Maps ObjectWithDocuments to _SWC_T_ObjectWithDocuments with the same inherited columns as
 * DocumentMap, plus one many-to-one link to its document group.
 */
using FluentNHibernate.Mapping;

namespace DALRITRO.Documents.Data.Mapping
{
    public class ObjectWithDocumentsMap : ClassMap<ObjectWithDocuments>
    {
        public ObjectWithDocumentsMap()
        {
            Table("_SWC_T_ObjectWithDocuments");
            BatchSize(50);
            Id(x => x.Id);
            // As in DocumentMap, CommitCounter is the optimistic-concurrency version column.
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
            Map(x => x.Description).Column("Description").Length(100000);
            Map(x => x.Name).Column("Name");
            // The group is a many-to-one reference stored as a foreign key in HasDocumentGroup_fk,
            // so each object points to at most one group.
            References(x => x.DocumentGroup).Column("HasDocumentGroup_fk");
            HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none").BatchSize(50);
        }
    }
}
