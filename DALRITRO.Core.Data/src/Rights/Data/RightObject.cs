using System;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    /// <summary>
    /// The class represent the object that is protected, this can be almost anything not just controls
    /// </summary>
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.RightObject")]
    public class RightObject : NamedObject
    {
        /// <summary>
        /// Active flag for this protected object, stored in the Active column.
        /// </summary>
        public virtual bool Active { get; set; }
        public virtual string SystemKey { get; set; }
        /// <summary>
        /// Foreign key HasRightObjectType_fk, shared with RightObjectType.RightObjects.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasRightObjectType")]
        public virtual RightObjectType RightObjectType { get; set; }
    }
}
