using System;


namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Base class for the server side implementation of the used service api.
    /// Services which are of type DefaultServiceImp should only derive from this class,
    /// if they don't have a configuration or are not configurable.
    /// Otherwise the use of class AbstractConfigurableServiceImp<T> or AbstractConfigurableFrameworkServiceImp<T> is recommend.
    /// </summary>
    [Serializable]
    public abstract class AbstractServiceImp : AbstractConfigurable<ServiceConfig>, IServiceImp
    {
        #region private fields

        /// <summary>
        /// Filled only through SetServiceConfig; Info throws NullReferenceException if it is read
        /// before that.
        /// </summary>
        private ServiceConfig _config;

        #endregion

        #region constructors and destructors


        internal void SetServiceConfig(ServiceConfig config)
        {
            this._config = config;
        }

        #endregion

        #region IFrameworkService Members


        /// <summary>
        /// Builds a new ServiceInfo on every read. Host and Port come from this machine and the
        /// service manager, not from the config.
        /// </summary>
        public ServiceInfo Info
        {
            get
            {
                ServiceInfo info = new ServiceInfo
                                            {
                                                Name = _config.ServiceName,
                                                ImplementationClass = _config.ImplementationClass,
                                                Type = _config.ServiceClass,
                                                Host = System.Environment.MachineName,
                                                Port = ServiceManager.Instance.Port,
                                                Additional = GetAdditionalInformation(),
                                                Visible = _config.Visible,
                                                OnlyInOfflineMode = _config.OnlyInOfflineMode,
                                                RegisterOnStartup = _config.RegisterOnStartup
                                            };

                return info;
            }
        }

        /// <summary>
        /// Returns addtional service information e.g port.
        /// This wil be handled in the connection user interface.
        /// </summary>
        /// <returns></returns>
        protected virtual String GetAdditionalInformation()
        {
            return "";
        }


        #endregion
    }
}
