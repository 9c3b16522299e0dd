/*
 * Base class for facades that reach a service wrapper through its identification and call the
 * wrapper's properties and methods by name using reflection. GetWrapper fetches the wrapper lazily
 * from ServiceManager and caches it. After each fresh lookup, the current user context is captured
 * and RegisterOnEvents is called. The Execute helpers rethrow framework exceptions unchanged. On a
 * remoting failure they clear the cache and retry once, and any other error is wrapped in a
 * FacadeCallFailed exception that names the call. Argument pairs a declared type with a value so
 * ExecuteMethod can choose an overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.ServiceApi.Facade {
    [Serializable]
    public abstract class AbstractServiceFacade : IFacade {
        /// <summary>
        /// Created once per instance in the constructor and exposed to subclasses through Guid.
        /// </summary>
        private readonly string guid;
        /// <summary>
        /// A null value means the wrapper has not been fetched yet or was discarded after a
        /// failure; GetWrapper refills it.
        /// </summary>
        private IServiceWrapper _service;

        private readonly ServiceIdentification serviceID;
        private UserContext _userContext;

        /// <summary>
        /// Readonly, initialised to true and never reassigned, so DoInitialization always calls
        /// RegisterOnEvents.
        /// </summary>
        private readonly bool registerOnEvents = true;


        protected AbstractServiceFacade(ServiceIdentification serviceId) {
            this.guid = System.Guid.NewGuid().ToString();
            serviceID = serviceId;
        }

        /// <summary>
        /// Runs after every fresh lookup, so the user context belongs to the caller at the time of
        /// reconnection, and subclass event registrations are repeated for each new wrapper.
        /// </summary>
        private void DoInitialization() {
            this._userContext = UserContext.GetCurrentUserContext();

            if (registerOnEvents)
                RegisterOnEvents();
        }

        protected string Guid {
            get { return guid; }
        }


        protected IServiceWrapper GetWrapper() {
            return GetWrapper(false);
        }

        /// <summary>
        /// With checkValid, any exception from IsReachable on the cached wrapper causes a new
        /// lookup. The helpers below pass false, so they notice a lost service only through a
        /// remoting exception.
        /// </summary>
        protected IServiceWrapper GetWrapper(bool checkValid) {
            if (_service != null) {
                try   {
                    if (checkValid)
                        _service.IsReachable();
                }
                catch (Exception) {
                    _service = null;
                    _service = ServiceManager.Instance.GetService(serviceID);
                    DoInitialization();
                }
            }
            else  {
                _service = ServiceManager.Instance.GetService(serviceID);
                DoInitialization();
            }
            
            return _service;

        }
        /// <summary>
        /// Returns null if the getter returns null; the value is not converted in any way.
        /// </summary>
        protected object ExecuteGetProperty(string propertyName) {
            object result = null;
            bool disposeRetry = false;
            bool retried = false;

            do {
                disposeRetry = false;
                try {
                    // The wrapper is requested twice per attempt, once for its type and once as
                    // the target; the second call hits the cache.
                    Type type = this.GetWrapper(false).GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);
                    if (pi == null)
                        throw new ServiceApiException(ServiceApiException.ExceptionType.PropertyNotFound, propertyName);
                    // Indexed properties are not supported, because no index arguments are passed.
                    result = pi.GetValue(this.GetWrapper(false), null);
                
                }
                catch (Exception e) {
                    if (e is FrameworkException)
                        throw;

                    // Reflection wraps an exception thrown inside the getter in
                    // TargetInvocationException, so the inner exception is checked to surface the
                    // service's own framework error.
                    if (e.InnerException is FrameworkException)
                        throw e.InnerException;

                    // A lost service is looked up once more; a second remoting failure fails the call.
                    if (!retried && (e is System.Runtime.Remoting.RemotingException ||
                        e.InnerException is System.Runtime.Remoting.RemotingException)) {
                        // Clearing the cache makes GetWrapper in the next loop pass perform a
                        // fresh lookup and DoInitialization.
                        _service = null;
                        disposeRetry = retried = true;
                    }
                    else {
                        Dictionary<string, string> properties = new Dictionary<string, string> { { "call", "GetProperty: " + propertyName } };
                        throw new ServiceApiException(ServiceApiException.ExceptionType.FacadeCallFailed, properties, e);
                    }

                }

            } while (disposeRetry);

            return result;
        }


        protected void ExecuteSetProperty(string propertyName, object value) {
            bool disposeRetry = false;
            bool retried = false;
            do {
                disposeRetry = false;
                try {
                    Type type = this.GetWrapper(false).GetType();
                    PropertyInfo pi = type.GetProperty(propertyName);
                    if (pi == null)
                        throw new ServiceApiException(ServiceApiException.ExceptionType.PropertyNotFound, propertyName);

                    // The value must match the property type; a mismatch lands in the catch and is
                    // wrapped as FacadeCallFailed.
                    pi.SetValue(this.GetWrapper(false), value, null);
                }
                catch (Exception e) {
                    if (e is FrameworkException)
                        throw;

                    if (e.InnerException is FrameworkException)
                        throw e.InnerException;

                    // A lost service is looked up once more; a second remoting failure fails the call.
                    if (!retried && (e is System.Runtime.Remoting.RemotingException ||
                        e.InnerException is System.Runtime.Remoting.RemotingException)) {
                        _service = null;
                        disposeRetry = retried = true;
                    }
                    else {
                        Dictionary<string, string> properties = new Dictionary<string, string> { { "call", "SetProperty: " + propertyName } };
                        throw new ServiceApiException(ServiceApiException.ExceptionType.FacadeCallFailed, properties, e);
                    }
                }

            } while (disposeRetry);
        }


        protected object ExecuteMethod(string method, params Argument[] args) {
            object result = null;
            bool disposeRetry = false;
            bool retried = false;
            do {
                disposeRetry = false;
                try {
                    Type type = this.GetWrapper(false).GetType();
                    List<Type> argsList = new List<Type>();
                    int i = -1;
                    // Parameter types and values are collected in the same order, so the type
                    // array passed to GetMethod lines up with the arguments passed to Invoke.
                    object[] arguments = new object[args.Length];
                    foreach (var a in args) {
                        argsList.Add(a.Type);
                        arguments[++i] = a.Value;
                    }
                    // The declared Argument types select the overload, not the runtime types of
                    // the values. This lets a null Value still resolve.
                    MethodInfo mi = type.GetMethod(method, argsList.ToArray());
                    if (mi == null)
                        throw new ServiceApiException(ServiceApiException.ExceptionType.MethodNotFound, method);
                    result = mi.Invoke(this.GetWrapper(false), arguments);
                }
                catch (Exception e) {
                    if (e is FrameworkException)
                        throw;

                    // Unlike the property helpers, this walks the whole inner chain. For example,
                    // a FrameworkException two levels below a TargetInvocationException is
                    // rethrown.
                    for (var ex = e.InnerException; ex != null; ex = ex.InnerException) {
                        if (ex is FrameworkException) {
                            throw ex;
                        }
                    }

                    // A lost service is looked up once more; a second remoting failure fails the call.
                    if (!retried && (e is System.Runtime.Remoting.RemotingException ||
                        e.InnerException is System.Runtime.Remoting.RemotingException)) {
                        _service = null;
                        disposeRetry = retried = true;
                    }
                    else {
                        Dictionary<string, string> properties = new Dictionary<string, string> { { "call", "Method: " + method } };
                        throw new ServiceApiException(ServiceApiException.ExceptionType.FacadeCallFailed, properties, e);
                    }

                }

            } while (disposeRetry);

            return result;
        }


        /// <summary>
        /// Hook for subclasses, run after every new wrapper lookup. The base version does nothing.
        /// </summary>
        protected virtual void RegisterOnEvents() {
        }

        
    }

    /// <summary>
    /// The type is required, while the value may be null.
    /// </summary>
    public class Argument {
        public Argument(Type type, object value)
        {
            if (type == null)
                throw new ServiceApiException(ServiceApiException.ExceptionType.MethodArgumentTypeNull);
            
            this.Type = type;
            this.Value = value;
        }

        public Type Type {get; private set; }
        public object Value { get; private set; }
    }
}
