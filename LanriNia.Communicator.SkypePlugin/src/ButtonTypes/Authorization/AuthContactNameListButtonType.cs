/*
 * Defines the authorization list button type whose buttons each show one contact name from the
 * document's authorization list. After a selection, each button works out its entry from the
 * shared AuthListScroll offset plus its own list index and asks the document for that name.
 * Pressing a button runs the select-authorization-contact command by default.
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
    public class AuthContactNameListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public static string ButtonId
        {
            get
            {
                return "{9D977643-D15A-4657-BE46-341945E73A59}";
            }
        }

        public AuthContactNameListButtonType()
            : base(ButtonId, Resources.NameItem, Resources.AuthContactButtonTypeDescription, Resources.MainGroupName, Resources.AuthorizationSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectAuthContactAction.CommandID);
        }


        /// <summary>
        /// on list view selection.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // Sets the page size to the highest name-button list index plus one, then shows the
            // name at scroll offset plus list index; with offset 10 and list index 2, entry 12 is
            // shown.
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, this.ID, Document.AuthListScroll, Document.GetAuthContactName);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            // Default attributes: this type applies no hide-past-end rule of its own.
            return new ButtonAttributes();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows the name-list label with "%1%" replaced by the button's 1-based
            // list position.
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Resources.NameListItem);
        }
    }
}
