/*
 * Defines a list-style home page button type whose buttons show only while they match the active
 * entry of a content context's selected page sets. UpdateButton finds the display button and puts
 * the document in view mode. It then compares the button's selected list item with the active
 * index for the context that is derived from the button type. The setup view labels each list
 * button with the type name and a one-based position. StartEdit and StopEdit share one chooser
 * control, which StartEdit creates on first use and StopEdit reads back and releases.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
    class ActiveSelectedDisplayButtonType : PluginButtonTypeClass<HomePageDocument>    {
        /// <summary>
        /// Fixed GUID string that identifies this button type; the plugin passes it to
        /// UpdateButtonsByType to refresh buttons of this type.
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{494BE896-5C0A-4272-A54B-0E287A67B056}";
            }
        }        
        
        public ActiveSelectedDisplayButtonType() : base(ButtonTypeID,                HomePageResources.ActiveSelectedDisplayBTName,                HomePageResources.ActiveSelectedDisplayBTDescription,                HomePageResources.HomePageGroupName,                HomePageResources.SelectedDisplaysSubGroup)        {
            // IsList gives each button of this type its own ListIndex, which UpdateButtonSetupView
            // uses for numbering.
            IsList = true;
            // New buttons of this type come preset with the go-to-selected-display command.
            DefaultCommands = new List<string>();
            DefaultCommands.Add(GoToSelectedDisplayCommand.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty>properties)        {
            IDisplayDocument displayDocument = Document.DisplayDocument;
            IDisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            // View mode is set before the null check, so it happens even when the ID resolves to
            // no button.
            Document.SetViewMode();
            if (button != null)            {
                SelectedListItem selectedItem =
                    Document.GetSelectedListItem(button.ButtonType);
                // The context comes from the button type rather than from the properties list, so
                // the properties argument is not read here.
                string contextName = HomePageDocument.GetContextNameFromButtonType(button.ButtonType);

                IDisplayObject dispObject = (IDisplayObject)button;
                // The button is shown only for a selected item with a non-empty path whose index
                // equals the context's active index; e.g. item index 2 with active index 2 shows,
                // while active index -1 or 3 hides.
                if ((selectedItem != null) && (!String.IsNullOrEmpty(selectedItem.Path)) && (selectedItem.Index == Document.GetActiveSelectedPageSetsIndex(contextName)))
                    dispObject.Visible = true;
                else
                    dispObject.Visible = false;
            }
        }        

        public override void UpdateButtonSetupView(int buttonID, List<IProperty>properties)        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)            {
                // ListIndex is zero-based, so the button at index 0 reads as the type name
                // followed by 1.
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }

        /// <summary>
        /// Edit control kept between StartEdit and StopEdit; it is null when no edit is in
        /// progress.
        /// </summary>
        private ContentContextChooserUserControl _userControl;        
        
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)        {
            string contentContextName = GetPropertyValue(properties, "SelectedContentContext",                            string.Empty);

            // Only a newly created control is populated and given the stored context; a control
            // still held from an earlier StartEdit keeps its current selection.
            if (_userControl == null)            {
                _userControl = new ContentContextChooserUserControl();
                _userControl.PopulateContentContext(true, (IContentContextCollectionProvider)Document);
                _userControl.SelectedContentContextName = contentContextName;
            }
            return _userControl;
        }        
        
        public override List<IProperty> StopEdit()        {
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)            {
                properties.Add(new PropertyClass("SelectedContentContext",                                    _userControl.SelectedContentContextName));
            }
            // With no control, StopEdit returns an empty list; clearing the field makes the next
            // StartEdit build and populate a fresh control.
            _userControl = null;
            return properties;
        }
    }
}
