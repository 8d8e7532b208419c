using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent
{
    /// <summary>
    /// One row of the recent conversations list: the contact's picture.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class RecentContactPictureButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{7B4D2E91-1C6F-4A38-9E5B-0D3F7A2C8B16}";

        public RecentContactPictureButtonType() : base(ButtonId, Properties.Resources.PictureItem,
            Properties.Resources.RecentContactPictureButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.RecentCategory)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectRecentContactAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonPictureAfterSelection(Plugin, buttonID, ID, Document.RecentListScroll, Document.GetRecentContactPicturePath);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.RecentListScroll.CurrentScrollIndex + index, Document.RecentListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.PictureListItem);
        }
    }
}
