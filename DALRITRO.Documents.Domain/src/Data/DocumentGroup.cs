/*
 * Lets a Category form a tree of groups: each group lists its subgroups and documents and points
 * back to its parent.
 */
using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Data;

namespace DALRITRO.Documents.Data
{
    /// <summary>
    /// Node of a document group tree holding documents.
    /// </summary>
    [Serializable]
    [BusinessType("DALRITRO.Documents.Domain.DocumentGroup")]
    public class DocumentGroup : Category
    {
        /// <summary>
        /// Both lists start empty, so a new group has no null collection until a setter assigns
        /// one.
        /// </summary>
        private IList<DocumentGroup> _subGroups = new List<DocumentGroup>();
        private IList<Document> _documents = new List<Document>();

        [AssociationName("HasSubGroups")]
        public virtual IList<DocumentGroup> SubGroups
        {
            get { return _subGroups; }
            set { _subGroups = value; }
        }

        /// <summary>
        /// Shares HasSubGroups with SubGroups as the other end of the same link.
        /// </summary>
        [AssociationName("HasSubGroups")]
        public virtual DocumentGroup ParentGroup { get; set; }

        [AssociationName("HasDocuments")]
        public virtual IList<Document> Documents
        {
            get { return _documents; }
            set { _documents = value; }
        }
    }
}
