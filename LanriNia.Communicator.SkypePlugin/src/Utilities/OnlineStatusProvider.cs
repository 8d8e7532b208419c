/*
 * Maps presence statuses, held as localized resource strings, to list positions and to icon files.
 * The static constructor writes each embedded presence image to a TempFile keyed by its status
 * text. For an unknown index or status, the lookups fall back to the offline status and its icon.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    public class OnlineStatusProvider
    {
        /// <summary>
        /// Keys are localized display strings, so all six resource texts must differ. Add throws on
        /// a duplicate key, and the type would then fail to initialize.
        /// </summary>
        private static readonly Dictionary<string, TempFile> StatusIcons = new Dictionary<string, TempFile>();
        /// <summary>
        /// This order fixes the index mapping: 0 Online, 1 Away, 2 Do Not Disturb, 3 Invisible, 4
        /// Offline, 5 Blocked.
        /// </summary>
        public static readonly IList<string> Statuses =
            new ReadOnlyCollection<string>(new List<string>
                {
                    Resources.StatusOnline,
                    Resources.StatusAway,
                    Resources.StatusDoNotDisturb,
                    Resources.StatusInvisible,
                    Resources.StatusOffline,
                    Resources.StatusBlocked,
                });

        static OnlineStatusProvider()
        {
            StatusIcons.Add(Resources.StatusOnline, new TempFile(Resources.PresenceOnline, "PresenceOnline_128x128_s1.png"));
            StatusIcons.Add(Resources.StatusAway, new TempFile(Resources.PresenceAway, "PresenceAway_128x128_s1.png"));
            StatusIcons.Add(Resources.StatusDoNotDisturb,
                            new TempFile(Resources.PresenceDoNotDisturb, "PresenceDoNotDisturb_128x128_s1.png"));
            StatusIcons.Add(Resources.StatusInvisible,
                            new TempFile(Resources.PresenceInvisible, "PresenceInvisible_128x128_s1.png"));
            StatusIcons.Add(Resources.StatusOffline, new TempFile(Resources.PresenceOffline, "PresenceOffline_128x128_s1.png"));
            StatusIcons.Add(Resources.StatusBlocked, new TempFile(Resources.PresenceBlocked, "PresenceBlocked_128x128_s1.png"));
        }

        public static string GetOnlineStatusByIndex(int index)
        {
            // Example: index 6 or -1 is out of range and yields the offline status.
            if (index >= 0 && index < Statuses.Count)
                return Statuses[index];
            return Resources.StatusOffline;
        }

        public static string GetStatusIconPath(string status)
        {
            // A null status makes ContainsKey throw ArgumentNullException. Any other unknown
            // string gets the offline icon.
            return StatusIcons.ContainsKey(status) ? StatusIcons[status].Path : StatusIcons[Resources.StatusOffline].Path;
        }

        public static string GetStatusIconPath(int index)
        {
            string status = GetOnlineStatusByIndex(index);
            return GetStatusIconPath(status);
        }
    }
}
