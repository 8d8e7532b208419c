/*
 * Drives the background of each contact-list slot and highlights the slot whose contact is
 * selected. Before an update, the highlight style is loaded from three plugin properties into
 * Document.ContactListButtonStyle, which GetAttributes then reads. Each slot's visibility follows
 * the scroll position and the total contact count, and pressing a slot runs the select-contact
 * command by default.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ContactBackgroundListButtonType : MultiStateButtonType<SkypeDocument> 
    {
        public const string ButtonId = "{ADB78121-B815-4CDB-A0FE-EF3835F47683}";

        public ContactBackgroundListButtonType() : base(
            ButtonId, 
            Properties.Resources.BackgroundItem, 
            Properties.Resources.ButtonTypeContactBackgroundDescription, 
            Properties.Resources.MainGroupName, 
            Properties.Resources.ContactListSubGroup)
        {
            IsList = true;
            // Pressing a slot defaults to the select-contact command.
            DefaultCommands = new List<string> { SelectContactAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // The property values are read only while the shared style is not applied; once it is
            // applied, later updates skip the parsing.
            if (!Document.ContactListButtonStyle.StyleIsApplied)
            {
                // Going by the variable names, the three property IDs hold the background color,
                // the border thickness and the border color, read for this button.
                string color = GetPluginPropertyValue("{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}", button);
                string border = GetPluginPropertyValue("{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}", button);
                string borderColor = GetPluginPropertyValue("{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}", button);
                // The property values must be integer strings; an empty or non-numeric value leaves
                // the style unapplied.
                int borderValue, colorValue, borderColorValue;
                if (int.TryParse(border, out borderValue) && int.TryParse(color, out colorValue) && int.TryParse(borderColor, out borderColorValue))
                    Document.ContactListButtonStyle.SetStyle(borderValue, colorValue, borderColorValue);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            // The slot index is relative to the scroll position: with the list scrolled to 10,
            // slot 2 shows contact 12.
            int contactIndex = Document.ContactListScroll.CurrentScrollIndex + index;
            ButtonTypeExtensions.SetDefaultVisibility(attributes, contactIndex, Document.ContactListScroll.TotalItemsCount);
            // Only the selected contact's slot gets the stored border and background; every other
            // slot keeps default attributes.
            if (Document.SelectedContactIndex == contactIndex)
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
