/*
 * Models a category node that forms a tree of groups: each group has child groups, a parent group
 * and a set of documents, all read through the base class's named property accessors. Both list
 * properties wrap the underlying data-layer lists in PersistableList wrappers that are created
 * lazily and cached in fields, so repeated reads return the same wrapper. When the group is
 * deleted, its documents are deleted with the same force flag.
 */
using System;
using DALRITRO.Core.Domain;
using DALRITRO.Documents.Data;
using DALDAREL.NH.Base;

namespace DALRITRO.Documents.Domain
{
    [Serializable]
    public class DocumentGroup : Category
    {
        /// <summary>
        /// Cached wrapper for SubGroups; it stays null until the property is first read.
        /// </summary>
        private PersistableList<DocumentGroup, DALRITRO.Documents.Data.DocumentGroup, DALRITRO.Documents.Data.DocumentGroup> _subGroups;
        private PersistableList<Document, DALRITRO.Documents.Data.Document, DALRITRO.Documents.Data.DocumentGroup> _documents;

        /// <summary>
        /// Runs the base deletion step first, then deletes each document in this group; when
        /// isForceDelete is true every document is force-deleted, otherwise each one is deleted
        /// normally.
        /// </summary>
        protected override void OnDeleting(bool isForceDelete)
        {
            base.OnDeleting(isForceDelete);
            foreach (Document document in Documents)
            {
                if (isForceDelete)
                    document.ForceDelete();
                else
                    document.Delete();
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentGroup()
            : this(new DALRITRO.Documents.Data.DocumentGroup(), true)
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
        public DocumentGroup(IPersistentObject persistentObject, bool isNewObject)
            : base(persistentObject, isNewObject)
        {
        }

        /// <summary>
        /// Manipulacion de lista Persistable de sus subgrupos
        /// </summary>
        public PersistableList<DocumentGroup, DALRITRO.Documents.Data.DocumentGroup,DALRITRO.Documents.Data.DocumentGroup> SubGroups
        {
            // On first access, builds the wrapper over the data-layer SubGroups list, passing this
            // group as owner along with the property name; later reads reuse the cached field.
            get { return _subGroups ?? (_subGroups = new PersistableList<DocumentGroup, DALRITRO.Documents.Data.DocumentGroup, DALRITRO.Documents.Data.DocumentGroup>(GetPropertyValue
                                                                  <System.Collections.Generic.IList<DALRITRO.Documents.Data.DocumentGroup>
                                                                    >("SubGroups"), this, "SubGroups")); }
        }

        public DocumentGroup ParentGroup
        {
            get { return GetPropertyValue<DocumentGroup>("ParentGroup"); }
            set { SetPropertyValue<DocumentGroup>("ParentGroup", value); }
        }

        /// <summary>
        /// Manipulacion de una lista Persistable de sus documentos
        /// </summary>
        public PersistableList<Document, DALRITRO.Documents.Data.Document, DALRITRO.Documents.Data.DocumentGroup> Documents
        {
            // Uses the same lazy, cached pattern as SubGroups, over the Documents list.
            get { return _documents ?? (_documents = new PersistableList<Document, DALRITRO.Documents.Data.Document, DALRITRO.Documents.Data.DocumentGroup>(GetPropertyValue
                                                                  <System.Collections.Generic.IList<DALRITRO.Documents.Data.Document>
                                                                    >("Documents"), this, "Documents")); }
        }
    }
}
