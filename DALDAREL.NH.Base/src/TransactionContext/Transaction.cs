/*
 * Disposable scope around one local transaction: the constructor creates it, optionally as child
 * of a given id, and makes it current in UserContext. Commit commits it; Dispose rolls it back.
 */
using System;

namespace DALDAREL.NH.Base.TransactionContext
{
  public class Transaction : IDisposable
  {
    private bool _disposed;
    private readonly String transactionId;

    // Constructor
    public Transaction() : this(null)
    {
    }

    // Constructor
    public Transaction(String parentTransaction)
    {
      this.transactionId = LocalTransactionContext.Instance.CreateTransaction(parentTransaction, true);
    }

    public void Commit()
    {
      LocalTransactionContext.Instance.Commit(this.transactionId);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // The finalizer passes false, which only marks the object disposed; rollback runs only on
      // explicit Dispose, such as the end of a using block.
      if (!this._disposed)
      {
        if (disposing)
        {
          // rollback the transaction.
          LocalTransactionContext.Instance.Rollback(this.transactionId);
        }
        this._disposed = true;
      }
    }

    ~Transaction()
    {
      this.Dispose(false);
    }

  }
}
