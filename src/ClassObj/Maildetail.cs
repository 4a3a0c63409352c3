/*
 * Carries one set of outgoing mail settings: an id, an address, the SMTP host and port, an SSL
 * flag and a user name and password. Each is a get/set property over a private field, with no
 * checks. Port is a string and EnableSSL an int, so a caller passing them to a mail client must
 * convert them first.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Maildetail
    {
        #region "Setter & Getter"
        private int _MaildetailsId;
        public int MaildetailsId
        {
            get { return _MaildetailsId; }
            set { _MaildetailsId = value; }
        }

        private string _email;
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _SMTPHost;
        public string SMTPHost
        {
            get { return _SMTPHost; }
            set { _SMTPHost = value; }
        }

        private string _Port;
        public string Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        private int _EnableSSL;
        public int EnableSSL
        {
            get { return _EnableSSL; }
            set { _EnableSSL = value; }
        }

        private string _SMTPUserName;
        public string SMTPUserName
        {
            get { return _SMTPUserName; }
            set { _SMTPUserName = value; }
        }

        private string _SMTPPassword;
        public string SMTPPassword
        {
            get { return _SMTPPassword; }
            set { _SMTPPassword = value; }
        }
        #endregion
    }
}
