using System;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Represents an error that occurs while sending emails.
    /// </summary>
    public class UploadError : Exception
    {
        /// <summary>
        /// Where the error came from.
        /// </summary>
        public enum UL_ERROR_SOURCES
        {
            ERR_SMTP_MAILSTORE,
            ERR_SMTP_CONNECT,
            ERR_SMTP_SEND,
            ERR_SMTP_DISCONNECT
        }

        /// <summary>
        /// Error codes, the numbers of the SMTP error texts.
        /// </summary>
        public enum UL_ERROR_CODES
        {
            SMTP_CONNECT_ERROR = 1,
            OTHER_ERROR = 3,
            SMTP_RESPONSE_READ_WRITE_ERROR = 8,
            SMTP_RESPONSE_PROTOCOL_ERROR = 10,
            SMTP_MSG_READ_ERROR = 26
        }

        private readonly UL_ERROR_SOURCES _source;
        private readonly int _error;

        public UploadError(UL_ERROR_SOURCES source, int error)
        {
            _source = source;
            _error = error;
        }

        public override string Message
        {
            get { return ErrorMessage1 + Environment.NewLine + ErrorMessage2; }
        }

        /// <summary>
        /// The source of the error.
        /// </summary>
        public string ErrorMessage1
        {
            get
            {
                switch (_source)
                {
                    case UL_ERROR_SOURCES.ERR_SMTP_CONNECT:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_SMTP_CONNECT, _error);
                    case UL_ERROR_SOURCES.ERR_SMTP_SEND:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_SMTP_SEND, _error);
                    case UL_ERROR_SOURCES.ERR_SMTP_DISCONNECT:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_SMTP_DISCONNECT, _error);
                    default:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_SMTP_MAILSTORE, _error);
                }
            }
        }

        /// <summary>
        /// What went wrong.
        /// </summary>
        public string ErrorMessage2
        {
            get
            {
                if (_source == UL_ERROR_SOURCES.ERR_SMTP_MAILSTORE)
                    return Resources.ULDL_MAILSTORE_ERROR;
                switch ((UL_ERROR_CODES)_error)
                {
                    case UL_ERROR_CODES.SMTP_CONNECT_ERROR:
                        return Resources.SMTP_ERROR_01;
                    case UL_ERROR_CODES.SMTP_RESPONSE_READ_WRITE_ERROR:
                        return Resources.SMTP_ERROR_08;
                    case UL_ERROR_CODES.SMTP_RESPONSE_PROTOCOL_ERROR:
                        return Resources.SMTP_ERROR_10;
                    case UL_ERROR_CODES.SMTP_MSG_READ_ERROR:
                        return Resources.SMTP_ERROR_26;
                    default:
                        return Resources.SMTP_ERROR_03;
                }
            }
        }
    }
}
