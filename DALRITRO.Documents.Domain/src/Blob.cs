using System;
using DALRITRO.Documents.Data;
using DALDAREL.NH.Base;

namespace DALRITRO.Documents.Domain
{
    /// <summary>
    /// Holds a document's binary content apart from the Document itself, so document metadata can
    /// be handled without carrying the bytes.
    /// </summary>
    [Serializable]
    public class Blob : AbstractBusinessObject
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Blob():this(new DALRITRO.Documents.Data.Blob(),true)
        { 
        }

        /// <summary>
        /// Don't add any logic to this constructor.
        /// </summary>
        /// <param name="persistentObject">
        /// Persistent object instance.
        /// </param>
        /// <param name="isNewObject">
        /// A flag to indicate if the object is a new created one or not.
        /// </param>
        public Blob(IPersistentObject persistentObject,bool isNewObject) : base(persistentObject,isNewObject)
        { 
        }

        /// <summary>
        /// Raw file content; nothing here checks it against Document.Size.
        /// </summary>
        public byte[] Content
        {
            get { return GetPropertyValue<byte[]>("Content"); }
            set { SetPropertyValue<byte[]>("Content", value); }
        }

        /// <summary>
        /// Link back to the document whose content this is.
        /// </summary>
        public Document Document
        {
            get { return GetPropertyValue<Document>("Document"); }
            set { SetPropertyValue<Document>("Document", value); }
        }
    }
}
