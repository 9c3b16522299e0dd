/*
 * One stored connection entry; the first entry with IsActive set is treated as the active
 * configuration.
 */
namespace DALDAREL.NH.Base.Configuration
{
    public class DatabaseConfig
    {
        public bool IsActive { get; set; }
        public string Database { get; set; }
        public string Server { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
