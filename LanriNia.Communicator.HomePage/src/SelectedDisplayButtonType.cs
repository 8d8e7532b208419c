using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.HomePage.PluginProperties;
using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
    /// <summary>
    /// List button type: each button shows one of the selected page sets (then partner
    /// applications) of its content context, scrolled by ScrollSelectedDisplaysCommand, as a
    /// picture, a name or both. Pressing it goes to that page set. While the plug-in property
    /// ShowActiveSelectedDisplay is on, the active selected page set's button takes the colour of
    /// ActiveSelectedDisplayBkColor.
    /// </summary>
    class SelectedDisplayButtonType : PluginButtonTypeClass<HomePageDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{C7E9133A-4075-4EA1-992F-68C9C278E865}";
            }
        }

        private SelectedDisplayUserControl _userControl;
        private readonly Dictionary<int, int> _originalBackgroundColors = new Dictionary<int, int>();

        public SelectedDisplayButtonType() : base(ButtonTypeID,
            HomePageResources.SelectedDisplayButtonTypeName,
            HomePageResources.SelectedDisplayButtonTypeDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.SelectedDisplaysSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(GoToSelectedDisplayCommand.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            Document.SetViewMode();
            if (button == null)
                return;

            SelectedListItem item = Document.GetSelectedListItem(button.ButtonType);
            button.TextObject.Text = string.Empty;
            button.PictureFileName = string.Empty;

            bool showActive;
            if (item != null && !item.IsPartnerApplication
                && bool.TryParse(GetPluginPropertyValue(ShowActiveSelectedDisplay.PluginPropertyID, button), out showActive) && showActive
                && item.Index == Document.GetActiveSelectedPageSetsIndex(HomePageDocument.GetContextNameFromButtonType(button.ButtonType)))
            {
                if (!_originalBackgroundColors.ContainsKey(buttonID))
                    _originalBackgroundColors.Add(buttonID, button.BackgroundColor);
                button.BackgroundColor = Convert.ToInt32(GetPluginPropertyValue(ActiveSelectedDisplayBkColor.PluginPropertyID, button));
            }
            else if (_originalBackgroundColors.ContainsKey(buttonID))
            {
                button.BackgroundColor = _originalBackgroundColors[buttonID];
                _originalBackgroundColors.Remove(buttonID);
            }
            if (item == null)
                return;

            if (item.PreviewType != HomePageDocument.PageSetPreviewType.Text)
                button.PictureFileName = item.ThumbnailPath;
            if ((item.PreviewType == HomePageDocument.PageSetPreviewType.Text) ||
                (item.PreviewType == HomePageDocument.PageSetPreviewType.ThumbnailAndText))
                button.TextObject.Text = item.Name;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = HomePageResources.SelectedDisplayButtonTypeSetupViewText.Replace("%1%", (button.ButtonType.ListIndex + 1).ToString());
                button.LockNormalText = true;
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
                _userControl = new SelectedDisplayUserControl(Document);
            _userControl.PreviewType = (HomePageDocument.PageSetPreviewType)GetPropertyValue(properties, HomePageDocument.PropertyPreviewType, (int)HomePageDocument.PageSetPreviewType.Thumbnail);
            _userControl.ContentContextName = GetPropertyValue(properties, HomePageDocument.PropertySelectedContentContext, string.Empty);
            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)
            {
                properties.Add(new PropertyClass(HomePageDocument.PropertyPreviewType, ((int)_userControl.PreviewType).ToString()));
                properties.Add(new PropertyClass(HomePageDocument.PropertySelectedContentContext, _userControl.ContentContextName));
            }
            _userControl = null;
            return properties;
        }
    }
}
