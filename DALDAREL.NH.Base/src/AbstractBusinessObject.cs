/*
 * Keeps the in-memory state of a stored object in step with nested transactions. SetPropertyValue,
 * SetChanged, Delete and ForceDelete enlist the object with LocalTransactionContext. Each of them
 * takes a snapshot of the stored object's publicly settable properties, keyed by the current
 * transaction id from UserContext, before changing anything. Commit and Rollback then receive a
 * transaction id: a child commit passes its snapshot up to the parent, and a rollback restores the
 * oldest snapshot outside the ancestors and clears the recorded changes. Validation gathers the
 * texts that subclasses return from OnCheckError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base.TransactionContext;
using NHibernate;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Business object over a persistent object. Property reads wrap stored objects into business
    /// objects, writes unwrap them, record the change and enlist the object in the current
    /// transaction of LocalTransactionContext. Two business objects are equal when their ids are.
    /// </summary>
    [Serializable]
    public abstract class AbstractBusinessObject : IBusinessObject
    {
        private readonly IPersistentObject persistentObject;
        /// <summary>
        /// Stored values before the first change in each open transaction (oldest first), for Rollback.
        /// </summary>
        private List<KeyValuePair<string, Dictionary<PropertyInfo, object>>> snapshots = new List<KeyValuePair<string, Dictionary<PropertyInfo, object>>>();

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected AbstractBusinessObject(IPersistentObject persistentObject, bool isNewObject)
        {
            if (persistentObject == null) throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.PersistentObjectNull);
            this.persistentObject = persistentObject;
            // Loaded objects are only wrapped. Only a new object is marked Created, enlisted in
            // the current transaction and allowed to choose its initial version kind.
            if (!isNewObject)
                return;
            persistentObject.ObjectState = State.Created;
            LocalTransactionContext.Instance.AddTransactionObject(this);
            var versionKind = persistentObject.VersionKind;
            // OnCreating may replace the version kind through ref, and the result is written back
            // to the stored object.
            OnCreating(ref versionKind);
            persistentObject.VersionKind = versionKind;
        }

        public IPersistentObject PersistentObject => persistentObject;
        public string Id => persistentObject.Id;
        public string OriginalId => persistentObject.Id;
        public int Version => persistentObject.Version;
        public bool IsActiveVersion => persistentObject.IsActiveVersion;
        public State ObjectState => persistentObject.ObjectState;
        public DateTime CreatedAt => persistentObject.CreatedAt;
        public string CreatedBy => persistentObject.CreatedBy;
        public DateTime ModifiedAt => persistentObject.ModifiedAt;
        public string ModifiedBy => persistentObject.ModifiedBy;
        public bool IsSynchronized => persistentObject.IsSynchronized;
        public string Class => persistentObject.Class;

        protected virtual void OnCreating(ref VersionKindEnum initialVersionKind)
        {
        }

        protected virtual void OnDeleting(bool isForceDelete)
        {
        }

        /// <summary>
        /// Error text for a property, or null when it is valid.
        /// </summary>
        protected virtual string OnCheckError(string propertyName)
        {
            return null;
        }

        public DT GetPropertyValue<DT>(string propertyName)
        {
            // propertyName must name a public property of the stored object; otherwise Property
            // returns null and this call throws.
            object value = Property(propertyName).GetValue(persistentObject, null);
            if (value == null)
                return default(DT);
            // A stored object is wrapped only when the caller asks for a business object type.
            if (value is IPersistentObject && typeof(IBusinessObject).IsAssignableFrom(typeof(DT)))
                return (DT)BusinessTypeHelper.CreateBO((IPersistentObject)value, propertyName);
            // Enum.Parse reads the text of the stored value, so a stored string "Open" or a stored
            // number 2 maps to DT's member with that name or value.
            if (typeof(DT).IsEnum && value.GetType() != typeof(DT))
                return (DT)Enum.Parse(typeof(DT), value.ToString());
            return (DT)value;
        }

        public void SetPropertyValue<DT>(string propertyName, DT value)
        {
            PropertyInfo property = Property(propertyName);
            object newValue = value is IBusinessObject ? ((IBusinessObject)value).PersistentObject : (object)value;
            if (newValue is Enum && newValue.GetType() != property.PropertyType)
                newValue = Enum.Parse(property.PropertyType, newValue.ToString());
            // Writing an equal value does nothing: the object is not enlisted or snapshotted, and
            // no change is recorded or notified.
            if (Equals(property.GetValue(persistentObject, null), newValue))
                return;
            // The object is enlisted, checked for a deleted state and snapshotted before the new
            // value is written. A deleted object throws in SetChanged before anything is written.
            LocalTransactionContext.Instance.AddTransactionObject(this);
            SetChanged();
            TakeSnapshot();
            property.SetValue(persistentObject, newValue, null);
            // The change records a stored object's id, any other value's text, or null for null.
            persistentObject.AddChange(new Change(ChangeType.PropertyChanged, propertyName,
                newValue is IPersistentObject ? ((IPersistentObject)newValue).Id : newValue?.ToString()));
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// Marks a stored object as changed; deleted objects cannot change.
        /// </summary>
        public void SetChanged()
        {
            // Created and Changed need nothing more; any state not listed here is snapshotted
            // first and becomes Changed.
            switch (persistentObject.ObjectState)
            {
                case State.Created:
                case State.Changed:
                    break;
                case State.Deleted:
                case State.ForceDeleted:
                case State.CreatedDeleted:
                case State.CreatedForceDeleted:
                    throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.ChangingDeletedObject);
                default:
                    TakeSnapshot();
                    persistentObject.ObjectState = State.Changed;
                    break;
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Marks the object deleted (kept in the store with state Deleted) in the current transaction.
        /// </summary>
        public void Delete()
        {
            MarkDeleted(false);
        }

        /// <summary>
        /// Marks the object for removal from the store in the current transaction.
        /// </summary>
        public void ForceDelete()
        {
            MarkDeleted(true);
        }

        private void MarkDeleted(bool isForceDelete)
        {
            // OnDeleting runs first, so a subclass that throws stops the delete before the object
            // is enlisted or changed.
            OnDeleting(isForceDelete);
            LocalTransactionContext.Instance.AddTransactionObject(this);
            TakeSnapshot();
            // Created and CreatedDeleted count as created. Delete on a Created object gives
            // CreatedDeleted, and ForceDelete gives CreatedForceDeleted. Any other state,
            // including CreatedForceDeleted, becomes Deleted or ForceDeleted.
            bool isCreated = persistentObject.ObjectState == State.Created || persistentObject.ObjectState == State.CreatedDeleted;
            persistentObject.ObjectState = isCreated
                ? (isForceDelete ? State.CreatedForceDeleted : State.CreatedDeleted)
                : (isForceDelete ? State.ForceDeleted : State.Deleted);
            persistentObject.AddChange(new Change(isForceDelete ? ChangeType.ObjectForceDeleted : ChangeType.ObjectDeleted, GetType().FullName, ""));
        }

        /// <summary>
        /// A root commit makes the object unchanged; a child commit hands its rollback values to the
        /// parent transaction unless the parent has its own.
        /// </summary>
        public void Commit(string transactionId, bool isRootTransaction)
        {
            if (isRootTransaction)
            {
                snapshots.Clear();
                // Force-deleted states are not reset to unchanged.
                if (persistentObject.ObjectState != State.ForceDeleted && persistentObject.ObjectState != State.CreatedForceDeleted)
                    BusinessTypeHelper.MakeObjectUnchanged(persistentObject);
                return;
            }
            // Example: child C commits with its own snapshot. If the first ancestor id returned,
            // P, has no snapshot, C's snapshot is relabelled as P's, so a later rollback of P
            // still restores the values from before C. If P already has one, P's older snapshot is
            // kept and C's is removed. C's snapshot is also removed when no ancestor exists.
            int index = snapshots.FindIndex(s => s.Key == transactionId);
            string parentId = LocalTransactionContext.Instance.GetAncestorTransactionIds(transactionId).FirstOrDefault();
            if (index >= 0 && parentId != null && !snapshots.Any(s => s.Key == parentId))
                snapshots[index] = new KeyValuePair<string, Dictionary<PropertyInfo, object>>(parentId, snapshots[index].Value);
            else if (index >= 0)
                snapshots.RemoveAt(index);
        }

        /// <summary>
        /// Restores the values the object had when the transaction (or an open child of it) first
        /// changed it.
        /// </summary>
        public void Rollback(string transactionId, bool isRootTransaction)
        {
            var ancestors = LocalTransactionContext.Instance.GetAncestorTransactionIds(transactionId);
            // Snapshots are kept oldest first, so the first one not keyed by an ancestor is the
            // earliest taken by this transaction or an open child of it. Example: for snapshots P,
            // T, C, rolling back T with ancestors [P] restores T's values and removes T and C,
            // keeping P's snapshot.
            int index = snapshots.FindIndex(s => !ancestors.Contains(s.Key));
            if (index < 0)
                return;
            foreach (var entry in snapshots[index].Value)
            {
                var list = entry.Key.GetValue(persistentObject, null) as IList;
                // Copied list values are refilled in place, keeping the collection instance the
                // stored object holds. Every other value, including a list kept without a copy, is
                // set back directly.
                if (entry.Value is List<object> && list != null)
                {
                    list.Clear();
                    foreach (var item in (List<object>)entry.Value)
                        list.Add(item);
                }
                else
                    entry.Key.SetValue(persistentObject, entry.Value, null);
            }
            snapshots.RemoveAll(s => !ancestors.Contains(s.Key));
            // Once the values are back, the stored object's recorded changes are cleared and
            // BusinessTypeHelper.ClearBOAssocProperties is run for this object.
            persistentObject.ClearChanges();
            BusinessTypeHelper.ClearBOAssocProperties(this);
        }

        private void TakeSnapshot()
        {
            string transactionId = UserContext.GetTransactionOfCurrentContext();
            // Only the first mutation in a transaction is captured; later ones keep that earlier
            // snapshot, which holds the values Rollback must restore.
            if (snapshots.Any(s => s.Key == transactionId))
                return;
            var snapshot = new Dictionary<PropertyInfo, object>();
            snapshots.Add(new KeyValuePair<string, Dictionary<PropertyInfo, object>>(transactionId, snapshot));
            foreach (var property in persistentObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // GetSetMethod returns only a public setter, so only properties that SetValue can
                // restore here are captured.
                if (!property.CanWrite || property.GetSetMethod() == null)
                    continue;
                object value = property.GetValue(persistentObject, null);
                // Initialized lists other than arrays are copied item by item, because the live
                // list may be changed in place. An uninitialized NHibernate collection is kept as
                // it is, so taking a snapshot does not load it.
                if (value is IList && !(value is Array) && NHibernateUtil.IsInitialized(value))
                    value = ((IList)value).Cast<object>().ToList();
                snapshot[property] = value;
            }
        }

        public void Assign(IBusinessObject value)
        {
            if (value == null || value.GetType() != GetType())
                throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.AssignDifferentBusinessObjects);
            // Each public settable property except list properties goes through SetPropertyValue,
            // so each differing value is snapshotted, recorded and notified like a normal edit.
            foreach (var property in persistentObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                if (property.GetSetMethod() != null && !BusinessTypeHelper.GetListProperties(property.DeclaringType).Contains(property))
                    SetPropertyValue(property.Name, property.GetValue(value.PersistentObject, null));
        }

        public IBusinessObject CreateSnapshot()
        {
            return BusinessTypeHelper.CreateBO(persistentObject.CreateSnapshot());
        }

        public IBusinessObject CreateVersion()
        {
            return BusinessTypeHelper.CreateBO(persistentObject.CreateVersion());
        }

        public IBusinessObject ClonePureObject()
        {
            return BusinessTypeHelper.CreateBO(persistentObject.ClonePureObject(true, true));
        }

        public bool IsValid()
        {
            return string.IsNullOrEmpty(GetErrorInfo());
        }

        /// <summary>
        /// The error texts of all properties, one per line.
        /// </summary>
        public string GetErrorInfo()
        {
            // OnCheckError is asked about every public property of the business object's type, and
            // duplicate texts appear once. Example: two properties returning "Name missing" and
            // one returning null give the single line "Name missing".
            return string.Join(Environment.NewLine, GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(p => OnCheckError(p.Name)).Where(e => !string.IsNullOrEmpty(e)).Distinct());
        }

        public override bool Equals(object obj)
        {
            var other = obj as IBusinessObject;
            // Any IBusinessObject with the same id counts as equal, whatever its type; two null
            // ids also count as equal.
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        private PropertyInfo Property(string propertyName)
        {
            return persistentObject.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
        }
    }
}
