namespace LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer
{
    /// <summary>
    /// Which channel of a line MixerLine.Volume reads and writes. Uniform means all channels
    /// together. A stereo line has two channels: the first (Left, also named Center) and the
    /// second (Right, also named Rear).
    /// </summary>
    public enum Channel
    {
        Uniform = -1,
        Left = 0,
        Center = 0,
        Right = 1,
        Rear = 1
    }
}
