using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer
{
    /// <summary>
    /// The destination lines of a mixer.
    /// </summary>
    public class MixerLines
    {
        private readonly IntPtr _mixer;

        internal MixerLines(IntPtr mixer)
        {
            _mixer = mixer;
        }

        /// <summary>
        /// The first line of the given kind, or null when the mixer has none.
        /// </summary>
        public MixerLine GetMixerFirstLineByComponentType(MIXERLINE_COMPONENTTYPE componentType)
        {
            MixerNative.MIXERLINE line = new MixerNative.MIXERLINE
            {
                cbStruct = Marshal.SizeOf(typeof(MixerNative.MIXERLINE)),
                dwComponentType = (int)componentType
            };
            if (MixerNative.mixerGetLineInfo(_mixer, ref line, MixerNative.MIXER_OBJECTF_MIXER | MixerNative.MIXER_GETLINEINFOF_COMPONENTTYPE) != MixerNative.MMSYSERR_NOERROR)
            {
                return null;
            }
            return new MixerLine(_mixer, line.dwLineID, Math.Max(1, line.cChannels));
        }
    }
}
