using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Transactions;

using DALDAREL.Core.Base.Logging;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Utilities;
using DALDAREL.NH.Base.NhFactory;

using log4net;

namespace DALDAREL.NH.Base.TransactionContext
{

  /// <summary>
  /// A process-wide registry of nested transactions for each user, with a lock on shared state. An
  /// object can belong to only one root transaction chain at a time.
  /// </summary>
  public class LocalTransactionContext
  {
    private readonly Object thisLock = new Object();
    private static LocalTransactionContext _instance;
    /// <summary>
    /// Only root transactions are listed per user. Children are reached through the
    /// ChildTransaction links.
    /// </summary>
    private Dictionary<String, Dictionary<String, InternalTransaction>> _userTransactions = new Dictionary<String, Dictionary<String, InternalTransaction>>();
    private Dictionary<String, InternalTransaction> _transactions = new Dictionary<String, InternalTransaction>();
    /// <summary>
    /// Maps each enlisted object to its root transaction. This is used to reject the same object
    /// being enlisted in two separate chains.
    /// </summary>
    private Dictionary<IBusinessObject, InternalTransaction> _objectRootTransactions = new Dictionary<IBusinessObject, InternalTransaction>();

    private static INHibernateFactory _nHibernateFactory = new NHibernateFactory();
    internal static void SetNHibernateFactory(INHibernateFactory nHibernateFactory)
    {
      _nHibernateFactory = nHibernateFactory;
    }

    #region Singleton Pattern
    public static LocalTransactionContext Instance
    {
      // Lazy creation that takes no lock.
      get { return _instance ?? (_instance = new LocalTransactionContext()); }
    }

    public LocalTransactionContext()
    {
    }
    #endregion

    #region Event TransactionRemoved
    public event EventHandler<TransactionRemovedEventArgs> TransactionRemoved;

    protected void OnTransactionRemoved(string transactionId, List<String> objectIds)
    {
      TransactionRemovedEventArgs transactionRemovedArgs = new TransactionRemovedEventArgs
      {
        TransactionId = transactionId,
        ObjectIds = objectIds
      };

      if (TransactionRemoved != null)
        TransactionRemoved(this, transactionRemovedArgs);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Create a new Local Transaction Context. Use the transaction context ID in all calls to
    /// do the work within the transaction.
    /// </summary>
    /// <param name="setToContext"></param>
    /// <returns></returns>
    public String CreateTransaction(Boolean setToContext)
    {
      return CreateTransaction(null, null, setToContext);
    }

    /// <summary>
    /// Create a new Local Transaction Context under parent transaction. Use the returned transaction context ID in all calls to
    /// do the work within the transaction.
    /// </summary>
    /// <param name="parentTransaction">if not null the new transaction is child transaction of parent</param>
    /// <param name="setToContext"></param>
    /// <returns></returns>
    public String CreateTransaction(string parentTransaction, Boolean setToContext)
    {
      return CreateTransaction(null, parentTransaction, setToContext);
    }

    /// <summary>
    /// Create a new Local Transaction Context for user. Use the returned transaction context ID in all calls to
    /// do the work within the transaction.
    /// </summary>
    /// <param name="user">if not null the new transaction is created for this user</param>
    /// <param name="parentTransaction">if not null the new transaction is child transaction of parent</param>
    /// <param name="setToContext"></param>
    /// <returns></returns>
    public String CreateTransaction(String user, string parentTransaction, Boolean setToContext)
    {
      string userKey = user;
      // Always null at this point, so the company name always comes from the current user context.
      string companyName = null;

      if (String.IsNullOrEmpty(userKey))
        userKey = UserContext.GetUserOfCurrentContext();

      if (String.IsNullOrEmpty(companyName))
        companyName = UserContext.GetCurrentUserContext().CompanyName;

      if (String.IsNullOrEmpty(userKey))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.UserIDNotSetInUserContext);

      // This check runs outside the lock, so the lookup inside the lock can still find that the
      // parent is gone.
      if (!String.IsNullOrEmpty(parentTransaction) && !HasUserTransaction(userKey, parentTransaction))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.UserDoesNotHaveATransactionWithTheGivenID, new Dictionary<string, string> { { "user", userKey }, {"txID", parentTransaction} });

      InternalTransaction internalTransaction = new InternalTransaction(SystemGuid.NewGuid().ToString());

      lock (thisLock)
      {
        // This replaces the current user context, including any transaction already set on it.
        UserContext.SetCurrentUserContext(new UserContext(userKey, companyName));

        if (!String.IsNullOrEmpty(parentTransaction))
        {
          // This check repeats the one in the ChildTransaction setter so the error reports the
          // parent's ID.
          if (_transactions[parentTransaction].ChildTransaction != null)
            throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.ChildTransactionFound, new Dictionary<string, string> { { "txID", parentTransaction}});

          _transactions[parentTransaction].ChildTransaction = internalTransaction;
        }

        _transactions.Add(internalTransaction.TransactionId, internalTransaction);
        // Only roots are registered per user.
        if (internalTransaction.ParentTransaction == null)
        {
          if (!_userTransactions.ContainsKey(userKey))
            _userTransactions.Add(userKey, new Dictionary<String, InternalTransaction>());

          _userTransactions[userKey].Add(internalTransaction.TransactionId, internalTransaction);
        }
      }

      SaveLog.DebugFormat(MethodBase.GetCurrentMethod().DeclaringType, "Create new transaction for user [{0}]. Transaction [{1}]. Parent transaction [{2}]. Thread: {3}", userKey, internalTransaction.TransactionId, parentTransaction, Thread.CurrentThread.ManagedThreadId);

      if (setToContext)
        SetTransaction(internalTransaction.TransactionId);

      return internalTransaction.TransactionId;
    }

    /// <summary>
    /// Checks if specified transaction is part of user transactions. 
    /// </summary>
    /// <param name="user"></param>
    /// <param name="txID"></param>
    public Boolean HasUserTransaction(string user, string txID)
    {
      lock (thisLock)
      {
        if (!_userTransactions.ContainsKey(user))
          return false;

        if (_userTransactions[user] == null)
          return false;

        foreach (KeyValuePair<String, InternalTransaction> internalTransaction in _userTransactions[user])
        {
          // A user owns a transaction if it is one of their roots or a descendant of one.
          if (IsSubTransaction(internalTransaction.Value, txID))
            return true;
        }

        return false;
      }
    }

    /// <summary>
    /// Throws unless the user and transaction in the current context belong together.
    /// </summary>
    public void CheckUserHasTransaction()
    {
      //Optional user or txID passed to service, must be verified if given user has given tx
      var user = UserContext.GetUserOfCurrentContext();
      var txID = UserContext.GetTransactionOfCurrentContext();
      if (!HasUserTransaction(user, txID))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.UserDoesNotHaveATransactionWithTheGivenID,
                                                   new Dictionary<string, string> {{"user", user}, {"txID", txID}});
    }

    public Boolean HasObjectsInTransaction()
    {
      return HasObjectsInTransaction(null);
    }

    public Boolean HasObjectsInTransaction(String transactionId)
    {
      if (String.IsNullOrEmpty(transactionId))
        transactionId = UserContext.GetTransactionOfCurrentContext();

      if (String.IsNullOrEmpty(transactionId))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.TransactionIDNotSetInUserContext);

      lock (thisLock)
      {
        if (_transactions.ContainsKey(transactionId))
          return ( _transactions[transactionId].ChangedObjects.Count > 0 );

        return false;
      }
    }

    /// <summary>
    /// Set the UserContext's private transaction ID to point to the new transaction ID
    /// </summary>
    /// <param name="transactionId"></param>
    public void SetTransaction(String transactionId)
    {
      var user = UserContext.GetUserOfCurrentContext();
      if (String.IsNullOrEmpty(user))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.UserIDNotSetInUserContext);

      if (String.IsNullOrEmpty(transactionId) || !HasUserTransaction(user, transactionId))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.TransactionIDCouldNotBeFound);
      UserContext.SetTransactionOfCurrentContext(transactionId);
    }

    #region Object Methods

    /// <summary>
    /// Search for IBusinessObject on current transaction. Returns null if object not found.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public IBusinessObject GetObjectFromTransaction(String id)
    {
      lock (thisLock)
      {
        String transactionId = UserContext.GetTransactionOfCurrentContext();
        if (transactionId != null && _transactions.ContainsKey(transactionId))
        {
          // The search starts at the root, so objects in ancestor and descendant transactions are
          // found as well.
          return GetObjectFromTransaction(id, _transactions[transactionId].RootTransaction);
        }
      }

      return null;
    }

    /// <summary>
    /// Search for IBusinessObject on transaction . Returns null if object not found.
    /// </summary>
    /// <param name="id"></param>
    /// <param name="transaction"></param>
    /// <returns></returns>
    private IBusinessObject GetObjectFromTransaction(String id, InternalTransaction transaction)
    {
      if (transaction == null)
        return null;

      IBusinessObject businessObject = transaction.ChangedObjects.Keys.FirstOrDefault(x => x.Id == id);
      return businessObject ?? GetObjectFromTransaction(id, transaction.ChildTransaction);
    }

    /// <summary>
    /// Search for all busines objects on current transaction for given type.
    /// </summary>
    /// <typeparam name="DT"></typeparam>
    /// <returns></returns>
    public List<DT> GetObjectsFromTransaction<DT>()
    {
      List<DT> objectList = new List<DT>();
      lock (thisLock)
      {
        string transactionId = UserContext.GetTransactionOfCurrentContext();
        // Throws if no transaction is set in the context, because a Dictionary lookup does not
        // accept a null key.
        if (_transactions.ContainsKey(transactionId))
        {
          GetObjectsFromTransaction(_transactions[transactionId].RootTransaction, objectList);
        }
      }
      return objectList;
    }

    /// <summary>
    /// Search for all busines objects on current transaction for given type.
    /// </summary>
    /// <typeparam name="DT"></typeparam>
    /// <param name="transaction"></param>
    /// <param name="foundObjectsList"></param>
    /// <returns></returns>
    private void GetObjectsFromTransaction<DT>(InternalTransaction transaction, List<DT> foundObjectsList)
    {
      if (transaction == null)
        return;

      var changedObjectsOfType = transaction.ChangedObjects.Keys.OfType<DT>();
      foreach (var businessObject in changedObjectsOfType)
      {
        if (!foundObjectsList.Contains(businessObject))
          foundObjectsList.Add(businessObject);
      }

      GetObjectsFromTransaction(transaction.ChildTransaction, foundObjectsList);
    }

    /// <summary>
    /// Adds the BusinessObject to the transaction. If the BusinessObject is a deep copy then also
    /// sets its parent to its parent source. We don't get chance to map deep copy with its parent
    /// source, because we dont have parent source ID's when we do this
    /// </summary>
    /// <param name="businessObject"></param>
    public void AddTransactionObject(IBusinessObject businessObject)
    {
      String user = UserContext.GetUserOfCurrentContext();
      if (String.IsNullOrEmpty(user))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.UserIDNotSetInUserContext);

      String txID = UserContext.GetTransactionOfCurrentContext();
      if (String.IsNullOrEmpty(txID))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.TransactionIDNotSetInUserContext);

      AddTransactionObject(businessObject, user, txID);
    }

    /// <summary>
    /// Add object to given transaction. Transaction must be in the list of user's transactions.
    /// </summary>
    /// <param name="businessObject"></param>
    /// <param name="user"></param>
    /// <param name="txID"></param>
    /// <returns></returns>
    private void AddTransactionObject(IBusinessObject businessObject, String user, String txID)
    {
        lock (thisLock)
        {
          SaveLog.DebugFormat(MethodBase.GetCurrentMethod().DeclaringType, "Try add Object [{0}] to transaction [{1}]. Thread: {2}", businessObject.Id, txID, Thread.CurrentThread.ManagedThreadId);

          if (!_transactions.ContainsKey(txID))
            throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.TransactionIDCouldNotBeFound);

          InternalTransaction objectTransaction = _transactions[txID].RootTransaction;
          // An object stays tied to the first root chain it joined, until commit or rollback
          // releases it.
          if (_objectRootTransactions.ContainsKey(businessObject))
          {
            if (_objectRootTransactions[businessObject] != objectTransaction)
            {
              SaveLog.DebugFormat(MethodBase.GetCurrentMethod().DeclaringType, "Object [{0}] in other transaction [{1}]. Thread: {2}", businessObject.Id, _objectRootTransactions[businessObject].TransactionId, Thread.CurrentThread.ManagedThreadId);

              throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.ObjectIsAlreadyInAnOtherTransaction);
            }
          }
          else
          {
            _objectRootTransactions[businessObject] = objectTransaction;
          }
      
          InternalTransaction internalTransaction = _transactions[txID];
          // Adding the same object twice is ignored.
          if (!internalTransaction.ChangedObjects.ContainsKey(businessObject))
          {
            internalTransaction.ChangedObjects.Add(businessObject, true);
            SaveLog.DebugFormat(MethodBase.GetCurrentMethod().DeclaringType, "Added Object [{0}] to transaction [{1}].", businessObject.Id, txID);
          }
        }

    }

    #endregion

    /// <summary>
    /// Check if transaction is subtransaction of. 
    /// True is returned if transaction or any child transaction of transaction has given id
    /// </summary>
    /// <param name="transaction"></param>
    /// <param name="txIdToCheck"></param>
    private Boolean IsSubTransaction(InternalTransaction transaction, String txIdToCheck)
    {
      if (transaction.TransactionId == txIdToCheck)
        return true;

      if (transaction.ChildTransaction == null)
        return false;

      return IsSubTransaction(transaction.ChildTransaction, txIdToCheck);
    }


    /// <summary>
    /// Commit current transaction
    /// </summary>
    public void Commit()
    {
      Commit(null);
    }

    /// <summary>
    /// Commit transaction. Saves and commits IBusinessObjects and then sends list to committed objects
    /// for additional work which is defined on specific implementations.
    /// </summary>
    /// <param name="transactionId"></param>
    public void Commit(string transactionId)
    {
      Commit(transactionId, false);
    }

    /// <summary>
    /// Commit transaction. Saves and commits IBusinessObjects and then sends list to committed objects
    /// for additional work which is defined on specific implementations.
    /// </summary>
    /// <param name="transactionId"></param>
    /// <param name="isImportMode">This parameter will determine the NH behaviour i.e. whether to save object manually or to save object in the Import Session</param>
    public void Commit(string transactionId, Boolean isImportMode)
    {
      String user = UserContext.GetUserOfCurrentContext();

      if (String.IsNullOrEmpty(transactionId))
        transactionId = UserContext.GetTransactionOfCurrentContext();

      if (String.IsNullOrEmpty(transactionId))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.TransactionIDNotSetInUserContext);

      lock (thisLock)
      {
        if (!_transactions.ContainsKey(transactionId))
          return;

        SaveLog.DebugFormat(MethodBase.GetCurrentMethod().DeclaringType, "Commit transaction [{0}].", transactionId);

        InternalTransaction internalTransaction = _transactions[transactionId];

        // Collects objects from this transaction and all its descendants, so committing a parent
        // also commits any open children.
        Dictionary<IBusinessObject, Boolean> completeList = new Dictionary<IBusinessObject, Boolean>();
        GetAllTransactionObjects(internalTransaction, completeList);

        bool isRootTransaction = internalTransaction.ParentTransaction == null;

        // Only a root commit writes to storage. A child commit hands its objects to the parent
        // instead.
        if (isRootTransaction)
        {
            // One synchronized object blocks the whole commit, before anything is saved.
            if (completeList.Keys.Any(x => x.IsSynchronized))
                throw new Exception("Synchronized data cannot be updated");

            var nHService = DALDAREL.Core.Base.Environment.DALDARELEnvironment.Environment.OfflineMode
                                ? (INHibernateService) new NHibernateService()
                                : _nHibernateFactory.GetService();
            // Objects are committed and released only if this save returns without error. If it
            // throws, the transaction stays registered.
            nHService.SaveAndCommitObjects(completeList.Keys.ToList(), isImportMode);         
        }

        foreach (KeyValuePair<IBusinessObject, Boolean> completedObject in completeList)
        {
          IBusinessObject bo = completedObject.Key;

          bo.Commit(transactionId, isRootTransaction);

          if (isRootTransaction)
            _objectRootTransactions.Remove(bo);
        }

        if (!isRootTransaction)
        {
          foreach (KeyValuePair<IBusinessObject, Boolean> completedObject in completeList)
          {
            // Moves the child's objects, including its descendants' objects, to the parent so the
            // parent's commit saves them.
            internalTransaction.ParentTransaction.ChangedObjects[completedObject.Key] = true;
          }
        }

        // Removes this transaction and its descendants, and raises TransactionRemoved for each
        // one.
        RemoveTransaction(user, internalTransaction);
      }
    }

    /// <summary>
    /// Rollback current transaction
    /// </summary>
    public void Rollback()
    {
      Rollback(null);
    }

    /// <summary>
    /// Rollback transaction
    /// </summary>
    /// <param name="transactionId"></param>
    public void Rollback(String transactionId)
    {
      // If no transaction exists with the ID, the call does nothing and raises no error.
      String user = UserContext.GetUserOfCurrentContext();
      
      if (String.IsNullOrEmpty(transactionId))
        transactionId = UserContext.GetTransactionOfCurrentContext();

      if (String.IsNullOrEmpty(transactionId))
        throw new LocalTransactionContextException(LocalTransactionContextException.ExceptionType.TransactionIDNotSetInUserContext);

      Rollback(user, transactionId);
    }

    /// <summary>
    /// Rollback given transaction
    /// </summary>
    /// <param name="user"></param>
    /// <param name="transactionId"></param>
    private void Rollback(String user, String transactionId)
    {
      lock (thisLock)
      {
        if (!_transactions.ContainsKey(transactionId))
          return;

        SaveLog.DebugFormat(MethodBase.GetCurrentMethod().DeclaringType, "Rollback transaction [{0}].", transactionId);

        InternalTransaction internalTransaction = _transactions[transactionId];
        Dictionary<IBusinessObject, Boolean> completeList = new Dictionary<IBusinessObject, Boolean>();
        GetAllTransactionObjects(internalTransaction, completeList);

        bool isRootTransaction = internalTransaction.ParentTransaction == null;

        foreach (KeyValuePair<IBusinessObject, Boolean> rollbackedObject in completeList)
        {
          IBusinessObject businessObject = rollbackedObject.Key;

          businessObject.Rollback(transactionId, isRootTransaction);

          if (isRootTransaction)
          {
            _objectRootTransactions.Remove(businessObject);
          }
          else
          {
            // When a child rolls back, an object keeps its root link only if an ancestor
            // transaction also holds it.
            Boolean isInParentTransactions = false;
            for (InternalTransaction parentTransaction = internalTransaction.ParentTransaction; parentTransaction != null; parentTransaction = parentTransaction.ParentTransaction)
            {
              if (parentTransaction.ChangedObjects.ContainsKey(businessObject))
              {
                isInParentTransactions = true;
                break;
              }
            }
            if (!isInParentTransactions)
              _objectRootTransactions.Remove(businessObject);
          }
        }

        RemoveTransaction(user, internalTransaction);
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Recursive method which adds all changed objects to the given completeList
    /// </summary>
    /// <param name="transaction"></param>
    /// <param name="completeList"></param>
    internal void GetAllTransactionObjects(InternalTransaction transaction, Dictionary<IBusinessObject, Boolean> completeList)
    {
      // Children are added first. With the dictionary, each object appears once however many
      // levels changed it.
      if (transaction == null)
        return ;

      GetAllTransactionObjects(transaction.ChildTransaction, completeList);

      foreach (KeyValuePair<IBusinessObject, Boolean> kvp in transaction.ChangedObjects)
      {
        completeList[kvp.Key] = true;
      } 
    }

    internal void RemoveTransaction(String user, InternalTransaction transaction)
    {
      if (transaction == null)
        return ;

      // Removes children first. Each removal raises an event with the ChangedObjects of that
      // transaction only.
      RemoveTransaction(user, transaction.ChildTransaction);

      transaction.ParentTransaction = null;
      _transactions.Remove(transaction.TransactionId);
      // Child transactions are not in _userTransactions, so this step only affects roots. The user
      // entry is dropped once it becomes empty.
      if (_userTransactions.ContainsKey(user) && _userTransactions[user].ContainsKey(transaction.TransactionId))
      {
        _userTransactions[user].Remove(transaction.TransactionId);
        if (_userTransactions[user].Count == 0)
          _userTransactions.Remove(user);
      }

      OnTransactionRemoved(transaction.TransactionId, transaction.ChangedObjects.Select(kvp => kvp.Key.Id).ToList());
    }


    /// <summary>
    /// Clears the transaction context, removing all of the Local Transactions. Also to be used for testing only - 
    /// do not use in production code. Typically used in a Test Setup.
    /// </summary>
    public void ClearAll()
    {
      // Replaces the maps without the lock and without raising TransactionRemoved events.
      _objectRootTransactions = new Dictionary<IBusinessObject, InternalTransaction>();
      _userTransactions = new Dictionary<String, Dictionary<String, InternalTransaction>>();
      _transactions = new Dictionary<String, InternalTransaction>();
    }

    /// <summary>
    /// Ids of the open transactions above the given one, its parent first; business objects use it
    /// to hand their rollback values on to the parent.
    /// </summary>
    internal List<String> GetAncestorTransactionIds(String transactionId)
    {
      lock (thisLock)
      {
        var ids = new List<String>();
        InternalTransaction transaction;
        if (transactionId != null && _transactions.TryGetValue(transactionId, out transaction))
          for (transaction = transaction.ParentTransaction; transaction != null; transaction = transaction.ParentTransaction)
            ids.Add(transaction.TransactionId);
        return ids;
      }
    }

    /// <summary>
    /// True when the number of objects linked to a root equals the number of distinct objects held
    /// across all chains.
    /// </summary>
    internal Boolean IsConsistent()
    {
      Dictionary<IBusinessObject, Boolean> completeList = new Dictionary<IBusinessObject, Boolean>();

      foreach (KeyValuePair<String, InternalTransaction> internalTransactionKVP in _transactions)
      {
        if (internalTransactionKVP.Value.ParentTransaction == null)
          GetAllTransactionObjects(internalTransactionKVP.Value, completeList);
      }

      return ( _objectRootTransactions.Count == completeList.Count );
    }

    #endregion

  }

}
