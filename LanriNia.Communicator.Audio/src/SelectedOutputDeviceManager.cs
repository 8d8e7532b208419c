namespace LanriNia.Communicator.Audio
{
    using System;
    using System.Collections.Generic;

    using LanriNia.Communicator.Audio.AudioLogging;

    /// <summary>
    /// Keep track of the selected output device, and it's representation in the config
    /// </summary>
    internal sealed class SelectedOutputDeviceManager : ISelectedOutputDeviceManager, IDisposable
    {
        /// <summary>
        /// Contain information about how the devices in the audio config 
        /// map to actual devices on the system (handle changes when devices are removed/added).
        /// </summary>
        private readonly OutputDeviceHandler _outputDeviceHandler;

        /// <summary>
        /// To get access to the different players.
        /// </summary>
        private readonly AudioControllerManager _audioControllerManager;

        /// <summary>
        /// Register of the output devices the user have selected in configuration.
        /// </summary>
        private readonly Dictionary<SoundType, OutputDevice> _outputDevicesForSoundTypes = new Dictionary<SoundType, OutputDevice>();

        /// <summary>
        /// Register of the output devices we are actually using. This might differ from the contents of _outputDevicesForSoundTypes if the current device cannot be found.
        /// </summary>
        private readonly Dictionary<SoundType, string> _usedOutputDevices = new Dictionary<SoundType, string>();

        /// <summary>
        /// Initializes a new instance of the SelectedOutputDeviceManager class.
        /// </summary>
        /// <param name="outputDeviceHandler">
        /// OutputDeviceHandler to use
        /// </param>
        /// <param name="audioControllerManager">
        /// AudioControllerManager to use
        /// </param>
        public SelectedOutputDeviceManager(OutputDeviceHandler outputDeviceHandler, AudioControllerManager audioControllerManager)
        {
            this._outputDeviceHandler = outputDeviceHandler;
            // Subscribing here lets device plug and unplug events re-check which device each sound
            // type uses. Dispose removes this handler, so until it is called the handler keeps
            // this instance reachable.
            this._outputDeviceHandler.OutputListChanged += this.OutputDeviceHandlerOnOutputDeviceStatusChanged;
            this._audioControllerManager = audioControllerManager;
        }

        /// <summary>
        /// Raised when the active output device for a sound type has changed
        /// </summary>
        public event EventHandler<SelectedOutputDeviceChangedEventArgs> SelectedOutputDeviceChanged;

        /// <summary>
        /// Gets the current output device for the specified sound type
        /// </summary>
        /// <param name="type">
        /// The sound type to get device for
        /// </param>
        /// <returns>
        /// The currently set output device for the specified sound type or null if not set
        /// </returns>
        public OutputDevice GetOutputDevice(SoundType type)
        {
            OutputDevice device;

            // Only sound types that have gone through SetSoundOutputDevice are present here; any
            // other sound type gets null.
            if (this._outputDevicesForSoundTypes.TryGetValue(type, out device))
            {
                // An index of -1 means the configured id is not in the current device list. A
                // freshly built Windows default device is returned instead, and the stored choice
                // is left untouched so it applies again once the device is back.
                if (this._outputDeviceHandler.GetIndexById(device.SystemDeviceId) == -1)
                {
                    return this.GetDefaultOutputDevice(type);
                }

                return this._outputDevicesForSoundTypes[type];
            }

            return null;
        }

        /// <summary>
        /// Perform cleanup of resources and unhook from events
        /// </summary>
        public void Dispose()
        {
            this._outputDeviceHandler.OutputListChanged -= this.OutputDeviceHandlerOnOutputDeviceStatusChanged;
        }

        /// <summary>
        /// Set sound output device
        /// </summary>
        /// <param name="soundType">
        /// The type of sound to set output device for
        /// </param>
        /// <param name="type">
        /// The type of device to set
        /// </param>
        /// <param name="id">
        /// Device id
        /// </param>
        /// <param name="balance">
        /// Speaker usage balance
        /// </param>
        internal void SetSoundOutputDevice(SoundType soundType, int type, string id, int balance)
        {
            Logger.Instance.Info("SelectedOutputDeviceManager: Begin SetSoundOutputDevice: " + soundType);

            // No available devices, nothing to do.
            if (this._outputDeviceHandler.GetOutputDeviceCount() == 0)
            {
                Logger.Instance.Info("SelectedOutputDeviceManager: No audio devices found");
                return;
            }

            //// Look up current Windows default device for types that need it
            var outputDeviceType = (OutputDeviceType)type;
            // DefaultCommunication ignores the id passed in and takes the current Windows
            // communication default.
            if (outputDeviceType == OutputDeviceType.DefaultCommunication)
            {
                id = this._outputDeviceHandler.GetWindowsDefaultCommunicationDeviceId();
            }

            // A blank id, either from the caller or from a communication lookup that found
            // nothing, falls back to the Windows default device. For example, DefaultCommunication
            // with no communication default gives "", and this check then takes the general
            // default.
            if (outputDeviceType == OutputDeviceType.Default || id.Trim() == string.Empty)
            {
                id = this._outputDeviceHandler.GetWindowsDefaultDeviceId();
            }

            // If even the Windows default is blank, nothing is cached, applied to a player or
            // raised.
            if (id.Trim() == string.Empty)
            {
                return;
            }

            // The cache is updated before the player is switched, so GetOutputDevice already
            // reports the new choice while the switch runs.
            this.UpdateOutputCache(soundType, type, id, balance);
            Logger.Instance.Info("SelectedOutputDeviceManager: FinishedUpdateCache");

            switch (soundType)
            {
                case SoundType.CommunicativeSound:
                    Logger.Instance.Info("SelectedOutputDeviceManager: Set for Communicative");
                    this._audioControllerManager.SetCommunicativeSoundOutputDevice(type, id, balance);
                    Logger.Instance.Info("SelectedOutputDeviceManager: Done set for Communicative");
                    break;
                case SoundType.NotificationSound:
                    Logger.Instance.Info("SelectedOutputDeviceManager: Set for Notification");
                    this._audioControllerManager.SetNotificationSoundOutputDevice(type, id, balance);
                    Logger.Instance.Info("SelectedOutputDeviceManager: Done set for Notification");
                    break;
                case SoundType.FeedbackSound:
                    Logger.Instance.Info("SelectedOutputDeviceManager: Set for Feedback");
                    this._audioControllerManager.SetFeedbackSoundOutputDevice(type, id, balance);
                    Logger.Instance.Info("SelectedOutputDeviceManager: Done set for Feedback");
                    break;
            }

            Logger.Instance.Info("SelectedOutputDeviceManager: Before OnOutputDeviceSettingsChanged");
            if (this.SelectedOutputDeviceChanged != null)
            {
                // The name lookup is only needed to build the event arguments, so it is done only
                // when someone listens.
                var name = this._outputDeviceHandler.GetOutputDeviceName(this._outputDeviceHandler.GetIndexById(id));

                Logger.Instance.Info("SelectedOutputDeviceManager: Name: " + name + ", id: " + id);
                var device = new OutputDevice(id, name, (OutputDeviceBalance)balance, (OutputDeviceType)type);
                Logger.Instance.Info("SelectedOutputDeviceManager: Found device: " + (device != null ? "yes" : "no"));

                var arguments = new SelectedOutputDeviceChangedEventArgs(soundType, device.SystemDeviceId, device);
                this.SelectedOutputDeviceChanged(this, arguments);
            }

            // This runs whether or not anyone listens, so every configured sound type also has an
            // entry in _usedOutputDevices. UpdateOutputDevices and UseDefaultDevice index that
            // dictionary without checking.
            this._usedOutputDevices[soundType] = id;
            Logger.Instance.Info("SelectedOutputDeviceManager: After OnOutputDeviceSettingsChanged");
        }

        /// <summary>
        /// Returns information, and the system id of the default device, for type Default.
        /// </summary>
        /// <param name="type">The type of default device to return</param>
        /// <returns>The device found on the system.</returns>
        private OutputDevice GetDefaultOutputDevice(SoundType type)
        {
            string systemId;
            OutputDeviceType deviceType;

            // Communicative sound follows the Windows communication default and all other sound
            // types follow the general default. The result has an empty name and centred balance.
            if (type == SoundType.CommunicativeSound)
            {
                systemId = this._outputDeviceHandler.GetWindowsDefaultCommunicationDeviceId();
                deviceType = OutputDeviceType.DefaultCommunication;
            }
            else
            {
                systemId = this._outputDeviceHandler.GetWindowsDefaultDeviceId();
                deviceType = OutputDeviceType.Default;
            }

            return new OutputDevice(systemId, string.Empty, OutputDeviceBalance.Center, deviceType);
        }

        /// <summary>
        /// Returns windows default device id.
        /// </summary>
        /// <param name="type">
        /// The type to get default for
        /// </param>
        /// <returns>
        /// The windows default device id.
        /// </returns>
        private string GetDefaultOutputDeviceId(SoundType type)
        {
            // Same rule as GetDefaultOutputDevice, but only the id is returned.
            if (type == SoundType.CommunicativeSound)
            {
                return this._outputDeviceHandler.GetWindowsDefaultCommunicationDeviceId();
            }

            return this._outputDeviceHandler.GetWindowsDefaultDeviceId();
        }

        #region "Output Device Updates"
        /// <summary>
        /// When the list of output devices changes this event is handled in order
        /// to update what devices are actually used.
        /// </summary>
        private void OutputDeviceHandlerOnOutputDeviceStatusChanged()
        {
            this.UpdateUsedOutputDevices();
        }

        /// <summary>
        /// This method is called when an output device is plugged/unplugged.
        /// Because of that we might need to switch the devices that are actually
        /// used.
        /// </summary>
        private void UpdateUsedOutputDevices()
        {
            // This loop covers only configured sound types. An event handler raised inside it must
            // not add a new sound type through SetSoundOutputDevice, because adding a key while
            // enumerating makes the loop throw InvalidOperationException.
            foreach (SoundType type in this._outputDevicesForSoundTypes.Keys)
            {
                OutputDevice device = this._outputDevicesForSoundTypes[type];

                if (this._outputDeviceHandler.GetIndexById(device.SystemDeviceId) == -1)
                {
                    // no device with the configured device id exists, so we need the use the system default.
                    this.UseDefaultDevice(type);
                }
                else 
                {
                    // configured device exists, make sure we're making use of it.
                    string systemDeviceId = this.GetDeviceGuid(device);
                    // The event is raised only when the resolved id actually differs, so repeated
                    // device list changes do not repeat it.
                    if (this._usedOutputDevices[type] != systemDeviceId)
                    {
                        // The used id is recorded before the event, so a handler that reads state
                        // sees the new device.
                        this._usedOutputDevices[type] = systemDeviceId;

                        if (this.SelectedOutputDeviceChanged != null)
                        {
                            this.SelectedOutputDeviceChanged(this, new SelectedOutputDeviceChangedEventArgs(type, systemDeviceId, device));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the systemname of the specified device
        /// used in the current machine
        /// </summary>
        /// <param name="device">
        /// The output device to get systemname for
        /// </param>
        /// <returns>
        /// The device's systemname.
        /// </returns>
        private string GetDeviceGuid(OutputDevice device)
        {
            // For Default and DefaultCommunication the Windows default is resolved on each call. A
            // change of the Windows default is therefore picked up at the next device list change.
            if (device.Type == OutputDeviceType.Other)
            {
                // in this case, the device Guid is supposed to be a correct uid.
                return device.SystemDeviceId;
            }

            if (device.Type == OutputDeviceType.DefaultCommunication)
            {
                return this._outputDeviceHandler.GetWindowsDefaultCommunicationDeviceId();
            }
            
            if (device.Type == OutputDeviceType.Default)
            {
                return this._outputDeviceHandler.GetWindowsDefaultDeviceId();
            }

            // Not supposed to be here, some unkown device type.
            return string.Empty;
        }

        /// <summary>
        /// Switches to a certain output device's system default.
        /// e.g. if we're currently using the default device for communicative sound
        /// use the system default, and update the used device dictionary.
        /// 
        /// needed when for example the specific device an output device was plugged
        /// and then we need to start using system defaults.
        /// </summary>
        /// <param name="soundType">The type of device we're concerned with - 
        /// using the system default for that soundtype might mean a different device system is wide.</param>
        private void UseDefaultDevice(SoundType soundType)
        {
            string defaultId = this.GetDefaultOutputDeviceId(soundType);
            // This comparison keeps the event from being raised again on every list change while
            // the configured device stays missing.
            if (this._usedOutputDevices[soundType] == defaultId)
            {
                // default device is already selected - nothing to do!
                // (theoretically unneccessary, but on the safe side)
                return;
            }
            
            // The event carries the configured device with the default id as its system id. The
            // locally built device only supplies that id.
            OutputDevice actualDevice = this._outputDevicesForSoundTypes[soundType];
            this._usedOutputDevices[soundType] = defaultId;

            var name = this._outputDeviceHandler.GetOutputDeviceName(this._outputDeviceHandler.GetIndexById(defaultId));
            var device = new OutputDevice(defaultId, name, actualDevice.Balance, OutputDeviceType.Default);

            if (this.SelectedOutputDeviceChanged != null)
            {
                this.SelectedOutputDeviceChanged(this, new SelectedOutputDeviceChangedEventArgs(soundType, device.SystemDeviceId, actualDevice));
            }
        }
        #endregion

        #region "Output Device Helper Methods"
        /// <summary>
        /// Updates internal output device and device name cache
        /// </summary>
        /// <param name="soundType">
        /// The sound type to update
        /// </param>
        /// <param name="deviceType">
        /// The device type
        /// </param>
        /// <param name="id">
        /// The device id
        /// </param>
        /// <param name="balance">
        /// The balance
        /// </param>
        private void UpdateOutputCache(SoundType soundType, int deviceType, string id, int balance)
        {
            Logger.Instance.Info("SelectedOutputDeviceManager: Begin UpdateOutputCache");

            // An existing entry is changed in place rather than replaced. Any OutputDevice
            // reference obtained earlier from GetOutputDevice therefore sees the new values.
            var type = (OutputDeviceType)deviceType;
            string name = this._outputDeviceHandler.GetOutputDeviceName(this._outputDeviceHandler.GetIndexById(id));

            if (!this._outputDevicesForSoundTypes.ContainsKey(soundType))
            {
                Logger.Instance.Info("SelectedOutputDeviceManager: Did contain key");
                this._outputDevicesForSoundTypes.Add(soundType, new OutputDevice(id, name, (OutputDeviceBalance)balance, type));
            }
            else
            {
                Logger.Instance.Info("SelectedOutputDeviceManager: Did not contain key");
                this._outputDevicesForSoundTypes[soundType].Balance = (OutputDeviceBalance)balance;
                this._outputDevicesForSoundTypes[soundType].SystemDeviceId = id;
                this._outputDevicesForSoundTypes[soundType].Type = type;
                this._outputDevicesForSoundTypes[soundType].DeviceName = name;
            }

            Logger.Instance.Info("SelectedOutputDeviceManager: End UpdateOutputCache");
        }
        #endregion
    }
}
