/*
 * Scrolls the contact list on the display by passing scroll requests from the inherited
 * DetailedScrollCommand logic to the document's ContactListScroll state. The constructor lists the
 * button types tied to this scroll. GetScrollViewButtonID picks the list button type that appears
 * most on the active page, and SetScrolling hands the actual move to the document.
 */
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Message;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class ContactListScrollAction : DetailedScrollCommand<SkypeDocument>
    {
        private static string CommandID
        {
            get
            {
                return "{EF4D4F19-B91F-4271-8ADB-B55FE7A7A1E9}";
            }
        }

        public ContactListScrollAction()
            : base(CommandID,
                   Resources.ContactListScrollCommandName,
                   Resources.ContactListScrollCommandDescription,
                   Resources.MainGroupName,
                   Resources.ContactListSubGroup)
        {
            // The inherited _idsToRefresh list gets every contact list button type plus the scroll
            // status, unread message and missed calls button types.
            _idsToRefresh.AddRange(ButtonTypeExtensions.ContactListButtons);

            _idsToRefresh.Add(ContactListScrollStatusButtonType.ButtonTypeID);
            _idsToRefresh.Add(UnreadMessageButtonType.ButtonId);
            _idsToRefresh.Add(ContactMissedCallsListButtonType.ButtonId);
        }

        protected override string GetScrollViewButtonID()
        {
            Page activePage = Plugin.DisplayDocument.Display.ActivePage;
            // Picks the contact list button type placed most often on the active page. With counts
            // 0, 6 and 3 the second type wins. On a tie OrderByDescending keeps list order, so the
            // earlier type is chosen.
            return ButtonTypeExtensions.ContactListButtons
                                       .OrderByDescending(listButtonID => activePage.GetButtonCountByType(listButtonID))
                                       .First();
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.ContactListScroll.PerformScroll(type, numberOfLinesToScroll, buttonCount);
        }
    }
}
