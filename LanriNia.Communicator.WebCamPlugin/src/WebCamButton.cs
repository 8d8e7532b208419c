using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WebCamPlugin.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.WebCamPlugin.UserControls;
using DisplayButton = VSCommunicatorLib.DisplayButton;

namespace LanriNia.Communicator.WebCamPlugin
{
    /// <summary>
    /// Webcam plugin button type.
    /// </summary>
    public class WebCamButton : PluginButtonTypeClass<WebCamPlugin>
    {
        /// <summary>
        /// Property key that stores the device unique name, not an index, despite its name.
        /// </summary>
        private const string DeviceIndexProperty = "deviceIndexProperty";

        /// <summary>
        /// Constructs a new WebCam Button type class
        /// </summary>
        public WebCamButton()
            : base(ButtonTypeID, Resources.WebCamButtonTypeName, Resources.WebCamButtonTypeInfo, 
            Resources.WebCamPluginName, Resources.WebCamPluginName)
        {
        }

        /// <summary>Button Type Identifier</summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{D2F69C8D-E8F7-4fa6-BBAB-4C463C2578F7}";
            }
        }

        private WebCamButtonUserControl _userControl;

        /// <summary>
        /// Update button type.
        /// </summary>
        /// <param name="buttonID">ID of button being updated.</param>
        /// <param name="properties">Additional parameters used by WB code to pass information to the button type.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Does nothing while a preview is already showing, so a second button cannot replace
            // the running preview.
            WebCam webCam = Document.DisplayDocument.Application.Tools.WebCam;
            if (webCam.IsShowingWebCam() == false)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                string deviceName = GetPropertyValue(properties, DeviceIndexProperty);
                string devicePath;
                bool bSilentSelection;

                // An empty name means no fixed camera was chosen for this button: the default from
                // settings is used when UseFirstFound is 1, otherwise an empty path is passed;
                // both cases select silently.
                if (deviceName.Equals(string.Empty))
                {
                    int useDefault = Properties.Settings.Default.UseFirstFound;
                    if (useDefault == 1)
                    {
                        devicePath = Properties.Settings.Default.DefaultCameraUniqueName;
                        bSilentSelection = true;
                    }
                    else
                    {
                        devicePath = string.Empty;
                        bSilentSelection = true;
                    }
                }
                else
                {
                    // A camera fixed on the button is passed with silent selection off.
                    devicePath = deviceName;
                    bSilentSelection = false;
                }
                if(Properties.Settings.Default.UseMaximumResolution  )
                {
                    webCam.AllowMaximumResolution();
                }
                else
                {
                    // The limit comes from the primary screen size; the Size is built as (height,
                    // width), and the call passes Height then Width, so the two swaps cancel out.
                    var upperResolution = Document.GetUpperWebCamResolution();
                    webCam.RestrictResolution(upperResolution.Height, upperResolution.Width);
                }
                webCam.ShowWebCam(button, devicePath, bSilentSelection);
            }
        }

        /// <summary>
        /// Called as the button setup view opens, user changes properties for a button, the button type has been changed,
        /// or the properties have been cleared. The plugin will need to copy properties values to use while editing.
        /// </summary>
        /// <param name="properties">properties for a button</param>
        /// <returns>hidden display button property control to use to edit properties</returns>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // One control is reused across StartEdit calls until StopEdit clears it.
            if(_userControl == null)
            {
                _userControl = new WebCamButtonUserControl(Document.DisplayDocument);
            }

            string deviceName = GetPropertyValue(properties, DeviceIndexProperty);
            // An empty name leaves the control's current selection unchanged.
            if (!deviceName.Equals(string.Empty))
            {
                _userControl.SelectedDevice = deviceName;
            }

            return _userControl;
        }

        /// <summary>
        /// Called as the Button Setup view closes, will return a set of properties with the current values from the controls
        /// </summary>
        /// <returns>List of button properties</returns>
        public override List<IProperty> StopEdit()
        {
            var retVal = new List<IProperty>();
            if (_userControl != null)
            {
                // Stores an empty string when "always show this" is unchecked, which UpdateButton
                // reads as no fixed camera.
                string deviceSelected = _userControl.SelectedDevice;
                retVal.Add(new PropertyClass(DeviceIndexProperty, deviceSelected));
            }
            // Dropped so the next edit session builds a fresh control and reloads the camera list.
            _userControl = null;

            return retVal;
        }
        
        /// <summary>Handle updates to the sketch button setup view.</summary>
        /// <param name="buttonID">ID of button being updated.</param>
        /// <param name="properties">Additional parameters used by code to pass information to update the button's layout.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if(button != null)
            {
                // Fixed setup-view label; LockNormalText stops it from being replaced.
                button.FixedSetupViewText = Resources.WebCamButtonSetupViewText;
                button.LockNormalText = true;
            }
        }
    }
}
