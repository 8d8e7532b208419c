/*
 * Scroll command for one list. It adds the scroll view's button type ID and a second ID to the
 * inherited _idsToRefresh collection, and forwards each scroll request to
 * FacebookDocument.SetScrolling along with that scroll view ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollEventMembers : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{3A919D8C-0C44-4a7f-8FB9-3C1D12D673AE}";

        public ScrollEventMembers() :
            base(CommandId, Resources.CommandScrollEventMembersName, Resources.CommandScrollEventMembersDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            // The first ID added is the one GetScrollViewButtonID returns. Both IDs also appear in
            // SetActiveUser's connected list.
            _idsToRefresh.Add("{8DC45DEE-4D78-45a5-AC63-55A37FE467B5}");
            _idsToRefresh.Add("{1CEB3618-0306-4608-928C-88554AA3268C}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{8DC45DEE-4D78-45a5-AC63-55A37FE467B5}";
        }

        protected override bool SetScrolling(ScrollType type, int custom, int buttonCount)
        {
            return Document.SetScrolling(type, custom, buttonCount, GetScrollViewButtonID());
        }
    }
}
