/*
 * Scroll command for the folder list buttons. Before each scroll it tells the shared
 * OtherListsScrollManager how many folders the list holds. It then lets that manager move the list
 * and returns the manager's result.
 */
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ScrollOnlyGroups : DetailedScrollCommand<PictureViewerDocument>
    {
        public const string CommandID = "{7879740C-A2E4-4eed-9AC6-DC90A38295FE}";
        // The folder list buttons, and the button showing how far they are scrolled.
        public const string GroupListID = ButtonTypes.OnlyGroups.ButtonTypeID;
        public const string LargeGroupsListID = ButtonTypes.OnlyGroupsScrollStatus.ButtonTypeID;

        public ScrollOnlyGroups()
            : base(CommandID, Resources.CommandScrollOnlyGroups, Resources.CommandScrollOnlyGroupsDescription,
                    Resources.PluginName, Resources.PictureBrowserFoldersSubGroup)
        {
            // Registers both the folder buttons and the scroll-status button in the inherited
            // refresh list.
            _idsToRefresh.Add(GroupListID);
            _idsToRefresh.Add(LargeGroupsListID);
        }

        protected override string GetScrollViewButtonID()
        {
            return GroupListID;
        }

        protected override bool SetScrolling(ScrollType type, int custom, int buttonCount)
        {
            PageHandler armh = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");

            // A leading ".." item is subtracted from the size: with GetGroupsCount returning 5 and
            // ".." as the first output item, the list size becomes 4. SelectGroup adds the same
            // one back when it maps a button to an item.
            int skip = 0;
            Item item = armh.LastFilter.OutputItems.GetAt(0);
            if (item != null && item.ID == "..")
            {
                skip = 1;
            }

            Document.OtherListsScrollManager.SetSizeOfAll(GroupListID,
                ((PictureViewerFilter)armh.LastFilter).GetGroupsCount() - skip);

            return Document.OtherListsScrollManager.SetScrolling(type, custom, buttonCount, GroupListID);
        }
    }
}
