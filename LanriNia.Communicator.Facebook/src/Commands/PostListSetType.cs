using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    /// <summary>
    /// Sets which posts the post list buttons show (news feed, wall, comments, with or without
    /// the embedded comments or first post).
    /// </summary>
    class PostListSetType : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{8F4F08A1-C1B7-4B42-A89E-3A5D19989746}";
        private const string TypeProperty = "PostListType";

        public PostListSetType() :
            base(CommandId, Resources.CommandPostListSetTypeName, Resources.CommandPostListSetTypeDescription, Resources.MainGroupName, Resources.SubWall)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.PostListType = GetPostListType(properties);
            Document.RefreshButtons();
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new SetPostListType(GetPostListType(properties)))
            {
                dialog.DialogText = Name;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                properties.Clear();
                properties.Add(new PropertyClass(TypeProperty, ((int)dialog.GetPostListType()).ToString(CultureInfo.InvariantCulture)));
            }

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return Resources.ResourceManager.GetString("PostListTypeNames" + GetPostListType(properties), Resources.Culture);
        }

        private FacebookDocument.PostListTypes GetPostListType(List<IProperty> properties)
        {
            return (FacebookDocument.PostListTypes)GetPropertyValue(properties, TypeProperty, (int)FacebookDocument.PostListTypes.NewsFeed);
        }
    }

    /// <summary>
    /// Asks for more posts of the post list shown.
    /// </summary>
    class GetMorePosts : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{62B1396C-AFB4-4847-B654-62FF8F6842EC}";

        public GetMorePosts() :
            base(CommandId, Resources.CommandGetMorePostsName, Resources.CommandGetMorePostsDescription, Resources.MainGroupName, Resources.SubWall)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.GetMorePosts();
        }
    }

    /// <summary>
    /// Scrolls the text of the active post, five lines a page.
    /// </summary>
    class ScrollActivePost : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{162F3C82-988A-4349-8261-4A4F4D3389A5}";

        public ScrollActivePost() :
            base(CommandId, Resources.CommandScrollActivePostName, Resources.CommandScrollActivePostDescription, Resources.MainGroupName, Resources.SubWall)
        {
            _idsToRefresh.Add("{81CE9D3C-B573-4446-A673-7D46869FB4F8}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{81CE9D3C-B573-4446-A673-7D46869FB4F8}";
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
}
