/*
 * Groups the four values of one database login; as a struct, it is copied on assignment.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Structs
{
    public struct DatabaseCredentials
    {
        public string DataSource { get; set; }
        public string Database { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
