namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
    using System;
    using System.Collections.Generic;
    using DeviceAccess;
    using Communicator.PluginBase;
    using VSCommunicatorLib;
    using Properties;


    /// <summary>
    /// This is the button type of the backlights level status information.
    /// </summary>
    public class LevelStatusButton : PluginButtonTypeClass<DeviceSettingsDocument>
    {
        #region Static Properties

        /// <summary>
        /// Gets the button type ID.
        /// </summary>
        /// <value>
        /// The button type ID.
        /// </value>
        public static string ButtonTypeID { get { return @"{C7B0CB59-ABF9-49ac-BDDA-FF06A31AD6DC}"; } }

        #endregion Static Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelStatusButton"/> class.
        /// </summary>
        public LevelStatusButton()
            : base(ButtonTypeID, Resources.BacklightLevelStatusButtonName,
                Resources.BacklightLevelStatusButtonDescription, Resources.SettingsGroupName,
                Resources.BacklightGroupName)
        {
            // Subscribed once per button type for the plugin's lifetime; devices without a
            // backlight never raise updates.
            ILcdBacklight lcdBacklight = Device.Instance.LcdBacklight;
            if (lcdBacklight != null)
                lcdBacklight.LevelChanged += OnBacklightLevelChanged;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Overrides the <see cref="LanriNia.Communicator.PluginBase.PluginButtonTypeClass{TDocument}.UpdateButtonSetupView"/> method from Communicator.
        /// </summary>
        /// <param name="buttonID">The button ID.</param>
        /// <param name="properties">The properties.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (this.Document != null)
            {
                // Shows only a fixed label in setup view, since the level is not known there.
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                button.TextObject.Text = Resources.BacklightLevelStatusButtonTypeSetupViewText;
            }
        }

        /// <inheritdoc/>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            base.UpdateButton(buttonID, properties);

            if (this.Document != null)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                // The button only displays the level and cannot be pressed.
                button.Selectable = false;

                ILcdBacklight lcdBacklight = Device.Instance.LcdBacklight;
                if (lcdBacklight != null)
                {
                    // Percent turned into a fraction for P0, e.g. a level of 60 shows "60 %".
                    button.TextObject.Text = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0:P0}", lcdBacklight.Level / 100.0);
                }
                else
                {
                    // Without a backlight the button shows an empty text.
                    button.TextObject.Text = "";
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void OnBacklightLevelChanged(object sender, EventArgs args)
        {
            if (Document == null)
            {
                return;
            }
            Document.UpdateBacklightButtonTypes();
            // The window is redrawn so the new text is visible at once.
            Document.DisplayDocument.Application.Tools.Window.Refresh();
        }
        #endregion Private Methods
    } //end of public class LevelStatusButton : PluginButtonTypeClass<DeviceSettingsDocument>
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
