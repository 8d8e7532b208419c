// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The sound that goes with a button (on click, or as its audible cue), as set.</summary>
    public class SoundObject
    {
        public SoundType SoundType { get; set; }
        public string FileName { get; set; }
        public string CustomText { get; set; }
        public bool UseButtonText { get; set; }
        public bool SapiAsReserve { get; set; }
        public bool WaitUntilFinished { get; set; }
        public bool HasSpoken { get; set; }
    }
}
