/*
 * Node in a chain of nested transactions, each with at most one child. Linking a child through
 * ChildTransaction sets the child's parent to this node and its root to this node's root.
 * ChangedObjects is created on first read and holds the business objects enlisted in this node.
 */
using System;
using System.Collections.Generic;

using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base.NhFactory;

namespace DALDAREL.NH.Base.TransactionContext
{
  public class InternalTransaction
  {
    private InternalTransaction _parentTransaction;
    private InternalTransaction _childTransaction;

    private Dictionary<IBusinessObject, bool> _changedObjects;

    #region Constructor
    public InternalTransaction(String transactionId)
    {
      TransactionId = transactionId;
      // A new transaction is its own root until it is linked as a child.
      RootTransaction = this;
    }
    #endregion

    #region Properties
    public String TransactionId { get; set; }

    public InternalTransaction ChildTransaction
    {
      get
      {
        return _childTransaction;
      }
      set
      {
        // Replacing an existing child with another throws ChildTransactionFound; setting null only
        // drops this link and leaves the old child's parent untouched.
        if (_childTransaction != null && value != null)
          throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.ChildTransactionFound, new Dictionary<string, string> { { "txID", TransactionId } });
        _childTransaction = value;
        if (_childTransaction != null)
        {
          _childTransaction.ParentTransaction = this;
          // Root is copied at link time, so a chain linked top-down shares the top transaction as
          // root.
          _childTransaction.RootTransaction = RootTransaction;
        }
      }
    }
    
    public InternalTransaction RootTransaction { get; set; }

    public InternalTransaction ParentTransaction
    {
      get
      {
        return _parentTransaction;
      }
      internal set
      {
        if (value != null && _parentTransaction != null)
          throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.CannotChangeParent);

        // Clearing the parent also clears the parent's ChildTransaction, detaching the node from
        // both sides.
        if ((value == null) && (_parentTransaction != null))
          _parentTransaction.ChildTransaction = null;
        
        _parentTransaction = value;
      }
    }

    public Dictionary<IBusinessObject, bool> ChangedObjects
    {
      get { return _changedObjects ?? (_changedObjects = new Dictionary<IBusinessObject, bool>()); }
    }
    #endregion

  }

}
