using System;
using DALDAREL.NH.Base;
using DALRITRO.Core.Data;

namespace DALRITRO.Documents.Data
{
    /// <summary>
    /// Document metadata; the content is stored in Blob.
    /// </summary>
    [Serializable]
    [BusinessType("DALRITRO.Documents.Domain.Document")]
    public class Document : NamedObject
    {
        public virtual DocumentType DocType { get; set; }
        public virtual string Extension { get; set; }
        public virtual int Size { get; set; }
    }
}
