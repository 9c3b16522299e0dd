/*
 * Keeps a registry of transactions per user and of which transactions hold which objects, and
 * enforces the rules for holding an object as Normal, Exclusive or Shared across parent and sub
 * transactions. Most operations act on the transaction whose id UserContext reports for the
 * current context, so that id must name a registered, open transaction owned by the current user.
 * The object indexes are written only by the event handlers that RegisterNewTransaction subscribes
 * on each new transaction. The same handlers are the only path that removes finished transactions
 * from the tables. One ReaderWriterLock guards all five dictionaries, and many methods re-enter it
 * on the same thread. Commit and Rollback reserve the whole transaction tree before acting on any
 * part of it.
 */
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Transaction
{
    using System;
    using System.Collections.Generic;
    using DALDAREL.Core.Base.Services;
    using System.Threading;

    /// <summary>
    /// Implements the transaction management interface
    /// </summary>
    [ServiceType("DALDAREL.Core.Base.Services.Transaction.TransactionService"),
    ServiceImpConfig("DALDAREL.Core.Base.ServiceApi.ServiceConfig")]
    public class TransactionServiceImp : AbstractServiceImp, ITransactionService
    {
        #region Variables

        /// <summary>
        /// Holds all TX objects in a common access point
        /// </summary>
        private readonly Dictionary<TXObject, List<string>> _aktualObjectTransactions =
            new Dictionary<TXObject, List<string>>(new TXObject.TXOComparer());

        /// <summary>
        /// Holds the current exclusive TX objects
        /// </summary>
        private readonly Dictionary<TXObject, List<string>> _aktualObjectExclusiveTransactions =
            new Dictionary<TXObject, List<string>>(new TXObject.TXOComparer());

        /// <summary>
        /// Holds the current shared TX objects
        /// </summary>
        private readonly Dictionary<TXObject, List<string>> _aktualCrossTxObjectTransactions =
            new Dictionary<TXObject, List<string>>(new TXObject.TXOComparer());

        /// <summary>
        /// Assigns current transactions to a transaction list
        /// </summary>
        private readonly Dictionary<string, TransactionClass> _transactions = new Dictionary<string, TransactionClass>();

        /// <summary>
        /// Assigns users to transactions
        /// </summary>
        private readonly Dictionary<string, List<string>> _userTransactions = new Dictionary<string, List<string>>();

        /// <summary>
        /// Reader Writer Lock
        /// </summary>
        private readonly ReaderWriterLock _rwLock = new ReaderWriterLock();

        #endregion //Variables

        #region ServiceImp Members

        /// <summary>
        /// See <see cref="IServiceImp.OnInitialize"/>
        /// </summary>
        /// <param name="config"></param>
        public override void OnInitialize(ServiceConfig config)
        {
            try
            {
            }
            catch (Exception e)
            {
                throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
            }
        }
        #endregion //ServiceImp Members

        #region ITransactionService Members

        /// <summary>
        /// See <see cref="ITransactionService.CreateTransaction"/>
        /// </summary>
        /// <param name="cType"></param>
        /// <returns></returns>
        public string CreateTransaction(CreationType cType)
        {
            // Any CreationType value other than the three named ones, such as a cast integer,
            // reaches the default branch and throws TransactionTypeInvalid.
            switch (cType)
            {
                case CreationType.PARENT:
                    return CreateParentTransaction();
                case CreationType.SUB:
                    return CreateSubTransaction();
                case CreationType.AUTO:
                    return CreateTransactionAuto();

                default:
                    throw new TransactionException(TransactionException.ExceptionType.TransactionTypeInvalid);
            }
        }

        /// <summary>
        /// Creates a parent TX
        /// </summary>
        /// <returns></returns>
        private string CreateParentTransaction()
        {
            // RegisterNewTransaction upgrades the reader lock taken here and downgrades it back,
            // so this finally releases the same reader lock.
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // get the current user
                UserContext.GetUserOfCurrentContext(); // just check
                // Unlike the sub and auto paths, this passes null as parent and never reads the
                // context's transaction id.
                var newTransaction = new TransactionClass(null);

                RegisterNewTransaction(newTransaction);

                return newTransaction.ID;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Creates a sub TX
        /// </summary>
        /// <returns></returns>
        private string CreateSubTransaction()
        {
            // get the current transaction
            string stackRoot = UserContext.GetTransactionOfCurrentContext();
            UserContext.GetUserOfCurrentContext(); // just check

            // The context id is read before the lock is taken. An empty id fails here, and a set
            // but unregistered id fails below with the same ParentIdMissing type.
            if (String.IsNullOrEmpty(stackRoot))
                throw new TransactionException(TransactionException.ExceptionType.ParentIdMissing);

            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                if (!_transactions.ContainsKey(stackRoot))
                    throw new TransactionException(TransactionException.ExceptionType.ParentIdMissing);

                // GetTransaction throws OwnerInvalid if the parent belongs to another user. It
                // also throws if the parent is committed, rolled back or in progress, so a sub
                // transaction can only be created under an open transaction of the same user.
                var parentTransaction = GetTransaction(stackRoot, true);

                // create new sub transaction

                var newTransaction = new TransactionClass(parentTransaction);

                RegisterNewTransaction(newTransaction);

                // return id
                return newTransaction.ID;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }

        }

        /// <summary>
        /// Behaves like CreateSubTransaction when the context names a registered transaction, and
        /// like CreateParentTransaction otherwise. Example: an empty or unknown context id gives a
        /// transaction with a null parent; a registered id gives a child of that transaction.
        /// </summary>
        private string CreateTransactionAuto()
        {
            // get the current transaction
            string stackRoot = UserContext.GetTransactionOfCurrentContext();
            UserContext.GetUserOfCurrentContext();// just check
            
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                TransactionClass newTransaction = null;

                if (!String.IsNullOrEmpty(stackRoot))
                {
                    if (_transactions.ContainsKey(stackRoot))
                    {
                        // A registered id is not a fallback case. If that parent fails the owner
                        // or state checks, GetTransaction throws instead of a parentless
                        // transaction being created.
                        var parentTransaction = GetTransaction(stackRoot, true);
                        newTransaction = new TransactionClass(parentTransaction);
                    }
                }

                if (newTransaction == null)
                    newTransaction = new TransactionClass(null);
              
                RegisterNewTransaction(newTransaction);

                // return id
                return newTransaction.ID;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }


        }

        /// <summary>
        /// Registers a transaction class and upgrades the reader
        /// lock to an writer lock
        /// </summary>
        /// <param name="newTransaction">The new transaction class</param>
        private void RegisterNewTransaction(TransactionClass newTransaction)
        {
            // get the current user
            string currentUser = UserContext.GetUserOfCurrentContext();

            // upgrade lock
            LockCookie lc = _rwLock.UpgradeToWriterLock(Timeout.Infinite);
            // From the upgrade until the downgrade this thread holds the writer lock, so other
            // threads see the transaction entry, the user list entry and the event subscriptions
            // together.
            try
            {
                // all transactions
                _transactions[newTransaction.ID] = newTransaction;

                // user transactions
                if (!_userTransactions.ContainsKey(currentUser))
                    _userTransactions[currentUser] = new List<string>();

                // The key is the current context user, read before the upgrade. The list keeps
                // creation order, which is the order GetUserObjects walks it in.
                _userTransactions[currentUser].Add(newTransaction.ID);

                // transaction events
                newTransaction.CommitedEvent += newTransaction_CommitedEvent;
                // These handlers are the only code that writes the three object indexes or removes
                // ids from _transactions and _userTransactions, so a transaction not registered
                // here never appears in them.
                newTransaction.RolledbackEvent += newTransaction_RolledbackEvent;
                newTransaction.TxObjectAdded += newTransaction_TxObjectAdded;
                newTransaction.TxObjectUpdated += newTransaction_TxObjectUpdated;
            }
            finally
            {
                // Downgrading instead of releasing hands back the reader lock the caller took, and
                // the caller's own finally then releases it; a plain release here would leave that
                // later release unmatched.
                _rwLock.DowngradeFromWriterLock(ref lc);
            }
        }

        /// <summary>
        /// Returns the newest transaction recorded for the object in _aktualObjectTransactions, or
        /// null when the object has no Normal or Exclusive entry. An object held only as Shared is
        /// therefore not found here.
        /// </summary>
        private TransactionClass GetTransactionInternal(TXObject txO, bool bCheckOwner)
        {
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                if (!_aktualObjectTransactions.ContainsKey(txO))
                    return null;

                // Ids are appended in the order the add and update handlers see them, so Count - 1
                // is the most recent holder. Example: a list [T1, T2] yields T2. TxObjectsRemoved
                // deletes a key once its list is empty, so Count is at least 1 here.
                int index = _aktualObjectTransactions[txO].Count - 1;
                var tx = GetTransaction(_aktualObjectTransactions[txO][index], bCheckOwner);

                // only the current tx could change the object
                if (bCheckOwner && tx.Owner != UserContext.GetUserOfCurrentContext())
                    throw new TransactionException(TransactionException.ExceptionType.OwnerInvalid);

                return tx;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// See <see cref="ITransactionService.GetTransaction"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string GetTransaction(object obj, bool checkOwner)
        {
            // Public counterpart of GetTransactionInternal: it takes the raw object, probes with a
            // FOR_MATCH_FIND wrapper, and returns only the id. The comparer ignores the state, so
            // the probe matches an entry of any state.
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // Objektsuche
                var txo = new TXObject(obj ?? throw new InvalidOperationException(), TXObject.State.FOR_MATCH_FIND);
                // A null argument throws InvalidOperationException instead
                // of returning null.
                if (!_aktualObjectTransactions.ContainsKey(txo))
                    return null;

                int index = _aktualObjectTransactions[txo].Count - 1;
                var tx = GetTransaction(_aktualObjectTransactions[txo][index], checkOwner);

                // only the current tx could change the object
                if (checkOwner && tx.Owner != UserContext.GetUserOfCurrentContext())
                    throw new TransactionException(TransactionException.ExceptionType.OwnerInvalid);

                return tx.ID;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// See <see cref="ITransactionService.AddTransactionObject"/>
        /// </summary>
        /// <param name="transactionObject"></param>
        /// <returns></returns>
        public List<string> AddTransactionObject(object transactionObject)
        {
            // The writer lock covers the whole check-then-add sequence. The nested reader-lock
            // calls in GetCurrentTransaction and GetTransactionInternal don't block, because a
            // ReaderWriterLock writer can re-enter as a reader on the same thread.
            _rwLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // The entry starts as Normal. If a parent already holds the object, the parent's
                // state is copied onto it below before it is added.
                var txo = new TXObject(transactionObject, TXObject.State.Normal);

                var currentTransaction = GetCurrentTransaction();

                // Passing true makes an object held by another user's transaction throw
                // OwnerInvalid here, before any of the rules below are applied.
                var findTransaction = GetTransactionInternal(txo, true);

                if (findTransaction != null)
                {
                    // cornercase: the object passed to the framework twice
                    if(currentTransaction == findTransaction)
                        return currentTransaction.TransactionHierarchy;

                    // only allow an update, if the object is already contained in the
                    // parent transaction
                    if(!currentTransaction.IsParentTransaction(findTransaction))
                        throw new TransactionException(TransactionException.ExceptionType.ObjectInOtherTransaction);            
                
                    // update the state
                    // A sub-transaction inherits the holder's state, so an exclusive object stays
                    // exclusive when it is re-added as normal.
                    txo.TXState = findTransaction.FindTXObject(txo).TXState;
                }
                
                // This call itself does not touch the service's indexes. They change only in the
                // TxObjectAdded and TxObjectUpdated handlers subscribed in RegisterNewTransaction.
                currentTransaction.AddTransactionObject(txo);

                return currentTransaction.TransactionHierarchy;
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// See <see cref="ITransactionService.AddExclusiveTransactionObject"/>
        /// </summary>
        /// <param name="transactionObject"></param>
        /// <returns></returns>
        public List<string> AddExclusiveTransactionObject(object transactionObject)
        {
            _rwLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                // This differs from AddTransactionObject in two ways. A repeat in the same
                // transaction updates the object's state instead of returning unchanged, and a
                // parent's state is not copied, so the object is added as Exclusive.
                var txo = new TXObject(transactionObject, TXObject.State.Exclusive);

                var currentTransaction = GetCurrentTransaction();
                var findTransaction = GetTransactionInternal(txo, true);

                if (findTransaction != null)
                {
                    // cornercase: the object passed to the framework twice
                    if (currentTransaction == findTransaction)
                    {
                        // update the state of the object
                        currentTransaction.UpdateTransactionObject(txo);

                        return currentTransaction.TransactionHierarchy;
                    }

                    // only allow an update, if the object is already contained in the
                    // parent transaction
                    if (!currentTransaction.IsParentTransaction(findTransaction))
                        throw new TransactionException(TransactionException.ExceptionType.ObjectInOtherTransaction);

                }

                // can't be an exclusive object, if it is contained in other
                // transactions with > 1 referenc
                if (MoreThanOneSharedTransaction(transactionObject))
                        throw new TransactionException(TransactionException.ExceptionType.ObjectInOtherTransaction);

                // The checks run in order: owner and hierarchy first, then Shared use outside the
                // current hierarchy; the object is added only if both pass. Example: an object
                // shared by T1 with current hierarchy [T1, T3] passes, while one shared by T2
                // fails.
                currentTransaction.AddTransactionObject(txo);

                return currentTransaction.TransactionHierarchy;
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// See <see cref="ITransactionService.AddCrossTransactionObject"/>
        /// </summary>
        /// <param name="transactionObject"></param>
        /// <returns></returns>
        public List<string> AddCrossTransactionObject(object transactionObject)
        {
            // GetTransactionInternal is called with false here. An object held as Normal or
            // Exclusive by another user's transaction therefore doesn't throw OwnerInvalid, and
            // instead falls through to the exclusive check below.
            _rwLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                var txo = new TXObject(transactionObject, TXObject.State.Shared);

                var currentTransaction = GetCurrentTransaction();
                var lastTransaction = GetTransactionInternal(txo, false);

                if (lastTransaction != null)
                {
                    // corner case: the same objects used twice..
                    if (currentTransaction == lastTransaction)
                    {
                        return currentTransaction.TransactionHierarchy;
                    }

                    // Inside the same hierarchy the object keeps the holder's Normal or Exclusive
                    // state rather than becoming Shared, so it goes into the general index and not
                    // the cross index.
                    if (currentTransaction.IsParentTransaction(lastTransaction))
                    {
                        txo.TXState = lastTransaction.FindTXObject(txo).TXState; 
                        currentTransaction.AddTransactionObject(txo);

                        return currentTransaction.TransactionHierarchy;
                    }
                }

                // an object can't become shared, if it was exclusively used
                if (_aktualObjectExclusiveTransactions.ContainsKey(txo))
                    throw new TransactionException(TransactionException.ExceptionType.ObjectIsExclusive);

                // Reached when there is no Normal or Exclusive holder, or when the holder is
                // outside the hierarchy but not in the exclusive index. A Normal object in an
                // unrelated transaction can therefore also be added as Shared.
                currentTransaction.AddTransactionObject(txo);

                return currentTransaction.TransactionHierarchy;
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// See <see cref="ITransactionService.GetTransactionHierarchy"/>
        /// </summary>
        /// <returns></returns>
        public List<string> GetTransactionHierarchy()
        {
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                var currentTransaction = GetCurrentTransaction();
                return currentTransaction.TransactionHierarchy;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Gets the objects of the current transaction
        /// </summary>
        /// <returns></returns>
        public List<object> GetTransactionObjects()
        {
            // GetCurrentTransaction throws if the context has no registered, open transaction
            // owned by the current user. Otherwise the list is returned as the transaction
            // provides it.
            var currentTransaction = GetCurrentTransaction();
            return currentTransaction.TransactionObjects;
        }

        /// <summary>
        /// Collects the distinct objects across every transaction listed for the current user. A
        /// user with no entry gets an empty list.
        /// </summary>
        public List<object> GetUserObjects()
        {
            var objs = new List<object>();
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                string currentUser = UserContext.GetUserOfCurrentContext();

                if (!_userTransactions.ContainsKey(currentUser))
                    return objs;
                // gehe alle Transaktionen des Benutzers durch und sammele die Objekte, 
                // falls noch nicht vorhanden
                List<string> utx = _userTransactions[currentUser];

                foreach (string p in utx)
                {
                    // Each id goes through GetTransaction with the owner check. A listed
                    // transaction that is committed, rolled back or in progress makes the whole
                    // call throw instead of being skipped.
                    var userTX = GetTransaction(p, true);
                    List<object> userObjs = userTX.TransactionObjects;
                    foreach (object o in userObjs)
                    {
                        // Contains uses each object's own Equals, so two distinct objects that
                        // compare equal are returned once, and the first one seen is kept.
                        if (!objs.Contains(o))
                            objs.Add(o);
                    }
                }
                return objs;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        public int CountObjectsInTx
        {
            get
            {
                var currentTransaction = GetCurrentTransaction();
                // Counts the transaction's internal list rather than the TransactionObjects list
                // that GetTransactionObjects returns.
                return currentTransaction.TransactionObjectsInternal.Count;
            }
        }

        /// <summary>
        /// See <see cref="ITransactionService.Commit"/>
        /// </summary>
        public void Commit()
        {
            // Steps: resolve the context transaction, which throws unless it is open; reserve its
            // whole subtree under one writer lock; invoke commit bottom-up, each sub transaction
            // before its parent; then call Commit on the root itself.
            var currentTransaction = GetCurrentTransaction();

            // get exclusive access on TC level
            ReserveAffectedTransactions(currentTransaction);
         
            // commit all transactions..
            CommitTransaction(currentTransaction);

            currentTransaction.Commit();
        }

        /// <summary>
        /// See <see cref="ITransactionService.Rollback"/>
        /// </summary>
        public void Rollback()
        {
            // The same three steps as Commit, with rollback in place of commit. A subtree that
            // can't be reserved throws before anything is rolled back.
            var currentTransaction = GetCurrentTransaction();

            // get exclusive access on TC level
            ReserveAffectedTransactions(currentTransaction);

            RollbackTransaction(currentTransaction);

            currentTransaction.Rollback();
        }

        #endregion //ITransactionService Members

        #region private methods

        private void ReserveAffectedTransactions(TransactionClass tc)
        {
            // The whole tree is checked first and reserved second, both inside one writer lock. An
            // InProgress transaction anywhere in the tree therefore aborts the call before any
            // transaction is reserved.
            _rwLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                CanReserveAffectedTransactions(tc);
                DoReserveAffectedTransactions(tc);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        private void CanReserveAffectedTransactions(TransactionClass tc)
        {
            // A committed or rolled-back transaction ends the walk for its branch without visiting
            // its children. Example: an open root with an InProgress child throws
            // TransactionInProgress, while a committed child is passed over.
            if (tc.State == TransactionState.Commited || tc.State == TransactionState.Rolledback )
                return;
            if (tc.State == TransactionState.InProgress)
                throw new TransactionException(TransactionException.ExceptionType.TransactionInProgress);

            foreach( TransactionClass cTc in tc.SubTransactions)
            {
                CanReserveAffectedTransactions(cTc);
            }
        }

        private void DoReserveAffectedTransactions(TransactionClass tc)
        {
            // Depth first: children are reserved before their parent.
            foreach (TransactionClass cTc in tc.SubTransactions)
            {
                DoReserveAffectedTransactions(cTc);
            }

            tc.Reserve();
        }

        private void CommitTransaction(TransactionClass tc)
        {
            // Post-order: for a root R with child C and grandchild G, InvokeCommit runs on G, then
            // C, then R.
            foreach (TransactionClass cTc in tc.SubTransactions)
                CommitTransaction(cTc);

            tc.InvokeCommit();
        }

        private void RollbackTransaction(TransactionClass tc)
        {
            // Same post-order as CommitTransaction, so sub transactions are rolled back before
            // their parent.
            foreach (TransactionClass cTc in tc.SubTransactions)
                RollbackTransaction(cTc);
            tc.InvokeRollback();          
        }

        /// <summary>
        /// Removes the id from the global table and from the current context user's list. The
        /// user's entry is dropped once its list is empty, so _userTransactions only keeps users
        /// who still have transactions listed.
        /// </summary>
        private void CleanUpTxLists(string txId)
        {
            _rwLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                string currentUser = UserContext.GetUserOfCurrentContext();

                _transactions.Remove(txId);
                _userTransactions[currentUser].Remove(txId);

                if (_userTransactions[currentUser].Count == 0)
                    _userTransactions.Remove(currentUser);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Finds the current active transaction hierarchy using the current user and
        /// transaction id context
        /// </summary>
        /// <returns>The current active transaction hierarchy</returns>
        private TransactionClass GetCurrentTransaction()
        {
            //check if a transaction context exists
            string stackRoot = UserContext.GetTransactionOfCurrentContext();

            // A null, empty or unknown context id throws TransactionNotFound, so callers never
            // receive null from here.
            var transaction = GetTransaction(stackRoot, true);

            return transaction;
        }

        private TransactionClass GetTransaction(string txID, bool checkOwner)
        {
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // fast exit
                if ((String.IsNullOrEmpty(txID) || !_transactions.ContainsKey(txID)))
                    throw new TransactionException(TransactionException.ExceptionType.TransactionNotFound);

                TransactionClass transaction = _transactions[txID];

                if (checkOwner && transaction.Owner != UserContext.GetUserOfCurrentContext())
                    throw new TransactionException(TransactionException.ExceptionType.OwnerInvalid);
                if (transaction.State == TransactionState.Commited)
                    throw new TransactionException(TransactionException.ExceptionType.AlreadyCommit);

                if (transaction.State == TransactionState.Rolledback)
                    throw new TransactionException(TransactionException.ExceptionType.AlreadyRollback);

                if (transaction.State == TransactionState.InProgress)
                    throw new TransactionException(TransactionException.ExceptionType.TransactionInProgress);

                return transaction;
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Returns true as soon as one transaction holding the object as Shared is outside the
        /// current hierarchy; the number of holders doesn't matter. Example: holders [T1, T2] with
        /// hierarchy [T1, T3] gives true, because T2 is not found. An object with no Shared entry
        /// returns false without resolving the current transaction.
        /// </summary>
        private bool MoreThanOneSharedTransaction(object txObj)
        {
            var sharedObj = new TXObject(txObj, TXObject.State.FOR_MATCH_FIND);

            // more than one shared tx use the object?
            if (_aktualCrossTxObjectTransactions.ContainsKey(sharedObj))
            {
                var currentTransaction = GetCurrentTransaction();

                // the objects in the same tx hierarchy ?
                var sharedList = _aktualCrossTxObjectTransactions[sharedObj];

                foreach (string txId in sharedList)
                {
                    bool bTxIn = false;
                    // assume not shared tx
                    foreach (string currentTx in currentTransaction.TransactionHierarchy)
                    {
                        // if the current tx hierarchy contains the object
                        // already, the transactions are shared anyway
                        if (currentTx == txId)
                        {
                            bTxIn = true;
                            break;
                        }
                    }

                    // is the object contained in another tx ?
                    if (!bTxIn)
                        return true;
                }
            }

            return false;
        }

        #endregion //private methods

        #region event handlers

        /// <summary>
        /// Commit and rollback clean up the same way: the id leaves the transaction tables first,
        /// then each object index.
        /// </summary>
        private void newTransaction_CommitedEvent(string id, List<TXObject> txObjects)
        {
            CleanUpTxLists(id);
            TxObjectsRemoved(id, txObjects);
        }

        private void newTransaction_RolledbackEvent(string id, List<TXObject> txObjects)
        {
            CleanUpTxLists(id);
            TxObjectsRemoved(id, txObjects);
        }

        /// <summary>
        /// Reverses the add handlers by state. Normal leaves the general index, Exclusive leaves
        /// the general and exclusive indexes, and Shared leaves the cross index. A missing key
        /// throws TransactionListInvalid, and the objects earlier in the list stay removed.
        /// </summary>
        private void TxObjectsRemoved(string id, List<TXObject> txObjects)
        {
            _rwLock.AcquireWriterLock(Timeout.Infinite);            
            try
            {
                foreach (TXObject txO in txObjects)
                {
                    if (txO.TXState == TXObject.State.Normal ||
                        txO.TXState == TXObject.State.Exclusive)
                    {
                        if (_aktualObjectTransactions.ContainsKey(txO))
                        {
                            _aktualObjectTransactions[txO].Remove(id);
                            // Dropping a key when its list empties keeps every stored list
                            // non-empty, which GetTransactionInternal relies on when it reads
                            // index Count - 1.
                            if (_aktualObjectTransactions[txO].Count == 0)
                                _aktualObjectTransactions.Remove(txO);
                        }
                        else
                            throw new TransactionException(TransactionException.ExceptionType.TransactionListInvalid);
                    }
                    if (txO.TXState == TXObject.State.Exclusive)
                    {
                        if (_aktualObjectExclusiveTransactions.ContainsKey(txO))
                        {
                            _aktualObjectExclusiveTransactions[txO].Remove(id);
                            if (_aktualObjectExclusiveTransactions[txO].Count == 0)
                                _aktualObjectExclusiveTransactions.Remove(txO);
                        }
                        else
                            throw new TransactionException(TransactionException.ExceptionType.TransactionListInvalid);
                    }
                    if (txO.TXState == TXObject.State.Shared)
                    {
                        if (_aktualCrossTxObjectTransactions.ContainsKey(txO))
                        {
                            _aktualCrossTxObjectTransactions[txO].Remove(id);
                            if (_aktualCrossTxObjectTransactions[txO].Count == 0)
                                _aktualCrossTxObjectTransactions.Remove(txO);
                        }
                        else
                            throw new TransactionException(TransactionException.ExceptionType.TransactionListInvalid);
                    }
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }



        /// <summary>
        /// Same bookkeeping as the add handler. It only adds, so an object updated from Normal to
        /// Exclusive keeps its id in the general index and gains one in the exclusive index. The
        /// Contains checks stop a list from holding an id twice.
        /// </summary>
        private void newTransaction_TxObjectUpdated(string id, TXObject txObject)
        {
            _rwLock.AcquireWriterLock(Timeout.Infinite);

            try
            {
                if (txObject.TXState == TXObject.State.Normal ||
                    txObject.TXState == TXObject.State.Exclusive)
                {
                    if (!_aktualObjectTransactions.ContainsKey(txObject))
                        _aktualObjectTransactions[txObject] = new List<string>();

                    if (!_aktualObjectTransactions[txObject].Contains(id))
                        _aktualObjectTransactions[txObject].Add(id);
                }

                if (txObject.TXState == TXObject.State.Exclusive)
                {
                    if (!_aktualObjectExclusiveTransactions.ContainsKey(txObject))
                        _aktualObjectExclusiveTransactions[txObject] = new List<string>();

                    if (!_aktualObjectExclusiveTransactions[txObject].Contains(id))
                        _aktualObjectExclusiveTransactions[txObject].Add(id);
                }
                if (txObject.TXState == TXObject.State.Shared)
                {
                    if (!_aktualCrossTxObjectTransactions.ContainsKey(txObject))
                        _aktualCrossTxObjectTransactions[txObject] = new List<string>();

                    if (!_aktualCrossTxObjectTransactions[txObject].Contains(id))
                        _aktualCrossTxObjectTransactions[txObject].Add(id);
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Normal goes to the general index, Exclusive to both the general and exclusive indexes,
        /// and Shared only to the cross index. FOR_MATCH_FIND matches none of these branches and is
        /// not recorded.
        /// </summary>
        private void newTransaction_TxObjectAdded(string id, TXObject txObject)
        {
            _rwLock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                if (txObject.TXState == TXObject.State.Normal ||
                    txObject.TXState == TXObject.State.Exclusive)
                {
                    if (!_aktualObjectTransactions.ContainsKey(txObject))
                        _aktualObjectTransactions[txObject] = new List<string>();

                    if (!_aktualObjectTransactions[txObject].Contains(id))
                        _aktualObjectTransactions[txObject].Add(id);
                }

                if (txObject.TXState == TXObject.State.Exclusive)
                {
                    if (!_aktualObjectExclusiveTransactions.ContainsKey(txObject))
                        _aktualObjectExclusiveTransactions[txObject] = new List<string>();

                    if (!_aktualObjectExclusiveTransactions[txObject].Contains(id))
                        _aktualObjectExclusiveTransactions[txObject].Add(id);
                }
                if (txObject.TXState == TXObject.State.Shared)
                {
                    if (!_aktualCrossTxObjectTransactions.ContainsKey(txObject))
                        _aktualCrossTxObjectTransactions[txObject] = new List<string>();

                    if (!_aktualCrossTxObjectTransactions[txObject].Contains(id))
                        _aktualCrossTxObjectTransactions[txObject].Add(id);
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }
        #endregion //event handlers

        #region statische Daten

        /// <summary>
        /// Reports the number of distinct objects in each of the three indexes and the numbers of
        /// registered transactions and users, one line each.
        /// </summary>
        protected override string GetAdditionalInformation()
        {
            var s = "";
            s += "CountGeneralTXObjects" + _aktualObjectTransactions.Count.ToString() + "\n";
            s += "CountExclusiveObjects" + _aktualObjectExclusiveTransactions.Count.ToString() + "\n";
            s += "CountCrossTXObjects " + _aktualCrossTxObjectTransactions.Count.ToString() + "\n";
            s += "CountTXs" + _transactions.Count.ToString() + "\n";
            s += "CountUsersTX" + _userTransactions.Count.ToString() + "\n";
            return s;
        }
        #endregion
    }
}
