using System;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.UserFavorite
    /// </summary>
    [Serializable]
    public class UserFavorite : NamedObject
    {

        /// <summary>
        /// Default constructor, uses a new instance of the underlying 
        ///  persistent object
        /// </summary>
        public UserFavorite() : this(new DALRITRO.Core.Data.UserFavorite(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public UserFavorite(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        /// <summary>
        /// Flag stored per favourite; this class sets no rule that only one favourite is marked.
        /// </summary>
        public bool IsHomeFavorite
        {
            get
            {
				return GetPropertyValue<bool>("IsHomeFavorite");
            }
            set
            {
				SetPropertyValue<bool>("IsHomeFavorite", value);
            }
        }
        /// <summary>
        /// Object reference kept as opaque text; this class does not interpret it.
        /// </summary>
        public string ObjectData
        {
            get
            {
				return GetPropertyValue<string>("ObjectData");
            }
            set
            {
				SetPropertyValue<string>("ObjectData", value);
            }
        }
        /// <summary>
        /// Presentation state kept as opaque text, next to ObjectData.
        /// </summary>
        public string PresentationData
        {
            get
            {
				return GetPropertyValue<string>("PresentationData");
            }
            set
            {
				SetPropertyValue<string>("PresentationData", value);
            }
        }
        /// <summary>
        /// User who owns this favourite.
        /// </summary>
        public DALRITRO.Core.Domain.User User
        {
            get
            {
				return GetPropertyValue<DALRITRO.Core.Domain.User>("User");
            }
            set
            {
				SetPropertyValue<DALRITRO.Core.Domain.User>("User", value);
            }
        }
    }
}
