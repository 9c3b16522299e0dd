/*
 * Maps Document to the _SWC_T_Document table: the inherited versioning and audit columns, then its
 * document type, extension and size, and a categories collection.
 */
using FluentNHibernate.Mapping;

namespace DALRITRO.Documents.Data.Mapping
{
    public class DocumentMap : ClassMap<Document>
    {
        public DocumentMap()
        {
            Table("_SWC_T_Document");
            BatchSize(50);
            Id(x => x.Id);
            // CommitCounter, not Version, is NHibernate's version column for optimistic
            // concurrency; Version is stored below as an ordinary column.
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
            Map(x => x.DocType).Column("DocType");
            Map(x => x.Extension).Column("Extension");
            Map(x => x.Size).Column("Size");
            // Length 100000 lets generated schemas size the column beyond NHibernate's default
            // string length.
            Map(x => x.Description).Column("Description").Length(100000);
            Map(x => x.Name).Column("Name");
            // Categories load in batches of 50, keyed by CategoriesedByObject_id, the same key
            // column ObjectWithDocumentsMap uses.
            HasMany(x => x.Categories).KeyColumn("CategoriesedByObject_id").ForeignKeyConstraintName("none").BatchSize(50);
        }
    }
}
