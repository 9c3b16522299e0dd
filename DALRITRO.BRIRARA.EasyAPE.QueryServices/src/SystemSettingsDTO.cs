using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    /// E-mail settings read from the system settings, as plain strings.
    /// </summary>
    [Serializable]
    public class SystemSettingsDTO
    {
        public string SmtpServer { get; set; }
        public string SmtpPort { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Encryption { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderDisplayName { get; set; }
        public string TargetEmailAddress { get; set; }
    }
}
