/*
 * An IMailService that does no mail work: sending does nothing, and receiving and listing return
 * empty lists. Some calls raise their progress or start events once with zero values. The events
 * are given empty handlers, so raising them needs no null check.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.EmailEngine.MailStore;

namespace LanriNia.Communicator.EmailEngine.MailService
{
    public class DummyMailService : IMailService
    {
        public void SendMessage(Message message)
        {
        }

        public void SendAll(List<Message> messages)
        {
            // Upload progress is reported once as 0 of 0, without looking at the messages.
            UploadMessageProgressUpdated(this, new MessageProgressEventArgs(0, 0));
        }

        public void SetUp(IMailServiceSettings settings)
        {
        }

        public List<Message> ReceiveAll()
        {
            return new List<Message>();
        }

        #region Events

        /// <summary>
        /// Each event starts with an empty handler, so the calls below cannot throw
        /// NullReferenceException when nobody has subscribed.
        /// </summary>
        public event EventHandler<SendReceiveProgressEventArgs> SendReceiveProgressUpdated = (sender, e) => { };
        public event EventHandler<MessageProgressEventArgs> UploadMessageProgressUpdated = (sender, e) => { };
        public event EventHandler<MessageProgressEventArgs> DownloadMessageProgressUpdated = (sender, e) => { };
        public event EventHandler HeadersReceivingStarted = (sender, e) => { };

        #endregion

        public List<string> GetMessageIdList()
        {
            HeadersReceivingStarted(this, EventArgs.Empty);
            return new List<string>();
        }

        /// <summary>
        /// The ids are ignored and saveMessage is never called. Only one zero-valued event of each
        /// progress kind is raised.
        /// </summary>
        public List<Message> ReceiveAllWithIds(List<string> ids, Action<Message> saveMessage)
        {
            SendReceiveProgressUpdated(this, new SendReceiveProgressEventArgs(0, 0));
            DownloadMessageProgressUpdated(this, new MessageProgressEventArgs(0, 0));
            return new List<Message>();
        }

        public void RemoveMessagesFromServer(List<string> ids)
        {
        }

        public void CancelDownload()
        {
        }
    }
}
