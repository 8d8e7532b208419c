using System;

namespace LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer
{
    /// <summary>
    /// The computer's sound mixer. The constructor throws when there is none.
    /// </summary>
    public class Mixers
    {
        public Mixers()
        {
            if (MixerNative.mixerGetNumDevs() <= 0)
            {
                throw new InvalidOperationException("No sound mixer was found.");
            }
            IntPtr handle;
            int result = MixerNative.mixerOpen(out handle, 0, IntPtr.Zero, IntPtr.Zero, MixerNative.MIXER_OBJECTF_MIXER);
            if (result != MixerNative.MMSYSERR_NOERROR)
            {
                throw new InvalidOperationException("The sound mixer could not be opened (error " + result + ").");
            }
            Playback = new Mixer(handle);
        }

        /// <summary>
        /// The playback side of the mixer.
        /// </summary>
        public Mixer Playback { get; private set; }
    }

    /// <summary>
    /// One opened mixer device.
    /// </summary>
    public class Mixer
    {
        internal Mixer(IntPtr handle)
        {
            Lines = new MixerLines(handle);
        }

        public MixerLines Lines { get; private set; }
    }
}
