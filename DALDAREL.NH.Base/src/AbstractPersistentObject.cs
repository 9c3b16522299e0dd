/*
 * Gives each new stored object a new id from SystemGuid, the full name of its runtime class and
 * the active flag, and records Change entries until ClearChanges empties them. While
 * SetSynchMode(true) is in effect, AddChange drops every change. Clone copies all fields but gives
 * the copy its own change list. ClonePureObject builds on Clone by stripping associations and, for
 * a copy, making a new object. CreateSnapshot and CreateVersion both build such a copy and are
 * allowed only on an object whose VersionKind is VK_None.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Base of the stored classes: assigns its own string id and keeps the changes recorded since the
    /// last save. Members are virtual so NHibernate can proxy them.
    /// </summary>
    [Serializable]
    public abstract class AbstractPersistentObject : IPersistentObject
    {
        /// <summary>
        /// Each instance owns its own list; Clone replaces the reference so a clone and its source
        /// never add to the same list.
        /// </summary>
        private List<Change> changes = new List<Change>();
        /// <summary>
        /// Not reset by ClearChanges; MemberwiseClone copies it, so a clone starts in the same
        /// mode.
        /// </summary>
        private bool isSynchMode;

        protected AbstractPersistentObject()
        {
            Id = SystemGuid.NewGuid().ToString();
            // GetType() in a base constructor still returns the derived runtime type, so Class
            // holds the concrete class name.
            Class = GetType().FullName;
            IsActiveVersion = true;
        }

        public virtual string Id { get; protected set; }
        public virtual int Version { get; set; }
        public virtual int MaxVersion { get; set; }
        public virtual VersionKindEnum VersionKind { get; set; }
        public virtual bool IsActiveVersion { get; set; }
        public virtual int Revision { get; set; }
        public virtual int CommitCounter { get; set; }
        public virtual DateTime CreatedAt { get; set; }
        public virtual string CreatedBy { get; set; }
        public virtual DateTime ModifiedAt { get; set; }
        public virtual string ModifiedBy { get; set; }
        public virtual string Class { get; protected set; }
        public virtual bool IsSynchronized { get; set; }
        public virtual State ObjectState { get; set; }

        public virtual void AddChange(Change change)
        {
            if (!isSynchMode)
                changes.Add(change);
        }

        public virtual List<Change> GetChanges()
        {
            // Returns a copy: callers cannot add to or clear the recorded changes through it, and
            // later AddChange calls do not show in it.
            return new List<Change>(changes);
        }

        public virtual void ClearChanges()
        {
            changes.Clear();
        }

        public virtual void SetSynchMode(bool isSynchMode)
        {
            this.isSynchMode = isSynchMode;
        }

        public virtual IPersistentObject Clone()
        {
            // MemberwiseClone keeps the same Id, so without isObjectCopy a clone stands for the
            // same stored row.
            var clone = (AbstractPersistentObject)MemberwiseClone();
            clone.changes = new List<Change>(changes);
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Copy without associations; a copy (isObjectCopy) is a new object with its own id.
        /// </summary>
        public virtual IPersistentObject ClonePureObject(bool initializeLists, bool isObjectCopy)
        {
            var clone = (AbstractPersistentObject)Clone();
            BusinessTypeHelper.ClearAssociationProperties(clone, initializeLists);
            if (isObjectCopy)
            {
                // With a new id, commit counter 0 and state Created, the copy is inserted as a new
                // row by SaveAndCommitObjects.
                clone.Id = SystemGuid.NewGuid().ToString();
                clone.CommitCounter = 0;
                clone.ObjectState = State.Created;
            }
            return clone;
        }

        public virtual IPersistentObject CreateSnapshot()
        {
            // Only VK_None objects qualify, so a snapshot or version cannot itself be snapshotted.
            if (VersionKind != VersionKindEnum.VK_None)
                throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.CreateSnapshotWrongVersionKind);
            var snapshot = ClonePureObject(true, true);
            snapshot.VersionKind = VersionKindEnum.VK_Snapshot;
            return snapshot;
        }

        public virtual IPersistentObject CreateVersion()
        {
            if (VersionKind != VersionKindEnum.VK_None)
                throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.CreateVersionWrongVersionKind);
            var version = ClonePureObject(true, true);
            version.VersionKind = VersionKindEnum.VK_Version;
            // Example: MaxVersion 3 gives the new version Version 4 and raises this object's
            // MaxVersion to 4. The version's own MaxVersion stays 3, the value copied by the
            // clone.
            version.Version = MaxVersion + 1;
            MaxVersion = version.Version;
            return version;
        }
    }
}
