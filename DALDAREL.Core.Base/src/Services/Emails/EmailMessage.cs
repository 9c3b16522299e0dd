/*
 * Holds the subject and body text that EmailServiceImp copies into every outgoing MailMessage.
 */
namespace DALDAREL.Core.Base.Services.Emails
{
    public class EmailMessage
    {
        #region || Fields ...
        private string _subject;
        private string _text;
        #endregion

        #region || Constructor ...
        public EmailMessage()
        { }

        public EmailMessage(string subject, string text)
        {
            _subject = subject;
            _text = text;
        }
        #endregion

        #region || Properties ...
        public string Subject
        {
            get { return _subject; }
            // Assigning null is ignored and keeps the old value; Subject or Text can be null only
            // through the constructors.
            set { if (value != null) _subject = value; }
        }

        public string Text
        {
            get { return _text; }
            set { if (value != null) _text = value; }
        }
        #endregion
    }
}
