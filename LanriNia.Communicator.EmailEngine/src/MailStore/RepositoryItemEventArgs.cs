using System;

namespace LanriNia.Communicator.EmailEngine.MailStore
{
    /// <summary>
    /// Tells the listeners of a save whether the repository's cache was renewed.
    /// </summary>
    public class RepositoryItemEventArgs : EventArgs
    {
        public RepositoryItemEventArgs(bool cacheRenewed)
        {
            CacheRenewed = cacheRenewed;
        }

        public bool CacheRenewed { get; private set; }
    }
}
