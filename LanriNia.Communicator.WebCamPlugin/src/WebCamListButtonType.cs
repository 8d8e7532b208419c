using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.WebCamPlugin.Properties;
using LanriNia.Communicator.WebCamPlugin.UserControls;
using VSCommunicatorLib;
using DisplayButton = VSCommunicatorLib.DisplayButton;

namespace LanriNia.Communicator.WebCamPlugin
{
    /// <summary>
    /// WebCam list button type.
    /// </summary>
    class WebCamListButtonType : SelectableListButtonTypeClass<WebCamPlugin>
    {
        /// <summary>Button Type Identifier</summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{F5FDD39E-61B9-4c93-B376-8A817B8B05AF}";
            }
        }

        /// <summary>
        /// Constructs a new Webcam List button type.
        /// </summary>
        public WebCamListButtonType()
            : base(ButtonTypeID, Resources.WebcamListButtonTypeName, 
            Resources.WebcamListButtonTypeInfo, Resources.WebCamPluginName, Resources.WebCamPluginName)
        {
            // One button per camera; ListIndex picks the camera.
            IsList = true;
            DefaultCommands = new List<string>();
            // Default command attached to new list buttons.
            DefaultCommands.Add("{9552EFB6-F271-460a-9196-7D0C731BB17F}");
        }

        /// <summary>
        /// Called when the button details needs to be updated before the buttons choice needs to be updated
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var buttonToBeSelected = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if(buttonToBeSelected != null)
            {
                buttonToBeSelected.Visible = true;
                // Buttons past the last camera get an empty friendly name and are hidden, so the
                // list shows only existing cameras.
                int webcamIndex = buttonToBeSelected.ButtonType.ListIndex;
                string friendlyName = Document.DisplayDocument.Application.Tools.WebCam.GetDeviceFriendlyName(webcamIndex);
                buttonToBeSelected.TextObject.Text = friendlyName;
                if(friendlyName.Equals(string.Empty))
                {
                    buttonToBeSelected.Visible = false;
                }
            }
        }

        /// <summary>
        /// Called before the button is updated, so the plugin can update thing not neccessarly assosiated with this button instance
        /// </summary>
        /// <param name="button">The button instance before it will update</param>
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // Selected-item colours are read once from the plugin properties of the first button
            // updated, then cached on the plugin until Notify clears Initialized.
            if(!Document.Initialized)
            {
                string bgColor = GetPluginPropertyValue("{8DAF619A-1F53-4b17-A76C-86E45FAB48CF}", button);
                string borderColor = GetPluginPropertyValue("{9E70258A-F01D-43c7-8AF2-6FC7056BCD54}", button); 
                // A non-numeric value leaves the colours unread, and the read is tried again on
                // the next update; no value counts as 0.
                int bgColorValue, borderColorValue;
                if (int.TryParse(bgColor ?? "0", out bgColorValue) && int.TryParse(borderColor ?? "0", out borderColorValue))
                {
                    Document.BgColor = bgColorValue;
                    Document.BorderColor = borderColorValue;
                    Document.Initialized = true;
                }
            }
        }

        /// <summary>
        /// Attributes to use to indicate the button is the selected button
        /// </summary>
        /// <param name="button">Button being updated.</param>
        /// <param name="properties">Additional parameters used by WB code to pass information to the button type.</param>
        /// <returns>Button attributes to use to indicate the button is the selected button</returns>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            // Highlight for the active camera uses the cached colours from OnBeforeUpdateButton.
            ButtonAttributes attr = new ButtonAttributes();
            attr.BorderColor = Document.BorderColor;
            attr.BGColor = Document.BgColor;

            return attr;
        }

        /// <summary>
        /// Determines if the button is the selected button out of the group of buttons
        /// </summary>
        /// <param name="buttonListIndex">The index used to determine if the button is the selected button</param>
        /// <returns>True if this is the button for the selected item in the list of buttons</returns>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            // Selection follows the webcam tool's current camera, not a stored property.
            return Document.DisplayDocument.Application.Tools.WebCam.IsTheSelectedWebCam(buttonListIndex);
        }
        /// <summary>Handle updates to the switch entity setup view.</summary>
        /// <param name="buttonID">ID of button being updated.</param>
        /// <param name="properties">Additional parameters used by code to pass information to update the button's layout.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Setup-view text is 1-based, for example ListIndex 0 gives "<plugin name> 1".
            if( (Document != null) && (Document.DisplayDocument != null) )
            {
                var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if(button != null)
                {
                    int buttonListIndex = button.ButtonType.ListIndex + 1;
                    button.FixedSetupViewText = Resources.WebCamPluginName + " " + buttonListIndex;
                    button.LockNormalText = true;
                }
            }
        }
    }
}
