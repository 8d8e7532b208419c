using System;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Represents whatererror that might occur during download of emails.
    /// </summary>
    public class DownloadError : Exception
    {
        /// <summary>
        /// Source of a potential error.
        /// </summary>
        public enum DL_ERROR_SOURCES
        {
            /// <summary>
            /// Specifies that Error comes due to an mailstore error.
            /// </summary>
            ERR_POP3_MAILSTORE,

            /// <summary>
            /// Specifies that Error comes due to an POP3 connection error.
            /// </summary>
            ERR_POP3_CONNECT,

            /// <summary>
            /// Specifies that Error comes due to an POP3 receive error.
            /// </summary>
            ERR_POP3_RECEIVE,

            /// <summary>
            /// Specifies that Error comes due to an POP3 disconnection (quit) error.
            /// </summary>
            ERR_POP3_DISCONNECT,

            /// <summary>
            /// Specifies that Error comes due to an POP3 deletion error.
            /// </summary>
            ERR_POP3_DELETE,

            /// <summary>
            /// Specifies that Error comes due to the ID of incomming messages not matching the IDs of actual messages.
            /// </summary>
            ERR_POP3_RECEIVING_MESSAGE_ID,

            /// <summary>
            /// Specifies that Error comes while downloading brief header information
            /// </summary>
            ERR_POP3_DOWNLOAD_HEADERS,

            /// <summary>
            /// Specifies that Error comes due to the certificate validation.
            /// </summary>
            ERR_POP3_WRONG_CERTIFICATES,
        };

        /// <summary>
        /// Error codes, the numbers that the POP3 error texts are looked up by.
        /// </summary>
        public enum DL_ERROR_CODES
        {
            POP3_CONNECT_ERROR = 0x01,
            POP3_PASSWD_READ_ERROR = 0x05,
            OTHER_ERROR = 10,
            POP3_RESPONSE_PROTOCOL_ERROR = 11,
            POP3_RESPONSE_READ_WRITE_ERROR = 16,
            POP3_SECURE_INFO_ERROR = 0x40
        }

        /// <summary>
        /// Creates a new download error to represent a new emdownload  error.
        /// </summary>
        /// <param name="source">Download error source</param>
        /// <param name="error">error code</param>
        public DownloadError(DL_ERROR_SOURCES source, int error)
        {
            _source = source;
            _error = error;
        }

        /// <summary>
        /// Creates a new download error to represent a new emdownload  error.
        /// </summary>
        /// <param name="source">Download error source</param>
        /// <param name="error">error code</param>
        /// <param name="innerException">inner exception</param>
        public DownloadError(DL_ERROR_SOURCES source, int error, Exception innerException)
            : base(innerException != null ? innerException.Message : string.Empty, innerException)
        {
            _source = source;
            _error = error;
        }

        /// <summary>
        /// Gets the current error message.
        /// </summary>
        public override string Message
        {
            get
            {
                // Two lines: where the error happened, then what went wrong.
                return ErrorMessage1 + Environment.NewLine + ErrorMessage2;
            }
        }

        /// <summary>
        /// gets the first part of the error message, that is the source of the error
        /// </summary>
        public String ErrorMessage1
        {
            get
            {
                // ERR_POP3_WRONG_CERTIFICATES has no case here and falls to "Unknown error"
                // followed by the code.
                switch (_source)
                {
                    case DL_ERROR_SOURCES.ERR_POP3_CONNECT:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_POP3_CONNECT, _error);
                    case DL_ERROR_SOURCES.ERR_POP3_DELETE:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_POP3_DELETE, _error);
                    case DL_ERROR_SOURCES.ERR_POP3_DISCONNECT:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_POP3_DISCONNECT, _error);
                    case DL_ERROR_SOURCES.ERR_POP3_MAILSTORE:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_POP3_MAILSTORE, _error);
                    case DL_ERROR_SOURCES.ERR_POP3_RECEIVE:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_POP3_RECEIVE, _error);
                    case DL_ERROR_SOURCES.ERR_POP3_RECEIVING_MESSAGE_ID:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_POP3_RECEIVING_MESSAGE_ID, _error);
                    case DL_ERROR_SOURCES.ERR_POP3_DOWNLOAD_HEADERS:
                        return String.Format(Resources.ULDL_ERROR_SOURCE_DOWNLOAD_HEADERS, _error);
                    default:
                        return "Unknown error: " + _error;
                }
            }
        }

        /// <summary>
        /// gets the second part of the error message, a specific error message
        /// </summary>
        public String ErrorMessage2
        {
            get
            {
                switch (_source)
                {
                    case DL_ERROR_SOURCES.ERR_POP3_CONNECT:
                        return POP3ErrorText(_error);
                    case DL_ERROR_SOURCES.ERR_POP3_DELETE:
                        return POP3ErrorText(_error);
                    case DL_ERROR_SOURCES.ERR_POP3_DISCONNECT:
                        return POP3ErrorText(_error);
                    case DL_ERROR_SOURCES.ERR_POP3_MAILSTORE:
                        // Mailstore failures have a fixed text; the code is not looked up, unlike
                        // for the POP3 sources.
                        return Resources.ULDL_MAILSTORE_ERROR;
                    case DL_ERROR_SOURCES.ERR_POP3_RECEIVE:
                        return POP3ErrorText(_error);
                    case DL_ERROR_SOURCES.ERR_POP3_RECEIVING_MESSAGE_ID:
                        return POP3ErrorText(_error);
                    case DL_ERROR_SOURCES.ERR_POP3_DOWNLOAD_HEADERS:
                        return POP3ErrorText(_error);
                    default:
                        return "";
                }
            }
        }

        private string POP3ErrorText(int error)
        {
            var text = "";
            switch (error)
            {
                case 0x01:
                    if (InnerException != null && !string.IsNullOrEmpty(InnerException.Message))
                    {
                        text = String.Format(Resources.POP3_ERROR_01, InnerException.Message);
                        // The inner message can hold the POP3 login exchange, so the word after
                        // "PASS " is masked before it is shown.
                        text = Regex.Replace(text, @"PASS \S*", "PASS ********");
                    }
                    else
                    {
                        // With no inner message the only hint given is to check the server name.
                        text = Resources.POP3_ERROR_01_SPECIFY_CORRECT_SERVER_NAME;
                    }
                    break;
                case 0x02:
                    // Code 2 is worded with the same text as code 3.
                    text = Resources.POP3_ERROR_03;
                    break;
                case 0x03:
                    text = Resources.POP3_ERROR_03;
                    break;
                case 0x04:
                    text = Resources.POP3_ERROR_04;
                    break;
                case 0x05:
                    text = Resources.POP3_ERROR_05;
                    break;
                case 0x06:
                    text = Resources.POP3_ERROR_06;
                    break;
                case 0x07:
                    text = Resources.POP3_ERROR_07;
                    break;
                case 0x08:
                    text = Resources.POP3_ERROR_08;
                    break;
                case 0x09:
                    // Formatted with an empty argument when there is no inner message, so the
                    // text's placeholder is never left unfilled.
                    if (InnerException != null && !String.IsNullOrEmpty(InnerException.Message))
                    {
                        text = String.Format(Resources.POP3_ERROR_09, InnerException.Message);
                        text = Regex.Replace(text, @"PASS \S*", "PASS ********");
                    }
                    else
                    {
                        text = String.Format(Resources.POP3_ERROR_09, "");
                    }
                    break;
                case 11:
                    text = Resources.POP3_ERROR_11;
                    break;
                case 12:
                    text = Resources.POP3_ERROR_12;
                    break;
                case 13:
                    text = Resources.POP3_ERROR_13;
                    break;
                case 16:
                    text = Resources.POP3_ERROR_16;
                    break;
                case 23:
                    text = Resources.POP3_ERROR_23;
                    break;
                case 32:
                    text = Resources.POP3_ERROR_32;
                    break;
                // Decimal 64; codes 11 to 32 above are written in decimal while 1 to 9 are in hex,
                // and the two agree for those values.
                case 0x40: // no certificate
                    text = Resources.POP_SERVER_COULD_NOT_BE_VALIDATED;
                    break;
                // Any code not listed, 10 among them, falls back to a general POP3 message.
                default:
                    text = Resources.ULDL_POP3_ERROR;
                    break;
            }

            return text;

        }

        private DL_ERROR_SOURCES _source;
        private int _error;
    }
}
