using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Gaze friendly colors button type.
    /// </summary>
    public class UseHighContrastButtonType : PluginButtonTypeClass<CoreSettingsDocument>
    {
        /// <summary>
        /// The button type ID of this class.
        /// </summary>
        internal const string ButtonTypeID = "{C8B84303-16B1-43F7-B571-75E78E466F92}";
        
        /// <summary>
        /// Same keys as ToggleUseHighContrastThemeCommand. A button set to Off stores 1 under
        /// GazeFriendlyMode.
        /// </summary>
        private const string ContentPackageNameProperty = "ContentPackageName";

        private const string GazeFriendlyModeProperty = "GazeFriendlyMode";

        private UseHighContrastButtonTypeUserControl _userControl;

        /// <summary>
        /// Keep track of the possable states for the button type.
        /// </summary>
        public enum GazeFriendlyStatus { 
            /// <summary>
            /// Stored as integers: On is 0 and Off is 1.
            /// </summary>
            On,
            Off
        };

        /// <summary>
        /// Initializes a new instance of the UseHighContrastButtonType class.
        /// </summary>
        public UseHighContrastButtonType()
            : base(ButtonTypeID, Properties.Resources.UseGazeFriendlyThemeVisibilityButtonTypeName, Properties.Resources.UseGazeFriendlyThemeVisibilityButtonTypeDescription, Properties.Resources.MainGroup, Properties.Resources.GeneralOptions)
        {
        }

        /// <summary>
        /// Updates the specific button of this button type.  Only called when the button is visible.
        /// </summary>
        /// <param name="buttonID">The ID of the button to update.</param>
        /// <param name="properties">The properties of the button.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDocument = this.Plugin.DisplayDocument as DisplayDocument;

            //// Look for the button with that id.
            DisplayButton displayButton = (displayDocument as IDisplayDocument).Display.GetButtonFromID(buttonID);
            if (displayButton != null)
            {
                string contentPackageName = this.GetPropertyValue(properties, ContentPackageNameProperty, string.Empty);
                // Without a package name, the button's visibility is left unchanged.
                if (contentPackageName != String.Empty)
                {
                    // A missing status defaults to On. A stored value of 2 matches neither branch
                    // below, so visibility is left as it was.
                    GazeFriendlyStatus gazeFriendlyStatus = (GazeFriendlyStatus)this.GetPropertyValue(properties, GazeFriendlyModeProperty, (int)GazeFriendlyStatus.On);
                    
                    bool useHighContrast = this.Document.DisplayDocument.Application.Tools.ThemeHandler.GetUseHighContrastTheme(contentPackageName);
                    if (gazeFriendlyStatus == GazeFriendlyStatus.On)
                    {
                        // On shows the button only while the package uses the high-contrast theme.
                        // Off shows it only while the package does not.
                        displayButton.Visible = useHighContrast;
                    }
                    else if (gazeFriendlyStatus == GazeFriendlyStatus.Off)
                    {
                        displayButton.Visible = !useHighContrast;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the specific button of this button type in the setup view.
        /// </summary>
        /// <param name="buttonID">The ID of the button to update.</param>
        /// <param name="properties">The properties of the button.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
        }

        /// <summary>
        /// Creates the user control for editing the properties.  This user control should not be shared amongst the plug-ins.
        /// </summary>
        /// <param name="properties">The list of properties for this button type.</param>
        /// <returns>The button properteis user control to show.</returns>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // One control is built and reused until StopEdit clears it.
            if (_userControl == null)
            {
                _userControl = new UseHighContrastButtonTypeUserControl();
            }

            // Both fields are reset on every StartEdit so that a reused control shows this
            // button's values.
            _userControl.GazeFriendlyStatus = (GazeFriendlyStatus)this.GetPropertyValue(properties, GazeFriendlyModeProperty, (int)GazeFriendlyStatus.On);
            _userControl.ContentProductName = this.GetPropertyValue(properties, ContentPackageNameProperty, string.Empty);
            return _userControl;
        }

        /// <summary>
        /// Do what is necessary to close the button properties dialog and return the new list of properties for the button type.
        /// </summary>
        /// <returns>The list of properties to use.</returns>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)
            {
                properties.Add(new PropertyClass(GazeFriendlyModeProperty, (int)this._userControl.GazeFriendlyStatus));
                properties.Add(new PropertyClass(ContentPackageNameProperty, this._userControl.ContentProductName));
            }
            // Clearing the control makes the next StartEdit build a fresh one. A StopEdit with no
            // StartEdit before it returns an empty list.
            _userControl = null;
            return properties;
        }
    }
}
