/*
 * Scroll command that records three button type IDs in the inherited _idsToRefresh list. It
 * forwards every scroll request to FacebookDocument.SetScrolling together with the first of those
 * IDs as the scroll view.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollSearchUsers : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{A1AA1BDC-3558-4963-AB94-21459A5170A3}";

        public ScrollSearchUsers() :
            base(CommandId, Resources.CommandScrollSearchUsersName, Resources.CommandScrollSearchUsersDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // The first two IDs are also in SetActiveUser's connected list, so pressing those
            // buttons sets the current user.
            _idsToRefresh.Add("{C7505826-A40F-49df-A2CB-2DA077D38708}");
            _idsToRefresh.Add("{83D8D0E2-9812-4c94-B546-DEE6D6FE50CA}");
            _idsToRefresh.Add("{58F684CA-4920-4007-A307-A9905181CF2F}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{C7505826-A40F-49df-A2CB-2DA077D38708}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }
}
