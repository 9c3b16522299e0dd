/*
 * Persistent link object that ties one AccessRight to one RightObject under one Right. Each of the
 * three references is stored as a foreign key column in the _SWC_T_GrandedAccessRight table.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Rights.Data
{
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.GrandedAccessRight")]
    public class GrandedAccessRight : AbstractPersistentObject
    {
        [DALDAREL.NH.Base.AssociationName("GrandsAccessRight")]
        public virtual AccessRight AccessRight { get; set; }
        [DALDAREL.NH.Base.AssociationName("HasRightObject")]
        public virtual RightObject RightObject { get; set; }
        [DALDAREL.NH.Base.AssociationName("HasGrandedAccessRight")]
        public virtual Right Right { get; set; }
    }
}
