using System;


namespace DALDAREL.Core.Base.ServiceApi
{
    /// <summary>
    /// Stellt einen Event-Argument dar, wenn die Service-Manager runterf?hrt wird.
    /// </summary>
    [Serializable]
    public class ServiceManagerShutsDownEventArg : EventArgs
    {
        /// <summary>
        /// URI of the shutting-down manager, so receivers can tell which remote endpoint went away.
        /// </summary>
        private string _uri;

        public ServiceManagerShutsDownEventArg(string uri)
        {
            _uri = uri;
        }

        public string URI
        {
            get { return _uri; }
            // Unlike the registration event argument, this one is writable after construction.
            set { _uri = value; }
        }
    }
}
