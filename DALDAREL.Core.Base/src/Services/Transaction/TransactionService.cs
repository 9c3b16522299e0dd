/*
 * Client-side facade for the transaction service. Each ITransactionService member forwards to the
 * service by method or property name through ExecuteMethod or ExecuteGetProperty, wraps its
 * parameters in Argument values that carry their declared types, and casts the returned object to
 * the interface's type. It keeps no transaction state of its own, only the event shim.
 */
using System.Collections.Generic;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;

namespace DALDAREL.Core.Base.Services.Transaction
{
    public class TransactionService : AbstractServiceFacade, ITransactionService
    {
        /// <summary>
        /// One shim per facade instance; Events returns this same object on every read.
        /// </summary>
        private readonly TransactionServiceEventShim _remoteEvents = new TransactionServiceEventShim();

        /// <summary>
        /// Without an explicit identification the facade targets the service registered with the
        /// wrapper's type.
        /// </summary>
        public TransactionService() : base(new ServiceIdentification(typeof(TransactionServiceWrapper).FullName, null)) { }

        public TransactionService(ServiceIdentification serviceId) : base(serviceId) { }

        #region ITransactionService Members

        public string CreateTransaction(CreationType cType)
        {
            // A null result casts to a null string, while a result of any other type throws
            // InvalidCastException.
            return (string)ExecuteMethod("CreateTransaction",
                new Argument(typeof(CreationType), cType));
        }

        public string GetTransaction(object obj, bool checkOwner)
        {
            return (string)ExecuteMethod("GetTransaction",
                new Argument(typeof(object), obj),
                new Argument(typeof(bool), checkOwner));
        }

        public void Commit()
        {
            ExecuteMethod("Commit");
        }

        public void Rollback()
        {
            ExecuteMethod("Rollback");
        }

        public List<string> AddTransactionObject(object transactionObject)
        {
            // The three Add methods differ only in the remote method name they pass.
            return (List<string>)ExecuteMethod("AddTransactionObject", new Argument(typeof(object), transactionObject));
        }

        public List<string> AddExclusiveTransactionObject(object transactionObject)
        {
            return (List<string>)ExecuteMethod("AddExclusiveTransactionObject", new Argument(typeof(object), transactionObject));
        }

        public List<string> AddCrossTransactionObject(object transactionObject)
        {
            return (List<string>)ExecuteMethod("AddCrossTransactionObject", new Argument(typeof(object), transactionObject));
        }

        public List<object> GetUserObjects()
        {
            return (List<object>)ExecuteMethod("GetUserObjects");
        }

        public TransactionServiceEventShim Events
        {
            get
            {
                // GetWrapper(true) runs on every read, before the shim is returned, even though
                // its result is discarded.
                GetWrapper(true);
                return _remoteEvents;
            }
        }

        public List<string> GetTransactionHierarchy()
        {
            return (List<string>)ExecuteMethod("GetTransactionHierarchy");
        }

        public int CountObjectsInTx
        {
            get
            {
                // Unboxing to int throws NullReferenceException if the call returns null and
                // InvalidCastException for a boxed value of another type.
                return (int)ExecuteGetProperty("CountObjectsInTx");
            }
        }

        #endregion
    }
}
