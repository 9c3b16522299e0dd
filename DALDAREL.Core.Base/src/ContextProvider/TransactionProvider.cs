/*
 * Manages transactions for a tree of providers linked through ParentProvider. A provider opens its
 * transaction lazily on the first Attach for a modify operation, choosing a top-level or sub
 * transaction from Mode and from whether a parent exists. Every Attach binds the current id to the
 * user context through ServiceApi.UserContext. Finish always starts at the topmost ancestor and
 * works depth-first, children before parents, each provider committing or rolling back according
 * to the state its SetFinishState picks. After a commit or rollback a provider forgets its id and
 * re-attaches its parent for reading, so the context points back at the parent's transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DALDAREL.Core.Base.Services.Transaction;

namespace DALDAREL.Core.Base.ContextProvider
{
    #region class TransactionProvider

    public class TransactionProvider : Component
    {
        #region class TransactionProvider ENUMS

        /// <summary>
        /// Outcome of finishing: Cancel aborts the walk, NoTransaction means nothing is open or it
        /// has already been ended, and Commit and Rollback end one transaction. A topmost provider
        /// holding CommitAll or RollbackAll makes EvaluateFinishState skip choosing again.
        /// </summary>
        public enum FinishState
        {
            Cancel, 
            NoTransaction, 
            Commit,
            Rollback,
            CommitAll,
            RollbackAll
        }

        #endregion

        #region class TransactionProvider MEMBERVARIABLES

        private TransactionProvider _parentProvider;

        /// <summary>
        /// Kept up to date by each child's ParentProvider setter; DoFinish walks it in the order
        /// the children were attached.
        /// </summary>
        private readonly List<TransactionProvider> childProviders = new List<TransactionProvider>();

        private CreationType _mode = CreationType.AUTO;

        /// <summary>
        /// Null or empty means no open transaction; Attach(true) fills it, and Commit and Rollback
        /// clear it.
        /// </summary>
        private string _transactionId;

        /// <summary>
        /// When true, Commit and Rollback go ahead even without a transaction id of their own.
        /// </summary>
        private bool canCommitParentProvider = false;
        /// <summary>
        /// Each provider creates its own TransactionService instance.
        /// </summary>
        private readonly TransactionService txService = new TransactionService();

        private FinishState _doFinishState = FinishState.NoTransaction;

        #endregion

        #region TransactionProvider Ctor/Dtor

        /// <summary>
        /// Initializes a new instance of the TransactionProvider class.
        /// </summary>
        public TransactionProvider()
        {
            InitializeComponent();
        }

        public TransactionProvider(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region PROPERTIES

        public TransactionProvider ParentProvider
        {
            get
            {
                return _parentProvider;
            }
            set
            {
                // Unregisters from the old parent before registering with the new one, so moving a
                // provider leaves no entry in the old parent's list.
                if (_parentProvider != null)
                {
                    _parentProvider.RemoveChildProvider(this);
                }

                _parentProvider = value;

                if (_parentProvider != null)
                {
                    _parentProvider.AddChildProvider(this);
                }
            }
        }

        public CreationType Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        [Browsable(false)]
        public string TransactionId
        {
            get
            {
                return _transactionId;
            }
        }

        [Browsable(false)]
        public TransactionProvider TopMostParent
        {
            get
            {
                // Follows ParentProvider upward and stops on a cycle: with A→B→A, starting at A it
                // moves to B, finds A already listed and returns B.
                var txProvider = this;
                var parents = new List<TransactionProvider>() { txProvider };

                while (txProvider.ParentProvider != null)
                {
                    if (parents.Contains(txProvider._parentProvider)) break;

                    txProvider = txProvider.ParentProvider;
                    parents.Add(txProvider);
                }

                return txProvider;
            }
        }

        protected FinishState DoFinishState
        {
            get { return _doFinishState; }
            set { _doFinishState = value; }
        }

        #endregion

        #region METHODS

        public void AttachForModify()
        {
            Attach(true);
        }

        public void AttachForRead()
        {
            Attach(false);
        }

        public void Attach(bool forModifyOperation)
        {
            // A read attach never creates a transaction and only rebinds an existing id; an
            // existing id is also reused for a modify attach.
            if (forModifyOperation)
            {
                if (string.IsNullOrEmpty(_transactionId))
                {
                    if (_mode == CreationType.PARENT)
                    {
                        _transactionId = GetTransactionId();
                    }
                    else if (_mode == CreationType.SUB)
                    {
                        if (_parentProvider == null)
                            throw new TransactionProviderException(TransactionProviderException.ExceptionType.NoParentProviderSet);
                        // The parent attaches for modify first, which opens its transaction if
                        // needed and binds it to the context, so the sub transaction is created
                        // while the parent's is current.
                        _parentProvider.Attach(true);
                        _transactionId = txService.CreateTransaction(CreationType.SUB);
                    }
                    else // CreationType.AUTO
                    {
                        // AUTO acts like PARENT without a parent and like SUB with one.
                        if (_parentProvider == null)
                        {
                            _transactionId = GetTransactionId();
                        }
                        else
                        {
                            _parentProvider.Attach(true);
                            _transactionId = txService.CreateTransaction(CreationType.SUB);
                        }
                    }
                }
            }

            // With no transaction, the context is left as it was.
            if (!string.IsNullOrEmpty(_transactionId)) ServiceApi.UserContext.SetTransactionOfCurrentContext(_transactionId);
        }

        /// <summary>
        /// Calling Finish on any provider finishes the whole tree from its topmost ancestor, not
        /// just this provider.
        /// </summary>
        public FinishState Finish()
        {
            return TopMostParent.DoFinish();
        }

        public void Commit()
        {
            // Nothing happens when no transaction is open, unless canCommitParentProvider is set.
            if (string.IsNullOrEmpty(_transactionId) && !canCommitParentProvider) return;

            // Rebinds this provider's transaction to the context before committing, and opens one
            // first if the id is empty.
            Attach(true);
            txService.Commit();
            _transactionId = null;
            DoFinishState = FinishState.NoTransaction;
            // With the id cleared, re-attaching the parent for read points the context back at the
            // parent's transaction, if it has one.
            if (_parentProvider != null)
            {
                _parentProvider.AttachForRead();
            }
        }

        public void Rollback()
        {
            if (string.IsNullOrEmpty(_transactionId) && !canCommitParentProvider) return;

            // Same steps as Commit, ending the bound transaction with a rollback instead.
            Attach(true);
            txService.Rollback();
            _transactionId = null;
            DoFinishState = FinishState.NoTransaction;
            if (_parentProvider != null)
            {
                _parentProvider.AttachForRead();
            }
        }

        public int CountObjectsInTx
        {
            get
            {
                if (!string.IsNullOrEmpty(_transactionId))
                {
                    // Binds this provider's transaction before asking the service for its count;
                    // the result is 0 when no transaction is open.
                    ServiceApi.UserContext.SetTransactionOfCurrentContext(_transactionId);
                    return txService.CountObjectsInTx;
                } return 0;
            }
        }

        #endregion
        #region TransactionProvider VIRTUALS

        /// <summary>
        /// Overridable source of a top-level transaction id, used by PARENT mode and by AUTO mode
        /// without a parent.
        /// </summary>
        protected virtual string GetTransactionId()
        {
            return txService.CreateTransaction(CreationType.PARENT);
        }

        /// <summary>
        /// Default decision is Commit when a transaction is open and NoTransaction otherwise; an
        /// override can return Rollback, Cancel or an All state instead.
        /// </summary>
        protected virtual void SetFinishState()
        {
            _doFinishState = string.IsNullOrEmpty(TransactionId)
                                 ? FinishState.NoTransaction
                                 : FinishState.Commit;
        }

        #endregion

        #region class TransactionProvider INTERNALS

        private FinishState DoFinish()
        {
            // Children finish first, in list order. A child returning Cancel stops the walk at
            // once: later siblings and this provider stay unfinished, while siblings already
            // finished stay committed or rolled back.
            foreach (TransactionProvider childProvider in childProviders)
            {
                if (childProvider.DoFinish() == FinishState.Cancel)
                    return FinishState.Cancel;
            }

            // A provider without an open transaction reports NoTransaction, even if its children
            // had transactions.
            if (string.IsNullOrEmpty(_transactionId))
                return FinishState.NoTransaction;
            
            EvaluateFinishState();
            
            // Cancel, or NoTransaction chosen by an override, leaves the transaction open.
            if (DoFinishState == FinishState.Commit
                || DoFinishState == FinishState.CommitAll)
                Commit();
            else if (DoFinishState == FinishState.Rollback
                     || DoFinishState == FinishState.RollbackAll)
                Rollback();
            // Commit and Rollback reset the state, so a finished transaction returns NoTransaction
            // here; Cancel is returned as chosen.
            return _doFinishState;
        }

        protected void RemoveChildProvider(TransactionProvider childProvider)
        {
            childProviders.Remove(childProvider);
        }

        protected void AddChildProvider(TransactionProvider childProvider)
        {
            childProviders.Add(childProvider);
        }

        private void EvaluateFinishState()
        {
            // While the topmost provider holds CommitAll or RollbackAll, SetFinishState is skipped
            // and this provider keeps its current state. Otherwise its new choice is copied to the
            // topmost provider unless it is an All state; because children finish first, the
            // topmost provider's own later evaluation overwrites what its children wrote.
            if (TopMostParent.DoFinishState != FinishState.CommitAll
                && TopMostParent.DoFinishState != FinishState.RollbackAll)
            {
                SetFinishState();
                if (DoFinishState != FinishState.CommitAll
                    && DoFinishState != FinishState.RollbackAll)
                    TopMostParent.DoFinishState = DoFinishState;
            }
        }

        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container created by InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
    #endregion
}
