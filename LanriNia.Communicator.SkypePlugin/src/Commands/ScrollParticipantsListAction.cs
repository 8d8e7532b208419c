/*
 * Scrolls the participant list through the DetailedScrollCommand base, using the document's
 * ParticipantListScroll. It registers the participant list and scroll status button types for
 * refresh and finds which participant list button type is most common on the active page. Each
 * scroll request is then passed on to the document.
 */
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Participant;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class ScrollParticipantsListAction : DetailedScrollCommand<SkypeDocument>
    {
        private static string CommandID
        {
            get
            {
                return "{C14DF09F-F538-4F01-B6AB-6DD9A4604572}";
            }
        }

        public ScrollParticipantsListAction()
            : base(CommandID,
                   Resources.ScrollParticipantsActionName,
                   Resources.ScrollParticipantsActionDescription,
                   Resources.MainGroupName,
                   Resources.ParticipantListSubGroup)
        {
            _idsToRefresh.AddRange(ButtonTypeExtensions.ParticipantListButtons);
            _idsToRefresh.Add(ParticipantListScrollStatusButtonType.ButtonTypeID);
        }

        protected override string GetScrollViewButtonID()
        {
            Page activePage = Plugin.DisplayDocument.Display.ActivePage;
            // Counts each participant list button type on the active page and takes the largest.
            // If several tie, the one listed first in ParticipantListButtons wins, because the
            // ordering is stable.
            return ButtonTypeExtensions.ParticipantListButtons
                                       .OrderByDescending(listButtonID => activePage.GetButtonCountByType(listButtonID))
                                       .First();
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.ParticipantListScroll.PerformScroll(type, numberOfLinesToScroll, buttonCount);
        }
    }
}
