/*
 * Facade base that holds one service implementation and forwards calls to it. The Imp setter
 * stores the object and then calls RegisterOnEvents so a subclass can hook the implementation's
 * events, and the getter hands it back typed as DT. Info reads through Imp, so it throws
 * ImplementationNotSet while no implementation is stored. Deriving from MarshalByRefObject lets
 * the wrapper be used by reference across remoting boundaries.
 */
using System;


namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Base class for the service wrapper, the facade to the service.
    /// The wrapper dispatches the method call to the implementation.
    /// </summary>
    public abstract class AbstractServiceWrapper<DT>: MarshalByRefObject, IServiceWrapper
    {
        #region private fields

        private IServiceImp _serviceImp;

        /// <summary>
        /// Service implementation.
        /// </summary>
        protected internal DT Imp
        {
            set
            {
                if (value != null)
                {
                    _serviceImp = value as IServiceImp;
                }
                else
                {
                    var properties = new System.Collections.Generic.Dictionary<string, string>
                                         {
                                             {
                                                 "serviceImpClass", value.GetType().FullName
                                                 }
                                         };

                    throw new ServiceApiException(ServiceApiException.ExceptionType.ImplementationWrongType, properties);
                }

                // Runs after the field is set, so an override of RegisterOnEvents can already read
                // Imp.
                RegisterOnEvents();
            }

            get
            {
                if (_serviceImp == null)
                    throw new ServiceApiException(ServiceApiException.ExceptionType.ImplementationNotSet);

                return (DT) _serviceImp;
            }
        }
        #endregion

        #region constructors and destructors


        #endregion

        #region IServiceWrapper Members

        /// <summary>
        /// Explicit implementation, reachable only through an IServiceWrapper reference; a call
        /// that reaches this object answers true.
        /// </summary>
        bool IServiceWrapper.IsReachable()
        {
            return true;
        }

        #region IFrameworkService Members

        public virtual ServiceInfo Info
        {
            get { return ((IServiceImp) Imp).Info; }
        }

        #endregion

        #endregion

        #region private methods

        /// <summary>
        /// Register on the given events within the wrapper implementation.
        /// </summary>
        protected virtual void RegisterOnEvents()
        {
        }

        #endregion
    }
}
