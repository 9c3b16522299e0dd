/*
 * Domain wrapper for one change record: which object changed, when, at which revision number, of
 * what kind, by which user, and a name and value pair. It derives from BaseObject, so it also
 * carries that class's Categories list. Every property passes through to the base class's named
 * property store; nothing here validates or derives a value.
 */
using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.LogEntry
    /// </summary>
    [Serializable]
    public class LogEntry : BaseObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public LogEntry() : this(new DALRITRO.Core.Data.LogEntry(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public LogEntry(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Plain int stored under "ChangeRevision"; this class never assigns or increments it, so
        /// the caller sets the revision.
        /// </summary>
        public int ChangeRevision
        {
            get
            {
				return GetPropertyValue<int>("ChangeRevision");
            }
            set
            {
				SetPropertyValue<int>("ChangeRevision", value);
            }
        }
        public DateTime ChangeTime
        {
            get
            {
				return GetPropertyValue<DateTime>("ChangeTime");
            }
            set
            {
				SetPropertyValue<DateTime>("ChangeTime", value);
            }
        }
        /// <summary>
        /// Typed as ChangeType and stored under that key; turning the stored value into this type
        /// is left to the base GetPropertyValue.
        /// </summary>
        public ChangeType ChangeType
        {
            get
            {
				return GetPropertyValue<ChangeType>("ChangeType");
            }
            set
            {
				SetPropertyValue<ChangeType>("ChangeType", value);
            }
        }
        /// <summary>
        /// Declared here because LogEntry derives from BaseObject, not NamedObject, so it gets no
        /// inherited Name and no default "New ..." name on creation.
        /// </summary>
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
        /// UserName is a separate string from the User reference below; the two are stored under
        /// different keys and nothing here keeps them in step.
        /// </summary>
        public string UserName
        {
            get
            {
				return GetPropertyValue<string>("UserName");
            }
            set
            {
				SetPropertyValue<string>("UserName", value);
            }
        }
        public string Value
        {
            get
            {
				return GetPropertyValue<string>("Value");
            }
            set
            {
				SetPropertyValue<string>("Value", value);
            }
        }
        public DALRITRO.Core.Domain.BaseObject ChangedObject
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Domain.BaseObject>("ChangedObject");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Domain.BaseObject>("ChangedObject", value);
            }
        }
        public DALRITRO.Core.Domain.User User
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Domain.User>("User");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Domain.User>("User", value);
            }
        }
    }
}
