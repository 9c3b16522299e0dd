using System;
using DALRITRO.Documents.Data;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;

namespace DALRITRO.Documents.Domain
{
    [Serializable]
    public class ObjectWithDocuments : NamedObject
    {
        /// <summary>
        /// Every new object gets its own fresh document group as part of creation; the base hook
        /// runs first so base initialisation is done before the group is assigned.
        /// </summary>
        protected override void OnCreating(ref VersionKindEnum initialVersionKind)
        {
            base.OnCreating(ref initialVersionKind);
            DocumentGroup = new DocumentGroup();
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ObjectWithDocuments()
            : this(new DALRITRO.Documents.Data.ObjectWithDocuments(), true)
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
        public ObjectWithDocuments(IPersistentObject persistentObject, bool isNewObject)
            : base(persistentObject, isNewObject)
        {
        }

        /// <summary>
        /// Group created in OnCreating for new objects; replacing it does not delete the old group
        /// here.
        /// </summary>
        public DocumentGroup DocumentGroup
        {
            get { return GetPropertyValue<DocumentGroup>("DocumentGroup"); }
            set { SetPropertyValue<DocumentGroup>("DocumentGroup", value); }
        }
    }
}
