using System;

namespace LanriNia.Communicator.MyRecordedSounds
{
    /// <summary>
    /// The wizard's navigation buttons, combined as flags for RecordNewSound.EnableNavigationButtons.
    /// </summary>
    [Flags]
    internal enum RecordNewSoundNavigationButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4,
        Cancel = 8,
        All = Back | Next | Finish | Cancel
    }
}
