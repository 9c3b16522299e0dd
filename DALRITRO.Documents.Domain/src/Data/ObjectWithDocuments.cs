/*
 * Gives a named object one document group, which ObjectWithDocumentsMap stores through the
 * HasDocumentGroup_fk column.
 */
using System;
using DALDAREL.NH.Base;
using DALRITRO.Core.Data;

namespace DALRITRO.Documents.Data
{
    /// <summary>
    /// Named object owning a document group.
    /// </summary>
    [Serializable]
    [BusinessType("DALRITRO.Documents.Domain.ObjectWithDocuments")]
    public class ObjectWithDocuments : NamedObject
    {
        /// <summary>
        /// This association name matches the mapped HasDocumentGroup_fk column.
        /// </summary>
        [AssociationName("HasDocumentGroup")]
        public virtual DocumentGroup DocumentGroup { get; set; }
    }
}
