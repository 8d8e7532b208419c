using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.MyRecordedSounds
{
    /// <summary>
    /// The host's way into the recorded sounds: the library dialog, the record-new-sound wizard and
    /// the quick-record dialog. Device type and balance arrive as ints holding OutputDeviceType
    /// and OutputDeviceBalance values.
    /// </summary>
    [ComVisible(true)]
    public interface IMyRecordedSoundsHandlerInterFace
    {
        void ShowMyRecordedSoundsDialog(string folderPath, string outputDeviceId, int deviceType, int deviceBalance);

        void ShowRecordNewSoundDialog(string folderPath, string outputDeviceId, int deviceType, int deviceBalance);

        void ShowRecordNewSoundDialog(string folderPath, string soundName, string outputDeviceId, int deviceType, int deviceBalance);

        String ShowQuickRecordDialog(string existingFileName, string outputDeviceId, int deviceType, int deviceBalance);
    }
}
