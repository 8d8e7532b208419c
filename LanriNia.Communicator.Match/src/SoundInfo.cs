/*
 * Snapshot of a sound object's settings: CopyFrom copies six of its fields and clears HasSpoken,
 * so a freshly copied sound always starts as not yet spoken.
 */
namespace LanriNia.Communicator.Match {
    using VSCommunicatorLib;

    class SoundInfo {
        public string CustomText;
        public string FileName;
        public bool SapiAsReserve;
        public bool UseButtonText;
        public bool WaitUntilFinished;
        public SoundType SoundType;
        public bool HasSpoken;

        /// <summary>
        /// A null argument throws NullReferenceException at the first field read.
        /// </summary>
        public void CopyFrom(SoundObject objFlexiSoundObject) {
            CustomText = objFlexiSoundObject.CustomText;
            FileName = objFlexiSoundObject.FileName;
            SapiAsReserve = objFlexiSoundObject.SapiAsReserve;
            UseButtonText = objFlexiSoundObject.UseButtonText;
            WaitUntilFinished = objFlexiSoundObject.WaitUntilFinished;
            SoundType = objFlexiSoundObject.SoundType;
            HasSpoken = false;
        }
    }
}
