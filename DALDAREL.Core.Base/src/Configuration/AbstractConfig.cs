/*
 * Stores configuration values in a Hashtable keyed by string, with strict rules for setting and
 * adding and a per-type hook for defaults. GetValue falls back to the virtual GetDefaultValue for
 * a missing key and caches what it returns, so later HasKey and SetValue calls see that key.
 * SetValue only replaces existing keys, AddValue only creates new ones, and the indexer setter
 * writes either way. Clone rebuilds the table, cloning nested IConfig values and lists of them,
 * then hands the new table to a fresh instance of the runtime type.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace DALDAREL.Core.Base.Configuration
{
	[Serializable]
	public class AbstractConfig : IConfig
	{
        #region Ctor
        public AbstractConfig()
		{
			values = new Hashtable();
		}
        #endregion

 
        /// <summary>
        /// Owned by this instance until Clone swaps in a rebuilt table through SetDataDictionary;
        /// keys must be strings, because Clone casts each key to string.
        /// </summary>
        private Hashtable values = null;

        private string id = "";
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        #region IConfig Members
        public bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
		
		public object GetValue(string key)
		{
			if (!HasKey(key))
			{
                object defObject = GetDefaultValue(key);

                // Caching the default means GetDefaultValue runs at most once per key; a null
                // default is stored as well, because Hashtable accepts null values.
                values[key] = defObject;

                return defObject;
            }
			return values[key];
		}
		
		public void SetValue(string key, object value)
		{
			if (!HasKey(key))
			{
                Dictionary<string, string> props = new Dictionary<string, string>();
                // Stored under "key" to fill the $[key] placeholder of the ConfigKeyNotFound
                // description.
                props["key"] = key;
				throw new ConfigurationException(ConfigurationException.ExceptionType.ConfigKeyNotFound, props);
			}
			values[key] = value;
		}

        public void AddValue(string key, object value)
        {
            if (HasKey(key))
            {
                Dictionary<string, string> props = new Dictionary<string, string>();
                props["key"] = key;
				throw new ConfigurationException(ConfigurationException.ExceptionType.ConfigKeyAlreadyExists, props);
            }
            values[key] = value;
        }
		
		public object this[string key]
		{
			get { return GetValue(key); }
			// Unlike SetValue and AddValue, assigning through the indexer neither checks for the
			// key nor calls GetDefaultValue.
			set { values[key]=value; }
		}
        #endregion

        #region Virtuals
        /// <summary>
        /// The base behaviour treats every key without a stored value as missing; a subclass that
        /// returns a value here makes GetValue succeed and store it.
        /// </summary>
        protected virtual object GetDefaultValue(string key)
        {
            Dictionary<string, string> props = new Dictionary<string, string>();
            props["key"] = key;
            throw new ConfigurationException(ConfigurationException.ExceptionType.ConfigKeyNotFound, props);
        }
        #endregion

        #region ICloneable Members
        public IConfig Clone()
        {
            Hashtable clonedData = new Hashtable();
            foreach (DictionaryEntry entry in this.values)
            {
                string key = (string)entry.Key;
                object value = entry.Value;
                if (value is IConfig)
                {
                    clonedData[key] = ((IConfig)value).Clone();
                }
                else if (value is System.Collections.IList)
                {
                    System.Collections.IList origList = (System.Collections.IList)value;
                    // The new list is an empty instance of the same runtime type, so that type
                    // needs a public parameterless constructor; IConfig items are cloned, and
                    // other items are added as the same references.
                    System.Collections.IList newList = (System.Collections.IList)Activator.CreateInstance(origList.GetType());
                    foreach (object o in origList)
                    {
                        newList.Add(o is IConfig ? ((IConfig)o).Clone() : o);
                    }
                    clonedData[key] = newList;
                }
                else
                {
                    // Any other value is shared by reference between the original and the clone.
                    clonedData[key] = value;
                }
            }

            // Activator needs a public parameterless constructor on the runtime type, so a
            // subclass must keep one for Clone to work.
            AbstractConfig clone = Activator.CreateInstance(this.GetType()) as AbstractConfig;
            if (clone != null)
            {
                clone.SetDataDictionary(clonedData);
                clone.ID = ID;
            }

            return clone;
        }

        #region Internals
        private void SetDataDictionary(Hashtable newData)
        {
            values = newData;
        }
        #endregion
        #endregion
    }
}
