/*
 * Scrolls the contact search results through the DetailedScrollCommand base, keeping the position
 * in the document's SearchListScroll. Only the search list button types are registered for
 * refresh, with no separate status button. The button type seen most often on the active page
 * serves as the scroll view.
 */
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class ScrollSearchContactsAction : DetailedScrollCommand<SkypeDocument>
    {
        private static string CommandID
        {
            get
            {
                return "{AA40853B-DF74-41A6-8D0D-D0F7DB080619}";
            }
        }

        public ScrollSearchContactsAction()
            : base(CommandID,
                   Resources.ScrollFoundActionName,
                   Resources.ScrollFoundActionDescription,
                   Resources.MainGroupName,
                   Resources.SearchSubGroup)
        {
            _idsToRefresh.AddRange(ButtonTypeExtensions.SearchListButtons);
        }

        protected override string GetScrollViewButtonID()
        {
            Page activePage = Plugin.DisplayDocument.Display.ActivePage;
            // Ties go to the earlier entry of SearchListButtons.
            return ButtonTypeExtensions.SearchListButtons
                                       .OrderByDescending(listButtonID => activePage.GetButtonCountByType(listButtonID))
                                       .First();
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            // Returns whatever PerformScroll reports, given the scroll type, line count and button
            // count received from the base command.
            return Document.SearchListScroll.PerformScroll(type, numberOfLinesToScroll, buttonCount);
        }
    }
}
