/*
 * Keeps the current user, company and transaction id in the remoting CallContext under one fixed
 * key, so each logical call chain sees its own context. Implementing ILogicalThreadAffinative
 * makes the object flow with the logical call context, including across remoting calls, which is
 * why the class is also serializable. The static methods read, create or update that single slot.
 * The setters change the stored instance in place, so later reads see the change without setting
 * the slot again. CheckCallContext is the guard that requires a non-empty user.
 */
using System;
using System.Runtime.Remoting.Messaging;
using DALDAREL.Core.Base.Environment;

namespace DALDAREL.Core.Base.ServiceApi
{
    [Serializable]
    public class UserContext : ILogicalThreadAffinative
    {
        private string userName;
        private string companyName;
        private string currentTransaction;

        const string KEY_CALLCONTEXT_USER = "_CallContext_User_";

        public UserContext()
        { }
        public UserContext(string userName)
        {
            this.userName = userName;
        }
        public UserContext(string userName, string companyName)
        {
            this.userName = userName;
            this.companyName = companyName;
        }

        public string User
        {
            get { return userName; }
            set { userName = value; }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string CurrentTransaction
        {
            get { return currentTransaction; }
            set { currentTransaction = value; }
        }

        public static void CheckCallContext()
        {
            UserContext userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;

            if (userContext == null || string.IsNullOrEmpty(userContext.User))
                throw new ServiceApiException(ServiceApiException.ExceptionType.UserInfoNotFound);
        }

        public static void Initialize()
        {
            // Replaces any existing context, dropping its company and transaction.
            UserContext ctx = new UserContext(DALDARELEnvironment.Environment.CurrentUser);
            SetCurrentUserContext(ctx);
        }

        public static UserContext GetCurrentUserContext()
        {
            return CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;
        }

        public static void SetCurrentUserContext(UserContext userContext)
        {
            CallContext.SetData(KEY_CALLCONTEXT_USER, userContext);
        }

        public static string GetUserOfCurrentContext()
        {
            var userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;

            // Without a usable user, it falls back to the environment's current user.
            // SetUserOfCurrentContext reuses an existing instance, so company and transaction are
            // kept. The final check still throws if that user is itself empty.
            if (userContext == null || string.IsNullOrEmpty(userContext.User))
                SetUserOfCurrentContext(DALDARELEnvironment.Environment.CurrentUser);

            userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;
            CheckCallContext();

            return userContext.User;
        }

        /// <summary>
        /// Returns null when no context or no transaction is set.
        /// </summary>
        public static string GetTransactionOfCurrentContext()
        {
            var userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;
            return userContext == null ? null : userContext.CurrentTransaction;
        }

        public static void SetUserOfCurrentContext(string user)
        {
            // A new context is created only when the slot is empty; otherwise the existing one is
            // updated, keeping its company and transaction.
            if (CallContext.GetData(KEY_CALLCONTEXT_USER) == null)
                CallContext.SetData(KEY_CALLCONTEXT_USER, new UserContext(user));

            var userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;
            userContext.User = user;
        }

        public static void SetUserOfCurrentContext(string user, string companyName)
        {
            if (CallContext.GetData(KEY_CALLCONTEXT_USER) == null)
                CallContext.SetData(KEY_CALLCONTEXT_USER, new UserContext(user, companyName));

            var userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;
            userContext.User = user;
            userContext.CompanyName = companyName;
        }

        public static void SetTransactionOfCurrentContext(string transactionId)
        {
            // The check requires an existing context with a user before the transaction id is
            // written; it never creates one.
            CheckCallContext();
            UserContext userContext = CallContext.GetData(KEY_CALLCONTEXT_USER) as UserContext;
            
            userContext.CurrentTransaction = transactionId;
        }

        /// <summary>
        /// Removes the slot for the current call context.
        /// </summary>
        public static void Clear()
        {
            // After this, GetCurrentUserContext returns null and GetUserOfCurrentContext rebuilds
            // the context from the environment user.
            CallContext.FreeNamedDataSlot(KEY_CALLCONTEXT_USER);
        }
    }
}
