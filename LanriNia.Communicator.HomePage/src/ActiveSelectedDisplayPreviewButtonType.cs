/*
 * Defines a home page button type that previews the active selected page set of the content
 * context named in the button's SelectedContentContext property. UpdateButton resolves the
 * context's active index and reads the page set path at that index. It asks the page set info
 * provider for the set's name and icon and shows them according to the PreviewType property; a
 * missing index, path or info hides the button. StartEdit and StopEdit round-trip PreviewType and
 * SelectedContentContext through a shared SelectedDisplayUserControl.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
    class ActiveSelectedDisplayPreviewButtonType : PluginButtonTypeClass<HomePageDocument>
    {
        /// <summary>
        /// GUID string identifying this button type; the plugin's UpdateButtons passes it to
        /// UpdateButtonsByType.
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{170F44BD-BD89-42A5-9C4B-5B99E49328DD}"; 
            }
        }

        public ActiveSelectedDisplayPreviewButtonType()
            : base(ButtonTypeID,
                    HomePageResources.ActiveSelectedDisplayPreviewBTName,
                    HomePageResources.ActiveSelectedDisplayPreviewBTDescription,
                    HomePageResources.HomePageGroupName,
                    HomePageResources.SelectedDisplaysSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayDocument displayDocument = Document.DisplayDocument;
            IDisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            IDisplayObject dispObject = (IDisplayObject)button;
            // View mode is set before the null check, so it happens even for an unknown button ID.
            Document.SetViewMode();

            if (button == null)
                return;

            //check if button is available for specific context
            string contextName = GetPropertyValue(properties, "SelectedContentContext",
                                                    string.Empty);
            int selectedIndex = Document.GetActiveSelectedPageSetsIndex(contextName);
            // An index of -1 hides the button before any context or path lookup.
            if (selectedIndex == -1)
            {
                dispObject.Visible = false;
                return;
            }

            //get path and info of current selected display
            IContentContextCollection conCollection = Document.ContentContextCollection;
            // GetOrAddByName is used here, whereas GoToActiveSelectedDisplayCommand.Execute looks
            // the context up with GetByName.
            ContentContext context = conCollection.GetOrAddByName(contextName);
            SelectedDisplaysCollection pageSets = context.SelectedPageSets;

            string pageSetPath = pageSets.GetAt(selectedIndex);
            // The info is fetched before the path is tested; either an empty path or a null info
            // hides the button.
            PageSetInfo pageInfo = Document.
                DisplayDocument.Application.Tools.PageSetInfoProvider.GetPageSetInfo(pageSetPath);
            if (string.IsNullOrEmpty(pageSetPath) || pageInfo == null)
            {
                dispObject.Visible = false;
                return;
            }

            // A missing PreviewType defaults to ThumbnailAndText; an integer the enum lacks is
            // cast as is and matches neither branch below, leaving a visible button with no text
            // and no picture.
            int preview = GetPropertyValue(properties, "PreviewType", (int)HomePageDocument.PageSetPreviewType.ThumbnailAndText);
            HomePageDocument.PageSetPreviewType pageSetPreviewType = (HomePageDocument.PageSetPreviewType)preview;

            //set preview
            button.Transparent = false;
            // Text and picture are cleared first so that switching modes leaves no stale name or
            // icon from an earlier update.
            button.TextObject.Text = string.Empty;
            button.PictureFileName = string.Empty;

            // ThumbnailAndText sets both name and icon, Text sets only the name and Thumbnail only
            // the icon.
            if ((pageSetPreviewType == HomePageDocument.PageSetPreviewType.ThumbnailAndText) ||
                (pageSetPreviewType == HomePageDocument.PageSetPreviewType.Text))
                button.TextObject.Text = pageInfo.Name;

            if ((pageSetPreviewType == HomePageDocument.PageSetPreviewType.ThumbnailAndText) ||
                (pageSetPreviewType == HomePageDocument.PageSetPreviewType.Thumbnail))
                button.PictureFileName = pageInfo.IconPath;

            dispObject.Visible = true;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Unlike the list variant, the setup text is just the type name with no position
                // number.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Edit control shared by StartEdit and StopEdit; it is null outside an edit.
        /// </summary>
        private SelectedDisplayUserControl _userControl;
        
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // An existing control is reused, but it receives the current property values on every
            // call below.
            if ( _userControl == null)
                _userControl = new SelectedDisplayUserControl(Document);

            int preview = GetPropertyValue(properties, "PreviewType", -1);
            string contextName = GetPropertyValue(properties, "SelectedContentContext",
                                                    string.Empty);

            // The stored value is used only if PageSetPreviewType defines it; otherwise the editor
            // shows ThumbnailAndText.
            HomePageDocument.PageSetPreviewType pageSetPreviewType =
                HomePageDocument.PageSetPreviewType.ThumbnailAndText;
            if (Enum.IsDefined(typeof(HomePageDocument.PageSetPreviewType), preview))
                pageSetPreviewType = (HomePageDocument.PageSetPreviewType)preview;

            _userControl.PreviewType = pageSetPreviewType;
            _userControl.ContentContextName = contextName;

            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)
            {
                // PreviewType is saved as the enum's integer text, which UpdateButton and
                // StartEdit read back with GetPropertyValue.
                properties.Add(new PropertyClass("PreviewType",
                                    ((int)_userControl.PreviewType).ToString()));
                
                properties.Add(new PropertyClass("SelectedContentContext",
                                                    _userControl.ContentContextName));
            }
            // Dropping the control means the next StartEdit creates a new one.
            _userControl = null;

            return properties;
        }
    }
}
