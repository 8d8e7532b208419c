using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    /// <summary>
    /// Shows the picture of the selected contact.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class SelectedContactPictureButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{9C1B6F2E-4E47-4C0B-9A57-3A1B0D6E2F41}";

        public SelectedContactPictureButtonType() : base(ButtonTypeID,
            Properties.Resources.Picture,
            Properties.Resources.SelectedContactPictureButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.SelectedContactCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.PictureFileName = Document.GetSelectedContactPicturePath();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.Picture);
        }
    }
}
