using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    /// <summary>
    /// Scrolls the active user's album thumbnails.
    /// </summary>
    class ScrollAlbumThumbnails : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{A706C7AE-E644-48AB-88C1-F8E436A0689D}";

        public ScrollAlbumThumbnails() :
            base(CommandId, Resources.CommandScrollAlbumThumbnailsName, Resources.CommandScrollAlbumThumbnailsDescription, Resources.MainGroupName, Resources.SubPictures)
        {
            _idsToRefresh.Add("{6D4E38AA-D7FC-4a36-A1C0-9A0C3113E00B}");
            _idsToRefresh.Add("{453A5A3C-CE0D-48b5-B007-2DE12D0D5FA8}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{6D4E38AA-D7FC-4a36-A1C0-9A0C3113E00B}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }

    /// <summary>
    /// Scrolls the text of the current event's description, five lines a page.
    /// </summary>
    class ScrollCurrentEventInfo : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{F0A0D757-39F2-42AF-BCE4-B197FAE49D9B}";

        public ScrollCurrentEventInfo() :
            base(CommandId, Resources.CommandScrollCurrentEventInfoName, Resources.CommandScrollCurrentEventInfoDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            _idsToRefresh.Add("{48125549-5937-4509-8E78-3F2465F7340C}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{48125549-5937-4509-8E78-3F2465F7340C}";
        }

        protected override int GetScrollViewButtonCount()
        {
            return 1;
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            Document.SetScrolling(type, numberOfLinesToScroll, 5, GetScrollViewButtonID());
            UpdateButtons();
            return true;
        }
    }

    /// <summary>
    /// Shows the next picture of the current album.
    /// </summary>
    class ScrollCurrentPictureForward : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{B0365E57-D6B9-4744-B322-BE97441C9092}";

        public ScrollCurrentPictureForward() :
            base(CommandId, Resources.CommandScrollCurrentPictureForwardName, Resources.CommandScrollCurrentPictureForwardDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.ScrollCurrentPicture(1);
        }
    }

    /// <summary>
    /// Shows the previous picture of the current album.
    /// </summary>
    class ScrollCurrentPictureBackward : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{679ABA8E-552A-4367-8716-78E67879FDEA}";

        public ScrollCurrentPictureBackward() :
            base(CommandId, Resources.CommandScrollCurrentPicturePreviousName, Resources.CommandScrollCurrentPicturePreviousDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.ScrollCurrentPicture(-1);
        }
    }
}
