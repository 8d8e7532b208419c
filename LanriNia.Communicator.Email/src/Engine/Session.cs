/*
 * Holds one shared set of per-run email state: when mail was last checked, whether a download was
 * refused, and the folders last used to save and add attachments. The one instance is created on
 * first access to Default, and Reset restores the starting values.
 */
using System;

namespace LanriNia.Communicator.Email.Engine
{
    /// <summary>
    /// A session is defined as the time the Communicator is started until it is ended.
    /// At the end of the session all values will be resumed to their default value.
    /// </summary>
    internal class Session
    {
        /// <summary>
        /// Creates the instance on the first read, and every later read returns that same instance.
        /// </summary>
        internal static Session Default
        {
            get 
            {
                if (_session == null)
                {
                    _session = new Session();
                }
                return _session;
            }
        }

        private static Session _session = null;
        
        private DateTime _lastTimeCheckedForEmail = DateTime.MinValue;
        private bool _hasRefusedDownload = false;
        private string _lastAttachmentStoredTo = null;
        private string _lastAttachmentAddedFrom = null;

        /// <summary>
        /// Private, so Default is the only way to get an instance; Reset replaces the null initial
        /// attachment folders.
        /// </summary>
        private Session()
        {
            Reset();
        }

        public bool HasRefusedDownload
        {
            get { return _hasRefusedDownload; }
            set { _hasRefusedDownload = value; }
        }

        public DateTime LastTimeCheckedForEmail
        {
            get { return _lastTimeCheckedForEmail; }
            set { _lastTimeCheckedForEmail = value; }
        }

        public string LastAttachmentStoredTo
        {
            get { return _lastAttachmentStoredTo; }
            set { _lastAttachmentStoredTo = value; }
        }

        public string LastAttachmentAddedFrom
        {
            get { return _lastAttachmentAddedFrom; }
            set { _lastAttachmentAddedFrom = value; }
        }

        internal void Reset()
        {
            // MinValue is earlier than any real check time.
            _lastTimeCheckedForEmail = DateTime.MinValue;
            _hasRefusedDownload = false;
            // Both attachment folders start at the user's personal documents folder.
            _lastAttachmentAddedFrom = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            _lastAttachmentStoredTo = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
    }
}
