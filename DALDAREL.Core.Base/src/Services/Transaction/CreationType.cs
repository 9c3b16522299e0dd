#region

using System;

#endregion

namespace DALDAREL.Core.Base.Services.Transaction {
    /// <summary>
    /// The transaction creation state type.
    /// </summary>
    [Serializable]
    public enum CreationType {
        /// <summary>
        /// When the transaction to create is a parent of
        /// other transactions.
        /// </summary>
        PARENT,

        /// <summary>
        /// When the transaction to be created must be a child
        /// transaction.
        /// </summary>
        SUB,

        /// <summary>
        /// When the transaction can create itself automatically,
        /// meaning that it does not have a relationship
        /// with other transactions.
        /// </summary>
        AUTO
    }
}
