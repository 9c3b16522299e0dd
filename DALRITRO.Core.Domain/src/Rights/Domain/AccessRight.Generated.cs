using System;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.AccessRight
    /// </summary>
    [Serializable]
    public class AccessRight : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public AccessRight() : this(new DALRITRO.Core.Rights.Data.AccessRight(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public AccessRight(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Typed as AccessRightEnum. Because that enum has no explicit values, reordering its
        /// members changes the meaning of stored keys.
        /// </summary>
        public AccessRightEnum SystemKey
        {
            get
            {
				return GetPropertyValue<AccessRightEnum>("SystemKey");
            }
            set
            {
				SetPropertyValue<AccessRightEnum>("SystemKey", value);
            }
        }
    }
}
