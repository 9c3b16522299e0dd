/*
 * Persistent change record holding a name and value, the time, revision and kind of change, the
 * acting user both as a plain name and as a User reference, and the changed object of any type.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.LogEntry")]
    public class LogEntry : BaseObject
    {
        public virtual int ChangeRevision { get; set; }
        public virtual DateTime ChangeTime { get; set; }
        public virtual ChangeType  ChangeType { get; set; }
        public virtual string Name { get; set; }
        public virtual string  UserName { get; set; }
        public virtual string Value { get; set; }
        [AssociationName("ChangedObject")]
        public virtual BaseObject ChangedObject { get; set; }
        [AssociationName("ChangeByUser")]
        public virtual User User { get; set; }
    }
}
