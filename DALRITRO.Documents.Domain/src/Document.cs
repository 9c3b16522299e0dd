using System;
using DALRITRO.Documents.Data;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;

namespace DALRITRO.Documents.Domain
{
    /// <summary>
    /// Document metadata; the binary content lives in Blob and points back here.
    /// </summary>
    [Serializable]
    public class Document : NamedObject
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Document():this(new DALRITRO.Documents.Data.Document(),true)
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
        public Document(IPersistentObject persistentObject,bool isNewObject) : base(persistentObject,isNewObject)
        { 
        }

        public DocumentType DocType
        {
            get { return GetPropertyValue<DocumentType>("DocType"); }
            set { SetPropertyValue<DocumentType>("DocType", value); }
        }

        /// <summary>
        /// File extension as stored; no format is enforced here.
        /// </summary>
        public string Extension
        {
            get { return GetPropertyValue<string>("Extension"); }
            set { SetPropertyValue<string>("Extension", value); }
        }

        /// <summary>
        /// Size as an int, so values above int.MaxValue (about 2 GB) cannot be held.
        /// </summary>
        public int Size
        {
            get { return GetPropertyValue<int>("Size"); }
            set { SetPropertyValue<int>("Size", value); }
        }
    }
}
