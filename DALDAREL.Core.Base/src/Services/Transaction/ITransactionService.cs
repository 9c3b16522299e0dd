#region

using System.Collections.Generic;

#endregion

namespace DALDAREL.Core.Base.Services.Transaction {
    /// <summary>
    /// Transaction Service Interface.
    /// </summary>
    /// <remarks>
    /// This is to be used by services that provide the client 
    /// with transaction management capabilities according to UOW. 
    /// It is supposed that the client will use the objects provided by 
    /// the service to provide load, update, delete and undo capabilities. 
    /// </remarks> 
    public interface ITransactionService {
        /// <summary>
        /// The transaction request.
        /// </summary>
        /// <param name="cType">
        /// Transaction role type: parent or sub.
        /// </param>
        string CreateTransaction(CreationType cType);

        /// <summary>
        /// Fetches a registered transaction that relates to a specific object.
        /// </summary>
        /// <param name="obj">
        /// The object that belongs to the returned transaction.
        /// </param>
        /// <param name="checkUser">
        /// Whether the checking procedure should check if the
        /// object is undoable or not. Some objects
        /// are not undoable currently therefore
        /// only search for their parent transaction.
        /// </param>
        /// <returns>
        /// The transaction that the object belong to.
        /// </returns>
        /// <remarks>
        /// This method iterates all objects on each transaction and
        /// if finds the object returns the respective transaction. This means that no
        /// two transactions can contain the same instances.
        /// </remarks>
        string GetTransaction(object obj, bool checkUser);
        
        /// <summary>
        /// Perform the changes on the business objects.
        /// </summary>
        /// <remarks>
        /// The operation is equivalent to an fail-fast commit since
        /// when an error occurs the transaction does not proceed to next step [GOF Template Method Pattern].
        /// </remarks>
        void Commit();

        /// <summary>
        /// Undo the changes on the objects instance data members.
        /// </summary>
        void Rollback();

        /// <summary>
        /// Adds an object to the transaction. Just puts the object to monitor.
        /// </summary>
        /// <param name="transactionObject">
        /// The user/business object.
        /// </param>
        /// <returns>A list of transactions to which the object belongs to, just the
        /// key used to refer to the transaction.</returns>
        List<string> AddTransactionObject(object transactionObject);

        /// <summary>
        /// Adds an object that should belong to one and only transaction.
        /// Just puts the object to monitor.
        /// </summary>
        /// <param name="transactionObject">
        /// The user/business object.
        /// </param>
        /// <returns>A list of transactions to which the object belongs to, just the
        /// key used to refer to the transaction.</returns>
        List<string> AddExclusiveTransactionObject(object transactionObject);

        /// <summary>
        /// Adds an object that can belong to any tx. Just puts the object to
        /// monitor
        /// </summary>
        /// <param name="transactionObject">
        /// The user/business object.
        /// </param>
        /// <returns>A list of transactions to which the object belongs to, just the
        /// key used to refer to the transaction.</returns>
        List<string> AddCrossTransactionObject(object transactionObject);

        /// <summary>
        /// Fetches the stack of objects relative to the current object in memory.
        /// </summary>
        /// <returns>
        /// The stack of objects list.
        /// </returns>
        List<object> GetUserObjects();

        /// <summary>
        /// Fetch the transactions associated with the object instance.
        /// </summary>
        /// <returns>
        /// The transaction hierarchy.
        /// </returns>
        List<string> GetTransactionHierarchy();

        /// <summary>
        /// Gets the number of objects that are stored in transactions.
        /// </summary>
        /// <value>
        /// The count of the number of objects in transaction at the global service level.
        /// </value>
        int CountObjectsInTx { get; }
    }
}
