using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanriNia.Communicator.EmailEngine.Utilities
{
    /// <summary>
    /// Provides means for writing ids of EasyMail messages handled by EasyMail API per POP3 server name for future use. EasyMail library doesn't see messages which are locally deleted yet still kept on the server.
    /// </summary>
    public class EasyMailIdsProvider
    {
        /// <summary>
        /// Ids are grouped per POP3 server name; a HashSet keeps each id once per server.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _idsIndex = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Loads EasyMail ids for future use for a given pop3 server name.
        /// </summary>
        /// <param name="pop3ServerName">Server name</param>
        /// <param name="idsStream">Stream containing recorded EasyMail ids</param>
        public void LoadIds(string pop3ServerName, Stream idsStream)
        {
            if (idsStream == null)
            {
                throw new ArgumentNullException("idsStream");
            }

            HashSet<string> ids;
            // Loading again for the same server adds to its ids rather than replacing them.
            if (!_idsIndex.TryGetValue(pop3ServerName, out ids))
            {
                ids = new HashSet<string>();
                _idsIndex[pop3ServerName] = ids;
            }

            using (var reader = new StreamReader(idsStream))
            {
                // Reads until the stream ends; blank or whitespace-only lines are skipped.
                // Disposing the reader also closes the caller's stream.
                while (reader.Peek() >= 0)
                {
                    var id = reader.ReadLine();
                    if (!string.IsNullOrWhiteSpace(id))
                    {
                        ids.Add(id);
                    }
                }
            }
        }

        /// <summary>Gets known EasyMail ids.</summary>
        /// <returns>Collection of ids</returns>
        public IEnumerable<string> GetEmailIdDescriptions()
        {
            // Ids from all servers together; an id stored under two servers appears twice.
            return _idsIndex.Values.SelectMany(ids => ids);
        }
    }
}
