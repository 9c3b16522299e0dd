using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.VersionInfo
    /// </summary>
    [Serializable]
    public class VersionInfo : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public VersionInfo() : this(new DALRITRO.Core.Data.VersionInfo(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public VersionInfo(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Version text stored as a string, so values compare as text, not numerically.
        /// </summary>
        public string VersionString
        {
            get
            {
				return GetPropertyValue<string>("VersionString");
            }
            set
            {
				SetPropertyValue<string>("VersionString", value);
            }
        }
    }
}
