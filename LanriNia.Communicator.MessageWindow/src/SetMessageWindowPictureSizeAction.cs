/*
 * Sets the picture size of the document's active message window from a stored integer. The three
 * methods read the PictureSize entry with 50 as the default. A confirmed dialog replaces the
 * property list with that one entry, and GetDetails shows the raw number.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class SetMessageWindowPictureSizeAction : PluginCommandClass<MessageWindowPlugin>
    {

        public const string CommandID = "{4DB26579-4C6B-49e7-B72F-E5F830DED836}";
        public const string PropertyPictureSize = "PictureSize";
        public SetMessageWindowPictureSizeAction()
            : base(CommandID,
                MessageWindowResource.SetPictureSizeActionName,
                MessageWindowResource.SetPictureSizeActionDescription,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.GeneralSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
           // The value is assigned straight to the window's PictureSize property, with no range
           // check here.
           Document.ActiveMessageWindow.PictureSize = GetPropertyValue(properties, PropertyPictureSize, 50);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            PictureSizeActionDialog dialog = new PictureSizeActionDialog();
            dialog.DialogText = Name;
            // The dialog starts on the saved size, or on 50 when none is stored.
            dialog.PictureSize = GetPropertyValue(properties, PropertyPictureSize, 50);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Clearing first keeps a single PictureSize entry, stored as the integer's string
            // form.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyPictureSize, dialog.PictureSize.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue(properties, PropertyPictureSize, 50).ToString();
        }
    }
}
