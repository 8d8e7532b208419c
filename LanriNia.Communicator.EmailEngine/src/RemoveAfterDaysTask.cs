/*
 * Deletes from the mail server the messages of one account whose stored date is older than a
 * configured number of days. Execute computes a cutoff, selects matching server IDs from the
 * repository, and sends them in a single removal call. A DownloadError is logged and swallowed,
 * while other exceptions propagate to the caller.
 */
using System;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Logging;

namespace LanriNia.Communicator.EmailEngine
{
    /// <summary>
    /// This class defines task that removes all messages older then a given day limit from the server
    /// </summary>
    public class RemoveAfterDaysTask : ITask
    {
        private readonly IRepository<Message> _messageRepository;
        private readonly IMailService _mailService;
        private readonly int _removeAfterDays;
        private readonly string _account;

        public RemoveAfterDaysTask(IRepository<Message> messageRepository, IMailService mailService, int removeAfterDays, string account)
        {
            _messageRepository = messageRepository;
            _mailService = mailService;
            _removeAfterDays = removeAfterDays;
            _account = account;
        }

        public void Execute()
        {
            // Uses local time. With 30 days, the cutoff is 30 days before now, and only messages
            // strictly older than it match. With 0 days, the cutoff is the current moment.
            var removeBeforeDate = DateTime.Now.AddDays(-1 * _removeAfterDays);

            var messageIdsForRemove = _messageRepository.GetAll()
                .Where(m => m.Account == _account && m.Date < removeBeforeDate)
                .Select(m => m.MsgServerID).ToList();

            // When nothing matches, the server is not contacted at all.
            if (messageIdsForRemove.Count > 0)
            {
                try
                {
                    _mailService.RemoveMessagesFromServer(messageIdsForRemove);
                }
                catch (DownloadError ex)
                {
                    Logger.Instance.Error(string.Format("Error while removing messages from the server. {0}", ex.Message)); 
                }                
            }
        }
    }
}
