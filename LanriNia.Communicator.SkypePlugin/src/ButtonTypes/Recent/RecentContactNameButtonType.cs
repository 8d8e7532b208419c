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
    /// One row of the recent conversations list: the contact's (or the conversation's) name.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class RecentContactNameButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{3F8A1C26-9D4B-4E7A-A5C1-6B2D8E0F4A95}";

        public RecentContactNameButtonType() : base(ButtonId, Properties.Resources.NameItem,
            Properties.Resources.RecentContactButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.RecentCategory)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectRecentContactAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, ID, Document.RecentListScroll, Document.GetRecentContactName);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            ButtonTypeExtensions.SetDefaultVisibility(attributes, Document.RecentListScroll.CurrentScrollIndex + index, Document.RecentListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.NameListItem);
        }
    }
}
