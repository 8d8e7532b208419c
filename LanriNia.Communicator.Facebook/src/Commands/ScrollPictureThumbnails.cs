/*
 * Scroll command that registers two button type IDs in the inherited _idsToRefresh list. It
 * delegates scrolling to FacebookDocument.SetScrolling and identifies the view by its first
 * registered ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollPictureThumbnails : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{6EE8D517-9757-4cd4-B765-DB13CEB9FB59}";

        public ScrollPictureThumbnails() :
            base(CommandId, Resources.CommandScrollPictureThumbnailsName, Resources.CommandScrollPictureThumbnailsDescription, Resources.MainGroupName, Resources.SubPictures)
        {
            _idsToRefresh.Add("{BBE9A117-BA3B-4b2d-AB53-E0776A83A691}");
            _idsToRefresh.Add("{22DE1BA3-A558-41b0-A439-40FA6801E4F0}");
        }

        protected override string GetScrollViewButtonID()
        {
            // This must match the first ID added in the constructor. The document receives this
            // string as the fourth argument of SetScrolling.
            return "{BBE9A117-BA3B-4b2d-AB53-E0776A83A691}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }
}
