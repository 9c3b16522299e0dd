/*
 * Persistent pair of revision numbers, the current system one and the last synchronized one,
 * exposed through ISynchSettings.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.SynchSettings")]
    public class SynchSettings : BaseObject, ISynchSettings
    {
        public virtual int CurrentSystemRevision { get; set; }
        public virtual int LastSynchRevision { get; set; }
    }
}
