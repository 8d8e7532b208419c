using System.Collections.Generic;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Engine
{
    /// <summary>
    /// Keeps the server's message id list between the check and the download, and tells which of
    /// those messages the mail store does not hold yet.
    /// </summary>
    internal class DownloadAccountant
    {
        private readonly Folders _folders;
        private List<string> _messagesOnServer = new List<string>();

        public DownloadAccountant(Folders folders)
        {
            _folders = folders;
        }

        public void SetMessagesOnServer(List<string> messageIds)
        {
            _messagesOnServer = messageIds ?? new List<string>();
        }

        public void ClearMessagesOnServer()
        {
            _messagesOnServer = new List<string>();
        }

        /// <summary>
        /// The server's ids, in server order, less those already stored for this account.
        /// </summary>
        public List<string> NonDownloadedMessagesOnServer
        {
            get
            {
                HashSet<string> downloaded = _folders.GetAllMessageIds(Settings.Default.POP3Account);
                return _messagesOnServer.FindAll(id => !downloaded.Contains(id));
            }
        }
    }
}
