namespace LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer
{
    /// <summary>
    /// The kinds of mixer destination lines (winmm's MIXERLINE_COMPONENTTYPE_DST_* values).
    /// </summary>
    public enum MIXERLINE_COMPONENTTYPE
    {
        DST_SPEAKERS = 4
    }
}
