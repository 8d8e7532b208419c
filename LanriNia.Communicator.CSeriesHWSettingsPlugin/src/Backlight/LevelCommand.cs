namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DeviceAccess;
    using PluginBase;
    using Properties;


    /// <summary>
    /// This command allows to change the devices LCD's backlight level
    /// </summary>
    public class LevelCommand : DeviceCommand
    {
        #region Constants

        /// <summary>
        /// The command ID (should be unique and final)
        /// </summary>
        public const string CommandID = @"{3A664084-3E11-4885-933B-156F57370EC1}";

        #endregion Constants



        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LevelCommand"/> class.
        /// </summary>
        public LevelCommand()
            : base (CommandID, Resources.BacklightLevelCommandName, Resources.BacklightLevelCommandDescription, Resources.SettingsGroupName, Resources.BacklightGroupName)
        {
            // With HasDialog set, the dialog must be provided, so ShowDialog below is overridden.
            HasDialog = true;
        } // end of public LevelCommand ...

        #endregion Public Constructors



        #region Public Methods
        /// <summary>
        /// Overrides the <see cref="LanriNia.Communicator.CSeriesHWSettingsPlugin.DeviceCommand.ExecuteHWCommand"/> method.
        /// You are safe here to have all plugin settings and all connected services available.
        /// </summary>
        /// <param name="propertiesList">Contains the calculated values for all properties.</param>
        public override void ExecuteHWCommand(List<IProperty> propertiesList)
        {
            // Terminals without a backlight give null here, and the command then does nothing, not
            // even a button refresh.
            var lcdBacklight = Device.Instance.LcdBacklight;
            if (lcdBacklight == null)
            {
                return;
            }

            var properties = new LevelCommandProperties(propertiesList);
            // A mode not listed in the switch changes nothing but still refreshes the status
            // buttons.
            switch (properties.ChangeMode)
            {
                case ChangeMode.Absolute:
                    // Level comes back from the property in steps of ten between 10 and 100, or 50
                    // when unset.
                    lcdBacklight.Level = properties.Level;
                    break;
                case ChangeMode.Increase:
                    lcdBacklight.IncreaseLevel();
                    break;
                case ChangeMode.Decrease:
                    lcdBacklight.DecreaseLevel();
                    break;
            }

            // Redraws the level status buttons so they show the new value without waiting for the
            // LevelChanged event.
            Document.UpdateBacklightButtonTypes();
        }

        /// <summary>
        /// This method should return the details for this command with the use of a property list.
        /// </summary>
        /// <param name="propertiesList">The property list.</param>
        /// <returns>The details for this command.</returns>
        public override string GetDetails(List<IProperty> propertiesList)
        {
            string details = string.Empty;

            var properties = new LevelCommandProperties(propertiesList);
            switch (properties.ChangeMode)
            {
                case ChangeMode.Absolute:
                    // Level is in percent while the P0 format expects a fraction, so 70 becomes
                    // 0.7 and shows as "70 %" in the UI culture.
                    var value = String.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0:P0}", properties.Level / 100.0);
                    details = string.Format(Resources.BacklightLevelCommandDetailsAbsolute, value);
                    break;
                case ChangeMode.Decrease:
                    details = Resources.BacklightLevelCommanDetailsDecrease;
                    break;
                case ChangeMode.Increase:
                    details = Resources.BacklightLevelCommanDetailsIncrease;
                    break;
            }

            return details;
        }

        /// <summary>
        /// Will be called if the command dialog will be shown.
        /// If the <see cref="PluginCommandBase.HasDialog"/> returns true, this method must be overwritten.
        /// </summary>
        /// <param name="propertiesList">The property list.</param>
        /// <returns>Returns true if the OK button was pressed; otherwise false.</returns>
        public override bool ShowDialog(List<IProperty> propertiesList)
        {
            bool result;
            using (var dialog = new LevelDialog())
            {
                dialog.DialogText = Name;
                LevelCommandProperties properties = new LevelCommandProperties(propertiesList);
                dialog.Mode = properties.ChangeMode;
                dialog.Level = properties.Level;

                // On Cancel the property list is left untouched and false is returned.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The values are written back into the list the caller passed in, through
                    // LevelCommandProperties.
                    properties.ChangeMode = dialog.Mode;
                    properties.Level = dialog.Level;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            
            return result;
        }
        #endregion Public Methods
    } //end of public class LevelCommand : DeviceCommand
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
