using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    /// <summary>
    /// A list of preview buttons, one for each home page set the user can choose, scrolled by
    /// ScrollAvailableHomeCommand; pressing one highlights it (HighlightUserHomeCommand).
    /// </summary>
    internal class AvailableHomePreviewListButtonType : HomePreviewButtonType
    {
        public static string ButtonTypeID {
            get {
                return "{2C1E6F0B-8D5A-4E37-9B21-7F4A0C3D5E61}";
            }
        }

        public AvailableHomePreviewListButtonType() : base(ButtonTypeID, Resources.AvailableHomePreviewListButtonTypeName, Resources.AvailableHomePreviewListButtonTypeDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName) {
            IsList = true;
        }

        /// <summary>
        /// The home shown is the button's list index on the scrolled page of the listing; buttons
        /// past its end are cleared.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties) {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (!Document.IsInitialized) {
                Document.Initialize();
            }
            if (button == null) {
                return;
            }

            int count = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
            int index = button.ButtonType.ListIndex + (Document.AvailableHomeScrollStatus * count);
            string[] homes = Document.GetPossibleHomeDisplaysListing();
            if (homes == null || index < 0 || index >= homes.Length) {
                button.PictureFileName = string.Empty;
                button.TextObject.Text = string.Empty;
                return;
            }

            string path = homes[index];
            switch (GetPreviewType(properties)) {
                case SystemSelectHomeDocument.HomePreviewType.ThumbNail:
                    button.PictureFileName = Document.GetDisplayThumbnail(path);
                    break;
                case SystemSelectHomeDocument.HomePreviewType.ThumbNailAndName:
                    button.PictureFileName = Document.GetDisplayThumbnail(path);
                    button.TextObject.Text = Document.GetDisplayShortName(path);
                    break;
                case SystemSelectHomeDocument.HomePreviewType.Name:
                    button.TextObject.Text = Document.GetDisplayShortName(path);
                    break;
                case SystemSelectHomeDocument.HomePreviewType.Description:
                    button.TextObject.Text = Document.GetDisplayDescription(path);
                    break;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null) {
                button.FixedSetupViewText = Resources.AvailableHomePreviewListButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }
    }
}
