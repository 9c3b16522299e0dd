/*
 * Maps Blob to its own table, with CommitCounter as the NHibernate version column for optimistic
 * locking and each audit property as a plain column.
 */
using FluentNHibernate.Mapping;

namespace DALRITRO.Documents.Data.Mapping
{
    public class BlobMap : ClassMap<Blob>
    {
        public BlobMap()
        {
            Table("_SWC_T_Blob");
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
            // int.MaxValue as the length lets the column hold large binary content.
            Map(x => x.Content).Column("Content").Length(int.MaxValue);
            References(x => x.Document).Column("HasContent_fk");
        }
    }
}
