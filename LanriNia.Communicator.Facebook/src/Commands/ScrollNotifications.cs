/*
 * Scroll command that registers two button type IDs in the inherited _idsToRefresh list. It
 * forwards each scroll request unchanged to FacebookDocument.SetScrolling, along with the scroll
 * view button ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollNotifications : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{DABF072E-E6B1-4d96-AABE-1B522D2DDA36}";

        public ScrollNotifications() :
            base(CommandId, Resources.CommandScrollNotificationsName, Resources.CommandScrollNotificationsDescription, Resources.MainGroupName, Resources.SubNotifications)
        {
            _idsToRefresh.Add("{15C59801-C04D-4b95-A174-8E676869F1B6}");
            _idsToRefresh.Add("{3DB85888-6F54-4b6b-BFCF-9AAD4B9CBF33}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{15C59801-C04D-4b95-A174-8E676869F1B6}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            // numberOfLinesToScroll and buttonCount are passed through as received, and the
            // document's result is returned as is.
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }
}
