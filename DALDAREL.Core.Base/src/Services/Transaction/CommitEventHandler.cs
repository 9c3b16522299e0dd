/*
 * Declares the callback signature that receives the TransactionClass instance being committed.
 */
namespace DALDAREL.Core.Base.Services.Transaction {
    public delegate void CommitEventHandler(TransactionClass tc);
}
