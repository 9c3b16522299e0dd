/*
 * Kinds of recorded object change, with explicit numbers so the values stay fixed.
 */
using System;

namespace DALDAREL.NH.Base
{
    [Serializable]
    public enum ChangeType
    {
        ObjectCreated = 0,
        ObjectDeleted = 1,
        ObjectForceDeleted = 2,
        AssociationAdded = 3,
        AssociationRemoved = 4,
        PropertyChanged = 5
    }
}
