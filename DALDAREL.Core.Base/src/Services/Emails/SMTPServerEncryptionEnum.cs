/*
 * Encryption choices for an SMTP server connection: none, or one of two named modes.
 */
namespace DALDAREL.Core.Base.Services.Emails
{
    public enum SMTPServerEncryptionEnum
    {
        None,
        SSL,
        TSL,
    }
}
