/*
 * Defines the background buttons of the authorization list. These buttons hide when past the list
 * end and highlight the currently selected entry. Before an update, the highlight style is read
 * from plugin properties and handed to the document's shared ContactListButtonStyle. GetAttributes
 * then uses that style for the button whose absolute index matches SelectedAuthIndex. Pressing a
 * button runs the select-authorization-contact command by default.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization
{
    public class AuthorizationBackgroundListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{A792E88C-F2E1-4663-8CB7-82A02694EE4C}";

        public AuthorizationBackgroundListButtonType()
            : base(ButtonId, Resources.BackgroundItem, Resources.AuthorizationBackgroundButtonTypeDescription, Resources.MainGroupName, Resources.AuthorizationSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectAuthContactAction.CommandID);
        }

        /// <summary>
        /// Loads the highlight style from plugin properties once, until the document reports it
        /// applied; a missing or non-integer stored value leaves the style unapplied.
        /// </summary>
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (!Document.ContactListButtonStyle.StyleIsApplied)
            {
                // The values are read as border, color, background, but SetStyle takes them as
                // color, border, background; keep that argument order if you change this.
                string border = GetPluginPropertyValue(ContactListButtonStyle.BorderThicknessId, button);
                string color = GetPluginPropertyValue(ContactListButtonStyle.ColorId, button);
                string background = GetPluginPropertyValue(ContactListButtonStyle.BackgroundId, button);
                int colorValue, borderValue, backgroundValue;
                // Short-circuit parsing means a later value is only parsed when the earlier ones
                // succeeded; any failure skips SetStyle entirely.
                if (int.TryParse(color, out colorValue) && int.TryParse(border, out borderValue) && int.TryParse(background, out backgroundValue))
                    Document.ContactListButtonStyle.SetStyle(colorValue, borderValue, backgroundValue);
            }

        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes attributes = new ButtonAttributes();
            // The absolute entry is the scroll offset plus the button's index; it drives both
            // hiding past the end and the selection test.
            int currentIndex = Document.AuthListScroll.CurrentScrollIndex + index;
            attributes.SetDefaultVisibility(currentIndex, Document.AuthListScroll.TotalItemsCount);
            // Only the one button whose absolute index equals SelectedAuthIndex gets the stored
            // border color, thickness and background; all other buttons keep default attributes.
            if (Document.SelectedAuthIndex == currentIndex)
            {
                attributes.BorderColor = Document.ContactListButtonStyle.BorderColor;
                attributes.BorderThickness = Document.ContactListButtonStyle.BorderThickeness;
                attributes.BGColor = Document.ContactListButtonStyle.BackgroundColor;
            }
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows the background-list label numbered with the 1-based list
            // position.
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Resources.BackgroundListItem);
        }
    }
}
