using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.NamedObject
    /// </summary>
    [Serializable]
    public class NamedObject : BaseObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public NamedObject() : this(new DALRITRO.Core.Data.NamedObject(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public NamedObject(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Free-text description; no validation is applied here.
        /// </summary>
        public string Description
        {
            get
            {
				return GetPropertyValue<string>("Description");
            }
            set
            {
				SetPropertyValue<string>("Description", value);
            }
        }
        public string Name
        {
            get
            {
				return GetPropertyValue<string>("Name");
            }
            set
            {
				SetPropertyValue<string>("Name", value);
            }
        }

        /// <summary>
        /// Runs when a new object is created. The base hook runs first, then the default name is
        /// set, so this name replaces any name set by the base hook.
        /// </summary>
        protected override void OnCreating(ref VersionKindEnum initialVersionKind)
        {
            base.OnCreating(ref initialVersionKind);
            // We need every NamedObject to have a DEFAULT name when created.
            // Therefore we use the Type name as named because the template
            // does not support Abstract classes...
            this.Name = "New " + this.GetType().Name;
        }

        /// <summary>
        /// Returns Name, which can be null for a record loaded with no name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
