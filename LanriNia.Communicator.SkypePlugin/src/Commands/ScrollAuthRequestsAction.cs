/*
 * Scrolls the list of pending authorization requests through the DetailedScrollCommand base, using
 * the document's AuthListScroll state. The constructor names the button types tied to this scroll.
 * GetScrollViewButtonID chooses the authorization list button type that appears most on the active
 * page, and SetScrolling forwards the move.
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
    public class ScrollAuthRequestsAction : DetailedScrollCommand<SkypeDocument>
    {
        private static string CommandID
        {
            get
            {
                return "{C0048BC9-6BB3-4B60-BC9C-781238936814}";
            }
        }

        public ScrollAuthRequestsAction()
            : base(CommandID,
                   Resources.ScrollAuthRequestsActionName,
                   Resources.ScrollAuthRequestsActionDescription,
                   Resources.MainGroupName,
                   Resources.AuthorizationSubGroup)
        {
            // The refresh set covers every authorization list button type plus the scroll status
            // button type.
            _idsToRefresh.AddRange(ButtonTypeExtensions.AuthListButtons);
            _idsToRefresh.Add(AuthRequestsScrollStatusButtonType.ButtonTypeID);
        }

        protected override string GetScrollViewButtonID()
        {
            Page activePage = Plugin.DisplayDocument.Display.ActivePage;
            return ButtonTypeExtensions.AuthListButtons
                                       .OrderByDescending(listButtonID => activePage.GetButtonCountByType(listButtonID))
                                       .First();
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            // The boolean from PerformScroll is passed straight back to the base class unchanged.
            return Document.AuthListScroll.PerformScroll(type, numberOfLinesToScroll, buttonCount);
        }
    }
}
