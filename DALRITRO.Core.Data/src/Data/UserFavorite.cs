/*
 * Named favorite belonging to one User, holding a home-favorite flag and two text fields for
 * object data and presentation data.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.UserFavorite")]
    public class UserFavorite : NamedObject
    {
        public virtual bool IsHomeFavorite { get; set; }
        public virtual string ObjectData { get; set; }
        public virtual string PresentationData { get; set; }
        [AssociationName("FavoriteByUser")]
        public virtual User User { get; set; }
    }
}
