/*
 * Defines the authorization list button type whose buttons each show a contact picture from the
 * document's authorization list. The picture path is looked up by scroll offset plus the button's
 * list index. GetAttributes uses the same index to hide buttons that fall past the end of the
 * list. Pressing a button runs the select-authorization-contact command by default.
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
    public class AuthContactPictureListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{33DB3F17-4D5F-4EBF-96CA-320235CF5003}";

        public AuthContactPictureListButtonType()
            : base(ButtonId, Resources.PictureItem, Resources.AuthContactPictureButtonTypeDescription, Resources.MainGroupName, Resources.AuthorizationSubGroup)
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
            // Sets the shared page size from this picture type's highest list index, then puts the
            // document's picture path for the entry at the button's absolute index into
            // PictureFileName.
            ButtonTypeExtensions.UpdateListButtonPictureAfterSelection(Plugin, buttonID, this.ID, Document.AuthListScroll, Document.GetAuthContactPicturePath);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes attributes = new ButtonAttributes();
            // The absolute entry index is the scroll offset plus the button's index; with offset
            // 8, index 3 and 10 items, 11 >= 10, so the button is hidden.
            int currentIndex = Document.AuthListScroll.CurrentScrollIndex + index;
            attributes.SetDefaultVisibility(currentIndex, Document.AuthListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // The setup view shows the picture-list label numbered with the 1-based list position.
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Resources.PictureListItem);
        }
    }
}
