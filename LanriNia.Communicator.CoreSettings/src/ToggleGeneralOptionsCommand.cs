/*
 * Defines a command that flips one on/off setting chosen by a stored option number. Four of these
 * settings live in the active user's general options, and the start-on-logon setting lives in the
 * application options. The option is kept as one property whose value is the enum's integer in
 * invariant-culture text. ShowDialog writes it through ToggleGeneralOptionsDialog, and Execute and
 * GetDetails read it through GetOption. After each toggle the document is asked to update its
 * general-settings toggles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    public class ToggleGeneralOptionsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        private const string DisableEnableGeneralOptionsProperty = "DisableEnableGeneralOptions";

        /// <summary>
        /// Stored properties hold these members as integers, so their order fixes the meaning of
        /// saved values: HideMouseCursor is 0, BigToolBars 1 and ShouldStartOnLogon 5.
        /// </summary>
        public enum GeneralOptionsEnum
        {
            HideMouseCursor,
            BigToolBars,
            OnScreenKeyboard,
            EditButtonToolBar,
            DisableRightClick,
            ShouldStartOnLogon,
        }

        public const string CommandID = "{89F0281C-398F-4E88-BF37-FF5C1F4C0E96}";

        public ToggleGeneralOptionsCommand()
            : base(CommandID, Resources.DisableEnableGeneralOptionsCommandName, Resources.DisableEnableGeneralOptionsCommandDescription, Resources.MainGroup, Resources.GeneralOptions)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            ExecuteCount++;

            GeneralOptionsEnum option = GetOption(properties);

            IGeneralOptions generalOptions = Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions;

            switch (option)
            {
                case GeneralOptionsEnum.DisableRightClick:
                    // Each case negates the current value, so running the same command twice
                    // restores the setting.
                    generalOptions.PreventContextMenu = !generalOptions.PreventContextMenu;
                    break;

                case GeneralOptionsEnum.BigToolBars:
                    generalOptions.BigToolBars = !generalOptions.BigToolBars;
                    break;

                case GeneralOptionsEnum.OnScreenKeyboard:
                    generalOptions.OnScreenKeyboard = !generalOptions.OnScreenKeyboard;
                    break;

                case GeneralOptionsEnum.ShouldStartOnLogon:
                    // This option is held on the application options rather than the user's
                    // general options.
                    IApplicationOptions applicationOptions = Document.DisplayDocument.Application.ApplicationOptions;
                    applicationOptions.ShouldStartOnLogon = !applicationOptions.ShouldStartOnLogon;
                    break;

                // EditButtonToolBar has no case of its own, so it toggles AutoHideMouseCursor, as
                // does any out-of-range number.
                default:        // Defaults to Hide Mouse Cursor
                    generalOptions.AutoHideMouseCursor = !generalOptions.AutoHideMouseCursor;
                    break;
            }

            // Called after the flip, so the update sees the new value.
            Document.UpdateGeneralSettingsToggles();
        }

        public override string GetDetails(List<IProperty> properties)
        {
            switch (GetOption(properties))
            {
                case GeneralOptionsEnum.DisableRightClick:
                    return Resources.DisableRightClick;

                case GeneralOptionsEnum.BigToolBars:
                    return Resources.BigToolBars;

                case GeneralOptionsEnum.OnScreenKeyboard:
                    return Resources.OnScreenKeyboard;

                case GeneralOptionsEnum.ShouldStartOnLogon:
                    return Resources.ShouldStartOnLogon;

                // The same fallback as Execute, so the text shown matches the setting a run would
                // flip.
                default:        // Defaults to Hide Mouse Cursor
                    return Resources.HideMouseCursor;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            ToggleGeneralOptionsDialog dialog = new ToggleGeneralOptionsDialog(GetOption(properties));
            dialog.DialogText = Name;

            // Cancel returns false and leaves the list as it was. OK replaces the whole list with
            // one entry; for example, BigToolBars becomes "1".
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(DisableEnableGeneralOptionsProperty, ((int)dialog.Option).ToString(CultureInfo.InvariantCulture)));
                return true;
            }

            return false;
        }

        private GeneralOptionsEnum GetOption(List<IProperty> properties)
        {
            try
            {
                // The default 0 stands for HideMouseCursor, while any exception from reading or
                // casting falls back to DisableRightClick. Casting an int to the enum does not
                // check its range, so unknown numbers reach the default branches of Execute and
                // GetDetails.
                return (GeneralOptionsEnum)GetPropertyValue(properties, DisableEnableGeneralOptionsProperty, 0);
            }
            catch (Exception)
            {
                return GeneralOptionsEnum.DisableRightClick;
            }
        }
    }
}
