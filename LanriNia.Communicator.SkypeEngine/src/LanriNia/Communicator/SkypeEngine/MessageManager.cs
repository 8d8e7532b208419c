using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine
{
    /// <summary>
    /// Sends messages, keeps the last received message and the unread count per conversation, and
    /// saves a conversation's history, for the chosen period, as a formatted file.
    /// </summary>
    [Export(typeof(IMessageManager))]
    public class MessageManager : IMessageManager
    {
        private readonly ISkypeWrapper _skypeWrapper;
        private readonly IMessageFormatter _messageFormatter;
        private readonly Dictionary<string, int> _unreadMessages = new Dictionary<string, int>();
        private readonly Dictionary<string, int> _historyPeriods = new Dictionary<string, int>();
        private ISkypeMessage _pendingMessage;

        public event EventHandler NewIncomingMessageReceived;
        public event EventHandler MessageSending;
        public event EventHandler MessageSent;

        [ImportingConstructor]
        public MessageManager(ISkypeWrapper skypeWrapper, IMessageFormatter messageFormatter)
        {
            _skypeWrapper = skypeWrapper;
            _messageFormatter = messageFormatter;
            _skypeWrapper.ChatMessageReceived += ChatMessageReceivedHandler;
            _skypeWrapper.MessageSending += (s, e) => EventHelper.Fire(MessageSending, this, EventArgs.Empty);
            _skypeWrapper.MessageSent += (s, e) => EventHelper.Fire(MessageSent, this, EventArgs.Empty);
        }

        public ISkypeMessage GetPendingMessage()
        {
            return _pendingMessage;
        }

        public void SendMessageToOneContact(string contactSkypeName, string message)
        {
            _skypeWrapper.SendMessage(contactSkypeName, message);
        }

        public void ClearHistory(string contactSkypeName)
        {
            _skypeWrapper.ClearHistory(contactSkypeName);
        }

        public void ClearHistoryForAllContacts()
        {
            _skypeWrapper.ClearHistoryForAllContacts();
        }

        /// <summary>
        /// The history of the chosen period (HistoryPeriod: 0 yesterday, 1 30 days, 2 3 months, 3 6
        /// months, 4 a year) is written by the formatter; its file path is returned.
        /// </summary>
        public string GetMessageHistoryFilePath(string skypeName)
        {
            var history = _skypeWrapper.GetMessageHistory(skypeName, GetPeriodStart(GetHistoryPeriod(skypeName)));
            return _messageFormatter.SaveFormatted(history, skypeName);
        }

        public int GetUnreadMessageCount(string skypeName)
        {
            int count;
            return skypeName != null && _unreadMessages.TryGetValue(skypeName, out count) ? count : 0;
        }

        public int GetTotalUnreadMessagesCount()
        {
            return _unreadMessages.Count(m => m.Value > 0);
        }

        public void DeleteUnreadMessages(string skypeName)
        {
            if (skypeName != null && _unreadMessages.ContainsKey(skypeName))
            {
                _unreadMessages[skypeName] = 0;
            }
        }

        public string GetRecentConversationLastDate(string skypeName)
        {
            return _skypeWrapper.RecentConversationLastDate(skypeName).ToString("g");
        }

        public void SetHistoryPeriod(string skypeName, int period)
        {
            _historyPeriods[skypeName ?? string.Empty] = period;
        }

        public int GetHistoryPeriod(string skypeName)
        {
            int period;
            return _historyPeriods.TryGetValue(skypeName ?? string.Empty, out period) ? period : 0;
        }

        public void ClearChache()
        {
            _unreadMessages.Clear();
            _pendingMessage = null;
        }

        private static DateTime GetPeriodStart(int period)
        {
            var today = DateTime.Today;
            switch (period)
            {
                case 1:
                    return today.AddDays(-30);
                case 2:
                    return today.AddMonths(-3);
                case 3:
                    return today.AddMonths(-6);
                case 4:
                    return today.AddYears(-1);
                default:
                    return today.AddDays(-1);
            }
        }

        private void ChatMessageReceivedHandler(object sender, ParameterizedEventArgs<ISkypeMessage> e)
        {
            _pendingMessage = e.Value;
            var receiver = e.Value.Receiver ?? string.Empty;
            _unreadMessages[receiver] = GetUnreadMessageCount(receiver) + 1;
            EventHelper.Fire(NewIncomingMessageReceived, this, EventArgs.Empty);
        }
    }
}
