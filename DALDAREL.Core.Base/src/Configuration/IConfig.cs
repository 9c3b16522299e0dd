namespace DALDAREL.Core.Base.Configuration
{
    /// <summary>
    /// Interface for a configuration holder
    /// </summary>
    public interface IConfig
    {
        /// <summary>
        /// Config id
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// Returns true if the config has the given key
        /// </summary>
        bool HasKey(string key);
        /// <summary>
        /// Get the vlaue associated with the given key
        /// </summary>
        object GetValue(string key);
        /// <summary>
        /// Set the value associated with the given key
        /// </summary>
        void SetValue(string key, object value);
        /// <summary>
        /// Add the key with the given value
        /// </summary>
        void AddValue(string key, object value);

        /// <summary>
        /// Indexer
        /// </summary>
        object this[string key] { get; set; }
        /// <summary>
        /// Clonemethod
        /// </summary>
        IConfig Clone();
    }
}
