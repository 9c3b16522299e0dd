using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.GrandedAccessRight
    /// </summary>
    [Serializable]
    public class GrandedAccessRight : AbstractBusinessObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public GrandedAccessRight() : this(new DALRITRO.Core.Rights.Data.GrandedAccessRight(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public GrandedAccessRight(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Access right granted by this record.
        /// </summary>
        public DALRITRO.Core.Rights.Domain.AccessRight AccessRight
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Rights.Domain.AccessRight>("AccessRight");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Rights.Domain.AccessRight>("AccessRight", value);
            }
        }
        /// <summary>
        /// Object that the right is granted on.
        /// </summary>
        public DALRITRO.Core.Rights.Domain.RightObject RightObject
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Rights.Domain.RightObject>("RightObject");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Rights.Domain.RightObject>("RightObject", value);
            }
        }
        /// <summary>
        /// Right that this grant belongs to. The record ties a Right, a RightObject and an
        /// AccessRight together.
        /// </summary>
        public DALRITRO.Core.Rights.Domain.Right Right
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Rights.Domain.Right>("Right");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Rights.Domain.Right>("Right", value);
            }
        }
    }
}
