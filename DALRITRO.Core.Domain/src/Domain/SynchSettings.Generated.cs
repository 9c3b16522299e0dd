using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.SynchSettings
    /// </summary>
    [Serializable]
    public class SynchSettings : BaseObject, ISynchSettings
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public SynchSettings() : this(new DALRITRO.Core.Data.SynchSettings(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public SynchSettings(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Revision counter of this system, stored as an int.
        /// </summary>
        public int CurrentSystemRevision
        {
            get
            {
				return GetPropertyValue<int>("CurrentSystemRevision");
            }
            set
            {
				SetPropertyValue<int>("CurrentSystemRevision", value);
            }
        }
        /// <summary>
        /// Revision number of the last sync, stored next to CurrentSystemRevision.
        /// </summary>
        public int LastSynchRevision
        {
            get
            {
				return GetPropertyValue<int>("LastSynchRevision");
            }
            set
            {
				SetPropertyValue<int>("LastSynchRevision", value);
            }
        }
    }
}
