using System;
using System.Collections.Generic;
using DALRITRO.Core.Data;

namespace DALRITRO.Core.Rights.Data
{
    /// <summary>
    /// This class provide some information about the RightObject, its basically the way the RightObject is persisted (control or role or managedobject ...)
    /// </summary>
    [Serializable]
    [DALDAREL.NH.Base.BusinessType("DALRITRO.Core.Rights.Domain.RightObjectType")]
    public class RightObjectType : NamedObject
    {
        /// <summary>
        /// Same HasRightObjectType_fk column as RightObject.RightObjectType, so both sides describe
        /// one relation.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasRightObjectType")]
        public virtual IList<RightObject> RightObjects
        {
            get { return _rightObjects; }
            set { _rightObjects = value; }
        }

        /// <summary>
        /// Access rights that apply to objects of this type, stored in the _SWC_A_HasAccessRight
        /// link table.
        /// </summary>
        [DALDAREL.NH.Base.AssociationName("HasAccessRight")]
        public virtual IList<AccessRight> AccessRights
        {
            get { return _accessRights; }
            set { _accessRights = value; }
        }

        #region fields

        /// <summary>
        /// Lists start empty, so adding to them needs no null check.
        /// </summary>
        private IList<RightObject> _rightObjects = new List<RightObject>();
        private IList<AccessRight> _accessRights = new List<AccessRight>();
        #endregion
    }
}
