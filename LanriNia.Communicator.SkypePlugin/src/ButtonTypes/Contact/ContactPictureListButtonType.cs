/*
 * Shows one slot of a scrolling contact picture list. Each slot's picture is taken from the
 * document's contact at the current scroll offset plus the slot's list index, and slots past the
 * end of the list are hidden. The select-contact command is the default for every slot, and the
 * setup view shows a fixed text label instead of a picture.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Commands;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    internal class ContactPictureListButtonType : MultiStateButtonType<SkypeDocument> 
    {
        public const string ButtonId = "{D14E5FCA-AB7B-4CB2-B106-4A503C0389BB}";

        public ContactPictureListButtonType() : base(ButtonId, Properties.Resources.PictureItem, 
            Properties.Resources.ButtonTypeContactPictureDescription, Properties.Resources.MainGroupName,
            Properties.Resources.ContactListSubGroup)
        {
            IsList = true;
            // The default command is the select-contact action, so pressing any picture slot goes
            // through the same selection path as the name and status slots.
            DefaultCommands = new List<string> { SelectContactAction.CommandID };
        }

        /// <summary>
        /// The picture is the path returned for the contact at the scrolled position of this list
        /// button.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonPictureAfterSelection(Plugin, buttonID, ID, Document.ContactListScroll, Document.GetContactPicturePath);
        }

        /// <summary>
        /// Slots past the last contact are hidden, so a short list leaves no empty picture frames.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            // With 3 contacts and a scroll index of 1, slot 2 maps to contact 3, which is past the
            // last index (2) and so is hidden.
            int contactIndex = Document.ContactListScroll.CurrentScrollIndex + index;
            ButtonTypeExtensions.SetDefaultVisibility(attributes, contactIndex, Document.ContactListScroll.TotalItemsCount);
            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Setup view sets the fixed list-item label as the slot's text rather than any
            // contact's picture.
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.PictureListItem);
        }
    }
}
