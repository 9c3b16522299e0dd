/*
 * Holds the bytes of one document as a persistent object, linked to that Document through the
 * HasContent association.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Documents.Data
{
    /// <summary>
    /// Binary content of a document.
    /// </summary>
    [Serializable]
    [BusinessType("DALRITRO.Documents.Domain.Blob")]
    public class Blob : AbstractPersistentObject
    {
        public virtual byte[] Content { get; set; }

        [AssociationName("HasContent")]
        public virtual Document Document { get; set; }
    }
}
