using System;
using DALDAREL.Core.Base.ServiceApi;

namespace DALDAREL.Core.Base.Services.Blob
{
    /// <summary>
    ///  this class defines the configuration for the Blob<see cref="Service" />
    /// </summary>
    [Serializable]
    public class BlobServiceConfig : ServiceConfig
    {
        /// <summary>
        /// the key strings for all attributes
        /// </summary>
        private const string KEY_BLOB_STORE = "BlobStore";
       

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="BlobServiceConfig"/> class.
        /// </summary>
        public BlobServiceConfig()
        {
            // These three type names tie the config to its wrapper, facade and implementation;
            // renaming any of those types changes the values written here.
            ServiceClass = typeof (BlobServiceWrapper).FullName;
            ServiceName = typeof (BlobService).FullName;
            ImplementationClass = typeof (BlobServiceImp).FullName;
            
        }

        protected override object GetDefaultValue(string key)
        {
            switch (key)
            {
                // An empty store path is the default when none is configured.
                case KEY_BLOB_STORE: return "";
                default:
                    return base.GetDefaultValue(key);
            }
        }


         #endregion
        #region properties

         /// <summary>
         /// gets / sets the blob store path
         /// </summary>
        public string BlobStore
        {
            // Values are held in the base keyed store under "BlobStore".
            get { return (string)this[KEY_BLOB_STORE]; }
            set { this[KEY_BLOB_STORE] = value; }
        }
        #endregion
    }
}
