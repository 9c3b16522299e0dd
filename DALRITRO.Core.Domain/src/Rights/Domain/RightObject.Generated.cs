using System;
using DALDAREL.NH.Base;
using DALRITRO.Core.Domain;
namespace DALRITRO.Core.Rights.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Rights.Domain.RightObject
    /// </summary>
    [Serializable]
    public class RightObject : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public RightObject() : this(new DALRITRO.Core.Rights.Data.RightObject(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public RightObject(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Stored flag; this class applies no filtering based on it.
        /// </summary>
        public bool Active
        {
            get
            {
				return GetPropertyValue<bool>("Active");
            }
            set
            {
				SetPropertyValue<bool>("Active", value);
            }
        }
        /// <summary>
        /// String key for the right object, stored as given.
        /// </summary>
        public string SystemKey
        {
            get
            {
				return GetPropertyValue<string>("SystemKey");
            }
            set
            {
				SetPropertyValue<string>("SystemKey", value);
            }
        }
        /// <summary>
        /// Type that this right object belongs to.
        /// </summary>
        public DALRITRO.Core.Rights.Domain.RightObjectType RightObjectType
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Rights.Domain.RightObjectType>("RightObjectType");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Rights.Domain.RightObjectType>("RightObjectType", value);
            }
        }
    }
}
