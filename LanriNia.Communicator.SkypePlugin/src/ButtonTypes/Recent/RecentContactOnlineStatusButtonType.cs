using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Commands;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent
{
    /// <summary>
    /// One row of the recent conversations list: the contact's online status.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class RecentContactOnlineStatusButtonType : OnlineStatusListButtonTypeBase
    {
        public const string ButtonId = "{E4F6A8C0-5D2B-4E9F-B1C3-7A9E2D4F6B38}";

        public RecentContactOnlineStatusButtonType() : base(ButtonId, Properties.Resources.OnlineStatusItem,
            Properties.Resources.RecentContactOnlineStatusButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.RecentCategory)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectRecentContactAction.CommandID };
        }

        public override string GetOnlineStatus(int buttonIndex)
        {
            return Document.GetRecentContactOnlineStatus(Document.RecentListScroll.CurrentScrollIndex + buttonIndex);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.RecentListScroll.CurrentScrollIndex + index, Document.RecentListScroll.TotalItemsCount);
            return attributes;
        }
    }
}
