/*
 * Exposes the application's saved Settings.Default values to the mail engine through
 * IMailServiceSettings. Each property reads its setting afresh on every access, so a changed
 * setting shows up at the next read. Only the two server host names are altered on the way, by
 * being lowercased; every other value is passed through exactly as stored.
 */
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Utilities
{
    public class MailServiceSettings : IMailServiceSettings
    {
        /// <summary>
        /// Lowercased on every read using the current culture's casing rules; the stored setting
        /// itself is left unchanged.
        /// </summary>
        public string SMTPServer
        {
            get{return Settings.Default.SMTPServer.ToLower();}
        }

        /// <summary>
        /// Lowercased the same way as SMTPServer, while the account, password, address and user
        /// name values keep their stored case.
        /// </summary>
        public string POP3Server
        {
            get{return Settings.Default.POP3Server.ToLower();}
        }

        public string POP3Account
        {
            get{ return Settings.Default.POP3Account; }
        }

        public string POP3Password
        {
            get{ return Settings.Default.POP3Password; }
        }

        public string EmailAddress
        {
            get { return Settings.Default.EmailAddress; }
        }

        public string UserName
        {
            get{ return Settings.Default.UserName; }
        }

        public bool SMTPDemandsLogin
        {
            get { return Settings.Default.SMTPDemandsLogin; }
        }

        public bool SMTPLoginUsingPOP3Information
        {
            get { return Settings.Default.SMTPLoginUsingPOP3Information; }
        }

        public string SMTPAccount
        {
            get{ return Settings.Default.SMTPAccount; }
        }

        public string SMTPPassword
        {
            get{ return Settings.Default.SMTPPassword; }
        }

        public int SMTPPort
        {
            get{return Settings.Default.SMTPPort;}
        }

        public int POP3Port
        {
            get{return Settings.Default.POP3Port;}
        }

        public bool POP3UseSSL
        {
            get { return Settings.Default.POP3UseSSL; }
        }

        public bool SMTPUseSSL
        {
            get { return Settings.Default.SMTPUseSSL; }
        }

        public bool UseShiftJisEncoding
        {
            get { return Settings.Default.UseShiftJisEncoding; }
        }

        public bool LeaveCopyOnServer
        {
            get { return Settings.Default.LeaveCopyOnServer; }
        }
    }
}
