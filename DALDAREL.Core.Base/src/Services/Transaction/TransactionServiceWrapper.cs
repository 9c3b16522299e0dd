/*
 * Passes every ITransactionService call straight to the TransactionServiceImp that
 * AbstractServiceWrapper provides as Imp. Locking, ownership checks and exceptions all come from
 * that implementation, and results are returned unchanged.
 */
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Transaction
{
    using System.Collections.Generic;
    using DALDAREL.Core.Base.ServiceApi.Facade;

    /// <summary>
    /// Wrapper class for <see cref="TransactionServiceImp"/>
    /// </summary>
    public class TransactionServiceWrapper : AbstractServiceWrapper<TransactionServiceImp>, ITransactionService
    {
        #region ITransactionService Members

        /// <see cref="ITransactionService.CreateTransaction"/>
        /// <param name="cType"></param>
        /// <returns></returns>
        public string CreateTransaction(CreationType cType)
        {
            return Imp.CreateTransaction(cType);
        }

        /// <see cref="ITransactionService.GetTransaction"/>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetTransaction(object obj, bool checkOwner)
        {
            // Returns null when no Normal or Exclusive entry holds the object. A null object
            // throws InvalidOperationException in the implementation.
            return Imp.GetTransaction(obj, checkOwner);
        }

        /// <see cref="ITransactionService.Commit"/>
        public void Commit()
        {
            // The implementation reserves the whole transaction tree first, then commits sub
            // transactions before their parents.
            Imp.Commit();
        }

        /// <see cref="ITransactionService.Rollback"/>
        public void Rollback()
        {
            Imp.Rollback();
        }

        /// <see cref="ITransactionService.AddTransactionObject"/>
        /// <param name="transactionObject"></param>
        /// <returns></returns>
        public List<string> AddTransactionObject(object transactionObject)
        {
            return Imp.AddTransactionObject(transactionObject);
        }

        /// <see cref="ITransactionService.AddExclusiveTransactionObject"/>
        /// <param name="transactionObject"></param>
        /// <returns></returns>
        public List<string> AddExclusiveTransactionObject(object transactionObject)
        {
            // Throws ObjectInOtherTransaction when a transaction outside the caller's hierarchy
            // holds the object as Shared.
            return Imp.AddExclusiveTransactionObject(transactionObject);
        }

        /// <see cref="ITransactionService.AddCrossTransactionObject"/>
        /// <param name="transactionObject"></param>
        /// <returns></returns>
        public List<string> AddCrossTransactionObject(object transactionObject)
        {
            // Throws ObjectIsExclusive if the object has an exclusive entry, unless its latest
            // holder is the current transaction or passes IsParentTransaction.
            return Imp.AddCrossTransactionObject(transactionObject);
        }

        /// <see cref="ITransactionService.GetTransactionHierarchy"/>
        /// <returns></returns>
        public List<string> GetTransactionHierarchy()
        {
            return Imp.GetTransactionHierarchy();
        }

        /// <see cref="ITransactionService.GetUserObjects"/>
        /// <returns></returns>
        public List<object> GetUserObjects()
        {
            // Objects come from all of the current user's transactions, with duplicates removed.
            return Imp.GetUserObjects();
        }
        #endregion

        public int CountObjectsInTx
        {
            get { return Imp.CountObjectsInTx; }
        }
    }
}
