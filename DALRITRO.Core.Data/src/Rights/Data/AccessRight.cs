/*
 * Persistent named access right that carries an AccessRightEnum system key, and is mapped by
 * AccessRightMap.
 */
using System;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.AccessRight")]
    public class AccessRight : NamedObject
    {
        public virtual AccessRightEnum SystemKey { get; set; }
    }
}
