/*
 * Enumerates transaction lifecycle states; None is first, so it is the default value.
 */
namespace DALDAREL.Core.Base.Services.Transaction {
    public enum TransactionState {
        None,
        InProgress,
        Commited,
        Rolledback
    }
}
