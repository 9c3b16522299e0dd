using System.Collections.Generic;
using System.Linq;

namespace DALDAREL.NH.Base.Configuration
{
    public class DatabaseConfigurations
    {
        public DatabaseConfigurations()
        {
            //Initialize the databaseConfigs list so that the XmlSerializer do add the xmls Root-Element,
            //if the list is empty
            DatabaseConfigs = new List<DatabaseConfig>();
        }

        public List<DatabaseConfig> DatabaseConfigs { get; set; }

        /// <summary>
        /// Returns the first entry with IsActive set, or null when none is active or the list is
        /// empty.
        /// </summary>
        public DatabaseConfig GetActiveDatabaseConfig()
        {
            return DatabaseConfigs.FirstOrDefault(x => x.IsActive);
        }
    }
}
