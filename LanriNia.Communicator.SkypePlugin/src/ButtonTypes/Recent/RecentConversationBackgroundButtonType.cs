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
    /// One row of the recent conversations list: its background, marked when the conversation is selected.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class RecentConversationBackgroundButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{B6D8F0A2-7E4C-4B1D-9A3E-8C0F2B4D6E57}";

        public RecentConversationBackgroundButtonType() : base(ButtonId, Properties.Resources.BackgroundItem,
            Properties.Resources.RecentConversationBackgroundButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.RecentCategory)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectRecentContactAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (!Document.ContactListButtonStyle.StyleIsApplied)
            {
                string color = GetPluginPropertyValue("{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}", button);
                string border = GetPluginPropertyValue("{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}", button);
                string borderColor = GetPluginPropertyValue("{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}", button);
                int borderValue, colorValue, borderColorValue;
                if (int.TryParse(border, out borderValue) && int.TryParse(color, out colorValue) && int.TryParse(borderColor, out borderColorValue))
                    Document.ContactListButtonStyle.SetStyle(borderValue, colorValue, borderColorValue);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            int itemIndex = Document.RecentListScroll.CurrentScrollIndex + index;
            ButtonTypeExtensions.SetDefaultVisibility(attributes, itemIndex, Document.RecentListScroll.TotalItemsCount);
            if (Document.SelectedRecentIndex == itemIndex)
            {
                attributes.BorderColor = Document.ContactListButtonStyle.BorderColor;
                attributes.BorderThickness = Document.ContactListButtonStyle.BorderThickeness;
                attributes.BGColor = Document.ContactListButtonStyle.BackgroundColor;
            }
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.BackgroundListItem);
        }
    }
}
