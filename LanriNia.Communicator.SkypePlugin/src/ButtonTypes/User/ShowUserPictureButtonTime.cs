/*
 * Exports a button type that shows the current user's picture. On update the document's picture
 * path is assigned to the button's picture file name; the setup view is drawn by the plugin's
 * UpdateSingleButtonView with the type's resource name as label.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.User
{
    using Properties;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.ButtonTypes;

    [Export(typeof(IPluginButtonType))]
    internal class ShowUserPictureButtonTime : PluginButtonTypeClass<SkypeDocument>
    {
        /// <summary>
        /// A static property, not a const; it returns the same string on every read and is passed
        /// to the base constructor.
        /// </summary>
        public static string ButtonTypeID
        {
            get { return "{CF094693-2389-48D0-BE18-83E81C4A0A47}"; }
        }
        public ShowUserPictureButtonTime()
            : base(ButtonTypeID,
                   Resources.ButtonTypeUserPicture,
                   Resources.ButtonTypeUserPictureDescription,
                   Resources.MainGroupName,
                   Resources.SubUser)
        {
        }
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // With no button for this ID, the picture file name stays as it was.
            if (button != null)
            {
                button.PictureFileName = Document.GetUserPicturePath();
            }
        }
        /// <summary>
        /// Only the ID and the name string reach the helper; the properties list is not used.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            Plugin.UpdateSingleButtonView(buttonID, LanriNia.Communicator.SkypePlugin.Properties.Resources.ButtonTypeUserPicture);
        }
    }
}
