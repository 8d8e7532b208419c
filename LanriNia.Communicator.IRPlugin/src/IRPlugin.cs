/*
 * Registers the infrared plugin with the host. The constructor creates one IRDocument, publishes
 * it through IRDocumentHolder, and gives the plugin and that document to every command, button
 * type and plugin property it adds. Host lifecycle calls then forward to the document:
 * SetDisplayDocument passes on the display, UserLoggedIn runs Init, and PrepareSwitchUser saves.
 * Notify routes button-up, COM release, auto-select reset and device-change events. UserSettings
 * offers the user's Remotes folder for export only to premium users whose folder holds files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.IRPlugin.PluginProperties;

namespace LanriNia.Communicator.IRPlugin
{
    public class IRPlugin : PluginClass
    {
        private readonly IRDocument _irDocument;

        public override string PluginPropertiesText { get { return Properties.IRResources.PluginPropertiesText; } }

        public IRPlugin()
        {
            base.ID = "{76679028-D217-4c26-840B-B91E0C2D1A8C}";

            Name = Properties.IRResources.PluginName;

            //  This string should be read before the menus should be refreshed or command may not appear right
            ConfigureText = Properties.IRResources.InfraRedSettings;
            Description = Properties.IRResources.PluginDescription;
            ShowConfigure = true;

            _irDocument = new IRDocument();
            IRDocumentHolder.Document = _irDocument;

            Commands.Add(new SendSignalCommand());
            Commands.Add(new SelectRemoteIndexCommand());
            Commands.Add(new ScrollRemoteCommand());
            Commands.Add(new PressListButtonCommand());
            Commands.Add(new ScrollButtonsCommand());
            Commands.Add(new ConfigureCommand());
            Commands.Add(new OpenMyRemoteControlDialogCommand());
            Commands.Add(new ToggleMultipleSignalsCommand());

            
            // A foreach with a typed loop variable casts each item, so every entry in Commands
            // must be a PluginCommandClass<IRDocument>, or the loop throws InvalidCastException.
            foreach (PluginCommandClass<IRDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = _irDocument;
            }

            ButtonTypes.Add(new RemoteButtonButtonType());
            ButtonTypes.Add(new RemoteControlButtonType());
            ButtonTypes.Add(new ButtonsScrollInfoButtonType());
            ButtonTypes.Add(new RemotesScrollInfoButtonType());
            ButtonTypes.Add(new SendSignalCommandButtonType());
            ButtonTypes.Add(new ToggleMultipleSignalsButtonType());
            
            // The same cast rule applies: every button type must be a
            // PluginButtonTypeClass<IRDocument>.
            foreach (PluginButtonTypeClass<IRDocument> type in ButtonTypes)
            {
                type.Plugin = this;
                type.Document = _irDocument;
            }

            PluginProperties.Add(new UnrecordedBackgroundColorPluginProperty());
            PluginProperties.Add(new UnrecordedBorderColorPluginProperty());
            PluginProperties.Add(new UnrecordedTextColorPluginProperty());

            PluginProperties.Add(new DisabledBackgroundColorPluginProperty());
            PluginProperties.Add(new DisabledBorderColorPluginProperty());
            PluginProperties.Add(new DisabledTextColorPluginProperty());

            PluginProperties.Add(new MultiCmdBackgroundColorPluginProperty());
            PluginProperties.Add(new MultiCmdBorderColorPluginProperty());
            PluginProperties.Add(new MultiCmdTextColorPluginProperty());

            PluginProperties.Add(new SelectedRemoteBackgroundColorPluginProperty());
            PluginProperties.Add(new SelectedRemoteBorderColorPluginProperty());
            PluginProperties.Add(new SelectedRemoteTextColorPluginProperty());

            // The same cast rule applies: every property must be a
            // PluginPropertyClass<IRDocument>.
            foreach (PluginPropertyClass<IRDocument> prop in PluginProperties)
            {
                prop.Plugin = this;
                prop.Document = _irDocument;
            }
        }

        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // The base setup runs first, then the document gets the same display, from which its
            // properties and dialogs read Application.
            base.SetDisplayDocument(displayDocument);
            _irDocument.DisplayDocument = displayDocument;

        }

        public override void UserLoggedIn(string userName)
        {
            // Init runs on every login, resetting selection and scroll and reloading that user's
            // remotes.
            _irDocument.Init(DisplayDocument.Application.IsPremium);
        }

        public override void PrepareSwitchUser()
        {
            // Writes the configuration before the user changes, since the next login reloads
            // settings from the new user's folder.
            _irDocument.Save();
        }

        #region Button Type Handling
        public override void ShowConfigureDialog()
        {
            _irDocument.ShowConfigureDialog();
        }

        public override bool ShowPropertySettingsDialog(List<PluginPropertyValue> propertiesPage, List<PluginPropertyValue> _propertiesDisplay, List<PluginPropertyValue> propertiesAllPages)
        {
            IRPluginPropertiesDialog dialog = new IRPluginPropertiesDialog(this.DisplayDocument, this, propertiesPage, _propertiesDisplay, propertiesAllPages);
            // Returns true only on OK; any other result, such as cancel, returns false.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Helper functions

        public override void Notify( int notifyID, String extraInformation)
        {
            switch (notifyID)
            {
                case (int)VSCommunicatorLib.PluginNotificationIds.vsPluginNotifyButtonUp:
                {
                    if (_irDocument != null)
                    {
                        _irDocument.NotifyButtonUp();
                    }
                    break;
                }
                case (int)VSCommunicatorLib.PluginNotificationIds.vsPluginNotifyBeforeRemoveComRes:
                {
                    _irDocument.ReleaseComResources();
                    break;
                }
                case (int)VSCommunicatorLib.PluginNotificationIds.vsPluginNotifyAutoSelectKeyResetWait:
                {
                    // An auto-select reset ends pairing mode and drops any stored first button.
                    _irDocument.MultipleIRCommandsActive = false;
                    break;
                }
                case (int)VSCommunicatorLib.PluginNotificationIds.vsPluginNotifyWindowsDeviceChange:
                {
                    //  Update the transceivers, as appropriate
                    if (_irDocument != null)
                    {
                        // Only the exact, case-sensitive string "REMOVAL" counts as a removal; any
                        // other value, null included, passes false.
                        _irDocument.Config.HandleDeviceChange( (extraInformation == "REMOVAL") );
                    }
                    break;
                }
            }
        }
        #endregion

        #region User Settings access method

        public override List<PluginUserSetting> UserSettings()
        {
            // Null rather than an empty list tells the host there is nothing to export.
            if (DisplayDocument == null || !DisplayDocument.Application.IsPremium)
            {
                return null;
            }

            List<PluginUserSetting> settings = new List<PluginUserSetting>();
            PluginUserSetting irRemoteSettings = new PluginUserSetting(LanriNia.Communicator.IRPlugin.Properties.IRResources.IRUserSettingsName,
                                                                        LanriNia.Communicator.IRPlugin.Properties.IRResources.IRUserSettingsDescription,
                                                                        (int)ExportSettingsType.DataFiles);

            // Same Remotes folder that IRDocument.Init uses.
            String irRemsFullPath = DisplayDocument.Application.ActiveUser.GetFolder(UserFolder.vsUserFolderPublic) + "\\" + "Remotes" + "\\";
            if (Directory.Exists(irRemsFullPath))
            {
                // Directory.GetFiles lists top-level files only, so a folder holding only
                // subfolders is not offered.
                if (Directory.GetFiles(irRemsFullPath).Length > 0)
                {
                    irRemoteSettings.AddUserSettingsPath(irRemsFullPath, true, false);
                }
            }

            if (irRemoteSettings.GetUserSettingsCount() > 0)
            {
                settings.Add(irRemoteSettings);
                return settings;
            }

            return null;
        }
        #endregion
    }
}
