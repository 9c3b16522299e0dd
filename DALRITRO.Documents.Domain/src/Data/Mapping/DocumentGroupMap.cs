/*
 * Maps DocumentGroup as a subclass in its own table; SubGroups and ParentGroup use the same column
 * HasSubGroups_fk, the two sides of one parent link.
 */
using FluentNHibernate.Mapping;

namespace DALRITRO.Documents.Data.Mapping
{
    public class DocumentGroupMap : SubclassMap<DocumentGroup>
    {
        public DocumentGroupMap()
        {
            Table("_SWC_T_DocumentGroup");
            HasMany(x => x.SubGroups).KeyColumn("HasSubGroups_fk").BatchSize(50);
            References(x => x.ParentGroup).Column("HasSubGroups_fk");
            HasMany(x => x.Documents).KeyColumn("HasDocuments_fk").BatchSize(50);
        }
    }
}
