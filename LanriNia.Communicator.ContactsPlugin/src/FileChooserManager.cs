using System;
using System.Security.Permissions;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// Broadcast event when the FileChooser is started.
    /// </summary>
    class FileChooserManager
    {
        /// <summary>
        /// Delegate type for event handling
        /// </summary>
        internal delegate void StartedHandler();
        /// <summary>
        /// Delegate type for end handling
        /// </summary>
        internal delegate void EndedHandler();

        /// <summary>
        /// Event raised when the file chooser is started
        /// </summary>
        internal event StartedHandler Started;
         /// <summary>
        /// Event raised when the file chooser is stopped
        /// </summary>
        internal event EndedHandler Ended;

        internal FileChooserManager()
        {}

        ~FileChooserManager()
        {}

        /// <summary>
        /// With no subscribers Start and Stop do nothing; handlers run in subscription order on the
        /// caller's thread.
        /// </summary>
        internal void Start()
        {
            if (Started != null)
                Started();
        }

        internal void Stop()
        {
            if (Ended != null)
                Ended();
        }
    }
}
