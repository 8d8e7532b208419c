/*
 * Enumerates audio output devices and controls their volume, mute and left/right balance, with one
 * implementation over the Core Audio device API and one over the legacy wave mixer. Enumerate must
 * run first: it fills OutputDeviceList, and a device's position in that list is the index handed
 * back to the audio library, so names and indexes agree only until the next enumeration. An index
 * of -1 means no device and turns every volume and mute call into a no-op. Device changes reported
 * by the library are passed on through the On... delegate fields, which fire only when a caller
 * has assigned them.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Audio.AudioLogging;

namespace LanriNia.Communicator.Audio.OsSpecificOutputDeviceHandling
{
    internal abstract class OsSpecificOutputDeviceHandlerBase
    {
        protected readonly AudioDjStudio.AudioDjStudio AudioDjStudioInstance;
        protected readonly List<string> OutputDeviceList = new List<string>();
        /// <summary>
        /// Original left/right channel volumes per device name, saved by the Core Audio handler
        /// before it first moves a balance off center and removed again on Center.
        /// </summary>
        protected readonly Dictionary<string, DeviceBalance> ChangedBalance = new Dictionary<string, DeviceBalance>();

        /// <summary>
        /// Plain delegate fields rather than events: assigning one replaces any earlier handler,
        /// and an unassigned one is skipped by the null checks in the handlers below.
        /// </summary>
        internal delegate void OutputDeviceAddedEvent();
        internal OutputDeviceAddedEvent OnOutputDeviceAdded;
        internal delegate void OutputDeviceRemovedEvent();
        internal OutputDeviceRemovedEvent OnOutputDeviceRemoved;
        internal delegate void OutputDeviceStatusChangedEvent();
        internal OutputDeviceStatusChangedEvent OnOutputDeviceStatusChanged;
        internal delegate void OutputDeviceDefaultChangedEvent();
        internal OutputDeviceDefaultChangedEvent OnOutputDeviceDefaultChanged;
        internal delegate void OutputDeviceVolumeChangedEvent();
        internal OutputDeviceVolumeChangedEvent OnOutputDeviceVolumeChanged;

        internal OsSpecificOutputDeviceHandlerBase(AudioDjStudio.AudioDjStudio audioDjStudio)
        {
            AudioDjStudioInstance = audioDjStudio;
        }

        /// <summary>
        /// Returns an empty string rather than throwing for any index outside the list, including
        /// the -1 no-device value.
        /// </summary>
        internal string FindOutputDevice(int deviceIndex)
        {
            if (deviceIndex >= OutputDeviceList.Count || deviceIndex < 0)
            {
                return "";
            }

            return OutputDeviceList[deviceIndex];
        }

        internal List<OutputDeviceForVolumeHandling> GetOutputDevicesForVolumeHandling()
        {
            var devices = new List<OutputDeviceForVolumeHandling>();

            // A snapshot of the list at call time; each entry's Index is its list position, which
            // the volume methods pass straight to the library.
            for (var i = 0; i < OutputDeviceList.Count; i++)
            {
                devices.Add(new OutputDeviceForVolumeHandling{ Index = i, Name = OutputDeviceList[i]});
            }

            return devices;
        }

        internal abstract void Enumerate();
        internal abstract int GetDeviceVolume(OutputDeviceForVolumeHandling device);
        internal abstract void SetDeviceVolume(OutputDeviceForVolumeHandling device, float newVolume);
        internal abstract void ToggleMute(OutputDeviceForVolumeHandling device);
        internal abstract bool IsDeviceMuted(OutputDeviceForVolumeHandling device);
        /// <summary>
        /// Returns -1 when no default communications device can be determined.
        /// </summary>
        internal abstract int GetWindowsDefaultCommunicationDeviceIndex();
        
        internal abstract void SetDeviceBalance(OutputDeviceBalance balance, string deviceName);
        internal abstract void ChangeDeviceVolume(OutputDeviceForVolumeHandling device, float volumeChange);
    }

    /// <summary>
    /// Core Audio implementation; it subscribes to the library's device notifications in its
    /// constructor, so forwarding starts before Enumerate is ever called.
    /// </summary>
    internal class VistaOutputDeviceHandler : OsSpecificOutputDeviceHandlerBase
    {
        public VistaOutputDeviceHandler(AudioDjStudio.AudioDjStudio audioDjStudio) : base(audioDjStudio)
        {
            AudioDjStudioInstance.CoreAudioDeviceAdded += AudioDjStudioCoreAudioDeviceAdded;
            AudioDjStudioInstance.CoreAudioDeviceRemoved += AudioDjStudioCoreAudioDeviceRemoved;
            AudioDjStudioInstance.CoreAudioDeviceStateChange += AudioDjStudioCoreAudioDeviceStateChange;
            AudioDjStudioInstance.CoreAudioDeviceDefaultChange += AudioDjStudioCoreAudioDeviceDefaultChange;
            AudioDjStudioInstance.CoreAudioDeviceVolumeChange += AudioDjStudioCoreAudioDeviceVolumeChange;
        }

        internal override void Enumerate()
        {
            OutputDeviceList.Clear();

            // Only active devices are enumerated and only output ones are read, so each list
            // position is the output index that DescGet was given for that name.
            AudioDjStudioInstance.CoreAudioDevices.Enum(AudioDjStudio.enumCoreAudioDeviceStates.CoreAudioDeviceStates_Active);
            var audioOutputDeviceCount = 0;
            AudioDjStudioInstance.CoreAudioDevices.CountGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, ref audioOutputDeviceCount);

            for (short index = 0; index < audioOutputDeviceCount; index++)
            {
                // Friendly names are stored; SetDeviceBalance later finds a device by this exact
                // string.
                OutputDeviceList.Add(AudioDjStudioInstance.CoreAudioDevices.DescGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, index, AudioDjStudio.enumCoreAudioDeviceNames.CoreAudioDeviceNames_Friendly));
            }
        }

        internal override int GetDeviceVolume(OutputDeviceForVolumeHandling device)
        {
            if (device == null || device.Index == -1)
            {
                return 0;
            }

            float nLeftVolume = 0;
            float nLeftVolumeDb = 0;
            float nRightVolume = 0;
            float nRightVolumeDb = 0;
            // Reads the percent-scale master volume, but only the left channel value is returned
            // and its fraction is truncated, so 47.8 becomes 47.
            AudioDjStudioInstance.CoreAudioDevices.MasterVolumeGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, device.Index, AudioDjStudio.enumVolumeScales.VolumeScale_Percent, ref nLeftVolume, ref nLeftVolumeDb, ref nRightVolume, ref nRightVolumeDb);

            return (int)nLeftVolume;
        }

        internal override void SetDeviceVolume(OutputDeviceForVolumeHandling device, float newVolume)
        {
            if (device == null || device.Index == -1)
            {
                return;
            }

            // Clamps to the 0 to 100 percent scale used for both reading and writing.
            if (newVolume > 100)
            {
                newVolume = 100;
            }
            else if (newVolume < 0)
            {
                newVolume = 0;
            }

            AudioDjStudioInstance.CoreAudioDevices.MasterVolumeSet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, device.Index, AudioDjStudio.enumVolumeScales.VolumeScale_Percent, newVolume);
        }

        internal override void ChangeDeviceVolume(OutputDeviceForVolumeHandling device, float volumeChange)
        {
            if (device == null || device.Index == -1)
            {
                return;
            }

            // Builds on the truncated integer volume and relies on SetDeviceVolume to clamp: 95
            // plus 10 gives 105, written as 100, and 3 minus 5 is written as 0.
            var currentVolume = GetDeviceVolume(device);
            var newVolume = currentVolume + volumeChange;
            SetDeviceVolume(device, newVolume);
        }

        internal override void ToggleMute(OutputDeviceForVolumeHandling device)
        {
            if (device == null || device.Index == -1)
            {
                return;
            }

            // Reads the current state and writes its opposite, so two calls in a row restore the
            // original state.
            var isMuted = IsDeviceMuted(device);
            AudioDjStudioInstance.CoreAudioDevices.MuteSet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, device.Index, !isMuted);
        }

        internal override bool IsDeviceMuted(OutputDeviceForVolumeHandling device)
        {
            if (device == null || device.Index == -1)
            {
                return false;
            }

            var isMuted = false;
            AudioDjStudioInstance.CoreAudioDevices.MuteGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, device.Index, ref isMuted);

            return isMuted;
        }

        internal override int GetWindowsDefaultCommunicationDeviceIndex()
        {
            var windowsDefaultCommunicationsIndex = -1;
            var audioDjStudioCoreAudioDevices = AudioDjStudioInstance.CoreAudioDevices;
            // Asks for the default device of the communications role, not the console role; any
            // library error is reported as -1, the same no-device value the other methods check.
            var errorCode = audioDjStudioCoreAudioDevices.DefaultGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, AudioDjStudio.enumCoreAudioRoles.CoreAudioRoles_Communications, ref windowsDefaultCommunicationsIndex);
            if (errorCode != AudioDjStudio.enumErrorCodes.ecSuccess)
            {
                return -1;
            }

            return windowsDefaultCommunicationsIndex;
        }

        internal override void SetDeviceBalance(OutputDeviceBalance balance, string deviceName)
        {
            // Looks the device up by name in the current list, so Enumerate must have run while
            // the device was present; an unknown name does nothing.
            var deviceIndex = OutputDeviceList.IndexOf(deviceName);
            if (deviceIndex < 0)
            {
                return;
            }

            short numberOfChannels = 0;
            var result = AudioDjStudioInstance.CoreAudioDevices.ChannelCountGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, deviceIndex, ref numberOfChannels);
            if (result != AudioDjStudio.enumErrorCodes.ecSuccess)
            {
                return;
            }

            // Mono devices, like a failed channel count query, leave balance untouched because
            // there is no second channel to silence.
            if (numberOfChannels < 2)
            {
                return;
            }

            float currentLeftVolume = 100;
            float currentRightVolume = 100;
            // The first off-center request saves the real channel volumes and later requests reuse
            // them, so a switch from Left to Right never starts from a zeroed channel. Example:
            // with left 80 and right 60, Left saves (80, 60) and sets 80/0, Right reads the saved
            // pair and sets 0/60, and Center writes 80/60 and drops the entry.
            if (ChangedBalance.ContainsKey(deviceName))
            {
                currentLeftVolume = ChangedBalance[deviceName].Left;
                currentRightVolume = ChangedBalance[deviceName].Right;
            }
            else
            {
                // Channel 0 is treated as left and channel 1 as right, both in percent.
                AudioDjStudioInstance.CoreAudioDevices.ChannelVolumeGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, deviceIndex, 0, AudioDjStudio.enumVolumeScales.VolumeScale_Percent, ref currentLeftVolume);
                AudioDjStudioInstance.CoreAudioDevices.ChannelVolumeGet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, deviceIndex, 1, AudioDjStudio.enumVolumeScales.VolumeScale_Percent, ref currentRightVolume);
                ChangedBalance.Add(deviceName, new DeviceBalance(currentLeftVolume, currentRightVolume));
            }

            // Center changes neither value, so the saved or freshly read volumes are written back
            // as they are.
            if (balance == OutputDeviceBalance.Left)
            {
                currentRightVolume = 0;
            }
            else if (balance == OutputDeviceBalance.Right)
            {
                currentLeftVolume = 0;
            }

            AudioDjStudioInstance.CoreAudioDevices.ChannelVolumeSet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, deviceIndex, 0, AudioDjStudio.enumVolumeScales.VolumeScale_Percent, currentLeftVolume);
            AudioDjStudioInstance.CoreAudioDevices.ChannelVolumeSet(AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output, deviceIndex, 1, AudioDjStudio.enumVolumeScales.VolumeScale_Percent, currentRightVolume);

            // Since we are resetting it to center i should remove our stored settings so we can read back in the original ones 
            // if user changes it and do center again
            if (balance == OutputDeviceBalance.Center)
            {
                ChangedBalance.Remove(deviceName);
            }
        }

        private void AudioDjStudioCoreAudioDeviceVolumeChange(object sender, AudioDjStudio.CoreAudioDeviceEventArgs e)
        {
            // Only output volume changes are passed on; the delegate carries no device detail.
            if (e.nDataFlow != AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Output)
            {
                return;
            }
            if (OnOutputDeviceVolumeChanged != null)
            {
                OnOutputDeviceVolumeChanged();
            }
        }

        void AudioDjStudioCoreAudioDeviceDefaultChange(object sender, AudioDjStudio.CoreAudioDeviceDefaultChangeEventArgs e)
        {
            // Input devices and console-role defaults are ignored, so only output defaults for
            // other roles, such as communications, reach the delegate.
            if (e.nDataFlow == AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Input || e.nRole == AudioDjStudio.enumCoreAudioRoles.CoreAudioRoles_Console)
            {
                return;
            }

            Logger.Instance.Info("VistaOutputDeviceHandler: Received DeviceDefaultChange event");
            if (OnOutputDeviceDefaultChanged != null)
            {
                OnOutputDeviceDefaultChanged();
            }
        }

        private void AudioDjStudioCoreAudioDeviceStateChange(object sender, AudioDjStudio.CoreAudioDeviceStateChangeEventArgs e)
        {
            // Only input devices are filtered out; every other data flow is forwarded.
            if (e.nDataFlow == AudioDjStudio.enumCoreAudioDataFlows.CoreAudioDataFlows_Input)
            {
                return;
            }

            Logger.Instance.Info("VistaOutputDeviceHandler: Received DeviceStateChange event");
            if (OnOutputDeviceStatusChanged != null)
            {
                OnOutputDeviceStatusChanged();
            }
        }

        /// <summary>
        /// The handler receives plain EventArgs and does not filter by data flow, so removal of any
        /// device is forwarded; the added handler below behaves the same way.
        /// </summary>
        private void AudioDjStudioCoreAudioDeviceRemoved(object sender, EventArgs e)
        {
            Logger.Instance.Info("VistaOutputDeviceHandler: Received AudioDeviceRemoved event");
            if (OnOutputDeviceRemoved != null)
            {
                OnOutputDeviceRemoved();
            }
        }

        private void AudioDjStudioCoreAudioDeviceAdded(object sender, EventArgs e)
        {
            Logger.Instance.Info("VistaOutputDeviceHandler: Received AudioDeviceAdded event");
            if (OnOutputDeviceAdded != null)
            {
                OnOutputDeviceAdded();
            }
        }
    }

    /// <summary>
    /// Legacy mixer implementation: devices, volume and mute go through the library's mixer calls,
    /// while balance uses a separate Mixers object on the first speakers line.
    /// </summary>
    internal class XpOutputDeviceHandler : OsSpecificOutputDeviceHandlerBase
    {
        private readonly Mixers _mixers;

        /*Used for toggling between left and right*/
        private int _previousLeft = -1;
        private int _previousRight = -1;
        /// <summary>
        /// True until a Left or Right balance is applied; while it is true, the next
        /// SetDeviceBalance captures the current channel volumes before changing them.
        /// </summary>
        private bool _lastBalanceWasCenter = true;

        public XpOutputDeviceHandler(AudioDjStudio.AudioDjStudio audioDjStudio) : base(audioDjStudio)
        {
            AudioDjStudioInstance.DeviceChange += AudioDjStudioDeviceChanged;

            // If the mixer cannot be opened, the exception is shown and _mixers stays null, which
            // makes SetDeviceBalance a no-op; volume and mute go through AudioDjStudioInstance and
            // do not use _mixers.
            try
            {
                _mixers = new Mixers();
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
                _mixers = null;
            }
        }

        internal override void Enumerate()
        {
            Logger.Instance.Info("XPOutputDeviceHandler: Begin enumerate");
            OutputDeviceList.Clear();

            var deviceCount = AudioDjStudioInstance.MixerGetCount();
            Logger.Instance.Info("XPOutputDeviceHandler: Found " + deviceCount + " devices.");

            // The loop position is the mixer index later passed back to the library as a short.
            for (var i = 0; i < deviceCount; i++)
            {
                var desc = AudioDjStudioInstance.MixerGetDesc((short)i);
                OutputDeviceList.Add(desc);
                Logger.Instance.Info("XPOutputDeviceHandler: Found " + desc);
            }
        }

        internal override int GetDeviceVolume(OutputDeviceForVolumeHandling device)
        {
            if (device == null || device.Index == -1)
            {
                return 0;
            }

            return AudioDjStudioInstance.MixerGetWaveVolume((short)device.Index);
        }

        internal override void SetDeviceVolume(OutputDeviceForVolumeHandling device, float newVolume)
        {
            if (device == null || device.Index == -1)
            {
                return;
            }

            if (newVolume > 100)
            {
                newVolume = 100;
            }
            else if (newVolume < 0)
            {
                newVolume = 0;
            }

            // The clamped value is truncated to short, so 42.9 is written as 42.
            AudioDjStudioInstance.MixerSetWaveVolume((short)device.Index, (short)newVolume);
        }

        internal override void ChangeDeviceVolume(OutputDeviceForVolumeHandling device, float volumeChange)
        {
            if (device == null || device.Index == -1)
            {
                return;
            }

            // Same read, add and clamp sequence as the Core Audio version, applied to the wave
            // volume.
            var currentVolume = GetDeviceVolume(device);
            var newVolume = currentVolume + volumeChange;
            SetDeviceVolume(device, newVolume);
        }

        internal override void ToggleMute(OutputDeviceForVolumeHandling device)
        {
            if (device == null || device.Index == -1)
            {
                return;
            }

            var isMuted = IsDeviceMuted(device);
            AudioDjStudioInstance.MixerSetWaveMute((short)device.Index, !isMuted);
        }

        internal override bool IsDeviceMuted(OutputDeviceForVolumeHandling device)
        {
            if (device == null || device.Index == -1)
            {
                return false;
            }

            return AudioDjStudioInstance.MixerGetWaveMute((short)device.Index);
        }

        internal override int GetWindowsDefaultCommunicationDeviceIndex()
        {
            //currently not supported for XP
            return -1;
        }

        /// <summary>
        /// deviceName is not used here: balance always applies to the first speakers line of the
        /// playback mixer.
        /// </summary>
        internal override void SetDeviceBalance(OutputDeviceBalance balance, string deviceName)
        {
            if (_mixers == null)
            {
                return;
            }

            var mixerLines = _mixers.Playback.Lines;
            var mixerLine = mixerLines.GetMixerFirstLineByComponentType(MIXERLINE_COMPONENTTYPE.DST_SPEAKERS);

            // Volumes are captured only while the last balance was Center, so Left followed by
            // Right keeps the original pair. Example: with left 70 and right 50, Left captures
            // them and sets 70/0, Right skips the capture and sets 0/50, and Center sets 70/50 and
            // allows the next capture.
            if (_lastBalanceWasCenter)
            {
                // Channel must be selected before Volume is read, because Volume reads whichever
                // channel is selected.
                mixerLine.Channel = LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer.Channel.Left;
                _previousLeft = mixerLine.Volume;

                mixerLine.Channel = LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer.Channel.Right;
                _previousRight = mixerLine.Volume;
            }

            if (balance == OutputDeviceBalance.Center)
            {
                //Set to previous volume set by user in control panel
                SetLeftRightVolume(mixerLine, _previousLeft, _previousRight);
                _lastBalanceWasCenter = true;
            }
            else if (balance == OutputDeviceBalance.Left)
            {
                //mute the right as Left selected
                SetLeftRightVolume(mixerLine, _previousLeft, 0);
                _lastBalanceWasCenter = false;
            }
            else if (balance == OutputDeviceBalance.Right)
            {
                //mute the left as Right selected
                SetLeftRightVolume(mixerLine, 0, _previousRight);
                _lastBalanceWasCenter = false;
            }
        }

        /// <summary>
        /// The library reports one general device change, so added, removed and default-changed are
        /// all raised, in that order; the status and volume delegates are not raised here.
        /// </summary>
        private void AudioDjStudioDeviceChanged(object sender, EventArgs e)
        {
            if (OnOutputDeviceAdded != null)
            {
                OnOutputDeviceAdded();
            }

            if (OnOutputDeviceRemoved != null)
            {
                OnOutputDeviceRemoved();
            }

            if (OnOutputDeviceDefaultChanged != null)
            {
                OnOutputDeviceDefaultChanged();
            }

            Logger.Instance.Info("XPOutputDeviceHandler: Received device changed event.");
        }

        /// <summary>
        /// Each channel is selected just before its volume is written; swapping the Channel and
        /// Volume assignments would write the wrong side.
        /// </summary>
        private void SetLeftRightVolume(LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer.MixerLine mixerLine, int leftVolume, int rightVolume)
        {
            mixerLine.Channel = LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer.Channel.Left;
            mixerLine.Volume = leftVolume;

            mixerLine.Channel = LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer.Channel.Right;
            mixerLine.Volume = rightVolume;
        }
    }
}
