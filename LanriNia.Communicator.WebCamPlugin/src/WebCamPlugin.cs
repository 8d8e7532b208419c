using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WebCamPlugin.Dialogs;
using LanriNia.Communicator.WebCamPlugin.PluginProperties;
using LanriNia.Communicator.WebCamPlugin.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;
using System.IO;
using System.Drawing;
using Settings = LanriNia.Communicator.WebCamPlugin.Properties.Settings;

namespace LanriNia.Communicator.WebCamPlugin
{
    /// <summary>
    /// Webcam plugin class, represents the entry point into the plugin.
    /// </summary>
    public class WebCamPlugin : PluginClass
    {
        /// <summary>
        /// Every command, button type and plugin property must have Plugin and Document set here,
        /// since their handlers use them without checks.
        /// </summary>
        public WebCamPlugin()
        {
            ID = "{63B0E3AE-B629-477c-BDDD-8A96438663FB}";
            Name = Resources.WebCamPluginName;
            Initialized = false;

            Description = Resources.WebCamPluginDescription;
            ConfigureText = Resources.WebCamSettings;
            ShowConfigure = true;

            Commands.Add(new SelectWebCamAction());
            Commands.Add(new CapturePictureAction());
            Commands.Add(new ShowWebcamSettingsCommand());
            // The casts hold only while every item added is of the matching generic type; another
            // type would throw InvalidCastException here.
            foreach (PluginCommandClass<WebCamPlugin> cmd in Commands)
            {
                cmd.Plugin = this;
                cmd.Document = this;
            }

            ButtonTypes.Add(new WebCamButton());
            ButtonTypes.Add(new WebCamListButtonType());
            foreach (PluginButtonTypeClass<WebCamPlugin> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = this;
            }

            PluginProperties.Add(new WebCamSelectedBackgroundColor());
            PluginProperties.Add(new WebCamSelectedBorderColor());
            foreach (PluginPropertyClass<WebCamPlugin> pluginProp in PluginProperties)
            {
                pluginProp.Plugin = this;
                pluginProp.Document = this;
            }
        }

        /// <summary>Plugin properties help text.</summary>
        public override string PluginPropertiesText
        {
            get
            {
                return Resources.PluginPropertiesText;
            }
        }

        public bool Initialized { get; set; }
        public int BgColor { get; set; }
        public int BorderColor { get; set; }

        /// <summary>
        /// Notify the plugin when an event occurs (for example when the document is loaded, then again when closed)
        /// </summary>
        /// <param name="notifyID">notification ID</param>
        /// <param name="extraInformation">extra notification information</param>
        public override void Notify(int notifyID, string extraInformation)
        {
            if (DisplayDocument != null)
            {

                // Notifications 7 and 3 clear Initialized, so the list colours are read again on
                // the next button update.
                if (notifyID == (int)NotifyConstants.BeforeModeChange)
                {
                    if (Initialized)
                    {
                        Initialized = false;
                    }
                }
                else if (notifyID == (int)NotifyConstants.PageOpen)
                {
                    if (Initialized)
                    {
                        Initialized = false;
                    }
                }
            }
        }

        /// <summary>
        /// Show plugin configuration dialog; a call is made to this method when a plugin command has been clicked, and ShowConfigure={true}.
        /// </summary>
        public override void ShowConfigureDialog()
        {
            WebCamSettingsDialog dlgSettings = new WebCamSettingsDialog(this);
            dlgSettings.UseFirstFound = Properties.Settings.Default.UseFirstFound;
            dlgSettings.WebCamUniqueName = Properties.Settings.Default.DefaultCameraUniqueName;
            dlgSettings.UseMaximumWebcamResolution = Properties.Settings.Default.UseMaximumResolution;
            if (dlgSettings.ShowDialog() == DialogResult.OK)
            {
                int useDefault = dlgSettings.UseFirstFound;
                string devicePath = string.Empty;
                // The default camera is kept only when UseFirstFound is 1; otherwise an empty name
                // is saved.
                if (useDefault == 1)
                {
                    devicePath = dlgSettings.WebCamUniqueName;
                }
                Properties.Settings.Default.DefaultCameraUniqueName = devicePath;
                Properties.Settings.Default.UseFirstFound = useDefault;
                Properties.Settings.Default.UseMaximumResolution = dlgSettings.UseMaximumWebcamResolution;
                Properties.Settings.Default.Save();
                // Stops the running preview first, because UpdateButton does nothing while one is
                // showing; the buttons then restart it with the new settings.
                DisplayDocument.Application.Tools.WebCam.StopWebCamPreview();
                // Update all buttons of this type.
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(WebCamButton.ButtonTypeID);
            }
        }

        /// <summary>Launch plugin properties settings dialog.</summary>
        /// <param name="propertiesPage">Properties that are common to all the buttons on this page.</param>
        /// <param name="propertiesDisplay">Properties that are common to all the buttons on all the pages for this Display.</param>
        /// <param name="propertiesAllPages">Properties used by all pages in this Display Document.</param>
        /// <returns>Returns true if properties have been changed.</returns>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage, ref List<PluginPropertyValue> propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {
            // Returns true only on OK; the lists are passed by ref so the dialog can change them.
            PluginPropertiesDialog dlg = new WebCamPluginPropertiesDialog(DisplayDocument, this, ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);
            var retVal = dlg.ShowDialog();
            if (retVal == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>Called when a user has logged in to WB - looks for user settings.</summary>
        public override void UserLoggedIn(string name)
        {
            SetUserSettingsDirectory();
        }

        /// <summary>
        /// Make user settings available for import/export.  It is up to the plugin to make sure the paths returned exist and contain settings files.
        /// </summary>
        /// <returns>List of user setting to be used for import/export (zipped up) operations.</returns>
        public override List<PluginUserSetting> UserSettings()
        {
            // Offers the webcam folder for import/export only when it exists and holds at least
            // one file; otherwise null, not an empty list.
            if(DisplayDocument != null)
            {
                var userSettings = new List<PluginUserSetting>();
                var setting = new PluginUserSetting(Resources.WebCamUserSettingsName,
                                                       Resources.WebCamUserSettingsDescription, (int)ExportSettingsType.DataFiles);
                string webCamDirectory = GetWebCamPath();
                if (Directory.Exists(webCamDirectory))
                {
                    string[] settingsFiles = Directory.GetFiles(webCamDirectory);
                    if (settingsFiles.Length > 0)
                    {
                        setting.AddUserSettingsPath(webCamDirectory, true, false);
                    }
                }
                if (setting.GetUserSettingsCount() > 0)
                {
                    userSettings.Add(setting);
                    return userSettings;
                }
                return null;
            }
            return null;
        }

        internal Size GetUpperWebCamResolution()
        {
            // Width and height are swapped into the Size; the caller swaps them back.
            Rectangle screenRectangle = Screen.PrimaryScreen.Bounds;
            return new System.Drawing.Size(screenRectangle.Height, screenRectangle.Width);
        }

        private void SetUserSettingsDirectory()
        {
            //User has logged in - check for the folder based on user ID, create if needed.
            string webCamDirectory = GetWebCamPath();
            // Settings point at the per-user folder whether it already existed or creation failed;
            // a failure is only reported.
            if (Directory.Exists(webCamDirectory))
            {
                Properties.Settings.Default.SetDirectory(webCamDirectory);
                return;
            }
            try
            {
                Directory.CreateDirectory(webCamDirectory);
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
            Properties.Settings.Default.SetDirectory(webCamDirectory);
        }

        private string GetWebCamPath()
        {
            // Path ends with a backslash so file names can be appended directly.
            return DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.MyWebCam) + @"\Webcam" + @"\";
        }
    }
}
