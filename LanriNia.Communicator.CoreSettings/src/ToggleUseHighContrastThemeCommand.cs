using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Command to toggle use high contrast theme.
    /// </summary>
    public class ToggleUseHighContrastThemeCommand : PluginCommandClass<CoreSettingsDocument>
    {
        /// <summary>
        /// The system assigned ID for this class.  Must never change once shipped.
        /// </summary>
        public const string CommandID = "{FD7C3882-0AB5-4D63-9282-07F485A911BE}";

        /// <summary>
        /// These keys match those used by UseHighContrastButtonType, so the command and the button
        /// type read and write the same properties.
        /// </summary>
        private const string ContentPackageNameProperty = "ContentPackageName";

        private const string GazeFriendlyModeProperty = "GazeFriendlyMode";

        /// <summary>
        /// Keep track of the possable states for the button type.
        /// </summary>
        public enum GazeFriendlyMode { 
            /// <summary>
            /// Modes are stored as integers: On is 0, Off is 1 and Toggle is 2. On and Off match
            /// the values of UseHighContrastButtonType.GazeFriendlyStatus, so the order must not
            /// change.
            /// </summary>
            On,
            Off,
            Toggle
        };

        /// <summary>
        /// Initializes a new instance of the ToggleUseHighContrastThemeCommand class.
        /// </summary>
        public ToggleUseHighContrastThemeCommand()
            : base(CommandID, Properties.Resources.SetUseGazeFriendlyThemeCommandName, Properties.Resources.SetUseGazeFriendlyThemeCommandDescription, Properties.Resources.MainGroup, Properties.Resources.GeneralOptions)
        {
            this.HasDialog = true;
            this.ButtonOnlyCommand = true;
        }

        /// <summary>
        /// Do what is necessary to perform the command.  The list of properties contain the information on how to perform the command.
        /// </summary>
        /// <param name="properties">Information from the button about how to perform the command.</param>
        public override void Execute(List<IProperty> properties)
        {
            // A missing or empty package name makes Execute do nothing, not even refresh the
            // buttons. Otherwise every UseHighContrastButtonType button is refreshed afterwards so
            // its visibility follows the new state.
            string contentPackageName = GetPropertyValue(properties, ContentPackageNameProperty, String.Empty);
            if (contentPackageName != String.Empty)
            {
                // A missing mode defaults to On.
                GazeFriendlyMode gazeFriendlyMode = (GazeFriendlyMode)GetPropertyValue(properties, GazeFriendlyModeProperty, (int)GazeFriendlyMode.On);
                switch (gazeFriendlyMode)
                {
                    case GazeFriendlyMode.On:
                        this.Document.DisplayDocument.Application.Tools.ThemeHandler.SetUseHighContrastTheme(contentPackageName, true);
                        break;
                    case GazeFriendlyMode.Off:
                        this.Document.DisplayDocument.Application.Tools.ThemeHandler.SetUseHighContrastTheme(contentPackageName, false);
                        break;
                    case GazeFriendlyMode.Toggle:
                        ToggleUseHighContrastMode(contentPackageName);
                        break;

                    default: 
                        // An undefined stored mode throws before any theme change or button
                        // refresh.
                        throw new ArgumentOutOfRangeException();
                }
                (Document.DisplayDocument.Application.Tools.ButtonTypeHandler as IButtonTypeHandler).UpdateButtonsByType(UseHighContrastButtonType.ButtonTypeID);
            }
        }


        private void ToggleUseHighContrastMode(string contentPackageName)
        {
            // The current value for this package is read and its inverse written, so two
            // executions return to the starting state.
            bool useHighContrast = Document.DisplayDocument.Application.Tools.ThemeHandler.GetUseHighContrastTheme(contentPackageName);
            Document.DisplayDocument.Application.Tools.ThemeHandler.SetUseHighContrastTheme(contentPackageName, !useHighContrast);
        }

        /// <summary>
        /// Performs a code command to get the details.
        /// </summary>
        /// <param name="properties">The properties to use.</param>
        /// <returns>The details of the command.</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            string gazeFriendlyMode = string.Empty;
            // This uses the same On default as Execute, so the details describe what would
            // actually run.
            GazeFriendlyMode mode = (GazeFriendlyMode)GetPropertyValue(properties, GazeFriendlyModeProperty, (int)GazeFriendlyMode.On);
            switch (mode)
            {
                case GazeFriendlyMode.On:
                    gazeFriendlyMode = Properties.Resources.On;
                    break;
                case GazeFriendlyMode.Off:
                    gazeFriendlyMode = Properties.Resources.Off;
                    break;
                case GazeFriendlyMode.Toggle:
                    gazeFriendlyMode = Properties.Resources.Toggle;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // For example, a package named Core in Toggle mode gives "Core, " followed by the
            // Toggle resource text. A missing name gives text that starts with ", ".
            return GetPropertyValue(properties, ContentPackageNameProperty, String.Empty) + ", " + gazeFriendlyMode;
        }

        /// <summary>
        /// Show the dialog and handle getting/sending the list of properties for editing the command.
        /// </summary>
        /// <param name="properties">The properties to use.
        /// </param>
        /// <returns>True, if the properties were changed.</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // A new dialog is built on every call, unlike the reused controls of the button types.
            ToggleUseHighContrastThemeCommandDialog dialog = new ToggleUseHighContrastThemeCommandDialog();

            dialog.DialogText = this.Name;
            dialog.ContentProductName = GetPropertyValue(properties, ContentPackageNameProperty, string.Empty);
            dialog.GazeFriendlyMode = (GazeFriendlyMode)GetPropertyValue(properties, GazeFriendlyModeProperty, (int)GazeFriendlyMode.On);

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The caller's list is the result, so on OK it is cleared and refilled in place.
                // On cancel it is left untouched.
                properties.Clear();
                properties.Add(new PropertyClass(ContentPackageNameProperty, dialog.ContentProductName));
                properties.Add(new PropertyClass(GazeFriendlyModeProperty, (int)dialog.GazeFriendlyMode));

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
