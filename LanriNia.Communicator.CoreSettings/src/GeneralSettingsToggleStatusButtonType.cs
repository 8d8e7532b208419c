using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Class that shows the status of a general settings option on a button.
    /// </summary>
    internal class GeneralSettingsToggleStatusButtonType : PluginButtonTypeClass<CoreSettingsDocument>
    {
        /// <summary>
        /// The general options property.
        /// </summary>
        private const string DisableEnableGeneralOptionsProperty = "DisableEnableGeneralOptions";

        /// <summary>
        /// The button type ID.
        /// </summary>
        private const string ButtonTypeID = "{B2CB24CD-EBF3-4BC6-98AA-6A32FA6BE8B4}";

        /// <summary>
        /// The user control for the properties of the button.
        /// </summary>
        private GeneralSettingsToggleStatusButtonTypeDialog _userControl;

        /// <summary>
        /// Initializes a new instance of the GeneralSettingsToggleStatusButtonType class.
        /// </summary>
        /// <param name="document">The document containing the button type.</param>
        public GeneralSettingsToggleStatusButtonType(CoreSettingsDocument document)
            : base(ButtonTypeID, Properties.Resources.GeneralSettingsToggleStatusButtonTypeName, Properties.Resources.GeneralSettingsToggleStatusButtonTypeDescription, Properties.Resources.MainGroup, Properties.Resources.GeneralOptions)
        {
            // The document is stored before subscribing, since the base class uses it when
            // refreshing buttons.
            this.Document = document;
            // Each change to the general settings refreshes every button with this ButtonTypeID,
            // not just one.
            this.Document.OnGeneralSettingsChanged += new CoreSettingsDocument.GeneralSettingsChangedEventHandler(this.Update);
        }

        /// <summary>
        /// Updates all buttons of this type.
        /// </summary>
        private void Update()
        {
            (this.Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler as IButtonTypeHandler).UpdateButtonsByType(ButtonTypeID);
        }

        /// <summary>
        /// Updates the specific button of this button type.  Only called when the button is visible.
        /// </summary>
        /// <param name="buttonID">The ID of the button to update.</param>
        /// <param name="properties">The properties of the button.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // If either document is missing, the button is left exactly as it was.
            if ((this.Document != null) && (this.Plugin.DisplayDocument != null))
            {
                DisplayDocument displayDocument = this.Plugin.DisplayDocument;

                ////Look for the button with that id.
                DisplayButton displayButton = (displayDocument as IDisplayDocument).Display.GetButtonFromID(buttonID);
                if (displayButton != null)
                {
                    // The option is read from the button's stored properties. A missing or
                    // unreadable value falls back to DisableRightClick.
                    CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum option = this.GetOption(properties);
                    // This stays false for any option the switch does not list, including an
                    // undefined integer cast to the enum, so the button then shows as off.
                    bool status = false;

                    switch (option)
                    {
                        case CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.HideMouseCursor:
                            status = this.Plugin.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.AutoHideMouseCursor;
                            break;

                        case CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.BigToolBars:
                            status = this.Plugin.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.BigToolBars;
                            break;

                        case CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.OnScreenKeyboard:
                            status = this.Plugin.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.OnScreenKeyboard;
                            break;

                        case CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.DisableRightClick:
                            status = this.Plugin.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.PreventContextMenu;
                            break;

                        // EditButtonToolBar and ShouldStartOnLogon are read from application-level
                        // objects rather than from the active user's general options.
                        case CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.EditButtonToolBar:
                            status = this.Plugin.DisplayDocument.Application.Dialogs.EditButtonToolbar;
                            break;
                        case CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.ShouldStartOnLogon:
                            status = this.Plugin.DisplayDocument.Application.ApplicationOptions.ShouldStartOnLogon;
                            break;
                    }
                    ////The text to show.
                    string text = string.Empty;

                    ////The background color to use.
                    Color backgroundColor = Color.White;

                    ////See if the option is enabled.
                    if (status)
                    {
                        ////Enabled. 
                        text = "ü";
                        // Enabled options get the marker text and gold. Otherwise the text is
                        // cleared and the color is white, so every update rewrites both.
                        backgroundColor = Color.Gold;
                    }

                    ////Now set the text and background color.  
                    displayButton.TextObject.Text = text;
                    // BackgroundColor takes a Win32 color value, so the Color is converted first.
                    displayButton.BackgroundColor = ColorTranslator.ToWin32(backgroundColor);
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
            ////Lock the Normal Text (since could be on buttons text that would have caused prompts).
            DisplayButton displayButton = (this.Plugin.DisplayDocument as IDisplayDocument).Display.GetButtonFromID(buttonID);
            // A button ID with no matching button is ignored.
            if (displayButton != null)
            {
                displayButton.LockNormalText = true;
            }
        }

        /// <summary>
        /// Gets the option from the list of properties.  Just trys to get the option first, if fails uses a default value.
        /// </summary>
        /// <param name="properties">The properties to use.</param>
        /// <returns>The value of the option</returns>
        private CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum GetOption(List<IProperty> properties)
        {
            try
            {
                // The default covers a missing property, and the catch covers a value that cannot
                // be read. Both give DisableRightClick. Casting the integer to the enum does not
                // check that it is defined.
                return (CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum)this.GetPropertyValue(properties,
                    DisableEnableGeneralOptionsProperty, (int)CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.DisableRightClick);
            }
            catch (Exception)
            {
                return CoreSettings.ToggleGeneralOptionsCommand.GeneralOptionsEnum.DisableRightClick;
            }
        }

        /// <summary>
        /// Creates the user control for editing the properties.  This user control should not be shared amongst the plug-ins.
        /// </summary>
        /// <param name="properties">The list of properties for this button type.</param>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // One control is built and reused until StopEdit clears it.
            if (_userControl == null)
            {
                _userControl = new GeneralSettingsToggleStatusButtonTypeDialog();    
            }
            // The control is reset on every StartEdit so that a reused control shows this button's
            // option.
            _userControl.OptionProperty = this.GetOption(properties);
            return _userControl;
        }

        /// <summary>
        /// Do what is necessary to close the button properties dialog and return the new list of properties for the button type.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();
            if (_userControl != null)
            {
                // The option is stored as the enum's integer written as text. GetOption reads it
                // back with an integer default.
                properties.Add(new PropertyClass(DisableEnableGeneralOptionsProperty, ((int)_userControl.OptionProperty).ToString()));
            }
            // Clearing the control makes the next StartEdit build a fresh one. A StopEdit with no
            // StartEdit before it returns an empty list.
            _userControl = null;
            return properties;
        }
    }
}
