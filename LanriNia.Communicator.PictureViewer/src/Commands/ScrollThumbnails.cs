/*
 * Scrolls the picture browser's thumbnail buttons. The constructor registers a set of button type
 * IDs in the inherited _idsToRefresh list, and {45E054D8-9399-453b-8485-DDC72B31F7CB} is returned
 * as the scroll view button. SetScrolling then scrolls either through the document's
 * OtherListsScrollManager or through the browser's page handler.
 */
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    /// <summary>
    /// Scroll thumbnails
    /// </summary>
    public class ScrollThumbnails : DetailedScrollCommand<PictureViewerDocument>
    {
        public const string CommandID = "{101A5F77-A836-44c4-80FE-BD984E73A661}";

        public ScrollThumbnails()
            : base(CommandID, Resources.CommandScrollThumbnailsName, Resources.CommandScrollThumbnailsDescription , Resources.PluginName, Resources.PictureBrowserSubGroup)
        {
            _idsToRefresh.Add("{C9C928C7-CE0B-4fdd-B294-6AD41F814177}");
            _idsToRefresh.Add("{6D09EFBA-8F2C-468a-9CFD-FFDBC168C0BD}");
            _idsToRefresh.Add("{FAD62BFF-688B-48a4-941A-E53412E8AA8C}");
            _idsToRefresh.Add("{45E054D8-9399-453b-8485-DDC72B31F7CB}");
            _idsToRefresh.Add("{3D349529-90F7-43c4-9A9C-2772B2E234C9}");
            _idsToRefresh.Add("{C26F06F0-8FF0-463a-AC38-3EAA7E90C4E3}");
            _idsToRefresh.Add("{72C371B8-6518-416a-ABDF-87ADBBA1E0D7}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{45E054D8-9399-453b-8485-DDC72B31F7CB}";
        }

        protected override bool SetScrolling(ScrollType type, int custom, int buttonCount)
        {
            // When no page handler is found, nothing scrolls and false is returned.
            var pageHandler = this.Document.GetPageHandler(((PictureViewerPlugin)this.Plugin).GetBrowserName(), "");
            if (pageHandler != null)
            {
                if (((PictureViewerPlugin)this.Plugin).GetUseOnlyPictures())
                {
                    // In pictures-only mode the list size is set to the last filter's picture
                    // count before scrolling, so the scroll range follows the current filter and
                    // not an earlier size.
                    this.Document.OtherListsScrollManager.SetSizeOfAll("{45E054D8-9399-453b-8485-DDC72B31F7CB}", ((PictureViewerFilter)pageHandler.LastFilter).GetPicturesCount());
                    return this.Document.OtherListsScrollManager.SetScrolling(type, custom, buttonCount, "{45E054D8-9399-453b-8485-DDC72B31F7CB}");
                }
                // Otherwise the page handler does the scrolling and its result is returned.
                return pageHandler.SetScrolling(type, custom, buttonCount);
            }
            return false;
        }
    }
}
