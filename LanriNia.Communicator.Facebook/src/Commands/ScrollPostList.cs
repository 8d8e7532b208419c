/*
 * Scroll command for the list that several other commands act on. It registers six button type IDs
 * in the inherited _idsToRefresh list and sends each scroll request to
 * FacebookDocument.SetScrolling with the first of them as the scroll view ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollPostList : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{CA2CC51C-9140-40a8-8C1A-3965EB757D9B}";

        public ScrollPostList() :
            base(CommandId, Resources.CommandScrollPostListName, Resources.CommandScrollPostListDescription, Resources.MainGroupName, Resources.SubWall)
        {
            // SetActivePost connects to the first, fourth and fifth of these IDs, ToggleLikeStatus
            // to the third, and SetActiveUser to the first two.
            _idsToRefresh.Add("{A9C348D0-2848-4c50-8DF2-A4619810C985}");
            _idsToRefresh.Add("{00492911-A0C4-405d-97DC-CFB5F199FECE}");
            _idsToRefresh.Add("{0F20ECD3-A7B1-44be-9DA8-0BB107F00F3A}");
            _idsToRefresh.Add("{AB31A2CB-F6E2-4405-9289-E42402AC2A2C}");
            _idsToRefresh.Add("{86882FA2-3264-43E1-AB17-2F1C72B4143E}");
            _idsToRefresh.Add("{020556FF-49FA-46d7-808D-65FFD72A0C45}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{A9C348D0-2848-4c50-8DF2-A4619810C985}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }
}
