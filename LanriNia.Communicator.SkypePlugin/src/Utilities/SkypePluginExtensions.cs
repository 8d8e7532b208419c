/*
 * Extension helpers for the Skype plugin. They turn an engine online status into its localized
 * text, a count of seconds into a clock string, and tagged text into plain text. Two more methods
 * ask the host's button handler to redraw fixed sets of button types after a contact is chosen,
 * one for the contact views and one for search results.
 */
using System;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Search;
using LanriNia.Communicator.SkypePlugin.Properties;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    using LanriNia.Communicator.SkypePlugin.ButtonTypes;
    using LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls;
    using LanriNia.Communicator.SkypePlugin.ButtonTypes.Message;

    using LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact;
    using LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent;

    public static class SkypePluginExtensions
    {
        /// <summary>
        /// Each of the six statuses maps to the same resource string that OnlineStatusProvider
        /// uses. Any other enum value returns an empty string.
        /// </summary>
        public static string GetDescription(this EngineOnlineStatus onlineStatus)
        {
            switch (onlineStatus)
            {
                case EngineOnlineStatus.Away:
                    return Resources.StatusAway;

                case EngineOnlineStatus.Blocked:
                    return Resources.StatusBlocked;

                case EngineOnlineStatus.DoNotDisturb:
                    return Resources.StatusDoNotDisturb;

                case EngineOnlineStatus.Invisible:
                    return Resources.StatusInvisible;

                case EngineOnlineStatus.Offline:
                    return Resources.StatusOffline;

                case EngineOnlineStatus.Online:
                    return Resources.StatusOnline;
            }
            return string.Empty;
        }

        /// <summary>
        /// Formats as hh:mm:ss from the Hours component only, so whole days drop out. 3725 gives
        /// 01:02:05, while 90000 (25 hours) gives 01:00:00.
        /// </summary>
        public static string GetTimeFromSeconds(this int seconds)
        {
            var time = TimeSpan.FromSeconds(seconds);
            var timeString = String.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
            return timeString;
        }

        /// <summary>
        /// Each listed button type is refreshed by its ID through the host's button handler. A new
        /// button type that depends on the selected contact is redrawn here only if its ID is added
        /// to this list.
        /// </summary>
        public static void UpdateLayoutAfterContactSelection(this IPlugin plugin)
        {
            //-- SelectedContact buttons
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{ADB78121-B815-4CDB-A0FE-EF3835F47683}");

            // Skype chat button
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(SkypeChatWindowButtonType.ButtonTypeID);

            // Contact picture button
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((SelectedContactPictureButtonType.ButtonTypeID));

            // Skype contact name
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((SelectedContactNameButtonType.ButtonTypeID));

            // Skype contact online status
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((SelectedContactOnlineStatusButtonType.ButtonTypeID));

            // Skype contact message
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((SelectedContactStatusMessageButtonType.ButtonTypeID));

            // Speedbar unread messages buttons
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((UnreadMessageButtonType.ButtonId));
            // Unread message counts are refreshed on both the plain speedbar button and the
            // recent-list one.
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((RecentUnreadMessageButtonType.ButtonId));

            // Speedbar missed calls buttons
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((RecentMissedCallButtonType.ButtonId));
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((RecentConversationBackgroundButtonType.ButtonId));
            
            // Totals and the contact's missed-calls list follow, each refreshed by its own type
            // ID.
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((TotalMissedCallButtonType.ButtonTypeID));
            
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((TotalUnreadMessagesButtonType.ButtonTypeID));

            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((ContactMissedCallsListButtonType.ButtonId));

        }

        /// <summary>
        /// Same pattern for the search results: only the found-contact buttons and the styling type
        /// given by its literal ID are refreshed. The contact-list buttons above are not.
        /// </summary>
        public static void UpdateSearchLayoutAfterContactSelection(this IPlugin plugin)
        {
            // Contact picture button
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((FoundContactBackgroundButtonType.ButtonId));

            // Contact location button
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((FoundContactLocationButtonType.ButtonId));

            // Contact full name button
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType((FoundContactNameButtonType.ButtonId));
            
            // Selected added/found skype contact style button
            plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{AA974D2C-A6A9-4A26-B556-83DA786BC9DC}");
        }

        /// <summary>
        /// The non-greedy match removes each shortest &lt;...&gt; run, so "a&lt;b&gt;c&lt;/b&gt;"
        /// becomes "ac". Because . skips newlines, a tag broken across lines stays. A null source
        /// makes Regex.Replace throw ArgumentNullException.
        /// </summary>
        public static string StripTags(this string source)
        {
            return Regex.Replace(source, @"<.*?>", string.Empty);            
        }
    }
}
