namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
{
    using VSCommunicatorLib;
    using Backlight;
    using DeviceAccess;
    using PluginUtilities.Displays;
    using Properties;
    using WLan;


    /// <summary>
    /// Describes the plugin document.
    /// </summary>
    public class DeviceSettingsDocument
    {
        #region Fields

        private DisplayDocument _displayDocument;
        private DeviceSettingsPlugin _plugin;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceSettingsDocument"/> class.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        internal DeviceSettingsDocument(DeviceSettingsPlugin plugin)
        {
            _plugin = plugin;
        } // end of internal DeviceSettingsDocument( DeviceSettingsPlugin plugin )

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The assigned plugin.
        /// </summary>
        /// <value>The plugin.</value>
        public DeviceSettingsPlugin Plugin
        {
            get
            {
                return _plugin;
            }
            set
            {
                _plugin = value;
            }
        } // end of public DeviceSettingsPlugin Plugin

        /// <summary>
        /// Gets or sets the display document.
        /// </summary>
        /// <value>
        /// The display document.
        /// </value>
        public DisplayDocument DisplayDocument { get { return _displayDocument; } set { _displayDocument = value; } }

        #endregion Public Properties



        #region Public Methods

        /// <summary>
        /// This method should be called if the status WLan status has been changed.
        /// This will update the status of all buttons defined via the WLan status button type
        /// </summary>
        public void UpdateWLanButtonTypes()
        {
            // DisplayDocument must already be set through SetDisplayDocument, otherwise this call
            // fails.
            ButtonTypeHandler handler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            // All four WLan visibility and selectable button types depend on the same status, so
            // all are refreshed together.
            handler.UpdateButtonsByType( SelectableIfWLanOffButton.ButtonTypeID );
            handler.UpdateButtonsByType( SelectableIfWLanOnButton.ButtonTypeID );
            handler.UpdateButtonsByType( VisibleIfWLanOnButton.ButtonTypeID );
            handler.UpdateButtonsByType( VisibleIfWLanOffButton.ButtonTypeID );
        }

        /// <summary>
        /// This method should be called if the status of the backlights level has been changed.
        /// This will update the status of all buttons defined via the backlight's level status button type
        /// </summary>
        public void UpdateBacklightButtonTypes()
        {
            ButtonTypeHandler handler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            handler.UpdateButtonsByType(LevelStatusButton.ButtonTypeID);
        }

        /// <summary>
        /// Switches the device's audio loopback depending on whether a call is in progress.
        /// Shows a message if the loopback could not be activated.
        /// </summary>
        /// <param name="callInProgress">If set to <c>true</c> a call is in progress; otherwise false.</param>
        public void SetIsOnThePhone(bool callInProgress)
        {
            IAudioLoopback audioLoopback = Device.Instance.AudioLoopback;
            if (audioLoopback == null)
            {
                return;
            }

            // Reading Active back afterwards shows whether the device really switched on.
            audioLoopback.Active = callInProgress;
            // Only a failed switch-on is reported; a failed switch-off passes silently.
            if (callInProgress && !audioLoopback.Active)
            {
                // The user gets a message box because call audio may not work without the
                // loopback.
                CommunicatorMessageBox.Show(Resources.PluginName, Resources.MessageSoundSettingsProblem);
            }
        } // end of public void SetIsOnThePhone( bool callInProgress )
        #endregion Public Methods
    } // end of public class DeviceSettingsDocument
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin
