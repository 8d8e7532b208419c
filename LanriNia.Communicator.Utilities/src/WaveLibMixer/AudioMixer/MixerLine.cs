using System;

namespace LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer
{
    /// <summary>
    /// One mixer line: its volume, per channel or for all channels (see Channel), and its mute.
    /// </summary>
    public class MixerLine
    {
        private readonly IntPtr _mixer;
        private readonly int _lineId;
        private readonly int _channels;

        internal MixerLine(IntPtr mixer, int lineId, int channels)
        {
            _mixer = mixer;
            _lineId = lineId;
            _channels = channels;
            Channel = Channel.Uniform;
        }

        /// <summary>
        /// The channel that Volume reads and writes.
        /// </summary>
        public Channel Channel { get; set; }

        /// <summary>
        /// The line's volume; with Channel Uniform, the loudest channel's on reading and all
        /// channels' on writing. A channel the line does not have reads as 0 and is not written.
        /// </summary>
        public int Volume
        {
            get
            {
                int[] values = ReadValues(MixerNative.MIXERCONTROL_CONTROLTYPE_VOLUME);
                if (Channel == Channel.Uniform)
                {
                    int max = 0;
                    foreach (int value in values)
                    {
                        max = Math.Max(max, value);
                    }
                    return max;
                }
                int index = (int)Channel;
                return index < values.Length ? values[index] : 0;
            }
            set
            {
                MixerNative.MIXERCONTROL control = GetControl(MixerNative.MIXERCONTROL_CONTROLTYPE_VOLUME);
                int volume = Math.Max(control.lMinimum, Math.Min(control.lMaximum, value));
                int[] values = new int[_channels];
                MixerNative.Details(_mixer, control.dwControlID, values, false);
                if (Channel == Channel.Uniform)
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = volume;
                    }
                }
                else if ((int)Channel < values.Length)
                {
                    values[(int)Channel] = volume;
                }
                MixerNative.Details(_mixer, control.dwControlID, values, true);
            }
        }

        /// <summary>
        /// The highest value Volume takes.
        /// </summary>
        public int VolumeMax
        {
            get { return GetControl(MixerNative.MIXERCONTROL_CONTROLTYPE_VOLUME).lMaximum; }
        }

        public bool Mute
        {
            get
            {
                int[] value = new int[1];
                MixerNative.Details(_mixer, GetControl(MixerNative.MIXERCONTROL_CONTROLTYPE_MUTE).dwControlID, value, false);
                return value[0] != 0;
            }
            set
            {
                int[] mute = { value ? 1 : 0 };
                MixerNative.Details(_mixer, GetControl(MixerNative.MIXERCONTROL_CONTROLTYPE_MUTE).dwControlID, mute, true);
            }
        }

        private int[] ReadValues(uint controlType)
        {
            int[] values = new int[_channels];
            MixerNative.Details(_mixer, GetControl(controlType).dwControlID, values, false);
            return values;
        }

        private MixerNative.MIXERCONTROL GetControl(uint controlType)
        {
            MixerNative.MIXERCONTROL control;
            if (!MixerNative.GetControl(_mixer, _lineId, controlType, out control))
            {
                throw new InvalidOperationException("The mixer line has no such control.");
            }
            return control;
        }
    }
}
