/*
 * Event argument types for mail transfer progress. One counts messages (the total and the current
 * index); the other counts sizes within a single message.
 */
using System;

namespace LanriNia.Communicator.EmailEngine.MailService
{
    public class SendReceiveProgressEventArgs : EventArgs
    {
        public SendReceiveProgressEventArgs(int totalMsgNumber, int currentMsgIndex)
        {
            TotalMessageNumber = totalMsgNumber;
            CurrentMessageIndex = currentMsgIndex;
        }

        public int TotalMessageNumber { get; set; }
        public int CurrentMessageIndex { get; set; }
    }

    public class MessageProgressEventArgs : EventArgs
    {
        /// <summary>
        /// This type is used for both upload and download progress, as DummyMailService shows, so
        /// DownloadedSize also carries amounts uploaded.
        /// </summary>
        public MessageProgressEventArgs(int totalMsgSize, int downloadedSize)
        {
            TotalMessageSize = totalMsgSize;
            DownloadedSize = downloadedSize;
        }

        public int TotalMessageSize { get; set; }
        public int DownloadedSize { get; set; }
    }
}
