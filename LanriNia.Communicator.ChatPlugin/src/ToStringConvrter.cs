/*
 * Converts NetworkType and PresenceStatus values to display strings and back. Public network names
 * are fixed literals, while the private and unknown networks and all statuses use resource
 * strings; parsing compares with ordinal, case-sensitive string.Equals and falls back to a default
 * when nothing matches. The PluginUtils alias names this same namespace.
 */
using LanriNia.Communicator.ChatPlugin.Properties;
using PluginUtils = LanriNia.Communicator.ChatPlugin;
namespace LanriNia.Communicator.ChatPlugin
{
	public static class ToStringConvrter
	{
		public static string PublicNetworkToString(PluginUtils.NetworkType kind)
		{
			switch (kind)
			{
				case PluginUtils.NetworkType.MSN:
					return "MSN";
				case PluginUtils.NetworkType.ICQ:
					return "ICQ";
				case PluginUtils.NetworkType.AIM:
					return "AIM";
				case PluginUtils.NetworkType.Private:
					return Resources.PrivateNetworkName;
				case PluginUtils.NetworkType.Unnknown:
					return Resources.UnknownNetworkName;
				case PluginUtils.NetworkType.Jabber:
					return "Jabber";
				case PluginUtils.NetworkType.Yahoo:
					return "Yahoo";
				// Reached only by values outside the listed members, which yields the literal
				// Error; parsing Error back gives Unnknown.
				default:
					return "Error";
			}
		}

		public static PluginUtils.NetworkType StringToPublicNetwork(string kind)
		{
            // kind must not be null, since calling Equals on it throws NullReferenceException.
            // Names come from PublicNetworkToString so both directions share one spelling; for
            // example msn in lower case matches nothing and returns Unnknown.
            if (kind.Equals(Resources.UnknownNetworkName))
            {
                return PluginUtils.NetworkType.Unnknown;
            }
            else if (kind.Equals(PublicNetworkToString(PluginUtils.NetworkType.ICQ)))
			{
				return PluginUtils.NetworkType.ICQ;
			}
			else if (kind.Equals(PublicNetworkToString(PluginUtils.NetworkType.AIM)))
			{
				return PluginUtils.NetworkType.AIM;
			}
            else if (kind.Equals(Resources.PrivateNetworkName))
			{
				return PluginUtils.NetworkType.Private;
			}
			else if (kind.Equals(PublicNetworkToString(PluginUtils.NetworkType.MSN)))
			{
				return PluginUtils.NetworkType.MSN;
			}
			else if (kind.Equals(PublicNetworkToString(PluginUtils.NetworkType.Jabber)))
			{
				return PluginUtils.NetworkType.Jabber;
			}
			else if (kind.Equals(PublicNetworkToString(PluginUtils.NetworkType.Yahoo)))
			{
				return PluginUtils.NetworkType.Yahoo;
			}
			else 
			{
				return PluginUtils.NetworkType.Unnknown;
			}
		}


		public static PluginUtils.PresenceStatus StringToPresenceStatus(string kind)
		{
			// The busy resource string maps to Away, matching PresenceStatusToString; any
			// unmatched or differently cased text becomes Offline.
			if (kind.Equals(Resources.StatusNameBusy))
			{
				return PluginUtils.PresenceStatus.Away;
			}
			else if (kind.Equals(Resources.StatusNameOffline))
			{
				return PluginUtils.PresenceStatus.Offline;
			}
			else if (kind.Equals(Resources.StatusNameOnline))
			{
				return PluginUtils.PresenceStatus.Online;
			}
			else
			{
				return PluginUtils.PresenceStatus.Offline;
			}
		}

        public static string PresenceStatusToString(PluginUtils.PresenceStatus kind)
        {
            switch (kind)
            {
                case PluginUtils.PresenceStatus.Online:
                    return Resources.StatusNameOnline;
                case PluginUtils.PresenceStatus.Away:
                    return Resources.StatusNameBusy;
                case PluginUtils.PresenceStatus.Offline:
                    return Resources.StatusNameOffline;
                // Values outside the three listed statuses read as offline.
                default:
                    return Resources.StatusNameOffline;
            }
        }
    }
}
