namespace LanriNia.Communicator.EmailEngine.MailService
{
    using System;
    using System.Collections.Generic;
    using LanriNia.Communicator.EmailEngine.MailStore;
    using LanriNia.Communicator.Logging;

    /// <summary>
    /// Defines the service's configurable settings
    /// </summary>
    public interface IMailServiceSettings
    {
        /// <summary>
        /// Host names for the outgoing SMTP and incoming POP3 servers, each paired with its own
        /// port and SSL flag below.
        /// </summary>
        string SMTPServer { get; }
        string POP3Server { get; }

        /// <summary>
        /// Credentials for the POP3 mailbox, which may also be reused for SMTP login.
        /// </summary>
        string POP3Account { get; }
        string POP3Password { get; }

        string EmailAddress { get; }
        string UserName { get; }

        /// <summary>
        /// When SMTP login is demanded and SMTPLoginUsingPOP3Information is true, the POP3 account
        /// and password apply; otherwise SMTPAccount and SMTPPassword are used.
        /// </summary>
        bool SMTPDemandsLogin { get; }
        bool SMTPLoginUsingPOP3Information { get; }
        string SMTPAccount { get; }
        string SMTPPassword { get; }

        /// <summary>
        /// Ports are kept apart from the host names so that either protocol can run on a
        /// non-standard port.
        /// </summary>
        int SMTPPort { get; }
        int POP3Port { get; }

        bool POP3UseSSL { get; }
        bool SMTPUseSSL { get; }

        /// <summary>
        /// Selects Shift JIS in place of UTF-8 as the message text encoding, matching the
        /// MessageEncoding values.
        /// </summary>
        bool UseShiftJisEncoding { get; }
        /// <summary>
        /// When true, messages stay on the POP3 server after download instead of being removed.
        /// </summary>
        bool LeaveCopyOnServer { get; }
    }

    /// <summary>
    /// Defines the messaging service
    /// </summary>
    public interface IMailService
    {
        /// <summary>
        /// Sends the message
        /// </summary>
        /// <param name="message">Message to be sent</param>
        void SendMessage(Message message);

        /// <summary>
        /// Sends all messages from the <paramref name="messages">given list</paramref>.
        /// </summary>
        /// <remarks>This method blocks until the service is finished with sending all messages.</remarks>
        /// <param name="messages">The list of messages to send.</param>
        void SendAll(List<Message> messages);

        /// <summary>
        /// Sets up the service.
        /// </summary>
        /// <remarks>Should be called before the service is first used.</remarks>
        /// <param name="settings">Settings to use,</param>
        void SetUp(IMailServiceSettings settings);

        /// <summary>
        /// Occurs when general status has been updated.
        /// </summary>
        event EventHandler<SendReceiveProgressEventArgs> SendReceiveProgressUpdated;

        /// <summary>
        /// Occurs when status of one of the messages being uploaded has been
        /// updated.
        /// </summary>
        event EventHandler<MessageProgressEventArgs> UploadMessageProgressUpdated;

        /// <summary>
        /// Occurs when status of one of the messages being downloaded has been
        /// updated.
        /// </summary>
        event EventHandler<MessageProgressEventArgs> DownloadMessageProgressUpdated;

        /// <summary>
        /// Occurs when the downloading of messages has started.
        /// </summary>
        event EventHandler HeadersReceivingStarted;

        /// <summary>
        /// Gets the message identifier list.
        /// </summary>
        /// <returns>The list of message identifiers</returns>
        List<string> GetMessageIdList();

        /// <summary>
        /// Receives all messages with given ids.
        /// </summary>
        /// <remarks>This method blocks until the service is finished with downloading all messages.</remarks>
        /// <param name="ids">List of ids of messages to receive.</param>
        /// <param name="saveMessage">This function will be used to save messages after they're received from SMTP.</param>
        /// <returns>the list of received messages</returns>
        List<Message> ReceiveAllWithIds(List<string> ids, Action<Message> saveMessage);

        /// <summary>
        /// Removes the messages from server.
        /// </summary>
        /// <param name="ids">Identifier list.</param>
        void RemoveMessagesFromServer(List<string> ids);

        /// <summary>
        /// Cancels current downloading operation.
        /// </summary>
        void CancelDownload();
    }
}
