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
    /// One row of the recent conversations list: the date of the last activity.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class RecentConversationLastDateButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{A2C5E7F9-3B1D-4C6E-8F0A-5D7B9E1C3A24}";

        public RecentConversationLastDateButtonType() : base(ButtonId, Properties.Resources.RecentConversationDateButtonTypeName,
            Properties.Resources.RecentConversationDateButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.RecentCategory)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectRecentContactAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, ID, Document.RecentListScroll, Document.GetRecentConversationLastDate);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.RecentListScroll.CurrentScrollIndex + index, Document.RecentListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.RecentConversationDateListItem);
        }
    }
}
