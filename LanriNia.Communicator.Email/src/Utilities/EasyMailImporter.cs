using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.EmailEngine.MailStore;

namespace LanriNia.Communicator.Email.Utilities
{
    /// <summary>
    /// Takes the messages of the former mail store (one folder per mail folder, named as the keys
    /// of the folder mapping, in the user's e-mail settings folder) into the new mail store.
    /// </summary>
    internal class EasyMailImporter
    {
        private readonly IRepository<Message> _repository;
        private readonly Dictionary<string, string> _folderMapping;
        private readonly IMailServiceSettings _settings;
        private readonly string _charset;

        public event EventHandler ImportStarted = delegate { };
        public event Action<object, bool> ImportFinished = delegate { };
        public event EventHandler ImportSkipped = delegate { };

        public EasyMailImporter(IRepository<Message> repository, Dictionary<string, string> folderMapping, IMailServiceSettings settings, string charset)
        {
            _repository = repository;
            _folderMapping = folderMapping;
            _settings = settings;
            _charset = charset;
        }

        /// <summary>
        /// Raises ImportSkipped when there is no former mail store. The former store's reader (the
        /// outside mail store library) cannot be had here, so a former store found is reported as
        /// not imported and left where it is.
        /// </summary>
        public void Import(string oldMessagesLocation, string backupLocation)
        {
            bool oldStoreFound = _folderMapping.Keys.Any(folder => Directory.Exists(Path.Combine(oldMessagesLocation, folder)));
            if (!oldStoreFound)
            {
                ImportSkipped(this, EventArgs.Empty);
                return;
            }
            ImportStarted(this, EventArgs.Empty);
            ImportFinished(this, false);
        }
    }
}
