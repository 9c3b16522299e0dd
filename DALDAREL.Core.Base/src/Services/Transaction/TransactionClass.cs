/*
 * Models a nested transaction that records TXObject entries and, on commit, folds them upward into
 * its parent. Each instance gets a fresh GUID id and the current user as owner, and a non-null
 * parent links the new instance into that parent's list of sub-transactions. Commit works
 * bottom-up: children commit first, then this level raises CommitedEvent and hands its objects and
 * facade handlers to the parent, which merges them and drops the child. Rollback also descends
 * first but only discards, and the parent just forgets the child. Facade handlers registered here
 * run only through InvokeCommit and InvokeRollback, under this transaction's id as the context
 * transaction.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Transaction
{
    public class TransactionClass
    {
        #region Delegates

        public delegate void CommitedEventHandler(string id,  List<TXObject> txObjects);
		public delegate void RolledbackEventHandler(string id, List<TXObject> txObjects);
        public delegate void TransactionObjectAdded( string id, TXObject txObjects);
        public delegate void TransactionObjectUpdated( string id, TXObject txObject);

        #endregion Delegates

        #region Fields

        private readonly string _id;
        private readonly TransactionClass _parentTransaction;
        /// <summary>
        /// Holds only children that are still open: a child removes itself from this list when it
        /// commits or rolls back.
        /// </summary>
        private readonly List<TransactionClass> _subTransaction;
        /// <summary>
        /// Membership is by equality, not reference: Contains and FindTXObject compare with Equals,
        /// so an equal instance can stand in for the stored one.
        /// </summary>
        private readonly List<TXObject> _transactionObjects;
        /// <summary>
        /// The constructor leaves this at the enum's default value. Reserve and Free switch it
        /// between InProgress and None, and once Commited or Rolledback is set, later Commit or
        /// Rollback calls return at once.
        /// </summary>
        private TransactionState _state;

        #endregion Fields

        #region Events

        public event CommitedEventHandler CommitedEvent;
        public event RolledbackEventHandler RolledbackEvent;
        public event TransactionObjectAdded TxObjectAdded;
        public event TransactionObjectUpdated TxObjectUpdated;

        #endregion Events

        #region Properties

        public string ID
        {
            get { return _id; }
        }

        /// <summary>
        /// Builds the list fresh on each read, root first and this transaction last. For a root A
        /// with child B and grandchild C, C gives [A, B, C].
        /// </summary>
        public List<string> TransactionHierarchy
        {
            get
            {
                List<string> hierarchy = new List<string>();
                FillHierarchy(hierarchy);
                return hierarchy;
            }
        }

        internal List<TXObject> TransactionObjectsInternal
        {
            get { return _transactionObjects; }
        }

        /// <summary>
        /// Returns null when no stored object equals matchObject, since List.Find yields the
        /// default value on no match.
        /// </summary>
        public TXObject FindTXObject(TXObject matchObject)
        {
            FindPredicate pred = new FindPredicate(matchObject);
            return _transactionObjects.Find(pred.Match);
        }

        class FindPredicate
        {
            readonly TXObject _toFind;

            public FindPredicate(TXObject toFind)
            {
                _toFind = toFind;
            }

            public bool Match(TXObject obj)
            {
                if(obj.Equals(_toFind)) 
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Builds a new list on every read, so changes to it do not affect the transaction. The
        /// order follows the internal list, which UpdateTransactionObject reorders.
        /// </summary>
        public List<object> TransactionObjects
        {
            get 
            { 
                List<object> objects = new List<object>();
                foreach (TXObject txo in TransactionObjectsInternal)
                    objects.Add(txo.ContainedObject);

                return objects;
            }
        }

        public TransactionClass ParentTransaction
        {
            get { return _parentTransaction; }
        }

        public string Owner{ get;}

        internal List<TransactionClass> SubTransactions
        {
            get{ return _subTransaction; }
        }

        public bool IsSubTransaction
        {
            get { return _parentTransaction != null; }
        }

        public TransactionState State
        {
            get{ return _state; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The child registers with its parent before its own lists are created; AddSubTransaction
        /// only touches the parent's list, so the order does no harm.
        /// </summary>
        public TransactionClass(TransactionClass parentTransaction)
        {
            Owner = UserContext.GetUserOfCurrentContext();
            _id = Guid.NewGuid().ToString();
            _parentTransaction = parentTransaction;
            if (_parentTransaction != null)
                _parentTransaction.AddSubTransaction(this);
            _transactionObjects = new List<TXObject>();
            _subTransaction = new List<TransactionClass>();
        }

        #endregion Constructors

        /// <summary>
        /// The handler dictionaries are cleared only after the whole chain has run, so a nested
        /// transaction has already copied them to its parent. A second Commit finds the state final
        /// and does nothing.
        /// </summary>
        public void Commit()
        {
            CommitTransaction();
            _rollBackHandlers.Clear();
            _commitHandlers.Clear();
        }

        public void Rollback()
        {
            RollbackTransaction(this);
        }

        /// <summary>
        /// Recurses to the root before adding its own id, which is what puts ancestors ahead of
        /// descendants.
        /// </summary>
        private void FillHierarchy(List<string> hierarchy)
        {
            if (_parentTransaction != null)
                _parentTransaction.FillHierarchy(hierarchy);
            hierarchy.Add(_id);
        }

        private void CommitTransaction()
        {
            if (State == TransactionState.Commited ||
                State == TransactionState.Rolledback)
                return;

            // Iterates a copy because each child's commit calls SubTransactionCommited, which
            // removes it from the live list. Enumerating that list directly would throw
            // InvalidOperationException.
            List<TransactionClass> subTxs = new List<TransactionClass>(SubTransactions);
            foreach (TransactionClass tx in subTxs)
            {
                tx.CommitTransaction();
            }
            // The state is marked committed before the event fires and before the parent merges,
            // so a re-entrant Commit returns at once.
            _state = TransactionState.Commited;
            CommitedEvent?.Invoke(ID, _transactionObjects);
            if (_parentTransaction != null)
                _parentTransaction.SubTransactionCommited(this, _rollBackHandlers, _commitHandlers);
        }

        private void SubTransactionCommited(TransactionClass subTx, Dictionary<string, RollBackEventHandler> rbHandlers, Dictionary<string, CommitEventHandler> cHandlers)
        {
            _subTransaction.Remove(subTx);
            List<TXObject> list = subTx.TransactionObjectsInternal;
            foreach (TXObject txo in list)
            {
                // New objects are appended and raise TxObjectAdded. Ones the parent already holds
                // go through UpdateTransactionObject, which replaces them only when the child's
                // lock state ranks higher.
                if (!_transactionObjects.Contains(txo))
                {
                    _transactionObjects.Add(txo);
                    if (TxObjectAdded != null)
                        TxObjectAdded( _id, txo);
                }
                else
                {
                    UpdateTransactionObject(txo);
                }
            }

            // On a key clash the parent's existing handler wins; the child's handler is copied
            // only for keys the parent lacks. Each dictionary is checked on its own.
            foreach (KeyValuePair<string, RollBackEventHandler> rbH in rbHandlers)
            {
                if (_rollBackHandlers.ContainsKey(rbH.Key))
                    continue;
                _rollBackHandlers[rbH.Key] = rbH.Value;
            }

            foreach (KeyValuePair<string, CommitEventHandler> cH in cHandlers)
            {
                if (_commitHandlers.ContainsKey(cH.Key))
                    continue;
                _commitHandlers[cH.Key] = cH.Value;
            }
        }
        
        private void RollbackTransaction(TransactionClass tc)
        {
            if (tc.State == TransactionState.Commited || tc.State == TransactionState.Rolledback) return;

            // Copied for the same reason as in CommitTransaction: SubTransactionRolledback removes
            // each child from the live list.
            List<TransactionClass> subTxs = new List<TransactionClass>(tc.SubTransactions);
            foreach (TransactionClass subTx in subTxs)
            {
                // Children in InProgress are skipped, so they are not rolled back and stay in this
                // list.
                if (subTx.State == TransactionState.None)
                    RollbackTransaction(subTx);
            }
            tc._state = TransactionState.Rolledback;
            // Objects are not handed upward; the parent only drops the child, so nothing the child
            // recorded reaches it.
            tc.RolledbackEvent?.Invoke(tc.ID, tc._transactionObjects);
            if (tc._parentTransaction != null)
                tc._parentTransaction.SubTransactionRolledback(tc);
        }

        private void SubTransactionRolledback(TransactionClass subTx)
        {
            _subTransaction.Remove(subTx);
        }

        /// <summary>
        /// Throws TransactionException when no equal object is stored, so callers must add before
        /// they update.
        /// </summary>
        internal void UpdateTransactionObject(TXObject transactionObject)
        {
            if (_transactionObjects.Contains(transactionObject))
            {
                if (! MustObjectUpdate(transactionObject))
                    return;
                // Remove and Add swap in the incoming instance, which is equal but carries the new
                // TXState, and move it to the end of the list.
                _transactionObjects.Remove(transactionObject);
                _transactionObjects.Add(transactionObject);
                if (TxObjectUpdated != null)
                    TxObjectUpdated(_id,  transactionObject);
            }
            else
                throw new TransactionException(TransactionException.ExceptionType.ToUpdateTXObjectNotFound);
        }

        /// <summary>
        /// Ranks Exclusive above Normal above Shared and allows replacement only when the incoming
        /// state ranks higher. For example, a stored Shared with an incoming Normal returns true,
        /// while an incoming Shared never replaces. The caller has checked Contains, so txExisted
        /// is non-null.
        /// </summary>
        private bool MustObjectUpdate(TXObject transactionObject)
        {
            TXObject txExisted = FindTXObject(transactionObject);

            if (transactionObject.TXState == TXObject.State.Exclusive && txExisted.TXState == TXObject.State.Exclusive)
                return false;
            else if (transactionObject.TXState == TXObject.State.Normal && 
                (txExisted.TXState == TXObject.State.Exclusive || txExisted.TXState == TXObject.State.Normal))
                return false;
            else if (transactionObject.TXState == TXObject.State.Shared &&
                (txExisted.TXState == TXObject.State.Exclusive || txExisted.TXState == TXObject.State.Normal || txExisted.TXState == TXObject.State.Shared))
                return false;
            else
                return true;
        }

        /// <summary>
        /// A duplicate (by Equals) returns false without raising TxObjectAdded and leaves the
        /// stored instance as it was.
        /// </summary>
        internal bool AddTransactionObject(TXObject transactionObject)
        {
            if (!_transactionObjects.Contains(transactionObject))
            {
                _transactionObjects.Add(transactionObject);
                if (TxObjectAdded != null)
                    TxObjectAdded(_id,  transactionObject);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the whole ancestor chain, not just the direct parent, so C.IsParentTransaction(A)
        /// is true for the chain A, B, C. A transaction is never its own parent.
        /// </summary>
        internal bool IsParentTransaction(TransactionClass transaction)
        {
            if (_parentTransaction == null)
                return false;
            else if (_parentTransaction == transaction)
                return true;
            else
                return _parentTransaction.IsParentTransaction(transaction);
        }

        internal void AddSubTransaction(TransactionClass subTransaction)
        {
            _subTransaction.Add(subTransaction);
        }

        internal void Reserve()
        {
            _state = TransactionState.InProgress;
        }

        internal void Free()
        {
            _state = TransactionState.None;
        }

        private readonly Dictionary<string, RollBackEventHandler> _rollBackHandlers = new Dictionary<string, RollBackEventHandler>();
        private readonly Dictionary<string, CommitEventHandler> _commitHandlers = new Dictionary<string, CommitEventHandler>();

        /// <summary>
        /// Only the first registration per facadeGuid counts; a repeat is ignored and keeps both
        /// earlier handlers.
        /// </summary>
        internal void RegisterOnTransaction(string facadeGuid, CommitEventHandler commitHandler, RollBackEventHandler rollbackHandler)
        {
            if (_rollBackHandlers.ContainsKey(facadeGuid))
                return;
            _rollBackHandlers[facadeGuid] = rollbackHandler;
            _commitHandlers[facadeGuid] = commitHandler;
        }

        /// <summary>
        /// While the handlers run, code that reads the context transaction sees this transaction's
        /// ID.
        /// </summary>
        internal void InvokeCommit()
        {
            // The previous context transaction is restored when the handlers finish, whether they
            // complete normally or throw.
            string ctx = UserContext.GetTransactionOfCurrentContext();
            try
            {
                UserContext.SetTransactionOfCurrentContext(this.ID);
                foreach (KeyValuePair<string, CommitEventHandler> pair in _commitHandlers)
                {
                    pair.Value.Invoke(this);
                }
            }
            finally
            {
                UserContext.SetTransactionOfCurrentContext(ctx);
            }
        }

        /// <summary>
        /// Same pattern as InvokeCommit for the rollback handlers: the context transaction is this
        /// ID during the loop and is restored in finally.
        /// </summary>
        internal void InvokeRollback()
        {
            string ctx = UserContext.GetTransactionOfCurrentContext();
            try
            {
                UserContext.SetTransactionOfCurrentContext(this.ID);
                foreach (KeyValuePair<string, RollBackEventHandler> pair in _rollBackHandlers)
                {
                    pair.Value.Invoke(this);
                }
            }
            finally
            {
                UserContext.SetTransactionOfCurrentContext(ctx);
            }
        }

    }
}
