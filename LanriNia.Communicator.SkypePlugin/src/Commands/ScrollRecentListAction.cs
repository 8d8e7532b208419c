/*
 * Scrolls the recent list through the DetailedScrollCommand base, with the document's
 * RecentListScroll holding the position. Alongside the recent list buttons it registers the scroll
 * status, recent unread message and recent missed call button types for refresh. It picks the list
 * button type most present on the active page and hands scrolling to the document.
 */
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class ScrollRecentListAction : DetailedScrollCommand<SkypeDocument>
    {
        private static string CommandID
        {
            get
            {
                return "{B36E34D8-C2B4-43E0-8BB4-DD4D2A4A626D}";
            }
        }

        public ScrollRecentListAction()
            : base(CommandID,
                   Resources.ScrollRecentActionName,
                   Resources.ScrollRecentActionDescription,
                   Resources.MainGroupName,
                   Resources.RecentCategory)
        {
            _idsToRefresh.AddRange(ButtonTypeExtensions.RecentListButtons);

            _idsToRefresh.Add(RecentListScrollStatusButtonType.ButtonTypeID);
            _idsToRefresh.Add(RecentUnreadMessageButtonType.ButtonId);
            _idsToRefresh.Add(RecentMissedCallButtonType.ButtonId);
        }

        protected override string GetScrollViewButtonID()
        {
            Page activePage = Plugin.DisplayDocument.Display.ActivePage;
            // Example: if one recent list button type has 5 buttons on the active page and the
            // others have 0, that type is returned as the view to scroll against.
            return ButtonTypeExtensions.RecentListButtons
                                       .OrderByDescending(listButtonID => activePage.GetButtonCountByType(listButtonID))
                                       .First();
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.RecentListScroll.PerformScroll(type, numberOfLinesToScroll, buttonCount);
        }
    }
}
