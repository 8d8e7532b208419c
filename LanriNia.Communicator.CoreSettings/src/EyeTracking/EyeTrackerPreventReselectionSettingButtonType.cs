/*
 * Shows and toggles the eye-tracker prevent-reselection setting, which is kept in the
 * application's user settings. The button type lists the toggle command as its default command,
 * and the command lists the button type as connected, linking the two both ways. Executing the
 * command flips and saves the setting and lets the shared document apply it. It then asks the
 * button type handler to update every button of this type.
 */
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking {
    class EyeTrackerPreventReselectionSettingButtonType : PluginButtonTypeClass<CoreSettingsDocument> {

        public static string ButtonTypeID {
            get { return "{DF6516C5-1B10-45E3-9550-010B0BB8D2F3}"; }
        }

        public EyeTrackerPreventReselectionSettingButtonType() : base(ButtonTypeID,
                                           Resources.
                                               EyeTrackerPreventReselctionSettingButtonTypeName,
                                           Resources.
                                               EyeTrackerPreventReselctionSettingButtonTypeDescription,
                                           Resources.MainGroup,
                                           Resources.SubEyeTracking) {
            DefaultCommands = new List<string>();
            DefaultCommands.Add(ToggleEyeTrackerPreventReselectionAction.CommandId);
        }

        /// <summary>
        /// Draws from the saved setting, not from the button's properties. When the setting is on,
        /// the button shows a marker character on gold; when it is off, empty text on white. A
        /// button ID not found on the display is skipped, and ToWin32 converts the color to the
        /// Win32 integer form the button takes.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties) {
            var d = Plugin.DisplayDocument;
            var button = d.Display.GetButtonFromID(buttonID);
            if (button != null) {
                string display = string.Empty;
                Color backgroundColor = Color.White;
                if (Properties.Settings.Default.EyeTrackerPreventReselection) {
                    display = "ü";
                    backgroundColor = Color.Gold;
                }

                button.TextObject.Text = display;
                button.BackgroundColor = ColorTranslator.ToWin32(backgroundColor);
            }
        }

    }

    public class ToggleEyeTrackerPreventReselectionAction : PluginCommandClass<CoreSettingsDocument> {

        public static string CommandId {
            get { return "{D0C7CCDA-F849-4F08-A966-ECA3D93A07EB}"; }
        }

        public ToggleEyeTrackerPreventReselectionAction() : base(CommandId,
                                    Resources.ToggleEyeTrackerPreventReselectionActionName,
                                    Resources.
                                        ToggleEyeTrackerPreventReselectionActionDescription, Resources.MainGroup,
                                    Resources.SubEyeTracking) {
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(EyeTrackerPreventReselectionSettingButtonType.ButtonTypeID);
        }

        public override void Execute(List<IProperty> properties) {
            // The setting is flipped and saved first. UpdateButton reads this same setting, so the
            // button update below shows the new state.
            Properties.Settings.Default.EyeTrackerPreventReselection = !Properties.Settings.Default.EyeTrackerPreventReselection;
            Properties.Settings.Default.Save();
            Document.UpdatePreventReselectionSettings();
            Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(EyeTrackerPreventReselectionSettingButtonType.ButtonTypeID);
        }
    }
}
