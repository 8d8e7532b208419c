namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
{
    using VSCommunicatorLib;

    using Backlight;
    using DeviceAccess;
    using FeatureSupport;
    using PluginBase;
    using Properties;

    /// <summary>
    /// Describes the device settings plugin.
    /// </summary>
    public class DeviceSettingsPlugin : PluginClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSettingsPlugin"/> class.
        /// </summary>
        public DeviceSettingsPlugin()
        {
            this.ID = "{C6809B0F-A4CF-4b5f-9F9D-2D3550772EE9}";
            this.Name = Resources.PluginName;
            this.Description = Resources.PluginDescription;

            // Create the document shared by all commands and button types.
            _document = new DeviceSettingsDocument(this);

            // Add all commands given by this plugin.
            Commands.Add(new LevelCommand());
            Commands.Add(new OpenSettingsPageCommand());
            Commands.Add(new OpenDeviceOptions());
            Commands.Add(new CopyFeatureSupportToVariableCommand());
            Commands.Add(new WLan.OnOffCommand());
            // Plugin and Document are assigned after construction, so constructors of commands
            // must not use them.
            foreach (PluginCommandClass<DeviceSettingsDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = _document;
            }

            // Add all button types given by this plugin.
            ButtonTypes.Add(new LevelStatusButton());
            ButtonTypes.Add(new DeviceType.DeviceVisibilityButton());
            ButtonTypes.Add(new FeatureSupport.FeatureSupportVisibilityButton());
            ButtonTypes.Add(new WLan.SelectableIfWLanOnButton());
            ButtonTypes.Add(new WLan.SelectableIfWLanOffButton());
            ButtonTypes.Add(new WLan.VisibleIfWLanOnButton());
            ButtonTypes.Add(new WLan.VisibleIfWLanOffButton());
            // LevelStatusButton subscribes in its constructor, before Document is set here; any
            // event before that would meet a null Document.
            foreach (PluginButtonTypeClass<DeviceSettingsDocument> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = this._document;
            }

        } // end of public DeviceSettingsPlugin()

        /// <summary>
        /// Implementation of the plugins PluginClass::Notify method.
        /// </summary>
        /// <param name="notifyID">The notify ID.</param>
        /// <param name="extraInformation">The extra information.</param>
        public override void Notify(int notifyID, string extraInformation)
        {
            base.Notify(notifyID, extraInformation);

            // Only call start and end are handled; all other notifications go to the base class
            // alone.
            switch ((NotifyConstants)notifyID)
            {
                case NotifyConstants.PhoneCallBegins:
                    _document.SetIsOnThePhone(true);
                    break;
                case NotifyConstants.PhoneCallEnds:
                    _document.SetIsOnThePhone(false);
                    break;
            }
        }

        /// <summary>
        /// Overrides the PluginClass::SetDisplayDocument method.
        /// </summary>
        /// <param name="displayDocument">The display document.</param>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);

            // Document methods that refresh buttons need this value and fail before it is set.
            _document.DisplayDocument = displayDocument;
        }


        /// <summary>
        /// Called if another user issues the switch user command.
        /// </summary>
        public override void PrepareSwitchUser()
        {
            base.PrepareSwitchUser();

            // Releases the device so the next user's session can connect to it afresh.
            Device.Instance.Disconnect();
        }

        private readonly DeviceSettingsDocument _document;
    } // end of public class DeviceSettingsPlugin : PluginClass
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
